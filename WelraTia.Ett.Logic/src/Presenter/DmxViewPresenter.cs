using System;
using System.Collections.Generic;
using System.Linq;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Data.General;
using WelraTia.Ett.Common;
using WelraTia.Ett.Logic.GuiInterfaces;
using ZALNOVIO.ALBEZO.Language;

namespace WelraTia.Ett.Logic.Presenter
{
    /// <summary>
    /// Presenter for the DMX tree. It turns the model into nodes, routes context menu and
    /// double-click actions to MainLogic, validates and performs drag and drop, and notifies
    /// observers when the selection changes.
    /// </summary>
    public class DmxViewPresenter
    {
        DataConnector m_DataConnector;
        DataConnectorDmx m_DataConnectorDmx;
        DmxDataConverter m_DmxDataConverter;
        IDmxView m_View;
        ContextMenuItem m_ContextMenuT;
        DmxData dmxData = new DmxData();
        MainLogic m_MainLogic;
        GroupAddressMode m_Gam;


        // Observer
        List<IDmxObserver> m_Observers = new List<IDmxObserver>();


        public GroupAddressMode Gam
        {
            get { return m_Gam; }
            // The mode is pushed to the view as well, so the view formats addresses the same way
            // as the converter used in RefreshTree.
            set
            {
                m_Gam = value;
                m_View.Gam = value;
            }
        }


        public DmxGatewayMode GatewayMode
        {
            set 
            { 
                // Any mode other than Master puts the view into non-master state.
                if(value == DmxGatewayMode.Master)
                {
                    m_View.SetMaster(true);
                }
                else
                {
                    m_View.SetMaster(false);
                }
            }
        }
        /// <summary>
        /// The selected item can be accessed externally
        /// </summary>
        object m_SelectedItem;
        public object SelectedItem
        {
             get { return m_SelectedItem; }
        }

        /// <summary>
        /// Constructor DmxViewPresenter
        /// </summary>
        /// <param name="dmxView"></param>
        public DmxViewPresenter(IDmxView dmxView)
        {
            m_View = dmxView;
            m_DataConnector = DataConnector.GetInstance();
            m_DataConnectorDmx = DataConnectorDmx.GetInstance();
            m_DmxDataConverter = new DmxDataConverter();
            m_MainLogic = (MainLogic)MainLogic.GetInstance;
            //Observer binding
            m_MainLogic.RegisterObject(this);
        }

       /// <summary>
        /// Loads the data from the model and displays them
        /// in the UI of the DMXVIiew in the correct format.
       /// </summary>
        public void DataFromModel()
        {
            //Convert the NodePropertyDmx in NodePropertyDmx in order to display it with the generic TreeView.
            //In the NodePropertyDmx, only the first Children (DmxGroups) are converted (not the grandchildren(Channels))
            NodePropertyDmx rootPropery = m_DmxDataConverter.NpFromDmxData(m_DataConnector.GetDataRoot(), Gam);

            //Pass the rootnode at the UI for being displayed.
            m_View.ShowData(rootPropery);
        }

        /// <summary>
        /// A sub-group removed on the other side: its links to KNX objects, limits and mail
        /// events are removed and the tree is shown again.
        /// </summary>
        internal void DeleteAllSubGrRefs(KnxAddressData deleteObj)
        {
            m_DataConnector.RemoveAllAssociatedAddresses(deleteObj);
            DataFromModel();
        }

        /// <summary>
        /// Actions performed in the case an item in the context menu is selected
        /// </summary>
        public void ContextMenuAction()
        {            
            //Get the menu item whose action is to execute.
            //For all possible actions, see ContextMenuItem.CmDmxType enumeration.
            m_ContextMenuT = m_View.GetSelectedContextMenuItem();

            // Deleting limits asks for confirmation here first. Execution still falls through to
            // ShowModalWindow and MainLogic with the same item.
            if (m_ContextMenuT.DmxTyp == ContextMenuItem.CmDmxTyp.CmDmxDeleteLimits)
            {
                DeleteLimits();
            }
            else if (Gam == GroupAddressMode.FreeLayer && m_ContextMenuT.DmxTyp == ContextMenuItem.CmDmxTyp.CmDmxSubGroupEdit)
            {
                m_ContextMenuT.DmxTyp = ContextMenuItem.CmDmxTyp.CmDmxSubRangeEdit;
            }
            //Open a modal window (specific for each action)
            m_View.ShowModalWindow(m_ContextMenuT);

            /**MainLogic has some document-wide knowledge and often forwards instructions
             * to other presenters. Here functionality is found, that was previously resided in the DmxView.
             */
            m_MainLogic.DmxContextMenuAction(m_ContextMenuT);
        }



        //! Action in the case a menu item Limit is deleted.
        private void DeleteLimits()
        {
            //Generate Notification String
            string displayText = NotifyHelper.Translate("DELETE_ALL_LIMITS");
            string caption = NotifyHelper.Translate("DELETE_ALL_LIMITS_CAPTION");
            //Generate NotificationWithYesNo
            if (m_View.ShowYesNoNotification(displayText, caption))
            {
                // The tree is refreshed only when the user confirms; on "No" the model stays
                // unchanged.
                m_DataConnector.RemoveLimits();
                RefreshTree();
            }

        }

        /// <summary>
        /// An action in case of double-clicking on a KNX object.
        /// m_View.GetDoubleClickInfo() returns information about
        /// the item that was double-clicked. m_MainLogic
        /// executes further actions, depending on the type of the item.
        /// </summary>
        public void DoubleClick()
        {
            //m_ContextMeunT as object returns the double clicked Object and connection data in case Knx group
            //the information come from two different sources. They are brought toghther in this method
            m_ContextMenuT = m_View.GetDoubleClickInfo();
            //Open a modal window (specific for each action)
            m_View.ShowModalWindow(m_ContextMenuT);
            /**MainLogic has some document-wide knowledge and often forwards instructions
             * to other presenters. Here functionality is found, that was previously resided in the DmxView.
             */
            m_MainLogic.DmxContextMenuAction(m_ContextMenuT);
        }

        /// <summary>
        /// When an item in the lists is selected, the selcted item is stored and the observers are notified.
        /// </summary>
        public void AfterSelected()
        {
            m_SelectedItem = m_View.GetSelectedItem();
            // The selection is stored before notifying, because observers read it back through
            // SelectedItem.
            NotifyObservers();
        }

        /// <summary>
        /// Executes set transmitting on KnxObject context menu, a visitor is needed because of interchanging of information between Knx
        /// tree and Dmx tree.
        /// </summary>
        /// <param name="contextMenuT"></param>
        public void SetTransmitting(ContextMenuItem contextMenuT)
        {
            // Expects a KNX address node whose parent node holds a KnxObjectData; other node
            // shapes make these casts throw.
            KnxObjectData parent = (KnxObjectData)contextMenuT.NodePropertyDmx.ParentNode.DataObject;
            KnxAddressData adrData = (KnxAddressData)contextMenuT.NodePropertyDmx.DataObject;

            m_DataConnector.SetKnxObjDataTransmAddressData(parent, adrData);
            RefreshTree();
        }


        internal void RefreshTree()
        {
            // The tree is rebuilt from the model on every refresh, so translated texts and the
            // physical address in the header appear as well.
            NodePropertyDmx rootPropery = m_DmxDataConverter.NpFromDmxData(m_DataConnector.GetDataRoot(), Gam);

            DataRoot dataRoot = m_DataConnector.GetDataRoot();
            m_View.SetPhysicalAddress(AddressCalc.PhysicalAddressAsString(dataRoot.ProjData.PhysicalAddress));

            m_View.RefreshDataInvoke(rootPropery);
        }

        internal void Translate()
        {
            //Here just the GUI, needs to be translated (not the TreeView).
            m_View.Translate();
            
            //Here translate items, fetches new strings like DmxGroupNames and NodeDescriptions of DmxChanels
            ETTTranslatedTextCollection m_TextCol = m_View.Translate(m_DmxDataConverter.GetTextCollection());
            // The translated collection replaces the converter's texts before RefreshTree rebuilds
            // the nodes with them.
            m_DmxDataConverter.SetTextCollection(m_TextCol);


            //Data is fetched again such that translated text is shown.
            RefreshTree();
        }

        /// <summary>
        /// This method controls all drag and drop actions. Depending on the information 
        /// extratced from the DragDrop the appropriate drag and drop action is executed
        /// </summary>
        public void View_doDragDropWork()
        {
            // Validate sets DDMode as a side effect, so the mode checks below depend on Validate
            // having run on this same container.
            DragDrop dragDropContainer = m_View.Presenter_getDragData();

            if (Validate(dragDropContainer))
            {
                // Differentiates the different drag & drop modes

                // if DDMode == 0 , a GroupAddress is associated with the corresponding Dmx Channel or Limit
                if (dragDropContainer.DDMode == DragDropMode.AssociateGroupAddress)
                {
                    AssociateGroupAddress(dragDropContainer);
                }
                // dragDropTargetContainer.DDMode == 1, a DmxGroup is moved. 
                else if (dragDropContainer.DDMode == DragDropMode.MoveDmxGroup)
                {
                    MoveDmxGroup(dragDropContainer);
                }
            }
        }



        /// <summary>
        /// Moves one DMX group onto another. Both trees are refreshed only when the model accepts
        /// the move.
        /// </summary>
        private void MoveDmxGroup(DragDrop o)
        {
            NodePropertyDmx source = null;
            NodePropertyDmx destination = null;

            // Source is the Dmx group to be moved
            source = (NodePropertyDmx)o.Source;

            // Destination is the Dmx group the source is moved to
            destination = (NodePropertyDmx)o.Destination;

            DmxGroupData source1 = (DmxGroupData)source.DataObject;
            DmxGroupData dest1 = (DmxGroupData)destination.DataObject;

            // Validation has already ensured that both nodes are DmxGroup nodes, which makes these
            // DataObject casts hold.
            if(m_DataConnectorDmx.MoveGroupData(source1, dest1)) 
            {
                RefreshTree();
                m_MainLogic.RefreshKnxTree();
            }

        }

        /// <summary>
        /// Links a KNX sub group address to a DMX object or a limit. The target object is taken
        /// from the parent channel node, the limit's output object, or the object node itself.
        /// </summary>
        private void AssociateGroupAddress(DragDrop o)
        {
            NodePropertyKnx source = null;
            NodePropertyDmx destination = null;
            KnxObjectData destinationObjData = null;


            // Source can only be a Knx ContainerObj
            source = (NodePropertyKnx)o.Source;
            destination = (NodePropertyDmx)o.Destination;

            KnxAddressData tmp = m_DataConnector.GetAdressDataFromAdress(source.FullAddress);

            // The parent is checked first, so dropping onto an address already under an object
            // links to that object.
            if (destination.ParentNode.Typ == DmxTyp.DmxObj)
            {
                destinationObjData = (KnxObjectData)destination.ParentNode.DataObject;
            }
            else if (destination.Typ == DmxTyp.LimitItem)
            {
                destinationObjData = ((LimitsData)destination.DataObject).LimitOutputObj;
            }
            else if (destination.Typ == DmxTyp.DmxObj)
            {
                destinationObjData = (KnxObjectData)destination.DataObject;
            }


            bool dataChanged = m_DataConnector.KnxObjDataAddKnxAddressData(destinationObjData, tmp);

            if (dataChanged)
            {
                // The first address linked to an object also becomes its transmitting address;
                // later links leave it unchanged.
                if (destinationObjData.AssociatedKnxAdressList.Count == 1)
                {
                    m_DataConnector.SetKnxObjDataTransmAddressData(destinationObjData, tmp);
                }

                //Set the datapoint in Knx address, such that if the adress is moved to another group no exception appears.
                tmp.Dpt = destinationObjData.Dpt;

            }

            // When nothing changed, for example because the link already existed, the user sees a
            // not-saved notice and neither tree is refreshed.
            if (dataChanged)
            {
                RefreshTree();
                m_MainLogic.RefreshKnxTree();
            }
            else
            {
                m_View.showNotification(NotifyHelper.Translate("NOT_SAVED_NOTIFICATION"));
            }
        }


        /*
         * Checks whether the the drag is allowed in a certain context. 
         * Is called whenever a drag is initiated.
         */
        public void DragCheck()
        {
            // make new DragDrop from drop target and drop source
            DragDrop dragDropContainer = m_View.Presenter_getDragData();

            // Validate the DragDrop container
            m_View.Presenter_setCheckResult(Validate(dragDropContainer));

        }

        /// <summary>
        /// Observers are kept in registration order and are notified in that order. Registering the
        /// same observer twice makes it notified twice.
        /// </summary>
        internal void RegisterObserver(IDmxObserver observer)
        {
            m_Observers.Add(observer);
        }

        internal void UnregisterObserver(IDmxObserver observer)
        {
            m_Observers.Remove(observer);
        }


        /// <summary>
        /// Validates the DragDrop object and sets its drag and drop mode.
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private bool Validate(DragDrop o)
        {
            // Check first drag and drop mode: group address assiciate
            if (ValidateDragGroupAddress(o))
            {
                o.DDMode = DragDropMode.AssociateGroupAddress;
                return true;
            }
            //next: drag and drop mode move dmx group
            if (ValidateDragMoveDmxGroup(o))
            {
                o.DDMode = DragDropMode.MoveDmxGroup;
                return true;
            }

            return false;

        }


        /// <summary>
        /// checks if drag and drop mode move dmx group is valid
        /// source: DmxGroup
        /// destination: DmxGroup
        /// </summary>
        /// <param name="o">drag and drop object</param>
        /// <returns>true if the dragdropmode is valid</returns>
        private bool ValidateDragMoveDmxGroup(DragDrop o)
        {
            bool potOk = false;
            bool potOk2 = false;

            if (o.Source is NodePropertyDmx)
            {
                if (((NodePropertyDmx)o.Source).Typ == DmxTyp.DmxGroup)
                {
                    potOk = true;
                }
            }
            if (o.Destination is NodePropertyDmx)
            {
                if (((NodePropertyDmx)o.Destination).Typ == DmxTyp.DmxGroup)
                {
                    potOk2 = true;
                }
            }

            // Both the source and the target must be DMX group nodes; a group dropped on anything
            // else is rejected.
            if (potOk & potOk2)
            {
                return true;
            }


            return false;

        }

        /// <summary>
        /// checks if drag and drop mode valid is valid
        /// source: KnxGroupAddress
        /// destination: DmxChannelAdress or LimitsData
        /// </summary>
        /// <param name="o">drag and drop object</param>
        /// <returns>true if the dragdropmode is valid</returns>
        private bool ValidateDragGroupAddress(DragDrop o)
        {
            // Set to true only if Source = SubGroup or ReferencedSubGroup and 
            // Destination = DmxChannelAddressObj or LimitsData
            bool potSource = false;
            bool potDestination = false;

            bool m_Ass = false;

            NodePropertyKnx source = null;
            NodePropertyDmx destination = null;
            KnxObjectData destinationObjData = null;
            KnxAddressData destinationAdrData = null;
            KnxAddressData sourceAdrData = null;

            // Zero here means "no datapoint type known yet". A source with type 0 may link to any
            // target, and its type is then taken over on linking.
            Dpt sourceAdrDataDpt = 0;
            Dpt destinationAdrDataDpt = 0;

            // The source can only be a KnxGr
            if (o.Source is NodePropertyKnx)
            {
                // Cast properties or userdata back to Knx object data
                source = (NodePropertyKnx)o.Source;
                if (source.Typ == RangeTyp.SubGroup || source.Typ == RangeTyp.ReferencedSubGroup)
                {
                    sourceAdrData = m_DataConnector.GetAdressDataFromAdress(source.FullAddress);
                    sourceAdrDataDpt = sourceAdrData.Dpt;
                    potSource = true;
                }
               
            }
            // The destination can be a Dmx group or a Limit
            if (o.Destination is NodePropertyDmx)
            {
                // Cast properties or userdata back to Dmx object data
                destination = (NodePropertyDmx)o.Destination;

                // A drop on an address node counts as a drop on the object that owns it; its
                // parent is resolved below.
                if (destination.Typ == DmxTyp.KnxGroup || destination.Typ == DmxTyp.KnxGroupTransm)
                {
                    destinationAdrData = (KnxAddressData)destination.DataObject;
                    destinationAdrDataDpt = destinationAdrData.Dpt;
                    potDestination = true;
                }
                else if (destination.Typ == DmxTyp.DmxObj)
                {
                    destinationObjData = (KnxObjectData)destination.DataObject;
                    destinationAdrDataDpt = destinationObjData.Dpt;
                    potDestination = true;
                }
                else if (destination.Typ == DmxTyp.LimitItem)
                {
                    destinationObjData = ((LimitsData)destination.DataObject).LimitOutputObj;
                    destinationAdrDataDpt = destinationObjData.Dpt;
                    potDestination = true;
                }
            }

            if (potSource & potDestination)
            {
                // An untyped source skips both the type check and the duplicate check; the model
                // call later decides whether anything changes.
                if (sourceAdrDataDpt == 0)
                {
                    m_Ass = true;
                }
                else if (sourceAdrDataDpt == destinationAdrDataDpt)
                {
                    if (destinationAdrData != null)
                    {
                        destinationObjData = (KnxObjectData)destination.ParentNode.DataObject;
                    }

                    foreach (KnxAddressData adrData in destinationObjData.AssociatedKnxAdressList)
                    {
                        // Compares by reference: the same address object already linked to the
                        // target rejects the drop, so duplicates are never offered.
                        if (sourceAdrData == adrData)
                        {
                            return false;
                        }
                    }

                    m_Ass = true;
                }
            }

            return m_Ass;
        }

        /// <summary>
        /// Observer
        /// </summary>
        private void NotifyObservers()
        {
            foreach (IDmxObserver obs in m_Observers)
            {
                obs.DmxNotification();
            }
        }

    }
}
