using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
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
using static KnxDmxGateway.Tests.SetupJobTests;

namespace KnxDmxGateway.Tests
{
    // The File menu's jobs in the program's window; where the job shows a file dialog, ButtonView
    // stands as a view that answers with the path the user chose.
    public class FileJobTests
    {
        static MainLogic Logic { get { return (MainLogic)MainLogic.GetInstance; } }
        static List<string> Recent() { return ETTProfile.Instance.GetStringList("LAST_OPEN_PROJECTS"); }
        static readonly ushort Flur = AddressCalc.FullAddress(1, 2, 4);

        // The project in the DataConnector: gateway ip and the KNX groups 1 Licht / 1/2 EG / 1/2/3 Kueche.
        static void Project(string ip)
        {
            DataConnector dc = DataConnector.GetInstance();
            dc.ClearProject();
            dc.SetXPortData(new XPortData { IPAddr = ip });
            dc.AddMainGroup(AddressCalc.MainGroupAsFullAdress(1), "Licht");
            dc.AddMidGroup(AddressCalc.MidGroupAsFullAdress(1, 2), "EG");
            dc.AddAddress(AddressCalc.FullAddress(1, 2, 3), Dpt.Schalter, "Kueche");
            dc.BuildSurrRanges(AddressCalc.FullAddress(1, 2, 3));
        }

        static ButtonViewPresenter ButtonView(string method, object answer)
        {
            return new ButtonViewPresenter(ScriptedView<IButtonView>.Create((name, args) => name == method ? answer : null));
        }

        static bool HasFlur(string file)
        {
            return new Serializer().Deserialize(file).KnxDataRoot.KnxAdressesList.ContainsKey(Flur);
        }

        // File > recent projects > an entry, and File > Open with the path chosen in the open dialog
        [Fact]
        public void OpenProject_FromRecentListAndFromOpenDialogPath()
        {
            string b = Path.Combine(Path.GetTempPath(), "FileJobTests_" + System.Guid.NewGuid().ToString("N") + ".dmxgw3");
            Project("127.0.0.22");
            Assert.True(DataConnector.GetInstance().PersistAllData(b));
            // b was opened in an earlier session
            ETTProfile.Instance.SetStringList("LAST_OPEN_PROJECTS", "LAST_OPEN_PROJECTS", Recent().Concat(new[] { b }).ToList());
            Project("127.0.0.21");
            InFormGui(form =>
            {
                string a = Logic.ActualLoadedPath;
                ToolStripMenuItem recent = (ToolStripMenuItem)Item(form, "menuProjectLast");
                recent.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == b).PerformClick();
                Assert.Equal(b, Logic.ActualLoadedPath);
                Assert.Equal("127.0.0.22", Logic.XPortData.IPAddr);
                Assert.EndsWith(Path.GetFileNameWithoutExtension(b), form.Text);
                Assert.Equal(new[] { a, b }, recent.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).Skip(recent.DropDownItems.Count - 2));

                ButtonView("GetFileLoadPath", a).LoadProjectDepDirtyFlag();
                Assert.Equal(a, Logic.ActualLoadedPath);
                Assert.Equal("127.0.0.21", Logic.XPortData.IPAddr);
                Assert.Equal("Kueche", DataConnector.GetInstance().GetAdressDataFromAdress(AddressCalc.FullAddress(1, 2, 3)).Name);
                Assert.EndsWith(Path.GetFileNameWithoutExtension(a), form.Text);
                Assert.False(Logic.IsDirty);
                Assert.Equal(new[] { b, a }, Recent().Skip(Recent().Count - 2));
            });
            File.Delete(b);
        }

        // File > Save as: the project goes to the path chosen in the save dialog
        [Fact]
        public void SaveProjectAs_WritesTheProjectToTheChosenPath()
        {
            string c = Path.Combine(Path.GetTempPath(), "FileJobTests_" + System.Guid.NewGuid().ToString("N") + ".dmxgw3");
            Project("127.0.0.23");
            InFormGui(form =>
            {
                string a = Logic.ActualLoadedPath;
                DataConnector.GetInstance().AddAddress(Flur, Dpt.Wert, "Flur");
                ButtonView("GetFileSavePath", c).SaveProjectAs();
                Assert.False(Logic.IsDirty);
                Assert.EndsWith(Path.GetFileNameWithoutExtension(c), form.Text);
                Assert.Equal(c, Recent().Last());
                DataRoot saved = new Serializer().Deserialize(c);
                Assert.Equal("Flur", saved.KnxDataRoot.KnxAdressesList[Flur].Name);
                Assert.Equal("127.0.0.23", saved.XPortDataRoot.IPAddr);
                Assert.False(HasFlur(a));
            });
            File.Delete(c);
        }

        // File > Exit with unsaved changes, answered in the save-now box: Cancel keeps the window and
        // the file as they are, Yes saves the project to its file and closes the window
        [Fact]
        public void ExitWithUnsavedChanges_CancelKeepsYesSaves()
        {
            Project("127.0.0.24");
            InFormGui(form =>
            {
                string a = Logic.ActualLoadedPath;
                DataConnector.GetInstance().AddAddress(Flur, Dpt.Wert, "Flur");
                foreach (DialogResult answer in new[] { DialogResult.Cancel, DialogResult.Yes })
                {
                    Answer<Form>(box => box.DialogResult = answer, f => f.Modal);
                    Click(form, "menuExit");
                    Assert.Equal(answer == DialogResult.Yes, form.IsDisposed);
                    Assert.Equal(answer == DialogResult.Yes, HasFlur(a));
                }
            });
            // a project never saved: Yes opens the save-as dialog, and cancelled there the window stays
            Logic.UnsavedUnknown = true;
            DataConnector.GetInstance().IsDirty = true;
            ButtonView("ShowYesNoCancel", CustomDialogResult.Yes);
            bool cancel = false;
            Logic.GuiClosing(ref cancel);
            Assert.True(cancel);
            Logic.UnsavedUnknown = false;
            DataConnector.GetInstance().IsDirty = false;
            new ButtonViewPresenter(NullView<IButtonView>.Create());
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
            Project("127.0.0.25");
            InFormGui(form =>
            {
                string csv = Path.ChangeExtension(Logic.ActualLoadedPath, ".csv"), xml = Path.ChangeExtension(csv, ".xml");
                foreach (string menu in new[] { "menuExportGaEts3", "menuExportGaEts4" })
                {
                    Click(form, menu);
                    Form dialog = Application.OpenForms.OfType<Ets4ExportForm>().Single();
                    dialog.Controls.Find("textBox_FilePath", true)[0].Text = menu.EndsWith("3") ? csv : xml;
                    ((Button)dialog.Controls.Find("btn_Ok", true)[0]).PerformClick();
                    Assert.True(dialog.IsDisposed);
                }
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
                File.Delete(csv);
                File.Delete(xml);
            });
        }
    }
}
