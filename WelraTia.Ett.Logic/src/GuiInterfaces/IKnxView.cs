/*
 * Declares a tree view of NodePropertyKnx data with a read/write group address mode. It provides
 * drag-and-drop hooks, context-menu and double-click information, and calls that open add, edit
 * and delete dialogs.
 */
using ZALNOVIO.ALBEZO.Language;

namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IKnxView
    {
        GroupAddressMode GrpAddrMode { get; set; }

        void ShowData(NodePropertyKnx knx);

        /// <summary>
        /// Refresh takes the mode as well as the data, beside the GrpAddrMode property.
        /// </summary>
        void RefreshDataInvoke(NodePropertyKnx knx, GroupAddressMode gam);

        object GetSelectedItem();

        void ShowDialog(string temp);

        /// <summary>
        /// Drag data comes back untyped as object, unlike the DMX view.
        /// </summary>
        object Presenter_getDragData();
        void Presenter_setCheckResult(bool res);
        void Presenter_setDragEnterResult();
        ContextMenuItem GetSelectedContextMenuItem();

        void ShowAddKnxGroup();

        void ShowAddKnxFreeRange();

        void ShowEditKnxGroup();

        void ShowEditKnxRange();

        void ShowDeleteKnxGroup();

        /// <summary>
        /// The only event in these view contracts.
        /// </summary>
        event CommunicationHandler OnCommunication;

        void Translate();

        ContextMenuItem GetDoubleClickInfo();
    }
}
