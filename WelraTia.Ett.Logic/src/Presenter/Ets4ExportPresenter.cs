/*
 * Exports the project's KNX group address structure as a CSV file when the mode is
 * ImportExportMode.Ets3, and as an XML group address export otherwise. The mode passed to Init
 * picks the format. The view asks PrepareSaveFileDialog for the matching file filter, then calls
 * ExportFile, which reads the chosen path and branches to ExportCsvFile or ExportXmlFile. The CSV
 * path flattens the three-layer range tree into rows under a header row. The XML path builds
 * nested GroupRange elements with GroupAddress children, following the group address mode held by
 * MainLogic. Failures in either export are logged with their stack trace and are not passed on to
 * the caller.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Collections.Generic;
using FileHelpers;
using WelraTia.Ett.Common;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Logic.GuiInterfaces;
using ZALNOVIO.ALBEZO.Core.Logging;
using WelraTia.Ett.Data.General;

namespace WelraTia.Ett.Logic.Presenter
{
    public class Ets4ExportPresenter
    {
        #region Const

        /// <summary>
        /// XML namespace, written as the xmlns attribute of the root element.
        /// </summary>
        private const string NAME_SPACE = "http://knx.org/xml/ga-export/01";
        private const string GROUP_RANGE = "GroupRange";
        private const string GROUP_ADDRESS = "GroupAddress";
        private const string NAME = "Name";
        private const string ADDRESS = "Address";
        private const string BLANC = " ";
        private const string GROUP_ADDRESS_EXPORT = "GroupAddress-Export";
        private const string XML_NS = "xmlns";
        private const string RANGE_START = "RangeStart";
        private const string RANGE_END = "RangeEnd";
        /// <summary>
        /// The header texts carry their own double quotes because the CSV fields are quoted by
        /// hand, in the same way ReplEmtyString quotes the data.
        /// </summary>
        private const string HEADLINE_MAIN = "\"Main\"";
        private const string HEADLINE_MIDDLE = "\"Middle\"";
        private const string HEADLINE_SUB = "\"Sub\"";
        private const string HEADLINE_ADDRESS = "\"Address\"";

        #endregion

        #region Members

        private IEts4Export m_View;
        private MainLogic m_MainLogic;
        private DataConnector m_DCon;
        /// <summary>
        /// Set by Init. Until Init runs, it keeps the enum's default value, and that value then
        /// decides both the filter and the export format.
        /// </summary>
        private ImportExportMode m_IEMode;

        private ETTLog m_Log;
        #endregion

        #region Ctor

        public Ets4ExportPresenter(IEts4Export view)
        {
            m_View = view;

            m_MainLogic = MainLogic.GetInstance as MainLogic;
            m_MainLogic.RegisterObject(this);
            m_DCon = DataConnector.GetInstance();
            m_Log = ETTLog.Instance;
        }

        #endregion

        #region View Func

        public void PrepareSaveFileDialog()
        {
            if (m_IEMode == ImportExportMode.Ets3)
            {
                // The filters use the file dialog format of a description and a pattern separated
                // by a pipe.
                m_View.FileFilter = "CSV (*.csv)|*.csv";
            }
            else
            {
                m_View.FileFilter = "XML (*.xml)|*.xml";
            }
        }

        public void ExportFile()
        {
            string filePath = m_View.FilePathTextBox;

            if (m_IEMode == ImportExportMode.Ets3)
            {
                this.ExportCsvFile(filePath);
            }
            else
            {
                this.ExportXmlFile(filePath);
            }
        }

        /// <summary>
        /// Writes DataSetCsvTab records with FileHelpers in ISO-8859-15. The header row from
        /// FillInHeadLine comes first, followed by all range and address rows.
        /// </summary>
        private void ExportCsvFile(string filePath)
        {
            try
            {
                FileHelperEngine engineTab = new FileHelperEngine(typeof(DataSetCsvTab));
                engineTab.Encoding = Encoding.GetEncoding("iso-8859-15");
                engineTab.Options.IgnoreEmptyLines = true;
                List<DataSetCsvTab> writeList = new List<DataSetCsvTab>();

                this.FillInHeadLine(writeList);
                this.FillWriteList(writeList);

                DataSetCsvTab[] records = writeList.ToArray();
                engineTab.WriteFile(filePath, records);
            }
            catch (Exception ex)
            {
                // Any failure, such as an unwritable path, is only logged, and the caller gets no
                // indication of it.
                m_Log.WriteLine(ETTLogLevel.Error, @"CSV Export fehlgeschlagen: " + ex.StackTrace);
            }
        }

        public void HelpfileFromProfile()
        {

            if (m_IEMode == ImportExportMode.Ets3)
            {
                this.HelpfileFromProfile("ETS3_EXPORT");
            }
            else
            {
                this.HelpfileFromProfile("ETS4_EXPORT");
            }
        }

        /// <summary>
        /// Looks up the help file's path through the translation table under the given key. If the
        /// file exists, it is opened with its associated program; otherwise a translated not-found
        /// message is shown. Exceptions are logged at Info level and reported through a separate
        /// notification.
        /// </summary>
        private void HelpfileFromProfile(string filename)
        {
            try
            {
                string url = NotifyHelper.Translate("REGION_HELP_FILES", "REGION_HELP_FILES", filename);

                if (System.IO.File.Exists(url))
                {
                    System.Diagnostics.Process.Start(url);
                }
                else
                {
                    m_View.ShowNotification(NotifyHelper.Translate("REGION_HELP_FILES", "REGION_HELP_FILES", "FILE_NOT_FOUND"));
                }
            }
            catch (Exception ex)
            {
                m_Log.WriteLine(ETTLogLevel.Info, "Could not read Helpfile: " + ex.StackTrace);
                m_View.ShowNotification(NotifyHelper.Translate("REGION_HELP_FILES", "REGION_HELP_FILES", "READ_FILE_FAIL"));
            }
        }

        private void FillInHeadLine(List<DataSetCsvTab> writeList)
        {
            DataSetCsvTab line = new DataSetCsvTab();
            line.Main = HEADLINE_MAIN;
            line.Middle = HEADLINE_MIDDLE;
            line.Sub = HEADLINE_SUB;
            line.Address = HEADLINE_ADDRESS;
            writeList.Add(line);
        }

        /// <summary>
        /// Flattens KnxRanges3LayerList depth-first. It adds one row per main range, one per middle
        /// range below it, and one per address in that middle range. Each row fills only its own
        /// column plus the address, with blanks elsewhere. For example, a main range with one
        /// middle range holding two addresses yields four rows in that order.
        /// </summary>
        private void FillWriteList(List<DataSetCsvTab> writeList)
        {
            foreach (KeyValuePair<ushort, KnxRangeData> range in m_DCon.GetDataRoot().KnxDataRoot.KnxRanges3LayerList)
            {
                DataSetCsvTab line = new DataSetCsvTab();

                line.Main = this.ReplEmtyString(range.Value.Name);
                line.Middle = BLANC;
                line.Sub = BLANC;
                line.Address = this.ReplEmtyString(AddressCalc.AdressMainAsStringTrippleNoBrack(range.Key));
                writeList.Add(line);

                foreach (KeyValuePair<ushort, KnxRangeData> range2 in range.Value.Childelements)
                {
                    DataSetCsvTab line2 = new DataSetCsvTab();

                    line2.Main = BLANC;
                    line2.Middle = this.ReplEmtyString(range2.Value.Name);
                    line2.Sub = BLANC;
                    line2.Address = this.ReplEmtyString(AddressCalc.AdressMidAsStringTrippleNoBrack(range2.Key));
                    writeList.Add(line2);

                    // false is passed here whatever the group address mode, unlike in
                    // BuildXmlAddressesDouble.
                    foreach (KeyValuePair<ushort, KnxAddressData> adress in m_DCon.GetAdressListFromRange(range2.Value, false))
                    {
                        DataSetCsvTab line3 = new DataSetCsvTab();

                        line3.Main = BLANC;
                        line3.Middle = BLANC;
                        line3.Sub = this.ReplEmtyString(adress.Value.Name);
                        line3.Address = this.ReplEmtyString(AddressCalc.AdressAsStringTrippleNoBrack(adress.Key));
                        writeList.Add(line3);
                    }
                }
            }
        }

        /// <summary>
        /// Wraps the text in double quotes, so Light becomes "Light", and an empty string becomes
        /// the quoted placeholder NotNamed. A null input is not treated as empty and yields a pair
        /// of empty quotes.
        /// </summary>
        private string ReplEmtyString(string input)
        {
            if (input == string.Empty)
            {
                return "\"NotNamed\"";
            }
            else
            {
                return string.Format("\"{0}\"", input);
            }
        }

        /// <summary>
        /// The whole document is built in memory before the file is opened, so a failure while
        /// building writes no file. The result is then saved indented in UTF-8.
        /// </summary>
        private void ExportXmlFile(string filePath)
        {
            try
            {
                XmlDocument dom = new XmlDocument();
                // The root is created without a namespace URI; the namespace appears only through
                // the explicit xmlns attribute added below.
                XmlElement root = dom.CreateElement(GROUP_ADDRESS_EXPORT);
                dom.AppendChild(root);

                string uri = NAME_SPACE;
                XmlAttribute attr = dom.CreateAttribute(XML_NS);
                attr.Value = uri;
                root.Attributes.Append(attr);

                this.ProcessFreeLayer(dom);

                dom.PreserveWhitespace = true;
                XmlTextWriter w = new XmlTextWriter(filePath, Encoding.UTF8);
                w.Formatting = Formatting.Indented;
                dom.Save(w);
                w.Flush();
                w.Close();
            }
            catch (Exception ex)
            {
                m_Log.WriteLine(ETTLogLevel.Error, @"XML Export fehlgeschlagen: " + ex.StackTrace);
            }
        }

        internal void Init(ImportExportMode importExportMode)
        {
            this.m_IEMode = importExportMode;
        }

        #endregion

        #region internal

        /// <summary>
        /// Serves every mode. DoubleLayer and TrippleLayer both read KnxRanges3LayerList, and
        /// FreeLayer reads KnxRangesFreeLayerList.
        /// </summary>
        private void ProcessFreeLayer(XmlDocument dom)
        {
            DataRoot data = m_DCon.GetDataRoot();
            SortedList<ushort, KnxRangeData> projectRanges = null;
            // If the mode matches none of the cases, projectRanges stays null and the foreach
            // below throws, which ExportXmlFile catches and logs.
            switch (m_MainLogic.GrpAddrMode)
            {
                case GroupAddressMode.DoubleLayer:
                    projectRanges = data.KnxDataRoot.KnxRanges3LayerList;

                    break;
                case GroupAddressMode.TrippleLayer:
                    projectRanges = data.KnxDataRoot.KnxRanges3LayerList;

                    break;
                case GroupAddressMode.FreeLayer:
                    projectRanges = data.KnxDataRoot.KnxRangesFreeLayerList;
                    break;
            }

            foreach (KeyValuePair<ushort, KnxRangeData> range in projectRanges)
            {
                this.BuildXmlRangeFree(dom, range, null);
            }
        }

        private void ProcessTrippleLayer(XmlDocument dom)
        {

        }

        private void ProcessDoubleLayer(ref XmlDocument dom)
        {
            DataRoot data = m_DCon.GetDataRoot();
            SortedList<ushort, KnxRangeData> projectRanges = data.KnxDataRoot.KnxRanges3LayerList;

            foreach (KeyValuePair<ushort, KnxRangeData> range in projectRanges)
            {
                this.BuildXmlRange(range, ref dom, null);
            }
        }
        /// <summary>
        /// Adds the range's element under parentNode, or under the root when parentNode is null. It
        /// then recurses into the child ranges, except in DoubleLayer mode, so the XML nesting
        /// mirrors the range tree.
        /// </summary>
        private void BuildXmlRangeFree(XmlDocument dom, KeyValuePair<ushort, KnxRangeData> range, XmlNode parentNode)
        {
            XmlNode rangeNode = BuildXmlRange(range, ref dom, parentNode);
            if (m_MainLogic.GrpAddrMode != GroupAddressMode.DoubleLayer)
            {
                foreach (KeyValuePair<ushort, KnxRangeData> child in range.Value.Childelements)
                {
                    BuildXmlRangeFree(dom, child, rangeNode);
                }
            }
        }

        /// <summary>
        /// Creates one GroupRange element with Name, RangeStart and RangeEnd, attaches it to the
        /// parent or the document root, and fills in its addresses. It returns the new element so
        /// that child ranges can be nested under it.
        /// </summary>
        private XmlNode BuildXmlRange(KeyValuePair<ushort, KnxRangeData> range, ref XmlDocument dom, XmlNode parent)
        {
            XmlElement xmlRoot = dom.DocumentElement;
            XmlNode xmlNode = dom.CreateElement(GROUP_RANGE);
            XmlAttribute nameAttr = dom.CreateAttribute(NAME);
            if (range.Value.Name == string.Empty)
            {
                // An empty name is written as a single space.
                nameAttr.Value = " ";
            }
            else
            {
                nameAttr.Value = range.Value.Name;
            }
            xmlNode.Attributes.Append(nameAttr);

            XmlAttribute startAttr = dom.CreateAttribute(RANGE_START);
            // A range keyed at 0 reports RangeStart 1, while RangeEnd is still computed from 0.
            // Key 0 with size 2048 gives 1 to 2047, and key 2048 with size 2048 gives 2048 to
            // 4095.
            if (range.Key == 0)
            {
                startAttr.Value = "1";
            }
            else
            {
                startAttr.Value = range.Key.ToString();
            }
            xmlNode.Attributes.Append(startAttr);

            XmlAttribute endAttr = dom.CreateAttribute(RANGE_END);
            endAttr.Value = (range.Key + range.Value.Size - 1).ToString();
            xmlNode.Attributes.Append(endAttr);

            // Appending attributes that are already on the node does not duplicate them, because
            // XmlAttributeCollection removes an attribute of the same name before adding it at the
            // end.
            xmlNode.Attributes.Append(nameAttr);
            xmlNode.Attributes.Append(startAttr);
            xmlNode.Attributes.Append(endAttr);

            if (parent == null)
            {
                xmlRoot.AppendChild(xmlNode);
            }
            else
            {
                parent.AppendChild(xmlNode);
            }

            this.BuildXmlAddressesDouble(xmlNode, range, ref dom);
            return xmlNode;
        }

        /// <summary>
        /// Adds one GroupAddress element per address of the range, writing an empty name as a
        /// single space. GetAdressListFromRange is given false in DoubleLayer mode and true
        /// otherwise.
        /// </summary>
        private void BuildXmlAddressesDouble(XmlNode xmlNode, KeyValuePair<ushort, KnxRangeData> range, ref XmlDocument dom)
        {

            SortedList<ushort, KnxAddressData> addresses;
            if (m_MainLogic.GrpAddrMode == GroupAddressMode.DoubleLayer)
            {
                addresses = m_DCon.GetAdressListFromRange(range.Value, false);
            }
            else
            {
                addresses = m_DCon.GetAdressListFromRange(range.Value, true);
            }


            foreach (KeyValuePair<ushort, KnxAddressData> curAdress in addresses)
            {
                XmlNode xmlAddressNode = dom.CreateElement(GROUP_ADDRESS);
                XmlAttribute nameAttr = dom.CreateAttribute(NAME);
                if (curAdress.Value.Name == string.Empty)
                {
                    nameAttr.Value = " ";
                }
                else
                {
                    nameAttr.Value = curAdress.Value.Name;
                }
                xmlAddressNode.Attributes.Append(nameAttr);

                XmlAttribute addrAttr = dom.CreateAttribute(ADDRESS);
                // The Address attribute follows the group address mode. TrippleLayer and
                // DoubleLayer use the matching AddressCalc formatting, and FreeLayer writes the
                // raw number, so key 100 is written as 100. Any other mode leaves the attribute
                // value empty.
                switch (m_MainLogic.GrpAddrMode)
                {
                    case GroupAddressMode.TrippleLayer:
                        addrAttr.Value = AddressCalc.AdressAsStringTrippleNoBrack(curAdress.Key);
                        break;
                    case GroupAddressMode.DoubleLayer:
                        addrAttr.Value = AddressCalc.AdressAsStringDoubleNoBrack(curAdress.Key);
                        break;
                    case GroupAddressMode.FreeLayer:
                        addrAttr.Value = curAdress.Key.ToString();
                        break;
                }
                xmlAddressNode.Attributes.Append(addrAttr);

                xmlAddressNode.Attributes.Append(nameAttr);
                xmlAddressNode.Attributes.Append(addrAttr);

                xmlNode.AppendChild(xmlAddressNode);
            }
        }
        #endregion
    }
}
