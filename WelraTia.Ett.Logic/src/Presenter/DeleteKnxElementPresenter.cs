/*
 * Prepares and carries out the deletion of one KNX group-address node chosen in the tree. The
 * caller first passes the context-menu item to InitialData. InitialData stores the item and fills
 * the dialog's text box with the node, the addresses under it and the DMX channels bound to them.
 * Execute later reads the same stored item, removes the range or address through the shared
 * DataConnector, then closes the dialog and refreshes both trees. Address text follows the group
 * address mode of the MainLogic singleton, and type, datapoint and channel-type labels pass
 * through NotifyHelper translations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using WelraTia.Ett.Data;
using WelraTia.Ett.Common;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Data.Dmx;

namespace WelraTia.Ett.Logic.Presenter
{
    /// <summary>
    /// Presenter that registers itself with MainLogic when constructed and reaches its dialog only
    /// through IDeleteKnxElement.
    /// </summary>
    public class DeleteKnxElementPresenter
    {
        IDeleteKnxElement m_DeleteKnxElement;
        /// <summary>
        /// Set by InitialData and read by Execute, so Execute must not run before InitialData has
        /// stored an item.
        /// </summary>
        ContextMenuItem m_ContextMeunT;
        DataConnector m_DataCon;
        /// <summary>
        /// Assigned only in Execute for range deletions; deleting a sub group leaves it unchanged.
        /// </summary>
        KnxRangeData m_RangeData;
        MainLogic m_MainLogic;

        /// <summary>
        /// Copy of the GroupAddressMode
        /// </summary>
        public GroupAddressMode GrpAddrMode
        {
            // InitialData and FormatAddress read the mode from MainLogic, not from this property.
            get;
            set;
        }


        //****************************************//

        // Constructor //

        //****************************************//
        public DeleteKnxElementPresenter(IDeleteKnxElement deleteKnxGroup)
        {
            // The singleton is cast to the concrete MainLogic to reach its mode, its observer
            // registration and its tree refresh methods.
            m_MainLogic = (MainLogic)MainLogic.GetInstance;
            GroupAddressMode m_GrpAdrMode = m_MainLogic.GrpAddrMode;
            m_DeleteKnxElement = deleteKnxGroup;
            //Observer binding
            m_MainLogic.RegisterObject(this);

            m_DataCon = DataConnector.GetInstance();


            // Each key is passed to NotifyHelper.Translate once and the results are discarded; the
            // text builders translate the same keys again when they run.
            TranslateAll();

        }


        /// <summary>
        /// Initializing data for the initial presentation of the KNX element to be deleted.
        /// </summary>
        /// <param name="contextMenuT">
        /// Contextmenu on which information has been shown.
        /// </param>
        internal void InitialData(ContextMenuItem contextMenuT)
        {
            // List with assoziated DMX channels
            List<DmxChannelData> assChanList = null;

            StringBuilder m_AddressSb = new StringBuilder();

            // Five is only the starting capacity; the list grows by one line per listed address
            // and per bound channel, plus headings.
            var textList = new List<string>(5);

            m_ContextMeunT = contextMenuT;

            m_AddressSb = new StringBuilder();

            // A range node shows only its own level of the address: in three-layer mode a middle
            // group uses the mid string and a main group the main string, while sub groups get the
            // full formatted address.
            if (m_MainLogic.GrpAddrMode == GroupAddressMode.TrippleLayer)
            {

                if (contextMenuT.NodePropertyKnx.Typ == RangeTyp.MidGroup)
                {
                    m_AddressSb.Append(AddressCalc.AdressMidAsStringTripple(m_ContextMeunT.NodePropertyKnx.FullAddress));
                }
                else if (contextMenuT.NodePropertyKnx.Typ == RangeTyp.MainGroup)
                {
                    m_AddressSb.Append(AddressCalc.AdressMainAsStringTripple(m_ContextMeunT.NodePropertyKnx.FullAddress));
                }
                else
                {
                    m_AddressSb.Append(FormatAddress(m_ContextMeunT.NodePropertyKnx.FullAddress));
                }
            }
            else if (m_MainLogic.GrpAddrMode == GroupAddressMode.DoubleLayer)
            {
                // In two-layer mode only a main group is shortened; every other type is formatted
                // in full.
                if (contextMenuT.NodePropertyKnx.Typ == RangeTyp.MainGroup)
                {
                    m_AddressSb.Append(AddressCalc.AdressMainAsStringDouble(m_ContextMeunT.NodePropertyKnx.FullAddress));
                }
                else
                {
                    m_AddressSb.Append(FormatAddress(m_ContextMeunT.NodePropertyKnx.FullAddress));
                }
            }
            else if ((m_MainLogic.GrpAddrMode == GroupAddressMode.FreeLayer) && (contextMenuT.NodePropertyKnx.Typ == RangeTyp.FreeGroup))
            {
                // In free-layer mode only a FreeGroup node gets an address, built from Address
                // rather than FullAddress; any other pairing adds no address, so the line begins
                // with the space.
                m_AddressSb.Append(FormatAddress(m_ContextMeunT.NodePropertyKnx.Address));
            }

            //****//
            // Generate information string 
            m_AddressSb.Append(" ");
            // The quoted name and its " - " separator are added only for a non-empty name, so an
            // unnamed node shows as address, space and type.
            if (m_ContextMeunT.NodePropertyKnx.Name != null && m_ContextMeunT.NodePropertyKnx.Name != string.Empty)
            {
                m_AddressSb.Append(string.Format("\"{0}\"", m_ContextMeunT.NodePropertyKnx.Name));
                m_AddressSb.Append(" - ");
            }
            // TranslateType knows four type names, so a ReferencedSubGroup node gets an empty type
            // label here.
            m_AddressSb.Append(TranslateType(m_ContextMeunT.NodePropertyKnx.Typ.ToString()));
            textList.Add(m_AddressSb.ToString());

            //****//

            if (contextMenuT.NodePropertyKnx.Typ == RangeTyp.SubGroup || contextMenuT.NodePropertyKnx.Typ == RangeTyp.ReferencedSubGroup)
            {
                // A single address is looked up and checked for bound channels directly; every
                // other type takes the else branch as a range, where DataObject must be a
                // KnxRangeData or the cast throws InvalidCastException.
                KnxAddressData adrData = m_DataCon.GetAdressDataFromAdress(contextMenuT.NodePropertyKnx.FullAddress);
                assChanList = m_DataCon.CheckAddressForAssociation(adrData);
            }
            else
            {
                SortedList<ushort, KnxAddressData> adrList = m_DataCon.GetAdressListFromRange((KnxRangeData)contextMenuT.NodePropertyKnx.DataObject, false);

                // Channel binding is checked only when the range holds at least one address; for
                // an empty range neither heading appears and assChanList stays null.
                if (adrList.Count > 0)
                {
                    textList.Add("");
                    textList.Add(NotifyHelper.Translate("KNX_ADDRESS"));
                    textList.Add("-------------");
                    foreach (KeyValuePair<ushort, KnxAddressData> kvpair in adrList)
                    {
                        m_AddressSb = new StringBuilder();
                        // Each address line reads: formatted address, the quoted name if present,
                        // then the translated datapoint in parentheses; a datapoint TranslateDpt
                        // does not know prints as "()".
                        m_AddressSb.Append(FormatAddress(kvpair.Value.Address));
                        m_AddressSb.Append(" ");
                        if (kvpair.Value.Name != null && kvpair.Value.Name != string.Empty)
                        {
                            m_AddressSb.Append(string.Format("\"{0}\"", kvpair.Value.Name));  
                            m_AddressSb.Append(" ");
                        }
                        m_AddressSb.Append("(");
                        m_AddressSb.Append(TranslateDpt(kvpair.Value.Dpt.ToString()));
                        m_AddressSb.Append(")");
                        textList.Add(m_AddressSb.ToString());

                    }
                    assChanList = m_DataCon.CheckRangeForAssociation((KnxRangeData)contextMenuT.NodePropertyKnx.DataObject);
                }

            } 
            //****//
            // Generate the channel information string
            if ((assChanList != null) && (assChanList.Count > 0))
            {
                textList.Add("");
                textList.Add(NotifyHelper.Translate("BOUNDED_DMX_CHANNELS"));
                textList.Add("-------------");
                foreach (DmxChannelData chanData in assChanList)
                {
                    m_AddressSb = new StringBuilder();
                    // Channel line format is description, translated channel type, then the
                    // channel number in parentheses.
                    m_AddressSb.Append(chanData.Description);
                    m_AddressSb.Append(" - ");
                    m_AddressSb.Append(TranslateChannelType(chanData.ChannelType.ToString()));
                    m_AddressSb.Append(" - (");
                    m_AddressSb.Append(chanData.ChannelNumber);
                    m_AddressSb.Append(")");
                    textList.Add(m_AddressSb.ToString());
                }
            }
            // The whole description reaches the view in one call as an array, one element per text
            // line.
            m_DeleteKnxElement.SetTextBox(textList.ToArray());

        }


        /// <summary>
        /// Performs the process of deletion of the selected KNX group
        /// </summary>
        public void Execute()
        {
            // m_Exec is never changed, so every call ends by closing the dialog and refreshing
            // both trees.
            bool m_Exec = true;
            ushort fullAdr = m_ContextMeunT.NodePropertyKnx.FullAddress;
            RangeTyp typeAdr = m_ContextMeunT.NodePropertyKnx.Typ;
            switch (typeAdr)
            {
                case RangeTyp.FreeGroup:
                    // The number of segments in FullPath, split on DOUBLE_BSLASH, is the nesting
                    // depth. A path that splits into three parts gives 3, which together with
                    // Address selects the free range at that level.
                    int adrPathCount = (m_ContextMeunT.NodePropertyKnx.FullPath.Split(Constants.Default.DOUBLE_BSLASH)).Length;
                    m_RangeData = m_DataCon.GetRangeAtDepth(m_ContextMeunT.NodePropertyKnx.Address, (ushort)adrPathCount);
                    // Free ranges are removed with true and main or mid ranges with false; the
                    // flag is interpreted by DataConnector.RemoveRange.
                    m_DataCon.RemoveRange(m_RangeData, true);
                    break;
                case RangeTyp.MainGroup:
                    m_RangeData = m_DataCon.GetRangeDataMain3LayerByAdress(fullAdr);
                    m_DataCon.RemoveRange(m_RangeData, false);
                    break;
                case RangeTyp.MidGroup:
                    m_RangeData = m_DataCon.GetRangeDataMid3LayerByAdress(fullAdr);
                    m_DataCon.RemoveRange(m_RangeData, false);
                    break;
                case RangeTyp.SubGroup:
                    // Sub groups and referenced sub groups are both removed by full address. Any
                    // type not listed falls through the switch without a deletion, yet RefreshTree
                    // still closes the dialog.
                    m_DataCon.RemoveAdressData(fullAdr);
                    break;
                case RangeTyp.ReferencedSubGroup:
                    m_DataCon.RemoveAdressData(fullAdr);
                    break;
            }

            RefreshTree(m_Exec);

        }


        /// <summary>
        /// Refreshing the appropriate TreeView elements and
        /// for moving back to the MainWindow
        /// </summary>
        protected internal void RefreshTree(bool executed)
        {
            // The dialog is closed before the KNX and DMX trees are redrawn; passing false does
            // nothing.
            if (executed)
            {
                m_DeleteKnxElement.CloseWindow();
                m_MainLogic.RefreshKnxTree();
                m_MainLogic.RefreshDmxTree();
            }
        }

        ////! Generate a full address (e.g. for the info string)
        private string FormatAddress(ushort FullAddress)
        {
            string m_String = string.Empty;
            // A mode other than the three checked leaves the result as an empty string.
            if (m_MainLogic.GrpAddrMode == GroupAddressMode.TrippleLayer)
            {
                m_String = AddressCalc.AdressAsStringTripple(FullAddress);
            }
            else if (m_MainLogic.GrpAddrMode == GroupAddressMode.DoubleLayer)
            {
                m_String = AddressCalc.AdressAsStringDouble(FullAddress);
            }
            else if (m_MainLogic.GrpAddrMode == GroupAddressMode.FreeLayer)
            {
                // Free-layer addresses are shown as the plain decimal value of the ushort.
                m_String = FullAddress.ToString();
            }

            return m_String;
        }


        //! Generate iteratively over all resources of single
        //! terms of the info window translatet
        private void TranslateAll()
        {
            // These keys are the same ones used by the headings and by the three Translate helpers
            // below.
            NotifyHelper.Translate("KNX_ADDRESS");
            NotifyHelper.Translate("BOUNDED_DMX_CHANNELS");

            NotifyHelper.Translate("MainGroup");
            NotifyHelper.Translate("MidGroup");
            NotifyHelper.Translate("SubGroup");
            NotifyHelper.Translate("FreeGroup");

            NotifyHelper.Translate("Schalter");
            NotifyHelper.Translate("Dimmer");
            NotifyHelper.Translate("Wert");
            NotifyHelper.Translate("None");

            NotifyHelper.Translate("Red");
            NotifyHelper.Translate("Green");
            NotifyHelper.Translate("Blue");
            NotifyHelper.Translate("White");
            NotifyHelper.Translate("Direct");
            NotifyHelper.Translate("Master"); 

        }

        ////! Translation of types
        private string TranslateType(string inc)
        {
            // Compares against the enum name produced by RangeTyp.ToString in InitialData; any
            // other name, ReferencedSubGroup included, yields an empty string instead of a
            // translation key.
            if (inc == "MainGroup")
            {
                return NotifyHelper.Translate("MainGroup");
            }
            else if (inc == "MidGroup")
            {
                return NotifyHelper.Translate("MidGroup");
            }
            else if (inc == "SubGroup")
            {
                return NotifyHelper.Translate("SubGroup");
            }
            else if (inc == "FreeGroup")
            {
                return NotifyHelper.Translate("FreeGroup");
            }
            else
            {
                return string.Empty;
            }
        }

        //! Translation of datapoint types
        private string TranslateDpt(string inc)
        {
            // Receives Dpt.ToString of each listed address; only these four names are translated
            // and any other value is shown as an empty string.
            if (inc == "Schalter")
            {
                return NotifyHelper.Translate("Schalter");
            }
            else if (inc == "Dimmer")
            {
                return NotifyHelper.Translate("Dimmer");
            }
            else if (inc == "Wert")
            {
                return NotifyHelper.Translate("Wert");
            }
            else if (inc == "None")
            {
                return NotifyHelper.Translate("None");
            }
            else
            {
                return string.Empty;
            }
        }

        //! Translation of channel types
        private string TranslateChannelType(string inc)
        {
            // Receives the channel type name of each bound DMX channel; the six known names are
            // translated and any other returns an empty string.
            if (inc == "Red")
            {
                return NotifyHelper.Translate("Red");
            }
            else if (inc == "Green")
            {
                return NotifyHelper.Translate("Green");
            }
            else if (inc == "Blue")
            {
                return NotifyHelper.Translate("Blue");
            }
            else if (inc == "White")
            {
                return NotifyHelper.Translate("White");
            }
            else if (inc == "Direct")
            {
                return NotifyHelper.Translate("Direct");
            }
            else if (inc == "Master")
            {
                return NotifyHelper.Translate("Master");
            }
            else
            {
                return string.Empty;
            }
        }



    }
}
