/*
 * Stores settings in memory as a map from section name to an ordered list of key/value pairs,
 * mirrored to a UTF-8 text file. The lazily created instance builds the file path from the entry
 * assembly and loads the file once. Reads look only at memory, under the shared lock. Every setter
 * changes memory and then rewrites the whole file inside the same lock. The integer helpers
 * convert to and from the string values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

using ZALNOVIO.ALBEZO.Core.Helper;


namespace ZALNOVIO.ALBEZO.Profile
{
    /// <summary>
    /// Persistent user settings (sections with key/value entries). Kept as an ini file in the
    /// user's application-data folder, beside the log file of ETTLogBase:
    /// LocalAppData\Company\Product\App.exe.ini. Every Set writes the file at once.
    /// </summary>
    public class ETTProfile
    {
        // lock object for creating the instance and for file access
        private static object syncRoot = new Object();
        /// <summary>
        /// volatile makes the double-checked null test in Instance read the fully constructed
        /// object.
        /// </summary>
        private static volatile ETTProfile m_Instance;

        private String m_FilePath;
        /// <summary>
        /// A list, not a dictionary, keeps the entries in file order and keeps duplicate keys read
        /// from the file. Lookups use the first match.
        /// </summary>
        private Dictionary<String, List<KeyValuePair<String, String>>> m_Sections =
            new Dictionary<String, List<KeyValuePair<String, String>>>();

        /// <summary>
        /// Instance
        /// </summary>
        public static ETTProfile Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    lock (syncRoot)
                    {
                        if (m_Instance == null)
                            m_Instance = new ETTProfile();
                    }
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// Constructor: reads the profile file, if there is one
        /// </summary>
        public ETTProfile()
        {
            // same folder as the log file (see ETTLogBase.GetLogPath)
            string strAppData = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            Assembly assembly = Assembly.GetEntryAssembly();
            // The file name is the entry assembly's file name with ".ini" appended.
            m_FilePath = strAppData + Path.DirectorySeparatorChar
                       + AssemblyInfo.Company(assembly) + Path.DirectorySeparatorChar
                       + AssemblyInfo.Product(assembly) + Path.DirectorySeparatorChar
                       + Path.GetFileName(AssemblyInfo.AssemblyPath(assembly)) + ".ini";
            Load();
        }

        /// <summary>
        /// Value of _Key in _Section, String.Empty if there is none
        /// </summary>
        public String GetString(String _Section, String _Key)
        {
            lock (syncRoot)
            {
                List<KeyValuePair<String, String>> section;
                if (m_Sections.TryGetValue(_Section, out section))
                {
                    foreach (KeyValuePair<String, String> entry in section)
                    {
                        if (entry.Key == _Key)
                            return entry.Value;
                    }
                }
                // An unknown section and an unknown key both give the empty string, as does a
                // stored empty value, so callers cannot tell these cases apart.
                return String.Empty;
            }
        }

        public void SetString(String _Section, String _Key, String _Value)
        {
            lock (syncRoot)
            {
                List<KeyValuePair<String, String>> section = GetSection(_Section);
                // An existing key is replaced at its position in the list; a new key is appended
                // at the end.
                int nIndex = section.FindIndex(entry => entry.Key == _Key);
                // A null value is stored as an empty string, so the file never holds a missing
                // value.
                KeyValuePair<String, String> newEntry = new KeyValuePair<String, String>(_Key, _Value ?? String.Empty);
                if (nIndex < 0)
                    section.Add(newEntry);
                else
                    section[nIndex] = newEntry;
                // Saving inside the lock keeps two setters from writing the file at the same time.
                Save();
            }
        }

        public Int32 GetInt32(String _Section, String _Key, Int32 _Default)
        {
            Int32 nValue;
            // For example, "42" gives 42, while "", "abc" or a number outside Int32 gives
            // _Default.
            if (Int32.TryParse(GetString(_Section, _Key), out nValue))
                return nValue;
            return _Default;
        }

        public void SetInt32(String _Section, String _Key, Int32 _Value)
        {
            SetString(_Section, _Key, _Value.ToString());
        }

        /// <summary>
        /// All values of a section in file order (written by SetStringList)
        /// </summary>
        public List<String> GetStringList(String _Section)
        {
            lock (syncRoot)
            {
                List<String> list = new List<String>();
                List<KeyValuePair<String, String>> section;
                if (m_Sections.TryGetValue(_Section, out section))
                {
                    // Returns the values of every entry in the section, whatever their keys, not
                    // only those written under one prefix.
                    foreach (KeyValuePair<String, String> entry in section)
                        list.Add(entry.Value);
                }
                return list;
            }
        }

        /// <summary>
        /// Replaces the section by the list; the keys are _Key0, _Key1, ...
        /// </summary>
        public void SetStringList(String _Section, String _Key, List<String> _List)
        {
            lock (syncRoot)
            {
                List<KeyValuePair<String, String>> section = GetSection(_Section);
                // Clearing removes every entry in the section, not just the list keys. For
                // example, _Key "File" with {"a","b"} leaves exactly File0=a and File1=b.
                section.Clear();
                for (int i = 0; i < _List.Count; i++)
                    section.Add(new KeyValuePair<String, String>(_Key + i, _List[i]));
                Save();
            }
        }

        private List<KeyValuePair<String, String>> GetSection(String _Section)
        {
            List<KeyValuePair<String, String>> section;
            // Creates and registers an empty section when it is missing, so setters and Load never
            // see a null list.
            if (!m_Sections.TryGetValue(_Section, out section))
            {
                section = new List<KeyValuePair<String, String>>();
                m_Sections.Add(_Section, section);
            }
            return section;
        }

        private void Load()
        {
            if (!File.Exists(m_FilePath))
                return;

            List<KeyValuePair<String, String>> section = null;
            foreach (String strLine in File.ReadAllLines(m_FilePath, Encoding.UTF8))
            {
                // Only a line that begins with "[" and ends with "]" starts a section, with no
                // trimming. A header that repeats merges into the same section. Lines before the
                // first header are ignored.
                if (strLine.StartsWith("[") && strLine.EndsWith("]"))
                {
                    section = GetSection(strLine.Substring(1, strLine.Length - 2));
                }
                else if (section != null)
                {
                    int nPos = strLine.IndexOf('=');
                    // A line without "=", or one beginning with "=", is skipped. The value is
                    // everything after the first "=", so values may contain "=" but keys cannot.
                    if (nPos > 0)
                        section.Add(new KeyValuePair<String, String>(strLine.Substring(0, nPos), strLine.Substring(nPos + 1)));
                }
            }
        }

        private void Save()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<String, List<KeyValuePair<String, String>>> section in m_Sections)
            {
                sb.AppendLine("[" + section.Key + "]");
                foreach (KeyValuePair<String, String> entry in section.Value)
                    sb.AppendLine(entry.Key + "=" + entry.Value);
            }
            // Creates any missing folders of the path; this does nothing if they already exist.
            Directory.CreateDirectory(Path.GetDirectoryName(m_FilePath));
            // Writes without a byte-order mark. Load reads with Encoding.UTF8, which also accepts
            // a file that has one.
            File.WriteAllText(m_FilePath, sb.ToString(), new UTF8Encoding(false));
        }
    }
}
