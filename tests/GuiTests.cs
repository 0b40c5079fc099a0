using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using WelraTia.Ett.Data;
using WelraTia.Ett.Gui;
using WelraTia.Ett.Logic;
using Xunit;
using ZALNOVIO.ALBEZO.XPort;

namespace KnxDmxGateway.Tests
{
    public class GuiTests
    {
        // The program's start: FormGui with a project file as args[0] loads that project once shown.
        [Fact]
        public void FormGuiLoadsTheProjectGivenAsArgument()
        {
            string path = Path.Combine(Path.GetTempPath(), "GuiTests_" + Guid.NewGuid().ToString("N") + ".dmxgw3");
            Exception error = null;
            Thread sta = new Thread(() =>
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
                    for (int i = 0; i < 200 && logic.ActualLoadedPath != path; i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(50);
                    }
                    Application.DoEvents();
                    Assert.Equal(path, logic.ActualLoadedPath);
                    Assert.Equal("127.0.0.7", logic.XPortData.IPAddr);
                    Assert.EndsWith(Path.GetFileNameWithoutExtension(path), form.Text);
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
            File.Delete(path);
            NullViews.Restore();
            Assert.True(error == null, error?.ToString());
        }
    }
}
