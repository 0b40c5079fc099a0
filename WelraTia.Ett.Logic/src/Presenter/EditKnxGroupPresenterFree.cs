/*
 * Drives the dialog that edits either one KNX group address or a free address range, chosen by the
 * context menu item passed to InitialData. InitialData fills the view from DataConnector and keeps
 * the menu item, and Save later reads the view back, so InitialData must run before Save. Save
 * hands the edit to DataConnector after checking that a range fits its top level or its parent
 * range. RefreshTree then either closes the view and redraws the KNX and DMX trees or shows a
 * not-saved notice. Private helpers translate between combo indexes, SimpleDpt and Dpt in the
 * fixed order Schalter, Dimmer, Wert, None.
 */
#region using

using WelraTia.Ett.Common;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Data.General;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Logic.GuiInterfaces;

using System;

#endregion

namespace WelraTia.Ett.Logic.Presenter
{
    public class EditKnxGroupPresenterFree
    {
        #region Properties

        public GroupAddressMode GrpAddrMode { get; set; }

        #endregion

        #region fields

        private IEditKnxFreeRange m_View;
    private DataConnector m_DataCon;

        private MainLogic m_MainLogic;

        private GroupAddressMode m_Gam;

        /// <summary>
        /// Kept by InitialData; Save reads it to take the same address or range path.
        /// </summary>
        private ContextMenuItem m_ContextMenuItem;

        /// <summary>
        /// Set only on the address path of InitialData and passed back to EditAddress in Save.
        /// </summary>
        private KnxAddressData m_AddressData;

        /// <summary>
        /// Set on the range path; Save fetches it again instead of relying on the value from
        /// InitialData.
        /// </summary>
        private KnxRangeData m_RangeData;

        #endregion

        #region Constructors

        /// <summary>
        /// Private, so instances come from Factory; the view and mode are stored and the presenter
        /// is registered with the MainLogic singleton.
        /// </summary>
        private EditKnxGroupPresenterFree(IEditKnxFreeRange view, GroupAddressMode gam)
        {
            m_Gam = gam;
            m_View = view;
            m_DataCon = DataConnector.GetInstance();
            m_MainLogic = (MainLogic)MainLogic.GetInstance;
            m_MainLogic.RegisterObject(this);
        }

        #endregion

        #region FACTORY

        //Factory for probably future use
        public static EditKnxGroupPresenterFree Factory(IEditKnxFreeRange editKnxFreeRange)
        {
            MainLogic mainLogic = (MainLogic)MainLogic.GetInstance;
            GroupAddressMode currentGroupAddressMode = mainLogic.GrpAddrMode;
            // The mode is read from MainLogic when the presenter is created, so later changes
            // there do not reach this instance.
            EditKnxGroupPresenterFree editKnxGroupPresenterFree = new EditKnxGroupPresenterFree(editKnxFreeRange, currentGroupAddressMode);
            mainLogic.RegisterObject(editKnxGroupPresenterFree);
            return editKnxGroupPresenterFree;
        }

        #endregion

        #region METHODS

        internal void InitialData(ContextMenuItem contextMenuItem)
        {
            
            // The combo items are built first, so the DPT index set later refers to the translated
            // list.
            BuildComboBox();
            m_ContextMenuItem = contextMenuItem;
            // Both start address and size are capped at the full ushort range.
            m_View.SetStartAdressMaxValue(Constants.Default.USHORT_65535);
            m_View.SetSizeMaxValue(Constants.Default.USHORT_65535);
            // A DMX node, or a KNX node typed SubGroup or ReferencedSubGroup, is edited as one
            // address, and any other KNX node as a range. When NodePropertyDmx is null the KNX
            // property is read, so one of the two must be set.
            if (contextMenuItem.NodePropertyDmx != null || contextMenuItem.NodePropertyKnx.Typ == RangeTyp.SubGroup || contextMenuItem.NodePropertyKnx.Typ == RangeTyp.ReferencedSubGroup)
            {
                if (m_ContextMenuItem.NodePropertyDmx != null)
                {
                    // The DMX node's DataObject is cast directly, so it must hold a
                    // KnxAddressData.
                    m_AddressData = (KnxAddressData)m_ContextMenuItem.NodePropertyDmx.DataObject;
                }
                else
                {
                    m_AddressData = m_DataCon.GetAdressDataFromAdress(m_ContextMenuItem.NodePropertyKnx.FullAddress);
                }

                // A single address has no size, so the size controls and the start label are
                // hidden.
                m_View.StartAddressLabelVisible = false;
                m_View.SetVisibleSizeUi(false);
                m_View.SetDmxSelectedDpt(DptToIndex(m_AddressData.Dpt));
                m_View.SetStartAdress(m_AddressData.Address);
                m_View.SetName(m_AddressData.Name);
                //preventing to change the dpt if the address is in use
                System.Collections.Generic.List<DmxChannelData> dmxChannelDataList = m_DataCon.CheckAddressForAssociation(m_AddressData);
                System.Collections.Generic.List<LimitsData> limitsDataList = m_DataCon.CheckAddressForAssociationInLimits(m_AddressData);
                // Any DMX channel or limit that already uses the address locks the DPT selector,
                // while name and address stay editable.
                if (dmxChannelDataList.Count>0 || limitsDataList.Count > 0)
                {
                    m_View.EnableDptUi(false);
                }
            }

            else
            {
                ushort selectedAdress = contextMenuItem.NodePropertyKnx.Address;
                // Depth is the number of segments in FullPath split on DOUBLE_BSLASH; for example
                // a path of three segments gives depth 3, which GetRangeAtDepth uses with the
                // address to find the range.
                int d = contextMenuItem.NodePropertyKnx.FullPath.Split(Constants.Default.DOUBLE_BSLASH).Length;
                m_RangeData = m_DataCon.GetRangeAtDepth(selectedAdress,(ushort) d);
                // Ranges carry no DPT, so the DPT controls are hidden here.
                m_View.SetVisibleDptUi(false);
                m_View.SetStartAdress(m_RangeData.StartAddress);
                m_View.SetName(m_RangeData.Name);
                m_View.SetSize(m_RangeData.Size);
            }
        }

        public void Save()
        {
            ushort startAdress = m_View.GetActualStartAdress();
            ushort size = m_View.GetActualSize();
            // The combo index goes through SimpleDpt into Dpt, so index 3 or any unknown index
            // ends up as Dpt.None.
            Dpt simpleDpt = SimpleDptToDpt(SimpleTypeAsEnum(m_View.GetDmxSelectedDpt()));
            string name = m_View.GetActualName();
            // Stays false unless a data-layer call succeeds; RefreshTree uses it to close the view
            // or show a notice.
            bool executed = false;

            if (m_ContextMenuItem.NodePropertyDmx != null || m_ContextMenuItem.NodePropertyKnx.Typ == RangeTyp.SubGroup || m_ContextMenuItem.NodePropertyKnx.Typ == RangeTyp.ReferencedSubGroup)
            {
                // A null result means the edit was rejected and counts as not saved.
                KnxAddressData knxAddressData=m_DataCon.EditAddress(m_AddressData, startAdress, simpleDpt, name);
                if (knxAddressData != null)
                {
                    executed = true;
                }
            }

            else
            {
                // Same depth calculation as InitialData; the range is fetched again so the checks
                // below work on current data.
                ushort d =(ushort) m_ContextMenuItem.NodePropertyKnx.FullPath.Split(Constants.Default.DOUBLE_BSLASH).Length;
                m_RangeData = m_DataCon.GetRangeAtDepth(m_ContextMenuItem.NodePropertyKnx.Address, d);
                // A size of 0 skips every branch, so the save is reported as not done.
                if (size > 0)
                {
                    // An unchanged start address means only name and size change, so the range is
                    // resized in place once the top-level fit check passes.
                    if (startAdress == m_ContextMenuItem.NodePropertyKnx.FullAddress)
                    {
                        if (m_DataCon.CheckIfNewRangeFitsTopLevel(startAdress, size, m_RangeData))
                        {
                            m_DataCon.SetRangeName(m_RangeData, name);
                            m_DataCon.SetRangeSize(m_RangeData, size);
                            executed = true;
                        }
                    }
                    else if (d <= 2) { 
                        if (m_DataCon.CheckIfNewRangeFitsTopLevel(startAdress, size, m_RangeData))
                        {
                            m_RangeData = m_DataCon.MoveFreeRangeTopLevel(m_RangeData, startAdress, size);
                            m_DataCon.SetRangeName(m_RangeData, name);
                            executed = true;
                        }
                    } else
                    {
                    // A deeper range must stay inside its parent and must allow the resize; both
                    // checks have to pass before anything is written.
                    KnxRangeData parentRange = m_DataCon.GetParentRange(m_RangeData,d);


                    bool newRangeFitsParentRange =m_DataCon.CheckIfNewRangeFitsInRange(parentRange, startAdress, size, m_RangeData);
                    bool resizePossible = m_DataCon.CheckIfResizeIsPossible(m_RangeData, startAdress, size);
                    if ((newRangeFitsParentRange)&& resizePossible)
                    {
                        m_DataCon.SetRangeName(m_RangeData, name);
                        // MoveFreeRange returns the range that replaces m_RangeData, and the name
                        // is then set on that returned range.
                        m_RangeData = m_DataCon.MoveFreeRange(parentRange, m_RangeData, startAdress, size);
                        m_DataCon.SetRangeName(m_RangeData, name);
                        executed = true;
                    }
                    }
                }
            }
            // Runs on every path, so a failed check ends in the not-saved notice without closing
            // the view.
            RefreshTree(executed);
        }

        private void BuildComboBox()
        {
            string[] dptStringArray = DptToStringArray();
            m_View.BuildComboBox(dptStringArray);
        }

        private string[] DptToStringArray()
        {
            string[] dptStringArray = Enum.GetNames(typeof(SimpleDpt));
            foreach (SimpleDpt simpleDpt in Enum.GetValues(typeof(SimpleDpt)))
            {
                // Each translated name is placed at SimpleDptToIndex, so the combo order follows
                // that mapping rather than the enum's declared order and matches SimpleTypeAsEnum.
                dptStringArray[SimpleDptToIndex(simpleDpt)] = NotifyHelper.Translate("REGION_MAIN_WINDOW",
                    "REGION_MAIN_WINDOW", simpleDpt.ToString());
            }

            return dptStringArray;
        }

        protected internal void RefreshTree(bool executed)
        {
            if (executed)
            {
                m_View.CloseWindow();
                // Closes the dialog first, then redraws the KNX and DMX trees from the saved data.
                m_MainLogic.RefreshKnxTree();
                m_MainLogic.RefreshDmxTree();
            }
            else
            {
                m_View.showNotification(NotifyHelper.Translate("NOT_SAVED_NOTIFICATION"));
            }
        }

        /// <summary>
        /// Unknown strings throw GeneralLogicException; the Dpt.None start value is only a
        /// placeholder.
        /// </summary>
        private Dpt StringToDpt(string dptString)
        {
            Dpt dpt = Dpt.None;
            // String.Equals here is ordinal and case-sensitive, so only the exact enum names
            // match.
            if (dptString.Equals(Dpt.Dimmer.ToString()))
            {
                dpt = Dpt.Dimmer;
            }
            else if (dptString.Equals(Dpt.Schalter.ToString()))
            {
                dpt = Dpt.Schalter;
            }
            else if (dptString.Equals(Dpt.None.ToString()))
            {
                dpt = Dpt.None;
            }
            else if (dptString.Equals(Dpt.Wert.ToString()))
            {
                dpt = Dpt.Wert;
            }
            else
            {
                throw new GeneralLogicException("DPT_NOT_KNOWN");
            }

            return dpt;
        }


        private SimpleDpt SimpleTypeAsEnum(int index)
        {
            SimpleDpt selectedDpt = SimpleDpt.None;
            // Inverse of SimpleDptToIndex: indexes 0 to 3 map to Schalter, Dimmer, Wert, None.
            switch (index)
            {
                case 0:
                    selectedDpt = SimpleDpt.Schalter;
                    break;
                case 1:
                    selectedDpt = SimpleDpt.Dimmer;
                    break;
                case 2:
                    selectedDpt = SimpleDpt.Wert;
                    break;
                case 3:
                    selectedDpt = SimpleDpt.None;
                    break;
            }

            return selectedDpt;
        }

        private Dpt SimpleDptToDpt(SimpleDpt simpe)
        {
            // Maps each SimpleDpt to the Dpt of the same name; any value not listed stays
            // Dpt.None.
            Dpt dpt = Dpt.None;
            switch (simpe)
            {
                case SimpleDpt.Schalter:
                    dpt = Dpt.Schalter;
                    break;
                case SimpleDpt.Dimmer:
                    dpt = Dpt.Dimmer;
                    break;
                case SimpleDpt.Wert:
                    dpt = Dpt.Wert;
                    break;
                case SimpleDpt.None:
                    dpt = Dpt.None;
                    break;
            }

            return dpt;
        }

        private int SimpleDptToIndex(SimpleDpt simpe)
        {
            // Values not listed fall back to index 0.
            int index = 0;

            switch (simpe)
            {
                case SimpleDpt.Schalter:
                    index = 0;
                    break;
                case SimpleDpt.Dimmer:
                    index = 1;
                    break;
                case SimpleDpt.Wert:
                    index = 2;
                    break;
                case SimpleDpt.None:
                    index = 3;
                    break;
            }

            return index;
        }

        private int DptToIndex(Dpt simpe)
        {
            // Dpt values outside the four cases keep the default 0, which selects Schalter in the
            // combo.
            int index = 0;

            switch (simpe)
            {
                case Dpt.Schalter:
                    index = 0;
                    break;
                case Dpt.Dimmer:
                    index = 1;
                    break;
                case Dpt.Wert:
                    index = 2;
                    break;
                case Dpt.None:
                    index = 3;
                    break;
            }

            return index;
        }

        #endregion
    }
}
