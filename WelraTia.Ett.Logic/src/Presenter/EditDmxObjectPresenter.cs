/*
 * Drives the dialog that shows a KNX object from the DMX tree and edits its six flags. InitialData
 * must run before Confirm: it takes the KnxObjectData from the tree item, has the view translate
 * the Dpt names plus the object's priority, and fills the view. Confirm writes each flag from the
 * view back through DataConnector and then closes the dialog and refreshes the DMX tree.
 */
using ZALNOVIO.ALBEZO.Language;

using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Logic.GuiInterfaces;

using System;

namespace WelraTia.Ett.Logic.Presenter
{
    /// <summary>
    /// Manages Coordination for GUI IEditDmxObject 
    /// </summary>
    public class EditDmxObjectPresenter
    {
        #region attributes

        private IEditDmxObject m_View;

        /// <summary>handles events form the TreeGUI</summary>
        private MainLogic m_MainLogic;

        /// <summary>manages information about right clicked Node</summary>
        private ContextMenuItem m_ContextMenuT;

        private WelraTia.Ett.Data.Knx.KnxObjectData m_ObjectData;

        private DataConnector m_DataConnector;

        private ETTTranslatedTextCollection m_Texte;

        #endregion


        #region constructors

        /// <summary>
        /// Translation is not started here because TranslateCollection reads m_ObjectData, which
        /// only InitialData sets.
        /// </summary>
        public EditDmxObjectPresenter(IEditDmxObject view)
        {
            this.m_View = view;

            this.m_MainLogic = (MainLogic)MainLogic.GetInstance;
            this.m_DataConnector = WelraTia.Ett.Data.DataConnector.GetInstance();
            m_MainLogic.RegisterObject(this);
        }

        #endregion


        #region methods

        /// <summary>
        /// Translation of Donwnloadtypes, that are not singelton enums
        /// </summary>
        private void TranslateCollection()
        {
            m_Texte = new ETTTranslatedTextCollection();
            Dpt texType = new Dpt();
            foreach (var item in Enum.GetValues(texType.GetType()))
            {
                m_Texte.Add(item.ToString());
            }
            // The object's own priority text is added as a key so InitialData can show it
            // translated.
            m_Texte.Add(m_ObjectData.Priority);

            m_Texte = m_View.TranslateCollection(m_Texte);
        }

        internal void InitialData(ContextMenuItem contextMenuT)
        {
            this.m_ContextMenuT = contextMenuT;
            // The tree item must hold a KnxObjectData, or the cast throws.
            m_ObjectData = (KnxObjectData)m_ContextMenuT.NodePropertyDmx.DataObject;
            
            // Must follow the assignment above, since TranslateCollection reads
            // m_ObjectData.Priority.
            TranslateCollection();  

            m_View.SetComunicationFlag(m_ObjectData.FlagCommunication);
            m_View.SetReadFlag(m_ObjectData.FlagRead);
            m_View.SetReadOnInitFlag(m_ObjectData.FlagReadOnInit);
            m_View.SetTransmitFlag(m_ObjectData.FlagTransmit);
            m_View.SetUpdateFlag(m_ObjectData.FlagUpdate);
            m_View.SetWriteFlag(m_ObjectData.FlagWrite);

            m_View.SetLenth(m_ObjectData.Length.ToString());
            // The name of the object's Dpt value is looked up in the translated collection.
            m_View.SetDatatype(m_Texte.Value(m_ObjectData.Dpt.ToString()));
            m_View.SetPriority(m_Texte.Value(m_ObjectData.Priority));
            m_View.ObjectNumber = m_ObjectData.ObjectNumber.ToString();           
        }

        public void Confirm()
        {
            // Length, data type, priority and object number are only displayed; the six flags are
            // the only values written back.
            m_DataConnector.SetKnxObjCom(m_ObjectData, m_View.GetComunicationFlag());
            m_DataConnector.SetKnxObjRead(m_ObjectData, m_View.GetReadFlag());
            m_DataConnector.SetKnxObjReadOnInit(m_ObjectData, m_View.GetReadOnInitFlag());
            m_DataConnector.SetKnxObjTransm(m_ObjectData, m_View.GetTransmitFlag());
            m_DataConnector.SetKnxObjUpdate(m_ObjectData, m_View.GetUpdateFlag());
            m_DataConnector.SetKnxObjWrite(m_ObjectData, m_View.GetWriteFlag());

            // Always passes true, so Confirm closes the dialog and refreshes the tree; the
            // notification branch of RefreshTree is never reached from here.
            RefreshTree(true);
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

        #endregion
    }
}
