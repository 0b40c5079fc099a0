/*
 * Turns the DMX part of a DataRoot into a tree of NodePropertyDmx for display, with NpFromDmxData
 * as the entry point. Each call resets the exportable flag and the channel map, creates an unnamed
 * root and, for each DMX group, adds a group node, an optional master channel node and one node
 * per channel. Every channel gets its KNX object nodes, and each of those gets its group address
 * nodes. A limits branch is added last. Duplicate channel numbers are flagged by SetOverlay, which
 * also clears the exportable flag that is finally handed to MainLogic.
 */
using System;
using System.Collections.Generic;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Data.Dmx;
using ZALNOVIO.ALBEZO.Language;
using WelraTia.Ett.Data.General;


namespace WelraTia.Ett.Logic
{
    // ReSharper disable once CheckNamespace
    internal class DmxDataConverter
    {
        /// <summary>
        /// Root of the tree being built; replaced on every NpFromDmxData call.
        /// </summary>
        private NodePropertyDmx m_NodeProperty;
        private List<DmxGroupData> m_GroupDataList;
        /// <summary>
        /// Maps a channel number to the first channel node seen with it during the current build;
        /// recreated per build.
        /// </summary>
        private SortedList<UInt16, NodePropertyDmx> existingChannels;
        /// <summary>
        /// Starts empty; object node names look up ObjectType names here, so the texts should be
        /// filled via SetTextCollection or GetTextCollection first.
        /// </summary>
        private ETTTranslatedTextCollection m_Texte = new ETTTranslatedTextCollection();
        /// <summary>
        /// Starts true on each build and becomes false as soon as one channel number occurs twice.
        /// </summary>
        bool m_Exportable;

        /// <summary>
        /// Beinhaltet alle Übersetzungstexte außer die vom KnxObjekt
        /// </summary>
        /// <param name="texte"></param>
        public void SetTextCollection(ETTTranslatedTextCollection texte)
        {
            // Stores the given reference, so later additions made by GetTextCollection go into the
            // caller's collection.
            m_Texte = texte;
        }

        /// <summary>
        /// Liefert ein vollständig gefülltes CompleteTranslatedTextCollection der das Anhängsel 
        /// "_mit" nicht mitliefert
        /// </summary>
        /// <returns></returns>
        public ETTTranslatedTextCollection GetTextCollection()
        {
            // Only the type of this zero-valued instance is used, to enumerate every KnxObjectType
            // member.
            KnxObjectType enm = new KnxObjectType();
            foreach (object item in Enum.GetValues(enm.GetType()))
            {

                // Adds each member name as a key, the same strings AddObjDataList later passes to
                // m_Texte.Value.
                m_Texte.Add(item.ToString());
            }
            return m_Texte;
        }



        /// <summary>
        /// Builds the tree in one pass over the groups and then the limits, and returns the root;
        /// the root itself has no name or DataObject.
        /// </summary>
        protected internal NodePropertyDmx NpFromDmxData(DataRoot data, GroupAddressMode gam)
        {
            m_Exportable = true;
            existingChannels = new SortedList<UInt16, NodePropertyDmx>();
            m_GroupDataList = data.DmxDataRoot.DmxGroupDataList;
            m_NodeProperty = new NodePropertyDmx();
            foreach (DmxGroupData groupData in data.DmxDataRoot.DmxGroupDataList)
            {
                // DmxGroup
                NodePropertyDmx groupNodeProperty =
                    new NodePropertyDmx(DmxTyp.DmxGroup);

                // Example: channels 5, 3 and 9 with description Bar give "DMX: 3..9 'Bar' "
                // including the trailing space; a group without channels shows 0..0.
                groupNodeProperty.Name = string.Format("DMX: {0}..{1} '{2}' ",
                    LowestChannel(groupData.DmxChannelList),
                    HighestChannel(groupData.DmxChannelList),
                    groupData.Description);

                groupNodeProperty.ParentNode = m_NodeProperty;
                groupNodeProperty.DataObject = groupData;
                m_NodeProperty.ChildNodes.Add(groupNodeProperty);

                // virtueller Master - Kanal -------------
                if (groupData.MasterChannel != null)
                {
                    // The master channel is not passed to SetOverlay, so its number never counts
                    // as a duplicate; it also gets no ChannelNodeTyp and is named by description
                    // only.
                    DmxChannelData oneChannelData = groupData.MasterChannel;
                    NodePropertyDmx channelNodeProperty =
                        new NodePropertyDmx(DmxTyp.DmxChannelMaster);

                    channelNodeProperty.Name = oneChannelData.Description;
                    channelNodeProperty.ParentNode = groupNodeProperty;
                    channelNodeProperty.DataObject = oneChannelData;
                    groupNodeProperty.ChildNodes.Add(channelNodeProperty);
                    AddObjDataList(oneChannelData, channelNodeProperty, gam);
                
                }
                // DmxChannels -------------------------
                foreach (DmxChannelData oneChannelData in groupData.DmxChannelList)
                {
                    NodePropertyDmx channelNodeProperty =
                        new NodePropertyDmx(DmxTyp.DmxChannel);

                    // Example: channel 12 with description Spot gives "DMX: 12 'Spot'".
                    channelNodeProperty.Name =
                        string.Format("DMX: {0} '{1}'",
                        oneChannelData.ChannelNumber.ToString(),
                        oneChannelData.Description);
                    channelNodeProperty.ParentNode = groupNodeProperty;
                    channelNodeProperty.DataObject = oneChannelData;
                    // Direct integer cast, so the numeric values of the channel type and
                    // ChannelNodeTyp must line up.
                    channelNodeProperty.ChannelNodeTyp = (ChannelNodeTyp)oneChannelData.ChannelType;
                    groupNodeProperty.ChildNodes.Add(channelNodeProperty);
                    AddObjDataList(oneChannelData, channelNodeProperty, gam);
                    // Must run after ParentNode is set here and on the group, because SetOverlay
                    // walks up two parent levels.
                    SetOverlay(oneChannelData, channelNodeProperty);
                }
            }

            // limits 
            BuildLimits(data, gam);

            // Publishes the result to the shared MainLogic instance; false if any two channels
            // share a number.
            MainLogic.GetInstance.Exportable = m_Exportable;
            return m_NodeProperty;
        }

        /// <summary>
        /// Sucht die Limits zusammen mit Führungsobjekt und deren Adressen
        /// </summary>
        /// <param name="data"></param>
        /// <param name="gam"></param>
        private void BuildLimits(DataRoot data, GroupAddressMode gam)
        {
            // Without limits no limits branch is added at all.
            if (data.LimitListe.Count > 0)
            {
                NodePropertyDmx rootLimit = new NodePropertyDmx(DmxTyp.LimitGroup);
                rootLimit.Name = string.Format("{0}", NotifyHelper.Translate("LIMITS_GROUP"));
                rootLimit.ParentNode = m_NodeProperty;
                m_NodeProperty.ChildNodes.Add(rootLimit);
                // Limit items are numbered from 1 in list order, e.g. "<translated item text> 1",
                // "<translated item text> 2".
                int count = 1;
                
                foreach (LimitsData oneLimit in data.LimitListe)
                {
                    NodePropertyDmx limitElement = new NodePropertyDmx(DmxTyp.LimitItem);
                    limitElement.Name = string.Format("{0} {1}", NotifyHelper.Translate("LIMITS_ITEM"),count++);
                    limitElement.ParentNode = rootLimit;
                    limitElement.DataObject = oneLimit;
                    rootLimit.ChildNodes.Add(limitElement);

                    // KnxObject-Referenzen im Grenzwert:
                    NodePropertyDmx outputObject = new NodePropertyDmx(DmxTyp.DmxObj);
                    outputObject.Name = string.Format("{0}", NotifyHelper.Translate("LIMITS_OUT_OBJECT"));
                    outputObject.ParentNode = limitElement;
                    outputObject.DataObject = oneLimit.LimitOutputObj;
                    limitElement.ChildNodes.Add(outputObject);

                    // AddAddresses ignores a null object, so a null output object leaves this node
                    // without children and with a null DataObject.
                    AddAddresses(gam, oneLimit.LimitOutputObj, outputObject);

                    // wenn vorhanden
                    if (oneLimit.LimitInputObj != null)
                    {
                        NodePropertyDmx guideObject = new NodePropertyDmx(DmxTyp.DmxObj);
                        // Name is set only for the Wert and Schalter data point types; for any
                        // other type it is not assigned.
                        if (oneLimit.LimitInputObj.Dpt == Dpt.Wert)
                        {
                            guideObject.Name = string.Format("{0}", NotifyHelper.Translate("LIMITS_GUIDELINE_OBJECT"));
                        }
                        else if (oneLimit.LimitInputObj.Dpt == Dpt.Schalter)
                        {
                            guideObject.Name = string.Format("{0}", NotifyHelper.Translate("LIMITS_TEACH_IN_OBJ"));
                        }
                            
                        guideObject.ParentNode = limitElement;
                        guideObject.DataObject = oneLimit.LimitInputObj;
                        limitElement.ChildNodes.Add(guideObject);

                        AddAddresses(gam, oneLimit.LimitInputObj, guideObject);
                    }
                }

            }
        }

        /// <summary>
        /// Hängt die den NodeProperties eine Gruppenadresse passend zu den Objekten unter den limit an.
        /// </summary>
        /// <param name="gam"></param>
        /// <param name="knxObject"></param>
        /// <param name="limitElement"></param>
        private void AddObjects(GroupAddressMode gam, KnxObjectData knxObject, NodePropertyDmx limitElement)
        {
            // Unlike AddAddresses, every address becomes a plain KnxGroup node, with no
            // distinction for the transmitting address.
            foreach (KnxAddressData knxAddress in knxObject.AssociatedKnxAdressList)
            {
                NodePropertyDmx adressProperty = new NodePropertyDmx(DmxTyp.KnxGroup);
                adressProperty.Name = KnxDataConverter.BuildGroupAddressSubString(knxAddress.Address, knxAddress.Name, gam);
                adressProperty.ParentNode = limitElement;
                adressProperty.DataObject = knxAddress;

                limitElement.ChildNodes.Add(adressProperty);
            }
        }

        private void SetOverlay(DmxChannelData oneChannelData, NodePropertyDmx channelNodeProperty)
        {
            // The first channel with a number is registered; any later one with the same number is
            // treated as overlapping it.
            if (existingChannels.Keys.Contains(oneChannelData.ChannelNumber))
            {
                // Flags the duplicate, its group and the root, then the first channel with this
                // number and its group; e.g. channel 5 in groups A and B flags both channels, both
                // groups and the root.
                channelNodeProperty.Overlaid = true;
                channelNodeProperty.ParentNode.Overlaid = true; //von dmxgruppe
                channelNodeProperty.ParentNode.ParentNode.Overlaid = true; //von root/dmx
                existingChannels[oneChannelData.ChannelNumber].Overlaid = true;
                existingChannels[oneChannelData.ChannelNumber].ParentNode.Overlaid = true;//von dmxgruppe
                // One overlap anywhere makes the whole tree non-exportable.
                m_Exportable = false;
            }
            else
            {
                existingChannels.Add(oneChannelData.ChannelNumber, channelNodeProperty);
            }
        }

        private UInt16 LowestChannel(List<DmxChannelData> list)
        {
            // MaxValue acts as "nothing found yet", so an empty list returns 0.
            UInt16 result = UInt16.MaxValue;
            foreach (DmxChannelData channelData in list)
            {
                if (channelData.ChannelNumber < result)
                    result = channelData.ChannelNumber;
            }
            if (result == UInt16.MaxValue) return 0; else return result;
        }
        private UInt16 HighestChannel(List<DmxChannelData> list)
        {
            // Starts at 0, so an empty list also yields 0.
            UInt16 result = 0;
            foreach (DmxChannelData channelData in list)
            {
                if (channelData.ChannelNumber > result)
                    result = channelData.ChannelNumber;
            }
            return result;
        }

        private void AddObjDataList(DmxChannelData oneChannelData, NodePropertyDmx channelNodeProperty, GroupAddressMode gam)
        {
            // Keyed by ObjectType so the object nodes appear in enum order; two objects with the
            // same ObjectType on one channel make SortedList.Add throw.
            SortedList<KnxObjectType, KnxObjectData> objDataList = new SortedList<KnxObjectType, KnxObjectData>();

            foreach (KnxObjectData knxObjectData in oneChannelData.KnxObjectDataList)
            {
                objDataList.Add(knxObjectData.ObjectType, knxObjectData);
            }
            foreach (KeyValuePair<KnxObjectType, KnxObjectData> items in objDataList)
            {
                // Overwritten on every iteration, so the channel ends up with the Dpt of the
                // object that sorts last.
                channelNodeProperty.Size = (ushort)items.Value.Dpt;
                NodePropertyDmx knxObjectNodeProperty =
                new NodePropertyDmx(DmxTyp.DmxObj);

                // Example: a 1-bit object shows as "1 Bit - " followed by the text stored for its
                // ObjectType name.
                knxObjectNodeProperty.Name = string.Format("{0} Bit - {1}",
                    items.Value.Length,
                    m_Texte.Value(items.Value.ObjectType.ToString())

                    );
                knxObjectNodeProperty.ParentNode = channelNodeProperty;
                knxObjectNodeProperty.DataObject = items.Value;

                channelNodeProperty.ChildNodes.Add(knxObjectNodeProperty);

                AddAddresses(gam, items.Value, knxObjectNodeProperty);
            }
        }

        /// <summary>
        /// Hängt alle Gruppenadressen von eine KnxObject an das DmxObjekt
        /// </summary>
        /// <param name="gam"></param>
        /// <param name="knxObjectData"></param>
        /// <param name="parentNode"></param>
        private void AddAddresses(GroupAddressMode gam, KnxObjectData knxObjectData, NodePropertyDmx parentNode)
        {
            // A null object adds nothing, which lets limits without an input or output object pass
            // through.
            if (knxObjectData != null)
            {

                foreach (KnxAddressData addressData in knxObjectData.AssociatedKnxAdressList)
                {
                    NodePropertyDmx addressNodeProperty;
                    // Only the address that compares equal with TransmittingKnxAdress becomes
                    // KnxGroupTransm; all others, including every address of an object without a
                    // transmitting address, become KnxGroup.
                    if (knxObjectData.TransmittingKnxAdress != null)
                    {
                        if (addressData == knxObjectData.TransmittingKnxAdress)
                            addressNodeProperty = new NodePropertyDmx(DmxTyp.KnxGroupTransm);
                        else
                            addressNodeProperty = new NodePropertyDmx(DmxTyp.KnxGroup);
                    }
                    else
                        addressNodeProperty = new NodePropertyDmx(DmxTyp.KnxGroup); ;
                    // The display text comes from KnxDataConverter and follows the chosen group
                    // address mode.
                    addressNodeProperty.Name = KnxDataConverter.BuildGroupAddressSubString(addressData.Address, addressData.Name, gam);
                    addressNodeProperty.ParentNode = parentNode;
                    addressNodeProperty.DataObject = addressData;

                    parentNode.ChildNodes.Add(addressNodeProperty);
                }
            }
        }
    }
}
