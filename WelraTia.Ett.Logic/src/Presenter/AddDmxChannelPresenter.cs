/*
 * Drives the dialog that adds one DMX channel to the group selected in the DMX tree. The
 * constructor stores the view, registers with the MainLogic singleton, takes the DMX data
 * connector and has the view translate the notification texts and the DmxChannelType names into
 * m_Texte. InitialData must run before Save: it stores the clicked tree item, whose DataObject is
 * read as a DmxGroupData, and offers the translated channel types to the view. Save turns the
 * chosen list index into a channel type, builds the channel through DataConnectorDmx and passes
 * the outcome to RefreshTree, which closes the dialog or shows a not-saved notification.
 */
using ZALNOVIO.ALBEZO.Language;

using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Logic.GuiInterfaces;

using System;


namespace WelraTia.Ett.Logic.Presenter
{
    /// <summary>
    /// Controls behavior of AddDmxChannelForm,
    /// defines what should happen if the cancel or ok button is cliked
    /// </summary>
    public class AddDmxChannelPresenter
    {


        #region Variables

        /// <summary>manages information about the GUI</summary>
        private IAddDmxChannel m_View;

        /// <summary>handles events form the TreeGUI</summary>
        private MainLogic m_MainLogic;

        /// <summary>holds information about selected Tree element</summary>
        private ContextMenuItem m_ContextMenuT;

        /// <summary>
        /// DMX data connector singleton that builds the new channel and adds it to the group in
        /// Save.
        /// </summary>
        private DataConnectorDmx m_DConDmx;

        /// <summary> supports translation in the GUI for receivers</summary>
        private ETTTranslatedTextCollection m_Texte;


        #endregion


        #region constructors

        /// <summary>
        /// The view must be stored first because both translation steps call it;
        /// TranslateCollection fills m_Texte, which InitialData reads to label the channel list.
        /// </summary>
        public AddDmxChannelPresenter(IAddDmxChannel dmxChannel)
        {
            this.m_View = dmxChannel;

            this.m_MainLogic = (MainLogic)MainLogic.GetInstance;
            m_MainLogic.RegisterObject(this);

            m_DConDmx = DataConnectorDmx.GetInstance();

            TranslateOtherText();
            TranslateCollection();
        } 

        #endregion


        #region methods

        /// <summary>
        /// Translation of Donwnloadtypes, that are not singelton enums
        /// </summary>
        private void TranslateCollection()
        {
            // A fresh collection gets the name of every DmxChannelType value as a key and is then
            // replaced by the translated collection the view returns.
            m_Texte = new ZALNOVIO.ALBEZO.Language.ETTTranslatedTextCollection();
            // The instance serves only to reach the enum type through GetType.
            DmxChannelType txType = new DmxChannelType();
            foreach (var item in System.Enum.GetValues(txType.GetType()))
            {
                m_Texte.Add(item.ToString());
            }

            m_Texte = m_View.TranslateCollection(m_Texte);
        }

        /// <summary>
        /// Sends two batches of text keys to the view, the first under the NotificationRegion and
        /// NotificationText keys, the second under PrinterRegion and PrinterText; the view does the
        /// translating and this presenter keeps nothing from it.
        /// </summary>
        internal void TranslateOtherText()
        {
            ZALNOVIO.ALBEZO.Language.ETTTranslatedTextCollection fehlerMeldungsCollection;
            ZALNOVIO.ALBEZO.Language.ETTTranslatedTextCollection tempCollection;
            fehlerMeldungsCollection = new ZALNOVIO.ALBEZO.Language.ETTTranslatedTextCollection();
            fehlerMeldungsCollection.Add("NOT_SAVED_NOTIFICATION");
            fehlerMeldungsCollection.Add("INIT_PROBLEM");
            fehlerMeldungsCollection.Add("PLEASE_SELECT");
            m_View.TranslateNotifications(fehlerMeldungsCollection, "NotificationRegion", "NotificationText");

            tempCollection = new ZALNOVIO.ALBEZO.Language.ETTTranslatedTextCollection();
            tempCollection.Add("Page");
            tempCollection.Add("PrinterRegion");
            tempCollection.Add("PrinterText");

            tempCollection.Add("START_CHANNEL");
            tempCollection.Add("CHANNEL_QUANTITY");
            tempCollection.Add("DMX_GROUPS");
            tempCollection.Add("DIMMING");
            tempCollection.Add("DOWN");
            tempCollection.Add("UP");
            tempCollection.Add("SCHALTEN");
            tempCollection.Add("WERT_0");
            tempCollection.Add("WERT_1");
            tempCollection.Add("VALUE");
            tempCollection.Add("MIN");
            tempCollection.Add("MAX");
            tempCollection.Add("INITIAL_VALUE");
            tempCollection.Add("TRANSMITTING_ADDRESS");
            tempCollection.Add("PRIORITY");
            tempCollection.Add("LENGTH");
            tempCollection.Add("DATA_TYPE");
            tempCollection.Add("DMX_GROUP");
            tempCollection.Add("MASTER_CHANNEL");
            tempCollection.Add("DMX_CHANNEL");
            tempCollection.Add("PROJECT_SETTINGS");
            tempCollection.Add("GATEWAY_MODE");
            tempCollection.Add("PHYS_ADDRESS");
            tempCollection.Add("IP_ADDRESS");
            tempCollection.Add("FLAGS");
            tempCollection.Add("KNX_OBJECTS");
            tempCollection.Add("KNX_GR_ADDR");
            tempCollection.Add("DMX_GATE_4");
            m_View.TranslateNotifications(tempCollection, "PrinterRegion", "PrinterText");
        }

        /// <summary>
        /// Must run after the constructor, since it reads m_Texte, and before Save, since Save
        /// reads the tree item stored here.
        /// </summary>
        internal void InitialData(ContextMenuItem contextMenuT)
        {
            this.m_ContextMenuT = contextMenuT;

            // GetNames only sizes the array; every slot is overwritten below with a translated
            // text, and because GetNames and GetValues both order by underlying value, slot i gets
            // the text of the i-th value.
            string[] channels = System.Enum.GetNames(typeof(WelraTia.Ett.Data.Dmx.DmxChannelType));

            // Translation of enums is similar to transalation of one string, a 
            // counter is needed
            int iCount = 0;

            // The translation process happens here
            foreach (var item in System.Enum.GetValues(typeof(WelraTia.Ett.Data.Dmx.DmxChannelType)))
            {
                channels[iCount] = m_Texte.Value(item.ToString());
                iCount++;
            }
            // Extern (only the project compiler) is not chosen in the dialog: the list ends with Master as before
            System.Array.Resize(ref channels, (int)WelraTia.Ett.Data.Dmx.DmxChannelType.Extern);

            // Dmxgate3 limits do not have masterchannels
            if ((((DmxGroupData)m_ContextMenuT.NodePropertyDmx.DataObject).MasterChannel != null && m_MainLogic.DmxGwMode == DmxGatewayMode.Master)
                ||
               (m_MainLogic.DmxGwMode == DmxGatewayMode.Slave)) //dmxgate 4 limits
            {
                // Reached when the gateway runs as Master and the group already has a master
                // channel, or whenever it runs as Slave; the copy keeps all but the last entry.
                // Example: with names for Red through Master in that order, Master is the entry
                // dropped, so ChannelTypeFromIndex never receives index 5.
                string[] channelsWithoutMaster = new string[channels.Length - 1];

                for (int i = 0; i < channels.Length - 1; i++)
                {
                    channelsWithoutMaster[i] = channels[i];
                }

                m_View.SetDmxChannel(channelsWithoutMaster);
            }
            else
            {
                // Otherwise the whole list left after the resize is offered, last entry included.
                m_View.SetDmxChannel(channels);
            }
        }

        public void OnValueChanged()
        {
            
        }

        public void Save()
        {
            // The tree item stored by InitialData must be a group node; any other data object
            // makes this cast throw.
            DmxGroupData groupData = (DmxGroupData)m_ContextMenuT.NodePropertyDmx.DataObject;

            // Red is the fallback that ChannelTypeFromIndex keeps for an index outside 0 to 5.
            // Example: index 4 becomes Direct, index -1 stays Red.
            DmxChannelType channelType = DmxChannelType.Red;
            ChannelTypeFromIndex(ref channelType);
           
            // Stays false when no entry is selected, so RefreshTree then shows the not-saved
            // notification instead of closing the dialog.
            bool executed = false;

            // Again the user has to choose the channel type
            if (m_View.GetDmxChannelIndex() > -1)
            {
                DmxChannelData channelData;

                // For master channels a channel is created and added to the master
                if (channelType == DmxChannelType.Master)
                {
                    // A master channel is built without the typed name and attached through the
                    // group's master slot, not through its channel list.
                    channelData = this.m_DConDmx.BuildDmxMasterChannel();
                    executed = m_DConDmx.DmxGroupDataAddMaster(groupData, channelData);
                }
                else //In any other case the channel is just created
                {
                    // Every other type gets the name from the view and the chosen type and is
                    // appended to the group's channel list; executed takes the connector's result.
                    channelData = this.m_DConDmx.BuildChannelData(groupData, m_View.GetName(), channelType);
                    executed = m_DConDmx.DmxGroupDataAddChannelList(groupData, channelData);
                }
            }
            // Reloads the Tree
            RefreshTree(executed);
        }

        /// <summary>
        /// Translates index of the combobox selection in the corresponding Enum
        /// </summary>
        private void ChannelTypeFromIndex(ref DmxChannelType channelType)
        {
            // Maps the combobox index to a channel type in the fixed order Red, Green, Blue,
            // White, Direct, Master; any other index leaves the caller's value unchanged.
            switch (m_View.GetDmxChannelIndex())
            {
                case 0:
                    channelType = DmxChannelType.Red;
                    break;
                case 1:
                    channelType = DmxChannelType.Green;
                    break;
                case 2:
                    channelType = DmxChannelType.Blue;
                    break;
                case 3:
                    channelType = DmxChannelType.White;
                    break;
                case 4:
                    channelType = DmxChannelType.Direct;
                    break;
                case 5:
                    channelType = DmxChannelType.Master;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Refreshes the Tree and Closes the Window
        /// </summary>
        /// <param name="executed"></param>
        protected internal void RefreshTree(bool executed)
        {
            // On success the dialog closes before the DMX tree is rebuilt; on failure the dialog
            // stays open.
            if (executed)
            {
                m_View.CloseWindow();
                m_MainLogic.RefreshDmxTree();
            }
            else
            {
                // Uses the same key that TranslateOtherText handed to the view among the
                // notification texts.
                m_View.showNotification(NotifyHelper.Translate("NOT_SAVED_NOTIFICATION"));
            }
        }

        /// <summary>
        /// Same index-to-type table as ChannelTypeFromIndex, but returns the result instead of
        /// writing a ref argument; indexes outside 0 to 5 give Red.
        /// </summary>
        private WelraTia.Ett.Data.Dmx.DmxChannelType ChannelTypeAsEnum(int index)
        {
            WelraTia.Ett.Data.Dmx.DmxChannelType channelType = WelraTia.Ett.Data.Dmx.DmxChannelType.Red;
            switch (index)
            {
                case 0:
                    channelType = DmxChannelType.Red;
                    break;
                case 1:
                    channelType = DmxChannelType.Green;
                    break;
                case 2:
                    channelType = DmxChannelType.Blue;
                    break;
                case 3:
                    channelType = DmxChannelType.White;
                    break;
                case 4:
                    channelType = DmxChannelType.Direct;
                    break;
                case 5:
                    channelType = DmxChannelType.Master;
                    break;
                default:
                    break;
            }
            return channelType;
        }
        #endregion
    }
}
