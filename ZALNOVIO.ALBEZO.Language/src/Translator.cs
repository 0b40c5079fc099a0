/*
 * Holds one loaded language document and answers lookups against it. Load first flushes pending
 * additions to the previous language, then reads <name>.lan from the assembly's directory. When
 * files are missing it falls back to the default language and finally calls
 * TranslatorHelper.Create. Translate maps a namespace, region and input to an XPath under the root
 * element and returns the output attribute of the matching node. On a miss it raises
 * NoTranslationFound and, if EditorTranslateItem is set and accepts, inserts the new item and
 * marks the document as changed, so the next Flush or Load writes it back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using ZALNOVIO.ALBEZO.Core.Events;
using ZALNOVIO.ALBEZO.Language.Events;
using ZALNOVIO.ALBEZO.Language.Translate;

namespace ZALNOVIO.ALBEZO.Language
{
	internal class Translator
	{
		public delegate bool DelegateEditorTranslateItem(ref TranslatorItem _TranslatorItem);

		protected string m_Directory;

		/// <summary>
		/// Set only when Translate inserts an accepted new item, and cleared only by Load; Save
		/// leaves it set.
		/// </summary>
		private bool m_fHasNewStrings;

		/// <summary>
		/// Optional callback. When it is null, a missing translation returns the '!NO TEXT!' marker
		/// and nothing is added.
		/// </summary>
		internal DelegateEditorTranslateItem EditorTranslateItem;

		private TranslatorInfo m_TranslatorInfo;

		protected XmlDocument m_XmlDocument;

		internal string DefaultLanguage => "deutsch";

		internal bool LanguageLoaded { get; private set; }

		/// <summary>
		/// These read m_TranslatorInfo, which Load clears first, so after a failed Load they show
		/// the cleared info.
		/// </summary>
		internal string Language => m_TranslatorInfo.Name;

		internal string LanguageKey => m_TranslatorInfo.Key;

		internal string Native => m_TranslatorInfo.Native;

		internal string English => m_TranslatorInfo.English;

		internal bool HasNewStrings => m_fHasNewStrings;

		/// <summary>
		/// When set, the text proposed to the editor for a missing entry is prefixed with '!X!'.
		/// </summary>
		internal bool UseXXX { get; set; }

		internal event EventHandler<EventException> ExceptionMsg;

		internal event EventHandler<EventString> WarningMsg;

		internal event EventHandler<EventTranslation> NoTranslationFound;

		internal event EventHandler<EventArgs> LanguageChanged;

		internal Translator()
		{
			LanguageLoaded = false;
			// Language files are looked up in the directory of AssemblyInfo.AssemblyPath().
			m_Directory = Path.GetDirectoryName(ZALNOVIO.ALBEZO.Core.Helper.AssemblyInfo.AssemblyPath());
			m_XmlDocument = null;
			m_fHasNewStrings = false;
			m_TranslatorInfo = new TranslatorInfo();
		}

		private bool fireNoTranslationFound(string _sNameSpace, string _sRegion, string _sInput)
		{
			if (this.NoTranslationFound == null)
			{
				return false;
			}
			try
			{
				this.NoTranslationFound(this, new EventTranslation(_sNameSpace, _sRegion, _sInput));
				return true;
			}
			catch
			{
				return false;
			}
		}

		private bool fireExceptionMsg(Exception _Exception)
		{
			if (this.ExceptionMsg == null)
			{
				return false;
			}
			this.ExceptionMsg(this, new EventException(_Exception));
			return true;
		}

		private bool fireWarningMsg(string _Message)
		{
			if (this.WarningMsg == null)
			{
				return false;
			}
			this.WarningMsg(this, new EventString(_Message));
			return true;
		}

		private bool fireLanguageChanged()
		{
			if (this.LanguageChanged == null)
			{
				return false;
			}
			this.LanguageChanged(this, new EventArgs());
			return true;
		}

		/// <summary>
		/// Replaces every occurrence, rescanning from the start after each one. _c must be
		/// non-empty and _sReplace must not contain _c, or the loop never ends; ' ' to '%20' meets
		/// both conditions.
		/// </summary>
		private void GgfReplaceCharakter(ref string _sData, string _c, string _sReplace)
		{
			for (int i = _sData.IndexOf(_c); i != -1; i = _sData.IndexOf(_c))
			{
				_sData = _sData.Substring(0, i) + _sReplace + _sData.Substring(i + _c.Length);
			}
		}

		/// <summary>
		/// Spaces in any segment become '%20' before the path is split; for example, an input 'Save
		/// as' becomes 'Save%20as'.
		/// </summary>
		private void GgfReplaceCharakters(ref string _sData)
		{
			GgfReplaceCharakter(ref _sData, " ", "%20");
		}

		/// <summary>
		/// Builds an absolute XPath below the root element and drops empty segments. ("Main",
		/// "TextPool", "btnOk") gives "/ZALNOVIO.ETT.ETTCore.Language/Main/TextPool/btnOk", and an
		/// empty _sInput gives "/ZALNOVIO.ETT.ETTCore.Language/Main/TextPool".
		/// </summary>
		private string XmlPathFromRegion(string _sNameSpace, string _sRegion, string _sInput)
		{
			string text = "/ZALNOVIO.ETT.ETTCore.Language/" + _sNameSpace + "/" + _sRegion + "/" + _sInput;
			GgfReplaceCharakters(ref text);
			string[] array = text.Split('/');
			text = string.Empty;
			foreach (string text2 in array)
			{
				if (!string.IsNullOrEmpty(text2))
				{
					text = text + "/" + text2;
				}
			}
			return text;
		}

		/// <summary>
		/// Flush runs first, while m_TranslatorInfo still names the old language, so unsaved
		/// additions go to the old file. Clearing the info earlier would make Save return false and
		/// lose them.
		/// </summary>
		internal void Load(string _Name)
		{
			Flush();
			m_XmlDocument = null;
			m_XmlDocument = new XmlDocument();
			m_fHasNewStrings = false;
			m_TranslatorInfo.Clear();
			LanguageLoaded = false;
			// Fallback order: an empty name becomes 'deutsch'. A missing file for another name
			// switches to 'deutsch' with warnings. If that file is missing too,
			// TranslatorHelper.Create is called and the read is attempted once more. Example:
			// Load('english') with no english.lan reads deutsch.lan and records 'deutsch' as the
			// name.
			if (string.IsNullOrEmpty(_Name))
			{
				_Name = DefaultLanguage;
				fireWarningMsg("no language defined, changing to default '" + _Name + "'");
			}
			string text = LanguageHelper.BuildFilePath(m_Directory, _Name);
			if (!File.Exists(text))
			{
				fireWarningMsg("language file '" + _Name + "' not found");
				if (_Name != DefaultLanguage)
				{
					_Name = DefaultLanguage;
					fireWarningMsg("changing to default language '" + _Name + "'");
					text = LanguageHelper.BuildFilePath(m_Directory, _Name);
				}
				if (!File.Exists(text))
				{
					fireWarningMsg("language '" + _Name + "' not found, create it");
					TranslatorHelper.Create(m_Directory, new LanguageItem());
				}
			}
			// If the file still cannot be read, this throws and leaves LanguageLoaded false with
			// an empty, non-null document. Translate then searches that empty document instead of
			// returning '!NO LANGUAGE!'.
			if (!LanguageHelper.Load(m_XmlDocument, text))
			{
				throw new Exception("unable to read language file");
			}
			TranslatorHelper.ReadTranslatorInfo(m_XmlDocument, ref m_TranslatorInfo, _Name);
			LanguageLoaded = true;
			if (this.LanguageChanged != null)
			{
				this.LanguageChanged(this, new EventArgs());
			}
		}

		/// <summary>
		/// Writes to the file named by the loaded language's Name. Returns false when no document
		/// or name is present, or when the write fails.
		/// </summary>
		internal bool Save()
		{
			if (m_XmlDocument == null)
			{
				return false;
			}
			if (string.IsNullOrEmpty(m_TranslatorInfo.Name))
			{
				return false;
			}
			string fileName = LanguageHelper.BuildFilePath(m_Directory, m_TranslatorInfo.Name);
			return LanguageHelper.Save(m_XmlDocument, fileName);
		}

		/// <summary>
		/// Saves only when Translate has added strings; otherwise it returns false without touching
		/// the file.
		/// </summary>
		internal bool Flush()
		{
			if (m_fHasNewStrings)
			{
				return Save();
			}
			return false;
		}

		/// <summary>
		/// Takes the first language whose Native matches exactly and loads it by Name. Returns
		/// false and keeps the current language when none matches.
		/// </summary>
		internal bool LoadFromNativeName(string _Native)
		{
			List<TranslatorInfo> list = Languages();
			foreach (TranslatorInfo item in list)
			{
				if (item.Native == _Native)
				{
					Load(item.Name);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// A missing directory gives an empty list and an ExceptionMsg event instead of an
		/// exception.
		/// </summary>
		internal List<TranslatorInfo> Languages()
		{
			List<TranslatorInfo> result;
			try
			{
				result = LanguageHelper.Languages(m_Directory);
			}
			catch (Exception ex)
			{
				result = new List<TranslatorInfo>();
				if (this.ExceptionMsg != null)
				{
					this.ExceptionMsg(this, new EventException(ex));
				}
			}
			return result;
		}

		/// <summary>
		/// Returns '!NO LANGUAGE!' before the first Load, the node's output attribute when found,
		/// the editor's accepted text after a miss, and '!NO TEXT!' otherwise. An empty region
		/// means 'TextPool'. Exceptions during the lookup go to ExceptionMsg, and the text gathered
		/// so far is returned.
		/// </summary>
		internal string Translate(string _sNameSpace, string _sRegion, string _sInput)
		{
			string text = "!NO TEXT!";
			if (m_XmlDocument == null)
			{
				return "!NO LANGUAGE!";
			}
			bool flag = false;
			try
			{
				if (string.IsNullOrEmpty(_sRegion))
				{
					_sRegion = "TextPool";
				}
				string text2 = XmlPathFromRegion(_sNameSpace, _sRegion, _sInput);
				string _Position = string.Empty;
				string _Input = string.Empty;
				// Its two results become the Position and Input of the new item if the lookup
				// misses.
				TranslatorHelper.SplitPathToParent(text2, out _Position, out _Input);
				XmlNode xmlNode = m_XmlDocument.SelectSingleNode(text2);
				if (xmlNode != null)
				{
					// Only the attribute named 'output' is used; a node without one counts as a
					// miss.
					foreach (XmlAttribute attribute in xmlNode.Attributes)
					{
						if (attribute.Name == "output")
						{
							text = attribute.Value;
							flag = true;
						}
					}
				}
				if (!flag)
				{
					fireNoTranslationFound(_sNameSpace, _sRegion, _sInput);
					if (EditorTranslateItem != null)
					{
						TranslatorItem translatorItem = new TranslatorItem();
						translatorItem.Position = _Position;
						translatorItem.Input = _Input;
						if (UseXXX)
						{
							translatorItem.Output = "!X!" + _Input;
						}
						else
						{
							translatorItem.Output = _Input;
						}
						// Only an accepted edit is stored: the item goes into the in-memory
						// document, and the flag makes the next Flush or Load write it to disk.
						if (EditorTranslateItem(ref translatorItem))
						{
							TranslatorHelper.CreateTextItem(m_XmlDocument, translatorItem);
							text = translatorItem.Output;
							m_fHasNewStrings = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				fireExceptionMsg(ex);
			}
			return text;
		}
	}
}
