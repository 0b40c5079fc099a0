/*
 * Loads an XML settings file next to the executable when constructed, and answers typed lookups
 * from its add elements. The path is the base directory plus the app domain's friendly name plus
 * ".data", so "App.exe" is read from "App.exe.data". GetValue scans the cached nodes, converts the
 * first match to the requested type and throws when nothing matches. ETTAppConfig catches those
 * throws and substitutes its defaults.
 */
using System;
using System.Xml;


namespace ZALNOVIO.ALBEZO.Core.AppConfig
{
    public class ETTSettingsReader
    {
        #region Variables

        private const String EXTENTION = ".data";
        private const String XMLNODE = "/configuration/appSettings";
        private const String XMLTAG = "add";
        private const String XMLKEY = "key";
        private const String XMLVALUE = "value";

        /// <summary>
        /// Stays null when the file cannot be found or parsed; GetValue's loop then throws instead
        /// of returning a value.
        /// </summary>
        private XmlNodeList List = null;

        #endregion Variables

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ETTSettingsReader()
        {
            try
            {
                String strDirectory = AppDomain.CurrentDomain.BaseDirectory;
                String strFileName = AppDomain.CurrentDomain.FriendlyName;
                String strSearch = strDirectory + strFileName + EXTENTION;

                XmlDocument Doc = new XmlDocument();
                // With no resolver, the document does not fetch external entities or DTDs while
                // loading.
                Doc.XmlResolver = null;

                Doc.Load(strSearch);
                // The search below is limited to the "add" elements under appSettings when that
                // section exists.
                XmlNode resultsNode = Doc.SelectSingleNode(XMLNODE);
                // When there is no appSettings section, add elements anywhere in the document are
                // searched instead.
                List = resultsNode != null ? resultsNode.SelectNodes(XMLTAG) : Doc.GetElementsByTagName(XMLTAG);
            }
            catch
            {
                List = null;
            }
        }
        #endregion Constructor

        #region Methods

        /// <summary>
        /// GetValue by Key from File
        /// </summary>
        /// <param name="_Key">Key to search for</param>
        /// <param name="_Type">Config Data Type</param>
        /// <returns>Value</returns>
        /// 
        public Object GetValue(String _Key, Type _Type)
        {
            //
            // ---  SEARCH FOR KEY IN CONFIG FILE
            //
            foreach (XmlNode xmlNode in List)
            {
                // With duplicate keys, the first add element in document order wins. A matching
                // key requested as an unlisted type falls through and ends in the "not found"
                // exception.
                if (xmlNode.Attributes[XMLKEY].Value == _Key)
                {
                    // -- String
                    if (_Type == typeof(String))
                        return xmlNode.Attributes[XMLVALUE].Value;

                    // -- int
                    if (_Type == typeof(System.Int32))
                        return Convert.ToInt32(xmlNode.Attributes[XMLVALUE].Value);

                    // -- int
                    if (_Type == typeof(System.Int64))
                        return Convert.ToInt64(xmlNode.Attributes[XMLVALUE].Value);

                    // -- int
                    if (_Type == typeof(System.UInt32))
                        return Convert.ToUInt32(xmlNode.Attributes[XMLVALUE].Value);

                    // -- int
                    if (_Type == typeof(System.UInt64))
                        return Convert.ToUInt64(xmlNode.Attributes[XMLVALUE].Value);

                    // -- double
                    if (_Type == typeof(System.Double))
                        return Convert.ToDouble(xmlNode.Attributes[XMLVALUE].Value);

                    // -- dateTime
                    if (_Type == typeof(System.DateTime))
                        return Convert.ToDateTime(xmlNode.Attributes[XMLVALUE].Value);

                    // -- bool
                    if (_Type == typeof(System.Boolean))
                        return Convert.ToBoolean(xmlNode.Attributes[XMLVALUE].Value);

                    // -- char
                    if (_Type == typeof(System.Char))
                        return Convert.ToChar(xmlNode.Attributes[XMLVALUE].Value);
                }
            }
            //
            // ---  IF WE ARE HEARE, THERE WAS AN ERROR
            //            
            throw new Exception(String.Format("Key '{0}' not found", _Key));
        }

        #endregion Methods
    }
}
