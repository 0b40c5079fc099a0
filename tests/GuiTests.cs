/*
 * Starts the main window the way the program does, once with a project path as argument and once
 * without, and checks which project ends up open. The recent-projects list is saved first and
 * restored in finally, because the test overwrites it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Gui;
using WelraTia.Ett.Logic;
using Xunit;
using ZALNOVIO.ALBEZO.Profile;
using ZALNOVIO.ALBEZO.XPort;
using static KnxDmxGateway.Tests.SetupJobTests;

namespace KnxDmxGateway.Tests
{
    public class GuiTests
    {
        // The program's start: FormGui with a project file as args[0] loads that project once shown;
        // without one, and with the last recent project gone, a new project is started.
        [Fact]
        public void FormGuiLoadsTheProjectGivenAsArgument()
        {
            string path = Path.Combine(Path.GetTempPath(), "GuiTests_" + Guid.NewGuid().ToString("N") + ".dmxgw3");
            List<string> recent = ETTProfile.Instance.GetStringList("LAST_OPEN_PROJECTS");
            OnSta(() =>
            {
                try
                {
                    DataConnector dc = DataConnector.GetInstance();
                    dc.SetXPortData(new XPortData { IPAddr = "127.0.0.7" });
                    Assert.True(dc.PersistAllData(path));
                    dc.SetXPortData(new XPortData { IPAddr = "127.0.0.1" });

                    FormGui form = new FormGui(new[] { path });
                    form.Show();
                    MainLogic logic = (MainLogic)MainLogic.GetInstance;
                    // The load happens after Show, so the test waits for it before asserting.
                    Until(() => logic.ActualLoadedPath == path);
                    Assert.Equal(path, logic.ActualLoadedPath);
                    Assert.Equal("127.0.0.7", logic.XPortData.IPAddr);
                    Assert.EndsWith(Path.GetFileNameWithoutExtension(path), form.Text);
                    form.Dispose();

                    // no argument, and the last recent project is gone: a new project is started
                    File.Delete(path);
                    // The recent list now holds only the deleted file, so startup cannot reopen a
                    // project from it.
                    ETTProfile.Instance.SetStringList("LAST_OPEN_PROJECTS", "LAST_OPEN_PROJECTS", new List<string> { path });
                    form = new FormGui(new string[0]);
                    form.Show();
                    Until(() => logic.UnsavedUnknown);
                    Assert.True(logic.UnsavedUnknown);
                    // The new project starts in slave mode.
                    Assert.Equal(DmxGatewayMode.Slave, dc.GetDmxGatewayMode());
                    form.Dispose();
                }
                finally
                {
                    ETTProfile.Instance.SetStringList("LAST_OPEN_PROJECTS", "LAST_OPEN_PROJECTS", recent);
                    File.Delete(path);
                }
            });
        }
    }
}
