/*
 * Imports a KNX group-address structure from an ETS export file, either XML or CSV, into the
 * shared DataConnector. For each level it counts the entries found and the entries actually added,
 * and shows both in a report. ImportFile resets the counters, runs the import for the current
 * mode, then always builds the report and refreshes the KNX and DMX trees. The XML path first
 * works out whether the file uses three-level, two-level or free addressing, and then either walks
 * main, middle and address nodes or walks free ranges recursively. The CSV path sorts each parsed
 * row into a main group, a middle group or an address.
 */
using WelraTia.Ett.Data;
using ZALNOVIO.ALBEZO.Core.Logging;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Common;
using System;
using System.Xml;
using System.Text;
using System.Diagnostics;
using System.IO;

namespace WelraTia.Ett.Logic.Presenter
{
    public class Ets4ImportPresenter
    {
        /// <summary>
        /// Selects which reader ImportFile runs. It is set by EnableXmlMode and EnableCsvMode.
        /// </summary>
        private enum ImportMode
        {
            XML,
            CSV
        };

        /// <summary>
        /// Element names compared against XmlNode.Name to tell address nodes from range nodes.
        /// </summary>
        private const string GROUP_ADDRESS = "GroupAddress";
        private const string GROUP_RANGE = "GroupRange";
        private const string IMPORT_FAILED = "ETS Import Failed.";
        /// <summary>
        /// In CSV rows, a column holding exactly one space counts as empty. This is how a row's
        /// level is chosen.
        /// </summary>
        private const string SPACE = " ";
        private const char SLASH = '/';

        private IEts4Import m_View = null;
        private ETTLog m_Log = null;
        private DataConnector m_DCon = null;
        private MainLogic m_MainLogic = null;
        private ImportMode m_ImportMode = ImportMode.XML;
        /// <summary>
        /// Each *Inc field counts entries met in the file, and the matching *Count field counts
        /// those the DataConnector accepted. BuildReport prints them as Count/Inc. Free-mode
        /// addresses also go into the Sub pair.
        /// </summary>
        private int m_MainGroupInc = 0;
        private int m_MidGroupInc = 0;
        private int m_SubGroupInc = 0;
        private int m_FreeRangeInc = 0;
        private int m_MainGroupCount = 0;
        private int m_MidGroupCount = 0;
        private int m_SubGroupCount = 0;
        private int m_FreeRangeCount = 0;

        /// <summary>
        /// Registers the presenter with the MainLogic singleton and starts in XML mode. The view
        /// must be non-null, because every mode switch and import calls into it.
        /// </summary>
        public Ets4ImportPresenter(IEts4Import view)
        {
            this.m_View = view;
            this.m_DCon = DataConnector.GetInstance();
            this.m_MainLogic = (MainLogic)MainLogic.GetInstance;
            this.m_MainLogic.RegisterObject(this);
            this.m_ImportMode = ImportMode.XML;
            this.m_Log = ETTLog.Instance;
        }

        #region PUBLIC METHODS

        public void EnableXmlMode()
        {
            this.m_View.DisableControlsXml();
            this.m_ImportMode = ImportMode.XML;
            this.m_View.FileFilter = "XML (*.xml)|*.xml";
        }

        /// <summary>
        /// Switches the view to CSV input and pre-checks the headline option, so the first line is
        /// skipped by default.
        /// </summary>
        public void EnableCsvMode()
        {
            this.m_View.FileFilter = "CSV (*.csv)|*.csv";
            this.m_View.DisableControlsCsv();
            this.m_View.CheckHeadline(true);
            this.m_ImportMode = ImportMode.CSV;
        }

        /// <summary>
        /// The counters are reset first so the report covers only this run. An exception from the
        /// XML path is logged and reported as a wrong file format. The report and tree refreshes
        /// still run afterwards, so a partial import is both shown and reflected in the trees.
        /// </summary>
        public void ImportFile()
        {
            this.InitFields();
            try
            {
                if (m_ImportMode == ImportMode.CSV)
                {
                    ImportCsv();
                }
                else if (m_ImportMode == ImportMode.XML)
                {
                    ImportXml();
                }
            }
            catch (Exception e)
            {
                m_Log.WriteLine(ETTLogLevel.Error, IMPORT_FAILED + e.StackTrace);
                m_View.ShowNotification(NotifyHelper.Translate("WRONG_FILE_FORMAT_NOTIFICATION"));
            }
            this.BuildReport();
            this.m_MainLogic.RefreshKnxTree();
            this.m_MainLogic.RefreshDmxTree();
        }

        /// <summary>
        /// Picks the help key by mode: CSV mode opens the ETS3 help, and anything else opens the
        /// ETS4 help.
        /// </summary>
        public void HelpfileFromProfile()
        {
            if (this.m_ImportMode == ImportMode.CSV)
            {
                this.HelpfileFromProfile("ETS3_IMPORT");
            }
            else
            {
                this.HelpfileFromProfile("ETS4_IMPORT");
            }
        }

        #endregion PUBLIC METHODS

        #region INTERNAL METHODS

        /// <summary>
        /// Only Ets3 switches to CSV. Any other mode keeps the XML default set in the constructor.
        /// </summary>
        internal void Init(ImportExportMode importExportMode)
        {
            if (importExportMode == ImportExportMode.Ets3)
            {
                this.EnableCsvMode();
                this.m_View.CheckHeadline(true);
            }
        }

        #endregion INTERNAL METHODS

        #region PRIVATE METHODS

        /// <summary>
        /// The translation table maps the key to a file path. An existing file is opened through
        /// Process.Start. A missing file, or any exception while opening, produces a notification
        /// instead of an error.
        /// </summary>
        private void HelpfileFromProfile(string filename)
        {
            try
            {
                string path = NotifyHelper.Translate("REGION_HELP_FILES", "REGION_HELP_FILES", filename);
                if (File.Exists(path))
                {
                    Process.Start(path);
                }
                else
                {
                    this.m_View.ShowNotification(NotifyHelper.Translate("REGION_HELP_FILES", "REGION_HELP_FILES", "FILE_NOT_FOUND"));
                }
            }
            catch (Exception ex)
            {
                this.m_Log.WriteLine(ETTLogLevel.Info, string.Format("{0}{1}", "Could not read Helpfile: ", ex.StackTrace));
                this.m_View.ShowNotification(NotifyHelper.Translate("REGION_HELP_FILES", "REGION_HELP_FILES", "READ_FILE_FAIL"));
            }
        }

        private void InitFields()
        {
            this.m_MainGroupInc = 0;
            this.m_MidGroupInc = 0;
            this.m_SubGroupInc = 0;
            this.m_FreeRangeInc = 0;
            this.m_MainGroupCount = 0;
            this.m_MidGroupCount = 0;
            this.m_SubGroupCount = 0;
            this.m_FreeRangeCount = 0;
        }

        /// <summary>
        /// The address mode comes from the first leaf GroupAddress found anywhere in the tree. When
        /// there is none, it is inferred from range depth and sizes. That fallback can only yield
        /// three-level or free.
        /// </summary>
        private void ImportXml()
        {
            try
            {
                XmlNode rootNode = XmlUtil.DocumentFromFile(this.m_View.FilePath).DocumentElement;
                XmlNodeList rootNodes = rootNode.ChildNodes;

                GroupAddressMode groupMode;
                XmlNode firstGroupAddressEntry = this.FindFirstGroupAddress(rootNode);
                if (firstGroupAddressEntry != null)
                {
                    groupMode = this.DetectImportTypeByAddress(firstGroupAddressEntry);
                }
                else
                {
                    groupMode = this.DetectImportTypeByRanges(rootNode);
                }

                // In layered mode, every root child is taken as a main range. Each child's own
                // children are then classified by their first child only, and the whole list is
                // handled as that type. A first GroupRange means middle ranges (three-level). A
                // first GroupAddress means addresses sit directly under the main range
                // (two-level).
                if (groupMode == GroupAddressMode.TrippleLayer || groupMode == GroupAddressMode.DoubleLayer)
                {
                    this.ProcessMainRangesXml(rootNodes);
                    foreach (XmlNode rootNod in rootNodes)
                    {
                        XmlNodeList childNodes = rootNod.ChildNodes;
                        // Detect description or type
                        if (childNodes.Count > 0)
                        {
                            XmlNode firstChild = childNodes.Item(0);
                            if (firstChild.Name == GROUP_RANGE)
                            {
                                this.ProcessMidRanges(childNodes);
                            }
                            else if (firstChild.Name == GROUP_ADDRESS)
                            {
                                this.ProcessAddrssesXML(childNodes);
                            }
                        }
                    }
                }
                else
                {
                    // Free mode passes a null parent, so root-level ranges are added as top-level
                    // free ranges.
                    foreach (XmlNode node in rootNodes)
                    {
                        this.ProcessFreeRanges(node, null);
                    }
                }
            }
            catch
            {
                // A bare rethrow keeps the original stack trace, so ImportFile's catch logs the
                // real failure point.
                throw;
            }
        }

        /// <summary>
        /// Exceptions here are logged at Info and not rethrown. A CSV failure therefore produces no
        /// wrong-format notification; ImportFile still builds the report from whatever was counted.
        /// </summary>
        private void ImportCsv()
        {
            try
            {
                Seperator seperator = this.m_View.Seperator;
                int headLine = 0;
                // The headline flag makes FileHelpers skip exactly one leading line.
                if (this.m_View.HeadLine)
                {
                    headLine = 1;
                }
                DataSetCsv[] rangeDatas = null;
                // The three record types differ only in their column separator. Each engine reads
                // UTF-8 and skips empty lines.
                switch (seperator)
                {
                    case Seperator.Comma:
                        var engineCommaOpt = new FileHelpers.FileHelperEngine(typeof(DataSetCsvKomma));
                        engineCommaOpt.Encoding = System.Text.Encoding.UTF8;
                        engineCommaOpt.Options.IgnoreEmptyLines = true;
                        engineCommaOpt.Options.IgnoreFirstLines = headLine;
                        rangeDatas = (DataSetCsv[])engineCommaOpt.ReadFile(this.m_View.FilePath) as DataSetCsvKomma[];
                        break;
                    case Seperator.Semi:
                        var engineSemiOpt = new FileHelpers.FileHelperEngine(typeof(DataSetCsvSemi));
                        engineSemiOpt.Encoding = System.Text.Encoding.UTF8;
                        engineSemiOpt.Options.IgnoreEmptyLines = true;
                        engineSemiOpt.Options.IgnoreFirstLines = headLine;
                        rangeDatas = (DataSetCsv[])engineSemiOpt.ReadFile(this.m_View.FilePath) as DataSetCsvSemi[];
                        break;
                    case Seperator.Tab:
                        var engineTabOpt = new FileHelpers.FileHelperEngine(typeof(DataSetCsvTab));
                        engineTabOpt.Encoding = System.Text.Encoding.UTF8;
                        engineTabOpt.Options.IgnoreEmptyLines = true;
                        engineTabOpt.Options.IgnoreFirstLines = headLine;
                        rangeDatas = (DataSetCsv[])engineTabOpt.ReadFile(this.m_View.FilePath) as DataSetCsvTab[];
                        break;
                }

                // A row's level is the first of Main, Middle or Sub that is not a single space,
                // checked in that order. A row with all three set to a single space is ignored.
                foreach (var dataSet in rangeDatas)
                {
                    if (!dataSet.Main.Equals(SPACE))
                    {
                        this.ProcessMainRangeCsv(dataSet);
                    }
                    else if (!dataSet.Middle.Equals(SPACE))
                    {
                        this.ProcessMidRangeCsv(dataSet);
                    }
                    else if (!dataSet.Sub.Equals(SPACE))
                    {
                        this.ProcessSubRangeCsv(dataSet);
                    }
                }
            }
            catch (Exception e)
            {
                m_Log.WriteLine(ETTLogLevel.Info, "ImportCsv: " + e.StackTrace);
            }
        }

        /// <summary>
        /// Each line reads "label: added/found". For example, three main groups in the file with
        /// two accepted by the DataConnector prints "2/3".
        /// </summary>
        private void BuildReport()
        {
            StringBuilder sb = new StringBuilder();
            string caption = NotifyHelper.Translate(this.GetType().Namespace, "REGION_ETS_IMPORT",
                "IMPORT_INFO_CAPTION");
            sb.Append(string.Format("{0}\n\n", NotifyHelper.Translate(this.GetType().Namespace, "REGION_ETS_IMPORT",
                "IMPORT_INFO_TEXT")));
            sb.Append(string.Format("{0}: {1}/{2}\n", NotifyHelper.Translate(this.GetType().Namespace, "REGION_ETS_IMPORT",
                "IMPORT_INFO_MAIN"), this.m_MainGroupCount, this.m_MainGroupInc));
            sb.Append(string.Format("{0}: {1}/{2}\n", NotifyHelper.Translate(this.GetType().Namespace, "REGION_ETS_IMPORT",
                "IMPORT_INFO_MID"), this.m_MidGroupCount, this.m_MidGroupInc));
            sb.Append(string.Format("{0}: {1}/{2}\n", NotifyHelper.Translate(this.GetType().Namespace, "REGION_ETS_IMPORT",
                "IMPORT_INFO_SUB"), this.m_SubGroupCount, this.m_SubGroupInc));
            sb.Append(string.Format("{0}: {1}/{2}\n", NotifyHelper.Translate(this.GetType().Namespace, "REGION_ETS_IMPORT",
                "IMPORT_INFO_FREE"), this.m_FreeRangeCount, this.m_FreeRangeInc));
            this.m_View.ShowInfoNotification(caption, sb.ToString());
        }

        /// <summary>
        /// The deepest leaf must be at most two levels below the root. The size check must also
        /// pass. Otherwise the file is treated as free ranges.
        /// </summary>
        private GroupAddressMode DetectImportTypeByRanges(XmlNode root)
        {
            int maxNesting = this.AnalyseDepth(root, 0);
            GroupAddressMode result = GroupAddressMode.FreeLayer;
            if (maxNesting <= 2)
            {
                if (AnalyseGroupSize(root))
                {
                    result = GroupAddressMode.TrippleLayer;
                }
            }
            else
            {
                result = GroupAddressMode.FreeLayer;
            }
            return result;
        }

        /// <summary>
        /// Checks the three-level layout by position: attribute 1 is the start and attribute 2 is
        /// the end. Each top range must span 2048 addresses (end minus start is 2047, e.g.
        /// 0..2047). Each nested range must span 256 (e.g. 2048..2303). Any other element name
        /// fails the check, while a root with no children passes.
        /// </summary>
        private bool AnalyseGroupSize(XmlNode root)
        {
            if (root.HasChildNodes)
            {
                foreach (XmlNode node in root.ChildNodes)
                {
                    if (node.Name != GROUP_RANGE)
                    {
                        return false;
                    }

                    int diff0L0 = int.Parse(node.Attributes[2].Value) - int.Parse(node.Attributes[1].Value);
                    if (diff0L0 != 2047)
                    {
                        return false;
                    }

                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        if (childNode.Name != GROUP_RANGE)
                        {
                            return false;
                        }
                        int diff1L1 = int.Parse(childNode.Attributes[2].Value) - int.Parse(childNode.Attributes[1].Value);
                        if (diff1L1 != 255)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the depth of the deepest leaf, counting the root as srcDepth. For example, root
        /// &gt; GroupRange &gt; GroupRange with no further children gives 2.
        /// </summary>
        private int AnalyseDepth(XmlNode root, int srcDepth)
        {
            int maxRecursiveDepth = 0;
            if (root.HasChildNodes)
            {
                foreach (XmlNode childNode in root)
                {
                    int recursiveDepth = this.AnalyseDepth(childNode, srcDepth + 1);
                    if (recursiveDepth > maxRecursiveDepth)
                    {
                        maxRecursiveDepth = recursiveDepth;
                    }
                }
                return maxRecursiveDepth;
            }
            else
            {
                return srcDepth;
            }

        }

        /// <summary>
        /// Counts the '/'-separated parts of attribute 1: "1/2/3" gives three-level and "1/2" gives
        /// two-level. One part, or any other count, gives free.
        /// </summary>
        private GroupAddressMode DetectImportTypeByAddress(XmlNode addrNode)
        {
            string[] addrParts = addrNode.Attributes[1].Value.Split(SLASH);
            GroupAddressMode result = GroupAddressMode.FreeLayer;

            if (addrParts.Length == 3)
            {
                result = GroupAddressMode.TrippleLayer;
            }
            else if (addrParts.Length == 2)
            {
                result = GroupAddressMode.DoubleLayer;
            }
            else if (addrParts.Length == 1)
            {
                result = GroupAddressMode.FreeLayer;
            }

            return result;
        }

        /// <summary>
        /// Depth-first search that tests only childless nodes, so a GroupAddress element that has
        /// child nodes is never returned. Returns null when no leaf matches.
        /// </summary>
        private XmlNode FindFirstGroupAddress(XmlNode root)
        {
            if (root.HasChildNodes)
            {
                foreach (XmlNode childNode in root.ChildNodes)
                {
                    XmlNode foundNode = this.FindFirstGroupAddress(childNode);
                    if (foundNode != null)
                    {
                        return foundNode;
                    }
                }
                return null;
            }
            else
            {
                if (root.Name == GROUP_ADDRESS)
                {
                    return root;
                }
                return null;
            }
        }

        /// <summary>
        /// Elements other than GroupAddress and GroupRange are skipped along with their subtrees.
        /// </summary>
        private void ProcessFreeRanges(XmlNode node, KnxRangeData parentRange)
        {
            if (node.Name == GROUP_ADDRESS)
            {
                this.m_SubGroupInc++;
                this.ProcessAddrss(node);
            }
            else if (node.Name == GROUP_RANGE)
            {
                this.m_FreeRangeInc++;
                // When the range is not added, freeRange is null, and its children are then tried
                // as top-level ranges.
                KnxRangeData freeRange = this.ProcessFreeRange(node, parentRange);
                if (node.HasChildNodes)
                {
                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        this.ProcessFreeRanges(childNode, freeRange);
                    }
                }
            }
        }

        /// <summary>
        /// Reads attributes by position: name, start, end. Size is end minus start plus one, so
        /// 0..2047 gives 2048. The range is added only if the DataConnector reports that it fits,
        /// either at top level or inside the parent. Otherwise null is returned and the counter is
        /// not raised.
        /// </summary>
        private KnxRangeData ProcessFreeRange(XmlNode root, KnxRangeData parentRange)
        {
            XmlAttributeCollection attribs = root.Attributes;
            XmlAttribute nameAttrib = attribs[0];
            XmlAttribute addrStartAttrib = attribs[1];
            XmlAttribute addrEndAttrib = attribs[2];
            ushort start = ushort.Parse(addrStartAttrib.Value);
            ushort end = ushort.Parse(addrEndAttrib.Value);
            ushort size = (ushort)((end - start) + 1);
            string name = nameAttrib.Value;
            if (parentRange == null)
            {
                KnxRangeData mainRange = null;
                bool newFits = this.m_DCon.CheckIfNewRangeFitsTopLevel(start, size, null);

                if (newFits)
                {
                    mainRange = this.m_DCon.AddTopLevelFreeRange(start, size, name);
                    this.m_FreeRangeCount++;
                }

                return mainRange;
            }
            else
            {
                KnxRangeData subRange = null;
                bool newFits = this.m_DCon.CheckIfNewRangeFitsInRange(parentRange, start, size, null);

                if (newFits)
                {
                    KnxRangeData tmpSub = new KnxRangeData(start);
                    tmpSub.Size = (ushort)((end - start) + 1);
                    tmpSub.Name = name;
                    subRange = this.m_DCon.AddRangeToRange(parentRange, tmpSub);
                    this.m_FreeRangeCount++;
                }

                return subRange;
            }
        }

        /// <summary>
        /// The found count is assigned, not added, and equals the number of root children. Every
        /// child is assumed to be a main range with its name at attribute 0 and its start at
        /// attribute 1.
        /// </summary>
        private void ProcessMainRangesXml(XmlNodeList tlRanges)
        {
            this.m_MainGroupInc = tlRanges.Count;
            foreach (XmlNode oneMainGroup in tlRanges)
            {
                XmlAttributeCollection attribs = oneMainGroup.Attributes;
                string name = attribs[0].Value;
                ushort addressStart = ushort.Parse(attribs[1].Value);
                string id = attribs[2].Value;
                // The same start-of-1 mapping to 0 is applied in all main and middle group paths,
                // for both XML and CSV.
                if (addressStart == 1)
                {
                    addressStart = 0;
                }
                KnxRangeData newMainGroup = this.m_DCon.AddMainGroup(addressStart, name);
                if (newMainGroup != null)
                {
                    this.m_MainGroupCount++;
                }
            }
        }

        /// <summary>
        /// Only the first address part is used, with middle and sub set to 0. Errors propagate and
        /// end the CSV loop.
        /// </summary>
        private void ProcessMainRangeCsv(DataSetCsv dataSet)
        {
            try
            {
                this.m_MainGroupInc++;
                ushort addressStart = AddressCalc.FullAddress(ushort.Parse(dataSet.Address.Split(SLASH)[0]), 0, 0);
                if (addressStart == 1)
                {
                    addressStart = 0;
                }
                KnxRangeData newMainGroup = this.m_DCon.AddMainGroup(addressStart, dataSet.Main);
                if (newMainGroup != null)
                {
                    this.m_MainGroupCount++;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Unlike the main and sub row handlers, errors are logged here and swallowed, so one bad
        /// middle row does not stop the remaining rows.
        /// </summary>
        private void ProcessMidRangeCsv(DataSetCsv dataSet)
        {
            try
            {
                this.m_MidGroupInc++;
                string[] tmp = dataSet.Address.Split(SLASH);
                ushort midAddress = AddressCalc.FullAddress(ushort.Parse(tmp[0]), ushort.Parse(tmp[1]), 0);
                if (midAddress == 1)
                {
                    midAddress = 0;
                }
                KnxRangeData addedMidGroup = this.m_DCon.AddMidGroup(midAddress, dataSet.Middle);
                if (addedMidGroup != null)
                {
                    this.m_MidGroupCount++;
                }
            }
            catch (Exception e)
            {
                m_Log.WriteLine(ETTLogLevel.Info, "Processing midrange: " + e.StackTrace);
            }
        }

        /// <summary>
        /// Needs all three address parts. For example, "1/2/3" becomes FullAddress(1, 2, 3). A
        /// shorter address throws, and this ends the CSV loop in ImportCsv's catch.
        /// </summary>
        private void ProcessSubRangeCsv(DataSetCsv dataSet)
        {
            try
            {
                this.m_SubGroupInc++;
                string[] tmp = dataSet.Address.Split(SLASH);
                ushort fullAddress = AddressCalc.FullAddress(ushort.Parse(tmp[0]), ushort.Parse(tmp[1]), ushort.Parse(tmp[2]));
                KnxAddressData addedSub = this.m_DCon.AddAddress(fullAddress, Dpt.None, dataSet.Sub);
                if (addedSub != null)
                {
                    this.m_SubGroupCount++;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Each middle range's children are imported as addresses even when AddMidGroup returned
        /// null.
        /// </summary>
        private void ProcessMidRanges(XmlNodeList list)
        {
            try
            {
                this.m_MidGroupInc += list.Count;
                foreach (XmlNode oneNode in list)
                {
                    XmlAttributeCollection attribs = oneNode.Attributes;
                    string name = attribs[0].Value;
                    ushort addressStart = ushort.Parse(attribs[1].Value);
                    XmlAttribute id = attribs[2];

                    if (addressStart == 1)
                    {
                        addressStart = 0;
                    }
                    KnxRangeData newMidGroup = this.m_DCon.AddMidGroup(addressStart, name);
                    if (newMidGroup != null)
                    {
                        this.m_MidGroupCount++;
                    }
                    XmlNodeList addresses = oneNode.ChildNodes;
                    ProcessAddrssesXML(addresses);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Every node in the list is counted and imported as an address without checking its name.
        /// </summary>
        private void ProcessAddrssesXML(XmlNodeList list)
        {
            try
            {
                this.m_SubGroupInc += list.Count;
                foreach (XmlNode oneNode in list)
                {
                    this.ProcessAddrss(oneNode);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Attribute 0 is the name and attribute 1 the address. Three parts use the three-level
        /// calculation and two parts the two-level overload. Any other count parses the first part
        /// as a plain number, e.g. "2305".
        /// </summary>
        private void ProcessAddrss(XmlNode oneNode)
        {
            try
            {
                XmlAttributeCollection attribs = oneNode.Attributes;
                XmlAttribute nameAttrib = attribs[0];
                string[] addressParts = attribs[1].Value.Split(new char[] { '/' });
                ushort fullAddress;
                if (addressParts.Length == 3)
                {
                    fullAddress = AddressCalc.FullAddress(ushort.Parse(addressParts[0]), ushort.Parse(addressParts[1]), ushort.Parse(addressParts[2]));
                }
                else if (addressParts.Length == 2)
                {
                    fullAddress = AddressCalc.FullAddress(ushort.Parse(addressParts[0]), ushort.Parse(addressParts[1]));
                }
                else
                {
                    fullAddress = ushort.Parse(addressParts[0]);
                }
                this.ProcessAddrss(fullAddress, nameAttrib.Value);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Adds the address with no datapoint type. Only a non-null result counts as added.
        /// </summary>
        private void ProcessAddrss(ushort fullAddress, string name)
        {
            KnxAddressData addedSub = this.m_DCon.AddAddress(fullAddress, Dpt.None, name);
            if (addedSub != null)
            {
                this.m_SubGroupCount++;
            }
        }
        #endregion PRIVATE METHODS
    }

}
