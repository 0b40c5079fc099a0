/*
 * Drives the dialog that adds a new DMX group to the DMX root. The constructor registers with
 * MainLogic, takes the DMX and general data connectors and has the view translate every
 * DmxGroupTyp name into m_Texte. InitialData builds the type list, whose content depends on the
 * gateway mode and on the project's limit list, and proposes a start channel. Save maps the
 * selected list index to a group type, or to creating four limits, builds and translates the
 * group, adds it to the root and passes the outcome to RefreshTree.
 */
using ZALNOVIO.ALBEZO.Language;

using WelraTia.Ett.Common;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Logic.GuiInterfaces;

using System;
using System.Collections.Generic;


namespace WelraTia.Ett.Logic.Presenter
{
    /// <summary>
    /// Calls must come in the order constructor, InitialData, Save, because InitialData reads
    /// m_Texte and Save reads the selection from the list InitialData handed to the view.
    /// </summary>
    public class AddDmxGroupPresenter
    {

        #region attributes

        /// <summary>manages information about the GUI</summary>
        private IAddDmxGroup m_View;

        /// <summary>holds information about selected Tree element</summary>
        private ContextMenuItem m_ContextMenuT;

        /// <summary>
        /// MainLogic singleton; supplies the gateway mode that decides the list contents and the
        /// index table, and rebuilds the DMX tree.
        /// </summary>
        private MainLogic m_MainLogic;

        private DataConnectorDmx m_DConDmx;

        /// <summary>
        /// General data connector, used here only to read the project's limit list.
        /// </summary>
        private DataConnector m_DCon;

        /// <summary> supports translation in the GUI for receivers</summary>
        private ETTTranslatedTextCollection m_Texte;

        /// <summary>contains available types</summary>
        private List<string> m_Typ;

        #endregion


        #region constructors

        public AddDmxGroupPresenter(IAddDmxGroup view)
        {
            this.m_View = view;
            // Created once; FillTypeList only appends to it, so a second InitialData call would
            // list every entry twice.
            m_Typ = new List<string>();
            this.m_MainLogic = (MainLogic)MainLogic.GetInstance;
            m_MainLogic.RegisterObject(this);

            m_DConDmx = DataConnectorDmx.GetInstance();
            m_DCon = DataConnector.GetInstance();
            
            TranslateCollection();
        }

        #endregion


        #region methods

        /// <summary>
        /// Translation of Donwnloadtypes, that are not singelton enums
        /// </summary>
        private void TranslateCollection()
        {
            m_Texte = new ZALNOVIO.ALBEZO.Language.ETTTranslatedTextCollection();
            DmxGroupTyp txType = new DmxGroupTyp();
            foreach (var item in System.Enum.GetValues(txType.GetType()))
            {
                m_Texte.Add(item.ToString());
            }
          
            m_Texte = m_View.TranslateCollection(m_Texte);
        }

        internal void InitialData(ContextMenuItem contextMenuT)
        {
            this.m_ContextMenuT = contextMenuT;

            FillTypeList();
            m_View.BuildListBox(m_Typ.ToArray());

            // Fetches the DMX connector again through the same GetInstance call the constructor
            // made.
            m_DConDmx = WelraTia.Ett.Data.DataConnectorDmx.GetInstance();
            // -1 from the connector means no free position was found, and the view then gets 1;
            // any other value is cast to ushort. Example: 17 is shown as 17.
            int iFirstFreeChannel = m_DConDmx.GetFirstFreeDmxGroup();

            if (iFirstFreeChannel != -1)
            {
                m_View.SetStartChannel((ushort)iFirstFreeChannel);
            }
            else
            {
                m_View.SetStartChannel(1);
            }
        }

        public void Save()
        {
            bool executed = false;
            string selElementListBox = m_View.GetSelListBoxElement();
            bool master = false;
            int iSelection = m_View.GetSelListBoxElementIndex();
            ushort startChannel = m_View.GetStartChannel();

            DmxGroupData groupData = null;

            // Only Master mode sets master; Slave and any other mode build groups with master
            // false and use the shorter index table.
            if (m_MainLogic.DmxGwMode == DmxGatewayMode.Master)
            {
                master = true;
            }

            // BuildGroupData either sets groupData or, for the limits entry, sets executed to true
            // and leaves groupData null.
            BuildGroupData(ref executed, master, iSelection, startChannel, ref groupData);

            // Null means the limits entry, where executed is already true, or an index with no
            // case, where it stays false.
            if (groupData != null)
            {
                TranslateExpressions(groupData);
                // The connector's result replaces executed, so a rejected group leads to the
                // not-saved notification.
                executed = m_DConDmx.DmxRootAddGroup(groupData);
            }

            RefreshTree(executed);
        }

        /// <summary>
        /// Index table: in Master mode 0 to 4 pick Switch, Dimming, Value, RGB and RGBW and 5
        /// creates four limits; in the other modes 0 to 3 pick Switch to RGB and 4 creates the
        /// limits.
        /// </summary>
        private void BuildGroupData(ref bool executed, bool master, int iSelection, ushort startChannel, ref DmxGroupData groupData)
        {
            if (master == true)
            {

                switch (iSelection)
                {
                    case 0:
                        groupData = m_DConDmx.BuildGroup(DmxGroupTyp.Switch, startChannel, master);
                        break;
                    case 1:
                        groupData = m_DConDmx.BuildGroup(DmxGroupTyp.Dimming, startChannel, master);
                        break;
                    case 2:
                        groupData = m_DConDmx.BuildGroup(DmxGroupTyp.Value, startChannel, master);
                        break;
                    case 3:
                        groupData = m_DConDmx.BuildGroup(DmxGroupTyp.RGB, startChannel, master);
                        break;
                    case 4:
                        groupData = m_DConDmx.BuildGroup(DmxGroupTyp.RGBW, startChannel, master);
                        break;
                    case 5:
                        // Creates limits through the connector instead of a group; executed true
                        // lets Save close the dialog while groupData stays null.
                        m_DConDmx.InitLimits(4);
                        executed = true;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (iSelection)
                {
                    case 0:
                        groupData = m_DConDmx.BuildGroup(DmxGroupTyp.Switch, startChannel, master);
                        break;
                    case 1:
                        groupData = m_DConDmx.BuildGroup(DmxGroupTyp.Dimming, startChannel, master);
                        break;
                    case 2:
                        groupData = m_DConDmx.BuildGroup(DmxGroupTyp.Value, startChannel, master);
                        break;
                    case 3:
                        groupData = m_DConDmx.BuildGroup(DmxGroupTyp.RGB, startChannel, master);
                        break;
                    case 4:
                        // RGBW is filtered out of the Slave list, so the index after RGB leads to
                        // this limits path.
                        m_DConDmx.InitLimits(4);
                        executed = true;
                        break;
                    default:
                        break;
                }
            }
                
        }

        /// <summary>
        /// Adds the translated name of each DmxGroupTyp value in enum order, skipping RGBW only in
        /// Slave mode.
        /// </summary>
        private void FillTypeList()
        {
            foreach (DmxGroupTyp typ in Enum.GetValues(typeof(DmxGroupTyp)))
            {
                if (!(m_MainLogic.DmxGwMode == DmxGatewayMode.Slave && typ == DmxGroupTyp.RGBW)) //Dmxgate 4
                {
                    m_Typ.Add(m_Texte.Value(typ.ToString()));
                }
            }
            // Dmxgate 4 Limits, user can add limits only one time
            if (m_MainLogic.DmxGwMode == DmxGatewayMode.Slave && m_DCon.GetDataRoot().LimitListe.Count == 0)
            {
                // The four-limits entry appears only in Slave mode and only while the project has
                // no limits yet, so limits can be added once.
                m_Typ.Add(m_Texte.Value(NotifyHelper.Translate("FOUR_LIMITS")));
            }
        }

        /// <summary>
        /// Set the names of the group to the available infos set in this
        /// presenter
        /// </summary>
        /// <param name="groupData"></param>
        private void TranslateExpressions(DmxGroupData groupData)
        {
            // Each text is passed through NotifyHelper.Translate and then looked up in m_Texte:
            // the group's own description, the key "master" for a master channel and each
            // channel's type name for the others.
            groupData.Description = m_Texte.Value(NotifyHelper.Translate(groupData.Description));
            if (groupData.MasterChannel != null)
            {
                groupData.MasterChannel.Description = this.m_Texte.Value(NotifyHelper.Translate("master"));
            }
            // The null and empty checks let a group without channels pass unchanged.
            if (groupData.DmxChannelList != null && groupData.DmxChannelList.Count > 0)
            {
                foreach (DmxChannelData channel in groupData.DmxChannelList)
                {
                    channel.Description = this.m_Texte.Value(NotifyHelper.Translate(channel.ChannelType.ToString()));
                }
            }
        }

        /// <summary>
        /// Refreshes the Tree and Closes the Window
        /// </summary>
        /// <param name="executed"></param>
        protected internal void RefreshTree(bool executed)
        {
            if (executed)
            {
                m_View.CloseWindow();
                m_MainLogic.RefreshDmxTree();
            }
            else
            {
                m_View.showNotification(NotifyHelper.Translate("NOT_SAVED_NOTIFICATION"));
            }
        }

        /// <summary>
        /// converts a groupsname into a number
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private ushort GetGroupSizeByName(string input)
        {
            // The name is compared with the Constants.Default texts: 3 for switch, dimming, value
            // and RGB, 4 for RGBW, 0 for any other name. Example: the RGBW text gives 4. A null
            // input throws on Equals.
            Constants constants = Constants.Default;
            ushort size = 0;

            if (input.Equals(Constants.Default.SWITCH))
            {
                size = 3;
            }
            else if (input.Equals(Constants.Default.DIMMING))
            {
                size = 3;
            }
            else if (input.Equals(Constants.Default.VALUE_TYPE))
            {
                size = 3;
            }
            else if (input.Equals(Constants.Default.RGB))
            {
                size = 3;
            }
            else if (input.Equals(Constants.Default.RGBW))
            {
                size = 4;
            }
            return size;
        }
        #endregion
    }
}
