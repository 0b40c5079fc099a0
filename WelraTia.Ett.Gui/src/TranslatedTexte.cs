/*
 * Keeps a single lazily created set of translated strings. On creation it uses reflection to
 * collect the name of every string property as a lookup key. Translate then fills the values from
 * the language file, and each property returns the value stored under its own name.
 */
using ZALNOVIO.ALBEZO.Language;

namespace WelraTia.Ett.Gui
{
    /// <summary>
    /// Übersetzte Texte der Hauptansichten (Tabellenüberschriften, Tooltips der Statuszeile), Region
    /// "TranslatedTexte" der Sprachdatei. Translate() liest sie nach einem Sprachwechsel neu.
    /// </summary>
    public class TranslatedTexte
    {
        private static TranslatedTexte m_Instance;
        private ETTTranslatedTextCollection m_Texte = new ETTTranslatedTextCollection();

        public static TranslatedTexte Instance
        {
            get
            {
                if (m_Instance == null)
                    m_Instance = new TranslatedTexte();
                return m_Instance;
            }
        }

        private TranslatedTexte()
        {
            // Only properties of type string become keys. Instance is of type TranslatedTexte, so
            // it is left out. A new string property becomes a key with no other change needed.
            foreach (System.Reflection.PropertyInfo pi in GetType().GetProperties())
            {
                if (pi.PropertyType == typeof(string))
                    m_Texte.Add(pi.Name);
            }
            // Fills the values at once, so the first access to Instance already returns translated
            // text.
            Translate();
        }

        public void Translate()
        {
            // Looks up each key under this class's namespace and the fixed region
            // "TranslatedTexte", overwriting the values in place.
            ETTTranslator.Instance.Translate(GetType().Namespace, "TranslatedTexte", m_Texte);
        }

        /// <summary>
        /// nameof keeps the lookup key equal to the property name that the constructor registered.
        /// Renaming a property also renames the key expected in the language file.
        /// </summary>
        public string MainWindow_DmxGruppen { get { return m_Texte.Value(nameof(MainWindow_DmxGruppen)); } }
        public string MainWindow_DmxGruppe { get { return m_Texte.Value(nameof(MainWindow_DmxGruppe)); } }
        public string MainWindow_DmxChannel { get { return m_Texte.Value(nameof(MainWindow_DmxChannel)); } }
        public string MainWindow_knxObj { get { return m_Texte.Value(nameof(MainWindow_knxObj)); } }
        public string MainWindow_Maingroups { get { return m_Texte.Value(nameof(MainWindow_Maingroups)); } }
        public string MainWindow_Midgroups { get { return m_Texte.Value(nameof(MainWindow_Midgroups)); } }
        public string MainWindow_Subgroups { get { return m_Texte.Value(nameof(MainWindow_Subgroups)); } }
        public string MainWindow_Groupaddress { get { return m_Texte.Value(nameof(MainWindow_Groupaddress)); } }
        public string StatusToolTips_Mode { get { return m_Texte.Value(nameof(StatusToolTips_Mode)); } }
        public string StatusToolTips_Dirty { get { return m_Texte.Value(nameof(StatusToolTips_Dirty)); } }
        public string StatusToolTips_KNXObjects { get { return m_Texte.Value(nameof(StatusToolTips_KNXObjects)); } }
        public string StatusToolTips_KNXConnections { get { return m_Texte.Value(nameof(StatusToolTips_KNXConnections)); } }
        public string StatusToolTips_DmxMasterConnections { get { return m_Texte.Value(nameof(StatusToolTips_DmxMasterConnections)); } }
        public string StatusToolTips_PCIPAddress { get { return m_Texte.Value(nameof(StatusToolTips_PCIPAddress)); } }
        public string StatusToolTips_Info { get { return m_Texte.Value(nameof(StatusToolTips_Info)); } }
    }
}
