/*
 * Declares the contract of the application's main logic. It covers project state (XPort data,
 * group address mode, DMX gateway mode, save and export flags and the loaded path), and project
 * loading, saving, import and reconstruction. It also covers logging and message event handlers,
 * and the GUI lifecycle, translation, tree refreshes and control enabling. It defines the ETS
 * import and export versions and the group address layer modes, where the DoubleLayer and
 * TrippleLayer values equal their layer counts.
 */
using ZALNOVIO.ALBEZO.Core.Events;
using ZALNOVIO.ALBEZO.Core.Logging;
using ZALNOVIO.ALBEZO.XPort;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Logic.GuiInterfaces;

namespace WelraTia.Ett.Logic
{
    public enum ImportExportMode { Ets3, Ets4 }

    public enum GroupAddressMode
    {
        DoubleLayer = 2,
        TrippleLayer = 3,
        FreeLayer = 5
    }

    public interface IMainLogic
    {
        XPortData XPortData { get; set; }
        GroupAddressMode GrpAddrMode { get; set; }
        DmxGatewayMode DmxGwMode { get; set; }

        bool UnsavedUnknown { get; set; }

        // SystemMenu
        void SetGroupAdressMode(GroupAddressMode gam);

        void RegisterObject(object obj);
        void KnxContextMenuAction(ContextMenuItem m_ContextMenuT);
        void ProgramExit();


        void LogShow();

        void SetLogLevel(ETTLogLevel _LogLevel);

        void GuiLoad();

        void GuiShown();

        /// <summary>
        /// The ref parameter lets the implementation report back to the caller whether closing
        /// should be cancelled.
        /// </summary>
        void GuiClosing(ref bool _cancel);

        void SetDmxGatewayMode(DmxGatewayMode _Mode);
        void NewXPortData(XPortData _XPortData);
        /// <summary>
        /// One overload loads from a path and reports success as a bool; the other takes a gateway
        /// mode instead.
        /// </summary>
        bool LoadProject(string p);
        void LoadProject(DmxGatewayMode dmxGatewayMode);
        void SaveProject(string filePath);

        void WriteLog(ETTLogLevel _ETTLogLevel, string _Msg);
        
        void EventHandler_MsgException(object sender, EventException e);
        void EventHandler_MsgError(object sender, EventString e);
        void EventHandler_MsgInfo(object sender, EventString e);
        void EventHandler_MsgDebug(object sender, EventString e);

        void Translate();
        void InitImport(ImportExportMode importExportMode);
        void RefreshDmxTree();
        void RefreshKnxTree();
        void EnableControls();
        void DisableControls();
        bool Exportable { get; set; }
        string ActualLoadedPath { get; set; }

        void FillLastLoadedProjects(string path);
        bool ReconstructProject();
    }
}
