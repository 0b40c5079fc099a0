/*
 * Detaches one KNX group address from the KNX object that owns it, working through a dialog
 * reached via IDecoupleSubGroup. The constructor registers with MainLogic and takes the
 * DataConnector singleton. InitialData must run before Execute, because it stores the context menu
 * item and resolves the address being removed. Execute then finds the owning object through the
 * node's parent, removes the address, picks a new transmitting address and refreshes both trees.
 */
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.General;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Logic.GuiInterfaces;

namespace WelraTia.Ett.Logic.Presenter
{
    public class DecoupleSubGroupPresenter
    {

        private IDecoupleSubGroup m_DecoupleSubGroup;
        private ContextMenuItem m_ContextMeunT;
        private DataConnector m_DataCon;
        private MainLogic m_MainLogic;
        private KnxAddressData m_AddressData;
        public GroupAddressMode GrpAddrMode
        {
            get;
            set;
        }


        public DecoupleSubGroupPresenter(IDecoupleSubGroup decoupleSubGroup)
        {
            m_MainLogic = (MainLogic)MainLogic.GetInstance;
            m_MainLogic.RegisterObject(this);
            m_DecoupleSubGroup = decoupleSubGroup;
            m_DataCon = DataConnector.GetInstance();
        }

        internal void InitialData(ContextMenuItem contextMenuT)
        {
            m_ContextMeunT = contextMenuT;
            // Precondition: the selected node's DataObject must be a KnxAddressData, or this cast
            // throws InvalidCastException.
            m_AddressData = (KnxAddressData)m_ContextMeunT.NodePropertyDmx.DataObject;

            // The dialog text joins five fields with " - ", in the order address, name, main
            // group, mid group, three-level subgroup.
            System.Text.StringBuilder _sb = new System.Text.StringBuilder();
            _sb.Append(m_AddressData.Address);
            _sb.Append(" - ");
            _sb.Append(m_AddressData.Name);
            _sb.Append(" - ");
            _sb.Append(m_AddressData.MainGroup);
            _sb.Append(" - ");
            _sb.Append(m_AddressData.MidGroup);
            _sb.Append(" - ");
            _sb.Append(m_AddressData.SubGroup3Layer);

            m_DecoupleSubGroup.SetTextBox(_sb.ToString());
        }

        public void Execute()
        {
            KnxObjectData _knxObj;
            // A parent that is a LimitsData is not a KNX object itself, so its LimitOutputObj is
            // used instead. Any other parent must be a KnxObjectData.
            if (m_ContextMeunT.NodePropertyDmx.ParentNode.DataObject is LimitsData)
            {
                _knxObj = ((LimitsData)m_ContextMeunT.NodePropertyDmx.ParentNode.DataObject).LimitOutputObj;
            }
            else
            {
                _knxObj = (KnxObjectData)m_ContextMeunT.NodePropertyDmx.ParentNode.DataObject;
            }
            // If the address being removed is the current transmitting address, it is cleared
            // first, so the object never points at an address it no longer holds.
            if (_knxObj.TransmittingKnxAdress != null && m_AddressData == _knxObj.TransmittingKnxAdress)
            {
                _knxObj.TransmittingKnxAdress = null;
            }
            m_DataCon.KnxObjDataRemKnxAddressData(_knxObj, m_AddressData);
            // After removal, the first remaining associated address becomes the transmitting
            // address. If none remain, the value stays as the check above left it.
            if (_knxObj.AssociatedKnxAdressList.Count > 0)
            {
                _knxObj.TransmittingKnxAdress = _knxObj.AssociatedKnxAdressList[0];
            }
            RefreshTree(true);
        }

        /// <summary>
        /// Does nothing unless executed is true. Otherwise it closes the dialog and then redraws
        /// both the DMX and the KNX tree.
        /// </summary>
        protected internal void RefreshTree(bool executed)
        {
            if (executed)
            {
                m_DecoupleSubGroup.CloseWindow();
                m_MainLogic.RefreshDmxTree();
                m_MainLogic.RefreshKnxTree();
            }
        }
    }
}
