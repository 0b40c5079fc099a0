/*
 * Drives the dialog that adds a free-layout KNX range or group address to the data model, sitting
 * between an IAddKnxFreeRange view and the shared DataConnector. Factory builds the presenter,
 * which registers itself with MainLogic. InitialData must then be called with the context-menu
 * item before Save, because Save switches on that stored item. InitialData picks which inputs are
 * visible and prefills start address and size from DataConnector. Save reads the view back, checks
 * the values and writes them to DataConnector, then either refreshes the KNX tree or shows a
 * not-saved notification. Private helpers map between combo-box indexes, SimpleDpt and Dpt.
 */
using WelraTia.Ett.Common;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Logic.GuiInterfaces;
using System;

namespace WelraTia.Ett.Logic.Presenter
{
    public class AddKnxGroupPresenterFree
    {
        private IAddKnxFreeRange m_View;
        private DataConnector m_DataCon;
        private MainLogic m_MainLogic;
        private GroupAddressMode m_Gam;
        /// <summary>
        /// Set by InitialData and read by Save. Save dereferences it without a check, so
        /// InitialData must run first.
        /// </summary>
        private ContextMenuItem m_ContextMenuItem;
        /// <summary>
        /// Starts as an empty KnxRangeData from the constructor. InitialData fills it with the
        /// first free top-level range, and a successful root add refreshes it so the view can be
        /// prefilled again.
        /// </summary>
        private KnxRangeData m_FreeRange;

        // Properties
        public GroupAddressMode GrpAddrMode { get; set; }

        // Constructors
        private AddKnxGroupPresenterFree(IAddKnxFreeRange addKnxRange, GroupAddressMode gam)
        {
            m_Gam = gam;
            m_View = addKnxRange;
            m_DataCon = (DataConnector)DataConnector.GetInstance();
            m_MainLogic = (MainLogic)MainLogic.GetInstance;
            // Registration happens inside the constructor, so every presenter made by Factory is
            // known to MainLogic.
            m_MainLogic.RegisterObject(this);
            m_FreeRange = new KnxRangeData();
        }

        //----------------------------------------------------------------------------
        // public static methods 
        //----------------------------------------------------------------------------
        
        /// <summary>
        /// Getter for the instance
        /// </summary>
        /// <returns>AddKnxGroupPresenterFree</returns>
        public static AddKnxGroupPresenterFree Factory(IAddKnxFreeRange addKnxFreeRange)
        {         
            // Other classes can only create the presenter through Factory, because the constructor
            // is private, and Factory always passes FreeLayer as the mode.
            GroupAddressMode gam = GroupAddressMode.FreeLayer;
            return new AddKnxGroupPresenterFree(addKnxFreeRange, gam);             
        }

        /// <summary>
        /// Stores the menu item for Save and caps both numeric inputs at
        /// Constants.Default.USHORT_65535. It then prepares the view for one of three cases.
        /// AddRoot and AddRange show the size input and hide the DPT input, while AddAdress does
        /// the reverse. Any other item type throws GeneralLogicException.
        /// </summary>
        internal void InitialData(ContextMenuItem contextMenuItem)
        {
            this.m_ContextMenuItem = contextMenuItem;
            this.m_View.SetStartAdressMaxValue(Constants.Default.USHORT_65535);
            this.m_View.SetSizeMaxValue(Constants.Default.USHORT_65535);

            switch (contextMenuItem.Typ)
            {
                case ContextMenuItem.TypEnum.AddRoot:
                    {
                        VisibleUi(true, false);
                        // For a root range, the first free top-level range is kept in m_FreeRange
                        // and its start and size prefill the inputs.
                        this.m_FreeRange = m_DataCon.GetFirstFreeRange();
                        this.m_View.SetStartAddress(this.m_FreeRange.StartAddress);
                        this.m_View.SetSize(this.m_FreeRange.Size);

                        break;
                    }
                case ContextMenuItem.TypEnum.AddRange:
                    {
                        VisibleUi(true, false);
                        ushort address = (ushort)contextMenuItem.NodePropertyKnx.Address;
                        // The depth is the number of segments left after splitting the node's full
                        // path on DOUBLE_BSLASH, so a path of three segments gives depth 3.
                        // Together with the node address, this selects the range that was clicked.
                        int depth = contextMenuItem.NodePropertyKnx.FullPath.Split(Constants.Default.DOUBLE_BSLASH).Length;
                        KnxRangeData freeRange = m_DataCon.GetRangeAtDepth(address, (ushort)depth);
                        this.m_View.SetStartAddress(freeRange.StartAddress);
                        this.m_View.SetSize(freeRange.Size);

                        break;
                    }
                case ContextMenuItem.TypEnum.AddAdress:
                    {
                        VisibleUi(false, true);
                        // In address mode only a single address is entered, so the start address
                        // label is hidden along with the size input.
                        this.m_View.StartAddressLabelVisible = false;
                        ushort address = (ushort)contextMenuItem.NodePropertyKnx.Address;
                        int depth = contextMenuItem.NodePropertyKnx.FullPath.Split(Constants.Default.DOUBLE_BSLASH).Length;
                        KnxRangeData freeRange = m_DataCon.GetRangeAtDepth(address, (ushort)depth);

                        // startadress to set
                        KnxAddressData nextFreeAdress = m_DataCon.GetFirstFreeAdress(freeRange);

                        // When the range has no free address, the start address field keeps
                        // whatever value it already had.
                        if (nextFreeAdress != null)
                        {
                            this.m_View.SetStartAddress(nextFreeAdress.Address);
                        }
                        // build and set the combobox
                        this.BuildComboBox();
                        // Index 3 maps to SimpleDpt.None in SimpleTypeAsEnum, so the combo box
                        // starts on no DPT.
                        this.m_View.SetDmxSelectedDpt(3);
                        break;
                    }
                default:
                    throw new GeneralLogicException(string.Empty);
            }
        }

        /// <summary>
        /// Reads start address, size, DPT and name from the view once, then validates and stores
        /// them according to the stored menu item type. The DPT passes through SimpleTypeAsEnum and
        /// then SimpleDptToDpt. For example, index 1 gives SimpleDpt.Dimmer and then Dpt.Dimmer,
        /// and any index outside 0 to 3 ends as Dpt.None.
        /// </summary>
        public void Save()
        {
            bool saveSuccessful = false;
            ushort startAddress = m_View.GetActualStartAdress();
            ushort size = m_View.GetActualSize();
            Dpt dpt = SimpleDptToDpt(SimpleTypeAsEnum(m_View.GetDmxSelectedDpt()));
            string name = m_View.GetActualName();

            switch (m_ContextMenuItem.Typ)
            {
                case ContextMenuItem.TypEnum.AddRoot:
                    {
                        // A zero start address or zero size is rejected before DataConnector is
                        // asked whether the range fits at top level.
                        bool addable = startAddress > 0 &&
                            size > 0;

                        if (addable && m_DataCon.CheckIfNewRangeFitsTopLevel(startAddress, size, null))
                        {
                            this.m_DataCon.AddTopLevelFreeRange(startAddress, size, name);

                            // The first free range has moved after the add, so it is fetched again
                            // and shown, ready for the next root range.
                            this.m_FreeRange = m_DataCon.GetFirstFreeRange();
                            this.m_View.SetStartAddress(this.m_FreeRange.StartAddress);
                            this.m_View.SetSize(this.m_FreeRange.Size);

                            saveSuccessful = true;
                        }
                        break;
                    }
                case ContextMenuItem.TypEnum.AddRange:
                    {
                        ushort address = (ushort)m_ContextMenuItem.NodePropertyKnx.Address;
                        int depth = m_ContextMenuItem.NodePropertyKnx.FullPath.Split(Constants.Default.DOUBLE_BSLASH).Length;
                        // The parent range is looked up again from the stored menu item, using the
                        // same address and depth rule as InitialData.
                        KnxRangeData knxRangeData = m_DataCon.GetRangeAtDepth(address, (ushort)depth);

                        KnxRangeData newRange = new KnxRangeData(startAddress);
                        newRange.Name = name;
                        newRange.Size = size;

                        // The new range is only added when start and size are non-zero and
                        // DataConnector confirms that it fits inside the parent range.
                        if (startAddress > 0 && size > 0 && m_DataCon.CheckIfNewRangeFitsInRange(knxRangeData, startAddress, size, null))
                        {
                            this.m_DataCon.AddRangeToRange(knxRangeData, newRange);

                            saveSuccessful = true;
                        }
                        break;
                    }
                case ContextMenuItem.TypEnum.AddAdress:
                    {
                        // An address is added only when it is non-zero and not yet present in
                        // DataConnector. Size is not checked here because its input is hidden in
                        // this mode.
                        if (startAddress > 0 &&
                            !AdressExists(startAddress))
                        {
                            KnxAddressData addedAdress = m_DataCon.AddAddress(startAddress, dpt, name);
                            this.m_DataCon.BuildSurrRanges(startAddress);

                            // The field is advanced to the free address that follows the one just
                            // added, so the next save proposes a new address.
                            KnxAddressData nextFreeAdress = m_DataCon.GetNextFreeAddress(addedAdress);

                            if (nextFreeAdress != null)
                            {
                                this.m_View.SetStartAddress(nextFreeAdress.Address);
                            }

                            saveSuccessful = true;
                        }


                        break;
                    }
                default:
                    {
                        throw new GeneralLogicException(string.Empty);
                    }
            }

            // On success the name field is cleared and the tree is refreshed. On failure nothing
            // is written and only a translated notification is shown.
            if(saveSuccessful)
            {
                this.m_View.SetName(string.Empty);
                this.m_MainLogic.RefreshKnxTree();
            }
            else
            {
             
                m_View.showNotification(NotifyHelper.Translate( "NOT_SAVED_NOTIFICATION"));
                    
            }
        }

        /// <summary>
        /// Returns true when DataConnector finds address data for the address, and false when it
        /// returns null.
        /// </summary>
        private bool AdressExists(ushort address)
        {
            KnxAddressData knxAddr = new KnxAddressData(address, string.Empty);

            if (m_DataCon.GetAdressDataFromAdress(knxAddr.Address) == null)
            {
                return false;
            }

            return true;
        }
        
        private void BuildComboBox()
        {
            string[] dptNames = DptToStringArray();
            this.m_View.BuildComboBox(dptNames);
        }

        /// <summary>
        /// Starts from the enum names only to get an array of the right length. Each slot is then
        /// overwritten with the translated text of its value, at the index from SimpleDptToIndex.
        /// This keeps the combo-box order in step with SimpleTypeAsEnum: 0 Schalter, 1 Dimmer, 2
        /// Wert, 3 None.
        /// </summary>
        private string[] DptToStringArray()
        {
            string[] descriptions2 = Enum.GetNames(typeof(SimpleDpt));
            int count2 = 0;

            foreach (SimpleDpt operation in Enum.GetValues(typeof(SimpleDpt)))
            {
                descriptions2[SimpleDptToIndex(operation)] = NotifyHelper.Translate("REGION_MAIN_WINDOW", "REGION_MAIN_WINDOW", operation.ToString());
                count2++;
            }


            return descriptions2;
        }

        protected internal void EnableUi(bool size, bool dpt, bool name, bool ok)
        {
            m_View.EnableSizeUi(size);
            m_View.EnableDptUi(dpt);
            m_View.EnableNameUi(name);
            m_View.EnableOkBtnUi(ok);
        }

        /// <summary>
        /// Only the size and DPT inputs are toggled; the start address and name inputs are left as
        /// they are.
        /// </summary>
        protected internal void VisibleUi(bool size, bool dpt)
        {
            m_View.SetVisibleSizeUi(size);
            m_View.SetVisibleDptUi(dpt);
        }

        /// <summary>
        /// Maps a combo-box index to SimpleDpt. Index 3 and any index not listed both give None.
        /// </summary>
        private SimpleDpt SimpleTypeAsEnum(int index)
        {
            SimpleDpt result = SimpleDpt.None;

            switch (index)
            {
                case 0:
                    {
                        result = SimpleDpt.Schalter;
                        break;
                    }
                case 1:
                    {
                        result = SimpleDpt.Dimmer;
                        break;
                    }
                case 2:
                    {
                        result = SimpleDpt.Wert;
                        break;
                    }
                case 3:
                    {
                        result = SimpleDpt.None;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// One-to-one mapping by name. A value not listed leaves the result at Dpt.None.
        /// </summary>
        private Dpt SimpleDptToDpt(SimpleDpt simpe)
        {
            Dpt result = Dpt.None;

            switch (simpe)
            {
                case SimpleDpt.Schalter:
                    {
                        result = Dpt.Schalter;
                        break;
                    }
                case SimpleDpt.Dimmer:
                    {
                        result = Dpt.Dimmer;
                        break;
                    }
                case SimpleDpt.Wert:
                    {
                        result = Dpt.Wert;
                        break;
                    }
                case SimpleDpt.None:
                    {
                        result = Dpt.None;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// Inverse of SimpleTypeAsEnum, and DptToStringArray relies on it. A value not listed gives
        /// index 0.
        /// </summary>
        private int SimpleDptToIndex(SimpleDpt simpe)
        {
            int result = 0;

            switch (simpe)
            {
                case SimpleDpt.Schalter:
                    {
                        result = 0;
                        break;
                    }
                case SimpleDpt.Dimmer:
                    {
                        result = 1;
                        break;
                    }
                case SimpleDpt.Wert:
                    {
                        result = 2;
                        break;
                    }
                case SimpleDpt.None:
                    {
                        result = 3;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            return result;
        }

        /// <summary>
        /// Uses the same index scheme as SimpleDptToIndex, but for Dpt values.
        /// </summary>
        private int DptToIndex(Dpt simpe)
        {
            int result = 0;

            switch (simpe)
            {
                case Dpt.Schalter:
                    {
                        result = 0;
                        break;
                    }
                case Dpt.Dimmer:
                    {
                        result = 1;
                        break;
                    }
                case Dpt.Wert:
                    {
                        result = 2;
                        break;
                    }
                case Dpt.None:
                    {
                        result = 3;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            return result;
        }
    }
}
