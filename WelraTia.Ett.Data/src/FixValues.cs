/*
 * Gathers project-wide constants in one static class. These cover gateway access settings, file
 * dialog filters, project size limits, keys for localised text resources, element names for the
 * XML project file, ports and version numbers for synchronisation, paths and tags for the
 * gateway's configuration files, and default network and serialization names. Nothing is computed;
 * every member is a const string or int.
 */
using System;

namespace WelraTia.Ett.Data
{
    /// <summary>
    /// C# copies const values into every assembly that uses them, so after changing a value here,
    /// any assembly that references it must be rebuilt to see the new value.
    /// </summary>
    public static class FixValues
    {
        // Major version of DmxGate 4
        public const int GATEWAY_VERSION_MAJOR = 10;

        #region HTTP Communicator Values
        public const String GATEWAY_HTTP_COMMUNICATOR_USER = "<HTTP_USER>";
        public const String GATEWAY_HTTP_COMMUNICATOR_PASSWORD = "<HTTP_PASSWORD>";
        /// <summary>
        /// The path ends with a query parameter name and "=", so whatever a caller appends becomes
        /// that parameter's value.
        /// </summary>
        public const String GATEWAY_HTTP_COMMUNICATOR_PROCESSOR = "/remote/gateway.php?data=";
        #endregion

        #region FTP Communication Values
        public const String GATEWAY_FTP_COMMUNICATOR_USER = "<FTP_USER>";
        public const String GATEWAY_FTP_COMMUNICATOR_PASSWORD = "<FTP_PASSWORD>";
        #endregion

        // File-Dialog-Filters
        public const String FILTER_PROJ = "DMX-Gate4 (*.dmxgw3)|*.dmxgw3";
        /// <summary>
        /// Each filter is one "description|pattern" pair, the format a file dialog's Filter
        /// property expects. Joining two with "|", as in FILTER_XML + "|" + FILTER_CSV, offers both
        /// choices in one dialog.
        /// </summary>
        public const String FILTER_XML = "XML (*.xml)|*.xml";
        public const String FILTER_CSV = "CSV (*.csv)|*.csv";

        // Project Restrictions
        public const int MAX_DMX_CHANNELS = 512;
        /// <summary>
        /// These are the project size limits. MAX_DMX_CHANNELS (512) is also the value
        /// ProjectData.ClearProjectData gives SendingChannelQuantitiy.
        /// </summary>
        public const int MAX_KNX_OBJECTS = 1024;
        public const int MAX_KNX_CONNECTIONS = 2000;
        public const int MAX_DMX_MASTER_CONNECTIONS = 200;
        public const int KNX_OBJECT_MASTER_OFFSET = 2100;

        #region VIA TPEV CODES
        // NOTIFYCATION BOX
        public const String NOT_SAVED_NOTIFICATION = "NOT_SAVED_NOTIFICATION";
        /// <summary>
        /// Strings in this region are lookup keys for text resources, not the text shown to the
        /// user. For most of them the value is spelled the same as the constant name.
        /// </summary>
        public const String INIT_PROBLEM = "INIT_PROBLEM";
        public const String DPT_NOT_KNOWN = "DPT_NOT_KNOWN";
        public const String PLEASE_SELECT = "PLEASE_SELECT";
        public const String WRONG_FILE_FORMAT_NOTIFICATION = "WRONG_FILE_FORMAT_NOTIFICATION";
        /// <summary>
        /// Region and namespace names come in pairs, such as REGION_NAME_NOTIFY with
        /// NAMESPACE_NOTIFY and REGION_NAME_PRINTER with NAMESPACE_PRINTER. A text lookup needs
        /// both values of a pair.
        /// </summary>
        public const String REGION_NAME_NOTIFY = "NotificationRegion";
        public const String NAMESPACE_NOTIFY = "NotificationText";
        public const String PAGE = "Page";
        public const String REGION_NAME_PRINTER = "PrinterRegion";
        public const String NAMESPACE_PRINTER = "PrinterText";

        #region XML TAGS

        // Element and attribute names in the project file
        public const String START_CHANNEL = "START_CHANNEL";
        /// <summary>
        /// Per the comment above, these are names written into and read from the project file.
        /// Changing one means files that use the old name are no longer matched.
        /// </summary>
        public const String CHANNEL_QUANTITY = "CHANNEL_QUANTITY";
        public const String DMX_GROUPS = "DMX_GROUPS";
        public const String DIMMING = "DIMMING";

        /// <summary>
        /// These element and attribute names are kept exactly as spelled, including the German
        /// ones, because the project file uses these strings.
        /// </summary>
        public const String DOWN = "DOWN";
        public const String UP = "UP";
        public const String SCHALTEN = "SCHALTEN";
        public const String WERT_0 = "WERT_0";
        public const String WERT_1 = "WERT_1";
        public const String VALUE = "VALUE";
        public const String MIN = "MIN";
        public const String MAX = "MAX";
        public const String INITIAL_VALUE = "INITIAL_VALUE";
        public const String TRANSMITTING_ADDRESS = "TRANSMITTING_ADDRESS";
        public const String PRIORITY = "PRIORITY";
        public const String LENGTH = "LENGTH";
        public const String DATA_TYPE = "DATA_TYPE";

        // Project file tags
        public const String DMX_GROUP = "DMX_GROUP";
        /// <summary>
        /// Tag names for the group, master channel and single channel nodes, matching the
        /// DmxGroupData, MasterChannel and DmxChannelData levels of the DMX data.
        /// </summary>
        public const String MASTER_CHANNEL = "MASTER_CHANNEL";
        public const String DMX_CHANNEL = "DMX_CHANNEL";

        // Subnodes of these nodes

        public const String PROJECT_SETTINGS = "PROJECT_SETTINGS";

        /// <summary>
        /// Child node names under the project settings and KNX nodes of the project file.
        /// </summary>
        public const String GATEWAY_MODE = "GATEWAY_MODE";

        public const String PHYS_ADDRESS = "PHYS_ADDRESS";

        public const String IP_ADDRESS = "IP_ADDRESS";

        public const String FLAGS = "FLAGS";

        public const String KNX_OBJECTS = "KNX_OBJECTS";

        public const String KNX_GR_ADDR = "KNX_GR_ADDR";

        public const String DMX_GATE_4 = "DMX_GATE_4";

        #endregion
        #endregion

        #region XML-Synchronization

        // Client connects to PC via UDP port
        public const int CLIENT_PORT_UDP = 43436;

        // PC opens server on UDP port
        public const int SERVER_PORT_UDP = 43435;

        // While synchronisation PC opens server on TCP port
        public const int SERVER_PORT_TCP = 43437;

        // Current XML synchronisation data versions
        public const int SYNC_DATA_MAJ_VERSION = 1;
        /// <summary>
        /// Together with SYNC_DATA_MAJ_VERSION, this forms the major.minor version of the
        /// synchronisation data, currently 1.0.
        /// </summary>
        public const int SYNC_DATA_MINOR_VERSION = 0;
        
        // NOTIFYCATION BOX
        public const string REGION_ETS_SYNC = "EtsSyncRegion";
        /// <summary>
        /// A region and namespace pair for synchronisation texts, used the same way as the
        /// notification pair above.
        /// </summary>
        public const string NAMESPACE_ETS_SYNC = "EtsSyncText";

        // Synchonisation status messages
        public const string WAITING_FOR_CONNECTION = "Waiting_for_connection.";
        /// <summary>
        /// Unlike most keys here, these values differ from their constant names: they are mixed
        /// case and end in a period, so resources must be keyed by the value, not the name.
        /// </summary>
        public const string INCOMING_MSG_UDP = "Incoming_message_on_UDP.";
        public const string INCOMING_MSG_TCP = "Incoming_message_on_TCP.";
        public const string PROCESSING_INC_MSG = "Processing_incoming_message.";
        public const string PROCESS_FINISHED = "Process_finished._All_data_synchronised.";
        /// <summary>
        /// PROCESS_CANCELED and WAITING_FOR_ETS, by contrast, use their own constant name as the
        /// value.
        /// </summary>
        public const string PROCESS_CANCELED = "PROCESS_CANCELED";
        public const string GATHER_PROJ_DATA = "Gathering_project_data.";
        public const string CLOSING_CONNECTION = "Closing_connection.";
        public const string CONNECTION_CLOSED = "Connection_closed.";
        public const string CONNECTION_FAILURE = "Connection_failure.";
        public const string WAITING_FOR_ETS = "WAITING_FOR_ETS";

        /// <summary>
        /// Caption and text keys come in pairs, and the _DL variants form a second pair.
        /// </summary>
        public const string CHECK_YOUR_PROJECT_CAPTION = "CHECK_YOUR_PROJECT_CAPTION";
        public const string CHECK_YOUR_PROJECT = "CHECK_YOUR_PROJECT";
        public const string CHECK_YOUR_PROJECT_CAPTION_DL = "CHECK_YOUR_PROJECT_CAPTION_DL";
        public const string CHECK_YOUR_PROJECT_DL = "CHECK_YOUR_PROJECT_DL";
        #endregion

        #region Import Window

        /// <summary>
        /// Keys for the import window texts. The MAIN, MID, SUB and FREE entries follow the
        /// MAINGROUP to FREEGROUP names further down.
        /// </summary>
        public const String REGION_ETS_IMPORT = "REGION_ETS_IMPORT";
        public const String IMPORT_INFO_CAPTION = "IMPORT_INFO_CAPTION";
        public const String IMPORT_INFO_TEXT = "IMPORT_INFO_TEXT";
        public const String IMPORT_INFO_MAIN = "IMPORT_INFO_MAIN";
        public const String IMPORT_INFO_MID = "IMPORT_INFO_MID";
        public const String IMPORT_INFO_SUB = "IMPORT_INFO_SUB";
        public const String IMPORT_INFO_FREE = "IMPORT_INFO_FREE";

        #endregion

        #region File actions in HMI_Presenter

        /// <summary>
        /// Keys for file actions and for the list of recently opened projects.
        /// </summary>
        public const String REGION_BUTTON_VIEW_PRESENTER = "REGION_BUTTON_VIEW_PRESENTER";
        public const String FILE_NOT_FOUND = "FILE_NOT_FOUND";
        public const String READ_FILE_FAIL = "READ_FILE_FAIL";
        public const String LAST_OPEN_PROJECTS = "LAST_OPEN_PROJECTS";

        #region Save Warning

        /// <summary>
        /// A text and caption pair for the prompt to save.
        /// </summary>
        public const String SAVE_NOW_TEXT = "SAVE_NOW_TEXT";
        public const String SAVE_NOW_CAPTION = "SAVE_NOW_CAPTION";

        #endregion

        #endregion

        #region FormGUI_Presenter

        /// <summary>
        /// Region key and a load failure message key.
        /// </summary>
        public const String REGION_FORM_GUI_PRESENTER = "REGION_FORM_GUI_PRESENTER";
        public const String PROJECT_LOAD_FAIL = "PROJECT_LOAD_FAIL";

        #endregion

        #region XML documentation import

        /// <summary>
        /// Keys for help documents. ETS4_SYNC is the one whose value differs from its constant
        /// name.
        /// </summary>
        public const String REGION_HELP_FILES = "REGION_HELP_FILES";
        public const String ETS3_IMPORT = "ETS3_IMPORT";
        public const String ETS3_EXPORT = "ETS3_EXPORT";
        public const String ETS4_IMPORT = "ETS4_IMPORT";
        public const String ETS4_EXPORT = "ETS4_EXPORT";
        public const String ETS4_SYNC = "ETS4_SYNCRONISATION";

        public const String DMX_GATE_4_DOCUMENTATION = "DMX_GATE_4_DOCUMENTATION";
        /// <summary>
        /// A plain file name with no folder, next to the documentation key above.
        /// </summary>
        public const String DMX_GATE_4_DOCUMENTATION_DEFAULT_FILE = "deutsch.pdf";
        #endregion

        #region Main Window

        /// <summary>
        /// Region key only; this region has no other constants.
        /// </summary>
        public const String REGION_MAIN_WINDOW = "REGION_MAIN_WINDOW";

        #endregion

        #region Limits Window

        // Dmx & Knx elements
        public const String LIMITS = "LIMITS";
        /// <summary>
        /// Element names for limit data. They correspond to LimitsData, including its output and
        /// input objects.
        /// </summary>
        public const String LIMITS_GROUP = "LIMITS_GROUP";
        public const String LIMITS_ITEM = "LIMITS_ITEM";
        public const String LIMITS_OUT_OBJECT = "LIMITS_OUT_OBJECT";
        public const String LIMITS_IN_OBJECT = "LIMITS_IN_OBJECT";
        public const String LIMITS_GUIDELINE_OBJECT = "LIMITS_GUIDELINE_OBJECT";
        public const String LIMITS_TEACH_IN_OBJ = "LIMITS_TEACH_IN_OBJ";

        // ets text resources
        public const String FOUR_LIMITS = "FOUR_LIMITS";
        /// <summary>
        /// A caption and text pair for deleting all limits, plus a key for the four-limits text.
        /// </summary>
        public const String DELETE_ALL_LIMITS = "DELETE_ALL_LIMITS";
        public const String DELETE_ALL_LIMITS_CAPTION = "DELETE_ALL_LIMITS_CAPTION";

        #endregion

        #region XPort settings

        /// <summary>
        /// Constants starting with "/" are absolute paths. FTP_MAIL_TEMPLATE_FILE and
        /// FTP_XPORT_CONFIG_File are bare file names without a folder.
        /// </summary>
        public const String FTP_MAIL_PATH = "/XPortProEMailData.txt";
        public const String FTP_MAIL_TEMPLATE_FILE = "XportEmailDataTemplate.txt";
        /// <summary>
        /// Placeholder text written in place of an empty entry.
        /// </summary>
        public const String EMPTY_TAG = "<empty>";

        public const String FTP_PROJ_FILE_PATH = "/ProjectFile.proj";

        public const String FTP_XPORT_CONFIG_PATH = "/xport_pro.xcr";
        /// <summary>
        /// The remote config path and a separate local interface file name, both with the .xcr
        /// extension.
        /// </summary>
        public const String FTP_XPORT_CONFIG_File = "xport_pro_interface.xcr";

        // through ets-resources
        public const String GATEWAY_NOT_READABLE = "GATEWAY_NOT_READABLE";
        /// <summary>
        /// Message and caption keys come in pairs for the unreadable-gateway, IP and subnet mask
        /// errors.
        /// </summary>
        public const String GATEWAY_NOT_READABLE_CAPTION = "GATEWAY_NOT_READABLE_CAPTION";
        public const String NOT_VALID_IP = "NOT_VALID_IP";
        public const String NOT_VALID_IP_CAPTION = "NOT_VALID_IP_CAPTION";
        public const String NOT_VALID_MASK = "NOT_VALID_MASK";
        public const String NOT_VALID_MASK_CAPTION = "NOT_VALID_MASK_CAPTION";

        // xcr tags
        public const String XCR_INTERFACE = "interface";
        /// <summary>
        /// Tag names inside the .xcr configuration are lowercase, and "ip address" contains a
        /// space, so they must be matched exactly as written.
        /// </summary>
        public const String XCR_IP_ADDRESS = "ip address";
        public const String XCR_IP_BOOTP = "bootp";
        public const String XCR_IP_DHCP = "dhcp";
        public const String XCR_NAME = "name";
        public const String XCR_HOSTNAME = "hostname";
        public const String XCR_ENABLE = "enable";
        public const String XCR_DISABLE = "disable";
        public const String XCR_EMPTY = "&#60;None&#62;";
        
        #endregion

        // Binding of KNX and DMX channels
        public const string REGION_KNX_ADDRESS_SEL = "REGION_KNX_ADDRESS_SEL";
        /// <summary>
        /// Keys for the dialog that binds KNX addresses to DMX channels.
        /// </summary>
        public const string KNX_ADDRESS = "KNX_ADDRESS";
        public const string BOUNDED_DMX_CHANNELS = "BOUNDED_DMX_CHANNELS";

        // Stringttyps (function block in project data)
        public const string MAINGROUP = "MainGroup";
        /// <summary>
        /// The group name values differ in case from their constant names, and VALUEX and SWITCH
        /// hold German words. RED through MASTER are spelled like the DmxChannelType members Red to
        /// Master; Extern has no matching string here.
        /// </summary>
        public const string MIDGROUP = "MidGroup";
        public const string SUBGROUP = "SubGroup";
        public const string FREEGROUP = "FreeGroup";
        public const string CHANNEL_TYPE = "ChannelType";
        public const string DIM = "Dimmer";
        public const string VALUEX = "Wert";
        public const string NONE = "None";
        public const string SWITCH = "Schalter";
        public const string RED = "Red";
        public const string GREEN = "Green";
        public const string BLUE = "Blue";
        public const string WHITE = "White";
        public const string DIRECT = "Direct";
        public const string MASTER = "Master";

        #region Default values

        // Network defaults in XML project file
        public const String DEFAULT_IPADDR = "192.168.200.123";
        public const String DEFAULT_IPMASK = "255.255.255.0";
        public const String DEFAULT_GATEWAY = "192.168.200.1";

        #endregion

        // Item refs for serialization
        public const String DMX_CHANNELS = "DmxChannels";
        /// <summary>
        /// Names used for serialized items. DMX_DELAY has the same value as the "DmxDelay" key that
        /// ProjectData writes literally.
        /// </summary>
        public const String DMX_DELAY = "DmxDelay";
        public const String TIME_BASE = "TimeBase";
    }
}
