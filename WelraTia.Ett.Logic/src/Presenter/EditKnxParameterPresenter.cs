/*
 * Loads the KNX physical address and telegram rate into a parameter view and writes them back on
 * confirm. The constructor fills the view at once, splitting the 16-bit address into area (top 4
 * bits), line (next 4) and device (low 8); Confirm packs them again and stores both values only
 * when the packed address is non-zero.
 */
#region using

using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Logic.GuiInterfaces;

#endregion

namespace WelraTia.Ett.Logic.Presenter
{
    public class EditKnxParameterPresenter
    {
        #region fields

        private IEditKnxParameter m_View;
    private MainLogic m_MainLogic;

    private DataConnector m_DataConnector;

        #endregion

        #region CONSTRUCTORS

        public EditKnxParameterPresenter(IEditKnxParameter view)
        {
            m_View = view;
            m_MainLogic = (MainLogic)MainLogic.GetInstance;
            m_DataConnector = DataConnector.GetInstance();
            InitialData();
        }

        #endregion

        #region METHODS

        internal void InitialData()
        {
            m_View.AreaMaxVal = 15;
            m_View.LineMaxVal = 15;
            m_View.DeviceMaxVal = 255;
            ushort p = m_DataConnector.PhysicalAddress;
            m_View.Area = p >> 12;
            m_View.Line = (p >> 8) & 0x0F;
            m_View.Device = p & 0xFF;
            m_View.TelegramRate=m_DataConnector.TelegramRate;
        }

        //Collect information and persists data
        public void Confirm()
        {
            ushort address = (ushort) ((m_View.Area << 12) + (m_View.Line << 8) + m_View.Device);
            bool executed = false;
            if (address > 0)
            {
                executed = true;
                m_DataConnector.PhysicalAddress = address;
                m_DataConnector.TelegramRate = m_View.TelegramRate;
            }

            RefreshTree(executed);
        }

        protected internal void RefreshTree(bool executed)
        {
            if (executed)
            {
                m_View.CloseWindow();
                // Only the DMX tree is refreshed after a successful save.
                m_MainLogic.RefreshDmxTree();
            }
            else
            {
                m_View.ShowNotification(NotifyHelper.Translate("NOT_SAVED_NOTIFICATION"));
            }
        }

        #endregion
    }
}
