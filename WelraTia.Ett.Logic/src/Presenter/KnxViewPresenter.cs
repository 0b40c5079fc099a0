/*
 * Drives the KNX group address tree: loads the address data root, converts it into tree nodes for
 * the current group address layout and sends them to the view. View events arrive through one
 * handler and lead to selection tracking, a data reload or a context menu action, which opens a
 * dialog and passes the item to MainLogic. Drag and drop is checked by tree level, then carried
 * out as a move to a free address or a merge into an existing one, or, for mid groups, as a move
 * or merge of the whole group. Observers are told of each selection change.
 */
using ZALNOVIO.ALBEZO.Core.Logging;
using WelraTia.Ett.Common;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Validation;
using System;
using System.Collections.Generic;


namespace WelraTia.Ett.Logic.Presenter
{
    /// <summary>
    /// Presenter for the KNXView
    /// </summary>
    public class KnxViewPresenter
    {
        #region Felder
        /// <summary>
        /// The most recently constructed presenter, handed out by GetInstance. It is null until one
        /// has been created.
        /// </summary>
        static KnxViewPresenter m_Presenter;
        /// <summary>
        /// Set only by AfterSelected from the view's selection; observers read it through
        /// SelectedItem.
        /// </summary>
        private object m_SelectedItem;
        private IMainLogic m_MainLogic;
        private IKnxView m_KnxView;
        private DataRoot m_DataRoot;
        private KnxValidator m_KnxValidator;
        private DataConnector m_DataConnector;
        /// <summary>
        /// Current group address layout. It decides which drag-and-drop path runs and how the tree
        /// nodes are built.
        /// </summary>
        private GroupAddressMode m_Gam;
        /// <summary>
        /// The menu item last taken from a double click or the context menu; ContextMenuAction
        /// works on it.
        /// </summary>
        private ContextMenuItem m_ContextMenuT;

        #region Properties

        internal object SelectedItem
        {
            get
            {
                return this.m_SelectedItem;
            }
        }
        #endregion

        /// <summary>
        /// Observers are notified in registration order on each selection change. One registered
        /// twice is notified twice.
        /// </summary>
        private List<IKnxObserver> m_Observers = new List<IKnxObserver>();
        private KnxAddressData m_KNX = new KnxAddressData();

        #endregion

        #region Kon- und Destruktor
        /// <summary>
        /// Konstruktor:
        /// </summary>
        public KnxViewPresenter(IKnxView knxView)
        {
            this.m_KnxView = knxView;
            // The starting layout comes from the stored setting and is given to the view before
            // any data is shown.
            this.m_Gam = (GroupAddressMode)General.Default.GROUP_ADR_MODE;
            this.m_KnxView.GrpAddrMode = m_Gam;
            m_Presenter = this;
            m_DataConnector = DataConnector.GetInstance();
            m_KnxValidator = new KnxValidator();
            m_MainLogic = MainLogic.GetInstance;
            // From here on, every communication event from the view is handled by EventReceiver.
            knxView.OnCommunication += new CommunicationHandler(EventReceiver);
            m_MainLogic.RegisterObject(this);
        }
        #endregion

        #region Methoden

        /// <summary>
        /// Gets the Data from DataConnector, converts the DataGroupAddress to NodeProperties and forward it to the View
        /// </summary>
        public void DataFromModel()
        {
            this.m_DataRoot = m_DataConnector.GetDataRoot();
            // The tree is derived from the freshly loaded data root in the current layout.
            // m_DataRoot is kept so later refreshes can rebuild without reloading.
            this.m_KnxView.ShowData(KnxDataConverter.NpFromKnxData(m_DataRoot, m_Gam));
        }

        /// <summary>
        /// A sub-group removed on the other side: its links to KNX objects, limits and mail
        /// events are removed and the tree is shown again.
        /// </summary>
        internal void DeleteAllSubGrRefs(KnxAddressData deleteObj)
        {
            m_DataConnector.RemoveAllAssociatedAddresses(deleteObj);
            // Reloading through DataFromModel makes the view show the data without the removed
            // links.
            DataFromModel();
        }

        /// <summary>
        /// Stores the selected item and notifies the observers
        /// </summary>
        public void AfterSelected()
        {
            this.m_SelectedItem = this.m_KnxView.GetSelectedItem();
            this.NotifyObservers();
        }

        /// <summary>
        /// Gets the Instance
        /// </summary>
        public static KnxViewPresenter GetInstance()
        {
            return m_Presenter;
        }

        public void DragCheck()
        {
            DragDrop dragDrop;

            // The view supplies the drag data, and the result of Validate goes back to the view to
            // allow or refuse the drop.
            dragDrop = (DragDrop)m_KnxView.Presenter_getDragData();

            m_KnxView.Presenter_setCheckResult(Validate(dragDrop));
        }

        public void View_doDragDropWork()
        {
            DragDrop dragDrop;

            dragDrop = (DragDrop)m_KnxView.Presenter_getDragData();

            // Mid groups are moved only in three-layer mode; a mid group drag in any other mode
            // does nothing.
            if (dragDrop.SourceNodeProperty.Typ == RangeTyp.MidGroup && this.m_Gam == GroupAddressMode.TrippleLayer)
            {
                this.MidGroupMove();
                return;
            }

            // Sub-groups, referenced or not, go through DoSingleDDWork in three-layer and
            // two-layer mode. In free mode, or for any other node type, the drop has no effect.
            if (dragDrop.SourceNodeProperty.Typ == RangeTyp.SubGroup ||
                dragDrop.SourceNodeProperty.Typ == RangeTyp.ReferencedSubGroup)
            {
                if (this.m_Gam == GroupAddressMode.TrippleLayer)
                {
                    //Check for Move or Integratie:
                    this.DoSingleDDWork();
                    return;
                }
            }

            if (dragDrop.SourceNodeProperty.Typ == RangeTyp.SubGroup ||
                dragDrop.SourceNodeProperty.Typ == RangeTyp.ReferencedSubGroup)
            {
                if (this.m_Gam == GroupAddressMode.DoubleLayer)
                {
                    //Check for Move or Integratie:
                    this.DoSingleDDWork();
                    return;
                }
            }
        }

        public void DoubleClick()
        {
            // A double click runs the same dispatch as a context menu choice, using the item the
            // view reports for the click.
            m_ContextMenuT = m_KnxView.GetDoubleClickInfo();
            ContextMenuAction();
        }

        /// <summary>
        /// Register Observers
        /// </summary>
        internal void RegisterObserver(IKnxObserver observer)
        {
            this.m_Observers.Add(observer);
        }

        /// <summary>
        /// Unregister Observer
        /// </summary>
        internal void UnregisterObserver(IKnxObserver observer)
        {
            this.m_Observers.Remove(observer);
        }

        internal void SetGroupAdressMode(GroupAddressMode gam)
        {
            this.m_Gam = gam;
            // Rebuilds from the stored m_DataRoot without reloading it, so DataFromModel or
            // RefreshTree must have run first.
            m_KnxView.RefreshDataInvoke(KnxDataConverter.NpFromKnxData(m_DataRoot, gam), m_Gam);
        }

        /// <summary>
        /// Integriert meine Entität in den anderen existierenden - nur am Blattende
        /// </summary>
        private void Integrieren(DragDrop dragDrop, KnxAddressData destinationKnxAdress)
        {
            ushort sourceAddress = dragDrop.SourceNodeProperty.FullAddress;
            ushort destinationAddress = dragDrop.DestinationNodeProperty.FullAddress;
            Dpt destinationDpt = destinationKnxAdress.Dpt;

            KnxAddressData sourceKnxAdress;

            sourceKnxAdress = m_DataConnector.GetAdressDataFromAdress(sourceAddress);
            // An untyped destination takes over the dragged node's type; a typed one keeps its
            // own. DoSingleDDWork only calls this when the types match or the destination is
            // untyped.
            if (destinationDpt == Dpt.None)
                destinationKnxAdress.Dpt = (Dpt)dragDrop.SourceNodeProperty.Dpt;

            // Objects bound to the source address are moved to the destination first; only then is
            // the source address data removed.
            m_DataConnector.ChangeBoundedObjects(destinationKnxAdress, sourceAddress);

            m_DataConnector.RemoveAdressData(sourceAddress);


            // Both the KNX tree and the DMX tree are refreshed after the merge.
            m_KnxView.RefreshDataInvoke(KnxDataConverter.NpFromKnxData(m_DataRoot, m_Gam), m_Gam);
            ((MainLogic)m_MainLogic).RefreshDmxTree();
        }
        /// <summary>
        /// Meldet ungleiche Typen
        /// </summary>
        private void IntegrierenMitSicherheitsabfrage(DragDrop dragDrop, KnxAddressData destinationKnxAdress)
        {
            // Only informs the user; nothing is merged or changed.
            m_KnxView.ShowDialog("Ungleiche Typen!");

        }

        private void Verschieben(DragDrop dragDrop)
        {
            ushort sourceAddressEntity, destinationAddressEntity;
            ushort destinationAddressAbsolut;
            ushort sourceAddressAbsolut;

            KnxAddressData oldKnxAddressData;

            sourceAddressEntity = dragDrop.SourceNodeProperty.Address;
            destinationAddressEntity = dragDrop.DestinationNodeProperty.FullAddress;
            sourceAddressAbsolut = dragDrop.SourceNodeProperty.FullAddress;
            // The new address is the drop target's full address plus the dragged node's own
            // address part. For example, a target of 0x0800 and a source part of 5 give 0x0805.
            destinationAddressAbsolut = (ushort)(destinationAddressEntity + sourceAddressEntity);
            // Returns the moved address data, or null when the move is refused. A null result only
            // shows a dialog and leaves both trees untouched.
            oldKnxAddressData = m_DataConnector.ChangeAdressFromAdressData(
                sourceAddressAbsolut, destinationAddressAbsolut);
            if (oldKnxAddressData != null)
            {
                // Bindings on the old absolute address follow the moved data, and the ranges
                // around the new address are built before the trees are redrawn.
                m_DataConnector.ChangeBoundedObjects(oldKnxAddressData, sourceAddressAbsolut);
                m_DataConnector.BuildSurrRanges(destinationAddressAbsolut);
                m_KnxView.RefreshDataInvoke(KnxDataConverter.NpFromKnxData(m_DataRoot, m_Gam), m_Gam);
                ((MainLogic)m_MainLogic).RefreshDmxTree();
            }
            else
                m_KnxView.ShowDialog("Not valid!");
        }

        /// <summary>
        /// Checks whether the destination main group already has a child with the same mid group
        /// number as the one being dragged. If it does not, the move goes directly to MoveMidGroup.
        /// Otherwise the two are merged by MergeMidGroup.
        /// </summary>
        private void MidGroupMove()
        {
            bool existElementWithSameSource = false;
            DragDrop dragDrop;

            dragDrop = (DragDrop)m_KnxView.Presenter_getDragData();
            ushort destinationAddressAbsolut = dragDrop.DestinationNodeProperty.FullAddress;
            // The source is looked up as a mid group range and the destination as a main group
            // range in the three-layer data.
            KnxRangeData sourceKnxRangeData = m_DataConnector.GetRangeDataMid3LayerByAdress(dragDrop.SourceNodeProperty.FullAddress);
            KnxRangeData destinationKnxRangeData = m_DataConnector.GetRangeDataMain3LayerByAdress(destinationAddressAbsolut);
            // Compares each child's mid group number with the dragged node's address part. A
            // single match is enough to switch from moving to merging.
            foreach (KeyValuePair<ushort, KnxRangeData> innerChildEntity in destinationKnxRangeData.Childelements)
            {
                if (innerChildEntity.Value.MidGroup == dragDrop.SourceNodeProperty.Address)
                {
                    existElementWithSameSource = true;
                }
            }
            if (!existElementWithSameSource)
            {
                MoveMidGroup(sourceKnxRangeData, destinationKnxRangeData);
                return;
            }
            MergeMidGroup(sourceKnxRangeData, destinationKnxRangeData);
        }

        private void CheckMidGroupMove(DragDrop dragDrop)
        {

        }

        /// <summary>
        /// Moves the mid group with its addresses under dest, keeping its number, as the edit
        /// dialog's move does; both trees show the result.
        /// </summary>
        private void MoveMidGroup(KnxRangeData source, KnxRangeData dest)
        {
            // The target start address keeps the destination's main group and takes the rest from
            // the source start address as ClearFromMain leaves it, so the mid number stays the
            // same.
            m_DataConnector.MoveMidGroup(source, (ushort)(dest.StartAddress | AddressCalc.ClearFromMain(source.StartAddress)), false);
            RefreshTree(m_Gam);
            ((MainLogic)m_MainLogic).RefreshDmxTree();
        }

        /// <summary>
        /// dest already holds a mid group of that number: each address goes to its sub number there
        /// as a dragged address would (moved when free, merged into a free or same-typed address).
        /// Addresses that cannot merge stay, and so does the source group then.
        /// </summary>
        private void MergeMidGroup(KnxRangeData source, KnxRangeData dest)
        {
            // Same target mid group address as MoveMidGroup computes.
            ushort destMid = (ushort)(dest.StartAddress | AddressCalc.ClearFromMain(source.StartAddress));
            foreach (KeyValuePair<ushort, KnxAddressData> entry in m_DataConnector.GetAdressListFromRange(source, false))
            {
                // Each address keeps its sub number: ClearFromMainMid strips the old key down, and
                // the result is ORed onto destMid.
                ushort adr = (ushort)(destMid | AddressCalc.ClearFromMainMid(entry.Key));
                KnxAddressData destAdr = m_DataConnector.GetAdressDataFromAdress(adr);
                // The slot is free, so the address data is simply moved there.
                if (destAdr == null)
                {
                    m_DataConnector.ChangeAdressFromAdressData(entry.Key, adr);
                }
                else if (entry.Value.Dpt != Dpt.None && (destAdr.Dpt == Dpt.None || destAdr.Dpt == entry.Value.Dpt))
                {
                    // An untyped source address never merges. A typed one merges into an untyped
                    // or same-typed address, which then takes its type and its bindings, and the
                    // source address is removed. In any other case the source address stays in
                    // place.
                    destAdr.Dpt = entry.Value.Dpt;
                    m_DataConnector.ChangeBoundedObjects(destAdr, entry.Key);
                    m_DataConnector.RemoveAdressData(entry.Key);
                }
            }
            // The source range is removed only when no address remains in it, so a single unmerged
            // address keeps the whole group.
            if (m_DataConnector.GetAdressListFromRange(source, false).Count == 0)
                m_DataConnector.RemoveRange(source, false);
            RefreshTree(m_Gam);
            ((MainLogic)m_MainLogic).RefreshDmxTree();
        }
        private void DoSingleDDWork()
        {
            DragDrop dragDrop;
            KnxAddressData sourceEntity;

            dragDrop = (DragDrop)m_KnxView.Presenter_getDragData();
            // sourceEntity is the data already at the address the dragged node would take under
            // the drop target (its own address part plus the target's full address), or null if
            // that slot is free.
            sourceEntity = m_DataConnector.GetAdressDataFromAdress(
                (ushort)(dragDrop.SourceNodeProperty.Address + dragDrop.DestinationNodeProperty.FullAddress));

            // If the slot is occupied, a typed drag merges when the occupant is untyped or of the
            // same type, and a differing type only shows a warning. An untyped drag onto an
            // occupied slot is refused. A free slot leads to Verschieben.
            if (sourceEntity != null)
            {
                if (dragDrop.SourceNodeProperty.Dpt != SimpleDpt.None)
                {
                    if (sourceEntity.Dpt != Dpt.None)
                    {
                        if (sourceEntity.Dpt == (Dpt)dragDrop.SourceNodeProperty.Dpt)
                        {
                            this.Integrieren(dragDrop, sourceEntity);
                        }
                        else
                        {
                            this.IntegrierenMitSicherheitsabfrage(dragDrop, sourceEntity);
                        }
                    }
                    else
                    {
                        this.Integrieren(dragDrop, sourceEntity);
                    }
                }
                else
                {
                    m_KnxView.ShowDialog("Gruppe bereits vorhanden!");
                }

            }
            else
            {
                Verschieben(dragDrop);
            }
        }

        private bool DoValidation3Layer(DragDrop dragDrop, DataRoot dataRoot)
        {
            return true;
        }
        private bool Validate(DragDrop o)
        {
            // A drop is allowed only one level above the source and not onto its current parent.
            // For example, a source on level 3 may go to any level 2 node except the one it sits
            // under.
            if (o.SourceLevel - 1 == o.DestinationLevel && !o.DestinationIsSourceParent)
                return true;
            return false;
        }

        /// <summary>
        /// Notify all registered Observers!
        /// </summary>
        private void NotifyObservers()
        {
            // Calls run synchronously in registration order. An observer must not register or
            // unregister during its call, because the list is being enumerated.
            foreach (IKnxObserver observer in this.m_Observers)
            {
                observer.KnxNotification();
            }
        }

        private void ContextMenuAction()
        {
            try
            {
                // Each case opens the matching dialog in the view before handing the same item to
                // MainLogic. AddRange and AddAdress both use the free range dialog, and AddRoot
                // picks the free range or group dialog by layout mode.
                switch (m_ContextMenuT.Typ)
                {
                    case ContextMenuItem.TypEnum.AddRange:
                        m_KnxView.ShowAddKnxFreeRange();
                        m_MainLogic.KnxContextMenuAction(m_ContextMenuT);
                        break;
                    case ContextMenuItem.TypEnum.AddAdress:
                        m_KnxView.ShowAddKnxFreeRange();
                        m_MainLogic.KnxContextMenuAction(m_ContextMenuT);
                        break;
                    case ContextMenuItem.TypEnum.AddRoot:
                        if (m_Gam == GroupAddressMode.FreeLayer)
                        {
                            m_KnxView.ShowAddKnxFreeRange();
                            m_MainLogic.KnxContextMenuAction(m_ContextMenuT);
                        }
                        else
                        {
                            m_KnxView.ShowAddKnxGroup();
                            m_MainLogic.KnxContextMenuAction(m_ContextMenuT);
                        }
                        break;
                    case ContextMenuItem.TypEnum.Add:
                        m_KnxView.ShowAddKnxGroup();
                        m_MainLogic.KnxContextMenuAction(m_ContextMenuT);
                        break;
                    case ContextMenuItem.TypEnum.Edit:
                        m_KnxView.ShowEditKnxGroup();
                        m_MainLogic.KnxContextMenuAction(m_ContextMenuT);
                        break;
                    case ContextMenuItem.TypEnum.EditRange:
                        m_KnxView.ShowEditKnxRange();
                        m_MainLogic.KnxContextMenuAction(m_ContextMenuT);
                        break;
                    case ContextMenuItem.TypEnum.Delete:
                        m_KnxView.ShowDeleteKnxGroup();
                        m_MainLogic.KnxContextMenuAction(m_ContextMenuT);
                        break;
                    default:
                        // An unknown type raises GeneralLogicException. The catch below logs it
                        // like any other failure, so no exception leaves this method.
                        throw new GeneralLogicException(m_ContextMenuT.Typ.ToString());
                }

            }
            catch (Exception error)
            {
                // Logged at Info level, stack trace first and then the message.
                ETTLog.Instance.WriteLine(ETTLogLevel.Info, error.StackTrace);
                ETTLog.Instance.WriteLine(ETTLogLevel.Info, error.Message);
            }
        }

        /// <summary>
        /// Turns view events into presenter actions. AddItem always asks MainLogic for an AddRoot
        /// action, whatever is selected.
        /// </summary>
        private void EventReceiver(object sender, ComunicationEventArgs e)
        {
            switch (e.EventType)
            {
                case ComunicationEventArgs.eventType.AddItem:
                    m_MainLogic.KnxContextMenuAction(new ContextMenuItem(ContextMenuItem.TypEnum.AddRoot));
                    break;
                case ComunicationEventArgs.eventType.AfterSelected:
                    AfterSelected();
                    break;
                case ComunicationEventArgs.eventType.DataFromModel:
                    DataFromModel();
                    break;
                case ComunicationEventArgs.eventType.ContextMenu:
                    m_ContextMenuT = m_KnxView.GetSelectedContextMenuItem();
                    ContextMenuAction();
                    break;
                default:
                    // Unlike in ContextMenuAction, this exception is not caught here and reaches
                    // whoever raised OnCommunication.
                    throw new GeneralLogicException(string.Empty);

            }
        }

        public void Translate()
        {
            m_KnxView.Translate();
        }

        internal void RefreshTree(GroupAddressMode gam)
        {
            m_DataRoot = m_DataConnector.GetDataRoot();
            // The tree is built in the given mode, while the view is told the stored m_Gam.
            m_KnxView.RefreshDataInvoke(KnxDataConverter.NpFromKnxData(m_DataRoot, gam), m_Gam);
        }
        #endregion
    }
}
