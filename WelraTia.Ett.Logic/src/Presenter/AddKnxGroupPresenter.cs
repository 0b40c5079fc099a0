/*
 * Base presenter for a dialog that adds KNX group addresses. Factory reads the group address mode
 * from the MainLogic singleton and builds the matching 2-layer or 3-layer subclass. The
 * constructor stores the view interface and the DataConnector and MainLogic singletons, then
 * registers the presenter with MainLogic. Subclasses override OnValueChange, InitialData and Save,
 * and use the shared helpers here: existence checks against DataConnector, enabling and showing
 * view controls, refreshing the tree after a save, and converting between SimpleDpt, Dpt and
 * combo-box positions. The helpers share one fixed slot order: Schalter 0, Dimmer 1, Wert 2, None
 * 3.
 */
using WelraTia.Ett.Common;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Logic;
using WelraTia.Ett.Logic.GuiInterfaces;
using System;
using System.Linq;

namespace WelraTia.Ett.Logic.Presenter
{
    public class AddKnxGroupPresenter
    {

        /// <summary>
        /// Interface to set UI
        /// </summary>
        protected internal IAddKnxGroup m_AddKnxGroup;

        /// <summary>
        /// EtsDataCon
        /// </summary>
        protected internal DataConnector m_DataCon;

        /// <summary>
        /// Get instance
        /// </summary>
        protected internal MainLogic m_MainLogic;

        /// <summary>
        /// Setting for adress mode
        /// </summary>
        protected internal GroupAddressMode m_Gam;

        /// <summary>
        /// Holds the addressing mode the presenter was built for; Factory passes in the mode
        /// MainLogic reported at creation time.
        /// </summary>
        public GroupAddressMode Gam
        {
            get
            {
                return m_Gam;
            }

            set
            {
                m_Gam = value;
            }
        }

        /// <summary>
        /// Item to edit
        /// </summary>
        protected internal ContextMenuItem m_ContextMenuItem;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="addKnxGroup"></param>
        /// <param name="gam"></param>
        protected internal AddKnxGroupPresenter(IAddKnxGroup addKnxGroup, GroupAddressMode gam)
        {
            // Data access and main logic are fetched as process-wide singletons rather than passed
            // in; the cast throws if GetInstance does not yield a MainLogic.
            m_Gam = gam;
            m_AddKnxGroup = addKnxGroup;
            m_DataCon = DataConnector.GetInstance();
            m_MainLogic = (MainLogic)MainLogic.GetInstance;
            // Registration comes last, after every field this presenter relies on has been set.
            m_MainLogic.RegisterObject(this);
        }

        /// <summary>
        /// Factory
        /// </summary>
        /// <param name="addKnxGroup"></param>
        /// <returns></returns>
        public static AddKnxGroupPresenter Factory(IAddKnxGroup addKnxGroup)
        {
            DataConnector dataCon = DataConnector.GetInstance();
            MainLogic main = (MainLogic)MainLogic.GetInstance;
            // The configured mode alone decides the subclass, e.g. DoubleLayer gives
            // AddKnxGroupPresenter2Layer and TrippleLayer gives AddKnxGroupPresenter3Layer.
            GroupAddressMode gam = main.GrpAddrMode;
            AddKnxGroupPresenter Instance;
            switch (gam)
            {

                case GroupAddressMode.DoubleLayer:
                    {
                        Instance = new AddKnxGroupPresenter2Layer(addKnxGroup, gam);
                        break;
                    }
                case GroupAddressMode.TrippleLayer:
                    {
                        Instance = new AddKnxGroupPresenter3Layer(addKnxGroup, gam);
                        break;
                    }
                // Any other mode value, including a default or unset one, throws
                // GeneralLogicException with the key INIT_PROBLEM, so no presenter is returned.
                default:
                    {
                        throw new GeneralLogicException("INIT_PROBLEM");
                    }

            }
            return Instance;
        }

        /// <summary>
        /// Method to execute if Ui changed!
        /// </summary>
        public virtual void OnValueChange()
        {

        }

        /// <summary>
        /// Method to set initial values. Mostly from DataRow
        /// </summary>
        internal virtual void InitialData(ContextMenuItem contextMenuItem)
        {

        }

        /// <summary>
        /// Save Method
        /// </summary>
        public virtual void Save()
        {

        }

        /// <summary>
        /// Builds the Combo Box
        /// </summary>
        /// <returns></returns>
        protected internal void BuildComboBox()
        {
            // The view receives the translated names already ordered by combo-box position, so a
            // selected index can be turned back into a type with SimpleTypeAsEnum.
            string[] ArrayOfStrings = DptToStringArray();
            m_AddKnxGroup.BuildComboBox(ArrayOfStrings);
        }

        /// <summary>
        /// Check if main group exists
        /// </summary>
        /// <param name="main"></param>
        /// <returns></returns>
        protected internal bool MainGroupExists(ushort main)
        {
            // The main group is found by turning the main number into a full address and asking
            // DataConnector for its range entry; a null result means it is absent.
            if (m_DataCon.GetRangeDataMain3LayerByAdress(AddressCalc.MainGroupAsFullAdress(main)) == null)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Check if mid group exists in main group
        /// </summary>
        /// <param name="main"></param>
        /// <param name="mid"></param>
        /// <returns></returns>
        protected internal bool MidGroupExists(ushort main, ushort mid)
        {
            // Same lookup as MainGroupExists, but the full address combines the main and mid group
            // numbers, so a mid group is only found under the given main group.
            if (m_DataCon.GetRangeDataMid3LayerByAdress(AddressCalc.MidGroupAsFullAdress(main, mid)) == null)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Overloading 
        /// </summary>
        /// <param name="main"></param>
        /// <param name="mid"></param>
        /// <param name="sub"></param>
        /// <returns></returns>
        protected internal bool SubAdressExists(ushort main, ushort mid, ushort sub)
        {
            // Packs mid and sub into one value for the two-argument overload: mid is shifted left
            // by Constants.Default.USHORT_8 bits and sub is added. The cast to ushort drops any
            // bits above 16.
            return SubAdressExists(main, (ushort)((mid << Constants.Default.USHORT_8) + sub));
        }

        /// <summary>
        /// Check if sub address exists
        /// </summary>
        /// <param name="main"></param>
        /// <param name="sub"></param>
        /// <returns></returns>
        protected internal bool SubAdressExists(ushort main, ushort sub)
        {
            // A temporary address object with an empty name is built only so that its Address can
            // be used as the lookup key.
            KnxAddressData addr = new KnxAddressData(main, sub, string.Empty);
            if (m_DataCon.GetAdressDataFromAdress(addr.Address) == null)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Each flag goes to the matching view control; the main group field has no flag and is
        /// left as it is.
        /// </summary>
        protected internal void EnableUi(bool mid, bool sub, bool dpt, bool name, bool ok)
        {
            m_AddKnxGroup.EnableMidGrUi(mid);
            m_AddKnxGroup.EnableSubGrUi(sub);
            m_AddKnxGroup.EnableDptUi(dpt);
            m_AddKnxGroup.EnableNameUi(name);
            m_AddKnxGroup.EnableOkBtnUi(ok);
        }

        /// <summary>
        /// Only the mid group, sub group and data type controls can be shown or hidden here.
        /// </summary>
        protected internal void VisibleUi(bool mid, bool sub, bool dpt)
        {
            m_AddKnxGroup.SetVisibleMidGrUi(mid);
            m_AddKnxGroup.SetVisibleSubGrUi(sub);
            m_AddKnxGroup.SetVisibleDptUi(dpt);
        }

        /// <summary>
        /// When the save went through, MainLogic redraws the KNX tree; otherwise the tree is left
        /// unchanged and the user sees the translated NOT_SAVED_NOTIFICATION text.
        /// </summary>
        protected internal void RefreshTree(bool executed)
        {
            if (executed)
            {
                m_MainLogic.RefreshKnxTree();
            }
            else
            {
                m_AddKnxGroup.showNotification(NotifyHelper.Translate("NOT_SAVED_NOTIFICATION"));
            }

        }

        /// <summary>
        /// Conversion helper: translated names of the simple Dpts
        /// </summary>
        /// <returns></returns>
        protected internal string[] DptToStringArray()
        {
            //Dynamically added DPT
            var enumNames = Enum.GetNames(typeof(SimpleDpt));
            int i = 0;
            // Starts from the raw enum names so the array has one slot per SimpleDpt member, then
            // overwrites each slot at the position SimpleDptToIndex gives with the translation of
            // that member's name.
            foreach (SimpleDpt simpe in Enum.GetValues(typeof(SimpleDpt)))
            {
                enumNames[SimpleDptToIndex(simpe)] = NotifyHelper.Translate("REGION_MAIN_WINDOW", "REGION_MAIN_WINDOW", simpe.ToString());
                i++;
            }
            return enumNames;
        }

        /// <summary>
        /// Conversion helper: index to enumerator
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        protected internal SimpleDpt SimpleTypeAsEnum(int index)
        {
            // Maps a combo-box position back to a type. Positions outside 0 to 3, e.g. -1 or 4,
            // keep the initial None.
            SimpleDpt type = SimpleDpt.None;
            switch (index)
            {
                case 0:
                    {
                        type = SimpleDpt.Schalter;
                        break;
                    }
                case 1:
                    {
                        type = SimpleDpt.Dimmer;
                        break;
                    }
                case 2:
                    {
                        type = SimpleDpt.Wert;
                        break;
                    }
                case 3:
                    {
                        type = SimpleDpt.None;
                        break;
                    }

            }
            return type;
        }

        /// <summary>
        /// Conversion helper: SimlpeDpt to Dpt
        /// </summary>
        /// <param name="simpe"></param>
        /// <returns></returns>
        protected internal Dpt SimpleDptToDpt(SimpleDpt simpe)
        {
            // Each simple type maps to the Dpt member of the same name; any value not listed falls
            // through to Dpt.None.
            switch (simpe)
            {
                case SimpleDpt.Schalter:
                    {
                        return Dpt.Schalter;
                    }
                case SimpleDpt.Dimmer:
                    {
                        return Dpt.Dimmer;
                    }
                case SimpleDpt.Wert:
                    {
                        return Dpt.Wert;
                    }
                case SimpleDpt.None:
                    {
                        return Dpt.None;
                    }

            }
            return Dpt.None;
        }

        /// <summary>
        /// Conversion helper: SimpleDpt to int
        /// </summary>
        /// <param name="simpe"></param>
        /// <returns></returns>
        protected internal int SimpleDptToIndex(SimpleDpt simpe)
        {
            // Gives the combo-box slot for a simple type; a value not listed keeps the starting 0,
            // the Schalter slot.
            int value = 0;
            switch (simpe)
            {
                case SimpleDpt.Schalter:
                    {
                        value = 0;
                        break;
                    }
                case SimpleDpt.Dimmer:
                    {
                        value = 1;
                        break;
                    }
                case SimpleDpt.Wert:
                    {
                        value = 2;
                        break;
                    }
                case SimpleDpt.None:
                    {
                        value = 3;
                        break;
                    }

            }
            return value;
        }

        /// <summary>
        /// Conversion helper: Dpt to int
        /// </summary>
        /// <param name="simpe"></param>
        /// <returns></returns>
        protected internal int DptToIndex(Dpt simpe)
        {
            // Uses the same slot order as SimpleDptToIndex, so a stored Dpt can preselect the
            // combo box; a Dpt other than these four maps to 0.
            int value = 0;
            switch (simpe)
            {
                case Dpt.Schalter:
                    {
                        value = 0;
                        break;
                    }
                case Dpt.Dimmer:
                    {
                        value = 1;
                        break;
                    }
                case Dpt.Wert:
                    {
                        value = 2;
                        break;
                    }
                case Dpt.None:
                    {
                        value = 3;
                        break;
                    }

            }
            return value;
        }


    }
}
