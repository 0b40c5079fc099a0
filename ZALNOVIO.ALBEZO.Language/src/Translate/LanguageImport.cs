/*
 * Turns a tab-separated translation table into one XML language file per language column.
 * LoadCsvFile fills one Hashtable per column, mapping each row key to that column's text.
 * BuildLngFiles then writes each table as a file through TranslatorHelper. Keys with the
 * ZALNOVIO.ETT.ETTCore.Language prefix supply the root attributes, and every other key is a
 * slash-separated element path whose last element gets the text. Each step catches its own
 * exceptions, reports them through Message and returns false, and Execute runs the load before the
 * build.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

using System.Collections;

using ZALNOVIO.ALBEZO.Core.Events;
using ZALNOVIO.ALBEZO.Language.Translate;


namespace ZALNOVIO.ALBEZO.Language.Translate
{
    /// <summary> Import Language as German|Deutsch|de-DE to Project.</summary>
    public static class LanguageImport
    {
        /// <summary>
        /// Receives the text of every caught exception; with no subscriber the errors are dropped
        /// and callers only see a false result.
        /// </summary>
        public static event System.EventHandler<EventString> Message;

        private static void ggfMessage(string _Message)
        {
            if (Message == null) return;

            Message(typeof(LanguageExport), new EventString(_Message));
        }

        /// <summary>
        /// Reads the header to fix the column count, then fills one table per language column,
        /// returning false on any exception. Example: a header of Key, deutsch and english
        /// separated by tabs gives three columns and two tables, and the row Form1/ok, Ja, Yes
        /// stores "Ja" in the first table and "Yes" in the second under the key "Form1/ok".
        /// </summary>
        private static bool LoadCsvFile(string _ImportFile, List<Hashtable> _lngTabs)
        {
            StreamReader sr = null;

            string sLine = string.Empty;
            string[] saLine = null;
            string sKey = string.Empty;
            string sValue = string.Empty;

            char cSplit = '\t';

            int iNumColumns = 0;
            int iNumLng = 0;

            try
            {
                // The caller's list is emptied first; if loading fails later, the tables built so
                // far stay in it.
                _lngTabs.Clear();

                sr = new StreamReader(_ImportFile);

                sLine = sr.ReadLine();
                // An empty file makes ReadLine return null, so this check throws and the method
                // returns false.
                if (!sLine.StartsWith("Key" + cSplit))
                {
                    throw new Exception("wrong headerline");
                }

                saLine = sLine.Split(cSplit);
                iNumColumns = saLine.Length;
                iNumLng = iNumColumns - 1;
                for (int i = 0; i < iNumLng; i++)
                {
                    _lngTabs.Add(new Hashtable());
                }

                while ((sLine = sr.ReadLine()) != null)
                {
                    saLine = sLine.Split(cSplit);
                    // Rows whose column count differs from the header, including rows whose text
                    // contains a tab, are skipped without a message.
                    if (saLine.Length == iNumColumns)
                    {
                        sKey = saLine[0];
                        for (int i = 0; i < iNumLng; i++)
                        {
                            sValue = saLine[i+1];
                            // Hashtable.Add throws on a repeated key, so one duplicate row key
                            // fails the whole load.
                            _lngTabs[i].Add(sKey, sValue);
                        }
                    }
                }

                sr.Close();

                return true;
            }
            catch(Exception ex)
            {
                ggfMessage(ex.Message);
            }


	        return false;
        }

        /// <summary>
        /// Walks or builds the element chain under the document root named by Tags and sets the
        /// output attribute of the last element, replacing any earlier value. Example: Tags
        /// {"Form1", "ok"} with value "Ja" yields root/Form1/ok with output="Ja", reusing Form1 if
        /// it already exists. Returns false and reports the exception on failure.
        /// </summary>
        private static bool InsertIntoXmlDoc(XmlDocument _xmlDoc, string[] Tags, string _Value)
        {
            try
            {
                XmlElement xmlBase = _xmlDoc.DocumentElement;
                XmlNode[] xmlNodes = new XmlElement[Tags.Length];
                for (int i = 0; i < Tags.Length; i++)
                {
                    // SelectSingleNode takes the bare tag as an XPath relative to the parent, so an
                    // existing child of that name is reused; otherwise a new element is created.
                    xmlNodes[i] = (i == 0 ? xmlBase : xmlNodes[i - 1]).SelectSingleNode(Tags[i]);
                    if (xmlNodes[i] == null)
                    {
                        xmlNodes[i] = _xmlDoc.CreateElement(Tags[i], string.Empty);
                        if (i == 0)
                            xmlBase.AppendChild(xmlNodes[i]);
                        else
                            xmlNodes[i - 1].AppendChild(xmlNodes[i]);
                    }
                }

                (xmlNodes[Tags.Length - 1] as XmlElement).SetAttribute("output", _Value);
    
                return true;
            }
            catch(Exception ex)
            {
                ggfMessage(ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Builds one language file from a single column table. Keys starting with
        /// "ZALNOVIO.ETT.ETTCore.Language/" carry the root attributes, and all other keys become
        /// text entries.
        /// </summary>
        private static bool BuildLngFiles(string _WorkDir, Hashtable _lngTab)
        {
            string sPath = string.Empty;
            string sValue = string.Empty;

            Hashtable lngInfoTab = new Hashtable();

            try
            {
                sPath = "ZALNOVIO.ETT.ETTCore.Language/name";
                // The output file name comes from the "ZALNOVIO.ETT.ETTCore.Language/name" row; a
                // table without it throws during path building or saving and returns false.
                string sOuputFileName = _lngTab[sPath] as string;
                string sOuputFilePath = LanguageHelper.BuildFilePath(_WorkDir, sOuputFileName);

                // The keys are copied once and walked twice: first for the root attributes, then
                // for the text entries.
                ArrayList alKeys = new ArrayList(_lngTab.Keys);
                foreach (string key in alKeys)
                {
                    string[] saKey = key.Split('/');
                    if (saKey[0] == "ZALNOVIO.ETT.ETTCore.Language")
                    {
                        sPath = saKey[1];
                        sValue = _lngTab[key] as string;
                        // Only the second path segment is used, so
                        // "ZALNOVIO.ETT.ETTCore.Language/key" is stored as "key".
                        lngInfoTab.Add(sPath, sValue);
                    }
                }

                string sName = lngInfoTab["name"] as string;
                string sKey = lngInfoTab["key"] as string;
                string sEnglish = lngInfoTab["english"] as string;
                string sNative = lngInfoTab["native"] as string;

                // The document is only built in memory here and saved after every entry is
                // inserted, so a failure before that writes no file.
                XmlDocument xmlDoc = TranslatorHelper.Create(_WorkDir, sName, sKey, sEnglish, sNative, false);
                XmlElement xmlBase = xmlDoc.DocumentElement;

                foreach (string key in alKeys)
                {
                    string[] saKey = key.Split('/');
                    if (saKey[0] != "ZALNOVIO.ETT.ETTCore.Language")
                    {
                        sValue = _lngTab[key] as string;
                        if (InsertIntoXmlDoc(xmlDoc, saKey, sValue) == false)
                        {
                            throw new Exception("unable to insert int XmlDocument");
                        }
                    }
                }

                TranslatorHelper.SaveToFile(_WorkDir, sOuputFileName, xmlDoc);

               return true;
            }
            catch (Exception ex)
            {
                ggfMessage(ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Builds each table in turn; a table that fails is reported by the single-table overload
        /// and the rest are still built, so this overload returns true unless the loop itself
        /// throws.
        /// </summary>
        private static bool BuildLngFiles(string _WorkDir, List<Hashtable> _lngTabs)
        {
            try
            {
                foreach (Hashtable i in _lngTabs)
                {
                    BuildLngFiles(_WorkDir, i);
                }

                return true;
            }
            catch (Exception ex)
            {
                ggfMessage(ex.Message);
            }

	        return false;
        }

        /// <summary>
        /// Load a CSV-File and create all needed Config Language files from it.
        /// </summary>
        public static bool Execute(string _ImportFile, string _WorkDir)
        {
            List<Hashtable> lngTabs = new List<Hashtable>();

            if (LoadCsvFile(_ImportFile, lngTabs) == false)
            {
                return false;
            }

            if (BuildLngFiles(_WorkDir, lngTabs) == false)
            {
                return false;
            }

            return true;
        }

    }
}
