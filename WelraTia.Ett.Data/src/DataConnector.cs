/*
 * Gives the rest of the program one access point to the in-memory project: a DataSource's DataRoot
 * holding DMX groups, limits, e-mail settings, XPort and project data, and the KNX group addresses
 * with the ranges that organise them. GetInstance builds a lazily created singleton bound to
 * DataSource.Instance(), while GetEmptyInstance builds a separate connector over a new DataSource.
 * Three cached fields (the address list and two holder ranges, one for the three-layer main and
 * mid groups and one for the free ranges) are pointed at the DataRoot's own lists by
 * AllocateLists, SetDataRoot and GetDataFromPersistence, so they must be rebound whenever the root
 * changes. KNX objects of DMX channels, master channels and limits, and e-mail master events, hold
 * references to addresses, so renumbering or removing an address walks all of them. Most edits set
 * the inherited IsDirty flag, which PersistAllData clears after a successful save.
 */
using System;
using System.Collections.Generic;
using ZALNOVIO.ALBEZO.Core.Logging;
using ZALNOVIO.ALBEZO.XPort;
using WelraTia.Ett.Common;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Data.General;

namespace WelraTia.Ett.Data
{
    /// <summary>
    /// Singleton facade over the project model. Every query and edit goes through the DataRoot of
    /// m_DataSource, either directly or through the three cached fields below, which alias lists
    /// inside that root.
    /// </summary>
    public class DataConnector : BaseDataConnector
    {
      // Attribute
      private static DataConnector instance = null;
      // Klassenlogger
      private ETTLog m_Log;
      /// <summary>
      /// The private constructor takes the process-wide DataSource.Instance(); the test constructor
      /// creates its own DataSource, so only the singleton shares model data with other users of
      /// DataSource.
      /// </summary>
      private DataSource m_DataSource;
      /// <summary>
      /// Holder range with no address of its own. Its Childelements are the main groups keyed by
      /// start address, and each main group's Childelements holds its mid groups.
      /// </summary>
      private KnxRangeData m_KnxRangeThreeLayer;
      /// <summary>
      /// Holder range whose Childelements are the top-level free ranges keyed by start address.
      /// Free ranges can nest further, which GetRangeAtDepth and GetParentRange descend through.
      /// </summary>
      private KnxRangeData m_KnxRangeFree;
      /// <summary>
      /// Keyed by full group address. After AllocateLists or SetDataRoot it is the same list object
      /// as DataRoot.KnxDataRoot.KnxAdressesList, so an Add or Remove here changes the saved model.
      /// </summary>
      private SortedList<ushort, KnxAddressData> m_KnxAdresses;
      /// <summary>
      /// Created on first use by PersistAllData or GetDataFromPersistence and kept for later calls.
      /// </summary>
      private ISerializer m_Serializer;
      /// <summary>
      /// Hands the data source to the base class.
      /// </summary>
      protected override DataSource Source { get { return m_DataSource; } }
      /// <summary>
      /// Path of the current project
      /// </summary>
      public String FilePath {
        // Stored in the project data of the current root, so it is saved with the project; setting
        // it does not mark the project dirty.
        set { GetDataRoot().ProjData.Filepath = value; }
        get { return GetDataRoot().ProjData.Filepath; }
      }
      /// <summary>
      /// Physical address of the bridge
      /// </summary>
      public ushort PhysicalAddress {
        // Writes straight into the root's project data and marks the project dirty so the change
        // is saved.
        set {m_DataSource.DataRoot.ProjData.PhysicalAddress = value; IsDirty = true;}
        get { return m_DataSource.DataRoot.ProjData.PhysicalAddress; }
      }
      /// <summary>
      /// transmission rate for dmx telegrams per second
      /// </summary>
      public int TelegramRate {
        set {m_DataSource.DataRoot.ProjData.TelegramRate = value; IsDirty = true;}
        get { return m_DataSource.DataRoot.ProjData.TelegramRate; }
      }

      /// <summary>
      /// constructor
      /// </summary>
      private DataConnector() : base()
      {
        // The logger is used by the catch blocks of PersistAllData and GetDataFromPersistence.
        GetLogger();
        m_DataSource = DataSource.Instance();
        // The three holders start empty; ClearProject below later binds them to the root's lists
        // through AllocateLists.
        m_KnxAdresses = new SortedList<ushort, KnxAddressData>();
        m_KnxRangeThreeLayer = new KnxRangeData();
        m_KnxRangeFree = new KnxRangeData();
        // Resets whatever the shared DataRoot already holds, then rebinds the caches. It must run
        // after the holders exist, because it calls Clear on them.
        ClearProject();
      }

      /// <summary>
      /// Get a logger instance
      /// </summary>
      private void GetLogger()
      {
        // Looked up once; later calls keep the first logger.
        if (m_Log == null)
        {
          m_Log = ETTLog.Instance;
        }
      }

      /// <summary>
      /// Get the data of the hierarchie root
      /// </summary>
      /// <returns>note</returns>

      public DataRoot GetDataRoot()
      {
        // Returns the live root, not a copy, so callers edit the model directly.
        return m_DataSource.DataRoot;
      }
      /// <summary>
      /// sets the data of the hierarchie root
      /// </summary>
      /// <param name="root"></param>
      /// <returns>note</returns>

      public void SetDataRoot(DataRoot root)
      {
        // The caches are rebound right after the root is swapped. Without this they would keep
        // pointing at the old root's lists, and edits through them would no longer reach the new
        // root.
        m_DataSource.DataRoot = root;
        m_KnxAdresses = root.KnxDataRoot.KnxAdressesList;
        m_KnxRangeThreeLayer.Childelements = root.KnxDataRoot.KnxRanges3LayerList;
        m_KnxRangeFree.Childelements = root.KnxDataRoot.KnxRangesFreeLayerList;
      }


      /// <summary>
      /// Get an instance of the org.knx.data.DataConnector via this method. Every call of the me-
      /// thod is to return the same object instance.
      /// <return> org.knx.data.DataConnector the instance </return>
      /// </summary>

      public static DataConnector GetInstance()
      {
        // The first call runs the private constructor, which also clears the project held by the
        // shared DataSource; later calls return the same object.
        if (instance == null)
          instance = new DataConnector();
        return instance;
      }

      private DataConnector(bool test)
        : base()
      {
        // Fresh, unshared data source. ClearKnxLists empties only the three KNX lists and binds
        // the caches; DMX, limit and mail data of the new root are left as the DataSource creates
        // them.
        m_DataSource = new DataSource();
        m_KnxAdresses = new SortedList<ushort, KnxAddressData>();
        m_KnxRangeThreeLayer = new KnxRangeData();
        m_KnxRangeFree = new KnxRangeData();
        ClearKnxLists();
      }


      /// <summary>
      /// 
      /// </summary>
      /// <returns>note</returns>
      public static DataConnector GetEmptyInstance()
      {
        // Each call returns a new connector that is independent of the singleton and of each
        // other.
        return new DataConnector(true);
      }

      /// <summary>
      /// Get all knx addresses
      /// </summary>
      /// <returns>List of KnxAddress</returns>
      public SortedList<ushort, KnxAddressData> GetAllKnxAdresses()
      {
        // Returns the cached list itself, so removing from it removes addresses from the model;
        // RemoveRange relies on this.
        return m_KnxAdresses;
      }
      /// <summary>
      /// Count all KNX-Objects except the Objects of a DMX-Channel used for SNMP
      /// </summary>
      /// <returns>number of all KNX-Objects</returns>
      public Int32 CountKNXObjects(DmxChannelData exceptChannel)
      {
        // The channel's object count is subtracted without checking that the channel belongs to
        // the model, so it must be one of the channels counted. Example: 40 objects in total and a
        // channel holding 3 gives 37.
        return CountKNXObjects() - exceptChannel.KnxObjectDataList.Count;
      }
     
      /// <summary>
      /// Count all KNX-Objects
      /// </summary>
      /// <returns>number of all KNX-Objects</returns>
      public Int32 CountKNXObjects()
      {
        // Counts each KNX object of every channel and master channel, plus one for each limit
        // input and output object that is set. Example: one group with two channels of 3 objects
        // each, a master channel with 2, and one limit with both objects gives 3 + 3 + 2 + 2 = 10.
        int ret = 0;
        foreach (DmxGroupData grp in m_DataSource.DataRoot.DmxDataRoot.DmxGroupDataList) {
          foreach (DmxChannelData chl in grp.DmxChannelList) {
            ret += chl.KnxObjectDataList.Count;
          }
          if (grp.MasterChannel != null) {
            ret += grp.MasterChannel.KnxObjectDataList.Count;
          }
        }

        foreach (LimitsData lim in m_DataSource.DataRoot.LimitListe) {
          if (lim.LimitInputObj != null) {
            ret ++;
          }
          if (lim.LimitOutputObj != null) {
            ret ++;
          }
        }

        return ret;
      }

      /// <summary>
      /// Count KNX- group addresses based on KNX-Objects
      /// </summary>
      /// <returns>number of all Connections</returns>
      public Int32 CountKNXConnections()
      {
        // Sums the lengths of the association lists, so an address linked to two objects counts
        // twice, unlike GetKNXConnections. KnxObjDataAddKnxAddressData uses this total as its cap.
        int ret = 0;
        foreach (DmxGroupData grp in m_DataSource.DataRoot.DmxDataRoot.DmxGroupDataList) {
          foreach (DmxChannelData chl in grp.DmxChannelList) {
            foreach (KnxObjectData kod in chl.KnxObjectDataList) {
              ret += kod.AssociatedKnxAdressList.Count;
            }
          }
          if (grp.MasterChannel != null) {
            foreach (KnxObjectData kod in grp.MasterChannel.KnxObjectDataList) {
              ret += kod.AssociatedKnxAdressList.Count;
            }
          }
        }
        foreach (LimitsData limob in m_DataSource.DataRoot.LimitListe) {
          if (limob.LimitInputObj != null) {
            ret += limob.LimitInputObj.AssociatedKnxAdressList.Count;
          }
          if (limob.LimitOutputObj != null) {
            ret += limob.LimitOutputObj.AssociatedKnxAdressList.Count;
          }
        }

        return ret;
      }

      /// <summary>
      /// Get all KNX- group addresses based on KNX-Objects as an sortest (by group address) list without duplicates
      /// </summary>
      /// <returns>sortest (duplicate free) list of all KNX-Objects</returns>
      public SortedList<ushort, KnxAddressData> GetKNXConnections()
      {
        // Merges every object's associated addresses into one list keyed by address. The first
        // KnxAddressData met for a number is kept, and ContainsKey skips later ones so that Add
        // cannot throw on a duplicate key.
        SortedList<ushort, KnxAddressData> retList = new SortedList<ushort, KnxAddressData>();
        foreach (DmxGroupData grp in m_DataSource.DataRoot.DmxDataRoot.DmxGroupDataList) {
          foreach (DmxChannelData chl in grp.DmxChannelList) {
            foreach (KnxObjectData kod in chl.KnxObjectDataList) {
              foreach (KnxAddressData kad in kod.AssociatedKnxAdressList) {
                if (!retList.ContainsKey((ushort)kad.Address)) {
                  retList.Add((ushort)kad.Address, kad);
                }
              }
            }
          }
          if (grp.MasterChannel != null) {
            foreach (KnxObjectData kod in grp.MasterChannel.KnxObjectDataList) {
              foreach (KnxAddressData kad in kod.AssociatedKnxAdressList) {
                if (!retList.ContainsKey((ushort)kad.Address)) {
                  retList.Add((ushort)kad.Address, kad);
                }
              }
            }
          }
        }

        // Limit objects are merged the same way, after all DMX objects.
        foreach (LimitsData limob in m_DataSource.DataRoot.LimitListe) {
          if (limob.LimitInputObj != null) {
            foreach (KnxAddressData kad in limob.LimitInputObj.AssociatedKnxAdressList) {
              if (!retList.ContainsKey((ushort)kad.Address)) {
                retList.Add((ushort)kad.Address, kad);
              }
            }
          }
          foreach (KnxAddressData kad in limob.LimitOutputObj.AssociatedKnxAdressList) {
            if (!retList.ContainsKey((ushort)kad.Address)) {
              retList.Add((ushort)kad.Address, kad);
            }
          }
        }

        return retList;
      }
      
      /// <summary>
      /// gets the XPort configuration data
      /// </summary>
      /// <returns>XPortData</returns>
      public XPortData GetXPortData()
      {
        // Returns the live XPort settings of the current root.
        return m_DataSource.DataRoot.XPortDataRoot;
      }
      /// <summary>
      /// sets the XPort configuration data
      /// </summary>
      /// <param name="data">XPort configuration data</param>
      /// <returns>note</returns>
      public void SetXPortData(XPortData data)
      {
        m_DataSource.DataRoot.XPortDataRoot = data;
        // Replaces the whole XPort block and marks the project dirty.
        IsDirty = true;
      }

      /// <summary>
      /// Get dmx mode
      /// </summary>
      /// <returns>dmx mode</returns>
      public DmxGatewayMode GetDmxGatewayMode()
      {
        // Read from the current root; ClearProject resets it to Master.
        return m_DataSource.DataRoot.DmxGatewayMode;
      }

      /// <summary>
      /// set the dmx mode
      /// </summary>
      /// <param name="_Mode">key platform or knx platform</param>
      public void SetDmxGatewayMode(DmxGatewayMode _Mode)
      {
        m_DataSource.DataRoot.DmxGatewayMode = _Mode;
      }


      /// <summary>
      /// Get the ets address mode
      /// </summary>
      /// <returns>key platform or knx platform</returns>
      public string GetGroupAddressMode()
      {
        // The mode is kept as a plain string on the root and is not checked here.
        return m_DataSource.DataRoot.GrpAddrMode;
      }

      /// <summary>
      /// sets or updates the address mode for group addresses
      /// </summary>
      /// <param name="_Mode">key platform or knx platform</param>
      public void SetGoupAddressMode(string _Mode)
      {
        // The string is stored unchecked and the project is marked dirty.
        m_DataSource.DataRoot.GrpAddrMode = _Mode;
        IsDirty = true;
      }

      /// <summary>
      /// Get the first free address
      /// </summary>
      /// <returns>first free address</returns>
      public KnxAddressData GetFirstFreeAdress(KnxRangeData range)
      {
        // Start offset within the range. A range starting at 0 begins at offset 1, so address 0 is
        // never handed out.
        int x = 0;

        if (range.StartAddress == 0 ) {
          x = 1;
        }
        // Addresses inside subranges are counted as well (flag false), so every used number in the
        // span blocks its slot.
        SortedList<ushort, KnxAddressData> liste =  GetAdressListFromRange(range, false);

        // When the span is full nothing can be free, so the scan is skipped. Example: size 256
        // with 256 addresses in the span returns null at once.
        if (liste.Count >= range.Size ) {
          return null;
        }
        // Tries offsets in ascending order and returns the lowest unused one with an empty name.
        // Example: start 2048 with 2048 and 2049 taken returns 2050.
        for (int zaehler = x; zaehler < range.Size; zaehler++) {
          if (liste.ContainsKey((ushort)(range.StartAddress + zaehler)) == false) {
            return new KnxAddressData((ushort)(range.StartAddress + zaehler), string.Empty);
          }
        }
        return null;
      }

      /// <summary>
      /// 
      /// </summary>
      /// <param name="startAddress"></param>
      /// <param name="size"></param>
      /// <param name="exceptRange"></param>
      /// <returns></returns>
      public bool CheckIfNewRangeFitsTopLevel(ushort startAddress, ushort size, KnxRangeData exceptRange)
      {
        // Builds a throwaway parent spanning USHORT_0 with size USHORT_65535 whose children are
        // the top-level free ranges, so the general check can be reused for the top level.
        KnxRangeData allRange = new KnxRangeData();
        allRange.StartAddress = Constants.Default.USHORT_0;
        allRange.Size = Constants.Default.USHORT_65535;
        allRange.Childelements = m_KnxRangeFree.Childelements;

        return CheckIfNewRangeFitsInRange(allRange, startAddress, size, exceptRange);
      }

      /// <summary>
      /// Check if a range fits a range - no overlap check
      /// </summary>
      /// <returns>true if there is no overlap </returns>
      public bool CheckIfNewRangeFitsInRange(KnxRangeData parentRange, ushort startAddress, ushort size, KnxRangeData exceptRange)
      {
        // The last address is computed as an int so that a large start plus size cannot wrap
        // around the ushort range before it is compared.
        int startPlusSize = startAddress + size - 1;
        if (startPlusSize >= Constants.Default.USHORT_65535) {
          return false;
        }


        // The cast cannot wrap because the end was checked against the upper bound above.
        ushort startPS = (ushort) startPlusSize;


        Boolean result = true;
        // The new span must lie completely inside the parent, inclusive at both ends. Example:
        // parent 0 with size 1024 allows the end to be at most 1023.
        if (startPlusSize > (parentRange.StartAddress + parentRange.Size - 1) || (startAddress < parentRange.StartAddress)) {
          return false;
        } else {
          foreach (KeyValuePair<ushort, KnxRangeData> rangeData in parentRange.Childelements) {
            // Skips the child keyed at exceptRange's start, so a range that is being moved or
            // resized is not reported as overlapping itself.
            if (exceptRange == null || rangeData.Key != exceptRange.StartAddress) { //don't check if it's him self;
              ushort childStart = rangeData.Value.StartAddress;
              ushort childEnd = (ushort)(childStart + rangeData.Value.Size - 1);
              // Two inclusive spans overlap when each starts no later than the other ends.
              // Example: new 100 to 149 against a child 140 to 159 overlaps, so the result is
              // false.
              if (startAddress <= childEnd && startPS >= childStart) {
                // The loop keeps running after a hit, but the result stays false.
                result = false;
              }
            }
          }
        }
        return result;
      }

      /// <summary>
      /// Check if there is a range if you resize the startPoint or the size
      /// </summary>
      /// <returns>true if range fits </returns>
      public bool CheckIfResizeIsPossible(KnxRangeData range, ushort startAddress, ushort size)
      {
        // Summed as int for the same overflow reason. Every child must start at or after the new
        // start and end within the new span: start 100 with size 50 allows key plus size up to
        // 150, so a child at 140 of size 20 (160) fails.
        int totalSizePlusStart = startAddress + size;
        if (totalSizePlusStart > Constants.Default.USHORT_65535) { // hey!! it' s useless to outreach the last valid KNX-Adress
          return false;
        }
        // The cast is safe because values above the bound were rejected just before.
        ushort totalsize = (ushort)totalSizePlusStart;


        // Keys in Childelements are the children's start addresses, so data.Key is compared as a
        // start.
        foreach (KeyValuePair<ushort, KnxRangeData> data in range.Childelements) {
          if (data.Key < startAddress) {
            return false;
          }
          if (data.Key + data.Value.Size > totalsize) {
            return false;
          }
        }


        return true;
      }

      /// <summary>
      /// Gets the first free Address after the current Address
      /// </summary>
      /// <param name="currentAddress"></param>
      /// <returns>first free address</returns>

      public KnxAddressData GetNextFreeAddress(KnxAddressData currentAddress)
      {
        // Scans upwards from the next number and looks only at the address list, not at ranges.
        // Example: current 10, with 11 and 12 taken, returns 13.
        for (ushort zaehler = (ushort)(currentAddress.Address + 1); zaehler < Constants.Default.USHORT_65535; zaehler++) {
          if (m_KnxAdresses.ContainsKey(zaehler) == false) {
            return new KnxAddressData(zaehler, string.Empty);
          }
        }
        return null;
      }
      /// <summary>
      /// 
      /// </summary>
      /// <param name="currentRange"></param>
      /// <returns>note</returns>
      public KnxRangeData GetNextFreeRange(KnxRangeData currentRange)
      {
        // Candidates are spaced by the current range's size and looked up among the main-group
        // keys of the three-layer tree.
        ushort size = currentRange.Size;
        ushort baseAddress = currentRange.StartAddress;
        ushort newAddress = (ushort)(baseAddress + size);
        // The additions are done in ushort and wrap past the top of the range, so the candidate
        // can cycle back round; the check below ends the loop when it returns to the starting
        // address.
        while (newAddress < Constants.Default.USHORT_65535) {
          if (m_KnxRangeThreeLayer.Childelements.ContainsKey(newAddress) == false) {
            return new KnxRangeData(newAddress);
          }
          // quit the loop in case we are back at the beginning
          if (newAddress == baseAddress) {
            break;
          }
          // Example: base 2048 and size 2048 tries 4096, then 6144, and so on.
          newAddress += size;
        }
        return null;
      }
      /// <summary>
      /// 
      /// </summary>
      /// <returns>KnxRange</returns>
      public KnxRangeData GetFirstFreeRange()
      {
        KnxRangeData knxRange = new KnxRangeData();
        // The temporary range only carries the top-level free children; its own start and size
        // stay at the defaults.
        knxRange.Childelements = m_KnxRangeFree.Childelements;
        return GetFirstFreeSubrange2(knxRange);
      }
      /// <summary>
      /// 
      /// </summary>
      /// <param name="range"></param>
      /// <returns></returns>
      private KnxRangeData GetFirstFreeSubrange2(KnxRangeData range)
      {
        // Proposes the block right after the child with the highest start, with the same size;
        // gaps between children are not searched.
        KnxRangeData nextFreeRange = new KnxRangeData();
        if (range.Childelements.Count == 0) {
          // With no children the proposal is start 1 with size 1024.
          nextFreeRange.StartAddress = 1;
          nextFreeRange.Size = 1024;
        }
        else {
          // SortedList keeps keys in ascending order, so the last value is the child with the
          // highest start address.
          KnxRangeData lastRange = range.Childelements.Values[range.Childelements.Count - 1];
          if (lastRange == null) {
            return null;
          }
          // Example: a last child at 1024 with size 512 gives a new range at 1536 with size 512.
          nextFreeRange.StartAddress = (ushort)(lastRange.StartAddress +
                                                lastRange.Size);
          nextFreeRange.Size = lastRange.Size;
        }
        return nextFreeRange;
      }

      /// <summary>
      /// 
      /// </summary>
      /// <param name="startAdr"></param>
      /// <param name="depth"></param>
      /// <returns>KnxRange</returns>
      public KnxRangeData GetRangeAtDepth(ushort startAdr, ushort depth)
      {
        // Depth counts the holder as layer 1, so top-level free ranges are depth 2 and reduce to 0
        // below. Example: depth 3 becomes 1, so the search descends one level under each top-level
        // range and looks for the key startAdr there.
        if (m_KnxRangeFree == null) {
          return null;
        }
        KnxRangeData tmpRange = new KnxRangeData();
        depth -= 2; //Korrkturfaktor weil mit knxRange gestartet wurde
        tmpRange.Childelements = m_KnxRangeFree.Childelements;
        return GetRangeAtLayerRekursiv(tmpRange, startAdr, depth);
      }

      /// <summary>
      /// 
      /// </summary>
      /// <param name="range"></param>
      /// <param name="depth"></param>
      /// <returns>KnxRange</returns> 
      public KnxRangeData GetParentRange(KnxRangeData range, ushort depth)
      {
        // A top-level free range has no range parent, so depth 2 or less returns null.
        if (depth <= 2) { // Parent of a range with depth 2 is the knxRange
          return null;
        }
        if (m_KnxRangeFree == null) {
          return null;
        }
        KnxRangeData tmpRange = new KnxRangeData();
        // Depth 3 becomes 0, so the search looks among the top-level ranges for the one containing
        // the range's start. Depth 4 becomes 1 and searches one level further down.
        depth -= 3;//Korrkturfaktor weil mit knxRange mit depth 1 gestartet wurde. Entfernung ist also 1 weiter, minus das eigentlich Gesuchte dann noch einmal-logisch.
        tmpRange.Childelements = m_KnxRangeFree.Childelements;
        return GetRangeAtLayerContainingAddress(tmpRange, range.StartAddress, depth);
      }

      /// <summary>
      /// 
      /// </summary>
      /// <param name="rangeData"></param>
      /// <param name="searchAddr"></param>
      /// <param name="depth"></param>
      /// <returns>KnxRange</returns>
      private KnxRangeData GetRangeAtLayerContainingAddress(KnxRangeData rangeData, ushort searchAddr, ushort depth)
      {
        // Descends depth levels depth-first in key order and returns the first hit. When several
        // ranges contain the address, the lowest-keyed subtree wins.
        if (depth > Constants.Default.INT_0) {
          depth--;
          foreach (KeyValuePair<ushort, KnxRangeData> entry in rangeData.Childelements) {
            KnxRangeData tmpRange;
            tmpRange = GetRangeAtLayerContainingAddress(entry.Value, searchAddr, depth);
            if (tmpRange != null) {
              return tmpRange;
            }
          }
        }
        else {
          foreach (KeyValuePair<ushort, KnxRangeData> entry in rangeData.Childelements) {
            // Containment is inclusive at both ends. Example: a child at 1024 with size 256
            // contains 1024 through 1279.
            if (entry.Key <= searchAddr && searchAddr <= (entry.Key + entry.Value.Size - 1)) {
              return entry.Value;
            }
          }
        }
        return null;
      }
      /// <summary>
      /// 
      /// </summary>
      /// <param name="rangeData"></param>
      /// <param name="startAdr"></param>
      /// <param name="depth"></param>
      /// <returns>KnxRange</returns> 
      private KnxRangeData GetRangeAtLayerRekursiv(KnxRangeData rangeData, ushort startAdr, ushort depth)
      {
        // Same descent as the containing-address search, but the bottom layer needs an exact key
        // match with startAdr.
        if (depth > Constants.Default.INT_0) {
          depth--;
          foreach (KeyValuePair<ushort, KnxRangeData> entry in rangeData.Childelements) {
            KnxRangeData tmpRange;
            tmpRange = GetRangeAtLayerRekursiv(entry.Value, startAdr, depth);
            if (tmpRange != null) {
              return tmpRange;
            }
          }
        }
        else {
          foreach (KeyValuePair<ushort, KnxRangeData> entry in rangeData.Childelements) {
            if (entry.Key == startAdr) {
              return entry.Value;
            }
          }
        }
        return null;
      }

      /// <summary>
      /// request to make an free address for objects
      /// </summary>
      /// <returns></returns>
      public KnxRangeData GetFirstFreeMainGroup()
      {
        // No new main group is offered once the number of main groups reaches USHORT_32.
        if (m_KnxRangeThreeLayer.Childelements.Count >= Constants.Default.USHORT_32) {
          return null;
        }
        if (m_KnxRangeThreeLayer.Childelements.Count < Constants.Default.USHORT_0) {
          return new KnxRangeData(Constants.Default.USHORT_0);
        }
        ushort retvalue = Constants.Default.USHORT_0;
        // Walks the main groups in ascending key order and compares each MainGroup number with a
        // counter starting at zero. The first mismatch is a gap. Example: groups 0, 1 and 3 give
        // group 2; groups 0, 1 and 2 run to the end and give group 3.
        foreach (KeyValuePair<ushort, KnxRangeData> entry in m_KnxRangeThreeLayer.Childelements) {
          if (retvalue != entry.Value.MainGroup) {
            // Converts the main-group number into a full address before wrapping it in a range.
            return new KnxRangeData(AddressCalc.MainGroupAsFullAdress(retvalue));
          }
          retvalue++;
        }
        return new KnxRangeData(AddressCalc.MainGroupAsFullAdress(retvalue));
      }

      /// <summary>
      /// Proposes a free mid group inside mainGroup, or null when it already holds USHORT_8 mid
      /// groups or no tested slot is free.
      /// </summary>
      public KnxRangeData GetFirstFreeMidGroup(KnxRangeData mainGroup)
      {
        KnxRangeData retVal = null;
        //
        // 1.3.x Keine Erstellung ueber das Maximum hinaus
        //
        if (mainGroup.Childelements.Count >= Constants.Default.USHORT_8) {
          return null;
        }
        // An empty main group gets offset 0 with size USHORT_256.
        if (mainGroup.Childelements.Count == Constants.Default.USHORT_0) {
          retVal = new KnxRangeData(Constants.Default.USHORT_0);
          retVal.Size = Constants.Default.USHORT_256;
          return retVal;
        }
        // Tests offsets from 0 up to 1792 in steps of USHORT_256 against the absolute key (offset
        // plus the main group's start), but the returned range carries only the offset. Example: a
        // main group at S with mid groups at S and S + USHORT_256 yields the third offset.
        for (ushort x = 0; x <= 1792; x += Constants.Default.USHORT_256) {
          if (!mainGroup.Childelements.ContainsKey((ushort) (x + mainGroup.StartAddress))) {
            retVal = new KnxRangeData(x);
            retVal.Size = Constants.Default.USHORT_256;
            break;
          }
        }
        return retVal;
      }
      /// <summary>
      /// 
      /// </summary>
      /// <returns>note</returns>
      public KnxRangeData GetRangeDataMid3LayerByAdress(ushort adress)
      {
        // Searches the root's lists directly, not the holder fields, and returns null when no root
        // is loaded.
        if (m_DataSource.DataRoot == null) {
          return null;
        }
        // Mid groups are found by exact start address across all main groups; an address inside a
        // mid group but not at its start finds nothing.
        foreach (KeyValuePair<ushort, KnxRangeData> entry in m_DataSource.DataRoot.KnxDataRoot.KnxRanges3LayerList) {
          foreach (KeyValuePair<ushort, KnxRangeData> range in entry.Value.Childelements){
            if (range.Value.StartAddress == adress) {
              return range.Value;
            }
          }
        }
        return null;
      }
      /// <summary>
      /// 
      /// </summary>
      /// <returns>note</returns>
      public KnxRangeData GetRangeDataMain3LayerByAdress(ushort adress)
      {
        if (m_DataSource.DataRoot == null) {
          return null;
        }
        // Only main groups are checked, and only for an exact start-address match.
        foreach (KeyValuePair<ushort, KnxRangeData> entry in m_DataSource.DataRoot.KnxDataRoot.KnxRanges3LayerList) {
          if (entry.Value.StartAddress == adress) {
            return entry.Value;
          }
        }
        return null;
      }

      /// <summary>
      /// gets the list of knx-adresses from an range
      /// </summary>
      /// <param name="range"></param>
      /// <param name="excSubRanges">flag for exception subranges, true=exceptfrom list all addresses that are in an subrange, false= get all adresses</param>
      /// <returns>note</returns>
      public SortedList<ushort, KnxAddressData> GetAdressListFromRange(KnxRangeData range, Boolean excSubRanges)
      {
        // Collects every known address in the inclusive span of the range. With excSubRanges true,
        // addresses that lie in any direct child range are left out; deeper levels are not looked
        // at.
        SortedList<ushort, KnxRangeData> subRangeChildren = range.Childelements;
        SortedList<ushort, KnxAddressData> tmpList = new SortedList<ushort, KnxAddressData>();
        ushort bottomRange = range.StartAddress;
        // Example: start 2048 with size 2048 gives a top of 4095.
        ushort topRange = (ushort)(bottomRange + range.Size - 1);
        foreach (KeyValuePair<ushort, KnxAddressData> entry in m_KnxAdresses) {
          // 3.1.x
          if (bottomRange <= entry.Key && topRange >= entry.Key) {
            // Ein weiterer Sonderfall, der sich durch so einsames
            // Herumstehen ergaebe waere, wenn ein Range auf
            // einem Addressbuch platziert wird, das nur Objekte
            // in einem der Subranges stehen. Eigentlich
            // sollen alle Objectnamen dann im Teileader-Range ange-
            // zeigt werden, ausgenommen der der von folgendem Code 
            // abgefangen wird.
            // Daher die Flagabfrage.
            if (excSubRanges && subRangeChildren != null) {
              Boolean tmpSub = false;
              foreach (KeyValuePair<ushort, KnxRangeData> subEntry in
                       subRangeChildren) {
                // Example: a range at 2048 with size 2048 and a child at 2304 with size 256,
                // holding addresses 2050 and 2310, returns both with the flag false and only 2050
                // with it true.
                ushort endAddr = (ushort)(subEntry.Key + subEntry.Value.Size - 1);
                if (subEntry.Key <= entry.Key && endAddr >= entry.Key) {
                  tmpSub = true;
                }
              }
              if (!tmpSub) {
                // Keys come from a SortedList and are therefore unique, so Add cannot throw here.
                tmpList.Add(entry.Key, entry.Value);
              }
            }
            else {
              tmpList.Add(entry.Key, entry.Value);
            }
          }
        }
        return tmpList;
      }

      public void ChangeBoundedObjects(KnxAddressData newObject, ushort oldAdress)
      {
        // Gathers every KNX object of master channels, channels and limits, so each place that can
        // reference an address is rebound from oldAdress to newObject.
        List<DmxGroupData> objPts = m_DataSource.DataRoot.DmxDataRoot.DmxGroupDataList;
        List<KnxObjectData> objects = new List<KnxObjectData>();
        // The same places RemoveAllAssociatedAddresses unlinks the old address from.
        foreach (DmxGroupData group in objPts) {
          if (group.MasterChannel != null) {
            objects.AddRange(group.MasterChannel.KnxObjectDataList);
          }
          foreach (DmxChannelData chl in group.DmxChannelList) {
            objects.AddRange(chl.KnxObjectDataList);
          }
        }
        foreach (LimitsData limData in GetDataRoot().LimitListe) {
          objects.Add(limData.LimitOutputObj);
          if (limData.LimitInputObj != null) {
            objects.Add(limData.LimitInputObj);
          }
        }
        // Changes are collected first and applied after the inner loop, because changing
        // AssociatedKnxAdressList while enumerating it with foreach throws
        // InvalidOperationException.
        List<KnxAddressData> removeList = new List<KnxAddressData>();
        List<KnxAddressData> addList = new List<KnxAddressData>();
        foreach (KnxObjectData obj in objects) {
          // Both lists are reused, so they are emptied for each object.
          removeList.Clear();
          addList.Clear();
          foreach (KnxAddressData adr in obj.AssociatedKnxAdressList) {
            if (adr.Address == oldAdress) {
              // newObject is queued only when the object does not hold it yet; the old entry is
              // removed either way and the replacement is appended at the end.
              if (!obj.AssociatedKnxAdressList.Contains(newObject)) {
                addList.Add(newObject);
              }
              removeList.Add(adr);
            }
          }
          RemoveListFromList(removeList, obj.AssociatedKnxAdressList);
          AddListFromList(addList, obj.AssociatedKnxAdressList);
          // Set after the list has changed: the setter moves the sending address to the front
          // only when it is in the list, as loading a saved project does.
          if (obj.TransmittingKnxAdress != null && obj.TransmittingKnxAdress.Address == oldAdress) {
            obj.TransmittingKnxAdress = newObject;
          }
        }
        // E-mail master events hold single address references, which are rebound the same way.
        foreach (EMailMasterEvents masEvent in m_DataSource.DataRoot.EMailDatas.EMailMasterEventsArray) {
          if (masEvent.Address != null && masEvent.Address.Address == oldAdress) {
            masEvent.Address = newObject;
          }
        }
        IsDirty = true;
      }
      /// <summary>
      /// Removes a List of KnxAddresses from an other list
      /// </summary>
      /// <param name="remList"></param>
      /// <param name="liste"></param>

      private void RemoveListFromList(List<KnxAddressData> remList, List<KnxAddressData> liste)
      {
        foreach (KnxAddressData knxAdr in remList) {
          liste.Remove(knxAdr);
        }
      }
      /// <summary>
      /// 
      /// </summary>
      /// <param name="addList"></param>
      /// <param name="liste"></param>

      private void AddListFromList(List<KnxAddressData> addList, List<KnxAddressData> liste)
      {
        foreach (KnxAddressData knxAdr in addList) {
          liste.Add(knxAdr);
        }
      }

      /// <summary>
      /// 
      /// </summary>
      /// <returns>null if address already exists</returns>
      public KnxAddressData AddAddress(ushort adress, String dptString, String name)
      {
        // dptString must equal one of the four Dpt names exactly, by case-sensitive string
        // equality; anything else throws GeneralDataException with the unknown-DPT text.
        Dpt dpt;
        if (dptString.Equals(Dpt.Dimmer.ToString())) {
          dpt = Dpt.Dimmer;
        }
        else if (dptString.Equals(Dpt.None.ToString())) {
          dpt = Dpt.None;
        }
        else if (dptString.Equals(Dpt.Schalter.ToString())) {
          dpt = Dpt.Schalter;
        }
        else if (dptString.Equals(Dpt.Wert.ToString())) {
          dpt = Dpt.Wert;
        }
        else {
          throw new GeneralDataException(Constants.Default.UNKNOWN_DPT);
        }
       
        return AddAddress(adress, dpt, name);


      }
      /// <summary>
      /// 
      /// </summary>
      /// <param name="address"></param>
      /// <param name="dpt"></param>
      /// <param name="name"></param>
      /// <returns></returns>
      public KnxAddressData AddAddress(ushort address, Dpt dpt, String name)
      {
        // A number that is already present returns null and changes nothing.
        if (m_KnxAdresses.ContainsKey(address)) {
          return null;
        }
        // Rebinds the cache to the root's list first, so the new entry lands in the list that is
        // saved.
        m_KnxAdresses = m_DataSource.DataRoot.KnxDataRoot.KnxAdressesList;
        KnxAddressData adr = new KnxAddressData(address, dpt, name);
        // Creates the enclosing main and mid group ranges in the three-layer tree when they are
        // missing, so every address added here has a place in that tree.
        BuildSurrRanges(address);
        m_KnxAdresses.Add(address, adr);
        IsDirty = true;
        return adr;
      }


      /// <summary>
      /// edit the knx address
      /// </summary>
      /// <param name="originalAddres"></param>
      /// <param name="fullAddress"></param>
      /// <param name="name"></param>
      /// <param name="dpt"></param>
      /// <returns></returns>
      public KnxAddressData EditAddress(KnxAddressData originalAddres, ushort fullAddress,Dpt dpt, String name)
      {
        // When the number is unchanged only the type and name are updated, and no re-keying is
        // needed.
        if (originalAddres.Address == fullAddress) {
          originalAddres.Dpt = dpt;
          originalAddres.Name = name;
          IsDirty = true;
          return originalAddres;
        }
        // A number already used by another address is refused with null and nothing changes.
        if (GetAdressDataFromAdress(fullAddress) != null) {
          return null;
        }
        // The entry must be removed under its old key before Address changes, since the SortedList
        // key is the old number. The same object is put back under the new key, so KNX objects
        // that reference it follow the new number without further work.
        m_KnxAdresses.Remove(originalAddres.Address);
        originalAddres.Address = fullAddress;
        originalAddres.Dpt = dpt;
        originalAddres.Name = name;
        BuildSurrRanges(fullAddress);
        m_KnxAdresses.Add(fullAddress, originalAddres);
        IsDirty = true;
        return originalAddres;
      }

      /// <summary>
      /// 
      /// </summary>
      /// <returns></returns>
      public KnxRangeData AddMainGroup(ushort adress, String name)
      {
        // A main group whose start address already exists is refused with null; otherwise it gets
        // size USHORT_2048.
        if (m_KnxRangeThreeLayer.Childelements.ContainsKey(adress)) {
          return null;
        }
        KnxRangeData range = new KnxRangeData(adress);
        range.Size = Constants.Default.USHORT_2048;
        range.Name = name;
        m_KnxRangeThreeLayer.Childelements.Add(adress, range);
        IsDirty = true;
        return range;
      }
      /// <summary>
      /// 
      /// </summary>
      /// <param name="adress"></param>
      /// <param name="name"></param>
      /// <returns></returns>
      public KnxRangeData AddMidGroup(ushort adress, String name)
      {
        // The main group is found by clearing the mid and sub parts of the address. A missing main
        // group is created without a name.
        KnxRangeData mainRange = GetRangeDataMain3LayerByAdress(AddressCalc.ClearFromMidSub(adress));
        if (mainRange == null) {
          mainRange = AddMainGroup(AddressCalc.ClearFromMidSub(adress), string.Empty);
        }
        else if (mainRange.Childelements.ContainsKey(adress)) {
          return null;
        }
        KnxRangeData range = new KnxRangeData(adress);
        range.Size = Constants.Default.USHORT_256;
        range.Name = name;
        mainRange.Childelements.Add(adress, range);
        IsDirty = true;
        return range;
      }
      /// <summary>
      /// 
      /// </summary>
      /// <returns></returns>
      public KnxRangeData AddTopLevelFreeRange(ushort startAdress, ushort size, String name)
      {
        // Only an identical start address is rejected here; overlap with other ranges is tested by
        // CheckIfNewRangeFitsTopLevel.
        if (m_KnxRangeFree.Childelements.ContainsKey(startAdress)) {
          return null;
        }
        KnxRangeData range = new KnxRangeData(startAdress);
        range.Size = size;
        range.Name = name;
        m_KnxRangeFree.Childelements.Add(startAdress, range);
        IsDirty = true;
        return range;
      }


      /// <summary>
      /// 
      /// </summary>
      /// <returns>null if existiert nicht</returns>
      public KnxAddressData GetAdressDataFromAdress(ushort adress)
      {
        // Reads the root's list directly, so it reflects the saved model even before the cache is
        // rebound.
        if (!m_DataSource.DataRoot.KnxDataRoot.KnxAdressesList.ContainsKey(adress)) {
          return null;
        }
        return m_DataSource.DataRoot.KnxDataRoot.KnxAdressesList[adress];
      }
      /// <summary>
      /// 
      /// </summary>
      /// <returns></returns>
      public KnxAddressData ChangeAdressFromAdressData(ushort oldAdr, ushort newAdr)
      {
        // A target of 0 returns null without looking, which keeps address 0 unused as in
        // GetFirstFreeAdress.
        if (newAdr != 0) {
          foreach (KeyValuePair<ushort, KnxAddressData> entry in m_DataSource.DataRoot.KnxDataRoot.KnxAdressesList) {
            if (entry.Key == oldAdr) {
              entry.Value.Address = newAdr;
              // Add runs before Remove and throws ArgumentException if newAdr is already a key.
              // The method returns right after changing the list, because continuing the foreach
              // over a modified SortedList would throw.
              m_DataSource.DataRoot.KnxDataRoot.KnxAdressesList.Add(newAdr, entry.Value);
              m_DataSource.DataRoot.KnxDataRoot.KnxAdressesList.Remove(oldAdr);
              IsDirty = true;
              return entry.Value;
            }
          }
        }
        return null;
      }

      /// <summary>
      /// 
      /// </summary>
      /// <param name="rangeData"></param>
      /// <param name="freeRange"> Type of Range -- True: Freier Range false: KNXRange</param>
      /// <returns>note</returns>
      public Boolean RemoveRange(KnxRangeData rangeData, Boolean freeRange)
      {
        // Every address in the range's span, including those in subranges, is deleted from the
        // model and unlinked from all objects. The range itself is then removed from the free tree
        // or from the three-layer tree.
        SortedList<ushort,KnxAddressData> tmpList = GetAdressListFromRange(rangeData, false);
        SortedList<ushort, KnxAddressData> liste = GetAllKnxAdresses();
        IsDirty = true;
        // tmpList is a separate list, so removing entries from the model list during this loop is
        // allowed.
        foreach (KeyValuePair<ushort, KnxAddressData> entry in tmpList) {
          liste.Remove(entry.Key);
          RemoveAllAssociatedAddresses(entry.Value);
        }
        if(freeRange){
          return RemoveRangeByRange(rangeData, m_KnxRangeFree);
        }
        return RemoveRangeByRange(rangeData, m_KnxRangeThreeLayer);
      }

      private Boolean RemoveRangeByRange(KnxRangeData searchForRange, KnxRangeData searchBase)
      {
        // Searches depth-first: the children's subtrees are tried before the direct children of
        // searchBase. The range is matched by ContainsValue, removed by its start key, and the
        // method returns true at the first removal.
        Boolean ret = false;
        foreach(KeyValuePair<ushort, KnxRangeData> entry in searchBase.Childelements){
          ret = RemoveRangeByRange(searchForRange, entry.Value);
          // Returning at once matters: the removal changed a nested Childelements list, and
          // continuing the outer foreach after a change in its own list would throw.
          if (ret)
          {
            return ret;
          }
        }
        if (searchBase.Childelements.ContainsValue(searchForRange))
        {
          searchBase.Childelements.Remove(searchForRange.StartAddress);
          ret = true;
        }
        return ret;
      }
      /// <summary>
      /// removes an address
      /// </summary>
      /// <param name="adress"></param>
      public void RemoveAdressData(ushort adress)
      {
        // Links are removed before the entry is deleted, and the loop breaks at once because the
        // SortedList was just modified. An unknown address removes nothing but still marks the
        // project dirty.
        foreach (KeyValuePair<ushort, KnxAddressData> entry in m_DataSource.DataRoot.KnxDataRoot.KnxAdressesList) {
          if (entry.Key == adress) {
            RemoveAllAssociatedAddresses(entry.Value);
            m_DataSource.DataRoot.KnxDataRoot.KnxAdressesList.Remove(adress);
            break;
          }
        }
        IsDirty = true;
      }
      /// <summary>
      /// Checkt ob irgendein Knx Obj diese AdressRange irgendwo als Assoziation hat
      /// </summary>
      /// <param name="rangeData"></param>
      /// <returns>List of assossiation</returns>
      public List<DmxChannelData> CheckRangeForAssociation(KnxRangeData rangeData)
      {
        // Collects the distinct DMX channels whose objects are linked to any address in the
        // range's span; limits are not included.
        List<DmxChannelData> ret = new List<DmxChannelData>();
        SortedList<ushort, KnxAddressData> tmpList = GetAdressListFromRange(rangeData, false);
        foreach (KeyValuePair<ushort, KnxAddressData> entry in tmpList) {
          foreach (DmxChannelData dch in CheckAddressForAssociation(entry.Value))
          {
            if (!ret.Contains(dch))
            {
              ret.Add(dch);
            }
          }
        }
        return ret;
      }
      /// <summary>
      /// 
      /// </summary>
      /// <param name="addressData"></param>
      /// <returns>note</returns>
      public List<LimitsData> CheckAddressForAssociationInLimits(KnxAddressData addressData)
      {
        // Addresses are compared with ==. A limit whose input and output are both linked to the
        // address appears twice in the result.
        List<LimitsData> liste = GetDataRoot().LimitListe;
        List<LimitsData> retListe = new List<LimitsData>();
        foreach (LimitsData liO in liste) {
          foreach (KnxAddressData adrEntr in liO.LimitOutputObj.AssociatedKnxAdressList) {
            if (addressData == adrEntr) {
              retListe.Add(liO);
            }
          }
          if(liO.LimitInputObj != null){
            foreach (KnxAddressData adrEntr in liO.LimitInputObj.AssociatedKnxAdressList) {
              if (addressData == adrEntr)
              {
                retListe.Add(liO);
              }
            }
          }
        }
        return retListe;
      }
     /// <summary>
     /// 
     /// </summary>
     /// <param name="addressData"></param>
     /// <returns>note</returns>
      public List<DmxChannelData> CheckAddressForAssociation(KnxAddressData addressData)
      {
        // Master channels are checked before their group's channels. A channel is added once for
        // every matching link, so it can appear more than once.
        List<DmxChannelData> liste = new List<DmxChannelData>();
        foreach (DmxGroupData grp in m_DataSource.DataRoot.DmxDataRoot.DmxGroupDataList) {
          if (grp.MasterChannel != null) {
            AssociationInChannel(addressData, liste, grp.MasterChannel);
          }
          foreach (DmxChannelData channel in grp.DmxChannelList) {
            AssociationInChannel(addressData, liste, channel);
          }
        }
        return liste;
      }

      /// <summary>
      /// Checks in a given channel if the given address is sassotiated or not
      /// </summary>
      /// <param name="addressData">The Address</param>
      /// <param name="liste">List which contains the associations</param>
      /// <param name="channel">The given channel which should checked in</param>
      private void AssociationInChannel(KnxAddressData addressData, List<DmxChannelData> liste,DmxChannelData channel)
      {
        // Example: a channel with two objects that both link the address is added twice.
        foreach (KnxObjectData obj in channel.KnxObjectDataList) {
          foreach (KnxAddressData adrEntr in obj.AssociatedKnxAdressList) {
            if (adrEntr == addressData) {
              liste.Add(channel);
            }
          }
        }
      }
      /// <summary>
      /// 
      /// </summary>
      /// <param name="addressData"></param>
      /// <returns>note</returns>
      public void RemoveAllAssociatedAddresses(KnxAddressData addressData)
      {
        // The master channel is passed even when it is null; RemoveAssociatedAddress ignores a
        // null channel.
        foreach (DmxGroupData grp in m_DataSource.DataRoot.DmxDataRoot.DmxGroupDataList) {
          RemoveAssociatedAddress(addressData, grp.MasterChannel);
          foreach (DmxChannelData ch in grp.DmxChannelList) {
            RemoveAssociatedAddress(addressData, ch);
          }
        }
        // Limit inputs are optional and checked for null; outputs are read directly.
        foreach (LimitsData limData in GetDataRoot().LimitListe) {
          if(limData.LimitOutputObj.AssociatedKnxAdressList.Contains(addressData)){
            limData.LimitOutputObj.AssociatedKnxAdressList.Remove(addressData);
          }
          if(limData.LimitInputObj != null){
            if (limData.LimitInputObj.AssociatedKnxAdressList.Contains(addressData))
            {
              limData.LimitInputObj.AssociatedKnxAdressList.Remove(addressData);
            }
          }
        }
        EMailMasterEvents[] masErrorMas;
        masErrorMas = m_DataSource.DataRoot.EMailDatas.EMailMasterEventsArray;
        // E-mail master events pointing at the address are cleared to null rather than rebound.
        for (int i = 0; i < masErrorMas.Length; i++) {
          if (masErrorMas[i].Address != null && masErrorMas[i].Address == addressData) {
            masErrorMas[i].Address = null;
          }
        }
        IsDirty = true;
      }
      /// <summary>
      /// 
      /// </summary>
      /// <param name="addressData"></param>
      /// <param name="dmxCh"></param>
      private void RemoveAssociatedAddress(KnxAddressData addressData, DmxChannelData dmxCh)
      {
        // Remove drops only the first occurrence of the address from each object's list.
        if (dmxCh != null) {
          foreach (KnxObjectData kod in dmxCh.KnxObjectDataList) {
            kod.AssociatedKnxAdressList.Remove(addressData);
            // When the removed address was the sending one, the first remaining association takes
            // its place, or null when none are left. Example: associations A, B and C with B
            // sending end as A and C with A sending.
            if (kod.TransmittingKnxAdress == addressData) {
              kod.TransmittingKnxAdress = null;
              if (kod.AssociatedKnxAdressList.Count > 0) {
                kod.TransmittingKnxAdress = kod.AssociatedKnxAdressList[0];
              }
            }
          }
        }
      }


     
      /// <summary>
      /// 
      /// </summary>
      /// <param name="srcMainRange"></param>
      /// <param name="destinationAddress"></param>
      public Boolean ValidMoveMainDest(KnxRangeData srcMainRange, ushort destinationAddress)
      {
        // Refused when the destination is 0 and the source holds an address at its own start, or
        // when any main group already exists at the destination. This is stricter than
        // MoveMainGroup3Layer, which accepts an empty main group there.
        KnxRangeData tmp = GetRangeDataMain3LayerByAdress(AddressCalc.ClearFromMidSub(destinationAddress));
        if (destinationAddress == 0
            && GetAdressListFromRange(srcMainRange, false).ContainsKey(srcMainRange.StartAddress)) {
          return false;
        }
        if (tmp != null) {
          return false;
        }
        return true;
      }
      /// <summary>
      /// 
      /// </summary>
      /// <param name="srcMainRange"></param>
      /// <param name="destAddress"></param>
      public Boolean ValidMoveMidDest(KnxRangeData srcMainRange, ushort destAddress)
      {
        // Only the destination-0 case is checked; the parameter is a range whose own start address
        // is tested against its address list.
        if (destAddress == 0
            && GetAdressListFromRange(srcMainRange, false).ContainsKey(srcMainRange.StartAddress)) {
          return false;
        }
        return true;
      }
      /// <summary>
      /// 
      /// </summary>
      /// <param name="srcMainRange"></param>
      /// <param name="destinationAddress"></param>
      /// <returns>note</returns>
      public KnxRangeData MoveMainGroup3Layer(KnxRangeData srcMainRange, ushort destinationAddress)
      {
        //Silly argument check
        if (srcMainRange.StartAddress == destinationAddress) {
          return null;
        }
        KnxRangeData tmp = GetRangeDataMain3LayerByAdress(AddressCalc.ClearFromMidSub(destinationAddress));
        // A destination main group that already has mid groups stops the move; an empty one is
        // replaced below.
        if (tmp != null && tmp.Childelements.Count > Constants.Default.USHORT_0 ) {
          return null;
        }
        // The destination main group is created and registered before the mid groups move, so
        // MoveMidGroup finds it instead of creating an unnamed one. It takes the place of an
        // empty main group already at the destination.
        tmp = new KnxRangeData(AddressCalc.ClearFromMidSub(destinationAddress));
        tmp.Name = srcMainRange.Name;
        tmp.Size = srcMainRange.Size;
        // The indexer adds or replaces the entry without throwing, unlike Add.
        m_DataSource.DataRoot.KnxDataRoot.KnxRanges3LayerList[tmp.StartAddress] = tmp;
        // ab hier wird die Hierarchie veraendert
        foreach (KeyValuePair<ushort, KnxRangeData> entry in srcMainRange.Childelements) {
          // keep is true so MoveMidGroup leaves the source's Childelements untouched while this
          // foreach enumerates it; the list is cleared afterwards. The new mid address is the
          // destination OR'd with the mid part of the old key.
          MoveMidGroup(entry.Value, (ushort) (destinationAddress | AddressCalc.ClearFromMain(entry.Key)),true);
        }
        srcMainRange.Childelements.Clear();
        // The source main group is unregistered last, after all its mid groups and their addresses
        // have moved.
        m_DataSource.DataRoot.KnxDataRoot.KnxRanges3LayerList.Remove(srcMainRange.StartAddress);
        IsDirty = true;
        return tmp;
      }
      /// <summary>
      /// 
      /// </summary>
      /// <param name="srcMainRange"></param>
      /// <param name="destinationAddress"></param>
      /// <returns>note</returns>
      public KnxRangeData MoveMainGroup2Layer(KnxRangeData srcMainRange, ushort destinationAddress)
      {
        //Silly argument check
        if (srcMainRange.StartAddress == destinationAddress) {
          return null;
        }
        // Same steps as the three-layer move. In addition it renumbers the addresses left in the
        // source span that were not covered by a mid group.
        KnxRangeData tmp = GetRangeDataMain3LayerByAdress(AddressCalc.ClearFromMidSub(destinationAddress));
        if (tmp != null && tmp.Childelements.Count > Constants.Default.USHORT_0) {
          return null;
        }
        tmp = new KnxRangeData(AddressCalc.ClearFromMidSub(destinationAddress));
        tmp.Name = srcMainRange.Name;
        tmp.Size = srcMainRange.Size;
        m_DataSource.DataRoot.KnxDataRoot.KnxRanges3LayerList[tmp.StartAddress] = tmp;
        foreach (KeyValuePair<ushort, KnxRangeData> entry in srcMainRange.Childelements) {
          // The destination main group's start is used here instead of the raw destination
          // address.
          MoveMidGroup(entry.Value, (ushort) (tmp.StartAddress | AddressCalc.ClearFromMain(entry.Key)),true);
        }        
        srcMainRange.Childelements.Clear();
       
        // The children were cleared and their addresses already renumbered out of the span, so
        // this list holds only addresses outside any mid group. It is a new list, so the cache can
        // be changed inside the loop.
        foreach (KeyValuePair<ushort, KnxAddressData> addr in
                                                            GetAdressListFromRange(srcMainRange, false)) {
          // The new number keeps the address's mid and sub parts and takes the main part of the
          // destination.
          ushort adr = (ushort)(AddressCalc.ClearFromMidSub(destinationAddress) | AddressCalc.ClearFromMain(addr.Key));
          addr.Value.Address = adr;
          m_KnxAdresses.Remove(addr.Key);
          m_KnxAdresses.Add(adr, addr.Value);
        }
        
        m_DataSource.DataRoot.KnxDataRoot.KnxRanges3LayerList.Remove(srcMainRange.StartAddress);
        IsDirty = true;
        return tmp;
      }
      /// <summary>
      /// 
      /// </summary>
      /// <param name="srcMidRange"></param>
      /// <param name="destinationAddress"></param>
      /// <returns>note</returns>
      public KnxRangeData MoveMidGroup(KnxRangeData srcMidRange, ushort destinationAddress, Boolean keep)
      {
        // The indexer throws KeyNotFoundException when the source's main group is not registered
        // under its cleared start address.
        KnxRangeData srcMainRange = m_DataSource.DataRoot.KnxDataRoot
                                                .KnxRanges3LayerList[AddressCalc.ClearFromMidSub(srcMidRange.StartAddress)];
        //Silly argument check1 new address allready exists
        if (GetRangeDataMid3LayerByAdress(destinationAddress) != null) {
          return null;
        }
        KnxRangeData tmp = GetRangeDataMain3LayerByAdress(AddressCalc.ClearFromMidSub(destinationAddress));
        if (tmp == null) {
          // A missing destination main group is created without a name and with default size.
          tmp = new KnxRangeData(AddressCalc.ClearFromMidSub(destinationAddress));
          m_DataSource.DataRoot.KnxDataRoot.KnxRanges3LayerList.Add(tmp.StartAddress, tmp);
        }
        // The moved mid group is a new range that copies the name and size; the source range
        // object itself is not re-keyed.
        KnxRangeData tmp2 = new KnxRangeData(destinationAddress);
        tmp2.Name = srcMidRange.Name;
        tmp2.Size = srcMidRange.Size;
        tmp.Childelements.Add(destinationAddress, tmp2);
        
        foreach (KeyValuePair<ushort, KnxAddressData> entry in
                                                            GetAdressListFromRange(srcMidRange, false)) {
          // Each address keeps its sub part and takes the main and mid parts of the new mid group.
          ushort adr =
            (ushort)(AddressCalc.ClearFromSub(tmp2.StartAddress) | AddressCalc.ClearFromMainMid(entry.Key));
          entry.Value.Address = adr;
          // Removed under the old key before adding under the new one, since the key is the
          // number.
          m_KnxAdresses.Remove(entry.Key);
          m_KnxAdresses.Add(adr, entry.Value);
        }
        
        // With keep false the source mid group is dropped from its main group. Main-group moves
        // pass true and clear the whole list afterwards.
        if (!keep) {
          srcMainRange.Childelements.Remove(srcMidRange.StartAddress);
        }
        IsDirty = true;
        // A non-null return signals success; it is a new empty range, not the moved one.
        return new KnxRangeData();
      }

      public KnxRangeData MoveFreeRangeTopLevel(KnxRangeData range, ushort destinationAddress, ushort size)
      {
        KnxRangeData parentRange = new KnxRangeData();
        parentRange.Childelements = m_KnxRangeFree.Childelements;
        // The range object itself is changed and re-keyed in the top-level free list. Child ranges
        // and the addresses inside keep their numbers.
        ushort origAddress = range.StartAddress;
        range.StartAddress = destinationAddress;
        range.Size = size;
        if (origAddress != destinationAddress) {
          // Add runs before Remove and throws ArgumentException if another range already starts at
          // the destination. No overlap check happens here; CheckIfNewRangeFitsTopLevel covers
          // that.
          parentRange.Childelements.Add(destinationAddress, range);
          parentRange.Childelements.Remove(origAddress);

        }
        IsDirty = true;
        return range;
      }

      public KnxRangeData MoveFreeRange(KnxRangeData parentRange, KnxRangeData range, ushort destinationAddress, 
        ushort size)
      {
        // Same as the top-level move, but within the given parent's children.
        ushort origAddress = range.StartAddress;
        range.StartAddress = destinationAddress;
        range.Size = size;
        if (origAddress != destinationAddress) {
          parentRange.Childelements.Add(destinationAddress, range);
          parentRange.Childelements.Remove(origAddress);

        }
        IsDirty = true;
        return range;
      }

      /// <summary>
      /// Saves all data of Knx in an defined XML-format
      /// </summary>
      /// <param name="fileName"></param>
      /// <returns>true if things work well</returns>
      public Boolean PersistAllData(String fileName)
      {
        try {
          if (m_Serializer == null) {
            m_Serializer = new Serializer();
          }
          // The path is stored in the root's project data, so it is set before serialising to be
          // written into the file. It is put back if serialising reports failure.
          String oldPath = FilePath;
          FilePath = fileName;
          Boolean ret = m_Serializer.Serialize(m_DataSource.DataRoot, fileName);
          if (!ret) {
            FilePath = oldPath;
          }
          else {
            // Only a successful save clears the dirty flag.
            IsDirty = false;
          }
          return ret;
        }
        catch (Exception e) {
          // Any exception is logged with its stack trace and reported as false.
          m_Log.WriteLine(ETTLogLevel.Error, "Serialisation failed: " + e.StackTrace);
          return false;
        }
      }
      /// <summary>
      /// reads all Knx-XML-Data and store it into the current model
      /// </summary>
      /// <param name="_FileName"></param>
      /// <returns>true if reading was ok</returns>
      public Boolean GetDataFromPersistence(String _FileName)
      {
        try {
          if (m_Serializer == null) {
            m_Serializer = new Serializer();
          }
          DataRoot dataRoot = m_Serializer.Deserialize(_FileName);
          // A failed read leaves the current model untouched.
          if (dataRoot == null) {
            return false;
          }
          // The new root replaces the old one and all three caches are rebuilt from its KNX lists.
          // The dirty flag is not changed here.
          m_DataSource.DataRoot = dataRoot;
          m_KnxAdresses = m_DataSource.DataRoot.KnxDataRoot.KnxAdressesList;
          m_KnxRangeThreeLayer =
            new KnxRangeData(m_DataSource.DataRoot.KnxDataRoot.KnxRanges3LayerList);
          m_KnxRangeFree = new KnxRangeData(m_DataSource.DataRoot.KnxDataRoot.KnxRangesFreeLayerList);
          return true;
        }
        catch (Exception e) {
          m_Log.WriteLine(ETTLogLevel.Error, "Deserialisation failed: " + e.StackTrace);
          return false;
        }
      }
      /// <summary>
      /// 
      /// </summary>
      /// <param name="addressList"></param>
      public void BuildSurrRanges (SortedList<ushort, KnxAddressData> addressList)
      {
        // Runs the single-address version for each key in turn.
        foreach (KeyValuePair<ushort, KnxAddressData> entry in addressList)
        {
          BuildSurrRanges(entry.Key);
        }
      }
      /// <summary>
      /// 
      /// </summary>
      /// <param name="adress"></param>
      public void BuildSurrRanges(ushort adress)
      {
        // Makes sure the main group and mid group enclosing the address exist in the three-layer
        // tree, creating unnamed ones as needed. Main groups are matched by their MainGroup number
        // and mid groups by MidGroup.
        KnxRangeData mainRange = null;
        KnxRangeData midRange = null;
        foreach (KeyValuePair<ushort, KnxRangeData> entry in m_KnxRangeThreeLayer.Childelements) {
          if (entry.Value.MainGroup == AddressCalc.MainPartFromFullAdr(adress)) {
            mainRange = entry.Value;
            break;
          }
        }
        // Noch keine Main-Range vorhanden
        if (mainRange == null) {
          // A new main group gets size USHORT_2048 and at once a mid group of size USHORT_256 for
          // the address, so the inner search is skipped.
          KnxRangeData tmp = new KnxRangeData(AddressCalc.ClearFromMidSub(adress));
          tmp.Size = Constants.Default.USHORT_2048;
          m_KnxRangeThreeLayer.Childelements.Add(tmp.StartAddress, tmp);
          KnxRangeData tmp2 = new KnxRangeData(AddressCalc.ClearFromSub(adress));
          tmp2.Size = Constants.Default.USHORT_256;
          tmp.Childelements.Add(AddressCalc.ClearFromSub(adress), tmp2);
        }
        else {
          // Ist die MidRange vorhanden?
          foreach (KeyValuePair<ushort, KnxRangeData> entry in mainRange.Childelements) {
            if (entry.Value.MidGroup == AddressCalc.MidPartFromFullAdr(adress)) {
              midRange = entry.Value;
              break;
            }
          }
          //Nein, aber die Hauptrange ist da
          if (midRange == null) {
            // The main group exists but lacks this mid group, so only the mid group is added.
            KnxRangeData tmp = new KnxRangeData(AddressCalc.ClearFromSub(adress));
            tmp.Size = Constants.Default.USHORT_256;
            mainRange.Childelements.Add(AddressCalc.ClearFromSub(adress), tmp);
          }
        }
        // The project is marked dirty even when both ranges already existed.
        IsDirty = true;
      }

      /// <summary>
      /// Adds an range into the bouth free- and 3-LayerKnxRange
      /// </summary>
      /// <param name="outterRange"></param>
      /// <param name="innerRange"></param>
      /// <returns>added range</returns>
      public KnxRangeData AddRangeToRange(KnxRangeData outterRange, KnxRangeData innerRange)
      {
        // A child with the same start is refused with null; overlap is not checked.
        if(outterRange.Childelements.ContainsKey(innerRange.StartAddress)){
          return null;
        }
        outterRange.Childelements.Add(innerRange.StartAddress, innerRange);
        IsDirty = true;
        return innerRange;
      }

      /// <summary>
      /// 
      /// </summary>
      /// <param name="range"></param>
      /// <param name="size"></param>
      /// <returns>note</returns>
      public void SetRangeSize(KnxRangeData range, ushort size)
      {
        // No check against the children is made here; CheckIfResizeIsPossible tests whether they
        // still fit.
        range.Size = size;
        IsDirty = true;
      }
      /// <summary>
      /// 
      /// </summary>
      /// <param name="rangeData"></param>
      /// <param name="name"></param>
      /// <returns>note</returns>
      public void SetRangeName(KnxRangeData rangeData, String name)
      {
        // The name is stored unchecked and the project is marked dirty.
        rangeData.Name = name;
        IsDirty = true;
      }
      /// <summary>
      /// 
      /// </summary>
      /// <param name="knxObjectData"></param>
      /// <param name="communication"></param>
      /// <returns>note</returns>
      public void SetKnxObjCom(KnxObjectData knxObjectData, Boolean communication)
      {
        // Each flag setter in this group writes one flag on the object and marks the project dirty
        // so the change is saved.
        knxObjectData.FlagCommunication = communication;
        IsDirty = true;
      }
      /// <summary>
      /// 
      /// </summary>
      /// <param name="knxObjectData"></param>
      /// <param name="p"></param>
      public void SetKnxObjRead(KnxObjectData knxObjectData, Boolean p)
      {
        knxObjectData.FlagRead = p;
        IsDirty = true;
      }
      /// <summary>
      /// 
      /// </summary>
      /// <param name="knxObjectData"></param>
      /// <param name="p"></param>
      public void SetKnxObjReadOnInit(KnxObjectData knxObjectData, Boolean p)
      {
        knxObjectData.FlagReadOnInit = p;
        IsDirty = true;

      }
      /// <summary>
      /// 
      /// </summary>
      /// <param name="knxObjectData"></param>
      /// <param name="p"></param>
      public void SetKnxObjTransm(KnxObjectData knxObjectData, Boolean p)
      {
        knxObjectData.FlagTransmit = p;
        IsDirty = true;

      }
      /// <summary>
      /// 
      /// </summary>
      /// <param name="knxObjectData"></param>
      /// <param name="p"></param>
      public void SetKnxObjUpdate(KnxObjectData knxObjectData, Boolean p)
      {
        knxObjectData.FlagUpdate = p;
        IsDirty = true;
      }
      /// <summary>
      /// 
      /// </summary>
      /// <param name="knxObjectData"></param>
      /// <param name="p"></param>
      public void SetKnxObjWrite(KnxObjectData knxObjectData, Boolean p)
      {
        knxObjectData.FlagWrite = p;
        IsDirty = true;
      }


      /// <summary>
      /// 
      /// </summary>
      /// <param name="objectData">Die Datenkomponente, der diese KNX Adresse hinzugefuegt werden soll</param>
      /// <param name="addressData">Die KNX Adresse, die hinzugefuegt werden soll</param>
      public Boolean KnxObjDataAddKnxAddressData(KnxObjectData objectData, KnxAddressData addressData)
      {
        // Caps the total number of links, counted by CountKNXConnections across all objects, at
        // 2000. Example: at 1999 links one more is accepted; at 2000 the call returns false and
        // nothing is added.
        if (CountKNXConnections() >= 2000) {
          return false;
        }
        objectData.AssociatedKnxAdressList.Add(addressData);
        IsDirty = true;
        return true;
      }
      /// <summary>
      /// 
      /// </summary>
      /// <param name="objectData"></param>
      /// <param name="addressData"></param>
      public void KnxObjDataRemKnxAddressData(KnxObjectData objectData, KnxAddressData addressData)
      {
        // Only the first occurrence is removed, and the sending address is not adjusted here,
        // unlike RemoveAssociatedAddress.
        objectData.AssociatedKnxAdressList.Remove(addressData);
        IsDirty = true;
      }
      /// <summary>
      /// 
      /// </summary>
      /// <param name="objectData"></param>
      /// <param name="addressData"></param>
      public void SetKnxObjDataTransmAddressData(KnxObjectData objectData, KnxAddressData addressData)
      {
        // Assigned through the object's property and marked dirty.
        objectData.TransmittingKnxAdress = addressData;
        IsDirty = true;
      }

      /// <summary>
      /// 
      /// </summary>
      /// <param name="p"></param>
      public void SetSendingChannelQuantitiy(ushort p)
      {
        // Stored in the root's project data and marked dirty.
        GetDataRoot().ProjData.SendingChannelQuantitiy = p;
        IsDirty = true;
      }
      /// <summary>
      /// 
      /// </summary>
      /// <returns>note</returns>
      public void SetDmxDelay(ushort p)
      {
        GetDataRoot().ProjData.DmxDelay = p;
        IsDirty = true;
      }
      /// <summary>
      /// 
      /// </summary>
      /// <returns>note</returns>
      public void SetRampTimeBaseIndex(RampTimeBase rtb)
      {
        // The time base is stored as given and marked dirty.
        GetDataRoot().ProjData.RmpTBase = rtb;
        IsDirty = true;
      }

      /// <summary>
      /// 
      /// </summary>
      /// <returns>note</returns>
      public void ClearDataLists()
      {
        // Empties DMX groups, KNX lists and limits, then rebinds the caches; XPort, mail, ETS and
        // project settings are kept.
        ClearLists();
        AllocateLists();
      }
      /// <summary>
      /// 
      /// </summary>
      /// <returns>note</returns>
      public void ClearKnxLists()
      {
        // Empties only the three KNX lists of the root and rebinds the caches to them.
        DataRoot dataRoot = GetDataRoot();
        dataRoot.KnxDataRoot.KnxAdressesList.Clear();
        dataRoot.KnxDataRoot.KnxRanges3LayerList.Clear();
        dataRoot.KnxDataRoot.KnxRangesFreeLayerList.Clear();
        IsDirty = true;
        AllocateLists();
      }
      /// <summary>
      /// 
      /// </summary>
      /// <returns>note</returns>
      public void ClearProject()
      {        
        // Full reset of the current root: lists, XPort, mail, ETS and project data, with the
        // gateway mode set back to Master.
        DataRoot dataRoot = GetDataRoot();
        ClearLists();
        dataRoot.XPortDataRoot.Clear();
        ClearMailData();
        ClearEtsData();
        dataRoot.ProjData.ClearProjectData();
        dataRoot.DmxGatewayMode = DmxGatewayMode.Master;
        
        m_KnxAdresses.Clear();
        m_KnxRangeThreeLayer.Clear();
        m_KnxRangeFree.Clear();
        // Rebinding comes last, so the caches point at the root's emptied lists.
        AllocateLists();
      }
      
      /// <summary>
      /// 
      /// </summary>
      private void ClearEtsData()
      {
        DataRoot dataRoot = GetDataRoot();
        // Replaced by a new empty ETS data object.
        dataRoot.EtsBaseData = null;
        dataRoot.EtsBaseData = new EtsData();
      
      }
      /// <summary>
      /// 
      /// </summary>
      private void ClearMailData()
      {
        DataRoot dataRoot = GetDataRoot();
        
        // The arrays keep their length and each slot gets a new object. Loops such as the one in
        // RemoveAllAssociatedAddresses read every slot's Address without checking the slot for
        // null.
        dataRoot.EMailDatas.BusVoltageLossEvent = null;
        dataRoot.EMailDatas.ComunicationFailureEvent = null;
        dataRoot.EMailDatas.RestartEvent = null;
        for (int i = 0; i < dataRoot.EMailDatas.EMailMasterEventsArray.Length; i++) {
          dataRoot.EMailDatas.EMailMasterEventsArray[i] = new EMailMasterEvents();
        }
        for (int i = 0; i < dataRoot.EMailDatas.EMailSettingArray.Length; i++) {
          dataRoot.EMailDatas.EMailSettingArray[i] = new EMailSettings();
        }
        for (int i = 0; i < dataRoot.EMailDatas.EMailSlaveParamsArray.Length; i++) {
          dataRoot.EMailDatas.EMailSlaveParamsArray[i] = new EMailSlaveParams();
        }
      }

      /// <summary>
      /// 
      /// </summary>
      /// <returns>note</returns>
      private void ClearLists()
      {
        // Empties the root's lists in place without rebinding; callers follow with AllocateLists.
        DataRoot dataRoot = GetDataRoot();
        dataRoot.DmxDataRoot.DmxGroupDataList.Clear();
        dataRoot.KnxDataRoot.KnxAdressesList.Clear();
        dataRoot.KnxDataRoot.KnxRanges3LayerList.Clear();
        dataRoot.KnxDataRoot.KnxRangesFreeLayerList.Clear();
        dataRoot.LimitListe.Clear();
        IsDirty = true;
      }

      private void AllocateLists()
      {
        DataRoot dataRoot = GetDataRoot();
        // Points the caches at the current root's lists so edits through them reach the model.
        m_KnxAdresses = dataRoot.KnxDataRoot.KnxAdressesList;
        m_KnxRangeThreeLayer.Childelements = dataRoot.KnxDataRoot.KnxRanges3LayerList;
        m_KnxRangeFree.Childelements = dataRoot.KnxDataRoot.KnxRangesFreeLayerList;
      }

      /// <summary>
      /// 
      /// </summary>
      public void EmailDataSaved()
      {
        // Only marks the project dirty so e-mail changes are saved.
        IsDirty = true;
      }

      public void RemoveLimits()
      {
        // The links held by the limit objects go with them, so CountKNXObjects and
        // CountKNXConnections drop accordingly.
        GetDataRoot().LimitListe.Clear();
      }
    }
}
