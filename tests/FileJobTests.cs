using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using WelraTia.Ett.Common;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Gui;
using WelraTia.Ett.Logic;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;
using Xunit;
using ZALNOVIO.ALBEZO.Profile;
using ZALNOVIO.ALBEZO.XPort;

namespace KnxDmxGateway.Tests
{
    // stands in for a 002 view whose dialogs the user answers: a call returns the answer set for
    // its method name (the path chosen in the file dialog, Yes/Cancel), any other call does nothing
    class UserView<T> : RealProxy
    {
        public readonly Dictionary<string, object> Answers = new Dictionary<string, object>();
        public UserView() : base(typeof(T)) { }
        public T View { get { return (T)GetTransparentProxy(); } }
        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            Type ret = ((MethodInfo)call.MethodBase).ReturnType;
            object value;
            if (!Answers.TryGetValue(call.MethodName, out value))
                value = ret.IsValueType && ret != typeof(void) ? Activator.CreateInstance(ret) : null;
            return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
        }
    }

    public class FileJobTests
    {
        static MainLogic Logic { get { return (MainLogic)MainLogic.GetInstance; } }
        static List<string> Recent() { return ETTProfile.Instance.GetStringList("LAST_OPEN_PROJECTS"); }

        // A project file with gateway ip and the KNX groups 1 Licht / 1/2 EG / 1/2/3 Kueche.
        static string ProjectFile(string ip)
        {
            DataConnector dc = DataConnector.GetInstance();
            dc.ClearProject();
            dc.SetXPortData(new XPortData { IPAddr = ip });
            dc.AddMainGroup(AddressCalc.MainGroupAsFullAdress(1), "Licht");
            dc.AddMidGroup(AddressCalc.MidGroupAsFullAdress(1, 2), "EG");
            dc.AddAddress(AddressCalc.FullAddress(1, 2, 3), Dpt.Schalter, "Kueche");
            dc.BuildSurrRanges(AddressCalc.FullAddress(1, 2, 3));
            string path = Path.Combine(Path.GetTempPath(), "FileJobTests_" + Guid.NewGuid().ToString("N") + ".dmxgw3");
            Assert.True(dc.PersistAllData(path));
            return path;
        }

        static Control Find(Control parent, string name) { return parent.Controls.Find(name, true)[0]; }

        static ToolStripItem Menu(ToolStripItemCollection items, string name)
        {
            foreach (ToolStripItem item in items)
            {
                ToolStripItem found = item.Name == name ? item : item is ToolStripMenuItem ? Menu(((ToolStripMenuItem)item).DropDownItems, name) : null;
                if (found != null)
                    return found;
            }
            return null;
        }

        static ToolStripItem Menu(FormGui form, string name) { return Menu(((MenuStrip)Find(form, "menuStrip")).Items, name); }

        // Runs job on an STA thread in the program's main window, started with project start while
        // the recent list holds recent; afterwards, as GuiTests, MainLogic gets views that do
        // nothing and the recent list is as before.
        static void InMainWindow(string start, List<string> recent, Action<FormGui> job)
        {
            List<string> before = Recent();
            ETTProfile.Instance.SetStringList("LAST_OPEN_PROJECTS", "LAST_OPEN_PROJECTS", recent);
            Exception error = null;
            Thread sta = new Thread(() =>
            {
                try
                {
                    FormGui form = new FormGui(new[] { start });
                    form.Show();
                    // the start-up load runs on its own thread; it ends with the recent list and the cursor
                    for (int i = 0; i < 200 && (Recent().LastOrDefault() != start || form.Cursor == Cursors.WaitCursor); i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(50);
                    }
                    Assert.Equal(start, Logic.ActualLoadedPath);
                    job(form);
                    form.Dispose();
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            sta.SetApartmentState(ApartmentState.STA);
            sta.Start();
            sta.Join();
            new DmxViewPresenter(NullView<IDmxView>.Create());
            new KnxViewPresenter(NullView<IKnxView>.Create());
            new MainWindowPresenter(NullView<IMainWindow>.Create());
            new ButtonViewPresenter(NullView<IButtonView>.Create());
            new InfoViewPresenter(NullView<IInfoView>.Create());
            new FormGuiPresenter(NullView<IFormGui>.Create());
            ETTProfile.Instance.SetStringList("LAST_OPEN_PROJECTS", "LAST_OPEN_PROJECTS", before);
            Assert.True(error == null, error?.ToString());
        }

        // File > Open (the path chosen in the open dialog) and File > recent projects > an entry
        [Fact]
        public void OpenProject_FromOpenDialogPathAndFromRecentList()
        {
            string a = ProjectFile("127.0.0.21"), b = ProjectFile("127.0.0.22");
            InMainWindow(a, new List<string> { b }, form =>
            {
                // the recent-projects menu was filled when the window was built
                ToolStripMenuItem recent = (ToolStripMenuItem)Menu(form, "menuProjectLast");
                Assert.Equal(new[] { b }, recent.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                recent.DropDownItems[0].PerformClick();
                Assert.Equal(b, Logic.ActualLoadedPath);
                Assert.Equal("127.0.0.22", Logic.XPortData.IPAddr);
                Assert.EndsWith(Path.GetFileNameWithoutExtension(b), form.Text);
                Assert.Equal(new[] { a, b }, recent.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));

                UserView<IButtonView> user = new UserView<IButtonView>();
                user.Answers["GetFileLoadPath"] = a;
                new ButtonViewPresenter(user.View).LoadProjectDepDirtyFlag();
                Assert.Equal(a, Logic.ActualLoadedPath);
                Assert.Equal("127.0.0.21", Logic.XPortData.IPAddr);
                Assert.Equal("Kueche", DataConnector.GetInstance().GetAdressDataFromAdress(AddressCalc.FullAddress(1, 2, 3)).Name);
                Assert.EndsWith(Path.GetFileNameWithoutExtension(a), form.Text);
                Assert.False(Logic.IsDirty);
                Assert.Equal(new[] { b, a }, Recent());
            });
            File.Delete(a);
            File.Delete(b);
        }

        // File > Save as: the project goes to the path chosen in the save dialog
        [Fact]
        public void SaveProjectAs_WritesTheProjectToTheChosenPath()
        {
            string a = ProjectFile("127.0.0.23");
            string c = Path.Combine(Path.GetTempPath(), "FileJobTests_" + Guid.NewGuid().ToString("N") + ".dmxgw3");
            InMainWindow(a, new List<string>(), form =>
            {
                DataConnector.GetInstance().AddAddress(AddressCalc.FullAddress(1, 2, 4), Dpt.Wert, "Flur");
                UserView<IButtonView> user = new UserView<IButtonView>();
                user.Answers["GetFileSavePath"] = c;
                new ButtonViewPresenter(user.View).SaveProjectAs();
                Assert.False(Logic.IsDirty);
                Assert.EndsWith(Path.GetFileNameWithoutExtension(c), form.Text);
                Assert.Equal(c, Recent().Last());
                DataRoot saved = new Serializer().Deserialize(c);
                Assert.Equal("Flur", saved.KnxDataRoot.KnxAdressesList[AddressCalc.FullAddress(1, 2, 4)].Name);
                Assert.Equal("127.0.0.23", saved.XPortDataRoot.IPAddr);
                Assert.False(new Serializer().Deserialize(a).KnxDataRoot.KnxAdressesList.ContainsKey(AddressCalc.FullAddress(1, 2, 4)));
            });
            File.Delete(a);
            File.Delete(c);
        }

        // File > Exit with unsaved changes: Cancel keeps the window and the file, Yes saves and closes
        [Fact]
        public void ExitWithUnsavedChanges_CancelKeepsYesSaves()
        {
            string a = ProjectFile("127.0.0.24");
            InMainWindow(a, new List<string>(), form =>
            {
                UserView<IButtonView> user = new UserView<IButtonView>();
                new ButtonViewPresenter(user.View);
                DataConnector.GetInstance().AddAddress(AddressCalc.FullAddress(1, 2, 4), Dpt.Wert, "Flur");

                user.Answers["ShowYesNoCancel"] = CustomDialogResult.Cancel;
                Menu(form, "menuExit").PerformClick();
                Assert.False(form.IsDisposed);
                Assert.True(form.Visible);
                Assert.False(new Serializer().Deserialize(a).KnxDataRoot.KnxAdressesList.ContainsKey(AddressCalc.FullAddress(1, 2, 4)));

                user.Answers["ShowYesNoCancel"] = CustomDialogResult.Yes;
                Menu(form, "menuExit").PerformClick();
                Assert.True(form.IsDisposed);
                Assert.Equal("Flur", new Serializer().Deserialize(a).KnxDataRoot.KnxAdressesList[AddressCalc.FullAddress(1, 2, 4)].Name);
            });
            File.Delete(a);
        }

        // File > Print: the pages the print handler draws for a project with a group, a channel and
        // an object. The page holds the header and one line, so each line takes a page of its own.
        [Fact]
        public void Print_DrawsCoverAndOnePageEachForTheProjectsLines()
        {
            DataConnector dc = DataConnector.GetInstance();
            DataConnectorDmx dmx = DataConnectorDmx.GetInstance();
            dc.ClearProject();
            DmxGroupData grp = dmx.BuildGroup(DmxGroupTyp.Value, 1, false);
            dmx.DmxRootAddGroup(grp);
            dc.KnxObjDataAddKnxAddressData(grp.DmxChannelList[0].KnxObjectDataList[0], dc.AddAddress(0x0801, Dpt.Wert, "A"));

            ButtonViewPresenter presenter = new ButtonViewPresenter(NullView<IButtonView>.Create());
            presenter.GetPrintData();
            List<int> ink = new List<int>();
            bool more = true;
            while (more && ink.Count < 100)
            {
                using (Bitmap page = new Bitmap(2100, 80))
                using (Graphics g = Graphics.FromImage(page))
                {
                    g.Clear(Color.White);
                    PrintPageEventArgs e = new PrintPageEventArgs(g, new Rectangle(20, 10, 2000, 38), new Rectangle(0, 0, 2100, 80), null);
                    presenter.document_PrintPage(null, e);
                    more = e.HasMorePages;
                    int n = 0;
                    for (int y = 24; y < 47; y++) // between header and footer
                        for (int x = 0; x < page.Width; x += 2)
                            if (page.GetPixel(x, y).R < 128) n++;
                    ink.Add(n);
                }
            }
            // cover; settings 9 lines; group list 2; the group 4; the channel 7 and its objects' title;
            // the object 4 and its spacer; the linked address 2
            Assert.Equal(1 + 9 + 2 + 4 + 8 + 5 + 2, ink.Count);
            // ink below the header on every page but those of the 6 spacer lines
            Assert.Equal(6, ink.Count(n => n == 0));
        }

        // File > Export > ETS3 (CSV) and ETS4 (XML): the export dialog writes the project's group
        // addresses to the file named in it
        [Fact]
        public void ExportGroupAddresses_Ets3CsvAndEts4Xml_FileReadBack()
        {
            string a = ProjectFile("127.0.0.25");
            string csv = Path.ChangeExtension(a, ".csv"), xml = Path.ChangeExtension(a, ".xml");
            InMainWindow(a, new List<string>(), form =>
            {
                foreach (string menu in new[] { "menuExportGaEts3", "menuExportGaEts4" })
                {
                    Menu(form, menu).PerformClick();
                    Form dialog = Application.OpenForms.OfType<Ets4ExportForm>().Single();
                    Find(dialog, "textBox_FilePath").Text = menu.EndsWith("3") ? csv : xml;
                    ((Button)Find(dialog, "btn_Ok")).PerformClick();
                    Assert.True(dialog.IsDisposed);
                }
            });
            // ETS3: tab separated, one line per main group, middle group and address
            Assert.Equal(new[] { "Main|Middle|Sub|Address", "Licht| | |1/-/-", " |EG| |1/2/-", " | |Kueche|1/2/3" },
                File.ReadAllLines(csv, Encoding.GetEncoding("iso-8859-15")).Select(l => l.Replace("\"", "").Replace('\t', '|')));
            // ETS4: the KNX group address export, ranges nested as in the project
            XmlDocument doc = new XmlDocument();
            doc.Load(xml);
            XmlElement main = doc.DocumentElement["GroupRange"], mid = main["GroupRange"], address = mid["GroupAddress"];
            Assert.Equal("http://knx.org/xml/ga-export/01", doc.DocumentElement.NamespaceURI);
            Assert.Equal(new[] { "Licht", "2048", "4095" }, new[] { main.GetAttribute("Name"), main.GetAttribute("RangeStart"), main.GetAttribute("RangeEnd") });
            Assert.Equal(new[] { "EG", "2560", "2815" }, new[] { mid.GetAttribute("Name"), mid.GetAttribute("RangeStart"), mid.GetAttribute("RangeEnd") });
            Assert.Equal(new[] { "Kueche", "1/2/3" }, new[] { address.GetAttribute("Name"), address.GetAttribute("Address") });
            File.Delete(a);
            File.Delete(csv);
            File.Delete(xml);
        }
    }
}
