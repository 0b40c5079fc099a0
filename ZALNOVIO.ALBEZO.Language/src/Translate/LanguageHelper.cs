/*
 * Provides the file-level helpers shared by the translator and the exporter. They build the path
 * of a language file, read and write a language XML document, list the language files in a
 * directory and supply a fixed list of known languages. Failures are reported through the static
 * Message event and turned into false or a skipped entry, except where GetFiles itself throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

using ZALNOVIO.ALBEZO.Core.Events;

namespace ZALNOVIO.ALBEZO.Language.Translate
{
    internal static class LanguageHelper
    {
        //+++++++++++++++++++++++++++++++++++

        //--- Events ---------------------------------

        //---------------------------------
        public static event EventHandler<EventString> Message;

        //--- Methods --------------------------------

        //---------------------------------
        private static void ggfMessage(string _Message)
        {
            if (Message == null)
                return;

            Message(typeof(LanguageExport), new EventString(_Message));
        }

        //-------------------------------------
		internal static string BuildFilePath(string _Directory, string _Name)
		{
			return _Directory + System.IO.Path.DirectorySeparatorChar + _Name + ".lan";
		}

		//-------------------------------------
		internal static LanguageItems KnownLanguages()
		{
			LanguageItems items = new LanguageItems();

			items.Add(new LanguageItem("deutsch",     "de",    "German",               "Deutsch"             ));
			items.Add(new LanguageItem("deutschDE",   "de-DE", "German (Germany)",     "Deutsch (Deutschland)"));
			items.Add(new LanguageItem("deutschCH",   "de-CH", "German (Switzerland)", "Deutsch (Schweiz)"   ));
			items.Add(new LanguageItem("deutsch",     "de-AT", "German (Austria)",     "Deutsch (Österreich)"));
            items.Add(new LanguageItem("deutsch",     "de-LU", "German (Luxembourg)",  "Deutsch Luxemburg)"));
            items.Add(new LanguageItem("deutsch",     "de-LI", "German (Lichtenstein)", "Deutsch (Lichtenstein)"));

			items.Add(new LanguageItem("english",     "en",    "English",              "English"             ));
			items.Add(new LanguageItem("englishUS",   "en-US", "English (United States)",     "English (United States)"));
			items.Add(new LanguageItem("englishGB",   "en-GB", "English (Great Britain)",     "English (Great Britain)"));

			items.Add(new LanguageItem("french",      "fr",    "French",               "Français"             ));
			items.Add(new LanguageItem("frenchFR",    "fr-FR", "French (France)",      "Français (France)"));

            return items;
        }

	    //-------------------------------------
	    internal static bool Load(XmlDocument  _XmlDocument,
		                          string       _sFileName)
		{
			if (string.IsNullOrEmpty(_sFileName))
			    return false;
			
			if (!File.Exists(_sFileName))
				return false;
			
			try
			{
				using (StreamReader sr = new StreamReader(_sFileName))
				{
					_XmlDocument.Load(sr);
					return true;
				}
			}
			catch (Exception oException)
			{
				ggfMessage(oException.Message);
			}
			
			return false;
	    }
	    
	    //-------------------------------------
	    internal static bool Save(XmlDocument  _XmlDocument,
		                          string       _FileName)
	    {
  			if (_XmlDocument == null)
			    return false;
	
			if (string.IsNullOrEmpty(_FileName))
			    return false;
			
			try
			{
			    using (StreamWriter sw = new StreamWriter(_FileName))
			    {
			        _XmlDocument.Save(sw);
			        return true;
			    }
			}
			catch (Exception oException)
			{
				ggfMessage(oException.Message);
			}
			
			return false;

	    }

	    //-------------------------------------
	    internal static List<TranslatorInfo> Languages(string _Directory)
	    {
	        List<TranslatorInfo> liInfo = new List<TranslatorInfo>();
			DirectoryInfo di = new DirectoryInfo(_Directory);

			foreach(FileInfo fi in di.GetFiles())
			{
				try
				{
					if (fi.Extension == ".lan")
					{
					    XmlDocument xmlDocument = new XmlDocument();
		
						using (StreamReader sr = new StreamReader(fi.FullName))
						{
						    try
						    {
						        xmlDocument.Load(sr);
						        TranslatorInfo m_TranslatorInfo = new TranslatorInfo();
								TranslatorHelper.ReadTranslatorInfo(xmlDocument, 
						                                            ref m_TranslatorInfo,
						                                            Path.GetFileNameWithoutExtension(fi.FullName));
						        liInfo.Add(m_TranslatorInfo);
						    }
						    catch
						    {
						    }
					    }
					}
				}
				catch (Exception oException)
				{
					ggfMessage(oException.Message);
				}
			}
			
			return liInfo;
		}
		
		//-------------------------------------
	}
}
