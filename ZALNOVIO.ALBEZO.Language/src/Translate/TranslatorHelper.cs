/*
 * Builds, reads and saves XML language files whose root element is ZALNOVIO.ETT.ETTCore.Language.
 * Create makes the root with its version and language attributes and can write it at once.
 * SelectOrCreateSingleNode and CreateTextItem add text elements under slash paths, and
 * ReadTranslatorInfo copies the root attributes back into a TranslatorInfo.
 */
using System;
using System.IO;
using System.Xml;

using ZALNOVIO.ALBEZO.Core.Events;


namespace ZALNOVIO.ALBEZO.Language.Translate
{
	internal static class TranslatorHelper
	{

        internal static event System.EventHandler<EventString> Message;

        private static void ggfMessage(string _Message)
        {
            if (Message == null) return;

            Message(typeof(LanguageExport), new EventString(_Message));
        }

        /// <summary>
        /// Splits an absolute slash path into its parent path and last segment, skipping the empty
        /// segment before the leading slash. Example: "/a/b/c" gives parent "/a/b" and name "c",
        /// and "/a" gives an empty parent.
        /// </summary>
        internal static void SplitPathToParent(string _sPath, out string _sParent, out string _sName)
		{
			_sParent = string.Empty;
			_sName = string.Empty;

			string[] SplplitPath = _sPath.Split('/');
			int numSplitPath_m1 = SplplitPath.Length - 1;
			for (int i = 1; i < numSplitPath_m1; i++)
			{
				_sParent += "/" + SplplitPath[i];
			}
			_sName = SplplitPath[numSplitPath_m1];
		}

		/// <summary>
		/// Root attributes that are absent stay empty strings; Init takes name, native, English,
		/// key in that order.
		/// </summary>
		internal static void ReadTranslatorInfo(
			XmlDocument _XmlDocument, 
			ref TranslatorInfo _TranslatorInfo,
			string _Name)
		{
            var xmlRoot = _XmlDocument.SelectSingleNode("ZALNOVIO.ETT.ETTCore.Language");
			if (xmlRoot == null)
			{
				throw new Exception("no xmlRoot 'ZALNOVIO.ETT.ETTCore.Language'");
			}

            // We always use the active File Name for the Name.

            string _Native = string.Empty;
			string _English = string.Empty;
			string _Key = string.Empty;

			foreach (XmlAttribute a in xmlRoot.Attributes)
			{
				if (a.Name == "native")
				{
					_Native = a.Value;
				}
				if (a.Name == "english")
				{
					_English = a.Value;
				}
				if (a.Name == "key")
				{
					_Key = a.Value;
				}
			}
			_TranslatorInfo.Init(_Name, _Native, _English, _Key);
		}

		/// <summary>
		/// Returns the node at an absolute XPath, creating missing elements from the top down by
		/// recursing on the parent path. Example: for "/ZALNOVIO.ETT.ETTCore.Language/Form1/ok"
		/// with only the root present, the call on the parent creates Form1, then ok is appended to
		/// it. The recursion ends at an existing node or at the empty path, which returns null.
		/// </summary>
		internal static XmlNode SelectOrCreateSingleNode(XmlDocument _XmlDocument, string _sPath)
		{
			// read node
			XmlNode n = _XmlDocument.SelectSingleNode(_sPath);
			if (n != null)
			{
				return n;
			}
			// end: fatal error
			if (_sPath == "")
			{
				return null;
			}
			// read parent
			string sParent = "";
			string[] saPath = _sPath.Split('/');
			int iCount = saPath.Length;
			for (int i = 1; i < iCount - 1; i++)
			{
				sParent = sParent + '/' + saPath[i];
			}
			XmlNode nParent = SelectOrCreateSingleNode(_XmlDocument, sParent);
			// create node
			XmlElement e = _XmlDocument.CreateElement(saPath[iCount - 1]);
			nParent.AppendChild(e);
			n = _XmlDocument.SelectSingleNode(_sPath);
			return n;
		}

		internal static void CreateTextItem(XmlDocument _XmlDocument, TranslatorItem _Item)
		{
			// Each call appends a new element, even when one named Input already exists under
			// Position.
			XmlNode n = SelectOrCreateSingleNode(_XmlDocument, _Item.Position);
			XmlElement e = _XmlDocument.CreateElement(_Item.Input); 
			n.AppendChild(e);
			XmlAttribute a = e.SetAttributeNode("output", string.Empty);
			a.Value = _Item.Output;
		}

		/// <summary>
		/// The version attribute is always 2.0; with _WriteFile false the document is only
		/// returned, letting callers fill it before SaveToFile.
		/// </summary>
		internal static XmlDocument Create(string _Directory, string _sName, string _sKey, string _sEnglish, string _sNative, bool _WriteFile)
		{
			XmlDocument _xmlDoc = new XmlDocument();
			_xmlDoc.LoadXml("<ZALNOVIO.ETT.ETTCore.Language/>");
			XmlElement _xmlRoot = _xmlDoc.DocumentElement;
			XmlAttribute a_version = _xmlRoot.SetAttributeNode("version", "");
			a_version.Value = "2.0";
			XmlAttribute a_name = _xmlRoot.SetAttributeNode("name", "");
			a_name.Value = _sName;
			XmlAttribute a_key = _xmlRoot.SetAttributeNode("key", "");
			a_key.Value = _sKey;
			XmlAttribute a_english = _xmlRoot.SetAttributeNode("english", "");
			a_english.Value = _sEnglish;
			XmlAttribute a_native = _xmlRoot.SetAttributeNode("native", "");
			a_native.Value = _sNative;

			if (_WriteFile == true)
			{
				SaveToFile(_Directory, _sName, _xmlDoc);
			}
			return _xmlDoc;
		}

		/// <summary>
		/// The file path comes from LanguageHelper.BuildFilePath; the writer is disposed even if
		/// Save throws.
		/// </summary>
		internal static void SaveToFile(string _Directory, string _sName, XmlDocument _XmlDocument)
		{
			using (StreamWriter sw = new StreamWriter(LanguageHelper.BuildFilePath(_Directory, _sName)))
			{
				_XmlDocument.Save(sw);
			}
		}

		internal static void Create(string _Directory, string _sName, string _sKey, string _sEnglish, string _sNative)
		{
			Create(_Directory, _sName, _sKey, _sEnglish, _sNative, true);
		}

		internal static void Create(string _Directory, LanguageItem _LanguageItem)
		{
			Create(_Directory, _LanguageItem.Name, _LanguageItem.Key, _LanguageItem.English, _LanguageItem.Native);
		}
	}
}
