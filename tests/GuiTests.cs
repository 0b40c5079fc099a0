using System;
using System.IO;
using WelraTia.Ett.Data;
using WelraTia.Ett.Gui;
using WelraTia.Ett.Logic;
using Xunit;
using ZALNOVIO.ALBEZO.XPort;
using static KnxDmxGateway.Tests.SetupJobTests;

namespace KnxDmxGateway.Tests
{
    public class GuiTests
    {
        // The program's start: FormGui with a project file as args[0] loads that project once shown.
        [Fact]
        public void FormGuiLoadsTheProjectGivenAsArgument()
        {
            string path = Path.Combine(Path.GetTempPath(), "GuiTests_" + Guid.NewGuid().ToString("N") + ".dmxgw3");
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
                    Until(() => logic.ActualLoadedPath == path);
                    Assert.Equal(path, logic.ActualLoadedPath);
                    Assert.Equal("127.0.0.7", logic.XPortData.IPAddr);
                    Assert.EndsWith(Path.GetFileNameWithoutExtension(path), form.Text);
                    form.Dispose();
                }
                finally
                {
                    File.Delete(path);
                }
            });
        }
    }
}
