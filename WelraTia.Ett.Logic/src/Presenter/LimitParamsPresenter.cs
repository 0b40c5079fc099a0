/*
 * Edits one limit entry of the DMX tree. InitData takes the LimitsData from the context menu node
 * and fills the view with its values, plus translated lists of external limit guidelines and limit
 * functions. Confirm writes the view back into the same object and replaces the KNX limit input
 * object when the guideline changed. It then marks the data dirty and refreshes the DMX tree.
 */
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Data.General;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Logic.GuiInterfaces;

namespace WelraTia.Ett.Logic.Presenter
{
    public class LimitParamsPresenter
    {
        #region Felder
        private ILimitParams m_View;
        private DataConnector m_DCon;
        private DataConnectorDmx m_DConDmx;
        private MainLogic m_MainLogic;
        private ContextMenuItem m_ContextMenu;
        /// <summary>
        /// The limit entry being edited. It is the node's own data object, so Confirm changes it in
        /// place.
        /// </summary>
        private LimitsData m_Limits;
        #endregion

        #region Kon- und Destruktor
        public LimitParamsPresenter(ILimitParams view)
        {
            this.m_View = view;
            m_MainLogic = (MainLogic)MainLogic.GetInstance;
            m_MainLogic.RegisterObject(this);
            this.m_DCon = DataConnector.GetInstance();
            this.m_DConDmx = DataConnectorDmx.GetInstance();
        }
        #endregion

        #region Methoden

        public void InitData(ContextMenuItem contextMenu)
        {
            this.m_ContextMenu = contextMenu;
            // InitData must run before Confirm, which writes into this object.
            this.m_Limits = (LimitsData)contextMenu.NodePropertyDmx.DataObject;

            // The array starts as the enum names, and each entry is replaced by its translation,
            // keeping enum order.
            string[] strExtLevels = System.Enum.GetNames(typeof (ExternalLimitGuidline));
            int index = 0;
            foreach (string temp in System.Enum.GetNames(typeof (ExternalLimitGuidline)))
            {
                strExtLevels[index] = NotifyHelper.Translate(temp);
                index++;
            }

            // Same approach for limit functions: translated names stay in enum order.
            string[] strLimitFunction = System.Enum.GetNames(typeof (LimitFunction));
            index = 0;
            foreach (string temp in System.Enum.GetNames(typeof (LimitFunction)))
            {
                strLimitFunction[index] = NotifyHelper.Translate(temp);
                index++;
            }
            this.m_View.DmxChannel = m_Limits.DmxChannel;
            this.m_View.LimitValue = m_Limits.LimitValue;
            this.m_View.Hysteresis = m_Limits.Hysteresis;
            this.m_View.CyclicSending = m_Limits.CyclicSending;
            this.m_View.SendOnChange = m_Limits.SendOnChange;
            this.m_View.PowerUpDelay = m_Limits.PowerUpDelay;
            this.m_View.PowerDownDelay = m_Limits.PowerDownDelay;
            this.m_View.ExtLimitsArray = strExtLevels;
            this.m_View.LimitFunctions = strLimitFunction;
            // Each selection is the enum's numeric value, used as a position in the translated
            // list.
            this.m_View.ExtLimitsSelected = (int) m_Limits.ExtLimigGuideline;
            this.m_View.LimitFunctionsSelected = (int) m_Limits.LimitFunctions;
        }



        public void Confirm()
        {
            m_Limits.DmxChannel = this.m_View.DmxChannel;
            m_Limits.LimitValue = this.m_View.LimitValue;
            m_Limits.Hysteresis = this.m_View.Hysteresis;
            m_Limits.CyclicSending = this.m_View.CyclicSending;
            m_Limits.SendOnChange = this.m_View.SendOnChange;
            m_Limits.PowerUpDelay = this.m_View.PowerUpDelay;
            m_Limits.PowerDownDelay = this.m_View.PowerDownDelay;

            // The limit input object is rebuilt only when the guideline selection changed. An
            // unchanged selection keeps the existing object and its links.
            if (m_Limits.ExtLimigGuideline != (ExternalLimitGuidline) m_View.ExtLimitsSelected)
            {
                if (m_Limits.LimitInputObj != null)
                {
                    // The old object's address links are cleared before it is replaced.
                    m_Limits.LimitInputObj.AssociatedKnxAdressList.Clear();
                }
                KnxObjectData lio;
                // Selection 1 builds an 8-bit value object and selection 2 a 1-bit switch object,
                // both with the write flag set and transmit cleared. Any other selection leaves no
                // input object.
                if (m_View.ExtLimitsSelected == 1)
                {
                    lio = m_DConDmx.BuildObjectData(Dpt.Wert, 8, KnxObjectType.Value);
                    lio.FlagWrite = true;
                    lio.FlagTransmit = false;
                    m_Limits.LimitInputObj = lio;
                }
                else if (m_View.ExtLimitsSelected == 2)
                {
                    lio = m_DConDmx.BuildObjectData(Dpt.Schalter, 1, KnxObjectType.Switch);
                    lio.FlagWrite = true;
                    lio.FlagTransmit = false;
                    m_Limits.LimitInputObj = lio;
                }
                else
                {
                    m_Limits.LimitInputObj = null;
                }
            }

            // Stored only after the comparison above, which needs the old value.
            m_Limits.ExtLimigGuideline = (ExternalLimitGuidline) m_View.ExtLimitsSelected;

            m_Limits.LimitFunctions = (LimitFunction) m_View.LimitFunctionsSelected;

            // Marks the data as changed and redraws the DMX tree so the edited entry shows its new
            // values.
            m_DCon.IsDirty = true;
            m_MainLogic.RefreshDmxTree();
        }

        #endregion
    }
}
