/*
 * Backs a gateway diagnostics view. It builds HTTP and FTP communicators for the gateway address
 * held in the data connector's XPort data, wires them into a project-download parameter and a
 * gateway protocol object, and forwards all their message events to the main logic. Construction
 * at once starts a background thread that reads the firmware version through the protocol and
 * fills the view with IP, MAC and version. The restart control stays disabled unless that read
 * succeeds. RestartGw sends a restart through the same protocol object, so InitializeCom must have
 * run before either path is used.
 */
using ZALNOVIO.ALBEZO.Core.Events;
using ZALNOVIO.ALBEZO.Core.Logging;
using ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Compiler;
using ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Download;
using ZALNOVIO.ALBEZO.Gateway.Data;
using ZALNOVIO.ALBEZO.Gateway.Enums;
using ZALNOVIO.ALBEZO.Gateway.Protocols;
using ZALNOVIO.ALBEZO.Language;
using ZALNOVIO.ALBEZO.Net.Communicators;
using ZALNOVIO.ALBEZO.XPort;
using WelraTia.Ett.Data;
using WelraTia.Ett.Logic.GuiInterfaces;
using System;
using System.Threading;

namespace WelraTia.Ett.Logic.Presenter
{
    public class FormDiagnosticsPresenter
    {
        /// <summary>
        /// The view is written both from the background version-read thread and from calls made by
        /// the form.
        /// </summary>
        IDiagnostics m_View;
        /// <summary>
        /// The main logic singleton, cast to the concrete class. Every message event from the
        /// communicators, the download object and the protocol ends up in its handlers.
        /// </summary>
        MainLogic m_MainLogic;
        DataConnector m_DCon;

        /// <summary>
        /// The log receives error lines from SetVersion and RestartGw, and any line passed to
        /// WriteLog.
        /// </summary>
        ETTLog m_Log;
        ALBEZOHttpCommunicator m_HttpCommunicator;
        ALBEZOFtpCommunicator m_FtpComunicator;
        /// <summary>
        /// Shared setup object that holds both communicators, the checksum type, the version bounds
        /// and the text translator callback. m_GwProtocol is built from its checksum type and its
        /// HTTP communicator.
        /// </summary>
        DMXGw3ProjectDownloadParameter m_Parameter;
        DMXGw3ProjectDownload m_DMX3ProjectDownload;
        ETTGwProtocol m_GwProtocol;
        /// <summary>
        /// GetVersion fills this object in place; its Major and Minor become the version text shown
        /// in the view.
        /// </summary>
        ETTGwVersion m_GwVersion;
        /// <summary>
        /// Supplies the gateway IP used by both communicators, and the IP and MAC shown after a
        /// successful read.
        /// </summary>
        XPortData m_XPort;

        /// <summary>
        /// The order matters. m_DCon must exist before InitializeCom reads the XPort data, and
        /// InitializeCom must finish before the version thread starts, because SetVersion uses the
        /// protocol and version objects it creates.
        /// </summary>
        public FormDiagnosticsPresenter( IDiagnostics view )
        {
            this.m_View = view;
            m_MainLogic = (MainLogic)MainLogic.GetInstance;
            m_DCon = DataConnector.GetInstance();
            m_Log = ETTLog.Instance;

            InitializeCom();
            SetVersionThreaded();
        }

        /// <summary>
        /// These four handlers pass communicator, download and protocol messages unchanged to
        /// MainLogic, so all reporting goes through one place.
        /// </summary>
        private void EventHandler_MsgException( object sender, EventException e )
        {
            m_MainLogic.EventHandler_MsgException( sender, e );
        }

        private void EventHandler_MsgError( object sender, EventString e )
        {
            m_MainLogic.EventHandler_MsgError( sender, e );
        }

        private void EventHandler_MsgInfo( object sender, EventString e )
        {
            m_MainLogic.EventHandler_MsgInfo( sender, e );
        }

        private void EventHandler_MsgDebug( object sender, EventString e )
        {
            m_MainLogic.EventHandler_MsgDebug( sender, e );
        }

        /// <summary>
        /// Threadstart zerstört die GUI, wenn in einem Thread auf sie zugegriffen wird.
        /// Abhilfe: In mehreren Schritt ein ThreadStart Objekt anlegen, in dem der Lamda-funktionsaufruf steht
        /// </summary>
        public void SetVersionThreaded( )
        {
            // SetVersion runs on this thread so the constructor returns without waiting for the
            // gateway. As a background thread it does not keep the process alive when the
            // application exits.
            ThreadStart MyThreadStart = new ThreadStart( () =>
            {
                SetVersion();
            } );

            Thread MyThread = new Thread( MyThreadStart );
            MyThread.IsBackground = true;
            MyThread.Start();
        }

        private void InitializeCom( )
        {
            m_XPort = m_DCon.GetXPortData();
            m_HttpCommunicator = new ALBEZOHttpCommunicator();
            // Both communicators target the same address, taken from the data connector when the
            // presenter is built.
            m_HttpCommunicator.IPAddr = m_XPort.IPAddr;
            m_HttpCommunicator.UseAuthentication = false;
            m_HttpCommunicator.User = "gatewayuser";
            m_HttpCommunicator.Password = "<GATEWAY_HTTP_PASSWORD>";
            m_HttpCommunicator.Processor = "/remote/gateway.php?data=";
            m_HttpCommunicator.MsgException += EventHandler_MsgException;
            m_HttpCommunicator.MsgError += EventHandler_MsgError;
            m_HttpCommunicator.MsgInfo += EventHandler_MsgInfo;
            m_HttpCommunicator.MsgDebug += EventHandler_MsgDebug;
            m_FtpComunicator = new ALBEZOFtpCommunicator();
            m_FtpComunicator.IPAddr = m_XPort.IPAddr;
            m_FtpComunicator.MsgException += EventHandler_MsgException;
            m_FtpComunicator.MsgError += EventHandler_MsgError;
            m_FtpComunicator.MsgInfo += EventHandler_MsgInfo;
            m_FtpComunicator.MsgDebug += EventHandler_MsgDebug;
            // HTTP runs without authentication while FTP uses it, each with its own credentials.
            m_FtpComunicator.UseAuthentication = true;
            m_FtpComunicator.User = "ftp";
            m_FtpComunicator.Password = "<GATEWAY_FTP_PASSWORD>";
            m_Parameter = new DMXGw3ProjectDownloadParameter();
            // The checksum type set here is also passed to the ETTGwProtocol constructor below, so
            // the parameter and the protocol agree on it.
            m_Parameter.ChecksumType = ETTGwChecksumType.ZALNOVIO;
            m_Parameter.HttpCommunicator = m_HttpCommunicator;
            m_Parameter.FtpCommunicator = m_FtpComunicator;
            m_Parameter.MajorVersion = 10;
            m_Parameter.RemoteData = new DMXGw3CompilerRemote();
            // Remote texts produced during a download are routed through RemoteTextTranslator to
            // the view.
            m_Parameter.Translator = new ETTTranslatedTextCollection.TextTranslator( RemoteTextTranslator );
            m_DMX3ProjectDownload = new DMXGw3ProjectDownload();
            m_DMX3ProjectDownload.Parameter = m_Parameter;
            m_DMX3ProjectDownload.MsgException += EventHandler_MsgException;
            m_DMX3ProjectDownload.MsgError += EventHandler_MsgError;
            m_DMX3ProjectDownload.MsgInfo += EventHandler_MsgInfo;
            m_DMX3ProjectDownload.MsgDebug += EventHandler_MsgDebug;
            // The protocol talks to the gateway over the HTTP communicator; the version read and
            // the restart in this class both go through it.
            m_GwProtocol = new ETTGwProtocol( m_Parameter.ChecksumType, m_Parameter.HttpCommunicator );
            m_GwProtocol.MsgException += EventHandler_MsgException;
            m_GwProtocol.MsgError += EventHandler_MsgError;
            m_GwProtocol.MsgInfo += EventHandler_MsgInfo;
            m_GwProtocol.MsgDebug += EventHandler_MsgDebug;
            m_GwVersion = new ETTGwVersion();
        }

        /// <summary>
        /// Registered as the parameter's Translator callback. It passes the text collection and a
        /// fixed label to the view and leaves the handling to the view.
        /// </summary>
        private void RemoteTextTranslator( ETTTranslatedTextCollection _Texte )
        {
            string message = "RemoteTexte";
            m_View.RemoteTextTranslator( _Texte, message );
        }

        /// <summary>
        /// retrieve Firmware version as (color-coded) ASCII from gateway
        /// </summary>
        private void SetVersion( )
        {
            try
            {
                // The restart control stays disabled until the whole read succeeds. On any failure
                // the catch is reached with the control still off.
                m_View.BusyMouse( true );
                m_View.EnableRestartControl( false );

                // Auslesen der Daten
                ReadInfosFromGateway( m_GwProtocol, m_Parameter, m_GwVersion );

                // Daten überprüfen 
                CheckGwVersion( m_Parameter, m_GwVersion );
                // These lines run only when ReadInfosFromGateway did not throw.
                m_View.IpAddr = m_XPort.IPAddr;
                m_View.MacAddr = m_XPort.MAC;
                // Minor is padded to two digits, so Major 10 and Minor 5 give "10.05".
                m_View.Version = string.Format( "{0}.{1:00}", m_GwVersion.Major, m_GwVersion.Minor );
                m_View.EnableRestartControl( true );
            }
            catch (Exception e)
            {
                // Shows "--.--" as the version and logs the exception message, which includes the
                // "GetVersion()" message thrown by ReadInfosFromGateway.
                m_View.Version = string.Format( "{0}.{1}", "--", "--" );
                m_Log.WriteLine( ETTLogLevel.Error, e.Message );
            }
            finally
            {
                // Runs on both success and failure, so the busy cursor is reset either way.
                m_View.BusyMouse( false );
            }
        }

        /// <summary>
        /// Daten aus Gateway lesen und in Parameter- und GwVersion-Objektschreiben
        /// </summary>
        /// <param name="_GwProtocol"></param>
        /// <param name="_Parameter"></param>
        /// <param name="_GwVersion"></param>
        private bool ReadInfosFromGateway( ETTGwProtocol _GwProtocol, DMXGw3ProjectDownloadParameter _Parameter, ETTGwVersion _GwVersion )
        {
            // GetVersion fills _GwVersion in place and reports success. A false result is turned
            // into an exception, so SetVersion handles protocol failures and thrown errors in one
            // catch; the method therefore returns only true.
            bool success = _GwProtocol.GetVersion( _GwVersion );
            if (!success)
            {
                throw new Exception( string.Format( "GetVersion()" ) );
            }
            return success;
        }

        /// <summary>
        /// Projekt für die Gw herunterladbar?
        /// </summary>
        /// <param name="_Parameter"></param>
        /// <param name="_GwVersion"></param>
        /// <returns>true = ok, false = nicht herunterladbar</returns>
        private bool CheckGwVersion( DMXGw3ProjectDownloadParameter _Parameter, ETTGwVersion _GwVersion )
        {
            // A bound of 0 in either VersionMin or VersionMax means no range check, and the
            // gateway is accepted. Otherwise both bounds are inclusive: with bounds 100 and 200,
            // values 150 and 200 give true, while 99 and 201 give false.
            if (_Parameter.VersionMin.Value == 0)
            {
                return true;
            }
            if (_Parameter.VersionMax.Value == 0)
            {
                return true;
            }
            if (_GwVersion.Value < _Parameter.VersionMin.Value)
            {
                return false;
            }
            if (_GwVersion.Value > _Parameter.VersionMax.Value)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Write To Log
        /// </summary>
        /// <param name="eTTLogLevel"></param>
        /// <param name="Msg"></param>
        public void WriteLog( ETTLogLevel eTTLogLevel, string Msg )
        {
            // Lets the view write through the same log the presenter uses.
            m_Log.WriteLine( eTTLogLevel, Msg );
        }

        /// <summary>
        /// Restart Gateway
        /// </summary>
        public void RestartGw( )
        {
            try
            {
                // A false result and an exception from Restart are both logged at error level and
                // swallowed, so the caller gets no sign of failure.
                if (!m_GwProtocol.Restart())
                {
                    throw new Exception( "Error: Restart()" );
                }
            }
            catch (Exception e)
            {
                m_Log.WriteLine( ETTLogLevel.Error, e.Message );
            }
        }
    }
}
