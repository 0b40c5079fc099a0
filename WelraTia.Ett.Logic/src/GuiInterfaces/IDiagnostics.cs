/*
 * Declares a view with read/write version, IP and MAC strings, a translator call, a busy cursor
 * switch and a toggle for the restart control.
 */
using ZALNOVIO.ALBEZO.Language;

namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IDiagnostics
    {
        string Version { get; set; }

        string IpAddr {  get; set; }

        string MacAddr {  get; set; }

        void RemoteTextTranslator(ETTTranslatedTextCollection _Texte, string RegionName);

        #region Alert
        void BusyMouse(bool isBusy);

        void EnableRestartControl(bool enabled);

         #endregion
    }
}
