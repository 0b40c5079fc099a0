/*
 * Shows the KNX group-address tree in a Windows Forms tree view and passes user actions to a
 * KnxViewPresenter that holds the logic. The constructor creates the presenter with this view and
 * raises DataFromModel. Data comes back through ShowData or RefreshDataInvoke as a NodePropertyKnx
 * tree, which GenerateNodes turns into TreeNodes labelled and iconed according to the current
 * GroupAddressMode, each with its model node as Tag. Context-menu clicks, Return/F2 and
 * double-clicks store the chosen action in a field and then notify the presenter, which reads it
 * back through GetSelectedContextMenuItem or GetDoubleClickInfo. Drag-and-drop works the same way:
 * DragOver fills a DragDrop object and asks the presenter to check it, and the presenter answers
 * through Presenter_getDragData and Presenter_setCheckResult. When the mode changes, the old
 * mode's expansion state and scroll position are saved and restored later.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using WelraTia.Ett.Common;
using WelraTia.Ett.Logic;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;
using ZALNOVIO.ALBEZO.Language;

namespace WelraTia.Ett.Gui
{
    public class KnxView : System.Windows.Forms.UserControl, IKnxView
    {
        #region defines

        /// <summary>
        /// True when the last drop used the Copy effect, which DragOver sets while Ctrl is held; a
        /// copy drop does not call the presenter's drag-drop work.
        /// </summary>
        private bool m_DragdropCopy = false;
        /// <summary>
        /// Node under the cursor at the previous DragOver; together with the time below it decides
        /// when a hovered node opens by itself.
        /// </summary>
        private TreeNode m_LastDragDestination = null;
        /// <summary>
        /// Moment the cursor first arrived over m_LastDragDestination; it is reset whenever the
        /// hovered node changes.
        /// </summary>
        private DateTime m_LastDragDestinationTime = new DateTime();

        //fuer measure Time
        private DateTime sumZuweisung = new DateTime();
        private DateTime sumImage = new DateTime();
        private DateTime sumContext = new DateTime();
        private DateTime sumToolStrip = new DateTime();
        private DateTime sumContextzuw = new DateTime();
        /// <summary>
        /// GenerateNodes, CreateContextMenu and CreateToolStripMenuItem add elapsed time to these
        /// TimeSpans. RefreshData first sets them from the sum fields, and nothing shown ever
        /// assigns those fields, so their TimeOfDay is zero. That zeroes the spans, so the values
        /// RefreshData prints cover only the current rebuild.
        /// </summary>
        private TimeSpan tsZuweisung = new TimeSpan();
        private TimeSpan tsImage = new TimeSpan();
        private TimeSpan tsContext = new TimeSpan();
        private TimeSpan tsToolStrip = new TimeSpan();
        private TimeSpan tsContextzuw = new TimeSpan();

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region public instance members
        /// <summary>
        /// init
        /// </summary>
        public KnxView()
        {
            // Must run first: it creates treeViewKnx, which the style setting and the presenter's
            // callbacks use.
            InitializeComponent();

            // With the ModernStyle setting, the connecting lines between nodes are hidden.
            if (WelraTia.Ett.Gui.Properties.Settings.Default.ModernStyle)
            {
                this.treeViewKnx.ShowLines = false;
            }

            // The presenter gets this view before DataFromModel is raised; SendEvent reaches only
            // handlers already attached to OnCommunication at that point.
            m_KnxPresenter = new KnxViewPresenter(this);
            SendEvent(ComunicationEventArgs.eventType.DataFromModel);
            // Per-mode memory of expanded nodes and scroll position, filled by RefreshData under
            // the key of the mode being left.
            m_NodeStateList = new Dictionary<GroupAddressMode, System.Windows.Forms.TreeNode>();
            m_TreePosList = new Dictionary<GroupAddressMode, System.Drawing.Point>();
        }

        /// <summary>
        /// Setzt den Gruppenmodus neu.
        /// </summary>
        public GroupAddressMode GrpAddrMode
        {
            // Plain store: changing the mode here neither rebuilds the tree nor saves the old
            // mode's state; only RefreshData does both.
            get { return m_Gam; }
            set { m_Gam = value; }
        }

        /// <summary>
        /// Root-Node abfragen o. setzen.
        /// </summary>
        public System.Windows.Forms.TreeNode RootTreeNode
        {
            // ShowData sets m_Root, but RefreshData builds a local root and does not update this
            // field.
            get { return m_Root; }
            set { m_Root = value; }
        }

        /// <summary>
        /// store the presenter evaluation from the dragOver Check routine
        /// </summary>
        public bool PresenterCheck
        {
            // Written by Presenter_setCheckResult while the presenter runs DragCheck, and read by
            // treeView1_DragOver right after that call.
            get { return m_PresenterCheck; }
            set { m_PresenterCheck = value; }
        }

        /// <summary>
        /// Liefert den Typ des selektierten Nodes.
        /// </summary>
        /// <returns></returns>
        public object GetSelectedItem()
        {
            // Precondition: a node is selected, because SelectedNode is dereferenced without a
            // null check. The root node has a null Tag, so for the root the method returns null
            // and sets no path.
            TreeNode tn = this.treeViewKnx.SelectedNode;
            if (this.treeViewKnx.SelectedNode.Tag != null)
            {
                // Puts the node's tree path on the model object so the caller gets its position in
                // the tree together with its data.
                NodePropertyKnx o = (NodePropertyKnx)this.treeViewKnx.SelectedNode.Tag;
                o.FullPath = this.treeViewKnx.SelectedNode.FullPath;
            }
            return tn.Tag;
        }

        #region AddItemToolStripMenuItem
        void addItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The add dialog is non-modal, so it opens and AddItem is raised right away, without
            // waiting for the dialog to close.
            ShowAddKnxGroup();
            SendEvent(ComunicationEventArgs.eventType.AddItem);
        }
        #endregion

        #region OnTreeViewSelectionChanged
        /// <summary>
        /// Wird durch einen Event im TreeView ausgelöst, wenn ein anderer Group-Node gewählt wird.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The presenter can react by calling GetSelectedItem or GetSelectedContextMenuItem to
            // read the new selection.
            SendEvent(ComunicationEventArgs.eventType.AfterSelected);
        }
        #endregion	//OnTreeViewSelectionChanged

        #region DragDrop

        /// <summary>
        /// Wird ausgelöst wenn die Maus in der Nähe des TreeView bewegt wird, mit Maustaste gedrückt.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_MouseDown(object sender, MouseEventArgs e)
        {
            // The payload is a string, not a TreeNode, so over this tree DragOver gives it
            // DragDropEffects.None.
            this.treeViewKnx.DoDragDrop(@"asdf", DragDropEffects.All);
        }

        /// <summary>
        /// Wird ausgelöst wenn die Maus losgelassen, nachdem etwas die Maus im Tree gezogen wurde.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_DragDrop(object sender, DragEventArgs e)
        {
            // The args are kept in a field because TreeViewDragDropVerarbeiten reads them from
            // there instead of taking parameters.
            m_DragEventArgs = e;
            // Copy or move is decided by the effect the last DragOver chose.
            m_DragdropCopy = (e.Effect == DragDropEffects.Copy);
            TreeViewDragDropVerarbeiten();
        }

        /// <summary>
        /// Wird ausgelöst wenn die Maus bewegt wird, nachdem etwas die Maus im Tree gezogen wurde.
        /// </summary>
        private void TreeViewDragDropVerarbeiten()
        {
            // movedNode is null when the dragged data is not a TreeNode. A drop outside any node
            // returns before anything changes.
            TreeNode movedNode = m_DragEventArgs.Data.GetData(typeof(TreeNode)) as TreeNode;
            Point point = treeViewKnx.PointToClient(new Point(m_DragEventArgs.X, m_DragEventArgs.Y));
            TreeNode nodeOver = (TreeNode)treeViewKnx.GetNodeAt(point);
            if (nodeOver == null)
                return;
            nodeOver.Expand();

            // Updates the DragDrop object created by the last DragOver with the actual drop
            // target; it is left as it was if the source has no NodePropertyKnx tag.
            FillDragDropObject(movedNode, nodeOver);

            if (nodeOver != null)
            {
                // Only a move asks the presenter to change the model, and the presenter is
                // expected to read the move through Presenter_getDragData.
                if (!m_DragdropCopy)
                    m_KnxPresenter.View_doDragDropWork();
                else
                {
                    // do nothing for the copy case because content will only change when the adr of this node changes
                    // (onLostFocus)
                }
                // Expands both nodes so the moved branch and its new parent are visible after the
                // drop.
                movedNode.ExpandAll();
                nodeOver.ExpandAll();
            }

        }

        /// <summary>
        /// DragDrop Object wird befüllt, um es an den Presenter zu übergeben, dieser entscheidet was weiter zu geschehen hat
        /// </summary>
        /// <param name="sourceNode">Source Knoten</param>
        /// <param name="destinationNode">Destination Knoten</param>
        private void FillDragDropObject(TreeNode sourceNode, TreeNode destinationNode)
        {
            // Dragging the root (Tag null) fills nothing. The destination tag is cast directly, so
            // a root destination gives a null DestinationNodeProperty.
            if (sourceNode != null && sourceNode.Tag is NodePropertyKnx)
            {
                m_DragDrop.Source = sourceNode;
                m_DragDrop.Destination = destinationNode;
                // TreeNode.Level counts from 0 at the root, so a direct child of the root has
                // level 1.
                m_DragDrop.SourceLevel = sourceNode.Level;
                m_DragDrop.DestinationLevel = destinationNode.Level;
                m_DragDrop.SourceNodeProperty = (NodePropertyKnx)sourceNode.Tag;
                m_DragDrop.DestinationNodeProperty = (NodePropertyKnx)destinationNode.Tag;
            }

        }

        /// <summary>
        /// Wird über die Events ItemDrag oder DragOver aufgerufen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_DragOver(object sender, DragEventArgs e)
        {
            // Acts only while the cursor is over a node; over empty space e.Effect keeps the value
            // it already had.
            Point p = treeViewKnx.PointToClient(new Point(e.X, e.Y));
            TreeNode node = (TreeNode)(treeViewKnx.GetNodeAt(p.X, p.Y));
            if (node != null)
            {
                // A fresh DragDrop is built on every DragOver. The source node and client point
                // are kept so Presenter_getDragData can rebuild the destination later.
                m_DragDrop = new DragDrop();
                m_SourceNode = e.Data.GetData(typeof(TreeNode)) as TreeNode;
                m_Point = treeViewKnx.PointToClient(new Point(e.X, e.Y));
                TreeNode targetNode = (TreeNode)(treeViewKnx.GetNodeAt(m_Point));
                FillDragDropObject(m_SourceNode, targetNode);

                // Hover-to-expand example: entering node A at t=0 stores A and the time; a
                // DragOver at t=0.5 does nothing; one at t=1.2 has TotalSeconds > 1, so A expands.
                // Moving to B restarts the clock.
                if (targetNode != m_LastDragDestination)
                {
                    // New Destination selected to remember this
                    m_LastDragDestination = targetNode;
                    m_LastDragDestinationTime = DateTime.Now;
                }
                else
                {
                    TimeSpan tsp = DateTime.Now.Subtract(m_LastDragDestinationTime);
                    if (tsp.TotalSeconds > 1)
                    {
                        // After one second, open the node
                        targetNode.Expand();
                    }
                }

                // Only dragged TreeNodes can be dropped. DragCheck lets the presenter judge
                // m_DragDrop.
                if (e.Data.GetDataPresent(typeof(TreeNode)))
                {
                    m_KnxPresenter.DragCheck();

                    // PresenterCheck is read right after DragCheck returns, so the result must be
                    // set during that call, or the previous DragOver's value is used. Bit 8 of
                    // DragEventArgs.KeyState is the Ctrl key: Ctrl gives Copy, otherwise Move.
                    if (PresenterCheck)
                    {
                        // Strg gedueckt: Copy Vector
                        if ((e.KeyState & 8) == 8)
                            e.Effect = DragDropEffects.Copy;
                        else
                            e.Effect = DragDropEffects.Move;
                    }
                    else
                        e.Effect = DragDropEffects.None;

                }
                else
                    e.Effect = DragDropEffects.None;
            }
        }

        private void treeView1_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Starts the drag with the node itself as data and allows both Copy and Move, so
            // DragOver can pick one per mouse position and key state.
            TreeNode node = (TreeNode)e.Item;
            m_MouseButton = e.Button;
            // Hier observen: Verschiebung->Move, Kopiere mit CTRL->Copy

            this.DoDragDrop(node, DragDropEffects.Copy | DragDropEffects.Move);
        }

        /// <summary>
        /// Liefert das ggf. vorhandene DragDrop Objekt an den Presenter.
        /// </summary>
        /// <returns></returns>
        public object Presenter_getDragData()
        {
            // Precondition: a DragOver has run, since the destination comes again from m_Point and
            // the source from m_SourceNode. DestinationIsSourceParent is true, for example, when a
            // sub group is dropped back on the group it already belongs to.
            TreeNode dest = (TreeNode)(treeViewKnx.GetNodeAt(m_Point));
            m_DragDrop.Source = m_SourceNode;
            m_DragDrop.Destination = dest;
            m_DragDrop.Sourcepath = m_SourceNode.FullPath;
            m_DragDrop.Destinationpath = dest.FullPath;
            m_DragDrop.DestinationIsSourceParent = (m_SourceNode.Parent == dest); //ist die Destination wieder die gleiche ist alles wieder in ursprünglicher Lage
            
            IntPtr id = m_SourceNode.Handle;
            return m_DragDrop;
        }

        /// <summary>
        /// hier wird das Result aus dem DragDrop Object an die View verbracht. (CopyOrMove)
        /// </summary>
        /// <param name="result"></param>
        public void Presenter_setCheckResult(bool result)
        {
            // Stored for treeView1_DragOver, which turns it into Copy/Move or None.
            this.m_PresenterCheck = result;
        }

        public void Presenter_setDragEnterResult()
        {
        }
        #endregion

        #region ShowData
        /// <summary>
        /// Anzeigen der KNX-Adressen.
        /// </summary>
        public void ShowData(NodePropertyKnx tree)
        {
            // Replaces the whole tree with a new root under the default KNX text and expands
            // everything. Unlike RefreshData, it saves no per-mode state.
            m_Root = new System.Windows.Forms.TreeNode(Constants.Default.KNX);
            GenerateNodes(tree, m_Root);

            treeViewKnx.Nodes.Clear();
            treeViewKnx.Nodes.Add(m_Root);
            treeViewKnx.ExpandAll();
            // The image list is attached after the nodes are built; the indexes set by GetImage
            // refer to the order in GetImageList.
            treeViewKnx.ImageList = GetImageList();
        }

        public void RefreshDataInvoke(NodePropertyKnx tree, GroupAddressMode gam)
        {
            // Invoke runs RefreshData on the tree view's UI thread and blocks until it finishes,
            // so callers on other threads see the rebuild complete when this returns.
            if (treeViewKnx.InvokeRequired)
                treeViewKnx.Invoke(new EventHandler(delegate { RefreshData(tree, gam); }));
            else 
                RefreshData(tree, gam);
        }
        /// <summary>
        /// Anzeigen der KNX-Adressen und GroupAddressMode Wechsel
        /// </summary>
        private void RefreshData(NodePropertyKnx tree, GroupAddressMode gam)
        {
            // Resets the timing spans before GenerateNodes adds to them.
            tsZuweisung = sumZuweisung.TimeOfDay;
            tsImage = sumImage.TimeOfDay;
            tsContext = sumContext.TimeOfDay;
            tsToolStrip = sumToolStrip.TimeOfDay;
            tsContextzuw = sumContextzuw.TimeOfDay;

            DateTime workStart_overall = DateTime.Now;
            Point linePostion = new Point();
            // Remembers the mode being left, because m_Gam is switched to the new mode before the
            // old state is saved.
            GroupAddressMode lastGam = new GroupAddressMode();
            lastGam = m_Gam;

            //neuen Modus setzen
            m_Gam = gam;


            //Position Scrollbar
            m_TvHelper = new TreeViewHelper();
            // Scroll position and expansion state must be read from the old nodes, before
            // Nodes.Clear removes them.
            linePostion = m_TvHelper.GetTreeViewScrollPos(this.treeViewKnx);


            //TreeView Zustand speichern
            m_TmpTreeNode = m_TvHelper.SaveState(this.treeViewKnx);

            //alten Status und Posision speichern
            m_NodeStateList[lastGam] = m_TmpTreeNode;
            // The indexer overwrites any earlier entry, so only the latest state per mode is kept.
            // Example: going from TrippleLayer to FreeLayer stores under TrippleLayer, and going
            // back restores that. A refresh in the same mode restores the state just saved, which
            // keeps the expansion and scroll position.
            m_TreePosList[lastGam] = linePostion;

            //aktuellen Tree bilden
            System.Windows.Forms.TreeNode _root = new System.Windows.Forms.TreeNode(Constants.Default.KNX);
            // Runs with m_Gam already set to the new mode, because the labels and the root image
            // are chosen from m_Gam.
            DateTime workStart_nodes = DateTime.Now;
            GenerateNodes(tree, _root);
            Console.WriteLine("RefreshData InnerGenerate: " + (DateTime.Now - workStart_nodes));

            treeViewKnx.Nodes.Clear();
            // The root is expanded, so a mode with no saved state still shows its first level.
            _root.Expand();
            treeViewKnx.SuspendLayout();

            treeViewKnx.Nodes.Add(_root);
            
            // Restores only for a mode that was shown and left before; on the first visit only the
            // root is open.
            if (m_NodeStateList.ContainsKey(gam))
            {
                m_TvHelper.LoadState(_root, m_NodeStateList[gam]);
                m_TvHelper.SetTreeViewScrollPos(this.treeViewKnx, m_TreePosList[gam]);
            }


            // Layout is resumed only after nodes and state are restored, so the tree is laid out
            // once with the final expansion.
            this.treeViewKnx.ResumeLayout(true);

            DateTime workStart_trans = DateTime.Now;
            // The new root carries the untranslated default text, so translation has to run after
            // every rebuild.
            Translate();
            Console.WriteLine("RefreshData Translate: " + (DateTime.Now - workStart_trans));

            // Diagnostic timing is written to the console only; it does not affect the view.
            Console.WriteLine("RefreshData OverAll workingTime: " + (DateTime.Now - workStart_overall));

            Console.WriteLine("KNXGenerateNodes sumZuweisung: " + tsZuweisung);
            Console.WriteLine("KNXGenerateNodes sumImage: " + tsImage);
            Console.WriteLine("KNXGenerateNodes sumContext: " + tsContext);
            Console.WriteLine("CreateContextMenu Context Zuweisung: " + tsContextzuw);
            Console.WriteLine("ToolStrip ToolStrip: " + tsToolStrip);

        }

        /// <summary>
        /// Liefert den übergebenen TreeNode zurück.
        /// </summary>
        /// <param name="tn"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        private System.Windows.Forms.TreeNode GetNodeByTag(TreeNode tn, object tag)
        {
            return tn;
        }

        /// <summary>
        /// Kontextmenueeintrag vom selektierten Node.
        /// </summary>
        /// <returns></returns>
        public ContextMenuItem GetSelectedContextMenuItem()
        {
            // A null tag means the root is selected, and the result is AddRoot whatever menu item
            // was used.
            NodePropertyKnx o = (NodePropertyKnx)this.treeViewKnx.SelectedNode.Tag;
            if (null == o)
                return new ContextMenuItem(ContextMenuItem.TypEnum.AddRoot);

            o.FullPath = this.treeViewKnx.SelectedNode.FullPath;
            ContextMenuItem cmi = new ContextMenuItem(o);
            // Precondition: m_ToolStripItem is set by ContextMenu_ItemClicked or ProcessCmdKey,
            // and its Tag holds a CmKnxTyp. Example: cmAddSubFree maps to AddAdress, cmEditSubFree
            // to EditRange; a type not listed keeps the Typ that the ContextMenuItem constructor
            // gave.
            ContextMenuItem.CmKnxTyp typ = (ContextMenuItem.CmKnxTyp)m_ToolStripItem.Tag;
            if (typ == WelraTia.Ett.Logic.ContextMenuItem.CmKnxTyp.cmAddMainGroup ||
                typ == WelraTia.Ett.Logic.ContextMenuItem.CmKnxTyp.cmAddMidGroup ||
                typ == WelraTia.Ett.Logic.ContextMenuItem.CmKnxTyp.cmAddSubGroup ||
                typ == WelraTia.Ett.Logic.ContextMenuItem.CmKnxTyp.cmAddSubGroupfromDouble)
            {
                cmi.Typ = ContextMenuItem.TypEnum.Add;
            }
            else if (typ == WelraTia.Ett.Logic.ContextMenuItem.CmKnxTyp.cmAddSubFree)
            {
                cmi.Typ = ContextMenuItem.TypEnum.AddAdress;
            }
            else if (typ == WelraTia.Ett.Logic.ContextMenuItem.CmKnxTyp.cmAddRange)
            {
                cmi.Typ = ContextMenuItem.TypEnum.AddRange;
            }
            else if (typ == WelraTia.Ett.Logic.ContextMenuItem.CmKnxTyp.cmDelGroup)
            {
                // Deleting a group and deleting a range both map to the same Delete type.
                cmi.Typ = ContextMenuItem.TypEnum.Delete;
            }
            else if (typ == WelraTia.Ett.Logic.ContextMenuItem.CmKnxTyp.cmDelRange)
            {
                cmi.Typ = ContextMenuItem.TypEnum.Delete;
            }
            else if (typ == WelraTia.Ett.Logic.ContextMenuItem.CmKnxTyp.cmEditMainGroup ||
                typ == WelraTia.Ett.Logic.ContextMenuItem.CmKnxTyp.cmEditMidGroup ||
                typ == WelraTia.Ett.Logic.ContextMenuItem.CmKnxTyp.cmEditSubGroup)
            {
                cmi.Typ = ContextMenuItem.TypEnum.Edit;
            }
            else if (typ == WelraTia.Ett.Logic.ContextMenuItem.CmKnxTyp.cmEditRange ||
                     typ == WelraTia.Ett.Logic.ContextMenuItem.CmKnxTyp.cmEditSubFree)
            {
                cmi.Typ = ContextMenuItem.TypEnum.EditRange;
            }
            return cmi;
        }
        #endregion

        #region ShowAddKnxGroup
        /// <summary>
        /// Add dialog for KNX-Group.
        /// </summary>
        public void ShowAddKnxGroup()
        {
            // Non-modal, with this control as owner; the method returns at once.
            AddKnxGroupForm aigf = new AddKnxGroupForm();
            aigf.Show(this);
        }
        #endregion	//ShowAddKnxGroup

        #region "User Interface"
        /// <summary>
        /// Aktivieren bzw. Deaktivieren der gesamte Userinterface.
        /// </summary>
        /// <param name="val"></param>
        public void EnableUi(bool val)
        {
            ((System.Windows.Forms.Form)this.TopLevelControl).Enabled = val;
        }



        #endregion
        public void ShowAddKnxFreeRange()
        {
            // Each call creates a new form and replaces the reference kept in the field; these
            // dialogs are non-modal too.
            m_AddItemForm = new AddKnxFreeRangeForm();
            m_AddItemForm.Show(this);
        }

        public void ShowEditKnxGroup()
        {
            m_EditItemForm = new EditKnxGroupForm();
            m_EditItemForm.Show(this);
        }

        public void ShowEditKnxRange()
        {
            m_EditItemFreeForm = new EditKnxFreeRangeForm();
            m_EditItemFreeForm.Show(this);
        }

        public void ShowDeleteKnxGroup()
        {
            m_DeleteKnxElement = new DeleteKnxElementForm();
            m_DeleteKnxElement.Show(this);
        }

        /// <summary>
        /// MessageBox, Caption mit "Confirm".
        /// </summary>
        /// <param name="text"></param>
        public void ShowDialog(string text)
        {
            // Same as ShowCustomDialog but with the translated-constant CONFIRM caption.
            string acaption = Constants.Default.CONFIRM;
            ShowCustomDialog(text, acaption);
        }

        /// <summary>
        /// MessageBox, Caption frei bestimmbar.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        public void ShowCustomDialog(string text, string caption)
        {
            // Shows an OK/Cancel box with an information icon and waits for the user.
            CustomDialogResult cdr = (CustomDialogResult)MessageBox.Show(text, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Anzeigesprache geändert, also Forms neu Übersetzen.
        /// </summary>
        public void Translate()
        {
            // Can be called from a non-UI thread, so it uses the same Invoke marshalling as
            // RefreshDataInvoke.
            if (treeViewKnx.InvokeRequired)
                treeViewKnx.Invoke(new EventHandler(delegate { Trans(); }));
            else
                Trans();

        }
        private void Trans()
        {
            // Precondition: the tree has at least one node, since Nodes[0] is used. The root text
            // is looked up under the tree view's name with the key RootText. Then the tree view's
            // own menu is translated, and then the menus of all nodes.
            ETTTranslator tr = ETTTranslator.Instance;
            string NameSpace = ETTTranslator.NameSpace(System.Reflection.MethodBase.GetCurrentMethod());
            this.treeViewKnx.Nodes[0].Text = tr.Translate(NameSpace, this.treeViewKnx.Name, "RootText");
            ContextMenuStrip cms = this.treeViewKnx.ContextMenuStrip;
            if (cms != null)
            {
                tr.Translate(NameSpace, cms);
            }

            TranslateContextMenu(tr, NameSpace, this.treeViewKnx.Nodes);
        }



        public ContextMenuItem GetDoubleClickInfo()
        {
            // Returns what the last double-click on a sub group prepared; it is null before any
            // double-click.
            return m_contextMenuT;
        }

        /// <summary>
        /// ImageList
        /// </summary>
        /// <returns></returns>
        private System.Windows.Forms.ImageList GetImageList()
        {
            // The position of each image is the index GetImage assigns. Example: the root gets 0
            // (GARootFree) in FreeLayer and 6 (GARoot) otherwise, and a referenced sub group gets
            // 5.
            ImageList il = new System.Windows.Forms.ImageList();
            //Reihenfolge nach Enummememberorder für NodPropertyKnx.RangeTyp
            il.Images.Add(Properties.Resources.GARootFree);
            il.Images.Add(Properties.Resources.GAMain);
            il.Images.Add(Properties.Resources.GAMid);
            il.Images.Add(Properties.Resources.GASub);
            il.Images.Add(Properties.Resources.GAFree);
            il.Images.Add(Properties.Resources.GASubBnd);
            il.Images.Add(Properties.Resources.GARoot);

            return il;
        }

        /// <summary>
        /// Die KNX-Baum-Strukturknoten durchgehen und die TreeNodes erzeugen
        /// </summary>
        /// <param name="np">Der aktuelle Strukturknoten</param>
        /// <param name="tn">Der dazu erzeugte TreeNode</param>
        private void GenerateNodes(NodePropertyKnx np, TreeNode tn)
        {
            // Only the top call gets a root, so the root image is set once; children get their
            // images inside the loop.
            if (np.Typ == RangeTyp.Root)
            {
                GetImage(np, tn);
            }

            // Each child gets a label built for its type and the current mode, an image, its model
            // node as Tag, and is appended under tn in model order.
            foreach (NodePropertyKnx npEntry in np.ChildNodes)
            {
                DateTime workStart = DateTime.Now;
                if (npEntry.Typ == RangeTyp.SubGroup || npEntry.Typ == RangeTyp.ReferencedSubGroup)
                {
                    // m_TmpTreeNode is reused as the loop's node. RefreshData has already put its
                    // saved state into m_NodeStateList, so overwriting the field here loses
                    // nothing.
                    m_TmpTreeNode = new TreeNode(KnxDataConverter.BuildGroupAddressSubString(npEntry.FullAddress, npEntry.Name, m_Gam));
                }
                else if (npEntry.Typ == RangeTyp.MidGroup)
                {
                    m_TmpTreeNode = new TreeNode(BuildGroupAddressMidString(npEntry.FullAddress, npEntry.Name));
                }
                else if (npEntry.Typ == RangeTyp.MainGroup)
                {
                    m_TmpTreeNode = new TreeNode(KnxDataConverter.BuildGroupAddressMainString(npEntry.FullAddress, npEntry.Name, m_Gam));
                }
                else if (npEntry.Typ == RangeTyp.FreeGroup)
                {
                    m_TmpTreeNode = new TreeNode(BuildGroupAddressFreeString(npEntry, npEntry.Name));
                }
                tsZuweisung += (DateTime.Now - workStart);
                DateTime workStart2 = DateTime.Now;
                GetImage(npEntry, m_TmpTreeNode);
                tsImage += (DateTime.Now - workStart2);
                m_TmpTreeNode.Tag = npEntry;

                DateTime workstart3 = DateTime.Now;
                tsContext += (DateTime.Now - workstart3);

                tn.Nodes.Add(m_TmpTreeNode);

                // Sub groups are leaves: their ChildNodes are not walked. All other types recurse
                // depth-first under the node just added.
                if (npEntry.Typ != RangeTyp.SubGroup && npEntry.Typ != RangeTyp.ReferencedSubGroup)
                {
                    GenerateNodes(npEntry, m_TmpTreeNode);
                }
            }
        }

        /// <summary>
        /// Baut den anzuzeigenden Text zusammen
        /// </summary>
        /// <param name="npEntry"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private string BuildGroupAddressFreeString(NodePropertyKnx npEntry, string name)
        {
            // Only FreeLayer fills the bounds; in other modes both stay null and format as empty.
            // Example: Address 100 and Size 20 give "(100)..(119) 'name'", because the end is
            // Address + Size - 1.
            string szaddr_start = null;
            string szaddr_end = null;
            GroupAddressMode gamode = m_Gam;
            switch (gamode)
            {
                case GroupAddressMode.FreeLayer:
                    szaddr_start = String.Format("({0})", npEntry.Address);
                    szaddr_end = String.Format("({0})", npEntry.Address + npEntry.Size - 1);
                    break;
            }
            return string.Format("{0}..{1} '{2}'", szaddr_start, szaddr_end, name);
        }

        /// <summary>
        /// Liefert einen TreeView-Text fuer die MidGroup.
        /// </summary>
        /// <param name="address"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private string BuildGroupAddressMidString(UInt16 address, string name)
        {
            // Only TrippleLayer produces an address text; in other modes sadr stays null and the
            // label becomes " 'name'".
            string sadr = null;

            switch (m_Gam)
            {
                case GroupAddressMode.TrippleLayer:
                    sadr = WelraTia.Ett.Common.AddressCalc.AdressMidAsStringTripple(address);
                    break;
            }
            return string.Format("{0} '{1}'", sadr, name);
        }

        /// <summary>
        /// Anzeigeimage Abhängig vom Typ.
        /// </summary>
        /// <param name="np"></param>
        /// <param name="treeNode"></param>
        private void GetImage(NodePropertyKnx np, TreeNode treeNode)
        {
            // Types without a case here keep the TreeNode's default image index.
            switch (np.Typ)
            {
                case RangeTyp.Root:
                    if (m_Gam == GroupAddressMode.FreeLayer)
                    {
                        treeNode.ImageIndex = 0;
                        treeNode.SelectedImageIndex = 0;
                    }
                    else
                    {
                        treeNode.ImageIndex = 6;
                        treeNode.SelectedImageIndex = 6;
                    }
                    break;
                case RangeTyp.MainGroup:
                    treeNode.ImageIndex = 1;
                    treeNode.SelectedImageIndex = 1;
                    break;
                case RangeTyp.MidGroup:
                    treeNode.ImageIndex = 2;
                    treeNode.SelectedImageIndex = 2;
                    break;
                case RangeTyp.SubGroup:
                    treeNode.ImageIndex = 3;
                    treeNode.SelectedImageIndex = 3;
                    break;
                case RangeTyp.FreeGroup:
                    treeNode.ImageIndex = 4;
                    treeNode.SelectedImageIndex = 4;
                    break;
                case RangeTyp.ReferencedSubGroup:
                    treeNode.ImageIndex = 5;
                    treeNode.SelectedImageIndex = 5;
                    break;
            }
        }
        /// <summary>
        /// Create the Conext Menu concerning RangeTyp
        /// </summary>
        /// <param name="rt"></param>
        /// <returns></returns>
        private ContextMenuStrip CreateContextMenu(RangeTyp rt)
        {
            // The strip is named after the RangeTyp. In FreeLayer, the root offers add range, sub
            // groups offer edit and delete, and any other type offers add/edit range, add sub and
            // delete. In the other modes, a FreeGroup gets only the expand/collapse items added at
            // the end.
            ContextMenuStrip cms = CreateContextMenuStrip(rt.ToString());
            DateTime workStart = DateTime.Now;
            #region NO_GROUP_MODE
            if (m_Gam == GroupAddressMode.FreeLayer)
            {
                if (rt == RangeTyp.Root)
                {
                    cms.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmKnxTyp.cmAddRange, Properties.Resources.GAFree));
                }
                else if (rt == RangeTyp.SubGroup || rt == RangeTyp.ReferencedSubGroup)
                {
                    cms.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmKnxTyp.cmEditSubFree, Properties.Resources.GASub));
                    cms.Items.Add(new ToolStripSeparator());
                    cms.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmKnxTyp.cmDelRange, Properties.Resources.Delete));
                }
                else
                {
                    cms.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmKnxTyp.cmAddRange, Properties.Resources.GAFree));
                    cms.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmKnxTyp.cmEditRange, Properties.Resources.GAFree));
                    cms.Items.Add(new ToolStripSeparator());
                    cms.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmKnxTyp.cmAddSubFree, Properties.Resources.GASub));
                    cms.Items.Add(new ToolStripSeparator());
                    cms.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmKnxTyp.cmDelRange, Properties.Resources.Delete));
                }
            }
            #endregion
            else
            {
                #region add Template-Range
                if (rt == RangeTyp.Root)
                {
                    cms.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmKnxTyp.cmAddMainGroup, Properties.Resources.GAMain));
                }
                else if (rt == RangeTyp.MidGroup)
                {
                    cms.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmKnxTyp.cmEditMidGroup, Properties.Resources.GAMid));
                    cms.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmKnxTyp.cmAddSubGroup, Properties.Resources.GASub));
                    cms.Items.Add(new ToolStripSeparator());
                    cms.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmKnxTyp.cmDelGroup, Properties.Resources.Delete));
                }
                // This is a separate if, not an else-if, but a RangeTyp cannot match both checks,
                // so at most one block adds items.
                if (rt == RangeTyp.SubGroup || rt == RangeTyp.ReferencedSubGroup)
                {
                    cms.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmKnxTyp.cmEditSubGroup, Properties.Resources.GASub));
                    cms.Items.Add(new ToolStripSeparator());
                    cms.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmKnxTyp.cmDelGroup, Properties.Resources.Delete));
                }
                #endregion

                #region 2 Mode
                // A main group's add item depends on depth: TrippleLayer adds mid groups, and
                // DoubleLayer adds sub groups directly through cmAddSubGroupfromDouble.
                if (m_Gam == GroupAddressMode.TrippleLayer)
                {
                    if (rt == RangeTyp.MainGroup)
                    {
                        cms.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmKnxTyp.cmEditMainGroup, Properties.Resources.GAMain));
                        cms.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmKnxTyp.cmAddMidGroup, Properties.Resources.GAMid));
                        cms.Items.Add(new ToolStripSeparator());
                        cms.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmKnxTyp.cmDelGroup, Properties.Resources.Delete));
                    }
                }
                else if (m_Gam == GroupAddressMode.DoubleLayer)
                {
                    if (rt == RangeTyp.MainGroup)
                    {
                        cms.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmKnxTyp.cmEditMainGroup, Properties.Resources.GAMain));
                        cms.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmKnxTyp.cmAddSubGroupfromDouble, Properties.Resources.GASub));
                        cms.Items.Add(new ToolStripSeparator());
                        cms.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmKnxTyp.cmDelGroup, Properties.Resources.Delete));
                    }
                }
                #endregion
            }
            // Every menu built here ends with Expand All, Expand and Collapse;
            // ContextMenu_ItemClicked handles those locally.
            cms.Items.Add(new ToolStripSeparator());
            cms.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmKnxTyp.CmExpandAll, Properties.Resources.ExpandAll));
            cms.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmKnxTyp.CmExpand, Properties.Resources.Expand));
            cms.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmKnxTyp.CmCollapse, Properties.Resources.Collapse));

            // Each newly built strip gets its own handler; a new strip is built on every
            // right-click.
            cms.ItemClicked += new ToolStripItemClickedEventHandler(ContextMenu_ItemClicked);
            tsContextzuw += (DateTime.Now - workStart);
            return cms;
        }

        private static ContextMenuStrip CreateContextMenuStrip(string _Name)
        {
            ContextMenuStrip cms = new ContextMenuStrip();
            cms.Name = _Name;

            return cms;
        }

        private System.Windows.Forms.ToolStripMenuItem CreateToolStripMenuItem(ContextMenuItem.CmKnxTyp typ, Image _Image)
        {
            DateTime workStart = DateTime.Now;
            // The text starts as the enum name and is replaced when treeView1MouseUp translates
            // the strip. The Tag carries the CmKnxTyp that click handling and
            // GetSelectedContextMenuItem read back. Magenta pixels in the image are drawn
            // transparent.
            ToolStripMenuItem tsmi = new ToolStripMenuItem(typ.ToString());
            tsmi.Name = typ.ToString();
            tsmi.Tag = typ;
            tsmi.Image = _Image;
            tsmi.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsToolStrip += (DateTime.Now - workStart);
            return tsmi;
        }
        /// <summary>
        /// Verzoegern Kontextmenuerstellung.
        /// </summary>
        /// <param name="_cms"></param>
        /// <param name="typ"></param>
        /// <param name="_Image"></param>
        private void AddItem(System.Windows.Forms.ContextMenuStrip _cms, ContextMenuItem.CmKnxTyp typ, Image _Image)
        {
            // Builds one item through CreateToolStripMenuItem and appends it to the given strip.
            ToolStripMenuItem tsmi = CreateToolStripMenuItem(typ, _Image);
            _cms.Items.Add(tsmi);
        }

        private void treeView1MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    // The translation namespace is taken from this method so menu texts are looked
                    // up in the same namespace as in Trans.
                    string NameSpace = ETTTranslator.NameSpace(System.Reflection.MethodBase.GetCurrentMethod());
                    
                    TreeNode t = this.treeViewKnx.SelectedNode = this.treeViewKnx.GetNodeAt(e.X, e.Y);
                    NodePropertyKnx np = (NodePropertyKnx)t.Tag;
                    if (null == np)
                    {
                        np = new NodePropertyKnx();
                        np.Typ = RangeTyp.Root;
                    }
                    ContextMenuStrip cms = CreateContextMenu(np.Typ);
                    ETTTranslator.Instance.Translate(NameSpace, cms);
                    // The mouse position is relative to the tree view, which fills this control
                    // from (0,0), so converting it with this control's PointToScreen gives the
                    // right screen point.
                    cms.Show(this.PointToScreen(e.Location));
                }
            }
            catch
            {
                ;
            }
        }
        #endregion

        #region ContextMenu_ItemClicked
        private void ContextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem is System.Windows.Forms.ToolStripMenuItem)
            {
                // The item is kept so GetSelectedContextMenuItem can read its Tag after the event.
                // Separators are not ToolStripMenuItems and are ignored.
                m_ToolStripItem = (ToolStripMenuItem)e.ClickedItem;
                switch ((ContextMenuItem.CmKnxTyp)m_ToolStripItem.Tag)
                {
                    case ContextMenuItem.CmKnxTyp.CmExpand:
                        this.treeViewKnx.SelectedNode.Expand();
                        break;
                    case ContextMenuItem.CmKnxTyp.CmExpandAll:
                        this.treeViewKnx.SelectedNode.ExpandAll();
                        break;
                    case ContextMenuItem.CmKnxTyp.CmCollapse:
                        this.treeViewKnx.SelectedNode.Collapse();
                        break;
                    default:
                        // Every action except expand/collapse goes to the presenter as a
                        // ContextMenu event.
                        SendEvent(ComunicationEventArgs.eventType.ContextMenu);
                        break;
                }
            }
        }

        #endregion

        #region SendEvent
        private void SendEvent(ComunicationEventArgs.eventType type)
        {
            // With no subscriber, nothing is raised.
            if (OnCommunication == null)
                return;
            ComunicationEventArgs cea = new ComunicationEventArgs(type);
            OnCommunication(this, cea);
        }
        #endregion

        #region TranslateContextMenu
        private void TranslateContextMenu(ETTTranslator _Translator, string _NameSpace, TreeNodeCollection _tnc)
        {
            // **************************************************
            // Rekursive Funktion um ContextMenu Items anpassen
            // **************************************************
            if (_tnc == null) return;
            // Walks every node depth-first and translates each node's ContextMenuStrip.
            foreach (TreeNode t in _tnc)
            {
                _Translator.Translate(_NameSpace, t.ContextMenuStrip);
                TranslateContextMenu(_Translator, _NameSpace, t.Nodes);
            }
        }
        #endregion

        #region public events
        /// <summary>
        /// Raised by SendEvent with the event type; the presenter is expected to listen here.
        /// </summary>
        public event CommunicationHandler OnCommunication;
        #endregion
        #region attributes

        /// <summary>
        /// Created once in the constructor; drag checks, drops and double-clicks call into it
        /// directly.
        /// </summary>
        private KnxViewPresenter m_KnxPresenter;
        /// <summary>
        /// Temporary node shared by RefreshData (saved state) and GenerateNodes (node being built).
        /// </summary>
        private System.Windows.Forms.TreeNode m_TmpTreeNode;
        private System.Windows.Forms.TreeNode m_Root;

        //store the Gui status of each GroupAddressMode 
        private Dictionary<GroupAddressMode, System.Windows.Forms.TreeNode> m_NodeStateList;
        private Dictionary<GroupAddressMode, System.Drawing.Point> m_TreePosList;

        //Member um den GruppAddresseMode zwischenzuspeichern
        private GroupAddressMode m_Gam;
        /// <summary>
        /// Recreated on every RefreshData; it reads and restores the scroll position and the
        /// expansion state.
        /// </summary>
        private TreeViewHelper m_TvHelper;
        private AddKnxFreeRangeForm m_AddItemForm;
        private EditKnxGroupForm m_EditItemForm;
        private EditKnxFreeRangeForm m_EditItemFreeForm;
        private DeleteKnxElementForm m_DeleteKnxElement;
        /// <summary>
        /// Replaced on every DragOver over a node, then completed by FillDragDropObject and
        /// Presenter_getDragData.
        /// </summary>
        private DragDrop m_DragDrop;
        private System.Windows.Forms.MouseButtons m_MouseButton;
        private System.Windows.Forms.DragEventArgs m_DragEventArgs;
        /// <summary>
        /// Client coordinates of the last DragOver, used by Presenter_getDragData to find the
        /// destination again.
        /// </summary>
        private System.Drawing.Point m_Point;
        //Contextmenueeintrag zwischenspeichern, ...
        private System.Windows.Forms.ToolStripMenuItem m_ToolStripItem;

        //entsprechende Interface Implementation
        private bool m_PresenterCheck;
        /// <summary>
        /// Dragged node from the last DragOver; null if the dragged data was not a TreeNode.
        /// </summary>
        private System.Windows.Forms.TreeNode m_SourceNode;

        // Double-Click
        private ContextMenuItem m_contextMenuT;

        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here; the tree view is a child control and is
            // disposed through base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer generated code

        /// <summary>
        /// InitializeComponent assigns a TreeViewVista instance to this TreeView field.
        /// </summary>
        private System.Windows.Forms.TreeView treeViewKnx;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeViewKnx = new TreeViewVista();
            this.SuspendLayout();
            // 
            // treeViewKnx
            // 
            this.treeViewKnx.AllowDrop = true;
            this.treeViewKnx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewKnx.Location = new System.Drawing.Point(0, 0);
            this.treeViewKnx.Name = "treeViewKnx";
            this.treeViewKnx.Size = new System.Drawing.Size(303, 303);
            this.treeViewKnx.TabIndex = 0;
            this.treeViewKnx.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView1_ItemDrag);
            this.treeViewKnx.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeViewKnx.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView1_DragDrop);
            this.treeViewKnx.DragOver += new System.Windows.Forms.DragEventHandler(this.treeView1_DragOver);
            this.treeViewKnx.DoubleClick += new System.EventHandler(this.treeViewKnx_DoubleClick);
            this.treeViewKnx.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeView1MouseUp);
            // 
            // KnxView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.treeViewKnx);
            this.MinimumSize = new System.Drawing.Size(50, 50);
            this.Name = "KnxView";
            this.Size = new System.Drawing.Size(303, 303);
            this.ResumeLayout(false);
        }

        #region ProcessCmdKey
        /// <summary>
        /// Wenn F2 oder ENTER für Rename gedrückt, dann soll der Editdialog für Edit Range anzeigen.
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            // Return and F2 are always consumed (true is returned), even with no selection or with
            // the root selected, so the tree view never receives them. The tag imitates a menu
            // choice: FreeGroup gives cmEditRange, a FreeLayer sub group gives cmEditSubFree, and
            // anything else gives cmEditMainGroup. Example: a sub group in TrippleLayer sends
            // cmEditMainGroup, which GetSelectedContextMenuItem maps to Edit.
            if (keyData == Keys.Return || keyData == Keys.F2)
            {
                NodePropertyKnx npk = this.treeViewKnx.SelectedNode == null ? null : (NodePropertyKnx)this.treeViewKnx.SelectedNode.Tag;
                if (npk != null)
                {
                    m_ToolStripItem = new ToolStripMenuItem();
                    if (npk.Typ == RangeTyp.FreeGroup)
                    {
                        m_ToolStripItem.Tag = (Object)ContextMenuItem.CmKnxTyp.cmEditRange;
                    }
                    else if ((m_Gam == GroupAddressMode.FreeLayer) &&
                        (npk.Typ == RangeTyp.ReferencedSubGroup || npk.Typ == RangeTyp.SubGroup))
                    {
                        m_ToolStripItem.Tag = (Object)ContextMenuItem.CmKnxTyp.cmEditSubFree;
                    }
                    else
                    {
                        m_ToolStripItem.Tag = (Object)ContextMenuItem.CmKnxTyp.cmEditMainGroup;
                    }

                    SendEvent(ComunicationEventArgs.eventType.ContextMenu);
                }
            }
            else
            {
                // All other keys get the default handling.
                return base.ProcessCmdKey(ref msg, keyData);
            }
            return true;
        }
        #endregion

        #region OnDoubleClick
        /// <summary>
        /// Doppelklick des Benutzers auf den selektierten Knoten.
        /// </summary>
        /// <param name="e"></param>
        private void treeViewKnx_DoubleClick(object sender, EventArgs e)
        {
            // Only sub groups and referenced sub groups reach the presenter. m_contextMenuT is set
            // to EditRange in FreeLayer and to Edit otherwise, and DoubleClick makes the presenter
            // read it through GetDoubleClickInfo. For other node types m_contextMenuT is replaced,
            // but the presenter is not called.
            if (this.treeViewKnx.SelectedNode != null)
            {
                if (this.treeViewKnx.SelectedNode.Tag != null)
                {
                    NodePropertyKnx npk = (NodePropertyKnx)this.treeViewKnx.SelectedNode.Tag;
                    ContextMenuItem cmi = new ContextMenuItem(npk);
                    m_contextMenuT = new ContextMenuItem(npk);
                    if (npk.Typ == RangeTyp.SubGroup ||
                        npk.Typ == RangeTyp.ReferencedSubGroup)
                    {
                        if (m_Gam == GroupAddressMode.FreeLayer)
                        {
                            m_contextMenuT.Typ = ContextMenuItem.TypEnum.EditRange;
                        }
                        else
                        {
                            m_contextMenuT.Typ = ContextMenuItem.TypEnum.Edit;
                        }
                        m_KnxPresenter.DoubleClick();
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
