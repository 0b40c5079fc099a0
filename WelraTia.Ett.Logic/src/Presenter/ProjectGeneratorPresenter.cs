/*
 * Carries out the project generator dialog's actions on the shared DMX and KNX data. Confirm
 * creates the requested number of DMX groups and can bind the project's group addresses
 * round-robin to the groups' KNX objects. AssociateGAs binds addresses to objects whose numbers
 * are written inside the address names. Both read and change the DataConnector and
 * DataConnectorDmx singletons and ask MainLogic to refresh both trees when they finish.
 */
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Logic;
using WelraTia.Ett.Logic.GuiInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelraTia.Ett.Logic.Presenter
{
    public class ProjectGeneratorPresenter
    {
        private IProjectGenerator m_View;
        private Data.DataConnector m_DCon;
        private Data.DataConnectorDmx m_DConDmx;

        public ProjectGeneratorPresenter(IProjectGenerator view)
        {
            m_View = view;
            m_DCon = Data.DataConnector.GetInstance();
            m_DConDmx = Data.DataConnectorDmx.GetInstance();
        }

        /// <summary>
        /// Reads the view options first; GruppenTyp values 0, 1 and 2 map to Switch, RGB and RGBW,
        /// and any other value falls back to Switch.
        /// </summary>
        public void Confirm()
        {
            int channelCount = m_View.DmxChannelCount;

            bool assoc = m_View.AssocAddre;

            bool masterAssoc = m_View.MasterAssoc;

            int erg = m_View.GruppenTyp;

            DmxGroupTyp gruppenTyp = DmxGroupTyp.Switch;
            switch (erg)
            {
                case 0:
                    gruppenTyp = DmxGroupTyp.Switch;
                    break;
                case 1:
                    gruppenTyp = DmxGroupTyp.RGB;
                    break;
                case 2:
                    gruppenTyp = DmxGroupTyp.RGBW;
                    break;
            }

            // DmxChannelCount is the number of groups added. Each group starts at the first free
            // group position and gets the master flag when the gateway runs in Master mode.
            for (int i = 0; i < channelCount; i++)
            {
                DmxGroupData dmxGroupData = m_DConDmx.BuildGroup(gruppenTyp, (ushort)(m_DConDmx.GetFirstFreeDmxGroup()), (MainLogic.GetInstance.DmxGwMode == DmxGatewayMode.Master));

                m_DConDmx.DmxRootAddGroup(dmxGroupData);
            }

            // Wenn assoc die Group Addressen zuweisen soll
            SortedList<ushort, KnxAddressData> knxAddressList = Data.DataConnector.GetInstance().GetAllKnxAdresses();
            // Copies the addresses in key order into an indexable list for the round-robin
            // assignment below.
            List<KnxAddressData> tempDataList = new List<KnxAddressData>();

            foreach (KeyValuePair<ushort, KnxAddressData> pair in knxAddressList)
            {
                tempDataList.Add(pair.Value);
            }

            int adressListIndex = 0;
            // Walks every group in the project, not only the new ones, handing out addresses in
            // order and wrapping to the first. With 3 addresses and 5 objects, the objects get A1,
            // A2, A3, A1, A2. An empty address list returns at once, skipping the tree refresh.
            if (assoc)
            {
                foreach (DmxGroupData dmxGroupData in Data.DataConnector.GetInstance().GetDataRoot().DmxDataRoot.DmxGroupDataList)
                {
                    foreach (DmxChannelData dmxChannelData in dmxGroupData.DmxChannelList)
                    {
                        foreach (KnxObjectData knxObjectData in dmxChannelData.KnxObjectDataList)
                        {
                            if (tempDataList.Count <= 0)
                            {
                                return;
                            }
                            else if (tempDataList.Count <= adressListIndex)
                            {
                                adressListIndex = 0;
                            }
                            if (tempDataList[adressListIndex] != null)
                            {
                                knxObjectData.AssociatedKnxAdressList.Add(tempDataList[adressListIndex++]);
                            }
                        }
                    }
                    // Master channel objects continue the same sequence right after the group's
                    // regular channels.
                    if (masterAssoc)
                    {
                        if (dmxGroupData.MasterChannel != null)
                        {
                            foreach (KnxObjectData knxObjectData in dmxGroupData.MasterChannel.KnxObjectDataList)
                            {
                                if (tempDataList.Count <= 0)
                                {
                                    return;
                                }
                                else if (tempDataList.Count <= adressListIndex)
                                {
                                    adressListIndex = 0;
                                }
                                if (tempDataList[adressListIndex] != null)
                                {
                                    knxObjectData.AssociatedKnxAdressList.Add(tempDataList[adressListIndex++]);
                                }
                            }
                        }
                    }
                }
            }
            MainLogic.GetInstance.RefreshDmxTree();
            MainLogic.GetInstance.RefreshKnxTree();
        }

        /// <summary>
        /// For each address name, takes the text between the first startTag and the first endTag,
        /// splits it on seperator and binds the address to the object with each number found.
        /// Example: the name 'Hall [3,4]' with '[', ']' and ',' binds objects 3 and 4. Names
        /// missing the start tag, or whose end tag comes before the start tag ends, are skipped.
        /// </summary>
        public void AssociateGAs(string startTag, string endTag,  string seperator)
        {
            SortedList<ushort, KnxAddressData> knxAddressList = m_DCon.GetAllKnxAdresses();

            foreach (KnxAddressData knxAddress in knxAddressList.Values)
            {
                string[] result;
                
                // Channelnumber extrahieren
                string text = knxAddress.Name;
                if (text == null)
                    continue;
                int startIdx = text.IndexOf(startTag);
                int endLen = text.IndexOf(endTag);
                if (startIdx < 0 || endLen < startIdx + startTag.Length)
                    continue;
                int startLen = startIdx + startTag.Length;
                string address = text.Substring(startLen, endLen - startLen);
                
                result = address.Split(new string[] { seperator }, StringSplitOptions.None);
                // A part that is not a number, or an empty part, is skipped.
                int parsed;
                int[] channel = result.Where(s => int.TryParse(s, out parsed)).Select(int.Parse).ToArray();

                for (int i = 0; i < channel.Length; i++)
                {
                    KnxObjectData knxObjectData = m_DConDmx.FindObjectByNumber(channel[i]);

                    if (knxObjectData != null)
                    {
                        // Skips an address already bound to the object. The first address bound to
                        // an object becomes its transmitting address, and the address takes over
                        // the object's data point type.
                        if (!knxObjectData.AssociatedKnxAdressList.Contains(knxAddress))
                        {
                            knxObjectData.AssociatedKnxAdressList.Add(knxAddress);
                            if (knxObjectData.AssociatedKnxAdressList.Count == 1)
                            {
                                knxObjectData.TransmittingKnxAdress = knxAddress;
                            }
                            knxAddress.Dpt = knxObjectData.Dpt;
                        }
                        ((Data.BaseDataConnector)m_DCon).IsDirty = true;
                    }
                }
            }
            MainLogic.GetInstance.RefreshDmxTree();
            MainLogic.GetInstance.RefreshKnxTree();
        }
    }
}
