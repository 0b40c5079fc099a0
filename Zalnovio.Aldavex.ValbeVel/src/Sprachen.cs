using System;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Text;
using System.Windows;

namespace Zalnovio.Aldavex.ValbeVel
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class Sprachen
    {
        public SprachDaten Daten;

        private LkLog _Log;

        public Sprachen()
        {
            Daten = new SprachDaten();
            _Log = LkLog.GetLog;
        }

        /// <summary>
        /// Liest die Sprachdaten von einer XML-Datei
        /// </summary>
        /// <param name="sDatei">Die zu lesende Datei</param>
        public void ReadFromFile(string sDatei)
        {
            XmlSerializer xs = null;
            XmlTextReader xtr = null;
            try
            {
                // Daten is replaced only after a successful deserialisation; on any error the
                // previous texts stay.
                xs = new XmlSerializer(typeof(SprachDaten));
                xtr = new XmlTextReader(sDatei);
                // Stops the reader from fetching DTDs or external entities referenced by the file.
                xtr.XmlResolver = null;

                //Einlesen
                Daten = (SprachDaten)xs.Deserialize(xtr);
            }
            finally
            {
                xtr.Close();
            }
        }

        /// <summary>
        /// Beschreibt die XML-Datei mit den Sprachdaten
        /// </summary>
        /// <param name="sDatei">Die zu schreibende Datei</param>
        public void WriteToFile(string sDatei)
        {
            XmlSerializer xs = null;
            XmlTextWriter xtw = null;
            try
            {
                xs = new XmlSerializer(typeof(SprachDaten));
                //Erst einmal in eine XML-Datei schreiben
                xtw = new XmlTextWriter(sDatei, Encoding.UTF8);
                xtw.Formatting = Formatting.Indented;
                xs.Serialize(xtw, Daten);
                xtw.Flush();
            }
            finally
            {
                xtw.Close();
            }
        }

        /// <summary>
        /// Sucht in den Sprachen an Hand eines Name nach dem übersetztem-Text
        /// </summary>
        /// <param name="sName">Der Name/Bezeichnung des Textes</param>
        /// <returns>Der übersetzte Text oder der Name wenn der Name nicht gefunden wurde</returns>
        public string GetValue(string sName)
        {
            foreach (TextItem ti in Daten.Texte)
                if (ti.Name == sName)
                    return ti.Value;

            // A missing key falls back to the key itself; with duplicate names the first match
            // wins.
            return sName;
        }

        /// <summary>
        /// Fügt der Sprach-Liste ein Element hinzu
        /// </summary>
        /// <param name="sName">Der Name/Bezeichnung des Textes</param>
        /// <param name="sValue">Der Wert, der übersetzt werden soll</param>
        public void AddString(string sName, string sValue)
        {
            // GetValue echoes the name when it is absent, so a different result means the name
            // already exists. An entry whose value equals its own name is therefore not detected.
            if (GetValue(sName) != sName)
                throw new Exception("Doppelter Eintrag");

            TextItem ti = new TextItem
            {
                Name = sName,
                Value = sValue
            };

            Daten.Texte.Add(ti);
        }

        /// <summary>
        /// Schreibt die Liste in eine mit Datei mit CSV-Syntax, welche in Excel geöffnet werden kann.
        /// </summary>
        /// <param name="sFile">Gewünschter Filename</param>
        /// <param name="sEncoding">Mit welchem Encoding, getestet wurde UTF-8, Unicode, UTF-7, UTF-8-BOM, Lanuage-Pack 1</param>
        public void WriteToCSV(string sFile, string sEncoding)
        {
            string sResult = "";
            int nZeile = 1;
            int nMaxLen = 0;
            string sLine = "";

            //Header
            string sLineNumber = "\"LineNumber\"";
            string sPath = "\"Path\"";
            string sTableName = "\"TableName\"";
            string sTableColumn = "\"TableColumn\"";
            string sColumnLength = "\"ColumnLength\"";

            string sGerman = "\"1031 - Deutsch (Deutschland)\"";
            string sEnglish = "\"1033 - Englisch (USA)\"";

            sLine = MakeCSVLine(sLineNumber, sPath, sTableName, sTableColumn, sColumnLength, sGerman, sEnglish);
            sResult += sLine;

            // These stay null, so MakeCSVLine adds no columns beyond the seven of the header row.
            string sSpanish = null;
            string sFrench = null;
            string sItalian = null;
            string sNorwegian = null;
            string sSwedish = null;
            string sDutch = null;
            string sRussian = null;
            string sGreek = null;

            //Texte
            foreach (TextItem ti in Daten.Texte)
            {
                sLineNumber = System.Convert.ToString(nZeile++);
                sPath = "\"" + ti.Name + "\"";
                sTableName = "\"Plugin\"";
                sTableColumn = "\"Text\"";
                // Reserves three times the German text length, rounded up to the next multiple of
                // 50 and always above it: 20 characters give 60/50=1, (1+1)*50=100; 50 characters
                // give 200; an empty text gives 50.
                nMaxLen = ((ti.Value.Length * 3 / 50) + 1) * 50;
                sColumnLength = System.Convert.ToString(nMaxLen);

                sGerman = "\"" + ti.Value + "\"";
                // The English column is left as an empty quoted field for translators to fill.
                sEnglish = "\"\"";

                sLine = MakeCSVLine(sLineNumber, sPath, sTableName, sTableColumn, sColumnLength, sGerman, sEnglish,
                    sSpanish, sFrench, sItalian, sNorwegian, sSwedish, sDutch, sRussian, sGreek);
                sResult += sLine;
            }

            //Alles wegschreiben
            File.WriteAllText(sFile, sResult, Encoding.GetEncoding(sEncoding));

            _Log.Info_Message("Die Datei\r\n\r\n '{0}' \r\n\r\n wurde geschrieben", sFile);
        }

        /// <summary>
        /// Liest eine CSV-Datei (gemacht für Codepage 1200, UTF-16, little-endian)
        /// </summary>
        /// <param name="sDatei">Die zu lesende Datei</param>
        /// <param name="nColumnNumber">Versatz der Sprachspalte, gezählt ab Spalte 5</param>
        /// <param name="sEncoding">Encoding-Typ, getestet wurde UTF-8, Unicode, UTF-7, UTF-8-BOM, Lanuage-Pack 1 </param>
        public void ReadFromCSV(string sDatei, int nColumnNumber, string sEncoding)
        {
            string[] vsLines = File.ReadAllLines(sDatei, Encoding.GetEncoding(sEncoding));

            //Header vorher übergehen
            for (int i = 1; i < vsLines.Length; i++)
            {
                string sLine = vsLines[i];

                TextItem ti = new TextItem();

                // Neither the writer nor the reader escapes separators, so a text containing a tab
                // or line break shifts or splits its row.
                string[] vsParts = sLine.Split('\t');
                //1. Dateiname. muss immer gefüllt sein, wird jetzt gleich auch benutzt
                ti.Name = vsParts[1];
                //Wenn die Bezeichnung in "..." eingeklammert ist, entferne die Anführer/Abschlußzeichen
                if (ti.Name.StartsWith("\"") && ti.Name.EndsWith("\""))
                {
                    // Only one surrounding pair of quotes is removed; quotes inside the text stay
                    // unchanged.
                    ti.Name = ti.Name.Substring(1, ti.Name.Length - 2);
                }
                //2. Wert, nachdem der Typ gesetzt wurde, siehe Spaltenanzahl beim Header
                ti.Value = vsParts[4 + nColumnNumber];
                if (ti.Value.StartsWith("\"") && ti.Value.EndsWith("\""))
                {
                    ti.Value = ti.Value.Substring(1, ti.Value.Length - 2);
                }

                Daten.Texte.Add(ti);
            }
        }

        /// <summary>
        /// Formattiert die einzilnen Teile für die CSV-Zeile, mit jeweils tab-Trennung.
        /// </summary>
        /// <param name="_sLineNumber">Zeilennummer</param>
        /// <param name="_sPath">Name des Strings</param>
        /// <param name="_sTableName">Name der Tabelle</param>
        /// <param name="_sTableColumn">Name der Spalte</param>
        /// <param name="_sColumnLength">die maximale Länge eintragen</param>
        /// <param name="_sGerman">Text</param>
        /// <param name="_sEnglish">Unterschiedliche Sprachen</param>
        static private string MakeCSVLine(string _sLineNumber, string _sPath, string _sTableName, string _sTableColumn,
            string _sColumnLength, string _sGerman, string _sEnglish, string _sSpanish = null, string _sFrench = null, 
            string _sItalian = null, string _sNorwegian = null, string _sSwedish = null, string _sDutch = null, 
            string _sRussian = null, string _sGreek = null)
        {
            // Null optional columns are omitted rather than written empty, so a null before a
            // non-null value would move that value one column left.
            string sLine = _sLineNumber + '\t' + _sPath + '\t' + _sTableName + '\t' + _sTableColumn + '\t' +
                _sColumnLength + '\t' + _sGerman + '\t' + _sEnglish;
            if (_sSpanish != null) sLine += '\t' + _sSpanish;
            if (_sFrench != null) sLine += '\t' + _sFrench;
            if (_sItalian != null) sLine += '\t' + _sItalian;
            if (_sNorwegian != null) sLine += '\t' + _sNorwegian;
            if (_sSwedish != null) sLine += '\t' + _sSwedish;
            if (_sDutch != null) sLine += '\t' + _sDutch;
            if (_sRussian != null) sLine += '\t' + _sRussian;
            if (_sGreek != null) sLine += '\t' + _sGreek;
            sLine += "\r\n";
            return sLine;
        }
    }
}
