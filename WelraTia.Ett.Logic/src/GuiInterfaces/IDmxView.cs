/*
 * Declares a tree view of NodePropertyDmx data. It provides context-menu and double-click
 * information, modal windows, master mode, drag-and-drop support, a physical address, translation
 * and notifications.
 */
using ZALNOVIO.ALBEZO.Language;

namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IDmxView
    {
        void ShowData(NodePropertyDmx np);

        ContextMenuItem GetSelectedContextMenuItem();

        void RefreshDataInvoke(NodePropertyDmx tree);

        void ShowModalWindow(ContextMenuItem m_ContextMenuT);

        void Translate();

        void SetMaster(bool p);

        ContextMenuItem GetDoubleClickInfo();

        /// <summary>
        /// Write-only, so the view gets the group address mode but never reports it.
        /// </summary>
        GroupAddressMode Gam { set; }

        /// <summary>
        /// Drag data is returned typed as DragDrop, and the check outcome is passed back as a bool.
        /// </summary>
        DragDrop Presenter_getDragData();
        void Presenter_setCheckResult(bool p);

        object GetSelectedItem();
        void SetPhysicalAddress(string p);
        ETTTranslatedTextCollection Translate(ETTTranslatedTextCollection eTTTranslatedTextCollection);
        void showNotification(string p);
        /// <summary>
        /// The only prompt here that returns the answer, as a bool.
        /// </summary>
        bool ShowYesNoNotification(string text, string caption);
    }
}
