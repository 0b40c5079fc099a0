/*
 * Holds a language's name, key, English and native names, with German defaults for the
 * parameterless constructor and an ordering by Name so that lists of items can be sorted.
 */
using System;

namespace ZALNOVIO.ALBEZO.Language.Translate
{
    /// <summary> One Language Object.</summary>
	public class LanguageItem : IComparable
	{
		public const string defaultName = "deutsch";
		public const string defaultKey = "de";
		public const string defaultNative = "Deutsch";

		public const string defaultEnglish = "German";

		string m_Name;
		string m_Key;
		string m_Native;

		string m_English;

        /// <summary> Language Name | e.g.: deutsch </summary>
        public string Name
		{
			set
			{
				m_Name = value;
			}
            get
			{
				return m_Name;
			}
		}

        /// <summary> Language Key | e.g.: de </summary>
        public string Key
		{
			set
			{
				m_Key= value;
			}
            get
			{
				return m_Key;
			}
		}

        /// <summary> Language English signed | e.g.: German </summary>
        public string English
		{
            set
            {
                m_English = value;
            }
            get
            {
                return m_English;
            }
		}

        /// <summary> Language Native signed | e.g.: Deutsch </summary>
        public string Native
		{
            set
            {
                m_Native = value;
            }
            get
            {
                return m_Native;
            }
		}

        /// <summary>
        /// Parameter order is name, key, English, native, which differs from the TranslatorInfo
        /// constructor's name, native, English, key.
        /// </summary>
        public LanguageItem(string _Name, string _Key, string _English, string _Native)
		{
			m_Name = _Name;
			m_Key = _Key;
			m_English = _English;
			m_Native = _Native;
		}

		public LanguageItem() : this(defaultName, defaultKey, defaultEnglish, defaultNative)
		{
		}

		public override string ToString()
		{
			return $"{Name} | {Key} | {English} | {Native}";
		}

        #region IComparable Members

        /// <summary>
        /// Orders by Name using the string's culture-aware CompareTo; a null or non-LanguageItem
        /// argument throws ArgumentException, and a null Name on this item throws
        /// NullReferenceException.
        /// </summary>
        public int CompareTo(Object obj)
		{
			LanguageItem _else = obj as LanguageItem;
			if (_else == null)
			{
				throw new ArgumentException("object is not a 'LanguageItem'");
			}
			return this.Name.CompareTo(_else.Name);
		}

        #endregion

	}

}
