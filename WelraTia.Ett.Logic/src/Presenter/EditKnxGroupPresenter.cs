using System;
using System.Linq;
using ZALNOVIO.ALBEZO.Language;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Logic.GuiInterfaces;

namespace WelraTia.Ett.Logic.Presenter
{
    /// <summary>
    /// Base presenter for the group address edit dialog. Use Factory, which picks the two-layer or
    /// three-layer subclass from the current address mode.
    /// </summary>
    public class EditKnxGroupPresenter
    {
        /// <summary>
        /// Corresponding GUI
        /// </summary>
        protected internal IEditKnxGroup m_EditKnxGroup;
        /// <summary>
        /// Instance of the data connector
        /// </summary>
        protected internal DataConnector m_DataCon;
        /// <summary>
        /// The instance of the main application
        /// </summary>
        protected internal MainLogic m_MainLogic;

        /// <summary>
        /// How should the groupaddrsses be calculated
        /// </summary>
        protected internal GroupAddressMode m_Gam;

        /// <summary>
        /// Menu element, which is double clicked or from the contextmenue
        /// </summary>
        protected internal ContextMenuItem m_ContextMenuItem;

        /// <summary>
        /// Created adressData
        /// </summary>
        protected internal KnxAddressData m_AddressData;

        /// <summary>
        /// Created rangeData
        /// </summary>
        protected internal KnxRangeData m_RangeData;
        /// <summary>
        /// How is the GroupAddress generated
        /// </summary>
        public GroupAddressMode GrpAddrMode
        {
            get;
            set;
        }



        /// <summary>
        /// Constructor for EditknxGroupAddress for 2 and 3 layer adressing
        /// </summary>
        /// <param name="editKnxGroup">Creates the Presenter with an instance of ui</param>
        /// <param name="gam">How are the adresses built up </param>
        protected  EditKnxGroupPresenter(IEditKnxGroup editKnxGroup,GroupAddressMode gam)
        {
            m_Gam = gam;
            m_EditKnxGroup = editKnxGroup;
            m_DataCon = DataConnector.GetInstance();
            m_MainLogic = (MainLogic)MainLogic.GetInstance;
            //Observer binding
            m_MainLogic.RegisterObject(this);
        }



        /// <summary>
        /// Free-layer mode and any other mode throw INIT_PROBLEM, because this dialog supports only
        /// two and three layers.
        /// </summary>
        public static EditKnxGroupPresenter Factory(IEditKnxGroup editKnxGroup)
        {
            MainLogic mainLogic = (MainLogic)MainLogic.GetInstance;
            GroupAddressMode gam = mainLogic.GrpAddrMode;
            EditKnxGroupPresenter presenter;
            switch (gam)
            {
                case GroupAddressMode.DoubleLayer:
                    presenter = new EditKnxGroupPresenter2Layer(editKnxGroup, gam);
                    break;   
                case GroupAddressMode.TrippleLayer:
                    presenter = new EditKnxGroupPresenter3Layer(editKnxGroup, gam);
                    break;
                default:
                    throw new GeneralLogicException("INIT_PROBLEM");
                
            }
            // The constructor already registered the presenter, so this call registers it a second
            // time.
            mainLogic.RegisterObject(presenter);
            return presenter;
        }





        /// <summary>
        /// At Initial data experiments with Adress and RangeDatas only intended for the editKnxGroup. Compares with Insert Adress and RangeData intended for
        /// creating different methodes 
        /// </summary>
        /// <param name="contextMenuItem">The collected data from the menue element, which is double clicked or from the contextmenue. </param>
        internal virtual void InitialData(ContextMenuItem contextMenuItem)
        {

        }

        /// <summary>
        /// Called from the confirm button. Checks the validity of the address and sends this address to the model.
        /// Closes the GroupAddress edit window.
        /// </summary>
        public virtual void Save()
        {

        }


        //! Called when the DataCheckBoxChanged events occur
        public void OnValueChange()
        {
        }








        #region Logic presenter specific

        /// <summary>
        /// Sets the corresponding visible, depending on the given boolean
        /// </summary>
        /// <param name="mid">Is the middle Group visible</param>
        /// <param name="sub">Is the sub Group visible</param>
        /// <param name="dpt">Is the datapoint Group visible</param>
        protected internal void VisibleUi(bool mid, bool sub, bool dpt)
        {
            m_EditKnxGroup.SetVisibleMidGrUi(mid);
            m_EditKnxGroup.SetVisibleSubGrUi(sub);
            m_EditKnxGroup.SetVisibleDptUi(dpt);
        }

        /// <summary>
        /// builds the Combobox by reading the available Dpt enum values, by strings
        /// </summary>
        protected internal void BuildComboBox()
        {
            // Retrieving the constant values of the enum
            string[] values = DptToStringArray();

            // Adding the enum (string array) to the combobox
            m_EditKnxGroup.SetDmxDpt(values);
        }


        /// <summary>
        /// Refreshing the appropriate TreeView elements and
        /// for moving back to the MainWindow
        /// </summary>
        protected internal void RefreshTree(bool executed)
        {
            // On failure the window stays open with a notice, so the user can correct the input
            // and try again.
            if (executed)
            {
                m_EditKnxGroup.CloseWindow();
                m_MainLogic.RefreshKnxTree();
                m_MainLogic.RefreshDmxTree();
            }
            else
            {
                m_EditKnxGroup.showNotification(NotifyHelper.Translate("NOT_SAVED_NOTIFICATION"));
            }
        }

        #endregion



        #region Enum Methodes


        /// <summary>
        /// Fills the array with the values of the SimpleDpt enum
        /// </summary>
        /// <returns>returns the strings of the simpleDpt enum</returns>
        protected internal string[] DptToStringArray()
        {

            // Adding the enum (string array) to the combobox
            string[] stringArray = Enum.GetNames(typeof(SimpleDpt));

            // Creating an enumarator out of the SimpleDpt enum
            Array enumValues = Enum.GetValues(typeof(SimpleDpt));

            // Going trough every Value of the enum
            int counter = 0;
            // Each translated name is placed at its SimpleDptToIndex position, so the combobox
            // index matches SimpleTypeAsEnum. Example: Dimmer goes to index 1.
            foreach (SimpleDpt entry in enumValues)
            {
                stringArray[SimpleDptToIndex(entry)] = NotifyHelper.Translate("REGION_MAIN_WINDOW", "REGION_MAIN_WINDOW", entry.ToString());
                ++counter;
            }
            return stringArray;
        }

        /// <summary>
        /// Takes a string of the original Dpt enum and outputs the corresponding enum value
        /// </summary>
        /// <param name="dptString">string value from dpt enum</param>
        /// <returns>returns the corresponding datapoint type</returns>
        protected internal Dpt StringToDpt(string dptString)
        {
            // Accepts only the names of the four Dpt values handled here; any other string throws
            // DPT_NOT_KNOWN.
            Dpt tmp = 0;

            if (dptString.Equals(Dpt.Wert.ToString()))
            {
                tmp = Dpt.Wert;
            }
            else if (dptString.Equals(Dpt.Schalter.ToString()))
            {
                tmp = Dpt.Schalter;
            }
            else if (dptString.Equals(Dpt.None.ToString()))
            {
                tmp = Dpt.None;
            }
            else if (dptString.Equals(Dpt.Dimmer.ToString()))
            {
                tmp = Dpt.Dimmer;
            }
            else
            {
                throw new GeneralLogicException("DPT_NOT_KNOWN");
            }
            return tmp;
        }


        /// <summary>
        /// Takes an integer index from the simpleDpt enum;
        /// </summary>
        /// <param name="index">Integer index of the enum</param>
        /// <returns>returs the SimpleDpt type of the given index</returns>
        protected internal SimpleDpt SimpleTypeAsEnum(int index)
        {
            SimpleDpt tmp = SimpleDpt.None;

            // An index outside 0 to 3 returns SimpleDpt.None.
            switch (index)
            {
                case 0:
                    tmp = SimpleDpt.Schalter;
                    break;
                case 1:
                    tmp = SimpleDpt.Dimmer;
                    break;
                case 2:
                    tmp = SimpleDpt.Wert;
                    break;
                case 3:
                    tmp = SimpleDpt.None;
                    break;
            }
            return tmp;
        }


        /// <summary>
        /// Converts the givven SimpleDpt type of the enum into an Dpt type.
        /// </summary>
        /// <param name="simpe">The simpleDpt type</param>
        /// <returns>Returns the corresponding Dpt type</returns>
        protected internal Dpt SimpleDptToDpt(SimpleDpt simpe)
        {
            Dpt tmp = 0;

            // Schalter maps to Dpt.Schalter, Dimmer to Sixtyfour, and Wert to Sixteen. DptToIndex below
            // reverses this mapping onto the same combobox positions.
            switch (simpe)
            {
                case SimpleDpt.Schalter:
                    tmp = Dpt.Schalter;
                    break;
                case SimpleDpt.Dimmer:
                    tmp = Dpt.Dimmer;
                    break;
                case SimpleDpt.Wert:
                    tmp = Dpt.Wert;
                    break;
                case SimpleDpt.None:
                    tmp = Dpt.None; 
                    break;
            }
            return tmp;
        }


        /// <summary>
        /// Converts the givven enum simpleDpt type into an corresponding simpleDpt index
        /// </summary>
        /// <param name="simpe">The simpleDpt type</param>
        /// <returns>Returns the corresponding index</returns>
        protected internal int SimpleDptToIndex(SimpleDpt simpe)
        {
            int tmp = 0;

            switch (simpe)
            {
                case SimpleDpt.Schalter:
                    tmp = 0;
                    break;
                case SimpleDpt.Dimmer:
                    tmp = 1;
                    break;
                case SimpleDpt.Wert:
                    tmp = 2;
                    break;
                case SimpleDpt.None:
                    tmp = 3;
                    break;
            }
            return tmp;
        }



        /// <summary>
        /// Converts the givven dpt type into an corresponding simpleDpt index
        /// </summary>
        /// <param name="simpe">The simpleDpt type</param>
        /// <returns>Returns the corresponding index</returns>
        protected internal int DptToIndex(Dpt simpe)
        {
            int tmp = 0;

            // Any Dpt not listed falls back to index 0, which is Schalter in the combobox.
            switch (simpe)
            {
                case Dpt.Schalter:
                    tmp = 0;
                    break;
                case Dpt.Dimmer:
                    tmp = 1;
                    break;
                case Dpt.Wert:
                    tmp = 2;
                    break;
                case Dpt.None:
                    tmp = 3;
                    break;
            }
            return tmp;
        }

        #endregion
    }
}
