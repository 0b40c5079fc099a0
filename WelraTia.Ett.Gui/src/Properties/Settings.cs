using System.Configuration;

namespace WelraTia.Ett.Gui.Properties
{
    /// <summary>
    /// Anwendungseinstellungen; ModernStyle: Bäume und Tabellen im Explorer-Stil (Windows Vista und neuer).
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("True")]
        public bool ModernStyle
        {
            get { return (bool)this["ModernStyle"]; }
        }
    }
}
