/*
 * Exports several language files side by side into one tab-separated text file. Execute runs four
 * stages in order, each filling a list that the next consumes. LoadLanguage parses each named .lan
 * file, BuildHashTab flattens each document into a table from slash-separated element paths to
 * their output attribute, BuildListKeys merges all keys, and BuildCvsFile writes a header row and
 * one sorted row per key. Each stage catches its own exceptions and reports them through the
 * static Message event. A file or document that fails is left out, while a stage that fails
 * returns false and Execute stops.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using ZALNOVIO.ALBEZO.Core.Events;

namespace ZALNOVIO.ALBEZO.Language.Translate
{
    public static class LanguageExport
    {
        //---------------------------------
        public static event EventHandler<EventString> Message;

        //---------------------------------
        private static void ggfMessage(string _Message)
        {
            if (Message == null)
                return;

            Message(typeof(LanguageExport), new EventString(_Message));
        }

        //---------------------------------
        private static bool LoadLanguage(string _WorkDir, List<XmlDocument> _xmlDocs, 
                                        string Name)
        {
            try
            {
                string sFileName = LanguageHelper.BuildFilePath(_WorkDir, Name);

                // Checked here as well as in LanguageHelper.Load so that a missing file gets its
                // own message; Load alone would just return false.
                if (!File.Exists(sFileName))
                    throw new Exception("no language file '" + sFileName + "' found");

                XmlDocument XmlDocument = new XmlDocument();

                if (!LanguageHelper.Load(XmlDocument, sFileName))
                    throw new Exception("error reading language file '" +
                                        sFileName + "'");

                _xmlDocs.Add(XmlDocument);
                return true;
            }
            catch (Exception oException)
            {
                ggfMessage(oException.Message);
            }

            return false;
        }

        //---------------------------------
        private static bool LoadLanguages(string _WorkDir, List<string> _Names, 
                                         List<XmlDocument> _xmlDocs)
        {
            try
            {
                foreach (string Name in _Names)
                {
                    LoadLanguage(_WorkDir, _xmlDocs, Name);
                }

                return true;
            }
            catch (Exception oException)
            {
                ggfMessage(oException.Message);
            }

            return false;
        }

        //---------------------------------
        private static bool BuildHashTab(Hashtable _lngTab, string _Key,
                                        XmlNodeList _xnlNodes)
        {
            try
            {
                string sPath;
                string sOutput;
                XmlAttribute Name;
                XmlNodeList xnlNodes;

                foreach (XmlNode xnlNode in _xnlNodes)
                {
                    if (xnlNode.NodeType != XmlNodeType.Element)
                        continue;

                    sPath = _Key;

                    if (!string.IsNullOrEmpty(sPath))
                        sPath = sPath + "/";

                    sPath = sPath + xnlNode.Name;
                    Name = xnlNode.Attributes["output"];

                    if (Name == null)
                    {
                        xnlNodes = xnlNode.ChildNodes;
                        if (!BuildHashTab(_lngTab, sPath, xnlNodes))
                            return false;
                    }
                    else
                    {
                        sOutput = Name.Value;
                        // Hashtable.Add throws on a key already present, for example two sibling
                        // elements with the same name. The catch reports it and false runs back up
                        // through every level, so the whole document is dropped from the export.
                        _lngTab.Add(sPath, sOutput);
                    }
                }

                return true;
            }
            catch (Exception ox)
            {
                ggfMessage(ox.Message);
            }

            return false;
        }

        //---------------------------------
        private static bool BuildHashTab(Hashtable _lngTab, XmlDocument _xmlDoc)
        {
            try
            {
                _lngTab.Clear();

                // If the root element has another name, SelectSingleNode gives null and the
                // attribute loop throws, so the document is reported and left out.
                XmlNode xnLanguage = _xmlDoc.SelectSingleNode("ZALNOVIO.ETT.ETTCore.Language");

                string sPath;
                string sOutput;

                foreach (XmlAttribute Name in xnLanguage.Attributes)
                {
                    // Root attributes are stored under "ZALNOVIO.ETT.ETTCore.Language/<attribute>".
                    // BuildCvsFile reads the "name" entry from these for the column header.
                    sPath = "ZALNOVIO.ETT.ETTCore.Language/" + Name.Name;
                    sOutput = Name.Value;
                    _lngTab.Add(sPath, sOutput);
                }

                sPath = string.Empty;
                XmlNodeList xnlNodes = xnLanguage.ChildNodes;
                return BuildHashTab(_lngTab, sPath, xnlNodes);
            }
            catch (Exception oException)
            {
                ggfMessage(oException.Message);
            }

            return false;
        }

        //---------------------------------
        private static bool BuildHashTabs(List<XmlDocument> _xmlDocs,
                                         List<Hashtable> _lngTabs)
        {
            try
            {
                foreach (XmlDocument XmlDocument in _xmlDocs)
                {
                    Hashtable lngTab = new Hashtable();

                    if (!BuildHashTab(lngTab, XmlDocument))
                        continue;

                    _lngTabs.Add(lngTab);
                }

                return true;
            }
            catch (Exception oException)
            {
                ggfMessage(oException.Message);
            }

            return false;
        }

        //---------------------------------
        private static bool BuildListKeys(List<Hashtable> lngTabs, 
                                         List<string> liKeys)
        {
            try
            {
                liKeys.Clear();

                if (lngTabs.Count < 1)
                    throw new Exception("no language table available");

                IDictionaryEnumerator ieEnumerator;
                string Key;
                ieEnumerator = lngTabs[0].GetEnumerator();

                while (ieEnumerator.MoveNext())
                {
                    liKeys.Add(ieEnumerator.Key as string);
                }

                for (int iCount = 1; iCount < lngTabs.Count; iCount++)
                {
                    ieEnumerator = lngTabs[iCount].GetEnumerator();

                    while (ieEnumerator.MoveNext())
                    {
                        Key = ieEnumerator.Key as string;

                        if (!liKeys.Contains(Key))
                            liKeys.Add(Key);
                    }
                }

                return true;
            }
            catch (Exception oException)
            {
                ggfMessage(oException.Message);
            }

            return false;
        }

        //---------------------------------
        private static bool BuildCvsFile(string _ExportFile,
                                        List<Hashtable> _lngTabs,
                                        List<string> _liKeys)
        {
            TextWriter twWriter = null;
            string Text = string.Empty;
            string cszKeyPath = string.Empty;
            string sLanguage = string.Empty;
            string sOutput = string.Empty;
            string cSep = '\t'.ToString();

            try
            {
                twWriter = new StreamWriter(_ExportFile, false);

                Text = "Key";
                cszKeyPath = "ZALNOVIO.ETT.ETTCore.Language/name";

                foreach (Hashtable Tab in _lngTabs)
                {
                    sLanguage = Tab[cszKeyPath] as string;
                    Text = Text + cSep + sLanguage;
                }

                twWriter.WriteLine(Text);
                // Sorts the caller's list in place with the default string comparison, so rows
                // come out in key order whatever the hash table order was.
                _liKeys.Sort();

                foreach (string sKey in _liKeys)
                {
                    Text = sKey;

                    foreach (Hashtable Tab in _lngTabs)
                    {
                        sOutput = Tab[sKey] as string;
                        Text = Text + cSep + sOutput;
                    }

                    twWriter.WriteLine(Text);
                }

                twWriter.Flush();
                return true;
            }
            catch (Exception oException)
            {
                ggfMessage(oException.Message);
            }
            finally
            {
                // If the constructor failed, twWriter is still null; Close then throws and the
                // empty catch absorbs it.
                try { twWriter.Close(); }
                catch { }
            }

            return false;
        }

        //---------------------------------
        public static bool Execute(string _ExportFile, string _WorkDir,
                                  List<string> _Names)
        {
            List<XmlDocument> xmlDocs = new List<XmlDocument>();

            if (!LoadLanguages(_WorkDir, _Names, xmlDocs))
                return false;

            List<Hashtable> lngTabs = new List<Hashtable>();

            if (!BuildHashTabs(xmlDocs, lngTabs))
                return false;

            List<string> liKeys = new List<string>();

            if (!BuildListKeys(lngTabs, liKeys))
                return false;

            if (!BuildCvsFile(_ExportFile, lngTabs, liKeys))
                return false;

            return true;
        }
    }
}
