/*
 * Turns the project's DMX groups and channels into XML through GwRemoteDataMngr, and turns that
 * XML into HTML through DMXGate3RemoteBuilder. GetXmlData stores the two KNX lookup tables and
 * picks a DataConnector. It then walks every group, building one DMXChannel per channel through
 * ConvertChannelType and BuildChannel. BuildChannel gets object numbers from ObjNumberFromGateway,
 * which reads the connector and tables stored by GetXmlData. So GetXmlData must run before either
 * helper, and the gateway mode decides which table is searched.
 */
using ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Data;
using ZALNOVIO.ALBEZO.DMX.Gateway3.Project.jQuery;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Data.Knx;
using System.Collections.Generic;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Compiler
{
    public class DMXGw3CompilerRemote
    {
        /// <summary>
        /// Set in GetXmlData; ObjNumberFromGateway queries its gateway mode again for every KNX
        /// object.
        /// </summary>
        DataConnector m_DCon;

        /// <summary>
        /// Searched by ObjNumberFromGateway only when the gateway is not in Master mode.
        /// </summary>
        EDmxSendingTableDict m_SendingTable;
        /// <summary>
        /// Searched by ObjNumberFromGateway only when the gateway is in Master mode.
        /// </summary>
        EKnxObjectDictionary m_KnxObjDict;

        /// <summary>
        /// Both arguments are cast directly, so an object of another type throws
        /// InvalidCastException. emptyProj selects the empty connector instead of the normal one.
        /// </summary>
        public string GetXmlData(object knxObjDict, object sendingTable, bool emptyProj)
        {


            m_SendingTable = (EDmxSendingTableDict)sendingTable;
            m_KnxObjDict = (EKnxObjectDictionary)knxObjDict;

            if (emptyProj)
            {
                m_DCon = DataConnector.GetEmptyInstance();

            }
            else
            {
                m_DCon = DataConnector.GetInstance();
            }
            

            List<DmxGroupData> groups = m_DCon.GetDataRoot().DmxDataRoot.DmxGroupDataList;
            GwRemoteDataMngr dataMng = new GwRemoteDataMngr();

            // The same Master test drives the table choice in ObjNumberFromGateway.
            dataMng.Collection.IsMaster = m_DCon.GetDmxGatewayMode() == DmxGatewayMode.Master;

            foreach (DmxGroupData dmxGroup in groups)
            {
                DMXGroup group1 = new DMXGroup(dmxGroup.Description);

                dataMng.Add(group1);
                
                foreach (DmxChannelData dmxChannel in dmxGroup.DmxChannelList)
                {
                    DMXChannelType channeltype = DMXChannelType.Red;
                    channeltype = ConvertChannelType(dmxChannel);
                    
                    DMXChannel inChannel = null;
                    inChannel = BuildChannel(dmxChannel,channeltype,inChannel);
                    
                    group1.Channels.Add(inChannel);

                }

                // The master channel is added after all regular channels, so it comes last in the
                // group's channel list.
                if (dmxGroup.MasterChannel != null)
                { 
                    // dann die group key kanal
                    DMXChannelType channeltype = DMXChannelType.Red;
                    channeltype = ConvertChannelType(dmxGroup.MasterChannel);

                    DMXChannel inChannel = null;
                    inChannel = BuildChannel(dmxGroup.MasterChannel, channeltype,inChannel);

                    group1.Channels.Add(inChannel);

                }

            }

            return dataMng.GetXmlData();
        }

        /// <summary>
        /// Keeps one object per KNX type. A later entry of the same type replaces an earlier one,
        /// so Switch objects numbered 3 then 7 leave a switch object with 7. Types with no entry
        /// stay null. The incoming channel argument is overwritten.
        /// </summary>
        private DMXChannel BuildChannel(DmxChannelData inChannel, DMXChannelType channelType, DMXChannel channel)
        {
            KNXObject swobj = null;
            KNXObject dimobj = null;
            KNXObject valobj = null;
            KNXObject statusobj = null;

            foreach (KnxObjectData knxObjectData in inChannel.KnxObjectDataList)
            {
                // The number is looked up for every entry, including types that none of the checks
                // below match.
                int objInt = ObjNumberFromGateway(knxObjectData);
                if (knxObjectData.ObjectType == KnxObjectType.Switch)
                {
                    swobj = new KNXObject(objInt, KNXDPT.Switch);
                }
                    

                if (knxObjectData.ObjectType == KnxObjectType.Dimmer)
                {
                    dimobj = new KNXObject(objInt, KNXDPT.Dimming);
                }

                if (knxObjectData.ObjectType == KnxObjectType.Value)
                {
                    valobj = new KNXObject(objInt, KNXDPT.Value);
                }

                if (knxObjectData.ObjectType == KnxObjectType.State)
                {
                    // State objects carry KNXDPT.unknown, which is 0.
                    statusobj = new KNXObject(objInt, KNXDPT.unknown);
                }

            }


            channel = new DMXChannel(inChannel.Description, channelType, (int)inChannel.ChannelNumber, swobj ,dimobj ,valobj, statusobj);




            return channel;
        }
        /// <summary>
        /// Returns the key of the first table entry whose object equals inObj under ==. When
        /// nothing matches, int.MaxValue is returned and used as the object number.
        /// </summary>
        private int ObjNumberFromGateway(KnxObjectData inObj)
        {
            if (m_DCon.GetDmxGatewayMode() == DmxGatewayMode.Master)
            {
                foreach (KeyValuePair<int, EKnxObject> item in m_KnxObjDict)
                {
                    if (item.Value.KnxObject == inObj)
                        return item.Key;
                }
            }
            else
            {
                foreach (KeyValuePair<int, EDmxSendingObject> item in m_SendingTable)
                {
                    if (item.Value.DmxObjectObject == inObj)
                        return item.Key;
                }
            }
            return int.MaxValue;
        }
        /// <summary>
        /// Maps each known type to the enum member of the same name; any other value becomes
        /// Direct.
        /// </summary>
        private DMXChannelType ConvertChannelType(DmxChannelData inChannel)
        {
            switch (inChannel.ChannelType)
            {
                case DmxChannelType.Red:
                    return DMXChannelType.Red;
                
                case DmxChannelType.Green:
                    return DMXChannelType.Green;

                case DmxChannelType.Blue:
                    return DMXChannelType.Blue;

                case DmxChannelType.White:
                    return DMXChannelType.White;

                case DmxChannelType.Master:
                    return DMXChannelType.Master;

                case DmxChannelType.Direct:
                    return DMXChannelType.Direct;

                default:
                    return DMXChannelType.Direct;
            }
        }

        /// <summary>
        /// Passes the XML text, such as the result of GetXmlData, to a new builder and returns its
        /// output.
        /// </summary>
        public string BuildIndexHtml(string _XMLData)
        {
            var gcr = new DMXGate3RemoteBuilder();
            return gcr.Execute(_XMLData);
        }
    }
}
