/*
 * Two presenters drive the dialog that edits one KNX group address or group range: one for the
 * two-layer layout (main and sub) and one for the three-layer layout (main, mid and sub).
 * InitialData sets the input limits on the view and works out from the context menu item whether
 * an address, a main group or a mid group is being edited. It loads the matching record from
 * m_DataCon into m_AddressData or m_RangeData and fills the view from it. Save reads the view
 * back, takes the same branch and calls m_DataCon to edit, rename or move. It then refreshes the
 * tree only when something was changed. InitialData must run first, because Save relies on the
 * fields that InitialData sets.
 */
using WelraTia.Ett.Common;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Logic.GuiInterfaces;
using Constants = WelraTia.Ett.Common.Constants;

namespace WelraTia.Ett.Logic.Presenter
{
    /// <summary>
    /// group address setup in 2 layer.
    /// </summary>
    internal class EditKnxGroupPresenter2Layer : EditKnxGroupPresenter
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="editKnxGroup">edit address interface</param>
        /// <param name="gam">gam info</param>
        protected internal EditKnxGroupPresenter2Layer(IEditKnxGroup editKnxGroup, GroupAddressMode gam)
            : base(editKnxGroup, gam)
        {
        }

        /// <summary>
        /// initialize the main values
        /// </summary>
        /// <param name="contextMenuItem">context menu item with the source of the address</param>
        internal override void InitialData(ContextMenuItem contextMenuItem)
        {
            // The combo box is built before any DPT index is selected on it further down.
            BuildComboBox();
            m_ContextMenuItem = contextMenuItem;
            // The input limits are set before any value is written to the view. The two-layer
            // layout has no mid field, so only the main and sub limits are set.
            m_EditKnxGroup.SetMainMaxValue(Constants.Default.USHORT_15);
            m_EditKnxGroup.SetSubMaxValue(Constants.Default.USHORT_2047);
            // A DMX node, a subgroup or a referenced subgroup is edited as a single address. Any
            // other kind except a main group throws. NodePropertyKnx is read only when
            // NodePropertyDmx is null.
            if (m_ContextMenuItem.NodePropertyDmx != null || m_ContextMenuItem.NodePropertyKnx.Typ == RangeTyp.SubGroup ||
                m_ContextMenuItem.NodePropertyKnx.Typ == RangeTyp.ReferencedSubGroup)
            {
                // address
                VisibleUi(false, true, true);
                // A DMX node already carries its address record. Otherwise the record is looked up
                // by the node's full address.
                if (m_ContextMenuItem.NodePropertyDmx != null)
                {
                    // This direct cast throws InvalidCastException if DataObject holds a different
                    // type.
                    m_AddressData = (KnxAddressData)m_ContextMenuItem.NodePropertyDmx.DataObject;
                }
                else
                {
                    m_AddressData = m_DataCon.GetAdressDataFromAdress(m_ContextMenuItem.NodePropertyKnx.FullAddress);
                }
                // The sub field gets the two-layer sub value, so the view shows main/sub.
                m_EditKnxGroup.SetMainAddress(m_AddressData.MainGroup);
                m_EditKnxGroup.SetSubAddress(m_AddressData.SubGroup2Layer);
                m_EditKnxGroup.SetName(m_AddressData.Name);
                m_EditKnxGroup.SetDmxSelectedDpt(DptToIndex(m_AddressData.Dpt));
                // If the address is used by any DMX association or any limit, the DPT choice is
                // locked, so its type cannot change while it is still referenced.
                var dmxtemp = m_DataCon.CheckAddressForAssociation(m_AddressData);
                var limitsData = m_DataCon.CheckAddressForAssociationInLimits(m_AddressData);
                // if linked via dmx or limits disable the combobox
                if (dmxtemp.Count > 0 || limitsData.Count > 0)
                    m_EditKnxGroup.EnableDptUi(false);
            }
            else if (m_ContextMenuItem.NodePropertyKnx.Typ == RangeTyp.MainGroup)
            {
                // main group
                VisibleUi(false, false, false);
                // A main group is a range record and not an address, so only its main number and
                // name are shown.
                m_RangeData = m_DataCon.GetRangeDataMain3LayerByAdress(m_ContextMenuItem.NodePropertyKnx.FullAddress);
                m_EditKnxGroup.SetMainAddress(m_RangeData.MainGroup);
                m_EditKnxGroup.SetName(m_RangeData.Name);
            }
            else
            {
                // Any other node kind cannot be edited here.
                throw new GeneralLogicException("INIT_PROBLEM");
            }
        }

        /// <summary>
        /// save the new value depend on the kind of the group address
        /// </summary>
        public override void Save()
        {
            // Every field is read whatever the node kind is. Each branch below uses only the
            // values it needs.
            ushort mainVal = m_EditKnxGroup.GetActualMainGr();
            ushort subVal = m_EditKnxGroup.GetActualMidGr();
            ushort actSubVal = m_EditKnxGroup.GetActualSubGr();
            // The combo selection is turned back into a Dpt through the simple-type enum. This is
            // the reverse of DptToIndex in InitialData.
            Dpt newDpt = SimpleDptToDpt(SimpleTypeAsEnum(m_EditKnxGroup.GetDmxSelectedDpt()));
            string newName = m_EditKnxGroup.GetActualName();
            bool refreshTree = false;

            // The same test as in InitialData is repeated, so Save takes the branch that matches
            // the data it loaded.
            if (m_ContextMenuItem.NodePropertyDmx != null || m_ContextMenuItem.NodePropertyKnx.Typ == RangeTyp.SubGroup ||
                m_ContextMenuItem.NodePropertyKnx.Typ == RangeTyp.ReferencedSubGroup)
            {
                // address
                var knxAddressData = m_DataCon.EditAddress(m_AddressData, AddressCalc.FullAddress(mainVal, subVal, actSubVal), newDpt, newName);
                if (knxAddressData != null)
                {
                    refreshTree = true;
                }
            }
            else if (m_ContextMenuItem.NodePropertyKnx.Typ == RangeTyp.MainGroup)
            {
                // main
                m_RangeData = m_DataCon.GetRangeDataMain3LayerByAdress(m_ContextMenuItem.NodePropertyKnx.FullAddress);
                // Main group number with zero for the lower parts gives the full address of the
                // main group itself. That lets it be compared with the node's own address.
                ushort mainfull = AddressCalc.FullAddress(mainVal, Constants.Default.USHORT_0, Constants.Default.USHORT_0);
                // name has changed - but not the address
                if (mainfull == m_ContextMenuItem.NodePropertyKnx.FullAddress)
                {
                    // The same main number means only the name can have changed.
                    m_DataCon.SetRangeName(m_RangeData, newName);
                    refreshTree = true;
                }
                else if (m_DataCon.ValidMoveMainDest(m_RangeData, mainfull))
                {
                    // the address and name should be change
                    m_DataCon.SetRangeName(m_RangeData, newName);
                    // The name is set before the move, so the moved range carries the new name. If
                    // the destination is not valid, nothing is saved and the tree is not
                    // refreshed.
                    m_DataCon.MoveMainGroup2Layer(m_RangeData, mainfull);
                    refreshTree = true;
                }
            }

            // refresh tree
            RefreshTree(refreshTree);
        }
    }

    /// <summary>
    /// group address setup in 3 layer.
    /// </summary>
    internal class EditKnxGroupPresenter3Layer : EditKnxGroupPresenter
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="editKnxGroup">edit address interface</param>
        /// <param name="gam">gam info</param>
        protected internal EditKnxGroupPresenter3Layer(IEditKnxGroup editKnxGroup, GroupAddressMode gam)
            : base(editKnxGroup, gam)
        {
        }

        /// <summary>
        /// initialize the main values
        /// </summary>
        /// <param name="contextMenuItem">context menu item with the source of the address</param>
        internal override void InitialData(ContextMenuItem contextMenuItem)
        {
            // The layout is the same as the two-layer InitialData, but it also handles mid groups
            // and the mid field.
            BuildComboBox();
            m_ContextMenuItem = contextMenuItem;
            m_EditKnxGroup.SetMainMaxValue(Constants.Default.USHORT_15);
            // In the three-layer layout the mid and sub limits replace the single two-layer sub
            // limit.
            m_EditKnxGroup.SetMidMaxValue(Constants.Default.USHORT_7);
            m_EditKnxGroup.SetSubMaxValue(Constants.Default.USHORT_255);
            if (m_ContextMenuItem.NodePropertyDmx != null || m_ContextMenuItem.NodePropertyKnx.Typ == RangeTyp.SubGroup ||
                m_ContextMenuItem.NodePropertyKnx.Typ == RangeTyp.ReferencedSubGroup)
            {
                // address
                VisibleUi(true, true, true);
                // A DMX node supplies the record directly. Otherwise it is looked up by full
                // address.
                if (m_ContextMenuItem.NodePropertyDmx != null)
                {
                    // This cast throws InvalidCastException if DataObject is not a KnxAddressData.
                    m_AddressData = (KnxAddressData)m_ContextMenuItem.NodePropertyDmx.DataObject;
                }
                else
                {
                    m_AddressData = m_DataCon.GetAdressDataFromAdress(m_ContextMenuItem.NodePropertyKnx.FullAddress);
                }
                m_EditKnxGroup.SetMainAddress(m_AddressData.MainGroup);
                m_EditKnxGroup.SetMidAddress(m_AddressData.MidGroup);
                // The three-layer sub value is used here, which is the counterpart of
                // SubGroup2Layer in the two-layer presenter.
                m_EditKnxGroup.SetSubAddress(m_AddressData.SubGroup3Layer);
                m_EditKnxGroup.SetName(m_AddressData.Name);
                m_EditKnxGroup.SetDmxSelectedDpt(DptToIndex(m_AddressData.Dpt));
                // Both association checks must come back empty for the DPT combo box to stay
                // enabled.
                var dmxtemp = m_DataCon.CheckAddressForAssociation(m_AddressData);
                var limitsData = m_DataCon.CheckAddressForAssociationInLimits(m_AddressData);
                // if linked via dmx or limits disable the combobox
                if (dmxtemp.Count > 0 || limitsData.Count > 0)
                {
                    m_EditKnxGroup.EnableDptUi(false);
                }

            }
            else
                // Main or Mid
                if (m_ContextMenuItem.NodePropertyKnx.Typ == RangeTyp.MainGroup)
                {
                    // main group
                    VisibleUi(false, false, false);
                    // For a main group only the main number and name are filled.
                    m_RangeData = m_DataCon.GetRangeDataMain3LayerByAdress(m_ContextMenuItem.NodePropertyKnx.FullAddress);
                    m_EditKnxGroup.SetMainAddress(m_RangeData.MainGroup);
                    m_EditKnxGroup.SetName(m_RangeData.Name);

                }
                else if (m_ContextMenuItem.NodePropertyKnx.Typ == RangeTyp.MidGroup)
                {
                    // mid group
                    VisibleUi(true, false, false);
                    // A mid group shows its main and mid numbers. It keeps the result in
                    // m_RangeData, which Save uses when only the name changes.
                    m_RangeData = m_DataCon.GetRangeDataMid3LayerByAdress(m_ContextMenuItem.NodePropertyKnx.FullAddress);
                    m_EditKnxGroup.SetMainAddress(m_RangeData.MainGroup);
                    m_EditKnxGroup.SetMidAddress(m_RangeData.MidGroup);
                    m_EditKnxGroup.SetName(m_RangeData.Name);
                }
                else
                {
                    // Node kinds other than an address, a main group or a mid group are rejected.
                    throw new GeneralLogicException("INIT_PROBLEM");
                }
        }

        /// <summary>
        /// save the new value depend on the kind of the group address
        /// </summary>
        public override void Save()
        {
            // The mid field value is read into subVal and used as the middle part of every full
            // address built below.
            ushort mainVal = m_EditKnxGroup.GetActualMainGr();
            ushort subVal = m_EditKnxGroup.GetActualMidGr();
            ushort actSubVal = m_EditKnxGroup.GetActualSubGr();
            // The DPT is read here, but only the address branch uses it.
            Dpt newDpt = SimpleDptToDpt(SimpleTypeAsEnum(m_EditKnxGroup.GetDmxSelectedDpt()));
            string newName = m_EditKnxGroup.GetActualName();
            bool refreshTree = false;

            // group address exists
            if (m_ContextMenuItem.NodePropertyDmx != null || m_ContextMenuItem.NodePropertyKnx.Typ == RangeTyp.SubGroup ||
                m_ContextMenuItem.NodePropertyKnx.Typ == RangeTyp.ReferencedSubGroup)
            {
                // One call stores the edited address, its DPT and its name. A non-null result
                // marks the tree for refresh.
                var knxAddressData = m_DataCon.EditAddress(m_AddressData, AddressCalc.FullAddress(mainVal, subVal, actSubVal), newDpt, newName);
                if (knxAddressData != null)
                {
                    refreshTree = true;
                }
            }
            else if (m_ContextMenuItem.NodePropertyKnx.Typ == RangeTyp.MainGroup)
            {
                // main group
                m_RangeData = m_DataCon.GetRangeDataMain3LayerByAdress(m_ContextMenuItem.NodePropertyKnx.FullAddress);
                // The main number with mid and sub set to zero identifies the main group. An equal
                // value means only the name was edited.
                ushort mainfull = AddressCalc.FullAddress(mainVal, Constants.Default.USHORT_0, Constants.Default.USHORT_0);
                // name has changed - but not the address
                if (mainfull == m_ContextMenuItem.NodePropertyKnx.FullAddress)
                {
                    m_DataCon.SetRangeName(m_RangeData, newName);
                    refreshTree = true;
                }
                else if (m_DataCon.ValidMoveMainDest(m_RangeData, mainfull))
                {
                    // the address and name should be change
                    m_DataCon.SetRangeName(m_RangeData, newName);
                    // The range is renamed first and then moved, and only after ValidMoveMainDest
                    // accepts the destination.
                    m_DataCon.MoveMainGroup3Layer(m_RangeData, mainfull);
                    refreshTree = true;
                }
            }
            else if (m_ContextMenuItem.NodePropertyKnx.Typ == RangeTyp.MidGroup)
            {
                // mid group
                ushort tmpMidFull = AddressCalc.FullAddress(mainVal, subVal, Constants.Default.USHORT_0);
                // This looks for an existing mid group at the new address. A non-null result
                // blocks the move below.
                var chk = m_DataCon.GetRangeDataMid3LayerByAdress((tmpMidFull));
                // name has changed - but not the address
                if (tmpMidFull == m_ContextMenuItem.NodePropertyKnx.FullAddress)
                {
                    // For a name-only change the range loaded during InitialData is renamed.
                    m_DataCon.SetRangeName(m_RangeData, newName);
                    refreshTree = true;
                }
                else if ((chk == null) && m_DataCon.ValidMoveMidDest(m_RangeData, tmpMidFull))
                {
                    // the address and name should be change
                    m_RangeData = m_DataCon.GetRangeDataMid3LayerByAdress(m_ContextMenuItem.NodePropertyKnx.FullAddress);
                    // The range is re-read at the node's original address before it is renamed and
                    // moved to tmpMidFull.
                    m_DataCon.SetRangeName(m_RangeData, newName);
                    // The last argument is passed as false. If the destination check fails, or a
                    // mid group already exists there, nothing is saved.
                    m_DataCon.MoveMidGroup(m_RangeData, tmpMidFull, false);
                    refreshTree = true;
                }
            }

            // refresh the tree if neccessary
            RefreshTree(refreshTree);
        }
    }
}
