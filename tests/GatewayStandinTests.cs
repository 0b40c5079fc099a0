using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using WelraTia.Ett.Data;
using WelraTia.Ett.Gui;
using Xunit;
using ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Compiler;
using ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Download;
using ZALNOVIO.ALBEZO.Gateway.Data;
using ZALNOVIO.ALBEZO.Gateway.Manager;
using ZALNOVIO.ALBEZO.Net.Communicators;
using ZALNOVIO.ALBEZO.XPort;
using ZALNOVIO.ALBEZO.XPort.WinForms;

namespace KnxDmxGateway.Tests
{
    // The gateway jobs against stubs/gateway/gateway_standin.py over HTTP/FTP/XCR (root, for ports 80/21/20).
    public class GatewayStandinTests : IDisposable
    {
        readonly string m_Ip = "127.0.0." + (100 + Process.GetCurrentProcess().Id % 100);
        readonly string m_Root = Path.Combine(Path.GetTempPath(), "gw" + Guid.NewGuid().ToString("N"));
        readonly string m_Base = AppDomain.CurrentDomain.BaseDirectory;
        readonly Process m_Gw;

        public GatewayStandinTests()
        {
            // The program's own domain (mono app.exe) has its base folder with a trailing '/', which the
            // templates' paths rely on; the test domain's lacks it.
            AppDomainSetup setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppDomain.CurrentDomain);
            // TrimEnd followed by one '/' leaves exactly one trailing slash, whether or not the
            // base already had one.
            setup.ApplicationBase = m_Base.TrimEnd('/') + "/";
            string repo = m_Base;
            // Climbs parent folders from the output folder until it reaches the one holding
            // KnxDmxGateway.sln, which is where the stubs folder lives.
            while (!File.Exists(Path.Combine(repo, "KnxDmxGateway.sln")))
                repo = Path.GetDirectoryName(repo);
            m_Gw = Process.Start(new ProcessStartInfo("/usr/bin/python3", $"{repo}/stubs/gateway/gateway_standin.py {m_Ip} {m_Root}")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string line;
            while ((line = m_Gw.StandardOutput.ReadLine()) != null && !line.StartsWith("READY")) { }
            // The rest of its output is drained in the background, so the child never stalls on a
            // full pipe.
            m_Gw.StandardOutput.BaseStream.CopyToAsync(Stream.Null);
            Assert.NotNull(line);
        }

        public void Dispose()
        {
            m_Gw.Kill();
            m_Gw.WaitForExit();
            Directory.Delete(m_Root, true);
        }

        // As ButtonViewPresenter builds them.
        ALBEZOHttpCommunicator Http() => new ALBEZOHttpCommunicator { IPAddr = m_Ip, UseAuthentication = false, Processor = "/remote/gateway.php?data=" };
        ALBEZOFtpCommunicator Ftp() => new ALBEZOFtpCommunicator { IPAddr = m_Ip, UseAuthentication = true, User = "ftp", Password = "ftp" };
        string Read(string _File) => File.ReadAllText(Path.Combine(m_Root, _File));

        [Fact]
        public void ProjectDownload_ImageWebPageMailProjectFileAndEthernetSettingsReachTheGateway()
        {
            Dmx3Tests.BuildProject();
            DataRoot root = DataConnector.GetInstance().GetDataRoot();
            root.ProjData.GatewaySettings_Transmit = true;
            root.ProjData.GatewaySettings_Name = "GW1";
            // E-mail setting index 1 is the second server, so its host shows up as server2 in
            // XPortProEMailData.txt.
            root.EMailDatas.EMailSettingArray[1].Host = "smtp.example";
            DMXGw3ProjectDownload dl = new DMXGw3ProjectDownload();
            dl.Parameter = new DMXGw3ProjectDownloadParameter { HttpCommunicator = Http(), FtpCommunicator = Ftp(), MajorVersion = 10, RemoteData = new DMXGw3CompilerRemote() };

            Assert.True(dl.Execute(true, false));

            // The gateway's memory holds the compiler's blocks, gaps erased.
            List<ETTGwData> blocks = new List<ETTGwData>();
            // Creates a type from the download's assembly by its name below the project namespace,
            // passing a as the constructor arguments (null for none).
            Func<string, object[], object> make = (t, a) => Activator.CreateInstance(typeof(DMXGw3ProjectDownload).Assembly.GetType("ZALNOVIO.ALBEZO.DMX.Gateway3.Project." + t), a);
            object compiler = make("Compiler.DMXGw3CompilerGateway", new[] { make("Data.EKnxObjectDictionary", null), make("Data.EDmxSendingTableDict", null), false });
            // The non-public BuildDlData fills blocks from the same download object, which gives
            // the expected memory contents.
            compiler.GetType().GetMethod("BuildDlData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(compiler, new object[] { blocks, dl });
            // The image runs up to the highest end address of any non-empty block and starts
            // filled with 0xFF; blocks at 0..15 and 32..39 give 40 bytes, with 16..31 left at
            // 0xFF.
            byte[] image = Enumerable.Repeat((byte)0xFF, blocks.Where(b => b.Size > 0).Max(b => b.Addr + b.Size)).ToArray();
            foreach (ETTGwData b in blocks.OrderBy(b => b.Addr))
                b.Data.CopyTo(image, b.Addr);
            Assert.Equal(image, File.ReadAllBytes(Path.Combine(m_Root, "project.bin")));

            Assert.Contains("var arrayDMXName = [\"Value\"];", Read("http/remote/index.html"));
            // InfoView's link http://<ip> reaches the uploaded page.
            Assert.Equal(File.ReadAllBytes(Path.Combine(m_Root, "http/remote/index.html")), new WebClient().DownloadData($"http://{m_Ip}"));
            // The untouched first slot is written with <empty> fields and port 25.
            Assert.Contains("server1=<empty>\nuser1=<empty>\npassword1=<empty>\nport1=25\n", Read("XPortProEMailData.txt"));
            Assert.Contains("server2=smtp.example\n", Read("XPortProEMailData.txt"));
            using (FileStream f = File.OpenRead(Path.Combine(m_Root, "ProjectFile.proj")))
                Assert.Equal("Ch2", new Serializer().Deserialize(f).DmxDataRoot.DmxGroupDataList[0].DmxChannelList[1].Description);
            Assert.Contains("<configitem name=\"hostname\"><value>GW1</value>", Read("xport_pro.xcr"));
            Assert.Contains("<value>192.168.0.100/24</value>", Read("xport_pro.xcr"));
        }

        [Fact]
        public void FirmwareDownload_WritesHexPagesToFlash_ThenWebDataIsUploaded()
        {
            // DE AD BE EF at 0x00FE (across two pages), CA FE at 0x10000 (extended linear address).
            string hex = Path.Combine(m_Root, "fw.hex");
            File.WriteAllLines(hex, new[] { ":0400FE00DEADBEEFC6", ":020000040001F9", ":02000000CAFE36", ":00000001FF" });
            ETTGwFirmwareDownload fw = new ETTGwFirmwareDownload();
            fw.Parameter = new ETTGwFwDownloadParameter(hex) { Communicator = Http(), MajorVersion = 10 };

            Assert.True(fw.Execute(true));

            string ff = new string('F', 2 * 254);
            // Each line is one 256-byte flash page: its address, then its bytes as hex, with
            // unwritten bytes left as FF. 0x00FE is 254, so DE AD fill bytes 254 and 255 of page
            // 0, BE EF open page 0x100, and CA FE open page 0x10000.
            Assert.Equal(new[] { "00000000 " + ff + "DEAD", "00000100 BEEF" + ff, "00010000 CAFE" + ff },
                File.ReadAllLines(Path.Combine(m_Root, "firmware.txt")));

            ETTGwDownloadWebData web = new ETTGwDownloadWebData(Ftp());
            // Uploads the program's own filesystem folder over FTP.
            web.RootDir(Path.Combine(m_Base, "filesystem"));
            Assert.True(web.Execute(true));
            // Uploaded below http, the page's icon link /remote/favicon.ico reaches it.
            Assert.Equal(File.ReadAllBytes(Path.Combine(m_Base, "filesystem/http/remote/favicon.ico")),
                new WebClient().DownloadData($"http://{m_Ip}/remote/favicon.ico"));
        }

        // Setup > gateway selection with the address typed, then Diagnostics > gateway info on it.
        [Fact]
        public void GatewayTyped_ThenInfoShowsItsVersion_AndRestartsIt()
        {
            DataConnector.GetInstance().ClearProject();
            SetupJobTests.InFormGui(form =>
            {
                SetupJobTests.Answer<FormXPortProSelect>(dialog =>
                {
                    dialog.Controls.Find("textBoxIPAddr", true)[0].Text = m_Ip;
                    ((Button)dialog.Controls.Find("buttonOk", true)[0]).PerformClick();
                });
                SetupJobTests.Click(form, "menuSetupPcEthernet");
                Assert.Equal(m_Ip, DataConnector.GetInstance().GetXPortData().IPAddr);
                // Choosing a gateway counts as a project change, and the status strip's IP field
                // ends with the chosen address.
                Assert.True(DataConnector.GetInstance().IsDirty);
                Assert.EndsWith(m_Ip, ((StatusStrip)form.Controls.Find("statusStrip1", true)[0]).Items["status_IPAddr"].Text);

                SetupJobTests.Click(form, "menuGwInfoToolStripMenuItem");
                Form info = Application.OpenForms.OfType<FormDiagnostics>().Single();
                Control version = info.Controls.Find("label_Version", true)[0];
                SetupJobTests.Until(() => version.Text == "10.01");
                Assert.Equal("10.01", version.Text);
                Assert.Equal(m_Ip, info.Controls.Find("label_IPAddr", true)[0].Text);
                ((Button)info.Controls.Find("button_Restart", true)[0]).PerformClick();
                Assert.Equal(new[] { "01", "08" }, File.ReadAllLines(Path.Combine(m_Root, "frames.txt")));
                info.Close();
            });
        }

        // File > reconstruct: the project file a download left on the gateway becomes the open, unsaved project.
        [Fact]
        public void ReconstructProject_OpensTheProjectFileFromTheGateway()
        {
            Dmx3Tests.BuildProject();
            DataConnector dc = DataConnector.GetInstance();
            Assert.True(new Serializer().Serialize(dc.GetDataRoot(), Path.Combine(m_Root, "ProjectFile.proj")));
            dc.ClearProject();
            dc.SetXPortData(new XPortData { IPAddr = m_Ip });
            SetupJobTests.InFormGui(form =>
            {
                SetupJobTests.Click(form, "menuReconstructProjectToolStripMenuItem");
                Assert.Equal("Ch2", dc.GetDataRoot().DmxDataRoot.DmxGroupDataList[0].DmxChannelList[1].Description);
                // The reconstructed project counts as unsaved, and the window title carries no ' -
                // ' part.
                Assert.True(dc.IsDirty);
                Assert.DoesNotContain(" - ", form.Text);
            });
        }
    }
}
