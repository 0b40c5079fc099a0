/*
 * Edits the gateway Ethernet settings stored in the current project data. Init copies them into
 * the view, and Save validates the view's fields, writes them back and marks the data connector
 * dirty. GetDataFromGateway instead fills the view from the device itself: it reads the XML
 * configuration file over FTP with communicators built for each call, and splits CIDR notation
 * into separate address and mask fields. The dotted-quad checks used by Save accept empty input
 * and always notify on failure. The IPAddress-based checks used while reading reject empty input
 * and notify only when asked.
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
using WelraTia.Ett.Common;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.General;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Net;
using System;
using System.Net;
using System.Xml;

namespace WelraTia.Ett.Logic.Presenter
{
    public class GatewayEthernetSettingsPresenter
    {
        IGatewayEthernetSettings m_View;
        /// <summary>
        /// The current project's data, taken once in Init. Save writes the view's values back into
        /// this same object.
        /// </summary>
        ProjectData m_ProjectData;
        MainLogic m_MainLogic;
        DataConnector m_DCon;
        ETTLog m_Log;

        /// <summary>
        /// The communicator, parameter and protocol fields below are rebuilt by InitializeParameter
        /// on every GetDataFromGateway call.
        /// </summary>
        ALBEZOHttpCommunicator m_HttpCommunicator;
        ALBEZOFtpCommunicator m_FtpComunicator;
        DMXGw3ProjectDownloadParameter m_Parameter;
        DMXGw3ProjectDownload m_DMX3ProjectDownload;
        ETTGwProtocol m_GwProtocol;
        ETTGwVersion m_GwVersion;
        /// <summary>
        /// Set by GetDataFromGateway before InitializeParameter reads its IP address.
        /// </summary>
        XPortData m_XPort;

        public GatewayEthernetSettingsPresenter( IGatewayEthernetSettings view )
        {
            m_View = view;
            m_DCon = DataConnector.GetInstance();
            m_Log = ETTLog.Instance;
            m_MainLogic = (MainLogic)MainLogic.GetInstance;
            // Fills the view from the project data as soon as the presenter exists.
            Init();
        }

        private void Init( )
        {
            m_ProjectData = m_DCon.GetDataRoot().ProjData;
            m_View.Transmit = m_ProjectData.GatewaySettings_Transmit;
            m_View.Dhcp = m_ProjectData.GatewaySettings_Dhcp;
            m_View.BootP = m_ProjectData.GatewaySettings_BootP;
            m_View.GwName = m_ProjectData.GatewaySettings_Name;
            m_View.IpAddress = m_ProjectData.GatewaySettings_IpAddress;
            m_View.Mask = m_ProjectData.GatewaySettings_SubnetMask;
            m_View.IpGateway = m_ProjectData.GatewaySettings_Gateway;
        }

        public void WriteLog( ETTLogLevel eTTLogLevel, string Msg )
        {
            m_Log.WriteLine( eTTLogLevel, Msg );
        }


        /// <summary>
        /// Einstellungen im Objekt aktualisieren
        /// </summary>
        public bool Save( )
        {
            // Nothing is written unless all three fields pass, and a failing field has already
            // shown its own notification. On success the data connector is marked dirty, so the
            // change counts as unsaved.
            if (ValidateFields())
            {
                m_ProjectData.GatewaySettings_Transmit = m_View.Transmit;
                m_ProjectData.GatewaySettings_Dhcp = m_View.Dhcp;
                m_ProjectData.GatewaySettings_BootP = m_View.BootP;
                m_ProjectData.GatewaySettings_Name = m_View.GwName;
                m_ProjectData.GatewaySettings_IpAddress = m_View.IpAddress;
                m_ProjectData.GatewaySettings_SubnetMask = m_View.Mask;
                m_ProjectData.GatewaySettings_Gateway = m_View.IpGateway;
                m_DCon.IsDirty = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Einstellungen aus Gateway lesen
        /// </summary>
        /// <param name="xPortData"></param>
        public void GetDataFromGateway( XPortData xPortData )
        {
            try
            {
                // m_XPort must be assigned before InitializeParameter runs, because that method
                // reads its IP address for both communicators.
                this.m_XPort = xPortData;
                InitializeParameter();

                // Gw-Einstellungen auslesen
                string gwXml = m_Parameter.FtpCommunicator.ReadFileToString( "/xport_pro.xcr" );
                XmlDocument xmlConfig = XmlUtil.DocumentFromString( gwXml );
                XmlNode confInterface = null;
                // Takes the first top-level node under which XmlUtil.GetChildNodeByAttribute finds
                // an element whose name attribute is "interface". If none matches, confInterface
                // is still null when passed to the lookups below.
                foreach (XmlNode node in xmlConfig.ChildNodes)
                {
                    confInterface = XmlUtil.GetChildNodeByAttribute( node, "name", "interface" );
                    if (confInterface != null)
                    {
                        break;
                    }
                }

                // Each setting is the inner text of the first child of the element that has the
                // matching name attribute.
                m_View.GwName = XmlUtil.GetChildNodeByAttribute( confInterface, "name", "hostname" ).FirstChild.InnerText;
                // Only the exact text "disable" gives false. Any other value, including an empty
                // one, gives true; the same rule applies to dhcp on the next line.
                m_View.BootP = (XmlUtil.GetChildNodeByAttribute( confInterface, "name", "bootp" ).FirstChild.InnerText == "disable" ? 0 : 1) > 0;
                m_View.Dhcp = (XmlUtil.GetChildNodeByAttribute( confInterface, "name", "dhcp" ).FirstChild.InnerText == "disable" ? 0 : 1) > 0;
                string ipAddr = XmlUtil.GetChildNodeByAttribute( confInterface, "name", "ip address" ).FirstChild.InnerText;
                if (ipAddr == "<None>")
                {
                    m_View.IpAddress = string.Empty;
                    m_View.Mask = string.Empty;
                }
                else
                {
                    bool valid = false;
                    // Passing false suppresses notifications for a value read from the gateway. If
                    // the value is invalid, the view's address and mask keep their previous
                    // values. A non-numeric prefix makes int.Parse throw into the catch below.
                    ValidateIpPlusCIDR( ref valid, ipAddr, false );
                    if (valid)
                    {
                        m_View.IpAddress = IpFromCidrIp( ipAddr ); 
                        m_View.Mask = SubnetMaskFromCidrIp( ipAddr );
                    }
                }
                // The default gateway is a plain address with no prefix. "<None>" clears it, and
                // an invalid value leaves the view field unchanged.
                string defGateway = XmlUtil.GetChildNodeByAttribute( confInterface, "name", "default gateway" ).FirstChild.InnerText;
                if (defGateway == "<None>")
                {
                    m_View.IpGateway = string.Empty;
                }
                else
                {
                    bool valid = false;
                    ValidateIp( ref valid, defGateway, false );
                    if (valid)
                    {
                        m_View.IpGateway = defGateway;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception in the steps above shows one translated notification and logs the
                // exception message. View fields set before the failure keep their new values.
                m_View.ShowNotification( NotifyHelper.Translate("GATEWAY_NOT_READABLE"), NotifyHelper.Translate("GATEWAY_NOT_READABLE_CAPTION"));
                m_Log.WriteLine( ETTLogLevel.Error, string.Format( "{0} {1}", "Gatewaydaten Ethernet konnten nicht ausgelesen werden: ", e.Message ) );
            }
        }


        /// <summary>
        /// Validate all fields for correct IP address Format
        /// </summary>
        private bool ValidateFields()
        {
            // valid starts true because ValidateIpBasic only sets it to false, or to true for an
            // empty string. Checking stops at the first failure, so at most one notification
            // appears. Empty address, gateway and mask are all accepted.
            bool valid = true;
            ValidateIpBasic( ref valid, m_View.IpAddress );
            if (!valid)
            {
                return valid;
            }
            ValidateIpBasic( ref valid, m_View.IpGateway );
            if (!valid)
            {
                return valid;
            }
            ValidateSubnetMask( ref valid, m_View.Mask );
            return valid;
        }

        /// <summary>
        /// Validate Subnetmask
        /// </summary>
        /// <param name="isValid"></param>
        /// <param name="subnetMask"></param>
        private void ValidateSubnetMask( ref bool isValid, string subnetMask )
        {
            try
            {
                if (subnetMask == string.Empty)
                {
                    isValid = true;
                }
                else
                {
                    string[] byteStrings = subnetMask.Split( new string[] { "." }, StringSplitOptions.None );
                    if (byteStrings.Length == 4)
                    {
                        for (int i = 0; i < byteStrings.Length; i++)
                        {
                            int byteVal;
                            if (!int.TryParse( byteStrings[i], out byteVal ))
                            {
                                isValid = false;
                                break;
                            }
                            if (byteVal < 0 || byteVal > 255)
                            {
                                isValid = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        isValid = false;
                    }
                }
            }
            catch (Exception)
            {
                // Split on a null string throws, so a null mask ends up here and is treated as
                // invalid.
                isValid = false;
            }
            if (!isValid)
            {
                // The notification includes the rejected text after the translated message.
                m_View.ShowNotification(
                    string.Format( "{0}: {1}", NotifyHelper.Translate( "NOT_VALID_MASK" ), subnetMask ),
                    NotifyHelper.Translate( "NOT_VALID_MASK_CAPTION" ) );
            }
        }

        /// <summary>
        /// Validate IP Address
        /// </summary>
        /// <param name="isValid"></param>
        /// <param name="ipAddress"></param>
        private void ValidateIpBasic( ref bool isValid, string ipAddress )
        {
            try
            {
                if (ipAddress == string.Empty)
                {
                    isValid = true;
                }
                else
                {
                    string[] byteStrings = ipAddress.Split( new string[] { "." }, StringSplitOptions.None );
                    if (byteStrings.Length == 4)
                    {
                        for (int i = 0; i < byteStrings.Length; i++)
                        {
                            int byteVal;
                            if (!int.TryParse( byteStrings[i], out byteVal ))
                            {
                                isValid = false;
                                break;
                            }
                            if (byteVal < 0 || byteVal > 255)
                            {
                                isValid = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        isValid = false;
                    }
                }
            }
            catch (Exception)
            {
                // A null address reaches this catch through Split and is treated as invalid.
                isValid = false;
            }
            if (!isValid)
            {
                m_View.ShowNotification(
                    string.Format( "{0}: {1}", NotifyHelper.Translate( "NOT_VALID_IP" ), ipAddress ),
                    NotifyHelper.Translate( "NOT_VALID_IP_CAPTION" ) );
            }

        }

        /// <summary>
        /// IP from CIDR string
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        private string IpFromCidrIp( string ipAddress )
        { 
            // Returns the text before the first "/"; a string without "/" is returned whole.
            return ipAddress.Split( new string[] { "/" }, StringSplitOptions.None )[0];
        }

        /// <summary>
        /// Subnet Mask from CIDR IP String
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        private string SubnetMaskFromCidrIp( string ipAddress )
        {
            // The text after "/" is parsed as the prefix length, and NetHelper.CidrToMask turns it
            // into four numbers that are joined with dots. The caller validates first, because
            // without a "/" index 1 does not exist.
            int[] test = NetHelper.CidrToMask( int.Parse( ipAddress.Split( new string[] { "/" }, StringSplitOptions.None )[1] ) );
            return test[0] + "." + test[1] + "." + test[2] + "." + test[3];
        }

        /// <summary>
        /// Validate IP Address in CIDR Format
        /// </summary>
        /// <param name="isValid"></param>
        /// <param name="ipAddress"></param>
        /// <param name="ShowNotification"></param>
        private void ValidateIpPlusCIDR( ref bool isValid, string ipAddress, bool ShowNotification )
        {
            isValid = false;
            bool isValidIP = false;
            bool isValidCidr = false;
            string[] twoOctetStrings = ipAddress.Split( new string[] { "/" }, StringSplitOptions.None );
            if (twoOctetStrings.Length == 2)
            {
                ValidateIp( ref isValidIP, twoOctetStrings[0], ShowNotification );
                int cidr = int.Parse( twoOctetStrings[1] );
                if (cidr >= 0 && cidr <= 32)
                {
                    isValidCidr = true;
                }
                if ((isValidIP & isValidCidr) == true)
                {
                    isValid = true;
                }
            }
        }

        /// <summary>
        /// Validate IP Address
        /// </summary>
        /// <param name="isValid"></param>
        /// <param name="ipAddress"></param>
        /// <param name="ShowNotification"></param>
        private void ValidateIp( ref bool isValid, string ipAddress, bool ShowNotification )
        {
            IPAddress ipaddress;
            // IPAddress.TryParse accepts both IPv4 and IPv6 text, but only an IPv4 result counts
            // as valid, so "::1" fails. Empty text fails to parse, unlike in the dotted-quad
            // check.
            if (IPAddress.TryParse( ipAddress, out ipaddress ))
            {
                switch (ipaddress.AddressFamily)
                {
                    case System.Net.Sockets.AddressFamily.InterNetwork:
                        isValid = true;
                        break;
                    case System.Net.Sockets.AddressFamily.InterNetworkV6:
                        isValid = false;
                        break;
                    default:
                        isValid = false;
                        break;
                }
            }
            else
            {
                isValid = false;
            }
            if (!isValid)
            {
                // A notification is shown only when requested; the read path in GetDataFromGateway
                // passes false.
                if (ShowNotification)
                {
                    m_View.ShowNotification(
                        string.Format( "{0}: {1}", NotifyHelper.Translate( "NOT_VALID_IP" ), ipAddress ),
                        NotifyHelper.Translate( "NOT_VALID_IP_CAPTION" ) );
                }
            }
        }

        /// <summary>
        /// These four handlers pass every communicator, download and protocol message unchanged to
        /// the main logic.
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


        private void InitializeParameter()
        {
            // New communicators are created on every call, aimed at m_XPort's IP address, and the
            // handlers are attached to each new object.
            m_HttpCommunicator = new ALBEZOHttpCommunicator();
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
            m_FtpComunicator.UseAuthentication = true;
            m_FtpComunicator.User = "ftp";
            m_FtpComunicator.Password = "<GATEWAY_FTP_PASSWORD>";
            m_Parameter = new DMXGw3ProjectDownloadParameter();
            m_Parameter.ChecksumType = ETTGwChecksumType.ZALNOVIO;
            m_Parameter.HttpCommunicator = m_HttpCommunicator;
            m_Parameter.FtpCommunicator = m_FtpComunicator;
            m_Parameter.MajorVersion = 10;
            m_Parameter.RemoteData = new DMXGw3CompilerRemote();
            m_Parameter.Translator = new ETTTranslatedTextCollection.TextTranslator( RemoteTextTranslator );
            m_DMX3ProjectDownload = new DMXGw3ProjectDownload();
            m_DMX3ProjectDownload.Parameter = m_Parameter;
            m_DMX3ProjectDownload.MsgException += EventHandler_MsgException;
            m_DMX3ProjectDownload.MsgError += EventHandler_MsgError;
            m_DMX3ProjectDownload.MsgInfo += EventHandler_MsgInfo;
            m_DMX3ProjectDownload.MsgDebug += EventHandler_MsgDebug;
            // The protocol uses the HTTP communicator and the same checksum type as the parameter.
            m_GwProtocol = new ETTGwProtocol( m_Parameter.ChecksumType, m_Parameter.HttpCommunicator );
            m_GwProtocol.MsgException += EventHandler_MsgException;
            m_GwProtocol.MsgError += EventHandler_MsgError;
            m_GwProtocol.MsgInfo += EventHandler_MsgInfo;
            m_GwProtocol.MsgDebug += EventHandler_MsgDebug;
            m_GwVersion = new ETTGwVersion();
        }

        /// <summary>
        /// Registered as the parameter's Translator callback. It passes the text collection and a
        /// fixed label to the view.
        /// </summary>
        private void RemoteTextTranslator( ETTTranslatedTextCollection _Texte )
        {
            string message = "RemoteTexte";
            m_View.RemoteTextTranslator( _Texte, message );
        }
    }
}
