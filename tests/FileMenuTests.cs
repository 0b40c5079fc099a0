using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Gui;
using WelraTia.Ett.Logic;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;
using Xunit;
using ZALNOVIO.ALBEZO.Language;
using ZALNOVIO.ALBEZO.Profile;
using static KnxDmxGateway.Tests.SetupJobTests;

namespace KnxDmxGateway.Tests
{
    public class FileMenuTests
    {
        // File > New project: the radio button chosen in the dialog is the new project's gateway mode
        [Fact]
        public void NewProject_StartsInTheChosenGatewayMode()
        {
            InFormGui(main =>
            {
                DataConnector dc = DataConnector.GetInstance();
                foreach (string choice in new[] { "radioButton_DmxSlave", "radioButton_DmxMaster" })
                {
                    dc.IsDirty = false;
                    GatewayModeSelectorForm form = new GatewayModeSelectorForm();
                    form.Show();
                    ((RadioButton)form.Controls.Find(choice, true)[0]).Checked = true;
                    ((Button)form.Controls.Find("btn_Ok", true)[0]).PerformClick();
                    Assert.Equal(choice == "radioButton_DmxMaster" ? DmxGatewayMode.Master : DmxGatewayMode.Slave, dc.GetDmxGatewayMode());
                    form.Dispose();
                }
            });
        }

        // File > New project and File > Open with unsaved changes, "save changes?" Yes, while the
        // project's file is gone: nothing is saved, so neither replaces the project and its changes
        [Fact]
        public void NewProjectAndOpen_KeepUnsavedChangesWhenTheSaveFails()
        {
            string other = Path.Combine(Path.GetTempPath(), "FileMenuTests_" + Guid.NewGuid().ToString("N") + ".dmxgw3");
            DataConnector dc = DataConnector.GetInstance();
            dc.ClearProject();
            Assert.True(dc.PersistAllData(other));
            InFormGui(form =>
            {
                List<string> recent = ETTProfile.Instance.GetStringList("LAST_OPEN_PROJECTS");
                File.Delete(recent[recent.Count - 1]);
                dc.AddAddress(0x0801, Dpt.Schalter, "Licht");
                Func<string, object[], object> yes = (name, args) =>
                    name == "ShowYesNoCancel" ? (object)CustomDialogResult.Yes : name == "GetFileLoadPath" ? other : null;

                new GatewayModeSelectorPresenter(ScriptedView<IGatewayModeSelector>.Create(yes)).Confirm();
                Assert.NotNull(dc.GetAdressDataFromAdress(0x0801));
                new ButtonViewPresenter(ScriptedView<IButtonView>.Create(yes)).LoadProjectDepDirtyFlag();
                Assert.NotNull(dc.GetAdressDataFromAdress(0x0801));
                Assert.True(dc.IsDirty);
            });
            File.Delete(other);
        }

        // File > Open on a file that is no project, then File > Save: the loaded project is written, not the failed file
        [Fact]
        public void SaveAfterFailedOpen_WritesTheLoadedProject()
        {
            ETTProfile profile = ETTProfile.Instance;
            List<string> recent = profile.GetStringList("LAST_OPEN_PROJECTS");
            string good = Path.Combine(Path.GetTempPath(), "FileMenuTests_" + Guid.NewGuid().ToString("N") + ".dmxgw3");
            string bad = Path.ChangeExtension(good, ".bad.dmxgw3");
            File.WriteAllText(bad, "this is not a project\n");
            try
            {
                InFormGui(form =>
                {
                    Assert.True(DataConnector.GetInstance().PersistAllData(good));
                    string loadPath = good, notification = null;
                    ButtonViewPresenter presenter = new ButtonViewPresenter(ScriptedView<IButtonView>.Create((name, args) =>
                    {
                        if (name == "ShowNotification") notification = (string)args[0];
                        return name == "GetFileLoadPath" ? loadPath : null;
                    }));

                    presenter.LoadProject();
                    loadPath = bad;
                    presenter.LoadProject();
                    Assert.Equal(NotifyHelper.Translate(typeof(ButtonViewPresenter).Namespace, "REGION_BUTTON_VIEW_PRESENTER", "PROJECT_LOAD_FAIL"), notification);
                    // the failed load leaves its file stream to the finalizer (Serializer.Deserialize)
                    GC.Collect();
                    GC.WaitForPendingFinalizers();

                    Assert.True(presenter.SaveProject());
                    Assert.Equal("this is not a project\n", File.ReadAllText(bad));
                    // File > New project, "save changes?" Yes: the same file, though the open dialog's "Last" is the failed one
                    profile.SetString("OpenFileDialog_Project", "Last", bad);
                    new GatewayModeSelectorPresenter(NullView<IGatewayModeSelector>.Create()).SaveProject();
                    Assert.Equal("this is not a project\n", File.ReadAllText(bad));
                    List<string> after = profile.GetStringList("LAST_OPEN_PROJECTS");
                    Assert.Equal(good, after[after.Count - 1]);
                });
            }
            finally
            {
                profile.SetStringList("LAST_OPEN_PROJECTS", "LAST_OPEN_PROJECTS", recent);
                File.Delete(good);
                File.Delete(bad);
            }
        }

        // Help > About: the program's product name and version, not the placeholders
        [Fact]
        public void About_ShowsProductAndVersion()
        {
            InFormGui(form =>
            {
                FormAbout about = new FormAbout();
                about.Show();
                Assert.Equal("DMX-Gate4", about.Controls.Find("labelProductValue", true)[0].Text);
                Assert.NotEqual(ZALNOVIO.ALBEZO.Core.Helper.AssemblyInfo.DEFAULT_VERSION, about.Controls.Find("labelVersionValue", true)[0].Text);
                about.Dispose();
            });
        }

        // Help > documentation, ETS import, ETS export, ETS sync, and the import/export windows' Help: each entry names a help page next to the program
        [Fact]
        public void HelpMenuEntries_NameHelpPagesNextToTheProgram()
        {
            string programDir = AppDomain.CurrentDomain.BaseDirectory;
            ETTTranslator tr = ETTTranslator.Instance;
            string before = tr.Language;
            tr.Load("deutsch");
            try
            {
                foreach (string entry in new[] { "DMX_GATE_4_DOCUMENTATION", "ETS4_IMPORT", "ETS4_EXPORT", "ETS4_SYNCRONISATION", "ETS3_IMPORT", "ETS3_EXPORT" })
                {
                    string path = NotifyHelper.Translate("REGION_HELP_FILES", "REGION_HELP_FILES", entry);
                    Assert.True(File.Exists(Path.Combine(programDir, path)), entry + " -> " + path);
                }
            }
            finally
            {
                if (!string.IsNullOrEmpty(before))
                    tr.Load(before);
            }
        }
    }
}
