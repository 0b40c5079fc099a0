/*
 * Builds the DataTable, column widths, alignments and caption that the main window shows for the
 * selected KNX or DMX tree node. The constructor registers the presenter with the MainLogic
 * singleton, which hands back the KNX and DMX tree presenters. Their notifications call
 * KnxNotification or DmxNotification, which read the selected node and dispatch, by node type and
 * group address mode, to one Build method. Each Build method fills the table and, as a side
 * effect, replaces the shared fields m_WidthArray, m_TextAlignArray and m_Caption, so the view
 * must only be filled after the table is built.
 */
using ZALNOVIO.ALBEZO.Core.Logging;
using WelraTia.Ett.Common;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Logic;
using WelraTia.Ett.Logic.GuiInterfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace WelraTia.Ett.Logic.Presenter
{
    /// <summary>
    /// Implements both observer interfaces so the KNX and DMX tree presenters can push selection
    /// changes here.
    /// </summary>
    public class MainWindowPresenter : IKnxObserver, IDmxObserver
    {
        #region Fields
        private IMainWindow m_View;
        private KnxViewPresenter knxPresenter;
        private DmxViewPresenter dmxPresenter;
        /// <summary>
        /// Holds the last built table; Refresh shows it again unchanged when the stored node is
        /// neither a KNX nor a DMX node.
        /// </summary>
        private DataTable m_DataTable;
        private DataConnector m_DCon;
        private MainLogic m_MainLogic;
        /// <summary>
        /// Caches the group address mode, reread from MainLogic at the start of every
        /// Get...DataTable call, so a mode change takes effect on the next build.
        /// </summary>
        private GroupAddressMode m_Gam;

        private string m_Caption;
        /// <summary>
        /// Stores the node whose table is shown; the two notification methods set it and Refresh
        /// reads it.
        /// </summary>
        private NodeProperty m_SelNodeProperty;
        /// <summary>
        /// Holds one width and one alignment value per column of the table built last; each Build
        /// method replaces both arrays together with its columns.
        /// </summary>
        private ushort[] m_WidthArray;
        private ushort[] m_TextAlignArray;

        #endregion

        #region C_Tors
        /// <summary>
        /// Registration must happen here for the observer methods to be called; the two Register
        /// calls return the tree presenters whose SelectedItem the notifications read.
        /// </summary>
        public MainWindowPresenter(IMainWindow mainWindow)
        {
            m_View = mainWindow;
            m_DCon = DataConnector.GetInstance();
            m_MainLogic = (MainLogic)MainLogic.GetInstance;
            m_MainLogic.RegisterObject(this);
            knxPresenter = m_MainLogic.RegisterKnxObserver(this);
            dmxPresenter = m_MainLogic.RegisterDmxObserver(this);
            m_Gam = m_MainLogic.GrpAddrMode;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Rebuilds the table for the stored node after the data changed. A null node matches
        /// neither type test, so the previous table and caption are shown again.
        /// </summary>
        internal void Refresh()
        {
            if (m_SelNodeProperty is NodePropertyKnx)
            {
                // Wenn aktuell die Tabelle von den KNX-Adressen neu angezeigt wird, schaue nach der Existenz der übersetzen
                // Tabellen. Dies ist hilfreich, wenn ein Projekt ohne vorher aufgestartete Plugin-Projekte gestartet wird.
                m_View.CheckTranslatedTexte();

                m_DataTable = GetKnxAddressDataTable(m_SelNodeProperty as NodePropertyKnx);
            }
            else if (m_SelNodeProperty is NodePropertyDmx)
            {
                // Wenn aktuell die Tabelle von den DMX-Adressen neu angezeigt wird, schaue nach der Existenz der übersetzen
                // Tabellen. Dies ist hilfreich, wenn ein Projekt ohne vorher aufgestartete Plugin-Projekte gestartet wird.
                m_View.CheckTranslatedTexte();

                m_DataTable = GetDmxAddressDataTable(m_SelNodeProperty as NodePropertyDmx);
            }
            // Widths, alignments and caption come from the Build call above, so filling the view
            // must come after it.
            m_View.FillTable(m_DataTable, m_WidthArray, m_TextAlignArray);
            m_View.SetCaption(m_Caption);
        }

        public void KnxNotification()
        {
            // SelectedItem must be a NodePropertyKnx or null, otherwise the cast throws
            // InvalidCastException. A null selection still produces the top-level main group table
            // or range table.
            object obj = knxPresenter.SelectedItem;
            m_SelNodeProperty = (NodePropertyKnx)obj;
            m_DataTable = GetKnxAddressDataTable(m_SelNodeProperty as NodePropertyKnx);
            m_View.FillTable(m_DataTable, m_WidthArray, m_TextAlignArray);
            m_View.SetCaption(m_Caption);
        }

        public void DmxNotification()
        {
            // Requires a non-null NodePropertyDmx: any other type fails the cast, and a null node
            // would fail when the switch reads Typ.
            object obj = dmxPresenter.SelectedItem;
            m_SelNodeProperty = (NodePropertyDmx)obj;
            m_DataTable = GetDmxAddressDataTable(m_SelNodeProperty as NodePropertyDmx);
            m_View.FillTable(m_DataTable, m_WidthArray, m_TextAlignArray);
            m_View.SetCaption(m_Caption);
        }

        /// <summary>
        /// Dispatches on the DMX node type. Channel and master channel share one layout, and KNX
        /// group nodes (plain or transmitting) reuse the KNX address detail table, using the
        /// address held in their KnxAddressData. LimitGroup, LimitItem and the remaining types
        /// return an empty table and keep the previous widths and caption.
        /// </summary>
        private DataTable GetDmxAddressDataTable(NodePropertyDmx selNodeProperty)
        {
            DataTable dataTable = new DataTable();

            m_Gam = m_MainLogic.GrpAddrMode;

            switch (selNodeProperty.Typ)
            {
                case DmxTyp.Root:
                    BuildDmxGroupsTable(dataTable, selNodeProperty);
                    break;
                case DmxTyp.DmxGroup:
                    BuildDmxGroupDetailTable(dataTable, selNodeProperty);
                    break;
                case DmxTyp.DmxChannel:
                    BuildDmxChannelTable(dataTable, selNodeProperty);
                    break;
                case DmxTyp.DmxChannelMaster:
                    BuildDmxChannelTable(dataTable, selNodeProperty);
                    break;
                case DmxTyp.DmxObj:
                    BuildKnxObjTable(dataTable, selNodeProperty);
                    break;
                case DmxTyp.KnxGroup:
                    BuildSubDetailTable(dataTable, ((KnxAddressData)selNodeProperty.DataObject).Address);
                    break;
                case DmxTyp.KnxGroupTransm:
                    BuildSubDetailTable(dataTable, ((KnxAddressData)selNodeProperty.DataObject).Address);
                    break;
            }

            return dataTable;
        }

        /// <summary>
        /// Lists one row per child group with its start channel, the highest channel number among
        /// its channels, and its description. Example: a group starting at 10 with channels 10, 12
        /// and 11 shows From 10 and To 12; a group without channels shows To 0.
        /// </summary>
        private DataTable BuildDmxGroupsTable(DataTable dataTable, NodePropertyDmx selNodeProperty)
        {
            List<NodePropertyDmx> childNodeList = selNodeProperty.ChildNodes;
            dataTable.Columns.Add(@"col_From");
            dataTable.Columns.Add(@"col_To");
            dataTable.Columns.Add(@"col_Name");
            m_WidthArray = new ushort[] { 10, 10, 80 };
            m_TextAlignArray = new ushort[] { 1, 1, 0 };
            int cnt = 0;
            foreach (NodePropertyDmx c in childNodeList)
            {
                DmxGroupData dmxGroupData = (DmxGroupData)c.DataObject;
                // Children without group data are skipped; cnt counts only added rows, so
                // Rows[cnt] always points at the row just added.
                if (dmxGroupData != null)
                {
                    // Ermitteln des höchsten in einer Gruppe verwendeten Kanals
                    ushort maxChan = 0;
                    foreach (DmxChannelData dmxChannelData in dmxGroupData.DmxChannelList)
                    {
                        if (dmxChannelData.ChannelNumber > maxChan)
                        {
                            maxChan = dmxChannelData.ChannelNumber;
                        }
                    }

                    dataTable.Rows.Add();
                    dataTable.Rows[cnt][0] = dmxGroupData.StartChannel;
                    dataTable.Rows[cnt][1] = maxChan;
                    dataTable.Rows[cnt][2] = dmxGroupData.Description;
                    cnt++;
                }
            }
            m_Caption = m_View.MainWindow_DmxGruppen;
            return dataTable;
        }

        /// <summary>
        /// Lists the selected group's channels. The caption, such as 'Group: Front - [10..13]', is
        /// built from the view's label, the description, the start channel and the highest channel
        /// number seen in the loop, which is 0 if there are no channel nodes.
        /// </summary>
        private DataTable BuildDmxGroupDetailTable(DataTable dataTable, NodePropertyDmx selNodeProperty)
        {
            List<NodePropertyDmx> childNodeList = selNodeProperty.ChildNodes;
            dataTable.Columns.Add(@"col_Channel");
            dataTable.Columns.Add(@"col_Name");
            m_WidthArray = new ushort[] { 20, 80 };
            m_TextAlignArray = new ushort[] { 1, 0 };
            int cnt = 0;
            ushort maxChan = 0;
            foreach (NodePropertyDmx c in childNodeList)
            {
                // Every child node is expected to carry DmxChannelData; a null DataObject would
                // throw on the next property read.
                DmxChannelData dmxChannelData = (DmxChannelData)c.DataObject;
                dataTable.Rows.Add();
                dataTable.Rows[cnt][0] = dmxChannelData.ChannelNumber;
                dataTable.Rows[cnt][1] = dmxChannelData.Description;
                if (dmxChannelData.ChannelNumber > maxChan)
                {
                    maxChan = dmxChannelData.ChannelNumber;
                }
                cnt++;
            }
            DmxGroupData groupData = (DmxGroupData)selNodeProperty.DataObject;
            m_Caption = string.Format(@"{3}: {0} - [{1}..{2}] ", groupData.Description, groupData.StartChannel, maxChan, m_View.MainWindow_DmxGruppe);
            return dataTable;
        }

        /// <summary>
        /// Shows a single row for one channel or master channel, leaving the Type column empty. The
        /// caption has the form label, description, then the channel number in parentheses, e.g.
        /// 'Channel: Red (12)'.
        /// </summary>
        private DataTable BuildDmxChannelTable(DataTable dataTable, NodePropertyDmx selNodeProperty)
        {
            DmxChannelData channelData = (DmxChannelData)selNodeProperty.DataObject;
            dataTable.Columns.Add(@"col_Channel");
            dataTable.Columns.Add(@"col_Type");
            dataTable.Columns.Add(@"col_Name");
            m_WidthArray = new ushort[] { 10, 10, 80 };
            m_TextAlignArray = new ushort[] { 1, 0, 0 };
            int cnt = 0;

            dataTable.Rows.Add();
            dataTable.Rows[cnt][0] = channelData.ChannelNumber;
            dataTable.Rows[cnt][2] = channelData.Description;
            cnt++;

            m_Caption = string.Format(@"{0}: {1} ({2}) ", m_View.MainWindow_DmxChannel, channelData.Description, channelData.ChannelNumber);
            return dataTable;
        }

        /// <summary>
        /// Shows, in one row, the DMX-side KNX object's translated data point type, its set flags
        /// and its translated priority.
        /// </summary>
        private DataTable BuildKnxObjTable(DataTable dataTable, NodePropertyDmx selNodeProperty)
        {
            KnxObjectData objectData = (KnxObjectData)selNodeProperty.DataObject;
            dataTable.Columns.Add(@"col_Type");
            dataTable.Columns.Add(@"col_Flags");
            dataTable.Columns.Add(@"col_Priority");
            m_WidthArray = new ushort[] { 10, 10, 80 };
            m_TextAlignArray = new ushort[] { 0, 0, 0 };
            int cnt = 0;
            // Flags are collected in the fixed order C, R, W, T, U, ROI, each looked up through
            // the translation helper.
            List<string> flagList = new List<string>();
            if (objectData.FlagCommunication)
            {
                flagList.Add(NotifyHelper.Translate(@"REGION_MAIN_WINDOW", @"REGION_MAIN_WINDOW", @"C"));
            }
            if (objectData.FlagRead)
            {
                flagList.Add(NotifyHelper.Translate(@"REGION_MAIN_WINDOW", @"REGION_MAIN_WINDOW", @"R"));
            }
            if (objectData.FlagWrite)
            {
                flagList.Add(NotifyHelper.Translate(@"REGION_MAIN_WINDOW", @"REGION_MAIN_WINDOW", @"W"));
            }
            if (objectData.FlagTransmit)
            {
                flagList.Add(NotifyHelper.Translate(@"REGION_MAIN_WINDOW", @"REGION_MAIN_WINDOW", @"T"));
            }
            if (objectData.FlagUpdate)
            {
                flagList.Add(NotifyHelper.Translate(@"REGION_MAIN_WINDOW", @"REGION_MAIN_WINDOW", @"U"));
            }
            if (objectData.FlagReadOnInit)
            {
                flagList.Add(NotifyHelper.Translate(@"REGION_MAIN_WINDOW", @"REGION_MAIN_WINDOW", @"ROI"));
            }

            // Joins the flags with '-' and removes the trailing separator. Communication, Write
            // and Transmit give 'C-W-T' before translation; no set flags give an empty cell.
            StringBuilder sb = new StringBuilder();
            foreach (string s in flagList)
            {
                sb.AppendFormat(@"{0}{1}", s, @"-");
            }
            if (sb.Length > 0)
            {
                sb.Remove(sb.Length - 1, 1);
            }
            dataTable.Rows.Add();
            dataTable.Rows[cnt][0] = NotifyHelper.Translate(@"REGION_MAIN_WINDOW", @"REGION_MAIN_WINDOW", objectData.Dpt.ToString());
            dataTable.Rows[cnt][1] = sb.ToString();
            dataTable.Rows[cnt][2] = NotifyHelper.Translate(@"REGION_MAIN_WINDOW", @"REGION_MAIN_WINDOW", objectData.Priority);
            cnt++;

            m_Caption = string.Format(@"{0}: ", m_View.MainWindow_knxObj);
            return dataTable;
        }

        /// <summary>
        /// Chooses the KNX table from node type and address mode. A null node gives the main groups
        /// (two or three layer) or, in free mode, the ranges. A main group in three-layer mode
        /// gives its middle groups. A main group in two-layer, a middle group in three-layer or a
        /// free group in free mode gives its addresses. A sub group or referenced sub group gives
        /// the DMX channels bound to its address. Any other combination returns an empty table and
        /// keeps the previous caption and widths.
        /// </summary>
        private DataTable GetKnxAddressDataTable(NodePropertyKnx selNodeProperty)
        {
            DataTable dataTable = new DataTable();

            m_Gam = m_MainLogic.GrpAddrMode;
            if ((selNodeProperty == null) && (m_Gam != GroupAddressMode.FreeLayer))
            {
                BuildMainGroupTable(dataTable, selNodeProperty);
            }
            else if ((selNodeProperty == null) && (m_Gam == GroupAddressMode.FreeLayer))
            {
                BuildRangeTable(dataTable, selNodeProperty);
            }
            else if ((selNodeProperty.Typ == RangeTyp.MainGroup) && (m_Gam == GroupAddressMode.TrippleLayer))
            {
                BuildMidGroupTable(dataTable, selNodeProperty);
            }
            else if ((selNodeProperty.Typ == RangeTyp.MainGroup && (m_Gam == GroupAddressMode.DoubleLayer)) ||
                (selNodeProperty.Typ == RangeTyp.MidGroup && (m_Gam == GroupAddressMode.TrippleLayer)) ||
                (selNodeProperty.Typ == RangeTyp.FreeGroup && (m_Gam == GroupAddressMode.FreeLayer)))
            {
                BuildSubGroupTable(dataTable, selNodeProperty);
            }
            else if ((selNodeProperty.Typ == RangeTyp.SubGroup) || (selNodeProperty.Typ == RangeTyp.ReferencedSubGroup))
            {
                BuildSubDetailTable(dataTable, selNodeProperty.FullAddress);
            }

            return dataTable;
        }

        /// <summary>
        /// Lists the main groups from the three-layer range list in both two-layer and three-layer
        /// mode, formatting each start address in the style of the current mode.
        /// </summary>
        private DataTable BuildMainGroupTable(DataTable dataTable, NodePropertyKnx selNodeProperty)
        {
            SortedList<ushort, KnxRangeData> knxRangeDataList = m_DCon.GetDataRoot().KnxDataRoot.KnxRanges3LayerList;

            dataTable.Columns.Add(@"col_Address");
            dataTable.Columns.Add(@"col_Name");
            m_WidthArray = new ushort[] { 10, 90 };
            m_TextAlignArray = new ushort[] { 1, 0 };
            int cnt = 0;
            foreach (KeyValuePair<ushort, KnxRangeData> pair in knxRangeDataList)
            {
                // The value passed to Rows.Add lands in column 0 and is overwritten right below.
                dataTable.Rows.Add(new object[] {pair});
                if (m_Gam == GroupAddressMode.TrippleLayer)
                {
                    dataTable.Rows[cnt][0] = AddressCalc.AdressMainAsStringTripple(pair.Value.StartAddress);
                }
                else
                {
                    dataTable.Rows[cnt][0] = AddressCalc.AdressMainAsStringDouble(pair.Value.StartAddress);
                }
                dataTable.Rows[cnt][1] = pair.Value.Name;
                cnt++;
            }
            m_Caption = string.Format(@"{0}: ", m_View.MainWindow_Maingroups);
            return dataTable;
        }

        /// <summary>
        /// Lists the middle groups under the main group found by the node's full address. If no
        /// main group matches, nothing is added; the caller does not use the return value, so an
        /// empty table is shown with the previous widths and caption.
        /// </summary>
        private DataTable BuildMidGroupTable(DataTable dataTable, NodePropertyKnx selNodeProperty)
        {
            KnxRangeData rangeMain3Layer = m_DCon.GetRangeDataMain3LayerByAdress(selNodeProperty.FullAddress);

             if (rangeMain3Layer == null)
            {
                return null;
            }

            dataTable.Columns.Add(@"col_Address");
            dataTable.Columns.Add(@"col_Name");
            m_WidthArray = new ushort[] { 10, 90 };
            m_TextAlignArray = new ushort[] { 1, 0 };
            int cnt = 0;
            foreach (KeyValuePair<ushort, KnxRangeData> pair in rangeMain3Layer.Childelements)
            {
                dataTable.Rows.Add(new object[] { pair });
                dataTable.Rows[cnt][0] = AddressCalc.AdressMidAsStringTripple(pair.Value.StartAddress);
                dataTable.Rows[cnt][1] = pair.Value.Name;
                cnt++;
            }
            m_Caption = string.Format(@"{0}: ", m_View.MainWindow_Midgroups);
            return dataTable;
        }

        /// <summary>
        /// Finds the node's range and lists every address in it with its formatted address,
        /// translated data point type and name. In free mode the range is looked up by the node's
        /// address and tree depth, in three-layer mode by middle group, otherwise by main group.
        /// </summary>
        private DataTable BuildSubGroupTable(DataTable dataTable, NodePropertyKnx selNodeProperty)
        {
            KnxRangeData range = null;
            if (m_Gam == GroupAddressMode.FreeLayer)
            {
                string path = selNodeProperty.FullPath;
                if (path == null)
                    return null;

                ushort address = selNodeProperty.Address;                             
                // Depth counts the path segments split on the double-backslash constant, so a path
                // containing two separators gives depth 3.
                int depth = path.Split(Constants.Default.DOUBLE_BSLASH).Length;

                range = m_DCon.GetRangeAtDepth(address, (ushort)depth);
            }
            else if (m_Gam == GroupAddressMode.TrippleLayer)
            {
                range = m_DCon.GetRangeDataMid3LayerByAdress(selNodeProperty.FullAddress);
            }
            else
            {
                range = m_DCon.GetRangeDataMain3LayerByAdress(selNodeProperty.FullAddress);
            }
            // If no range is found, the method returns before any columns are added, leaving the
            // table empty, as in BuildMidGroupTable.
            if (range == null)
            {
                return null;
            }

            SortedList<ushort, KnxAddressData> subAddress = m_DCon.GetAdressListFromRange(range, false);
            dataTable.Columns.Add(@"col_Address");
            dataTable.Columns.Add(@"col_Type");
            dataTable.Columns.Add(@"col_Name");
            m_WidthArray = new ushort[] { 10, 10, 80 };
            m_TextAlignArray = new ushort[] { 1, 0, 0 };
            int cnt = 0;
            foreach (KeyValuePair<ushort, KnxAddressData> pair in subAddress)
            {
                dataTable.Rows.Add(new object[] { pair });
                switch (m_Gam)
                {
                    case GroupAddressMode.TrippleLayer:
                        dataTable.Rows[cnt][0] = AddressCalc.AdressAsStringTripple(pair.Value.Address);
                        break;
                    case GroupAddressMode.DoubleLayer:
                        dataTable.Rows[cnt][0] = AddressCalc.AdressAsStringDouble(pair.Value.Address);
                        break;
                    case GroupAddressMode.FreeLayer:
                        // Free mode shows the raw numeric address without layer formatting.
                        dataTable.Rows[cnt][0] = pair.Value.Address;
                        break;
                }
                dataTable.Rows[cnt][1] = NotifyHelper.Translate(@"REGION_MAIN_WINDOW", @"REGION_MAIN_WINDOW", pair.Value.Dpt.ToString());
                dataTable.Rows[cnt][2] = pair.Value.Name;
                cnt++;
            }
            m_Caption = string.Format(@"{0}: ", m_View.MainWindow_Subgroups);
            return dataTable;
        }

        /// <summary>
        /// Lists every DMX channel associated with the given KNX address: its group, its number and
        /// description, and the bit length of its KNX objects bound to that address. The caption
        /// shows the formatted address and name, or keeps its previous text when no address data is
        /// found.
        /// </summary>
        private DataTable BuildSubDetailTable(DataTable dataTable, ushort address)
        {
            KnxAddressData knxAddress = m_DCon.GetAdressDataFromAdress(address);
            List<DmxChannelData> channels = m_DCon.CheckAddressForAssociation(knxAddress);
            dataTable.Columns.Add(@"col_DMX-Gruppe");
            dataTable.Columns.Add(@"col_DMX-Kanal");
            dataTable.Columns.Add(@"col_KNX-Objekt");
            m_WidthArray = new ushort[] { 10, 10, 80 };
            m_TextAlignArray = new ushort[] { 0, 0, 0 };
            int cnt = 0;

            foreach (DmxChannelData channel in channels)
            {
                DmxGroupData dataGroup = null;
                // Searches all groups for the channel as a regular or master channel; if several
                // match, the last one wins.
                foreach (DmxGroupData groupData in m_DCon.GetDataRoot().DmxDataRoot.DmxGroupDataList)
                {
                    if (groupData.DmxChannelList.Contains(channel) || groupData.MasterChannel == channel)
                    {
                        dataGroup = groupData;
                    }
                }
                dataTable.Rows.Add(new object[] { channel });
                // A channel outside every group shows '-' in all three columns.
                if (dataGroup == null)
                {
                    dataTable.Rows[cnt][0] = @"-";
                    dataTable.Rows[cnt][1] = @"-";
                    dataTable.Rows[cnt][2] = @"-";
                }
                else
                {
                    dataTable.Rows[cnt][0] = dataGroup.Description;
                    dataTable.Rows[cnt][1] = string.Format(@"({0}) {1}", channel.ChannelNumber, channel.Description);
                    if (channel.KnxObjectDataList.Count > 0)
                    {
                        foreach (KnxObjectData objData in channel.KnxObjectDataList)
                        {
                            // Only objects bound to this exact address fill the cell. With
                            // several, the last one's length is kept; with none, the cell stays
                            // empty.
                            if (objData.AssociatedKnxAdressList.Contains(knxAddress))
                            {
                                dataTable.Rows[cnt][2] = string.Format(@"{0} Bit", objData.Length);
                            }
                        }
                    }
                }
                cnt++;
            }

            if (knxAddress != null)
            {
                switch (m_Gam)
                {
                    case GroupAddressMode.DoubleLayer:
                        m_Caption = string.Format(@"{0} '{1}'", AddressCalc.AdressAsStringDouble(knxAddress.Address), knxAddress.Name);
                        break;
                    case GroupAddressMode.TrippleLayer:
                        m_Caption = string.Format(@"{0} '{1}'", AddressCalc.AdressAsStringTripple(knxAddress.Address), knxAddress.Name);
                        break;
                    case GroupAddressMode.FreeLayer:
                        m_Caption = string.Format(@"{0} '{1}'", knxAddress.Address, knxAddress.Name);
                        break;
                }
            }
            return dataTable;
        }

        /// <summary>
        /// Lists the free-layer ranges with start, end and name. The end is StartAddress plus Size
        /// computed as int, so a range at 100 with size 50 shows 150 without wrapping. The caption
        /// keeps its previous text.
        /// </summary>
        private DataTable BuildRangeTable(DataTable dataTable, NodePropertyKnx selNodeProperty)
        {
            SortedList<ushort, KnxRangeData> knxRangeDataList = m_DCon.GetDataRoot().KnxDataRoot.KnxRangesFreeLayerList;

            dataTable.Columns.Add(@"col_Bereichsbeginn");
            dataTable.Columns.Add(@"col_Bereichsende");
            dataTable.Columns.Add(@"col_Name");
            m_WidthArray = new ushort[] { 10, 10, 80 };
            m_TextAlignArray = new ushort[] { 1, 1, 0 };
            int cnt = 0;
            foreach (KeyValuePair<ushort, KnxRangeData> pair in knxRangeDataList)
            {
                dataTable.Rows.Add(new object[] { pair });
                dataTable.Rows[cnt][0] = pair.Value.StartAddress;
                dataTable.Rows[cnt][1] = pair.Value.StartAddress + pair.Value.Size;
                dataTable.Rows[cnt][2] = pair.Value.Name;
                cnt++;
            }

                return dataTable;
        }
        #endregion
    }
}
