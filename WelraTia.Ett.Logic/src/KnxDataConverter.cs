/*
 * Turns the KNX data in a DataRoot into a tree of NodePropertyKnx nodes, with one builder per
 * group address mode: three-level main/middle/sub, two-level main/sub, or free ranges nested to
 * any depth. NpFromKnxData picks the builder, times it and prints elapsed times to the console,
 * using static timing fields that the builders add to. The free-layer builder walks ranges
 * depth-first over a working list of addresses and removes each address once it is placed, so
 * every address lands under at most one range. Two helpers format an address and a name as display
 * text for each mode.
 */
using WelraTia.Ett.Common;
using System;
using System.Collections.Generic;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Knx;

namespace WelraTia.Ett.Logic
{
    public class KnxDataConverter
    {

        /// <summary>
        /// These are only read and never assigned in this class, so their TimeOfDay, used below to
        /// reset the accumulators, is zero.
        /// </summary>
        private static DateTime sumDeepCopy;
        private static DateTime sumSubAddrNaming;
        /// <summary>
        /// Static accumulators shared across calls: tsDeepCopy collects the time spent copying the
        /// address list, and ts3Layer collects the time spent matching addresses in the three-level
        /// builder.
        /// </summary>
        private static TimeSpan tsDeepCopy;
        private static TimeSpan ts3Layer;
        /// <summary>
        /// Dispatches on gam and returns the root of the built tree. Any mode other than the three
        /// handled throws GeneralLogicException with an empty message, before any timing is
        /// printed.
        /// </summary>
        protected internal static NodePropertyKnx NpFromKnxData(DataRoot data,GroupAddressMode gam)
        {

            // Resets both accumulators before building, so the printed values cover only this
            // call.
            tsDeepCopy = sumDeepCopy.TimeOfDay;
            ts3Layer = sumSubAddrNaming.TimeOfDay;
            DateTime dt = DateTime.Now;
            NodePropertyKnx retVal = null;
            switch (gam)
            {
                case GroupAddressMode.TrippleLayer:
                    retVal = NpFromKnxData3Layer(data);
                    break;
                case GroupAddressMode.DoubleLayer:
                    retVal = NpFromKnxData2Layer(data);
                    break;
                case GroupAddressMode.FreeLayer:
                    retVal = NpFromKnxDataFreeLayer(data);
                    break;

                default:
                    throw new GeneralLogicException(string.Empty);
            }

            // Prints the wall-clock time of the whole build, followed by the two accumulated
            // partial times.
            Console.WriteLine("KNX Data Converter workingTime: \t\t" + (DateTime.Now - dt));
            Console.WriteLine("KNX Data Converter DeepCopy: \t\t\t" + tsDeepCopy);            
            Console.WriteLine("KNX Data Converter Naming: \t\t\t" + ts3Layer);

            return retVal;
        }

        /// <summary>
        /// Builds root → main group → middle group → address. The full address list is scanned once
        /// for every middle group, so the work grows with mains × middles × addresses.
        /// </summary>
        private static NodePropertyKnx NpFromKnxData3Layer(DataRoot data)
        {
            NodePropertyKnx npRoot = new NodePropertyKnx();
            npRoot.Typ = RangeTyp.Root;
            // Only this builder gives the root a DragDrop data object; the other two leave it
            // unset.
            npRoot.DataObject = new DragDrop();
            foreach (var main in data.KnxDataRoot.KnxRanges3LayerList)
            {
                // The main node carries StartAddress, while the middle node below carries its
                // dictionary key.
                NodePropertyKnx npMain = new NodePropertyKnx(main.Value.MainGroup,RangeTyp.MainGroup,main.Value.StartAddress);
                npMain.Name = main.Value.Name;
                npMain.DataObject = main.Value;
                npRoot.ChildNodes.Add(npMain);
                foreach (var mid in main.Value.Childelements)
                {
                    NodePropertyKnx npMidGroup = new NodePropertyKnx(mid.Value.MidGroup, RangeTyp.MidGroup, mid.Key);
                    npMidGroup.Name = mid.Value.Name;
                    npMidGroup.DataObject = mid.Value;
                    npMain.ChildNodes.Add(npMidGroup);

                    foreach (var adress in data.KnxDataRoot.KnxAdressesList)
                    {
                        DateTime t = DateTime.Now;
                        // An address goes here only when both its main and middle group numbers
                        // match; for example, main 1 and middle 2 pick every address 1/2/x.
                        if (main.Value.MainGroup == adress.Value.MainGroup && mid.Value.MidGroup == adress.Value.MidGroup)
                        {
                            NodePropertyKnx npAdress;
                            // A Dpt of zero gives a plain SubGroup node and any other value gives
                            // a ReferencedSubGroup; in both cases the raw number is cast to
                            // SimpleDpt.
                            if (adress.Value.Dpt == 0)
                            {
                                npAdress = new NodePropertyKnx(adress.Value.SubGroup3Layer, RangeTyp.SubGroup);
                            }
                            else
                            {
                                npAdress = new NodePropertyKnx(adress.Value.SubGroup3Layer, RangeTyp.ReferencedSubGroup); 
                            }
                            npAdress.FullAddress = adress.Key;
                            npAdress.DataObject = adress.Value;
                            npAdress.Name = adress.Value.Name;
                            npAdress.Dpt = (SimpleDpt)adress.Value.Dpt;
                            npMidGroup.ChildNodes.Add(npAdress);
                        }
                        // Time for every comparison is added, whether or not it matched.
                        ts3Layer += (DateTime.Now - t);
                    }                    
                }
            }           
            return npRoot;
        }

        /// <summary>
        /// Builds a two-level tree of root → main group → address, reading main groups from the
        /// same three-level range list and labelling each address with its SubGroup2Layer number.
        /// The main node carries main.Key where the three-level builder uses StartAddress.
        /// </summary>
        private static NodePropertyKnx NpFromKnxData2Layer(DataRoot data)
        {
            NodePropertyKnx npRoot = new NodePropertyKnx();
            npRoot.Typ = RangeTyp.Root;
            foreach (var main in data.KnxDataRoot.KnxRanges3LayerList)
            {
                NodePropertyKnx npMain = new NodePropertyKnx(main.Value.MainGroup, RangeTyp.MainGroup, main.Key);
                npMain.DataObject = main.Value;
                npRoot.ChildNodes.Add(npMain);
                npMain.Name = main.Value.Name;
                foreach (var adress in data.KnxDataRoot.KnxAdressesList)
                {
                    // Matches on main group alone, so every address of that main group sits
                    // directly under it.
                    if (main.Value.MainGroup == adress.Value.MainGroup && main.Value.MainGroup == adress.Value.MainGroup)
                    {
                        NodePropertyKnx npAdress;
                        if (adress.Value.Dpt == 0)
                        {
                            npAdress = new NodePropertyKnx(adress.Value.SubGroup2Layer, RangeTyp.SubGroup);
                        }
                        else
                        {
                            npAdress = new NodePropertyKnx(adress.Value.SubGroup2Layer, RangeTyp.ReferencedSubGroup);
                        }
                        npAdress.FullAddress = adress.Key;
                        npAdress.Dpt = (SimpleDpt)adress.Value.Dpt;
                        npAdress.Name = adress.Value.Name;
                        npAdress.DataObject = adress.Value;
                        npMain.ChildNodes.Add(npAdress);
                    }
                }
            }            
            return npRoot;
        }

        /// <summary>
        /// Free ranges can nest to any depth, so a synthetic range with key 0 wraps the top-level
        /// free range list and the recursive walk starts from it.
        /// </summary>
        private static NodePropertyKnx NpFromKnxDataFreeLayer(DataRoot data)
        {
            NodePropertyKnx npRoot = new NodePropertyKnx();
            npRoot.Typ = RangeTyp.Root;

             
            KeyValuePair<ushort, KnxRangeData> temp= new KeyValuePair<ushort, KnxRangeData>(0,new KnxRangeData());
            temp.Value.Childelements = data.KnxDataRoot.KnxRangesFreeLayerList;

            // Works on a separate list because RekursivWork removes placed addresses from it; the
            // DataRoot's own address list keeps all its entries.
            SortedList<ushort, KnxAddressData> sortedListAdressDataCopy = AdressDataDeepCopy(data.KnxDataRoot.KnxAdressesList);
            RekursivWork(npRoot, temp, sortedListAdressDataCopy);
                                    
            return npRoot;
        }
       
        /// <summary>
        /// Works depth-first: child ranges are built and filled before this range examines any
        /// address, so the innermost range covering an address claims it and its parents only get
        /// what is left. Example: a range at 100 with size 50 covers 100–149, and its child at 120
        /// with size 10 covers 120–129. Address 125 goes to the child and is already removed when
        /// the parent checks, while 140 stays with the parent.
        /// </summary>
        private static void RekursivWork(NodePropertyKnx np, KeyValuePair<ushort, KnxRangeData> rangeData, SortedList<ushort, KnxAddressData> adressDataList)
        {
            if (rangeData.Value.Childelements.Count > 0)
            {
                foreach (var range in rangeData.Value.Childelements)
                {                    
                    NodePropertyKnx npMain = new NodePropertyKnx(range.Key, RangeTyp.FreeGroup);
                    npMain.DataObject = range.Value;
                    npMain.Size = range.Value.Size;
                    npMain.Name = range.Value.Name;
                    np.ChildNodes.Add(npMain);

                    RekursivWork(npMain, range, adressDataList);
                }
            }

            // Placed addresses are collected here and removed after the loop, because removing
            // from a SortedList while enumerating it throws InvalidOperationException.
            SortedList<ushort, KnxAddressData> slAdressToRemoveFromAdressList = new SortedList<ushort, KnxAddressData>();

            foreach (var adress in adressDataList)
            {
                // The range is half-open: Key is included and Key + Size is not.
                if (rangeData.Key <= adress.Key && rangeData.Key + rangeData.Value.Size > adress.Key)
                {
                    NodePropertyKnx npAdress;
                    // Called for each address placed in the free layer, before its node is built;
                    // the layered builders do not call it.
                    DataConnector.GetInstance().CheckAddressForAssociation(adress.Value);

                    if (adress.Value.Dpt == 0)
                    {
                        npAdress = new  NodePropertyKnx(adress.Value.SubGroup3Layer, RangeTyp.SubGroup);
                    }
                    else
                    {
                        npAdress = new NodePropertyKnx(adress.Value.SubGroup3Layer, RangeTyp.ReferencedSubGroup);
                    }
                    npAdress.FullAddress = adress.Key;
                    npAdress.Dpt = (SimpleDpt)adress.Value.Dpt;
                    npAdress.Name = adress.Value.Name;
                    npAdress.DataObject = adress.Value;
                    slAdressToRemoveFromAdressList.Add(adress.Key,adress.Value);
                    np.ChildNodes.Add(npAdress);
                }
            }

            foreach (var adress in slAdressToRemoveFromAdressList)
            {
                adressDataList.Remove(adress.Key);
            }
        }

        /// <summary>
        /// Returns a new SortedList holding the same keys and the same KnxAddressData objects as
        /// the source, so removals from it leave the source list intact. Its duration is added to
        /// tsDeepCopy.
        /// </summary>
        private static SortedList<ushort, KnxAddressData> AdressDataDeepCopy(SortedList<ushort, KnxAddressData> adressDataListSrc)
        {
            DateTime t = DateTime.Now;
            SortedList<ushort, KnxAddressData> dataList = new SortedList<ushort, KnxAddressData>();
            foreach (var adress in adressDataListSrc)
            {
                KnxAddressData data = new KnxAddressData();
                data.Name = (string)adress.Value.Name.Clone(); 
                data.Address = adress.Value.Address;
                data.Dpt = adress.Value.Dpt;
                dataList.Add(adress.Key,adress.Value);
            }
            tsDeepCopy += (DateTime.Now - t);
            return dataList;
        }

        /// <summary>
        /// Formats a sub address and a name as "address 'name'"; for example, 1234 with the name
        /// Light in FreeLayer gives "(1234) 'Light'". The layered modes take the address text from
        /// AddressCalc. For an unhandled mode adress stays null, which string.Format writes as
        /// empty, giving " 'Light'".
        /// </summary>
        public static string BuildGroupAddressSubString(ushort address, string name, GroupAddressMode gam)
        {
            string adress = null;
            switch (gam)
            {
                case GroupAddressMode.TrippleLayer:
                    adress = AddressCalc.AdressAsStringTripple(address);
                    break;
                case GroupAddressMode.DoubleLayer:
                    adress = AddressCalc.AdressAsStringDouble(address);
                    break;
                case GroupAddressMode.FreeLayer:
                    adress = string.Format("({0})", address);
                    break;
            }
            return string.Format("{0} '{1}'", adress, name);
        }
        /// <summary>
        /// Uses the same format for a main group address, with AddressCalc's main-group formatters
        /// for the layered modes and the bare number in parentheses for FreeLayer.
        /// </summary>
        public static string BuildGroupAddressMainString(ushort address, string name, GroupAddressMode gam)
        {
            string adress = null;
            switch (gam)
            {
                case GroupAddressMode.TrippleLayer:
                    adress = AddressCalc.AdressMainAsStringTripple(address);
                    break;
                case GroupAddressMode.DoubleLayer:
                    adress = AddressCalc.AdressMainAsStringDouble(address);
                    break;
                case GroupAddressMode.FreeLayer:
                    adress = string.Format("({0})", address);
                    break;
            }
            return string.Format("{0} '{1}'", adress, name);
        }
    }
}
