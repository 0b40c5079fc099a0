/*
 * Runs the parameter dialog of a KNX ETS plugin that searches the network for tool servers and
 * compares their base metadata with the sync parameters stored on the current device in the ETS
 * project. Before the window shows, the pluginBase constructor loads or creates a .conf XML file
 * beside the assembly, lists the local IPv4 addresses, loads localized strings and handles the
 * FirstInit parameter. doFirstInit, ReadBaseMetaDataFromETS and the two Write methods repeat one
 * XPath walk to the PluginParameter block to reach the device's parameter instances. Server search
 * and synchronization go through the SyncWindow object. The public setters can be called from any
 * thread because they hop to the UI thread through the Dispatcher. Selecting a server marks one
 * UdpServerListEntry as Active and rebuilds a three-column grid of tool values against ETS values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Controls;
using Knx.Ets.Sdk;
using Knx.Ets.Sdk.PlugIn;
using System.Xml;
using System.Xml.XPath;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;

// Zum Debuggen des Plugins muss die erzeugte Debug-dll aus dem
// bin\Debug Verzeichnis dieses Projektes in das Plugin-Verzeichnis der
// ETS-Installation mit der Original-dll getauscht werden.
// Ausserdem muss evtl auch die passende ....intellisense.xml Datei von der
// gleichen Stelle ins ETS Plugin-Verzeichnis kopiert werden.
// Danach ETS starten und im Dubugger an den entsprechenden Code-Stellen
// Haltepunkte setzen.
// Nach dem Start der Plugin-Funktionen (in der Kategorie Werkzeug) sollte der Debugger die ersetzte DLL finden
// und die Haltepunkte werden erreicht. (laut ETS-Doku ist dch nur Debuggen auf Application Code Level moeglich)


namespace Zalnovio.Aldavex.ValbeVel
{
    /// <summary>
    /// The parameter window of the plugin, created with the SDK-Base class UiParameterPluginBase.
    /// This window is used when "editing" the parameters of the function in ETS.
    /// </summary>
    public partial class ZalnovioDMXGate3PluginWindow : Window
    {
        /// <summary>
        /// Full path of the XML settings file. The constructor sets it to the assembly path with
        /// its extension replaced by .conf. It stays empty if only the parameterless constructor
        /// runs.
        /// </summary>
        private string m_sConfFile = "";
        /// <summary>
        /// Fallback language id, kept as text. LoadTexte and buttonHelp_Click use it when no file
        /// exists for the ETS presentation LCID. The DefaultHelpLanguageLCID element of the .conf
        /// file overwrites it.
        /// </summary>
        private string m_sDefaultLCID = "1031";

        /// <summary>
        /// ETS-side record that is compared with each server. ReadBaseMetaDataFromETS fills it, and
        /// it is public. AddServersToTreeView uses its device ID to preselect a server, and both
        /// grid builders show it in the ETS column.
        /// </summary>
        public WelraTia.Ett.EtsConnector.BMSyncData m_BaseMetaData_ETS = new WelraTia.Ett.EtsConnector.BMSyncData();
        
        /// <summary>
        /// Shared logger instance. It is taken from LkLog.GetLog at the start of the pluginBase
        /// constructor, before any method here writes a log line.
        /// </summary>
        private LkLog _Log;
        /// <summary>
        /// Helper that performs the search and the synchronization. It is constructed with this
        /// window before LoadTexte runs, because LoadTexte calls its LocalizeControls after the
        /// strings are loaded.
        /// </summary>
        private SyncWindow m_SyncWindow;
        /// <summary>
        /// Access to the ETS objects: device, application program, project and presentation LCID.
        /// Nearly every method reads it, so it has to be set (by LkETS.SetETS) before SyncWindow,
        /// Title, LoadTexte and doFirstInit are used.
        /// </summary>
        private LkETS m_ETS;
        /// <summary>
        /// Local addresses that can be offered for the connection. Loopback is always at index 0,
        /// followed by every IPv4 address of the host. It fills comboBoxIPAddresses and feeds the
        /// icmAllLocal case of _oldLookForServers.
        /// </summary>
        private List<IPAddress> m_listIpAddresses;
        
        /// <summary>
        /// Connection mode. The default is icmLocalHost, and the .conf file stores it as its
        /// integer value. Only icmSelected makes the IP address combo box visible.
        /// </summary>
        public LkTEnumIPConnectionMode m_IPConnectionMode;
        /// <summary>
        /// The UDP and TCP port numbers get their defaults in the constructor and are then saved
        /// to, or loaded from, the .conf file as decimal text.
        /// </summary>
        public int m_UdpPort;
        public int m_UdpRemotePort;
        public int m_TcpPort;
        public int m_TcpRemotePort;
        /// <summary>
        /// Public list of servers. In this file it is only ever replaced by a new empty list.
        /// </summary>
        public List<UdpServerListEntry> m_ListServers;
        public byte[] m_ReceiveData;
        /// <summary>
        /// Flag persisted as the Debugausgabe element of the .conf file. Apart from that round
        /// trip, it is not read here.
        /// </summary>
        public Boolean m_fDebugFileAusgabe;
        /// <summary>
        /// When true, the constructor shows the debug row and version info and wires the CSV and
        /// splash buttons, and showMsg writes to TextBoxMsg. When false, showMsg does nothing.
        /// </summary>
        public Boolean m_fShowDebugWindow;

        /// <summary>
        /// Konstuktoraufruf des Plugins
        /// </summary>
        public ZalnovioDMXGate3PluginWindow()
        {
            // Only the pluginBase constructor sets up _Log, m_ETS and m_SyncWindow. After this
            // parameterless one they stay null, so every other method here assumes the pluginBase
            // constructor ran.
            InitializeComponent();
        }        
        
        /// <summary>
        /// Order matters in this constructor. The logger comes first. m_ETS must exist before
        /// SyncWindow, the title, LoadTexte and doFirstInit. The .conf settings must be loaded
        /// before m_sDefaultLCID is used by LoadTexte and before m_fShowDebugWindow decides the
        /// debug layout. If the .conf file cannot be read, its defaults still apply.
        /// </summary>
        public ZalnovioDMXGate3PluginWindow(UiParameterPluginBase pluginBase)
        {
            // via der Klasse UiParameterPluginBase von SDK-Base kann auf die initialen Informationen zugegriffen werden
            // dies ist der Kommunikationsweg ETS<-> Plugin.

            InitializeComponent();
            // The assembly location is the base name for every side file. The .conf, language
            // .xml, help .chm and .eta files all sit in the same directory with the same base
            // name.
            String sFullPath = this.GetType().Assembly.Location;

            _Log = LkLog.GetLog;
            _Log.Info("Logging gestartet");

            // Every method logs Start and Ende this way. Frame 0 of a new StackTrace is the
            // current method, so its name is logged without being typed in.
            _Log.Debug("Function '{0}.{1}(...)' Start", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);

            // Runs before anything else is set up. Its test flag is fixed to false, so here it
            // only writes its two debug lines.
            pruefeBenutzungszeitraum();
            // The splash screen flag is a constant true, so the splash screen is always shown and
            // later closed at the end of the constructor.
            Boolean fSplashScreen = true;
            if (fSplashScreen)
            {
                StartWindow.BeginDisplay();
                // The loop takes 101 steps from 0 to 100 with a 1 ms sleep each, so the splash
                // stays on the UI thread for at least about 101 ms before setup continues.
                for (int i = 0; i <= 100; i++)
                {
                    StartWindow.SetProgress(Convert.ToDouble(i));
                    System.Threading.Thread.Sleep(1);
                }
            }

            // Everything below reads device and application program data through m_ETS. Moving
            // this call later would make those reads fail.
            m_ETS = LkETS.SetETS(pluginBase);

            _Log.Info("Starte Konstruktor für SyncWindow");
            // SyncWindow receives this window, so it can reach the public members and setters
            // declared here.
            m_SyncWindow = new SyncWindow(this);
            _Log.Info("zurück aus Konstruktor für SyncWindow");

            // Only the standard buttons are wired here. The Clear, CSV and splash buttons are
            // wired only in the debug branch further down, so in normal mode they have no handler.
            buttonOk.Click +=new System.Windows.RoutedEventHandler(buttonOk_Click);
            buttonCancel.Click += new System.Windows.RoutedEventHandler(buttonCancel_Click);
            buttonHelp.Click += new System.Windows.RoutedEventHandler(buttonHelp_Click);
            buttonLookForServers.Click +=new System.Windows.RoutedEventHandler(buttonLookForServers_Click);
           
            buttonSynchronizeWithSelectedServer.Click += new System.Windows.RoutedEventHandler(buttonSynchronizeWithSelectedServer_Click);
            TreeViewServers.SelectedItemChanged += new RoutedPropertyChangedEventHandler<Object>(TreeViewServers_SelectedItemChanged);
            
            // The sync button starts disabled. TreeViewServers_SelectedItemChanged enables it once
            // a server is selected and disables it again when the selection becomes null.
            buttonSynchronizeWithSelectedServer.IsEnabled = false;
            // The title joins the individual address, description and product text, separated by
            // spaces. In debug mode the version block is appended later.
            Title = (m_ETS.m_device.IndividualAddressString + " " + m_ETS.m_device.Description + " " + m_ETS.m_device.Product.Text);

            // Vorbelegungswerte
            // Die Vorbelegungswerte, die verwendet werden, falls die Konfigurationsdatei fehlt
            // und eine neue angelegt wird
            m_sDefaultLCID = "1031";
            // These defaults apply when the .conf file is missing. They also apply per setting
            // when an element is absent, since each element is read only if found. If parsing
            // throws midway, settings read before the failure keep their loaded values and the
            // rest keep these defaults.
            m_IPConnectionMode = LkTEnumIPConnectionMode.icmLocalHost;
            m_UdpPort = 43436;  // normaler ZALNOVIO Port ist 43436
            m_UdpRemotePort = 43435;
            m_TcpPort = 12001; // normaler ZALNOVIO TCP-Port
            m_TcpRemotePort = 43437;
            m_fDebugFileAusgabe = false;
            m_fShowDebugWindow = false;

            // Konfigurationsdatei einlesen
            m_sConfFile = System.IO.Path.ChangeExtension(sFullPath, ".conf");
            // With no .conf file, the defaults are written out. The document has an XML
            // declaration, a root Option element and one child per setting, each holding its value
            // in an attribute named id, for example UdpPort with id="43436".
            if (!System.IO.File.Exists(m_sConfFile))
            {
                // The same element names are read back by GetElementsByTagName in the else branch,
                // so renaming one here requires renaming it there too.
                System.Xml.XmlDocument _xdoc = new System.Xml.XmlDocument();
                System.Xml.XmlNode _xNode = _xdoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                _xdoc.AppendChild(_xNode);
                System.Xml.XmlNode xNodeOption = _xdoc.CreateElement("Option");
                _xdoc.AppendChild(xNodeOption);

                _xNode = _xdoc.CreateElement("DefaultHelpLanguageLCID");
                System.Xml.XmlAttribute _xProp = _xdoc.CreateAttribute("id");
                _xProp.Value = m_sDefaultLCID;
                _xNode.Attributes.Append(_xProp);
                xNodeOption.AppendChild(_xNode);

                _xNode = _xdoc.CreateElement("ConnectionMode");
                _xProp = _xdoc.CreateAttribute("id");
                // The enum is stored as its integer value, not its name, because the reader
                // converts it back with Convert.ToInt32 and a cast.
                _xProp.Value = System.Convert.ToString((int)m_IPConnectionMode);
                _xNode.Attributes.Append(_xProp);
                xNodeOption.AppendChild(_xNode);

                _xNode = _xdoc.CreateElement("UdpPort");
                _xProp = _xdoc.CreateAttribute("id");
                _xProp.Value = System.Convert.ToString(m_UdpPort);
                _xNode.Attributes.Append(_xProp);
                xNodeOption.AppendChild(_xNode);

                _xNode = _xdoc.CreateElement("UdpRemotePort");
                _xProp = _xdoc.CreateAttribute("id");
                _xProp.Value = System.Convert.ToString(m_UdpRemotePort);
                _xNode.Attributes.Append(_xProp);
                xNodeOption.AppendChild(_xNode);

                _xNode = _xdoc.CreateElement("TcpPort");
                _xProp = _xdoc.CreateAttribute("id");
                _xProp.Value = System.Convert.ToString(m_TcpPort);
                _xNode.Attributes.Append(_xProp);
                xNodeOption.AppendChild(_xNode);

                _xNode = _xdoc.CreateElement("TcpRemotePort");
                _xProp = _xdoc.CreateAttribute("id");
                _xProp.Value = System.Convert.ToString(m_TcpRemotePort);
                _xNode.Attributes.Append(_xProp);
                xNodeOption.AppendChild(_xNode);

                _xNode = _xdoc.CreateElement("Debugausgabe");
                _xProp = _xdoc.CreateAttribute("id");
                // Convert.ToString of a Boolean gives "True" or "False", which Convert.ToBoolean
                // in the reader parses back.
                _xProp.Value = System.Convert.ToString(m_fDebugFileAusgabe);
                _xNode.Attributes.Append(_xProp);
                xNodeOption.AppendChild(_xNode);

                _xNode = _xdoc.CreateElement("Debugfenster");
                _xProp = _xdoc.CreateAttribute("id");
                _xProp.Value = System.Convert.ToString(m_fShowDebugWindow);
                _xNode.Attributes.Append(_xProp);
                xNodeOption.AppendChild(_xNode);

                try
                {
                    // If saving fails, only a message box is shown. The in-memory defaults are
                    // still used, and the next start tries to create the file again.
                    _xdoc.Save(m_sConfFile);
                }
                catch (System.Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.Message, m_sConfFile, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                }
            }
            else
            {
                try
                {
                    System.Xml.XmlDocument _xdoc = new System.Xml.XmlDocument();
                    // With a null resolver, Load does not fetch external resources such as DTDs
                    // referenced by the file.
                    _xdoc.XmlResolver = null;
                    _xdoc.Load(m_sConfFile);
                    // GetElementsByTagName matches the name anywhere in the document, not only
                    // under Option. An element that is missing leaves the current default
                    // untouched.
                    System.Xml.XmlNodeList _xList = _xdoc.GetElementsByTagName("DefaultHelpLanguageLCID");
                    if (_xList.Count > 0)
                    {
                        // The value is taken from the first attribute of the first matching
                        // element, whatever that attribute is called. An element whose first
                        // attribute is not id still supplies that attribute's value.
                        m_sDefaultLCID = _xList.Item(0).Attributes.Item(0).Value;
                    }
                    _xList = _xdoc.GetElementsByTagName("ConnectionMode");
                    if (_xList.Count > 0)
                    {
                        // The cast does not check the range. An integer that matches no enum
                        // member is accepted, and later falls to the default branch of the switch
                        // in _oldLookForServers.
                        m_IPConnectionMode = (LkTEnumIPConnectionMode)System.Convert.ToInt32(_xList.Item(0).Attributes.Item(0).Value);
                    }
                    _xList = _xdoc.GetElementsByTagName("UdpPort");
                    if (_xList.Count > 0)
                    {
                        // Non-numeric text makes Convert.ToInt32 throw FormatException. The catch
                        // below reports it, and any settings after this one keep their defaults.
                        m_UdpPort = System.Convert.ToInt32(_xList.Item(0).Attributes.Item(0).Value);
                    }
                    _xList = _xdoc.GetElementsByTagName("UdpRemotePort");
                    if (_xList.Count > 0)
                    {
                        m_UdpRemotePort = System.Convert.ToInt32(_xList.Item(0).Attributes.Item(0).Value);
                    }
                    _xList = _xdoc.GetElementsByTagName("TcpPort");
                    if (_xList.Count > 0)
                    {
                        m_TcpPort = System.Convert.ToInt32(_xList.Item(0).Attributes.Item(0).Value);
                    }
                    _xList = _xdoc.GetElementsByTagName("TcpRemotePort");
                    if (_xList.Count > 0)
                    {
                        m_TcpRemotePort = System.Convert.ToInt32(_xList.Item(0).Attributes.Item(0).Value);
                    }
                    _xList = _xdoc.GetElementsByTagName("Debugausgabe");
                    if (_xList.Count > 0)
                    {
                        m_fDebugFileAusgabe = System.Convert.ToBoolean(_xList.Item(0).Attributes.Item(0).Value);
                    }
                    _xList = _xdoc.GetElementsByTagName("Debugfenster");
                    if (_xList.Count > 0)
                    {
                        m_fShowDebugWindow = System.Convert.ToBoolean(_xList.Item(0).Attributes.Item(0).Value);
                    }
                }
                catch (System.Exception ex1)
                {
                    // Read errors are shown with the file path as caption, and the constructor
                    // carries on with whatever values were set so far.
                    System.Windows.MessageBox.Show(ex1.Message, m_sConfFile, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                }
            }
            // The address picker only matters in icmSelected mode, so it is hidden in every other
            // mode.
            if (m_IPConnectionMode == LkTEnumIPConnectionMode.icmSelected)
            {
                comboBoxIPAddresses.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                comboBoxIPAddresses.Visibility = System.Windows.Visibility.Hidden;
            }
            // m_listIpAddresses: Anlegen der IP-Auswahlliste 
            IPAddress[] ipAddresses = System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName());
            m_listIpAddresses = new List<IPAddress>();
            // bei mehreren IP-Addressen an dem PC die verschiedenen aufzählen
            // (USB-Adapter kann sonst auf die gefakte IP_Adresse der Networks-Installation gezogen werden)
            m_listIpAddresses.Add(IPAddress.Loopback); // localhost -- immer
            foreach (IPAddress ipAddress in ipAddresses)
            {
                // IPv4 addresses have 4 bytes and IPv6 addresses have 16, so this test keeps only
                // IPv4 entries.
                if (ipAddress.GetAddressBytes().Length == 4) // IP-Version 4
                {
                    m_listIpAddresses.Add(ipAddress);
                }
            }

            foreach (IPAddress ipAddres in m_listIpAddresses)
            {
                comboBoxIPAddresses.Items.Add(ipAddres);
            }
            // Index 0 is loopback, so the combo box starts on the local host entry.
            comboBoxIPAddresses.SelectedIndex = 0;
            // == IP-Addressen ermittelt

            LoadTexte();
            // LoadTexte above needs m_ETS for the LCID and m_SyncWindow for its LocalizeControls.
            // doFirstInit may write a new sync ID and timestamp into the device parameters before
            // any search reads them back.
            doFirstInit();
            if (fSplashScreen)
            {
               _Log.Info("Schließe SplashScreen");
               StartWindow.SetProgress(0);
               StartWindow.EndDisplay();
            }

            // Debug layout. The debug row is shown, the window grows by the message box width, the
            // extra buttons are wired and the encoding list is filled.
            if (m_fShowDebugWindow)
            {
                // Versions-Info in der Titelzeile des Fensters
                String sProductName = System.Diagnostics.FileVersionInfo.GetVersionInfo(this.GetType().Assembly.Location).ProductName;
                // The title gets " --- [ product version - date, time ]" appended. Product and
                // version come from the assembly's file version info, and the date and time from
                // its last write time in short local format.
                String sFileVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(this.GetType().Assembly.Location).FileVersion;
                DateTime _dt = new System.IO.FileInfo(this.GetType().Assembly.Location).LastWriteTime;
                String sDateTime = String.Format("{0}, {1}", _dt.ToShortDateString(), _dt.ToShortTimeString());
                Title = String.Format("{0} --- [ {1} {2} - {3} ]", Title, sProductName, sFileVersion, sDateTime);

                // Auto height makes the debug row visible. The window is widened by the 400 units
                // given to TextBoxMsg, so the rest of the layout keeps its width.
                rowDebug.Height = GridLength.Auto;
                TextBoxMsg.Width = 400;
                this.Width += TextBoxMsg.Width;
                buttonClear.Click += new System.Windows.RoutedEventHandler(buttonClear_Click);
                buttonReadCSV.Click += new System.Windows.RoutedEventHandler(buttonReadCSV_Click);
                buttonWriteCSV.Click += new System.Windows.RoutedEventHandler(buttonWriteCSV_Click);
                buttonSplash.Click += new System.Windows.RoutedEventHandler(buttonSplash_Click);
                // nIndexDefault stays 0 unless utf-8 is found, so without utf-8 the first listed
                // encoding is preselected.
                int nIndex = 0;
                int nIndexDefault = 0;
                // Only encodings whose name starts with iso or utf are listed. Each item is "name;
                // display name", and the CSV handlers split it on ';' to get the name back, for
                // example "utf-8".
                foreach (System.Text.EncodingInfo ei in System.Text.Encoding.GetEncodings())
                {
                    if ((ei.Name.StartsWith("iso") || ei.Name.StartsWith("utf")))
                    {
                        nIndex = comboBoxEncodings.Items.Add(ei.Name + "; " + ei.DisplayName);
                        if (ei.Name == "utf-8")
                        {
                            nIndexDefault = nIndex;
                        }
                    }
                }
                comboBoxEncodings.SelectedIndex = nIndexDefault;
            }
            else
            {
              
                // A height of zero hides the debug row completely in normal mode.
                rowDebug.Height = new GridLength(0);
            }
            _Log.Debug("Function '{0}.{1}(...)' Ende", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
        }


        //------------------------------------------------------------
        /// <summary>
        /// Auswertung des Plugin-Parameters FirstInit:
        /// - bei der ersten Initialisierung wird FirstInit zurückgesetzt,
        /// - eine neue Sync-ID und ein leerer Sync-Zeitstempel werden in die ETS geschrieben.
        /// </summary>
        private void doFirstInit()
        {
            // FirstInit handling. If the device's FirstInit parameter is true, it is reset to 0
            // and a new sync ID and the smallest DateTime are written into the UniqueID and
            // SyncTimeStamp parameters.
            _Log.Debug("Function '{0}.{1}(...)' Start", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
            
            // This remains false if no FirstInit parameter is found, so a device without it is
            // never initialized here.
            bool fFirstInit = false;
            // The application program's Dynamic section is searched as XML. The namespace resolver
            // of the device's root object supplies the knx prefix used in the XPath expressions.
            XmlDocument xmlTranslationTable = m_ETS.m_applicationProgram.Dynamic;
            var nsmgr = ((DomObject)m_ETS.m_device).Root.NamespaceResolver;

            // The path runs from every ChannelIndependentBlock to its ParameterBlock children,
            // keeps only the block named PluginParameter, then follows each ParameterRefRef to its
            // ParameterRef by RefId.
            XPathNodeIterator noderoot = xmlTranslationTable.CreateNavigator().Select("//knx:ChannelIndependentBlock", nsmgr);
            while (noderoot.MoveNext())
            {
                XPathNodeIterator node = noderoot.Current.Select("knx:ParameterBlock", nsmgr);
                while (node.MoveNext())
                {
                    string s = node.Current.GetAttribute("Name", "");
                    if (s == "PluginParameter")
                    {
                        XPathNodeIterator nodeRef = node.Current.Select("knx:ParameterRefRef", nsmgr);
                        while (nodeRef.MoveNext())
                        {
                            string refId = nodeRef.Current.GetAttribute("RefId", "");
                            
                            // First() requires a ParameterRef with this id. A RefId that has no
                            // match throws InvalidOperationException out of the method.
                            Knx.Ets.Sdk.Product.ParameterRef parameterRef = m_ETS.m_applicationProgram.ParameterRefs
                                .Where(param => (string)param.Id == refId).First();

                            // 1. FirstInit
                            if (parameterRef.Parameter.Name == "FirstInit")
                            {
                                // The device's instance value is found by comparing ParameterRef
                                // objects by reference. First() throws if the device holds no
                                // instance for this reference.
                                Knx.Ets.Sdk.Project.ParameterInstanceRef parameterInstanceRef = m_ETS.m_device.ParameterInstanceRefs
                                    .Where(param => param.ParameterRef == parameterRef).First();
                                // If several FirstInit references exist, the last one visited
                                // decides the flag, while each true instance found is reset on its
                                // own.
                                fFirstInit = System.Convert.ToBoolean(parameterInstanceRef.Value);
                                if (fFirstInit)
                                {
                                    _Log.Debug("FirstInit: True");
                                    // Resetting to 0 makes a later run read false, so the init
                                    // block below runs only once per device.
                                    parameterInstanceRef.Value = 0;
                                }
                                else
                                {
                                    _Log.Debug("FirstInit: False");
                                }
                            }
                        }
                    }
                }
            }

            // FirstInit durchführen
            if (fFirstInit)
            {
                // A fresh GUID is generated on every init, so re-initializing a device always
                // gives it a new identity.
                Guid sg = Guid.NewGuid();
                // The smallest DateTime serves as the empty timestamp. WriteSyncTimeToETS turns it
                // into text in its fixed format.
                DateTime st = DateTime.MinValue;
                WriteSyncIDToETS(sg);
                WriteSyncTimeToETS(st);
            }

            _Log.Debug("Function '{0}.{1}'(...) Ende", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
        }

        /// <summary>
        /// Optional usage-period check. The fixed false flag means only the Start and Ende debug
        /// lines run. When enabled, it shows the remaining or expired days and, on expiry, tries to
        /// close the window.
        /// </summary>
        private void pruefeBenutzungszeitraum()
        {
            _Log.Debug("Function '{0}.{1}(...)' Start", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
            Boolean fUserPeriodTest = false;
            if (fUserPeriodTest)
            {
                _Log.Info("Benutzungszeitraumüberprüfung aktiv");
                String sProductName = System.Diagnostics.FileVersionInfo.GetVersionInfo(this.GetType().Assembly.Location).ProductName;
                String sFileVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(this.GetType().Assembly.Location).FileVersion;
                String sDateiInfo = sProductName + " " + sFileVersion;
                DateTime dtJetzt = System.DateTime.Now;
                DateTime dtEnde = new DateTime(2013, 12, 30, 23, 59, 59);
                _Log.Info("Jetztzeit:  " + dtJetzt.ToString("dd.MM.yyyy, HH:mm:ss.fff "));
                _Log.Info("Ablaufzeit: " + dtEnde.ToString("dd.MM.yyyy, HH:mm:ss.fff "));
                TimeSpan tsBis = dtEnde - dtJetzt;
                // Math.Floor rounds days down. With 2.5 days left, 2 is shown; 0.5 days past the
                // end gives TotalDays -0.5, floor -1, and the message shows Math.Abs, that is 1
                // day.
                Int64 nTage = Convert.ToInt64(Math.Floor(tsBis.TotalDays));
                if (dtJetzt > dtEnde)
                {
                    MessageBox.Show("Der Benutzungszeitraum der Software\r\n" + "ist vor " + Math.Abs(nTage) + " Tagen, am " + dtEnde.ToString("dd.MM.yyyy") + " abgelaufen",
                                        sDateiInfo, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    _Log.Info("Function " + (new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name) + "(...) Ende wegen Benutzungszeitraumüberschreitung");
                    _Log.Flush();
                    // On expiry, DialogResult is set to true before Close, so the caller sees the
                    // same result as OK.
                    DialogResult = true;
                    Close();
                }
                else
                {
                    MessageBox.Show("Der Benutzungszeitraum der Software\r\n" + "endet in " + nTage + " Tagen, am " + dtEnde.ToString("dd.MM.yyyy"),
                                        sDateiInfo, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    _Log.Info("Der Benutzungszeitraum der Software endet in " + nTage + " Tagen, am " + dtEnde.ToString("dd.MM.yyyy"));
                }
            }
            _Log.Debug("Function '{0}.{1}'(...) Ende", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
        }

        
        /// <summary>
        /// Load the Language-File and check Codebase- and File-Version
        /// </summary>
        private void LoadTexte()
        {
            // Loads the language XML for the ETS presentation LCID, or for m_sDefaultLCID as a
            // fallback. It accepts the file only if its version and codebase match the compiled-in
            // values, and otherwise creates a file from the current strings.
            _Log.Debug("Function '{0}.{1}(...)' Start", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
            String sFullPath = this.GetType().Assembly.Location;
            int LCID = m_ETS.m_nETSPresentation_LCID;
            // The name is built as directory, backslash, base name, "_", LCID and ".xml". For an
            // assembly Plugin.dll and LCID 1031 this gives Plugin_1031.xml beside it.
            string sLangFile = System.IO.Path.GetDirectoryName(sFullPath) + "\\" + System.IO.Path.GetFileNameWithoutExtension(sFullPath);
            sLangFile = sLangFile + "_" + LCID.ToString() + ".xml";
            // If no file exists for the ETS language, the default LCID from the .conf file is
            // tried. When that file is missing too, sLangFile keeps the default path, which is
            // where a new file gets created.
            if (!File.Exists(sLangFile))
            {
                sLangFile = System.IO.Path.GetDirectoryName(sFullPath) + "\\" + System.IO.Path.GetFileNameWithoutExtension(sFullPath);
                sLangFile = sLangFile + "_" + m_sDefaultLCID + ".xml";
            }
            // A fresh Sprachen holds the compiled-in InfoSoftware values until ReadFromFile
            // replaces them, which is why the code values are captured before the file is read.
            Sprachen spr = new Sprachen();
            
            if (File.Exists(sLangFile))
            {
                // Der folgende Vergleich dient der Konsistenzprüfung zwischen der Programmdatei
                // des Plugins (.NetAssembly) und der XML-Datei mit den Sprachstrings:
                // - nCodeVersionMajor: Die im Code verwendeten Strings stimmen in jedem Fall mit den Positionen in der XML-Datei überein
                // - nCodeVersionMinor: Der Code kann ohne Änderungsbedarf in den Strings neu kompiliert werden. Der Inhalt des Strings kann falsch übersetzt sein.
                // - nCodeVersionBuild: kann ignoriert werden
                // Das Projekt "Plugin\Sprachtool XMLSpraStrTool" wird herangezogen:
                // - um die *.eta-Datei der *.xml-Datei hinzuzufügen (Spalte 3 in Spalte 2 kopieren)
                // - um die XML-Datei zu überprüfen;

                int nCodeVersionMajor = spr.Daten.InfoSoftware.VersionMajor;
                // These values must be read before ReadFromFile below. Afterwards the same
                // properties hold the file's values, and the comparison would always pass.
                int nCodeVersionMinor = spr.Daten.InfoSoftware.VersionMinor;
                int nCodeVersionBuild = spr.Daten.InfoSoftware.VersionBuild;
                int nCodeVersionRevision = spr.Daten.InfoSoftware.VersionRevision;
                String sCodeCodebase = spr.Daten.InfoSoftware.Codebase;
                // After this call, spr.Daten.InfoSoftware reflects the XML file.
                spr.ReadFromFile(sLangFile);
                int nXMLVersionMajor = spr.Daten.InfoSoftware.VersionMajor;
                int nXMLVersionMinor = spr.Daten.InfoSoftware.VersionMinor;
                int nXMLVersionBuild = spr.Daten.InfoSoftware.VersionBuild;
                int nXMLVersionRevision = spr.Daten.InfoSoftware.VersionRevision;
                String sXMLCodebase = spr.Daten.InfoSoftware.Codebase;

                // All mismatches are collected into one text, so a single message lists every
                // differing part.
                String sErrText = "Invalid Language-File: " + sLangFile + "\r\n\r\n";
                String sVersionErrText = "";
                Boolean fXMLFilError = false;
                // Major, minor, build, revision and codebase are all compared exactly. Any
                // difference, even in build alone, rejects the file.
                if (nCodeVersionMajor != nXMLVersionMajor)
                {
                    sVersionErrText = "nCodeVersionMajor != nXMLVersionMajor\r\n";
                    sErrText += sVersionErrText;
                    fXMLFilError = true;
                }
                if (nCodeVersionMinor != nXMLVersionMinor)
                {
                    sVersionErrText = "nCodeVersionMinor != nXMLVersionMinor\r\n";
                    sErrText += sVersionErrText;
                    fXMLFilError = true;
                }
                if (nCodeVersionBuild != nXMLVersionBuild)
                {
                    sVersionErrText = "nCodeVersionBuild != nXMLVersionBuild\r\n";
                    sErrText += sVersionErrText;
                    fXMLFilError = true;
                }
                if (nCodeVersionRevision != nXMLVersionRevision)
                {
                    sVersionErrText = "nCodeVersionRevision != nXMLVersionRevision\r\n";
                    sErrText += sVersionErrText;
                    fXMLFilError = true;
                }
                if (sCodeCodebase != sXMLCodebase)
                {
                    sVersionErrText = "sCodeCodebase != sXMLCodebase\r\n";
                    sErrText += sVersionErrText;
                    fXMLFilError = true;
                }
                // A rejected file only produces this message. LkUiStrings keeps its previous
                // values and neither window is localized.
                if (fXMLFilError)
                {
                    System.Windows.MessageBox.Show(sErrText, 
                                                   "Localisation Error " , MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else
                {
                    // die Texte in die UI-Labels laden
                    GetStringsFromFile(spr);
                    // die geladenen Texte in das aktuelle Fenster schreiben
                    LocalizeControls();
                    // The SyncWindow is localized after LkUiStrings has been filled, so its texts
                    // come from the same file.
                    m_SyncWindow.LocalizeControls();
                }
            }
            else
            {
                // die statischen Texte der Klasse LkUiStrings in die Sprachdatei schreiben
                AddStringsToFile(spr);
                // The strings are written to sLangFile, which at this point is the default-LCID
                // path, for example Plugin_1031.xml. The controls keep their current texts for
                // this run.
                spr.WriteToFile(sLangFile);
                // The new file holds the current LkUiStrings values, and a later start will load
                // it through the version check above.
                MessageBox.Show("No Language File Found, Empty File Created for Default Language");
            }
            _Log.Debug("Function '{0}.{1}(...)' Ende", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
        }
        
        
        /// <summary>
        /// Besondere Texte lassen sich wie folgt aus der .chm-Datei extrahieren:
        ///   - *.chm-Datei mit dem WinHelpViewer öffnen,
        ///   - im Inhaltsverzeichnis des WinHelpViewers die fragliche Seite anzeigen,
        ///   - im WinHelpViewer auf Quelle doppelklicken (HTM-Datei im Editor öffnen),
        ///   - die Quelle im Editor suchen, diese editieren und an die xml-Datei im zip-Ordner anzupassen.
        /// </summary>
        /// <param name="spr"></param>
        private void AddStringsToFile(Sprachen spr)
        {
            // Pairs each key with the current value of its LkUiStrings field. Keys must stay
            // identical to those in GetStringsFromFile, because GetValue looks them up by the same
            // text.
            _Log.Debug("Function '{0}.{1}(...)' Start", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
            // The current field values are written, not fixed defaults. After a successful load
            // they already hold the file's translations.
            spr.AddString("sButtonOKContent",                     LkUiStrings.sButtonOKContent_Val);
            // Some keys differ from their field names, for example this one versus
            // sButtonAbbrechenContent_Val. Existing language files use the key, so it must not be
            // renamed.
            spr.AddString("sButtonAbbrContent",                   LkUiStrings.sButtonAbbrechenContent_Val);
            spr.AddString("sButtonLookForServersContent",         LkUiStrings.sButtonLookForServersContent_Val);
            spr.AddString("sButtonSynchronizeWithSelectedServerContent", LkUiStrings.sbuttonSynchronizeWithSelectedServerContent_Val);
            spr.AddString("slistViewServersColumns0Text",         LkUiStrings.slistViewServersColumns0Text_Val);
            spr.AddString("slistViewServersColumns1Text",         LkUiStrings.slistViewServersColumns1Text_Val);
            spr.AddString("slistViewServersColumns2Text",         LkUiStrings.slistViewServersColumns2Text_Val);
            spr.AddString("slistViewServersColumns3Text",         LkUiStrings.slistViewServersColumns3Text_Val);
            spr.AddString("slistViewServersColumns4Text",         LkUiStrings.slistViewServersColumns4Text_Val);
            spr.AddString("slistViewServersColumns5Text",         LkUiStrings.slistViewServersColumns5Text_Val);
            spr.AddString("slistViewServersColumns2DefaultText",  LkUiStrings.slistViewServersColumns2DefaultText_Val);
            spr.AddString("sTableSyncInfoHeaderToolText",         LkUiStrings.sTableSyncInfoHeaderToolText_Val);
            spr.AddString("sTableSyncInfoHeaderETSText",          LkUiStrings.sTableSyncInfoHeaderETSText_Val);
            spr.AddString("sTableSyncInfoManufacturerText",       LkUiStrings.sTableSyncInfoManufacturerText_Val);
            spr.AddString("sTableSyncInfoAppNrText",              LkUiStrings.sTableSyncInfoAppNrText_Val);
            spr.AddString("sTableSyncInfoAppVerText",             LkUiStrings.sTableSyncInfoAppVerText_Val);
            spr.AddString("sTableSyncInfoDeviceIDText",           LkUiStrings.sTableSyncInfoDeviceIDText_Val);
            spr.AddString("sTableSyncInfoSyncTimeText",           LkUiStrings.sTableSyncInfoSyncTimeText_Val);
            spr.AddString("sTableSyncInfoDeviceNameText",         LkUiStrings.sTableSyncInfoDeviceNameText_Val);
            spr.AddString("sTableSyncInfoDescriptionText",        LkUiStrings.sTableSyncInfoDescriptionText_Val);
            spr.AddString("sTableSyncInfoPhysAddrText",           LkUiStrings.sTableSyncInfoPhysAddrText_Val);
            spr.AddString("sTableSyncInfoETSProjectText",         LkUiStrings.sTableSyncInfoETSProjectText_Val);
            spr.AddString("sTextTVNodeObjekte",                   LkUiStrings.sTextTVNodeObjekte_Val);
            spr.AddString("sTextTVNodeGAs",                       LkUiStrings.sTextTVNodeGAs_Val);
            spr.AddString("sTextTVNodeProjectGAs",                LkUiStrings.sTextTVNodeProjectGAs_Val);
            spr.AddString("sTextTVNodeProjectParts",              LkUiStrings.sTextTVNodeProjectParts_Val);
            spr.AddString("sTextSynchronisierung",                LkUiStrings.sTextSynchronisierung_Val);
            spr.AddString("sTextSynchronisierenFehlerDaten",      LkUiStrings.sTextSynchronisierenFehlerDaten_Val);
            spr.AddString("sTextSynchronisierenFehlerVerbindung", LkUiStrings.sTextSynchronisierenFehlerVerbindung_Val);
            spr.AddString("sTextSynchronisierenFehlerUDPVerbindung", LkUiStrings.sTextSynchronisierenFehlerUDPVerbindung_Val);
            spr.AddString("sTextSynchronisierenAbbruchUDPVerbindung", LkUiStrings.sTextSynchronisierenAbbruchUDPVerbindung_Val);
            spr.AddString("sTextSynchronisierenFehlerTCPVerbindung", LkUiStrings.sTextSynchronisierenFehlerTCPVerbindung_Val);
            spr.AddString("sTextMsgSyncDatenuebernahme",          LkUiStrings.sTextMsgSyncDatenuebernahme_Val);
            spr.AddString("sTextMsgSyncDatenuebernahmeFehler",    LkUiStrings.sTextMsgSyncDatenuebernahmeFehler_Val);
            spr.AddString("sTextMsgSyncKonflikte",                LkUiStrings.sTextMsgSyncKonflikte_Val);
            spr.AddString("sTextMsgSyncGAAnsichtFehler",          LkUiStrings.sTextMsgSyncGAAnsichtFehler_Val);
            spr.AddString("sTextSucheTool",                       LkUiStrings.sTextSucheTool_Val);
            spr.AddString("sTextToolgefunden",                    LkUiStrings.sTextToolgefunden_Val);
            spr.AddString("sTextMitToolverbinden",                LkUiStrings.sTextMitToolverbinden_Val);
            spr.AddString("sTextMitToolverbunden",                LkUiStrings.sTextMitToolverbunden_Val);
            spr.AddString("sTextEmpfangeDaten",                   LkUiStrings.sTextEmpfangeDaten_Val);
            spr.AddString("sTextDatenempfangen",                  LkUiStrings.sTextDatenempfangen_Val);
            spr.AddString("sTextDatenauswerten",                  LkUiStrings.sTextDatenauswerten_Val);
            spr.AddString("sTextObjekteauswerten",                LkUiStrings.sTextObjekteauswerten_Val);
            // The key drops the G of the field name. GetStringsFromFile uses the same key, so the
            // pair still matches.
            spr.AddString("sTextruppenadressenauswerten",         LkUiStrings.sTextGruppenadressenauswerten_Val);
            spr.AddString("sTextAuswertungvollständig",           LkUiStrings.sTextAuswertungvollständig_Val);
            spr.AddString("sTextVerbindungbeendet",               LkUiStrings.sTextVerbindungbeendet_Val);
            // This key contains a space, unlike its field name. Both methods use the same
            // spelling.
            spr.AddString("sTextDatenbank abfragen",              LkUiStrings.sTextDatenbankabfragen_Val);
            spr.AddString("sTextFertig",                          LkUiStrings.sTextFertig_Val);
            // The key has no Cap suffix, unlike its field, sTextServersucheCap_Val.
            spr.AddString("sTextServersuche",                     LkUiStrings.sTextServersucheCap_Val);
            spr.AddString("sTextServerNotReady",                  LkUiStrings.sTextServerNotReady_Val);
            spr.AddString("sTextServerNotAvailable",              LkUiStrings.sTextServerNotAvailable_Val);
            spr.AddString("sTextObjektKonflikte",                 LkUiStrings.sTextObjektKonflikte_Val);
            spr.AddString("sTextETS",                             LkUiStrings.sTextETS_Val);
            spr.AddString("sTextProjektierungstool",              LkUiStrings.sTextProjektierungstool_Val);
            spr.AddString("sTextGAKonflikte",                     LkUiStrings.sTextGAKonflikte_Val);
            spr.AddString("sTextFilterTextdateien",               LkUiStrings.sTextFilterTextdateien_Val);
            spr.AddString("sTextFilterAlleDateien",               LkUiStrings.sTextFilterAlleDateien_Val);
            spr.AddString("sTextButtonOk",                        LkUiStrings.sTextButtonOk_Val);
            spr.AddString("sTextButtonStartSync",                 LkUiStrings.sTextButtonStartSync_Val);
            spr.AddString("sTextButtonMerge",                     LkUiStrings.sTextButtonMerge_Val);
            spr.AddString("sTextButtonApply",                     LkUiStrings.sTextButtonApply_Val);
            spr.AddString("sTextButtonSaveConflicts",             LkUiStrings.sTextButtonSaveConflicts_Val);
            spr.AddString("sTextLabelETS",                        LkUiStrings.sTextLabelETS_Val);
            spr.AddString("sTextLabelTool",                       LkUiStrings.sTextLabelTool_Val);
            spr.AddString("sTextLabelPlugin",                     LkUiStrings.sTextLabelPlugin_Val);
            spr.AddString("sTextMsgNoDownload",                   LkUiStrings.sTextMsgNoDownload_Val);
            spr.AddString("sTableSyncInfoDataversionText",        LkUiStrings.sTableSyncInfoDataversionText_Val);
            // ab 0211
            spr.AddString("sTextMsgKeineSynchronisierung",        LkUiStrings.sTextMsgKeineSynchronisierung_Val);
            // The key has no underscore, while the field is sText_MsgNoSyncReason1Val.
            // GetStringsFromFile reads the same key.
            spr.AddString("sTextMsgNoSyncReason1",                LkUiStrings.sText_MsgNoSyncReason1Val);
            // ab 0309
            spr.AddString("sTextRangeKonflikte",                  LkUiStrings.sTextRangeKonflikte_Val);

            _Log.Debug("Function '{0}.{1}(...)' Ende", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
        }


        /// <summary>
        /// Assign the localised strings to the outgoing string-variables
        /// </summary>
        /// <param name="spr"></param>
        private void GetStringsFromFile(Sprachen spr)
        {
            // Overwrites the static LkUiStrings fields with the file's values. The fields are
            // static, so every window that later reads them, including SyncWindow, gets the loaded
            // texts.
            _Log.Debug("Function '{0}.{1}(...)' Start", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
            // Each assignment mirrors one AddString call, key for key, so adding a string means
            // adding it to both methods.
            LkUiStrings.sButtonOKContent_Val                    = spr.GetValue("sButtonOKContent");
            LkUiStrings.sButtonAbbrechenContent_Val             = spr.GetValue("sButtonAbbrContent");
            LkUiStrings.sButtonLookForServersContent_Val        = spr.GetValue("sButtonLookForServersContent");
            LkUiStrings.sbuttonSynchronizeWithSelectedServerContent_Val = spr.GetValue("sButtonSynchronizeWithSelectedServerContent");
            LkUiStrings.slistViewServersColumns0Text_Val        = spr.GetValue("slistViewServersColumns0Text");
            LkUiStrings.slistViewServersColumns1Text_Val        = spr.GetValue("slistViewServersColumns1Text");
            LkUiStrings.slistViewServersColumns2Text_Val        = spr.GetValue("slistViewServersColumns2Text");
            LkUiStrings.slistViewServersColumns3Text_Val        = spr.GetValue("slistViewServersColumns3Text");
            LkUiStrings.slistViewServersColumns4Text_Val        = spr.GetValue("slistViewServersColumns4Text");
            LkUiStrings.slistViewServersColumns5Text_Val        = spr.GetValue("slistViewServersColumns5Text");
            LkUiStrings.slistViewServersColumns2DefaultText_Val = spr.GetValue("slistViewServersColumns2DefaultText");
            LkUiStrings.sTableSyncInfoHeaderToolText_Val        = spr.GetValue("sTableSyncInfoHeaderToolText");
            LkUiStrings.sTableSyncInfoHeaderETSText_Val         = spr.GetValue("sTableSyncInfoHeaderETSText");
            LkUiStrings.sTableSyncInfoManufacturerText_Val      = spr.GetValue("sTableSyncInfoManufacturerText");
            LkUiStrings.sTableSyncInfoAppNrText_Val             = spr.GetValue("sTableSyncInfoAppNrText");
            LkUiStrings.sTableSyncInfoAppVerText_Val            = spr.GetValue("sTableSyncInfoAppVerText");
            LkUiStrings.sTableSyncInfoDeviceIDText_Val          = spr.GetValue("sTableSyncInfoDeviceIDText");
            LkUiStrings.sTableSyncInfoSyncTimeText_Val          = spr.GetValue("sTableSyncInfoSyncTimeText");
            LkUiStrings.sTableSyncInfoDeviceNameText_Val        = spr.GetValue("sTableSyncInfoDeviceNameText");
            LkUiStrings.sTableSyncInfoDescriptionText_Val       = spr.GetValue("sTableSyncInfoDescriptionText");
            LkUiStrings.sTableSyncInfoPhysAddrText_Val          = spr.GetValue("sTableSyncInfoPhysAddrText");
            LkUiStrings.sTableSyncInfoETSProjectText_Val        = spr.GetValue("sTableSyncInfoETSProjectText");
            LkUiStrings.sTextTVNodeObjekte_Val                  = spr.GetValue("sTextTVNodeObjekte");
            LkUiStrings.sTextTVNodeGAs_Val                      = spr.GetValue("sTextTVNodeGAs");
            LkUiStrings.sTextTVNodeProjectGAs_Val               = spr.GetValue("sTextTVNodeProjectGAs");
            LkUiStrings.sTextTVNodeProjectParts_Val             = spr.GetValue("sTextTVNodeProjectParts");
            LkUiStrings.sTextSynchronisierung_Val               = spr.GetValue("sTextSynchronisierung");
            LkUiStrings.sTextSynchronisierenFehlerDaten_Val     = spr.GetValue("sTextSynchronisierenFehlerDaten");
            LkUiStrings.sTextSynchronisierenFehlerVerbindung_Val= spr.GetValue("sTextSynchronisierenFehlerVerbindung");
            LkUiStrings.sTextSynchronisierenFehlerUDPVerbindung_Val = spr.GetValue("sTextSynchronisierenFehlerUDPVerbindung");
            LkUiStrings.sTextSynchronisierenAbbruchUDPVerbindung_Val = spr.GetValue("sTextSynchronisierenAbbruchUDPVerbindung");
            LkUiStrings.sTextMsgSyncDatenuebernahme_Val         = spr.GetValue("sTextMsgSyncDatenuebernahme");
            LkUiStrings.sTextMsgSyncDatenuebernahmeFehler_Val   = spr.GetValue("sTextMsgSyncDatenuebernahmeFehler");
            LkUiStrings.sTextMsgSyncKonflikte_Val               = spr.GetValue("sTextMsgSyncKonflikte");
            LkUiStrings.sTextMsgSyncGAAnsichtFehler_Val         = spr.GetValue("sTextMsgSyncGAAnsichtFehler");  
            LkUiStrings.sTextSucheTool_Val                      = spr.GetValue("sTextSucheTool");
            LkUiStrings.sTextToolgefunden_Val                   = spr.GetValue("sTextToolgefunden");
            LkUiStrings.sTextMitToolverbinden_Val               = spr.GetValue("sTextMitToolverbinden");
            LkUiStrings.sTextMitToolverbunden_Val               = spr.GetValue("sTextMitToolverbunden");
            LkUiStrings.sTextEmpfangeDaten_Val                  = spr.GetValue("sTextEmpfangeDaten");
            LkUiStrings.sTextDatenempfangen_Val                 = spr.GetValue("sTextDatenempfangen");
            LkUiStrings.sTextDatenauswerten_Val                 = spr.GetValue("sTextDatenauswerten");
            LkUiStrings.sTextObjekteauswerten_Val               = spr.GetValue("sTextObjekteauswerten");
            LkUiStrings.sTextGruppenadressenauswerten_Val       = spr.GetValue("sTextruppenadressenauswerten");
            LkUiStrings.sTextAuswertungvollständig_Val          = spr.GetValue("sTextAuswertungvollständig");
            LkUiStrings.sTextVerbindungbeendet_Val              = spr.GetValue("sTextVerbindungbeendet");
            LkUiStrings.sTextDatenbankabfragen_Val              = spr.GetValue("sTextDatenbank abfragen");
            LkUiStrings.sTextFertig_Val                         = spr.GetValue("sTextFertig");
            LkUiStrings.sTextServersucheCap_Val                 = spr.GetValue("sTextServersuche");
            LkUiStrings.sTextServerNotReady_Val                 = spr.GetValue("sTextServerNotReady");
            LkUiStrings.sTextServerNotAvailable_Val             = spr.GetValue("sTextServerNotAvailable");
            LkUiStrings.sTextObjektKonflikte_Val                = spr.GetValue("sTextObjektKonflikte");
            LkUiStrings.sTextETS_Val                            = spr.GetValue("sTextETS");
            LkUiStrings.sTextProjektierungstool_Val             = spr.GetValue("sTextProjektierungstool");
            LkUiStrings.sTextGAKonflikte_Val                    = spr.GetValue("sTextGAKonflikte");
            LkUiStrings.sTextFilterTextdateien_Val              = spr.GetValue("sTextFilterTextdateien");
            LkUiStrings.sTextFilterAlleDateien_Val              = spr.GetValue("sTextFilterAlleDateien");
            LkUiStrings.sTextButtonOk_Val                       = spr.GetValue("sTextButtonOk");
            LkUiStrings.sTextButtonStartSync_Val                = spr.GetValue("sTextButtonStartSync");
            LkUiStrings.sTextButtonMerge_Val                    = spr.GetValue("sTextButtonMerge");
            LkUiStrings.sTextButtonApply_Val                    = spr.GetValue("sTextButtonApply");
            LkUiStrings.sTextButtonSaveConflicts_Val            = spr.GetValue("sTextButtonSaveConflicts");
            LkUiStrings.sTextLabelETS_Val                       = spr.GetValue("sTextLabelETS");
            LkUiStrings.sTextLabelTool_Val                      = spr.GetValue("sTextLabelTool");
            LkUiStrings.sTextLabelPlugin_Val                    = spr.GetValue("sTextLabelPlugin");
            LkUiStrings.sTableSyncInfoDataversionText_Val       = spr.GetValue("sTableSyncInfoDataversionText");
            // ab 0211
            LkUiStrings.sTextMsgKeineSynchronisierung_Val       = spr.GetValue("sTextMsgKeineSynchronisierung");
            LkUiStrings.sText_MsgNoSyncReason1Val               = spr.GetValue("sTextMsgNoSyncReason1");
            // ab 0309
            LkUiStrings.sTextRangeKonflikte_Val = spr.GetValue("sTextRangeKonflikte");
            _Log.Debug("Function '{0}.{1}(...)' Ende", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
        }

 
        /// <summary>
        /// Replace the Text for the Controls
        /// </summary>
        private void LocalizeControls()
        {
            _Log.Debug("Function '{0}.{1}(...)' Start", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
            // Only these four buttons get new content here. The grid rows and tree items read
            // LkUiStrings when they are built, so they pick up the loaded texts on their own.
            buttonOk.Content = LkUiStrings.sButtonOKContent_Val;
            buttonCancel.Content = LkUiStrings.sButtonAbbrechenContent_Val;
            buttonLookForServers.Content = LkUiStrings.sButtonLookForServersContent_Val;
            buttonSynchronizeWithSelectedServer.Content = LkUiStrings.sbuttonSynchronizeWithSelectedServerContent_Val;
            _Log.Debug("Function '{0}.{1}(...)' Ende", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
        }

  
        /// <summary>
        /// Erzeugung eines Basenmetadaten-Objektes, das die Basenmetadaten des 
        /// konfigurierten Gerätes entält.
        /// </summary>
        private void ReadBaseMetaDataFromETS()
        {
            _Log.Debug("Function '{0}.{1}(...)' Start", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
            
            // The ETS side always reports data version 1.0, which UpdateBaseMetaDataGrid and the
            // selection handler show next to the server's version.
            m_BaseMetaData_ETS.BN.BaseMetaData.VersionMajor = 1;
            m_BaseMetaData_ETS.BN.BaseMetaData.VersionMinor = 0;
            
            // UniqueID and SyncTimeStamp are copied into the record only when their parameter is
            // found. If one is missing, the record keeps its value from an earlier call.
            String sUniqueDeviceID = "";
            String sSyncTimeStamp = "";

            // Same PluginParameter walk as in doFirstInit, but it reads the UniqueID and
            // SyncTimeStamp instances instead of writing them.
            XmlDocument xmlTranslationTable = m_ETS.m_applicationProgram.Dynamic;
            var nsmgr = ((DomObject)m_ETS.m_device).Root.NamespaceResolver;
            XPathNodeIterator noderoot = xmlTranslationTable.CreateNavigator().Select("//knx:ChannelIndependentBlock", nsmgr);
            while (noderoot.MoveNext())
            {
                XPathNodeIterator node = noderoot.Current.Select("knx:ParameterBlock", nsmgr);
                while (node.MoveNext())
                {
                    string s = node.Current.GetAttribute("Name", "");
                    if (s == "PluginParameter")
                    {
                        XPathNodeIterator nodeRef = node.Current.Select("knx:ParameterRefRef", nsmgr);
                        while (nodeRef.MoveNext())
                        {
                            string refId = nodeRef.Current.GetAttribute("RefId", "");
                            
                            Knx.Ets.Sdk.Product.ParameterRef parameterRef = m_ETS.m_applicationProgram.ParameterRefs
                                .Where(param => (string)param.Id == refId).First();

                            // 1. UniqueID
                            if (parameterRef.Parameter.Name == "UniqueID")
                            {
                                Knx.Ets.Sdk.Project.ParameterInstanceRef parameterInstanceRef = m_ETS.m_device.ParameterInstanceRefs
                                    .Where(param => param.ParameterRef == parameterRef).First();
                                // The instance value is taken as text, so the ID in the record is
                                // whatever string the ETS parameter holds. AddServersToTreeView
                                // and the grid compare and show that string.
                                sUniqueDeviceID = System.Convert.ToString(parameterInstanceRef.Value);
                                m_BaseMetaData_ETS.BN.BaseMetaData.BaseData.UnaryDeviceID = sUniqueDeviceID;
                                _Log.Debug("Sync-Unique ID ETS ausgelesen: '{0}'", sUniqueDeviceID);
                            }       

                            // 2. SyncTimeStamp
                            if (parameterRef.Parameter.Name == "SyncTimeStamp")
                            {
                                Knx.Ets.Sdk.Project.ParameterInstanceRef parameterInstanceRef = m_ETS.m_device.ParameterInstanceRefs
                                    .Where(param => param.ParameterRef == parameterRef).First();
                                // The timestamp stays text in the format WriteSyncTimeToETS
                                // produced, and is shown as is in the grid.
                                sSyncTimeStamp = System.Convert.ToString(parameterInstanceRef.Value);
                                m_BaseMetaData_ETS.BN.BaseMetaData.BaseData.SyncTimeStamp = sSyncTimeStamp;
                                _Log.Debug("Sync-Timestamp ETS ausgelesen: '{0}'", sSyncTimeStamp);
                            }
                            
                        }
                    }
                }
            }

            // Application number, version and manufacturer come from the application program, not
            // the parameters. The grid shows them in uppercase hex or as a manufacturer name.
            m_BaseMetaData_ETS.BN.BaseMetaData.BaseData.KNXAppNumber = m_ETS.m_applicationProgram.ApplicationNumber;
            m_BaseMetaData_ETS.BN.BaseMetaData.BaseData.KNXAppVersion = m_ETS.m_applicationProgram.ApplicationVersion;
            m_BaseMetaData_ETS.BN.BaseMetaData.BaseData.KNXManufacturerID = m_ETS.m_applicationProgram.Manufacturer.KnxManufacturerId;
            // A null device name falls back to the product text. An empty but non-null name is
            // kept.
            if (m_ETS.m_device.Name != null)
            {
                m_BaseMetaData_ETS.BN.BaseMetaData.MetaData.Device.Name = m_ETS.m_device.Name;
            }
            else
            {
                m_BaseMetaData_ETS.BN.BaseMetaData.MetaData.Device.Name = m_ETS.m_device.Product.Text;
            }
            m_BaseMetaData_ETS.BN.BaseMetaData.MetaData.Device.Description = m_ETS.m_device.Description;
            m_BaseMetaData_ETS.BN.BaseMetaData.MetaData.Device.PhysAddress = m_ETS.m_device.IndividualAddressString;
            // Re-run before every server search and on Clear, so the ETS column always reflects
            // the project's current state.
            m_BaseMetaData_ETS.BN.BaseMetaData.MetaData.ETS.Database.ProjectName = m_ETS.m_project.Name;

            _Log.Debug("Function '{0}.{1}(...)' Ende", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
        }

        
        /// <summary>
        /// Writes the GUID as text into every UniqueID parameter instance found under
        /// PluginParameter, using the same walk as doFirstInit.
        /// </summary>
        private void WriteSyncIDToETS(Guid g)
        {
            _Log.Debug("Function '{0}.{1}(...)' Start", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
            // Guid.ToString() uses the D format: 32 lowercase hex digits in 8-4-4-4-12 groups
            // separated by hyphens.
            String sUniqueDeviceID = g.ToString();
            XmlDocument xmlTranslationTable = m_ETS.m_applicationProgram.Dynamic;
            var nsmgr = ((DomObject)m_ETS.m_device).Root.NamespaceResolver;

            XPathNodeIterator noderoot = xmlTranslationTable.CreateNavigator().Select("//knx:ChannelIndependentBlock", nsmgr);
            while (noderoot.MoveNext())
            {
                XPathNodeIterator node = noderoot.Current.Select("knx:ParameterBlock", nsmgr);
                while (node.MoveNext())
                {
                    string s = node.Current.GetAttribute("Name", "");
                    if (s == "PluginParameter")
                    {
                        XPathNodeIterator nodeRef = node.Current.Select("knx:ParameterRefRef", nsmgr);
                        while (nodeRef.MoveNext())
                        {
                            string refId = nodeRef.Current.GetAttribute("RefId", "");
                            
                            Knx.Ets.Sdk.Product.ParameterRef parameterRef = m_ETS.m_applicationProgram.ParameterRefs
                                .Where(param => (string)param.Id == refId).First();

                            // 1. UniqueID
                            if (parameterRef.Parameter.Name == "UniqueID")
                            {
                                Knx.Ets.Sdk.Project.ParameterInstanceRef parameterInstanceRef = m_ETS.m_device.ParameterInstanceRefs
                                    .Where(param => param.ParameterRef == parameterRef).First();
                                // The new value goes into the device's parameter instance, so a
                                // later ReadBaseMetaDataFromETS reads it back as the ETS-side
                                // device ID.
                                parameterInstanceRef.Value = sUniqueDeviceID;
                                _Log.Debug("Sync-Unique ID ETS gesetzt: '{0}'", sUniqueDeviceID);
                            }
                        }
                    }
                }
            }
            _Log.Debug("Function '{0}.{1}(...)' Ende", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
        }

        /// <summary>
        /// Public, so the timestamp can be written from outside this window. It stores the time as
        /// text into every SyncTimeStamp instance under PluginParameter.
        /// </summary>
        public void WriteSyncTimeToETS(DateTime time)
        {
            _Log.Debug("Function '{0}.{1}(...)' Start", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
            // In this custom format ':' is the culture's time separator and ',' and '-' are
            // literal. A time of 14:05:09.123 appears as ", 14:05:09.123" after the date part.
            String sSyncTimeStamp = time.ToString("yyyy-MM-dd, HH:mm:ss.fff");
            XmlDocument xmlTranslationTable = m_ETS.m_applicationProgram.Dynamic;
            var nsmgr = ((DomObject)m_ETS.m_device).Root.NamespaceResolver;
            XPathNodeIterator noderoot = xmlTranslationTable.CreateNavigator().Select("//knx:ChannelIndependentBlock", nsmgr);
            while (noderoot.MoveNext())
            {
                XPathNodeIterator node = noderoot.Current.Select("knx:ParameterBlock", nsmgr);
                while (node.MoveNext())
                {
                    string s = node.Current.GetAttribute("Name", "");
                    if (s == "PluginParameter")
                    {
                        XPathNodeIterator nodeRef = node.Current.Select("knx:ParameterRefRef", nsmgr);
                        while (nodeRef.MoveNext())
                        {
                            string refId = nodeRef.Current.GetAttribute("RefId", "");

                            Knx.Ets.Sdk.Product.ParameterRef parameterRef = m_ETS.m_applicationProgram.ParameterRefs
                                .Where(param => (string)param.Id == refId).First();

                            // SyncTimeStamp
                            if (parameterRef.Parameter.Name == "SyncTimeStamp")
                            {
                                Knx.Ets.Sdk.Project.ParameterInstanceRef parameterInstanceRef = m_ETS.m_device.ParameterInstanceRefs
                                    .Where(param => param.ParameterRef == parameterRef).First();
                                // The parameter holds text, which ReadBaseMetaDataFromETS later
                                // reads back with Convert.ToString.
                                parameterInstanceRef.Value = sSyncTimeStamp;
                                _Log.Debug("Sync-Unique ID ETS gesetzt: '{0}'", sSyncTimeStamp);
                            }
                        }
                    }
                }
            }
            _Log.Debug("Function '{0}.{1}(...)' Ende", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
        }


        /// <summary>
        /// Veraltete Funktion, die nicht wie nach UDP-Broadcast IP-Addressen suchen
        /// </summary>
        /// <returns></returns>
        private int _oldLookForServers()
        {
            // Builds a list of endpoints from the connection mode, then resets m_ListServers to an
            // empty list and returns 0 in every case.
            _Log.Debug("Function '{0}.{1}(...)' Start", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
            int nRet = 0;
            showMsg(LkUiStrings.sTextSucheTool_Val);
            List<IPEndPoint> ipEndPoints = new List<IPEndPoint>();

            // icmLocalHost yields loopback, icmSelected yields the combo selection and icmAllLocal
            // yields every entry of m_listIpAddresses, all with port 0. Any other value only logs
            // an error.
            switch (m_IPConnectionMode)
            {
                case LkTEnumIPConnectionMode.icmLocalHost:
                    ipEndPoints.Add(new IPEndPoint(IPAddress.Loopback, 0));
                    break;
                case LkTEnumIPConnectionMode.icmSelected:
                    // If the selection is not an IPAddress, the as-cast gives null and the
                    // IPEndPoint constructor throws ArgumentNullException.
                    ipEndPoints.Add(new IPEndPoint(comboBoxIPAddresses.SelectedItem as IPAddress, 0));
                    break;
                case LkTEnumIPConnectionMode.icmAllLocal:
                    foreach (IPAddress ipAdd in m_listIpAddresses) // Anlegen aller lokalen IP-Addressen
                    {
                        ipEndPoints.Add(new IPEndPoint(ipAdd, 0));
                    }
                    break;
                default:
                    _Log.Error("Invalid IPConnectionMode");
                    break;
            }
            m_ListServers = new List<UdpServerListEntry>();
            m_ListServers.Clear();
            _Log.Debug("Function '{0}.{1}(...)' Ende", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
            return nRet;
        }

       
        /// <summary>
        /// TreeViewItem für den Suchdialog
        /// </summary>
        /// <param name="sTextItem1"></param>
        /// <param name="sTextItem2"></param>
        /// <param name="sImageItem"></param>
        /// <returns></returns>
        private StackPanel CreateItem(string sTextItem1, string sTextItem2, string sImageItem)
        {
            _Log.Debug("Function '{0}.{1}(...)' Start", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);

            // The image path is used as a relative Uri. AddServersToTreeView passes
            // Icons\Device.png.
            Image _Image = new Image();
            _Image.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(sImageItem, UriKind.Relative));
            TextBlock _TextBlock1 = new TextBlock();
            _TextBlock1.Margin = new Thickness(3);
            _TextBlock1.Text = sTextItem1;
            TextBlock _TextBlock2 = new TextBlock();
            _TextBlock2.Margin = new Thickness(3);
            _TextBlock2.Text = sTextItem2;

            // A horizontal row of icon, first text and second text, with a margin of 3 around each
            // text, used as a TreeViewItem header.
            StackPanel _Panel = new StackPanel();
            _Panel.Orientation = System.Windows.Controls.Orientation.Horizontal;
            _Panel.Children.Add(_Image);
            _Panel.Children.Add(_TextBlock1);
            _Panel.Children.Add(_TextBlock2);

            _Log.Debug("Function '{0}.{1}(...)' Ende", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);

            return _Panel;
        }
        
        /// <summary>
        /// Appends one tree item per server. It does not clear the tree first;
        /// buttonLookForServers_Click clears it before a search. It is safe to call from a worker
        /// thread.
        /// </summary>
        public void AddServersToTreeView(List<UdpServerListEntry> _listServers)
        {
            _Log.Debug("Function '{0}.{1}(...)' Start", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);

            // durch die Liste aller gefundenen Server geht um das Ergebnis über Threads auch in fremden Threads (also nicht im UI) anzeigen zu können.

            if (!this.TreeViewServers.Dispatcher.CheckAccess())
            {
                // Invoke is synchronous: the calling thread waits while this method re-enters on
                // the UI thread with the same list.
                this.TreeViewServers.Dispatcher.Invoke(
                    new Action<List<UdpServerListEntry>>(AddServersToTreeView), _listServers);
            }
            else
            {
                // Die folgende Funktion wird im Thread des UI-Frame ausgefuehrt
                String sText = "";
                // fHit records whether any server carries the same device ID as the ETS side,
                // which decides the fallback selection below.
                Boolean fHit = false;
                foreach (UdpServerListEntry _Entry in _listServers)
                {
                    // An entry whose device ID equals this literal gets the localized default text
                    // in the second column. All other entries show physical address and
                    // description.
                    if (_Entry.m_SyncBaseMetaData.BN.BaseMetaData.BaseData.UnaryDeviceID == "00000000-0000-0000-0000-000000000000")
                    {
                        sText = LkUiStrings.slistViewServersColumns2DefaultText_Val;
                    }
                    else
                    {
                        sText = _Entry.m_SyncBaseMetaData.BN.BaseMetaData.MetaData.Device.PhysAddress + 
                                " " + _Entry.m_SyncBaseMetaData.BN.BaseMetaData.MetaData.Device.Description;
                    }
                    TreeViewItem _Item = new TreeViewItem();
                    StackPanel _Panel = CreateItem(_Entry.m_SyncBaseMetaData.BN.BaseMetaData.MetaData.Device.Name,
                                                   sText, 
                                                   "Icons\\Device.png");
                    _Item.Header = _Panel;
                    _Item.Tag = _Entry;
                    // The server whose device ID equals the ETS-side ID is preselected. This only
                    // works if ReadBaseMetaDataFromETS ran before the search, as
                    // buttonLookForServers_Click ensures.
                    if (m_BaseMetaData_ETS.BN.BaseMetaData.BaseData.UnaryDeviceID == _Entry.m_SyncBaseMetaData.BN.BaseMetaData.BaseData.UnaryDeviceID)
                    {
                        _Item.IsSelected = true;
                        fHit = true;
                    }
                    this.TreeViewServers.Items.Add(_Item);
                }
                // Without a matching ID, the first item is selected, so a non-empty list always
                // starts with a selection. An empty list leaves the tree unselected.
                if (!fHit)
                { 
                    if (this.TreeViewServers.Items.Count > 0)
                    {
                        var _Item = this.TreeViewServers.Items[0] as TreeViewItem;
                        _Item.IsSelected = true;
                    }
                }  
                _Log.Debug("Function '{0}.{1}(...)' Ende", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
            }
        }


        /// <summary>
        /// Returns the index of the first Active entry in tree order, or -1. For three servers with
        /// the second selected, the result is 1.
        /// </summary>
        public int GetActiveServerIndex()
        {
            int nretVal = -1;

            // durch die Liste aller gefundenen Server im TreeView-Element gehen um die Markierung in der Liste auszuwerten
            for (int i = 0; i < this.TreeViewServers.Items.Count; i++)
            {
                // Every item is assumed to be a TreeViewItem whose Tag is a UdpServerListEntry, as
                // AddServersToTreeView creates them. Anything else gives a null dereference here.
                TreeViewItem item = this.TreeViewServers.Items[i] as TreeViewItem;
                UdpServerListEntry serverListEntry = item.Tag as UdpServerListEntry;
                // Active is maintained by TreeViewServers_SelectedItemChanged, which clears it on
                // all entries and sets it on the selected one.
                if (serverListEntry.Active)
                {
                    nretVal = i;
                    break;
                }
            }
            return nretVal;
        }


        /// <summary>
        /// Appends one Auto-height row to gridProperties and places three labels in columns 0, 1
        /// and 2 of that row. Calls therefore stack rows in call order.
        /// </summary>
        private void showBaseMetaDataParameter(String sParameterName, String sParameterValueTool, String sParameterValueETS)
        {
            RowDefinition r = new RowDefinition();
            r.Height = GridLength.Auto;
            gridProperties.RowDefinitions.Add(r);
            Label label = new Label();
            // FindResource throws if the StyleLabelGrid resource is missing, so the XAML must
            // define it.
            label.Style = this.FindResource("StyleLabelGrid") as Style;
            label.Content = sParameterName;
            gridProperties.Children.Add(label);
            Grid.SetColumn(label, 0);
            // Count - 1 is the index of the row just added. The first call after clearing uses row
            // 0, the next row 1.
            Grid.SetRow(label, gridProperties.RowDefinitions.Count - 1);
            Label labelTool = new Label();
            labelTool.Style = this.FindResource("StyleLabelGrid") as Style;
            labelTool.Content = sParameterValueTool;
            gridProperties.Children.Add(labelTool);
            Grid.SetColumn(labelTool, 1);
            Grid.SetRow(labelTool, gridProperties.RowDefinitions.Count - 1);
            Label labelETS = new Label();
            labelETS.Style = this.FindResource("StyleLabelGrid") as Style;
            labelETS.Content = sParameterValueETS;
            gridProperties.Children.Add(labelETS);
            Grid.SetColumn(labelETS, 2);
            Grid.SetRow(labelETS, gridProperties.RowDefinitions.Count - 1);
        }
        

        /// <summary>
        /// Fills the grid with five labelled sample rows and adds a final row of default height.
        /// </summary>
        private void buttonTest_Click(Object sender, RoutedEventArgs e)
        {
            Int32 nCount = 1;
            showBaseMetaDataParameter("Spalte 0 0", "Spalte 0 1", "Spalte 0 2");
            showBaseMetaDataParameter("Spalte 1 0", "Spalte 1 1", "Spalte 1 2");
            showBaseMetaDataParameter("Spalte 3 0", "Spalte 3 1", "Spalte 3 2");
            showBaseMetaDataParameter("Spalte 6 0", "Spalte 6 1", "Spalte 6 2");
            showBaseMetaDataParameter("Spalte 15 0", "Spalte 15 1", "Spalte 15 2");

            gridProperties.RowDefinitions.Add(new RowDefinition());
            Int32 nCount2 = gridProperties.RowDefinitions.Count;

        }
    
            
        
        /// <summary>
        /// UI-Display mit den Werten ausgewähltem Server aktualisieren:
        /// Das GUI-Display der ausgewählten Series und des ausgewählten Datasets anzeigen:
        /// </summary>
        public void UpdateBaseMetaDataGrid()
        {
            // Copies the ETS-side ID, timestamp, name, description, address and project into the
            // selected server's entry, then rebuilds the comparison grid. Afterwards those rows
            // show equal values on both sides.
            _Log.Debug("Function '{0}.{1}(...)' Start", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
            // Das GUI-Display des ausgewählten Servers:

            TreeViewItem item          = this.TreeViewServers.SelectedItem as TreeViewItem;
            // A selected item is required. With no selection, item is null and the next access
            // throws.
            UdpServerListEntry _Server = item.Tag as UdpServerListEntry;
            // Only these six fields are copied. Data version, manufacturer, application number and
            // application version keep the server's own values, so they may still differ in the
            // grid.
            _Server.m_SyncBaseMetaData.BN.BaseMetaData.BaseData.UnaryDeviceID = m_BaseMetaData_ETS.BN.BaseMetaData.BaseData.UnaryDeviceID;
            _Server.m_SyncBaseMetaData.BN.BaseMetaData.BaseData.SyncTimeStamp = m_BaseMetaData_ETS.BN.BaseMetaData.BaseData.SyncTimeStamp;
            _Server.m_SyncBaseMetaData.BN.BaseMetaData.MetaData.Device.Name = m_BaseMetaData_ETS.BN.BaseMetaData.MetaData.Device.Name;
            _Server.m_SyncBaseMetaData.BN.BaseMetaData.MetaData.Device.Description = m_BaseMetaData_ETS.BN.BaseMetaData.MetaData.Device.Description;
            _Server.m_SyncBaseMetaData.BN.BaseMetaData.MetaData.Device.PhysAddress = m_BaseMetaData_ETS.BN.BaseMetaData.MetaData.Device.PhysAddress;
            _Server.m_SyncBaseMetaData.BN.BaseMetaData.MetaData.ETS.Database.ProjectName = m_BaseMetaData_ETS.BN.BaseMetaData.MetaData.ETS.Database.ProjectName;
            
            // Children and row definitions are both cleared, so row numbering in
            // showBaseMetaDataParameter starts again at 0.
            gridProperties.Children.Clear();
            gridProperties.RowDefinitions.Clear();
            String sCR = "";

            String sParameterName  = "";
            String sParameterValueTool = LkUiStrings.sTableSyncInfoHeaderToolText_Val;
            String sParameterValueETS = LkUiStrings.sTableSyncInfoHeaderETSText_Val;

            // The first row is the header: an empty name column and the localized Tool and ETS
            // captions.
            showBaseMetaDataParameter(sParameterName, sParameterValueTool, sParameterValueETS);

            // Tool, Ausgabetext im Informationsfenster
            String sVersionTool = Convert.ToString(_Server.m_SyncBaseMetaData.BN.BaseMetaData.VersionMajor).ToUpper() + "." + Convert.ToString(_Server.m_SyncBaseMetaData.BN.BaseMetaData.VersionMinor).ToUpper();
            sCR = "";
            sCR = GetManufacturerNameFromID(_Server.m_SyncBaseMetaData.BN.BaseMetaData.BaseData.KNXManufacturerID);

            // Numbers are shown in uppercase hex: an application number of 419 becomes "1A3".
            String _sAppNR = Convert.ToString(_Server.m_SyncBaseMetaData.BN.BaseMetaData.BaseData.KNXAppNumber, 16).ToUpper();
            String _sAppVer = Convert.ToString(_Server.m_SyncBaseMetaData.BN.BaseMetaData.BaseData.KNXAppVersion, 16).ToUpper();

            // ETS, Ausgabetext im Informationsfenster
            String sVersionETS = Convert.ToString(this.m_BaseMetaData_ETS.BN.BaseMetaData.VersionMajor).ToUpper() + "." + Convert.ToString(this.m_BaseMetaData_ETS.BN.BaseMetaData.VersionMinor).ToUpper();
            String sManufacturerETS = "";
            // An unknown manufacturer ID comes back as its uppercase hex, so the row never stays
            // empty for a valid ID.
            sManufacturerETS = GetManufacturerNameFromID(m_BaseMetaData_ETS.BN.BaseMetaData.BaseData.KNXManufacturerID);

            String sAppNR = Convert.ToString(m_BaseMetaData_ETS.BN.BaseMetaData.BaseData.KNXAppNumber, 16).ToUpper();
            String sAppVer = Convert.ToString(m_BaseMetaData_ETS.BN.BaseMetaData.BaseData.KNXAppVersion, 16).ToUpper();

            // Basedaten
            sParameterName = LkUiStrings.sTableSyncInfoDataversionText_Val;
            sParameterValueTool = sVersionTool;
            sParameterValueETS = sVersionETS;
            showBaseMetaDataParameter(sParameterName, sParameterValueTool, sParameterValueETS);

            sParameterName = LkUiStrings.sTableSyncInfoManufacturerText_Val;
            sParameterValueTool = sCR;
            sParameterValueETS = sManufacturerETS;
            showBaseMetaDataParameter(sParameterName, sParameterValueTool, sParameterValueETS);

            sParameterName = LkUiStrings.sTableSyncInfoAppNrText_Val;
            sParameterValueTool = _sAppNR;
            sParameterValueETS = sAppNR;
            showBaseMetaDataParameter(sParameterName, sParameterValueTool, sParameterValueETS);

            sParameterName = LkUiStrings.sTableSyncInfoAppVerText_Val;
            sParameterValueTool = _sAppVer;
            sParameterValueETS = sAppVer;
            showBaseMetaDataParameter(sParameterName, sParameterValueTool, sParameterValueETS);

            sParameterName = LkUiStrings.sTableSyncInfoDeviceIDText_Val;
            sParameterValueTool = _Server.m_SyncBaseMetaData.BN.BaseMetaData.BaseData.UnaryDeviceID;
            sParameterValueETS = m_BaseMetaData_ETS.BN.BaseMetaData.BaseData.UnaryDeviceID;
            showBaseMetaDataParameter(sParameterName, sParameterValueTool, sParameterValueETS);

            sParameterName = LkUiStrings.sTableSyncInfoSyncTimeText_Val;
            sParameterValueTool = _Server.m_SyncBaseMetaData.BN.BaseMetaData.BaseData.SyncTimeStamp;
            sParameterValueETS = m_BaseMetaData_ETS.BN.BaseMetaData.BaseData.SyncTimeStamp;
            showBaseMetaDataParameter(sParameterName, sParameterValueTool, sParameterValueETS);

            // An all-empty row separates the base data rows from the device and project rows.
            sParameterName = "";
            sParameterValueTool = "";
            sParameterValueETS = "";
            showBaseMetaDataParameter(sParameterName, sParameterValueTool, sParameterValueETS);

            sParameterName = LkUiStrings.sTableSyncInfoDeviceNameText_Val;
            sParameterValueTool = _Server.m_SyncBaseMetaData.BN.BaseMetaData.MetaData.Device.Name;
            sParameterValueETS = m_BaseMetaData_ETS.BN.BaseMetaData.MetaData.Device.Name;
            showBaseMetaDataParameter(sParameterName, sParameterValueTool, sParameterValueETS);

            sParameterName = LkUiStrings.sTableSyncInfoDescriptionText_Val;
            sParameterValueTool = _Server.m_SyncBaseMetaData.BN.BaseMetaData.MetaData.Device.Description;
            sParameterValueETS = m_BaseMetaData_ETS.BN.BaseMetaData.MetaData.Device.Description;
            showBaseMetaDataParameter(sParameterName, sParameterValueTool, sParameterValueETS);

            sParameterName = LkUiStrings.sTableSyncInfoPhysAddrText_Val;
            sParameterValueTool = _Server.m_SyncBaseMetaData.BN.BaseMetaData.MetaData.Device.PhysAddress;
            sParameterValueETS = m_BaseMetaData_ETS.BN.BaseMetaData.MetaData.Device.PhysAddress;
            showBaseMetaDataParameter(sParameterName, sParameterValueTool, sParameterValueETS);

            sParameterName = LkUiStrings.sTableSyncInfoETSProjectText_Val;
            sParameterValueTool = _Server.m_SyncBaseMetaData.BN.BaseMetaData.MetaData.ETS.Database.ProjectName;
            sParameterValueETS = m_BaseMetaData_ETS.BN.BaseMetaData.MetaData.ETS.Database.ProjectName;
            showBaseMetaDataParameter(sParameterName, sParameterValueTool, sParameterValueETS);

            // A last row with the default star height absorbs the remaining space, so the Auto
            // rows above stay packed at the top.
            gridProperties.RowDefinitions.Add(new RowDefinition());
            Label label = new Label();
            gridProperties.Children.Add(label);

            _Log.Debug("Function '{0}.{1}(...)' Ende", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
        }

        
        /// <summary>
        /// Keeps Active and the sync button in step with the tree selection. With a selection,
        /// exactly that entry becomes Active and the grid is rebuilt; without one, everything is
        /// deactivated and the grid emptied.
        /// </summary>
        void TreeViewServers_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            _Log.Debug("Function '{0}.{1}(...)' Start", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
            TreeView item = sender as TreeView;
            // The selection becomes null when the tree is emptied or nothing is selected, and then
            // the else branch runs.
            if (item.SelectedItem != null)
            {
                buttonSynchronizeWithSelectedServer.IsEnabled = true;
                // All entries are cleared first, so at most one entry is Active and
                // GetActiveServerIndex finds the selected one.
                for (int i = 0; i < item.Items.Count; i++)
                {
                    var treeViewItem2 = item.Items[i] as TreeViewItem;
                    UdpServerListEntry _Entry = treeViewItem2.Tag as UdpServerListEntry;
                    _Entry.Active = false;
                }

                TreeViewItem _Item = item.SelectedItem as TreeViewItem;
                UdpServerListEntry _Server = _Item.Tag as UdpServerListEntry;
                // Active marks the server chosen for synchronization; the sync button works with
                // the selected item.
                _Server.Active = true;

                // The grid is rebuilt from scratch. Its rows follow the same order as in
                // UpdateBaseMetaDataGrid, but nothing is copied from the ETS side first, so
                // differing values stay visible.
                gridProperties.Children.Clear();
                gridProperties.RowDefinitions.Clear();
    
                // Fortsetzung des Anzeigebereiches nach UI-Update 0310
                String sCR = "";
                String sParameterName  = "";
                String sParameterValue = LkUiStrings.sTableSyncInfoHeaderToolText_Val;
                String sParameterValue2 = LkUiStrings.sTableSyncInfoHeaderETSText_Val;

                // Header row with the localized Tool and ETS captions above the two value columns.
                showBaseMetaDataParameter(sParameterName, sParameterValue, sParameterValue2);

                // Tool, Ausgabetext im Informationsfenster
                String sVersionTool = Convert.ToString(_Server.m_SyncBaseMetaData.BN.BaseMetaData.VersionMajor).ToUpper() + "." + 
                                  Convert.ToString(_Server.m_SyncBaseMetaData.BN.BaseMetaData.VersionMinor).ToUpper();
                sCR = "";
                sCR = GetManufacturerNameFromID(_Server.m_SyncBaseMetaData.BN.BaseMetaData.BaseData.KNXManufacturerID);
                
                // Application number and version are shown in uppercase hex, as in
                // UpdateBaseMetaDataGrid.
                String _sAppNR   = Convert.ToString(_Server.m_SyncBaseMetaData.BN.BaseMetaData.BaseData.KNXAppNumber, 16).ToUpper();
                String _sAppVer  = Convert.ToString(_Server.m_SyncBaseMetaData.BN.BaseMetaData.BaseData.KNXAppVersion, 16).ToUpper();

                // ETS, Ausgabetext im Informationsfenster
                String sVersionETS = Convert.ToString(this.m_BaseMetaData_ETS.BN.BaseMetaData.VersionMajor).ToUpper() + "." + 
                                   Convert.ToString(this.m_BaseMetaData_ETS.BN.BaseMetaData.VersionMinor).ToUpper();
                String sManufacturerETS = "";
                sManufacturerETS = GetManufacturerNameFromID(this.m_BaseMetaData_ETS.BN.BaseMetaData.BaseData.KNXManufacturerID);
                
                String sAppNR  = Convert.ToString(this.m_BaseMetaData_ETS.BN.BaseMetaData.BaseData.KNXAppNumber, 16).ToUpper();
                String sAppVer = Convert.ToString(this.m_BaseMetaData_ETS.BN.BaseMetaData.BaseData.KNXAppVersion, 16).ToUpper();

                // Basedaten
                sParameterName = LkUiStrings.sTableSyncInfoDataversionText_Val;
                sParameterValue = sVersionTool;
                sParameterValue2 = sVersionETS;
                showBaseMetaDataParameter(sParameterName, sParameterValue, sParameterValue2);

                sParameterName = LkUiStrings.sTableSyncInfoManufacturerText_Val;
                sParameterValue = sCR;
                sParameterValue2 = sManufacturerETS;
                showBaseMetaDataParameter(sParameterName, sParameterValue, sParameterValue2);
                
                sParameterName = LkUiStrings.sTableSyncInfoAppNrText_Val;
                sParameterValue = _sAppNR;
                sParameterValue2 = sAppNR;
                showBaseMetaDataParameter(sParameterName, sParameterValue, sParameterValue2);
                
                sParameterName = LkUiStrings.sTableSyncInfoAppVerText_Val;
                sParameterValue = _sAppVer;
                sParameterValue2 = sAppVer;
                showBaseMetaDataParameter(sParameterName, sParameterValue, sParameterValue2);

                sParameterName = LkUiStrings.sTableSyncInfoDeviceIDText_Val;
                sParameterValue = _Server.m_SyncBaseMetaData.BN.BaseMetaData.BaseData.UnaryDeviceID;
                sParameterValue2 = this.m_BaseMetaData_ETS.BN.BaseMetaData.BaseData.UnaryDeviceID;
                showBaseMetaDataParameter(sParameterName, sParameterValue, sParameterValue2);

                sParameterName = LkUiStrings.sTableSyncInfoSyncTimeText_Val;
                sParameterValue = _Server.m_SyncBaseMetaData.BN.BaseMetaData.BaseData.SyncTimeStamp;
                sParameterValue2 = this.m_BaseMetaData_ETS.BN.BaseMetaData.BaseData.SyncTimeStamp;
                showBaseMetaDataParameter(sParameterName, sParameterValue, sParameterValue2);

                // Empty spacer row between base data and device metadata.
                sParameterName = "";
                sParameterValue = "";
                sParameterValue2 = "";
                showBaseMetaDataParameter(sParameterName, sParameterValue, sParameterValue2);
                        
                sParameterName = LkUiStrings.sTableSyncInfoDeviceNameText_Val;
                sParameterValue = _Server.m_SyncBaseMetaData.BN.BaseMetaData.MetaData.Device.Name;
                sParameterValue2 = this.m_BaseMetaData_ETS.BN.BaseMetaData.MetaData.Device.Name;
                showBaseMetaDataParameter(sParameterName, sParameterValue, sParameterValue2);

                sParameterName = LkUiStrings.sTableSyncInfoDescriptionText_Val;
                sParameterValue = _Server.m_SyncBaseMetaData.BN.BaseMetaData.MetaData.Device.Description;
                sParameterValue2 = this.m_BaseMetaData_ETS.BN.BaseMetaData.MetaData.Device.Description;
                showBaseMetaDataParameter(sParameterName, sParameterValue, sParameterValue2);

                sParameterName = LkUiStrings.sTableSyncInfoPhysAddrText_Val;
                sParameterValue = _Server.m_SyncBaseMetaData.BN.BaseMetaData.MetaData.Device.PhysAddress;
                sParameterValue2 = this.m_BaseMetaData_ETS.BN.BaseMetaData.MetaData.Device.PhysAddress;
                showBaseMetaDataParameter(sParameterName, sParameterValue, sParameterValue2);

                sParameterName = LkUiStrings.sTableSyncInfoETSProjectText_Val;
                sParameterValue = _Server.m_SyncBaseMetaData.BN.BaseMetaData.MetaData.ETS.Database.ProjectName;
                sParameterValue2 = this.m_BaseMetaData_ETS.BN.BaseMetaData.MetaData.ETS.Database.ProjectName;
                showBaseMetaDataParameter(sParameterName, sParameterValue, sParameterValue2);

                // Closing star-height row so the Auto rows keep their size at the top.
                gridProperties.RowDefinitions.Add(new RowDefinition());
                Label label = new Label();
                gridProperties.Children.Add(label);
            }
            else
            { 
                // The sync button is disabled here and re-enabled by the next non-null selection.
                buttonSynchronizeWithSelectedServer.IsEnabled = false;
                for (int i = 0; i < item.Items.Count; i++)
                {
                    var tvi = item.Items[i] as TreeViewItem;
                    UdpServerListEntry _Entry = tvi.Tag as UdpServerListEntry;
                    _Entry.Active = false;
                }
                // Only the children are removed. Row definitions stay until the next rebuild
                // clears them.
                gridProperties.Children.Clear();
            }
            
            _Log.Debug("Function '{0}.{1}(...)' Ende", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
        }


        /// <summary>
        /// Looks up the manufacturer name by KNX manufacturer ID in the ETS root's manufacturer
        /// list, stopping at the first match. If nothing is found it logs an error and returns the
        /// ID in uppercase hex.
        /// </summary>
        private String GetManufacturerNameFromID(Int32 nMfID)
        {
            _Log.Debug("Function '{0}.{1}(...)' Start", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
            String sRet = "";
            // A linear search over the manufacturers. The first manufacturer with the same
            // KnxManufacturerId wins.
            foreach (Knx.Ets.Sdk.Product.Manufacturer mf in ((DomObject)m_ETS.m_device).Root.Manufacturers)
            {
                if (mf.KnxManufacturerId == nMfID)
                {
                    sRet = mf.Name;
                    break;
                }
            }
            // A found manufacturer with an empty name also lands here. For example, ID 131 gives
            // "83".
            if (sRet == "")
            {
                sRet = Convert.ToString(nMfID, 16).ToUpper();
                _Log.Error("Manufacturer {0} not found in ETS-Database", sRet);
            }
            _Log.Debug("Function '{0}.{1}(...)' Ende", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
            return sRet;
        }
 
 

        /// <summary>
        /// Shows or hides the shared StartWindow depending on its current visibility. On hide the
        /// progress resets to 0; on show it starts at 50.
        /// </summary>
        public void toggle_StartWindow()
        {
            _Log.Debug("Function '{0}.{1}(...)' Start", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
            StartWindow sw  = StartWindow.startWindow;
            // The static startWindow instance's visibility decides the direction. SetProgress runs
            // before the display call in both branches.
            if (sw.Visibility == Visibility.Visible)
            {
                StartWindow.SetProgress(0);
                StartWindow.EndDisplay();
            }
            else
            {
                StartWindow.SetProgress(50);
                StartWindow.BeginDisplay();
            }
            _Log.Debug("Function '{0}.{1}(...)' Ende", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
        }


        /// <summary>
        /// Event-Handler: Parameter-Einträge erstellen, ausgewählten Datensatz synchronisieren
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSynchronizeWithSelectedServer_Click(System.Object sender, System.Windows.RoutedEventArgs e)
        {
            _Log.Debug("Function '{0}.{1}(...)' Start", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);

            // button ausschalten damit kein zweiter Sync gestartet wird
            var _Cursor = this.Cursor;
            // The button stays disabled after the call returns. It is enabled again only by
            // TreeViewServers_SelectedItemChanged when a server is selected.
            this.buttonSynchronizeWithSelectedServer.IsEnabled = false;

            // Bildschirm-Cursor
            this.Cursor = Cursors.Wait;

            // Runs synchronously on the UI thread, so the wait cursor stays until synchronization
            // returns.
            m_SyncWindow.SynchronizeWithSelectedServer();
            this.Cursor = _Cursor;
            _Log.Debug("Function '{0}.{1}(...)' Ende", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
        }

        /// <summary>
        /// Resets the UI, refreshes the ETS-side record and lets SyncWindow search. A result of
        /// zero found servers is reported through the logger's message output.
        /// </summary>
        private void buttonLookForServers_Click(object sender, RoutedEventArgs e)
        {
            _Log.Debug("Function '{0}.{1}(...)' Start", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);

            // button ausschalten damit keine zweite Suche gestartet wird
            buttonLookForServers.IsEnabled = false;

            // Bildschirm-Cursor
            Cursor _Cursor = this.Cursor;
            // The previous cursor is saved so it can be restored after the search returns.
            this.Cursor = Cursors.Wait;

            // nLookForTools: Anzahl der in der Netzwerkumgebung auffindbaren Geräte
            Int32 nLookForTools = 0;
            // The progress bar and message box are reset before the search, so only this run's
            // progress and messages are shown.
            setProgressBar1Value(0);

            // am Bildschirm rechts die Informationen löschen
            clearMsg();

            // The grid, sync button and tree are emptied, so servers from an earlier search cannot
            // stay selected or Active.
            gridProperties.Children.Clear();
            buttonSynchronizeWithSelectedServer.IsEnabled = false;
            // AddServersToTreeView appends without clearing, so this clear is what prevents
            // duplicate entries across searches.
            TreeViewServers.Items.Clear();

            // Must run before the search: AddServersToTreeView compares each server's device ID
            // with this record to preselect the matching one.
            ReadBaseMetaDataFromETS();

            // nn: Ret/Status: Anzahl der gefundenen und angezeigten Devices
            nLookForTools = m_SyncWindow.LookForServers();

            // Zero means no server was found or shown, and the user gets the not-ready message.
            // The search button is not re-enabled in this method; setButtonLookForServersIsEnabled
            // is the public way to do that.
            if (nLookForTools == 0)
            {
               _Log.Info_Message("{0}: \r\n\r\n{1}", LkUiStrings.sTextServersucheCap_Val, LkUiStrings.sTextServerNotReady_Val);
            }
            // The cursor is restored and the progress reset. The debug message with the bar value
            // appears only when the debug window is on.
            this.Cursor = _Cursor;
            setProgressBar1Value(0);
            showMsg("Progressbar Value: " + this.progressBar1.Value);
            _Log.Debug("Function '{0}.{1}(...)' Ende", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
        }


        /// <summary>
        /// Event-Handler für den Hilfe-Button. Die Hilfe-Datei wird basierend auf der gewählten Sprache geöffnet.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonHelp_Click(Object sender, RoutedEventArgs e)
        {
           _Log.Debug("Function '{0}.{1}(...)' Start", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
            
            // The help file follows the same naming scheme as the language file: base name, "_",
            // LCID and ".chm" beside the assembly.
            String sFullPath = this.GetType().Assembly.Location;
            string hlpFile = System.IO.Path.GetDirectoryName(sFullPath) + "\\" + System.IO.Path.GetFileNameWithoutExtension(sFullPath);
            hlpFile = hlpFile + "_" + m_ETS.m_nETSPresentation_LCID.ToString() + ".chm";
            // If no help file exists for the ETS language, the default LCID from the .conf file is
            // tried.
            if (!File.Exists(hlpFile))
            {
                hlpFile = System.IO.Path.GetDirectoryName(sFullPath) + "\\" + System.IO.Path.GetFileNameWithoutExtension(sFullPath);
                hlpFile = hlpFile + "_" + m_sDefaultLCID + ".chm";
            }
            // If neither file exists, the click does nothing, with no message.
            if (System.IO.File.Exists(hlpFile))
            {
                // Process.Start with a file path opens it with the program registered for .chm
                // files.
                System.Diagnostics.Process.Start(hlpFile);
            }

            _Log.Debug("Function '{0}.{1}(...)' Ende", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
        }


        private void buttonCancel_Click(System.Object sender, System.Windows.RoutedEventArgs e)
        {
            _Log.Debug("Function '{0}.{1}(...)' Start", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
            
            // The caller of ShowDialog receives false, as with closing the window without OK.
            DialogResult = false;
            Close();
            
            _Log.Debug("Function '{0}.{1}(...)' Ende", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
        }


        private void buttonOk_Click(System.Object sender, System.Windows.RoutedEventArgs e)
        {
            _Log.Debug("Function '{0}.{1}(...)' Start", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
            
            // The caller of ShowDialog receives true.
            DialogResult = true;
            Close();
            
            _Log.Debug("Function '{0}.{1}(...)' Ende", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
        }


        /// <summary>
        /// Wired only in debug mode. It toggles the splash window for testing.
        /// </summary>
        private void buttonSplash_Click(System.Object sender, System.Windows.RoutedEventArgs e)
        {
            _Log.Debug("Function  Start", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
            toggle_StartWindow();
            _Log.Debug("Function '{0}.{1}(...)' Ende", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
        }

        private void buttonWriteCSV_Click(System.Object sender, System.Windows.RoutedEventArgs e)
        {
            _Log.Debug("Function  Start", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);

            // The CSV file sits beside the assembly with the .eta extension.
            String sCSVFile = System.IO.Path.ChangeExtension(this.GetType().Assembly.Location, ".eta");
            // The text before ';' is the encoding name. For "utf-8; Unicode (UTF-8)" that is
            // "utf-8".
            string sItem = (string)comboBoxEncodings.SelectedItem;
            string[] sItemsSplitted = sItem.Split(';');
            Sprachen spr = new Sprachen();
            // The exported values are the current LkUiStrings fields. After a successful language
            // load, these are the translated texts, not the compiled defaults.
            AddStringsToFile(spr);

            // The same .eta file is overwritten on every export.
            spr.WriteToCSV(sCSVFile, sItemsSplitted[0]);
            
            _Log.Debug("Function '{0}.{1}(...)' Ende", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
        }


        private void buttonReadCSV_Click(System.Object sender, System.Windows.RoutedEventArgs e)
        {
            _Log.Debug("Function  Start", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);

            // The encoding name is taken from the combo text before ';', as in
            // buttonWriteCSV_Click.
            string sItem = (string)comboBoxEncodings.SelectedItem;
            string[] sItemsSplitted = sItem.Split(';');
            
            String sCSVFile = System.IO.Path.ChangeExtension(this.GetType().Assembly.Location, ".eta");
            String sXMLFile = "";
            
            Sprachen spr = new Sprachen();
           
            // The column number is converted from the comboBoxCSVColumn selection, so that combo
            // must hold a value Convert.ToInt32 accepts.
            spr.ReadFromCSV(sCSVFile, Convert.ToInt32(comboBoxCSVColumn.SelectedItem), sItemsSplitted[0]);


            // The target XML path is chosen by the user. If the dialog is cancelled, the CSV is
            // read but nothing is written.
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            Nullable<bool> result = dlg.ShowDialog();
            // ShowDialog returns a nullable bool, so the comparison with true also covers null.
            if (result == true)
            {
                sXMLFile = dlg.FileName;
                spr.WriteToFile(sXMLFile);
            }

            _Log.Debug("Function '{0}.{1}(...)' Ende", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
        }


        private void buttonClear_Click(System.Object sender, System.Windows.RoutedEventArgs e)
        {
            _Log.Debug("Function '{0}.{1}(...)' Start", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
            TextBoxMsg.Clear();
            setProgressBar1Value(0);
            // Clearing also re-reads the ETS-side record, so the ETS column reflects parameters
            // written in the meantime.
            ReadBaseMetaDataFromETS();
            _Log.Debug("Function '{0}.{1}(...)' Ende", this.GetType().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
        }


        /// <summary>
        /// Can be called from any thread. The same pattern is used in setProgressBar1Value and
        /// showMsg.
        /// </summary>
        public void setButtonLookForServersIsEnabled(Boolean fState)
        {
            // Die folgende Statements fuehren bei der Anzeige, wenn sie von einem Thread ausserhalb der Anzeige ausgeführt werden,
            // im Debug-Modus bereits zu einer Abnormalität (Absturz, EIB-Gerät-Reset). Daher muss der gesamte Aufruf im
            // Thread des UI-Frame (der Anzeige) ausgeführt werden.
            // Wird ein Neuzeichnen der Statusleiste nicht benötigt, so sollte es möglichst im Anzeigethread selbst ausgelöst werden,
            // indem das Statement
            // Dispatcher.Invoke(...,
            // nicht in einem anderen Thread ausegeführt wird.
            
            if (!this.buttonLookForServers.Dispatcher.CheckAccess())
            {
                // Invoke blocks the calling thread until the UI thread has run this method again
                // with the same value. The re-entered call then takes the else branch.
                this.buttonLookForServers.Dispatcher.Invoke(
                    new Action<Boolean>(setButtonLookForServersIsEnabled), fState);
            }
            else this.buttonLookForServers.IsEnabled = fState;
        }


        /// <summary>
        /// Can be called from any thread. The value is set only on the UI thread, directly or
        /// through a synchronous Invoke that re-enters this method.
        /// </summary>
        public void setProgressBar1Value(Double value)
        {
            // Die folgende Statements fuehren bei der Anzeige, wenn sie von einem Thread ausserhalb der Anzeige ausgeführt werden,
            // im Debug-Modus bereits zu einer Abnormalität (Absturz, EIB-Gerät-Reset). Daher muss der gesamte Aufruf im
            // Thread des UI-Frame (der Anzeige) ausgeführt werden.
            // Wird ein Neuzeichnen der Statusleiste nicht benötigt, so sollte es möglichst im Anzeigethread selbst ausgelöst werden,
            // indem das Statement
            // Dispatcher.Invoke(...,
            // nicht in einem anderen Thread ausegeführt wird.
            
            if (!this.progressBar1.Dispatcher.CheckAccess())
            {
                // The caller waits until the bar has been updated, so progress values arrive in
                // call order.
                this.progressBar1.Dispatcher.Invoke(
                    new Action<Double>(setProgressBar1Value), value);
            }
            else this.progressBar1.Value = value;
        }


        /// <summary>
        /// Appends a message line to TextBoxMsg, but only when the debug window is enabled.
        /// Otherwise the call returns without touching any control.
        /// </summary>
        public void showMsg(String sMsg)
        {
            if (m_fShowDebugWindow)
            {
                // Die folgende Statements fuehren bei der Anzeige, wenn sie von einem Thread ausserhalb der Anzeige ausgeführt werden,
                // im Debug-Modus bereits zu einer Abnormalität (Absturz, EIB-Gerät-Reset). Daher muss der gesamte Aufruf im
                // Thread des UI-Frame (der Anzeige) ausgeführt werden.
                // Wird ein Neuzeichnen der Statusleiste nicht benötigt, so sollte es möglichst im Anzeigethread selbst ausgelöst werden,
                // indem das Statement
                // Dispatcher.Invoke(...,
                // nicht in einem anderen Thread ausegeführt wird.

                if (!this.TextBoxMsg.Dispatcher.CheckAccess())
                {
                    this.TextBoxMsg.Dispatcher.Invoke(
                        new Action<String>(showMsg), sMsg);
                }
                else
                {
                    // Each message gets its own line: the text is appended and then a CRLF.
                    this.TextBoxMsg.Text += sMsg;
                    this.TextBoxMsg.Text += "\r\n";
                }
            }
        }

        /// <summary>
        /// Has no Dispatcher check, so it must be called on the UI thread, as
        /// buttonLookForServers_Click does.
        /// </summary>
        private void clearMsg()
        {
            this.TextBoxMsg.Clear();
        }
    }
}
