/*
 * Holds the name, native name, English name and key of one language file, set through the
 * constructors, Init or Clear.
 */
namespace ZALNOVIO.ALBEZO.Language.Translate
{
    public class TranslatorInfo
	{
		#region const.

		private const string defaultName = "deutsch";

		private const string defaultNative = "Deutsch (Deutschland)";

		private const string defaultEnglish = "German (Germany)";

		private const string defaultKey = "de-DE";

		#endregion

		#region properties

		string m_Name;

		string m_Native;

		string m_English;

		string m_Key;


		public string Name
		{ 
			get { return m_Name; } 
		}

		public string Native
		{ 
			get { return m_Native; } 
		}


		public string English
		{
			get { return m_English; }
		}

		public string Key
		{
			get { return m_Key; }
		}

		#endregion

		#region constructor

		public TranslatorInfo(string _Name, string _Native, string _English, string _Key)
		{
			Init(_Name, _Native, _English, _Key);
		}

		/// <summary>
		/// The defaults use the regional form, de-DE and German (Germany), unlike LanguageItem's
		/// plain de defaults.
		/// </summary>
		public TranslatorInfo() : this(defaultName, defaultNative, defaultEnglish, defaultKey)
		{}

		#endregion

		#region public

		/// <summary>
		/// Replaces all four fields; ReadTranslatorInfo refreshes an existing instance through
		/// this.
		/// </summary>
		public void Init(string _Name, string _Native, string _English, string _Key)
		{
			m_Name = _Name;
			m_Native = _Native;
			m_English = _English;
			m_Key = _Key;
		}

		public void Clear()
		{
			m_Name = string.Empty;
			m_Native = string.Empty;
			m_English = string.Empty;
			m_Key = string.Empty;
		}

		#endregion

		/// <summary>
		/// Returns only the native name, not the other fields.
		/// </summary>
		public override string ToString()
		{
			return m_Native;
		}


	}
}
