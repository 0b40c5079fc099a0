/*
 * Drives the add-group dialog for two-level KNX group addresses. From the root menu it adds a main
 * group, and under a clicked node it adds a group address. InitialData stores the context menu
 * item and prefills the view with the first free slot. OnValueChange and Save branch on that
 * stored item, so InitialData must run before either of them. When the typed address is already
 * taken, OnValueChange locks input and shows the stored entry. Save adds the entry, moves the
 * fields to the next free slot and asks for a tree refresh only when something was added.
 */
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Common;

namespace WelraTia.Ett.Logic.Presenter
{
    class AddKnxGroupPresenter2Layer : AddKnxGroupPresenter
    {
        protected internal AddKnxGroupPresenter2Layer(IAddKnxGroup addKnxGroup, GroupAddressMode gam)
            : base(addKnxGroup, gam)
        {

        }

        internal override void InitialData(ContextMenuItem contextMenuItem)
        {
            this.m_ContextMenuItem = contextMenuItem;
            KnxAddressData items = null;
            KnxRangeData parent = null;

            // The main-field limit is set before branching, so the root case and the address case
            // share it.
            m_AddKnxGroup.SetMainMaxValue(Constants.Default.USHORT_31);

            // Any item other than AddRoot is accepted only in DoubleLayer mode; in any other mode
            // a GeneralLogicException with an empty message is thrown.
            if(contextMenuItem.Typ == ContextMenuItem.TypEnum.AddRoot)
            {
                this.VisibleUi(false, false, false);
                var mainResult = m_DataCon.GetFirstFreeMainGroup();
                m_AddKnxGroup.SetMainAdress(mainResult.MainGroup);
            }
            else if(Gam == GroupAddressMode.DoubleLayer)
            {
                this.BuildComboBox();
                this.VisibleUi(false, true, true);
                // The clicked node's full address locates its main-group range. GetFirstFreeAdress
                // on that range then supplies the main group, sub group and data point type used
                // to prefill the view.
                parent = m_DataCon.GetRangeDataMain3LayerByAdress(contextMenuItem.NodePropertyKnx.FullAddress);
                items = m_DataCon.GetFirstFreeAdress(parent);
                m_AddKnxGroup.SetMainAdress(items.MainGroup);
                m_AddKnxGroup.SetSubAdress(items.SubGroup2Layer);
                // Only the address case sets a sub-field limit and selects a data point type; the
                // root case writes neither.
                m_AddKnxGroup.SetSubMaxValue(Constants.Default.USHORT_2047);
                m_AddKnxGroup.SetDmxSelectedDpt(this.DptToIndex(items.Dpt));
            }
            else { throw new GeneralLogicException(string.Empty); }
        }

        public override void OnValueChange()
        {
            var mainGr = m_AddKnxGroup.GetActualMainGr();
            var midGr = m_AddKnxGroup.GetActualMidGr();
            var subGr = m_AddKnxGroup.GetActualSubGr();

            if (m_ContextMenuItem.Typ == ContextMenuItem.TypEnum.AddRoot)
            {
                OnValueChangeRoot(mainGr);
            }
            else if (Gam == GroupAddressMode.DoubleLayer)
            {
                OnValueChange2Layer(mainGr, subGr);
            }
            else { throw new GeneralLogicException(string.Empty); }
        }

        /// <summary>
        /// Looks up a range at the main group's full address. A hit means the main group already
        /// exists, so input is locked and its name is shown. A miss unlocks input and clears the
        /// name.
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

        private void OnValueChange2Layer(ushort mainGr, ushort subGr)
        {
            // The KnxAddressData is built only to get the combined Address for main and sub; it
            // carries an empty name and is not stored.
            var addr = new KnxAddressData(mainGr, subGr, string.Empty);

            if(m_DataCon.GetAdressDataFromAdress(addr.Address) != null)
            {
                var adrExist = m_DataCon.GetAdressDataFromAdress(addr.Address);
                m_AddKnxGroup.EnableUi(false);
                m_AddKnxGroup.SetName(adrExist.Name);
                // The existing entry's Dpt is shown as text; for a free address the view falls
                // back to SimpleDpt.None.
                m_AddKnxGroup.SetDpt(adrExist.Dpt.ToString());
            }
            else
            {
                m_AddKnxGroup.EnableUi(true);
                m_AddKnxGroup.SetName(string.Empty);
                m_AddKnxGroup.SetDpt(SimpleDpt.None.ToString());
            }
        }

        public override void Save()
        {
            var mainGr = m_AddKnxGroup.GetActualMainGr();
            var midGr = m_AddKnxGroup.GetActualMidGr();
            var subGr = m_AddKnxGroup.GetActualSubGr();
            // The selected combo index becomes a SimpleDpt enum and then a stored Dpt; only the
            // address branch uses it.
            var dpt = this.SimpleDptToDpt(this.SimpleTypeAsEnum(m_AddKnxGroup.GetDmxSelectedDpt()));
            var name = m_AddKnxGroup.GetActualName();
            var addRefreshTree = false;

            if(m_ContextMenuItem.Typ == ContextMenuItem.TypEnum.AddRoot)
            {
                // An existing main group is skipped without a message, leaving addRefreshTree
                // false.
                if (!MainGroupExists(mainGr))
                {
                    var result = m_DataCon.AddMainGroup(AddressCalc.MainGroupAsFullAdress(mainGr), name);
                    // Main and mid are prefilled from the StartAddress of the next free range
                    // after the new main group, so a further Save starts there. A null result
                    // leaves the typed values in place.
                    var temp = m_DataCon.GetNextFreeRange(result);
                    if(temp != null)
                    {
                        m_AddKnxGroup.SetMainAdress(AddressCalc.MainPartFromFullAdr(temp.StartAddress));
                        m_AddKnxGroup.SetMidAdress(AddressCalc.MidPartFromFullAdr(temp.StartAddress));
                    }
                    addRefreshTree = true;
                }
            }
            else if(Gam == GroupAddressMode.DoubleLayer)
            {
                // When AddressCalc yields a full address of 0, nothing is added and no refresh is
                // requested.
                if (AddressCalc.FullAddress(mainGr, midGr, subGr) == 0) addRefreshTree = false;
                else if (!SubAdressExists(mainGr, subGr)) 
                {
                    var result = m_DataCon.AddAddress(AddressCalc.FullAddress(mainGr, subGr), dpt, name);
                    m_DataCon.BuildSurrRanges(AddressCalc.FullAddress(mainGr, subGr));
                    // After the add, the next free address is split into main and sub
                    // (ClearFromMain) for the next entry; a null result keeps the typed fields.
                    var temp = m_DataCon.GetNextFreeAddress(result);
                    if (temp != null)
                    {
                        m_AddKnxGroup.SetMainAdress(AddressCalc.MainPartFromFullAdr(temp.Address));
                        m_AddKnxGroup.SetSubAdress(AddressCalc.ClearFromMain(temp.Address));
                    }
                    addRefreshTree = true;
                }
            }
            else { throw new GeneralLogicException(string.Empty); }
            // Runs on every path that does not throw, and receives true only when an entry was
            // added.
            RefreshTree(addRefreshTree);
        }
    }
}
