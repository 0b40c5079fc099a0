/*
 * Drives the real main window, FormGui, through its Setup menu and checks what each job leaves in
 * DataConnector, the translator, the profile and the log. InFormGui saves the prepared project to
 * a temp file and opens FormGui on it. It waits until the profile's recent list ends with that
 * path and only then runs the job. OnSta gives every run its own STA thread and turns a thrown
 * exception into a failed assertion after the presenters get no-op views again. A dialog that the
 * program opens modally blocks the Click that opened it, so each test calls Answer, which polls
 * with a Forms timer, before that Click.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WelraTia.Ett.Common;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Data.General;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Gui;
using WelraTia.Ett.Gui.DmxWindows;
using WelraTia.Ett.Gui.KnxWindows;
using WelraTia.Ett.Logic;
using Xunit;
using static KnxDmxGateway.Tests.MainWindowHost;
using ZALNOVIO.ALBEZO.Core.Helper;
using ZALNOVIO.ALBEZO.Core.Logging;
using ZALNOVIO.ALBEZO.Language;
using ZALNOVIO.ALBEZO.Language.Forms;
using ZALNOVIO.ALBEZO.Profile;

namespace KnxDmxGateway.Tests
{
    // The Setup menu's jobs, clicked in the program's window (FormGui) as the user does.
    public class SetupJobTests
    {
        // Starts FormGui with the project now in the DataConnector as its file argument and runs the
        // job once that project is loaded; afterwards MainLogic gets views that do nothing again.
        internal static void InFormGui(Action<FormGui> job)
        {
            // A GUID in the name keeps runs and tests from sharing a file.
            string path = Path.Combine(Path.GetTempPath(), "SetupJobTests_" + Guid.NewGuid().ToString("N") + ".dmxgw3");
            OnSta(() =>
            {
                try
                {
                    // The test fills DataConnector before calling InFormGui, and this save is how
                    // that data reaches the window, which loads it from the path.
                    Assert.True(DataConnector.GetInstance().PersistAllData(path));
                    // The path goes in as the array of start arguments, as on the command line.
                    using (FormGui form = new FormGui(new[] { path }))
                    {
                        form.Show();
                        // loaded, then put into the recent list, by the start-up thread
                        Until(() => ETTProfile.Instance.GetStringList("LAST_OPEN_PROJECTS").LastOrDefault() == path);
                        job(form);
                    }
                }
                finally
                {
                    // The temp file is deleted even when the job throws; the exception still
                    // reaches OnSta's catch.
                    File.Delete(path);
                }
            });
        }

        // Runs the job on a thread of its own as WinForms wants it (STA); afterwards MainLogic gets
        // views that do nothing again, and what the job threw fails the test.
        internal static void OnSta(Action job)
        {
            Exception error = null;
            // The exception is caught on the thread and kept, because an unhandled one there would
            // end the process instead of failing the test.
            Thread sta = new Thread(() => { try { job(); } catch (Exception e) { error = e; } });
            sta.SetApartmentState(ApartmentState.STA);
            sta.Start();
            sta.Join();
            // Restore runs before the assertion, so even a failing job leaves no-op views for the
            // next test.
            NullViews.Restore();
            Assert.True(error == null, error?.ToString());
        }

        internal static void Until(Func<bool> done)
        {
            for (int i = 0; i < 200 && !done(); i++)
            {
                // DoEvents runs queued window messages on this thread, such as work the start-up
                // thread posts to the form.
                Application.DoEvents();
                Thread.Sleep(50);
            }
            // One more pump after success or timeout lets the UI apply what the last check saw.
            Application.DoEvents();
        }

        // A menu item of the program's window (Click: as the user clicks it).
        internal static ToolStripItem Item(Form form, string name)
        {
            // The lambda is declared null first so its body can call itself; it yields each item
            // followed by its drop-down items, depth first.
            Func<ToolStripItemCollection, IEnumerable<ToolStripItem>> all = null;
            all = items => items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripMenuItem m ? all(m.DropDownItems) : new ToolStripItem[0]));
            // Single throws when no item or more than one has the name, so a renamed menu item
            // fails the test here.
            return all(((MenuStrip)form.Controls.Find("menuStrip", true)[0]).Items).Single(i => i.Name == name);
        }

        internal static void Click(Form form, string name)
        {
            // PerformClick runs the Click handlers at once; a modal dialog opened there holds this
            // call until it closes.
            Item(form, name).PerformClick();
        }

        // Answers the next dialog of type T (which: the one meant) as the user would, once it is shown.
        internal static void Answer<T>(Action<T> user, Func<T, bool> which = null) where T : Form
        {
            // A Forms timer ticks through the message loop of this thread, which keeps running
            // inside a modal dialog, so it can reach the dialog while Click is blocked.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (which == null || which(f)));
                if (dialog == null)
                    return;
                // The timer is disposed before the answer runs, so a slow answer gets no second
                // tick and the dialog is answered once.
                timer.Dispose();
                user(dialog);
            };
            timer.Start();
        }

        [Fact]
        public void GroupAddressLayoutMenu_SwitchesProjectAndKnxTree()
        {
            DataConnector dc = DataConnector.GetInstance();
            dc.ClearProject();
            // In the two-layer view, 1/2/3 shows as 1/515, because middle group 2 and sub address
            // 3 merge as 2 × 256 + 3 = 515.
            ushort full = AddressCalc.FullAddress(1, 2, 3);
            dc.AddAddress(full, Dpt.Schalter, "Kueche");
            dc.BuildSurrRanges(full);
            InFormGui(form =>
            {
                TreeView tree = Find<TreeView>(form, "treeViewKnx");
                Click(form, "menuGroupAddrDual");
                // The menu item both stores the mode in the project and rebuilds the KNX tree with
                // the new address format.
                Assert.Equal("DoubleLayer", dc.GetGroupAddressMode());
                Assert.Contains("(1/515) 'Kueche'", MainWindowHost.All(tree.Nodes).Select(n => n.Text));
                Click(form, "menuGroupAddrTripple");
                Assert.Equal("TrippleLayer", dc.GetGroupAddressMode());
                Assert.Contains("(1/2/3) 'Kueche'", MainWindowHost.All(tree.Nodes).Select(n => n.Text));
            });
        }

        [Fact]
        public void LanguageChoice_SwitchesTextsAndIsKept()
        {
            // a second language beside the one loaded, in the folder the translator reads
            string lan = Path.Combine(Path.GetDirectoryName(typeof(AssemblyInfo).Assembly.Location), "setuptest.lan");
            // The native name "Setuptestisch" is the entry the language dialog lists, and the two
            // keys are the Setup menu and the KNX tree's root text.
            File.WriteAllText(lan, "<ZALNOVIO.ETT.ETTCore.Language version=\"2.0\" name=\"setuptest\" key=\"xx\" english=\"Setuptest\" native=\"Setuptestisch\">" +
                "<WelraTia.Ett.Gui><buttonViewControl><menuSetup output=\"Einrichten\"/></buttonViewControl>" +
                "<treeViewKnx><RootText output=\"Gruppenadressen\"/></treeViewKnx></WelraTia.Ett.Gui></ZALNOVIO.ETT.ETTCore.Language>");
            DataConnector.GetInstance().ClearProject();
            InFormGui(form =>
            {
                // The translator is shared across tests, so the current language is kept and
                // loaded again at the end.
                string before = ETTTranslator.Instance.Language;
                // Answer must come before the Click, because the language dialog is modal and the
                // Click returns only after it closes.
                Answer<FormSelectLanguage>(dialog =>
                {
                    ListBox list = Find<ListBox>(dialog, "listBoxLanguages");
                    list.SelectedItem = list.Items.Cast<object>().Single(l => l.ToString() == "Setuptestisch");
                    Find<Button>(dialog, "buttonOk").PerformClick();
                });
                Click(form, "menuSetupLanguage");
                Assert.Equal("Einrichten", Item(form, "menuSetup").Text);
                // The open window's texts change at once, without being reopened.
                Assert.Equal("Gruppenadressen", Find<TreeView>(form, "treeViewKnx").Nodes[0].Text);
                // A new profile instance reads the choice back, so it is kept for the next start.
                Assert.Equal("setuptest", new ETTProfile().GetString("Setup", "Language"));
                ETTTranslator.Instance.Load(before);
            });
            File.Delete(lan);
        }

        [Fact]
        public void DeviceSettings_DmxAndKnxKeptInProject_ZeroAddressRefused()
        {
            DataConnector dc = DataConnector.GetInstance();
            dc.ClearProject();
            // The test starts from MilliSec so that index 2, which the assertion shows is Sec, is
            // a visible change.
            dc.SetRampTimeBaseIndex(RampTimeBase.MilliSec);
            InFormGui(form =>
            {
                Click(form, "menuSetupGwDmx");
                // The settings window is not modal, so the Click returns and the window can be
                // filled here; Single also checks that only one is open.
                DmxSettingsForm dmx = Application.OpenForms.OfType<DmxSettingsForm>().Single();
                Find<NumericUpDown>(dmx, "numericUpDown_Quantitiy").Value = 100;
                Find<NumericUpDown>(dmx, "numericUpDown_Delay").Value = 20;
                Find<ComboBox>(dmx, "comboBox_TimeBase").SelectedIndex = 2;
                Find<Button>(dmx, "button_Ok").PerformClick();
                ProjectData data = dc.GetDataRoot().ProjData;
                // Comparing object arrays shows all three values on a mismatch; the ushort casts
                // matter because a boxed int does not equal a boxed ushort.
                Assert.Equal(new object[] { (ushort)100, (ushort)20, RampTimeBase.Sec }, new object[] { data.SendingChannelQuantitiy, data.DmxDelay, data.RmpTBase });
                Assert.False(dmx.Visible);

                // The lambda opens the KNX dialog afresh on each call and returns it, so the
                // caller can see whether Ok closed it.
                Func<int, int, int, EditKnxParameterForm> knxSettings = (area, line, device) =>
                {
                    Click(form, "menuSetupGwKnx");
                    EditKnxParameterForm knx = Application.OpenForms.OfType<EditKnxParameterForm>().Single();
                    Find<NumericUpDown>(knx, "numericUpDown_Area").Value = area;
                    Find<NumericUpDown>(knx, "numericUpDown_Line").Value = line;
                    Find<NumericUpDown>(knx, "numericUpDown_Device").Value = device;
                    Find<ComboBox>(knx, "comboBox_Telegram").SelectedItem = "100";
                    Find<Button>(knx, "button_Ok").PerformClick();
                    return knx;
                };
                Assert.False(knxSettings(1, 1, 7).Visible);
                // 1.1.7 packs the area and the line into the two high nibbles and device 7 into
                // the low byte, giving 0x1107.
                Assert.Equal(0x1107, dc.PhysicalAddress);
                Assert.Equal(100, dc.TelegramRate);

                // 0.0.0 is no device address: a message, the window stays open, the project keeps 1.1.7
                string message = null;
                // The refusal message is modal and would block the Ok click, so it is answered
                // ahead; f.Modal picks it out from the main window and the non-modal settings
                // window.
                Answer<Form>(box => { message = box.Text; box.Close(); }, f => f.Modal);
                EditKnxParameterForm refused = knxSettings(0, 0, 0);
                Assert.NotNull(message);
                Assert.True(refused.Visible);
                Assert.Equal(0x1107, dc.PhysicalAddress);
                refused.Close();
            });
        }

        // Off, then another level: the log is written again in the same run.
        [Fact]
        public void LogLevelMenu_LevelSetAndKept()
        {
            ETTLogLevel before = ETTLog.Instance.LogLevel;
            // Error as a start makes the later switch to Debug a change, and lets the test see the
            // Err item lose its check mark.
            ETTLog.Instance.LogLevel = ETTLogLevel.Error;
            DataConnector.GetInstance().ClearProject();
            InFormGui(form =>
            {
                Click(form, "menuSetupLogLevelOff");
                Click(form, "menuSetupLogLevelDebug");
                Assert.Equal(ETTLogLevel.Debug, ETTLog.Instance.LogLevel);
                // A true result shows an Info line is written again after the level went Off and
                // then to Debug.
                Assert.True(ETTLog.Instance.WriteLine(ETTLogLevel.Info, "test", "written after Off"));
                // The default of -1 ensures a missing profile entry cannot pass as Debug.
                Assert.Equal((int)ETTLogLevel.Debug, new ETTProfile().GetInt32("Log", "Level", -1));
                Assert.True(((ToolStripMenuItem)Item(form, "menuSetupLogLevelDebug")).Checked);
                Assert.False(((ToolStripMenuItem)Item(form, "menuSetupLogLevelErr")).Checked);
            });
            // The log is shared, so the level from before the test is put back.
            ETTLog.Instance.LogLevel = before;
        }
    }
}
