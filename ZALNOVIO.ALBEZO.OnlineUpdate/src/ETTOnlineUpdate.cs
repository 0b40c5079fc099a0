using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using ZALNOVIO.ALBEZO.Core.AppConfig;

namespace ZALNOVIO.ALBEZO.OnlineUpdate
{
    /// <summary>
    /// The one online update checker. Check() reads the update description (Updateinfo.xml) from
    /// the address in the setting "OnlineUpdateUrl" on a worker thread, compares its version with
    /// the program's and raises UpdateAvailable (with the setup address) or NoUpdateAvailable.
    /// </summary>
    public class ETTOnlineUpdate : ETTOnlineUpdateBase
    {
        #region public properties

        public static ETTOnlineUpdate Instance
        {
            get
            {
                if (m_Instance == null)
                    m_Instance = new ETTOnlineUpdate();

                return m_Instance;
            }
        }

        /// <summary>
        /// The description read by the last Check(); null before.
        /// </summary>
        public ETTOnlineUpdateInfo Info { get { return m_InfoInternet; } }

        #endregion public properties

        #region public member functions

        public void Check()
        {
            Thread Worker = new Thread(CheckWorker);
            Worker.IsBackground = true;
            Worker.Start();
        }

        #endregion public member functions

        #region private member functions

        private ETTOnlineUpdate()
        {
        }

        private void CheckWorker()
        {
            try
            {
                // The setting names the description file itself or the folder holding it.
                string Url = (string)new ETTSettingsReader().GetValue(constOnlineUpdateUrl, typeof(string));
                if (!Url.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                    Url = Url.TrimEnd('/') + "/" + ETTOnlineUpdateInfo.DefaultFileName;

                fireMsgDebug("OnlineUpdate: " + Url);

                ETTOnlineUpdateInfo Info = new ETTOnlineUpdateInfo();
                using (WebClient Client = new WebClient())
                using (StreamReader sr = new StreamReader(Client.OpenRead(Url)))
                {
                    if (!Info.Read(sr))
                        throw new Exception("unable to read '" + Url + "'");
                }
                m_InfoInternet = Info;

                Assembly Program = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
                Version Current = Program.GetName().Version;
                Version Online = new Version(Info.Version);

                fireMsgInfo(string.Format("OnlineUpdate: program={0} online={1}", Current, Online));

                if (Online > Current)
                    fireUpdateAvailable(Info.SetupPath.TrimEnd('/') + "/" + Info.SetupName);
                else
                    fireNoUpdateAvailable(Info.Version);
            }
            catch (Exception ex)
            {
                fireMsgException(ex);
            }
        }

        #endregion private member functions
    }
}
