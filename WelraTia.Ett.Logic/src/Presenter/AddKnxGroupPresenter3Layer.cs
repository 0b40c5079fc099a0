/*
 * Drives the add-group dialog for three-level KNX group addresses. It covers three cases: a main
 * group from the root menu, a middle group under a clicked main group, and a group address under a
 * clicked middle group. InitialData records the context menu item and prefills the first free
 * slot. OnValueChange and Save branch again on that item's type and on the clicked node's
 * RangeTyp, so InitialData must run before them. When the typed address already exists, each case
 * locks input and shows the stored name. Save adds the entry, advances the fields to the next free
 * slot and refreshes the tree only after an addition.
 */
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Common;

namespace WelraTia.Ett.Logic.Presenter
{
    class AddKnxGroupPresenter3Layer : AddKnxGroupPresenter
    {
        protected internal AddKnxGroupPresenter3Layer(IAddKnxGroup addKnxGroup, GroupAddressMode gam)
            : base(addKnxGroup, gam)
        {

        }

        internal override void InitialData(ContextMenuItem contextMenuItem)
        {
            this.m_ContextMenuItem = contextMenuItem;
            KnxAddressData items = null;
            KnxRangeData parent = null;
            KnxRangeData parentMidGr = null;

            // The main-field limit is set before any branch, so it applies to all three cases.
            m_AddKnxGroup.SetMainMaxValue(Constants.Default.USHORT_31);

            if(contextMenuItem.Typ == ContextMenuItem.TypEnum.AddRoot)
            {
                this.VisibleUi(false, false, false);
                var mainResult = m_DataCon.GetFirstFreeMainGroup();
                m_AddKnxGroup.SetMainAdress(mainResult.MainGroup);
            }
            else if (Gam == GroupAddressMode.TrippleLayer)
            {
                // The mid and sub limits are set for both three-level cases before the node type
                // is checked.
                m_AddKnxGroup.SetMidMaxValue(Constants.Default.USHORT_7);
                m_AddKnxGroup.SetSubMaxValue(Constants.Default.USHORT_255);
                 // For a clicked node that is neither MainGroup nor MidGroup, only the limits are
                 // set and no field is prefilled.
                 if (contextMenuItem.NodePropertyKnx.Typ == RangeTyp.MainGroup)
                 {
                     this.VisibleUi(true, false, false);
                     parent = m_DataCon.GetRangeDataMain3LayerByAdress(
                         contextMenuItem.NodePropertyKnx.FullAddress);

                     // When GetFirstFreeMidGroup returns null, neither main nor mid is written,
                     // and the view keeps its previous values.
                     parentMidGr = m_DataCon.GetFirstFreeMidGroup(parent);
                     if (parentMidGr != null)
                     {
                         m_AddKnxGroup.SetMainAdress(parent.MainGroup);
                         m_AddKnxGroup.SetMidAdress(parentMidGr.MidGroup);
                     }
                 }
                 else if (contextMenuItem.NodePropertyKnx.Typ == RangeTyp.MidGroup)
                 {
                     // Only the address case builds the data point type combo box. It also passes
                     // true for all three VisibleUi flags, while the middle-group case passes true
                     // only for the first.
                     this.BuildComboBox();
                     this.VisibleUi(true, true, true);
                     parent = m_DataCon.GetRangeDataMid3LayerByAdress(
                         contextMenuItem.NodePropertyKnx.FullAddress);
                     // GetFirstFreeAdress on the clicked middle group's range gives the full
                     // prefill: main, mid, sub and data point type.
                     items = m_DataCon.GetFirstFreeAdress(parent);
                     m_AddKnxGroup.SetMainAdress(items.MainGroup);
                     m_AddKnxGroup.SetMidAdress(items.MidGroup);
                     m_AddKnxGroup.SetSubAdress(items.SubGroup3Layer);
                     m_AddKnxGroup.SetDmxSelectedDpt(this.DptToIndex(items.Dpt));
                 }
            }
            else { throw new GeneralLogicException(string.Empty); }
        }

        public override void OnValueChange()
        {
            var mainGr = m_AddKnxGroup.GetActualMainGr();
            var midGr = m_AddKnxGroup.GetActualMidGr();
            var subGr = m_AddKnxGroup.GetActualSubGr();
            // AddRoot is tested first, so a root item reaches OnValueChangeRoot in either layer
            // mode.
            if(m_ContextMenuItem.Typ == ContextMenuItem.TypEnum.AddRoot)
            {
                OnValueChangeRoot(mainGr);
            }
            else if (Gam == GroupAddressMode.TrippleLayer)
            {
                OnValueChange3Layer(mainGr, midGr, subGr);
            }
            else { throw new GeneralLogicException(string.Empty); }
        }

        /// <summary>
        /// Looks up a range at the main group's full address. If it exists, input is locked and its
        /// name shown; otherwise input is unlocked and the name cleared.
        /// </summary>
        private void OnValueChangeRoot(ushort mainGr)
        {
            var result = m_DataCon.GetRangeDataMain3LayerByAdress(AddressCalc.MainGroupAsFullAdress(mainGr));
            if (result != null)
            {
                m_AddKnxGroup.EnableUi(false);
                m_AddKnxGroup.SetName(result.Name);
            }
            else
            {
                m_AddKnxGroup.EnableUi(true);
                m_AddKnxGroup.SetName(string.Empty);
            }
        }

        /// <summary>
        /// What is checked depends on the clicked node. A MainGroup node checks whether the typed
        /// middle group exists, and a MidGroup node checks the full three-part address. Any other
        /// node type leaves the view unchanged.
        /// </summary>
        private void OnValueChange3Layer(ushort mainGr, ushort midGr, ushort subGr)
        {
            if (m_ContextMenuItem.NodePropertyKnx.Typ == RangeTyp.MainGroup)
            {
                var result = m_DataCon.GetRangeDataMid3LayerByAdress(AddressCalc.MidGroupAsFullAdress(mainGr, midGr));
                if (result != null)
                {
                    m_AddKnxGroup.EnableUi(false);
                    m_AddKnxGroup.SetName(result.Name);
                }
                else
                {
                    m_AddKnxGroup.EnableUi(true);
                    m_AddKnxGroup.SetName(string.Empty);
                }
            }
            else if (m_ContextMenuItem.NodePropertyKnx.Typ == RangeTyp.MidGroup)
            {
                // SubAdressExists decides the branch, and the entry is then fetched separately to
                // show its name and Dpt. For a free address the type display resets to
                // SimpleDpt.None.
                if (this.SubAdressExists(mainGr, midGr, subGr))
                {
                    var result = m_DataCon.GetAdressDataFromAdress(AddressCalc.FullAddress(mainGr, midGr, subGr));
                    m_AddKnxGroup.EnableUi(false);
                    m_AddKnxGroup.SetName(result.Name);
                    m_AddKnxGroup.SetDpt(result.Dpt.ToString());
                }
                else
                {
                    m_AddKnxGroup.EnableUi(true);
                    m_AddKnxGroup.SetName(string.Empty);
                    m_AddKnxGroup.SetDpt(SimpleDpt.None.ToString());
                }
            }
        }

        public override void Save()
        {
            var mainGr = m_AddKnxGroup.GetActualMainGr();
            var midGr = m_AddKnxGroup.GetActualMidGr();
            var subGr = m_AddKnxGroup.GetActualSubGr();
            // The combo index is mapped through SimpleDpt to a Dpt; only the group-address branch
            // passes it to AddAddress.
            var dpt = this.SimpleDptToDpt(this.SimpleTypeAsEnum(m_AddKnxGroup.GetDmxSelectedDpt()));
            var name = m_AddKnxGroup.GetActualName();
            var addRefreshTree = false;

            if(m_ContextMenuItem.Typ == ContextMenuItem.TypEnum.AddRoot)
            {
                // An existing main group is skipped, so nothing is added and RefreshTree gets
                // false.
                if (!MainGroupExists(mainGr))
                {
                    var result = m_DataCon.AddMainGroup(AddressCalc.MainGroupAsFullAdress(mainGr), name);
                    // Main and mid are prefilled from the StartAddress of the next free range; a
                    // null result keeps the typed values.
                    var temp = m_DataCon.GetNextFreeRange(result);
                    if (temp != null)
                    {
                        m_AddKnxGroup.SetMainAdress(AddressCalc.MainPartFromFullAdr(temp.StartAddress));
                        m_AddKnxGroup.SetMidAdress(AddressCalc.MidPartFromFullAdr(temp.StartAddress));
                    }
                    addRefreshTree = true;
                }
            }
            else if (Gam == GroupAddressMode.TrippleLayer)
            {
                if (m_ContextMenuItem.NodePropertyKnx.Typ == RangeTyp.MainGroup)
                {
                    // An existing middle group is skipped, so Save adds nothing and passes false
                    // to RefreshTree.
                    if (!MidGroupExists(mainGr, midGr))
                    {
                        var result = m_DataCon.AddMidGroup(AddressCalc.MidGroupAsFullAdress(mainGr, midGr), name);
                        // Only main and mid are moved, because a range's StartAddress is split
                        // with MainPartFromFullAdr and MidPartFromFullAdr. A null result leaves
                        // the typed values.
                        var temp = m_DataCon.GetNextFreeRange(result);
                        if (temp != null)
                        {
                            m_AddKnxGroup.SetMainAdress(AddressCalc.MainPartFromFullAdr(temp.StartAddress));
                            m_AddKnxGroup.SetMidAdress(AddressCalc.MidPartFromFullAdr(temp.StartAddress));
                        }
                        addRefreshTree = true;
                    }
                }
                else if (m_ContextMenuItem.NodePropertyKnx.Typ == RangeTyp.MidGroup)
                {
                    // A full address of 0 is never added and triggers no refresh.
                    if (AddressCalc.FullAddress(mainGr, midGr, subGr) == 0) addRefreshTree = false;
                    else if (!SubAdressExists(mainGr, midGr, subGr)) 
                    {
                        var result = m_DataCon.AddAddress(AddressCalc.FullAddress(mainGr, midGr, subGr), dpt, name);
                        m_DataCon.BuildSurrRanges(AddressCalc.FullAddress(mainGr, midGr, subGr));
                        // GetNextFreeAddress after the new entry sets all three fields, with the
                        // sub part taken by ClearFromMainMid, so the next Save starts from that
                        // free address.
                        var temp = m_DataCon.GetNextFreeAddress(result);
                        if (temp != null)
                        {
                            m_AddKnxGroup.SetMainAdress(AddressCalc.MainPartFromFullAdr(temp.Address));
                            m_AddKnxGroup.SetMidAdress(AddressCalc.MidPartFromFullAdr(temp.Address));
                            m_AddKnxGroup.SetSubAdress(AddressCalc.ClearFromMainMid(temp.Address));
                        }
                        addRefreshTree = true;
                    }
                }
            }
            else { throw new GeneralLogicException(string.Empty); }
            // Called on every non-throwing path, with true only when an entry was added.
            RefreshTree(addRefreshTree);
        }
    }
}
