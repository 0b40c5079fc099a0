/*
 * Declares the main command surface a view must offer. It covers translation, log level and
 * project or firmware downloads, plus save and load dialogs, yes/no/cancel prompts and menu check
 * states. A text filter and a read-only import/export mode are exposed, and a recent-projects list
 * can be filled and reloaded.
 */
using ZALNOVIO.ALBEZO.Core;
using ZALNOVIO.ALBEZO.Core.Logging;
using ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Download;
using ZALNOVIO.ALBEZO.Gateway.Manager;
using ZALNOVIO.ALBEZO.Language;
using System.Collections.Generic;

namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IButtonView
    {
        void Translate();

        void LogLevelChanged(ETTLogLevel _LogLevel);

        /// <summary>
        /// The view receives all three download objects in one call and reports the outcome as a
        /// bool.
        /// </summary>
        bool doFirmwareDownload(ETTGwFirmwareDownload _GwFwDownload, DMXGw3ProjectDownload _GwProjDownload, ETTGwDownloadWebData _GwDownloadWebData);

        bool doProjectDownload(DMXGw3ProjectDownload _DMX3ProjectDownload);

        void EditPCIPAddress();

        void EnableSaveButtons(bool _DirtyFlag);

        void ShowNotification(string text);

        void ShowNotification(string text, string caption);

        string FilterProject
        {
            get;
            set;
        }

        /// <summary>
        /// The mode is get-only, so only the implementing view decides it.
        /// </summary>
        ImportExportMode IEMode
        {
            get;
        }

        string GetFileLoadPath();

        void SetDirtyFlag();

        void ShowSaveAsDialog(bool canOverride);

        void ShowLoadProject(string p);

        /// <summary>
        /// Takes two strings and answers with a CustomDialogResult rather than a bool, so a third,
        /// cancelling outcome can be returned.
        /// </summary>
        CustomDialogResult ShowYesNoCancel(string p, string p_2);

        string GetFileSavePath();

        /// <summary>
        /// Each menu state is pushed in as a bool. None of these menu setters has a matching
        /// getter.
        /// </summary>
        void menuDebugDmxGatewayModeMasterChecked(bool p);

        void menuDebugDmxGatewayModeSlaveChecked(bool p);

        void EnableMenuSetupGwDmxControl(bool enable);

        void menuGroupAddrDualChecked(bool p);

        void menuGroupAddrTrippleChecked(bool p);

        void menuGroupAddrFreeChecked(bool p);

        void RemoteTextTranslator(ETTTranslatedTextCollection _Text, string _RegionName);

        void LoadLastProject();

        /// <summary>
        /// Receives the list of earlier loaded project entries. LoadLastProject is the separate
        /// call that acts on it.
        /// </summary>
        void FillLastLoadedProjects(List<string> test);
    }
}
