/*
 * Drives the dialog that edits a DMX master channel selected in the tree. The constructor
 * registers with MainLogic, takes the general data connector and has the view translate the
 * channel type, dimming behavior and ramp time base enums into m_Texte. InitialData copies the
 * tree item's DmxChannelData into the view, including which KNX objects exist, and works out ramp
 * times through CalculateRamp. Save writes the edited values back through DataConnectorDmx, then
 * adds or removes KNX objects to match the view's checkboxes unless the object count would exceed
 * 1024, and RefreshTree closes the dialog or shows a not-saved notification.
 */
using ZALNOVIO.ALBEZO.Language;

using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Data.General;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Logic.GuiInterfaces;

using System;


namespace WelraTia.Ett.Logic.Presenter
{
    /// <summary>
    /// InitialData must run before Save, because Save works on the m_ChannelData it sets.
    /// </summary>
    public class EditDmxMasterChPresenter
    {

        #region attributes

        /// <summary>
        /// Dialog view; supplies and displays every field edited here.
        /// </summary>
        private IEditDmxMasterChannel m_View;

        private ContextMenuItem m_ContextMenuT;

        private MainLogic m_MainLogic;

        /// <summary>
        /// Channel being edited, taken from the tree item in InitialData; the Save setters all
        /// receive this object.
        /// </summary>
        private DmxChannelData m_ChannelData;

        ETTTranslatedTextCollection m_Texte;

        /// <summary>
        /// General data connector; gives the project's ramp time base and counts the channel's KNX
        /// objects.
        /// </summary>
        DataConnector m_DCon;

        #endregion

        #region constructors

        public EditDmxMasterChPresenter(IEditDmxMasterChannel view)
        {
            this.m_View = view;

            this.m_MainLogic = (MainLogic)MainLogic.GetInstance;
            m_MainLogic.RegisterObject(this);

            m_DCon = DataConnector.GetInstance();

            TranslateCollection();
        }

        #endregion

        #region methods

        /// <summary>
        /// Passes the view's DimUp and DimDown with the project's ramp time base to
        /// EditDmxChannelPresenter.CalculateRampBase and shows the results; it reads the view, so
        /// InitialData calls it only after filling DimUp and DimDown.
        /// </summary>
        public void CalculateRamp()
        {
            WelraTia.Ett.Data.General.RampTimeBase time = this.m_DCon.GetDataRoot().ProjData.RmpTBase;
            m_View.DimmingTimeUp(EditDmxChannelPresenter.CalculateRampBase(m_View.DimUp, time));
            m_View.DimmingTimeDown(EditDmxChannelPresenter.CalculateRampBase(m_View.DimDown, time));
        }

        /// <summary>
        /// We need to translate the warnings only for EnumTexts, because if we
        /// translate the hole collection we can't catch textline 100 of channel enum
        /// </summary>
        private void TranslateCollection()
        {
            // The texts of the three enums are gathered through TranslationHelper and then
            // translated by the view in one call.
            m_Texte = new ETTTranslatedTextCollection();
            m_Texte = TranslationHelper.TranslateEnum(m_Texte, new WelraTia.Ett.Data.Dmx.DmxChannelType());
            m_Texte = TranslationHelper.TranslateEnum(m_Texte, new WelraTia.Ett.Data.Dmx.DmxChDimBehavior());
            m_Texte = TranslationHelper.TranslateEnum(m_Texte, new RampTimeBase());

            m_Texte = m_View.TranslateCollection(m_Texte);
        }

        internal void InitialData(ContextMenuItem contextMenuT)
        {
            this.m_ContextMenuT = contextMenuT;
            // The tree item must carry a DmxChannelData; any other data object makes the cast
            // throw.
            m_ChannelData = (DmxChannelData)m_ContextMenuT.NodePropertyDmx.DataObject;

            //Ramp Time base translation
            string[] rampTimeBases = Enum.GetNames(typeof(RampTimeBase));
            // GetNames only sizes the array; each slot is overwritten with the translation of the
            // value at the same position, since GetNames and GetValues share one order.
            int iCount = 0;
            foreach (var item in Enum.GetValues(typeof(RampTimeBase)))
            {
                rampTimeBases[iCount] = m_Texte.Value(item.ToString());
                iCount++;
            }

            //ChannelDimBehaviors translation
            string[] channelDimBehaviors = System.Enum.GetNames(typeof(WelraTia.Ett.Data.Dmx.DmxChDimBehavior));
            iCount = 0;
            foreach (var item in Enum.GetValues(typeof(WelraTia.Ett.Data.Dmx.DmxChDimBehavior)))
            {
                channelDimBehaviors[iCount] = m_Texte.Value(item.ToString());
                iCount++;
            }

            // The 1-bit and the 1-byte dimming lists get the same translated names.
            m_View.SetDimBehave1Bit(channelDimBehaviors);
            m_View.SetDimBehave1Byte(channelDimBehaviors);

            // The selection is the numeric value of the stored behavior, so it matches only when
            // values equal list positions.
            m_View.SetDmxSelectedDimBehave1Bit((int)m_ChannelData.DimBehavior1Bit);
            m_View.SetDmxSelectedDimBehave1Byte((int)m_ChannelData.DimBehavior1Byte);

            this.m_ContextMenuT = contextMenuT;
            m_ChannelData = (DmxChannelData)m_ContextMenuT.NodePropertyDmx.DataObject;
            m_View.SetName(m_ChannelData.Description);
            m_View.SetSwitchVal0(m_ChannelData.TransValue0);
            m_View.SetSwitchVal1(m_ChannelData.TransValue1);
            m_View.SetMinValue(m_ChannelData.MinLimit);
            m_View.SetMaxValue(m_ChannelData.MaxLimit);
            m_View.DimUp = m_ChannelData.DimUp;
            m_View.DimDown = m_ChannelData.DimDown;
            m_View.InitValue = m_ChannelData.InitValue;

            // Picks the translated name by the numeric value of the project's RampTimeBase, which
            // must therefore be a valid position in rampTimeBases or the indexing throws.
            m_View.RampTimeBase = rampTimeBases[(int)m_DCon.GetDataRoot().ProjData.RmpTBase];

            CalculateRamp();

            // In Slave mode the slave-related controls are disabled; nothing here enables them
            // again.
            if (m_MainLogic.DmxGwMode == DmxGatewayMode.Slave)
            {
                m_View.EnableSlaveObj(false);
            }

            // A checkbox is only set to true here, never cleared, and objects of any other type
            // set nothing. Example: a channel with a Switch and a State object ticks those two
            // boxes.
            foreach (KnxObjectData objectData in m_ChannelData.KnxObjectDataList)
            {
                if (objectData.ObjectType == KnxObjectType.Dimmer)
                {
                    m_View.SetDimmerBool(true);
                }
                else if (objectData.ObjectType == KnxObjectType.Switch)
                {
                    m_View.SetSwitchBool(true);
                }
                else if (objectData.ObjectType == KnxObjectType.State)
                {
                    m_View.SetStatusBool(true);
                }
                else if (objectData.ObjectType == KnxObjectType.Value)
                {
                    m_View.SetValueBool(true);
                }
            }
        }

        public void Save()
        {
            // executed is true from the start and only the object limit below turns it false.
            bool executed = false;

            executed = true;

            DataConnectorDmx dConDmx = DataConnectorDmx.GetInstance();

            // These setters run before the object-count check, so the edited values stay applied
            // even when Save ends with the not-saved notification.
            dConDmx.SetChannelDataDescription(m_ChannelData, m_View.GetName());
            dConDmx.SetChannelDataTransValue0(m_ChannelData, m_View.GetSwitchVal0());
            dConDmx.SetChannelDataTransValue1(m_ChannelData, m_View.GetSwitchVal1());
            dConDmx.SetChannelDataMinLimit(m_ChannelData, m_View.GetMinValue());
            dConDmx.SetChannelDataMaxLimit(m_ChannelData, m_View.GetMaxValue());
            dConDmx.SetChannelDataDimUp(m_ChannelData, m_View.DimUp);
            dConDmx.SetChannelDataInitValue(m_ChannelData, m_View.InitValue);
            dConDmx.SetChannelDataDimDown(m_ChannelData, m_View.DimDown);
            // The view's list index is turned into a dimming behavior by
            // EditDmxChannelPresenter.ChDimBehaveAsEnum.
            dConDmx.SetChDimBehave1Bit(m_ChannelData, EditDmxChannelPresenter.ChDimBehaveAsEnum(m_View.GetDimBehave1Bit()));
            dConDmx.SetChDimBehave1Byte(m_ChannelData, EditDmxChannelPresenter.ChDimBehaveAsEnum(m_View.GetDimBehave1Byte()));


            KnxObjectData dimmerObject = null;
            KnxObjectData switchObject = null;
            KnxObjectData statusObject = null;
            KnxObjectData valueObject = null;

            // Finds the channel's existing object of each type; with duplicates the last one in
            // the list is kept.
            foreach (KnxObjectData data in m_ChannelData.KnxObjectDataList)
            {
                if (data.ObjectType == KnxObjectType.Switch)
                {
                    switchObject = data;
                }
                else if (data.ObjectType == KnxObjectType.Dimmer)
                {
                    dimmerObject = data;
                }
                else if (data.ObjectType == KnxObjectType.Value)
                {
                    valueObject = data;
                }
                else if (data.ObjectType == KnxObjectType.State)
                {
                    statusObject = data;
                }
            }

            int iCountObj = 0;
            // The count starts from the connector's figure for this channel and grows by one per
            // ticked box. Example: 1022 plus two ticked boxes gives 1024 and passes; three ticked
            // boxes give 1025 and skip all adds and removals.
            iCountObj = m_DCon.CountKNXObjects(m_ChannelData);

            if (m_View.GetSwitchBool() == true)
            {
                iCountObj++;
            }
            if (m_View.GetDimmerBool() == true)
            {
                iCountObj++;
            }
            if (m_View.GetValueBool() == true)
            {
                iCountObj++;
            }
            if (m_View.GetStatusBool() == true)
            {
                iCountObj++;
            }
            if (iCountObj <= 1024)
            {
                // Each of the four blocks adds an object when its box is ticked and none exists,
                // removes the existing one when its box is cleared, and otherwise leaves it alone.
                if (switchObject == null && m_View.GetSwitchBool() == true)
                {
                    // Switch objects use Dpt.Schalter with 1 as the second argument, dimmer
                    // objects Dpt.Dimmer with 4, value and state objects Dpt.Wert with 8.
                    dConDmx.AddObjectDataToChannel(Dpt.Schalter, 1, KnxObjectType.Switch, m_ChannelData);
                }
                else if (switchObject != null && m_View.GetSwitchBool() == false)
                {
                    dConDmx.RemoveKnxObjectFromChannel(m_ChannelData, switchObject);
                }

                if (dimmerObject == null && m_View.GetDimmerBool() == true)
                {
                    dConDmx.AddObjectDataToChannel(Dpt.Dimmer, 4, KnxObjectType.Dimmer, m_ChannelData);
                }
                else if (dimmerObject != null && m_View.GetDimmerBool() == false)
                {
                    dConDmx.RemoveKnxObjectFromChannel(m_ChannelData, dimmerObject);
                }

                if (valueObject == null && m_View.GetValueBool() == true)
                {
                    dConDmx.AddObjectDataToChannel(Dpt.Wert, 8, KnxObjectType.Value, m_ChannelData);
                }
                else if (valueObject != null && m_View.GetValueBool() == false)
                {
                    dConDmx.RemoveKnxObjectFromChannel(m_ChannelData, valueObject);
                }

                if (statusObject == null && m_View.GetStatusBool() == true)
                {
                    // State objects are built with the same Dpt and argument as value objects and
                    // differ only in object type.
                    dConDmx.AddObjectDataToChannel(Dpt.Wert, 8, KnxObjectType.State, m_ChannelData);
                }
                else if (statusObject != null && m_View.GetStatusBool() == false)
                {
                    dConDmx.RemoveKnxObjectFromChannel(m_ChannelData, statusObject);
                }
            }
            else
            {
                // Over the limit nothing is added or removed, and the dialog stays open with the
                // not-saved notification.
                executed = false;
            }
            RefreshTree(executed);
        }


        /// <summary>
        /// Refreshes the Tree and Closes the Window
        /// </summary>
        /// <param name="executed"></param>
        protected internal void RefreshTree(bool executed)
        {
            // Closes the dialog before rebuilding the DMX tree; on failure it shows the translated
            // not-saved text instead.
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
        #endregion
    }
}
