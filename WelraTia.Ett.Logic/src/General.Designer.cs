namespace WelraTia.Ett.Logic
{
    /// <summary>
    /// General settings of the logic (same kind as WelraTia.Ett.Common.Constants).
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
    public sealed partial class General : global::System.Configuration.ApplicationSettingsBase
    {

        private static General defaultInstance = ((General)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new General())));

        public static General Default
        {
            get
            {
                return defaultInstance;
            }
        }

        // start-up group address mode of the KNX view: 3 = GroupAddressMode.TrippleLayer
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int GROUP_ADR_MODE
        {
            get
            {
                return ((int)(this["GROUP_ADR_MODE"]));
            }
        }
    }
}
