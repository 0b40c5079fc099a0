/*
 * Forwards lookups to the single internal Translator and applies them to forms, context menus and
 * text collections. Dialogs let the user pick a language to load, or create a new language file
 * from the known languages. All language files of a folder can be exported to a tab-separated
 * file, imported back, or round-tripped through the system's editor for that file. The constructor
 * routes the Translator's events and the helper classes' Message events to the m_Translator_
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ZALNOVIO.ALBEZO.Core.Events;
using ZALNOVIO.ALBEZO.Language.Forms;
using ZALNOVIO.ALBEZO.Language.Helper;
using ZALNOVIO.ALBEZO.Language.Translate;


//-----------------------------------------------------------------------------

namespace ZALNOVIO.ALBEZO.Language
{
    /// <summary>
    /// The one translator of the program. It reads the language files ("name.lan", XML) from the
    /// program folder through the internal Translator; a text without entry gives "!NO TEXT!" and
    /// raises NoTranslationFound.
    /// </summary>
    public class ETTTranslator : ETTTranslatorBase
    {
        #region "Public"
        //+++++++++++++++++++++++++++++++++++++++

        //--- Properties -----------------------------
        public static ETTTranslator Instance
        {
            // The constructor is private, so this getter is the only way to create an instance.
            get
            {
                if (m_Instance == null)
                    m_Instance = new ETTTranslator();

                return m_Instance;
            }
        }

        //- - - - - - - - - - - - -
        /// <summary>Name of the loaded language file (without ".lan").</summary>
        public string Language
        {
            get { return m_Translator.Language; }
        }

        //--- Methods --------------------------------

        //-------------------------------------
        public static string NameSpace(MethodBase _MethodBase)
        {
            return Infos.NameSpace(_MethodBase);
        }

        //-------------------------------------
        public void Load(string _Name)
        {
            try
            {
                // A failure to load is reported through fireExceptionMsg and is not thrown to the
                // caller.
                m_Translator.Load(_Name);
            }
            catch (Exception oException)
            {
                fireExceptionMsg(oException);
            }
        }

        //-------------------------------------
        public string Translate(string _NameSpace, string _Region, string _Key)
        {
            return m_Translator.Translate(_NameSpace, _Region, _Key);
        }

        //-------------------------------------
        public void Translate(string _NameSpace, string _Region,
                              ETTTranslatedTextCollection _Texte)
        {
            // Each value is looked up by the key at the same index and written back in place, so
            // the collection's count and order stay the same.
            for (int i = 0; i < _Texte.Count; i++)
            {
                _Texte.Value(i, m_Translator.Translate(_NameSpace, _Region, _Texte.Key(i)));
            }
        }

        //-------------------------------------
        /// <summary>
        /// The caption is looked up under the form's Name as region and key, the controls by
        /// their Name under the form's Name (see TranslateControl).
        /// </summary>
        public void Translate(string _NameSpace, Form _Form)
        {
            // The Name serves as both the region and the key for the caption, so a form without
            // one cannot be translated and throws.
            if (string.IsNullOrEmpty(_Form.Name))
                throw new Exception("Form without Name");

            _Form.Text = m_Translator.Translate(_NameSpace, _Form.Name, _Form.Name);
            this.TranslateControl(_NameSpace, _Form);
        }

        //-------------------------------------
        /// <summary>
        /// TranslateObject skips context menus, so their items are translated here, with the
        /// menu's Name as region.
        /// </summary>
        public void Translate(string _NameSpace, ContextMenuStrip _Menu)
        {
            // A null menu is ignored, but a menu with no Name throws, because the Name is the
            // region of its items.
            if (_Menu == null)
                return;

            if (string.IsNullOrEmpty(_Menu.Name))
                throw new Exception("ContextMenuStrip without Name");

            foreach (ToolStripItem oItem in _Menu.Items)
            {
                this.TranslateObject(_NameSpace, _Menu.Name, oItem);
            }
        }

        //-------------------------------------
        /// <summary>Shows the languages found in the program folder and loads the chosen one.</summary>
        public void SelectLanguage()
        {
            List<TranslatorInfo> liInfo = m_Translator.Languages();
            FormSelectLanguage Dialog = new FormSelectLanguage();
            foreach (TranslatorInfo Info in liInfo)
            {
                // The second argument marks the currently loaded language so that the dialog can
                // show it as the current choice.
                Dialog.Add(Info, Info.Name == m_Translator.Language);
            }

            if (Dialog.ShowDialog() != DialogResult.OK)
                return;

            // The as-cast gives null if the selection is not a TranslatorInfo; in that case no
            // language is loaded.
            TranslatorInfo Selected = Dialog.Selected as TranslatorInfo;
            if (Selected != null)
                Load(Selected.Name);
        }

        //-------------------------------------
        /// <summary>Creates the language file of one known language in _Directory.</summary>
        public void LanguageCreate(string _Directory)
        {
            FormSelectLanguage Dialog = new FormSelectLanguage();
            foreach (LanguageItem Item in LanguageHelper.KnownLanguages())
            {
                // No entry is marked, because none of the known languages is treated as current
                // here.
                Dialog.Add(Item, false);
            }

            if (Dialog.ShowDialog() != DialogResult.OK)
                return;

            LanguageItem Selected = Dialog.Selected as LanguageItem;
            if (Selected == null)
                return;

            // An existing file is never overwritten; the user gets a warning and nothing is
            // created.
            if (File.Exists(LanguageHelper.BuildFilePath(_Directory, Selected.Name)))
            {
                fireWarningMsg("language '" + Selected.Name + "' exists already");
                return;
            }

            TranslatorHelper.Create(_Directory, Selected);
        }

        //-------------------------------------
        /// <summary>Writes all languages of _Directory into one tab separated file.</summary>
        public void LanguagesExportCvs(string _Directory)
        {
            SaveFileDialog Dialog = new SaveFileDialog();
            Dialog.InitialDirectory = _Directory;
            Dialog.Filter = constCsvFilter;

            if (Dialog.ShowDialog() != DialogResult.OK)
                return;

            ExportCsv(Dialog.FileName, _Directory);
        }

        //-------------------------------------
        /// <summary>Builds the language files of _Directory from a tab separated file.</summary>
        public void LanguagesImportCvs(string _Directory)
        {
            OpenFileDialog Dialog = new OpenFileDialog();
            Dialog.InitialDirectory = _Directory;
            Dialog.Filter = constCsvFilter;

            if (Dialog.ShowDialog() != DialogResult.OK)
                return;

            ImportCsv(Dialog.FileName, _Directory);
        }

        //-------------------------------------
        /// <summary>
        /// Exports all languages to "Languages.csv" in _Directory, opens it with the program the
        /// system has for it and imports it again after that program ends.
        /// </summary>
        public void LanguagesEditCsv(string _Directory)
        {
            // The file has a fixed name in _Directory, so each edit replaces the previous export.
            string sFile = _Directory + Path.DirectorySeparatorChar + constCsvEditFile;

            // If the export fails, the editor is not started and nothing is imported.
            if (!ExportCsv(sFile, _Directory))
                return;

            try
            {
                // The file is opened with the program the system associates with .csv. If Start
                // returns no process, there is nothing to wait for and the import runs at once.
                Process oProcess = Process.Start(sFile);
                if (oProcess != null)
                    oProcess.WaitForExit();
            }
            catch (Exception oException)
            {
                // If the editor cannot be started, the import is skipped, so the files in
                // _Directory stay as they were.
                fireExceptionMsg(oException);
                return;
            }

            ImportCsv(sFile, _Directory);
        }

        //+++++++++++++++++++++++++++++++++++++++
        #endregion

        //-------------------------------------
        #region "Private"
        //+++++++++++++++++++++++++++++++++++++++

        private const string constCsvFilter = "CSV (*.csv)|*.csv|*.*|*.*";
        private const string constCsvEditFile = "Languages.csv";

        //-------------------------------------
        private ETTTranslator()
        {
            m_Translator = new Translator();
            // The Translator's four events are wired before any Load call, so the first language
            // load already reports through these handlers.
            m_Translator.LanguageChanged += m_Translator_LanguageChanged;
            m_Translator.NoTranslationFound += m_Translator_NoTranslationFound;
            m_Translator.WarningMsg += m_Translator_WarningMsg;
            m_Translator.ExceptionMsg += m_Translator_ExceptionMsg;

            // These Message events belong to the helper classes rather than to an instance, and
            // all of them go to the same warning handler.
            LanguageHelper.Message += m_Translator_WarningMsg;
            TranslatorHelper.Message += m_Translator_WarningMsg;
            LanguageExport.Message += m_Translator_WarningMsg;
            LanguageImport.Message += m_Translator_WarningMsg;
        }

        //-------------------------------------
        private bool ExportCsv(string _File, string _Directory)
        {
            // The Translator is flushed before the files of _Directory are listed and read by
            // LanguageExport.
            m_Translator.Flush();

            List<string> liNames = new List<string>();
            // Every language file found in _Directory is exported, not only the one that is
            // loaded.
            foreach (TranslatorInfo Info in LanguageHelper.Languages(_Directory))
            {
                liNames.Add(Info.Name);
            }

            return LanguageExport.Execute(_File, _Directory, liNames);
        }

        //-------------------------------------
        private void ImportCsv(string _File, string _Directory)
        {
            // The current language is reloaded only if the import succeeded and a language was
            // loaded, so the imported texts take effect at once.
            if (LanguageImport.Execute(_File, _Directory) && m_Translator.LanguageLoaded)
                Load(m_Translator.Language);
        }

        //+++++++++++++++++++++++++++++++++++++++
        #endregion
    }
}
