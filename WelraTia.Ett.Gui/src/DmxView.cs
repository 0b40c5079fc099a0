/*
 * A WinForms user control that shows a tree of NodePropertyDmx model objects and passes the user's
 * actions on to a DmxViewPresenter. The control creates the presenter in its constructor. ShowData
 * and RefreshDataInvoke rebuild TreeNodes recursively, and each node gets its model object as Tag,
 * an image index and a context menu that depends on its type. Menu clicks, double-clicks,
 * Return/F2 and drag-and-drop first store their details in fields (m_ToolStripItem,
 * m_contextMenuT, m_DragDrop, m_PresenterCheck) and only then call the presenter, so the public
 * getters can read these fields during that call. ShowModalWindow maps a menu type to an editing
 * form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZALNOVIO.ALBEZO.Language;
using WelraTia.Ett.Common;
using WelraTia.Ett.Logic;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;
using ContextMenuItem = WelraTia.Ett.Logic.ContextMenuItem;
using WelraTia.Ett.Gui.DmxWindows;

namespace WelraTia.Ett.Gui
{
    public partial class DmxView : UserControl, IDmxView
    {
        /// <summary>
        /// Created in the constructor with this view as its argument; every user action below ends
        /// in a call on it.
        /// </summary>
        private DmxViewPresenter m_Presenter;
        /// <summary>
        /// Root node built by ShowData; ShowData replaces it on each call.
        /// </summary>
        private TreeNode m_RootNode;
        /// <summary>
        /// Either the last menu item clicked or an item that ProcessCmdKey creates; its Tag holds
        /// the CmDmxTyp that GetSelectedContextMenuItem reads, and that method uses the field
        /// without a null check, so it must be assigned before the method is called.
        /// </summary>
        private ToolStripItem m_ToolStripItem;
        /// <summary>
        /// Helper that RefreshData uses to save and restore the scroll position and the expansion
        /// state; RefreshData creates a new one on each refresh.
        /// </summary>
        private TreeViewHelper m_TvHelper;
        /// <summary>
        /// Expansion state of the old tree, saved before it is cleared and applied to
        /// m_NewTreeNode.
        /// </summary>
        private TreeNode m_TreeNodeState;
        /// <summary>
        /// Root of the tree that RefreshData builds while it is not yet attached to treeViewDmx.
        /// </summary>
        private TreeNode m_NewTreeNode;
        /// <summary>
        /// Set on each double-click on a node that has a Tag, and returned by GetDoubleClickInfo;
        /// it stays null until the first such double-click.
        /// </summary>
        private ContextMenuItem m_contextMenuT;
        private bool m_Master;
        /// <summary>
        /// Arguments of the last drop, kept so that TreeViewDragDropVerarbeiten can read the data
        /// and the pointer position.
        /// </summary>
        private DragEventArgs m_DragEventArgs;
        /// <summary>
        /// True when the drop effect chosen in DragOver was Copy, that is, when Ctrl was held.
        /// </summary>
        private bool m_DragdropCopy;
        /// <summary>
        /// Source and destination model objects of the current drag, exposed through
        /// Presenter_getDragData; it stays null until a DragOver happens over a node.
        /// </summary>
        private DragDrop m_DragDrop;
        private TreeNode m_SourceNode;
        private Point m_Point;
        /// <summary>
        /// Result of the drag check, set through Presenter_setCheckResult or the PresenterCheck
        /// property, and read in DragOver right after m_Presenter.DragCheck().
        /// </summary>
        private bool m_PresenterCheck;
        private MouseButtons m_MouseButton;
        /// <summary>
        /// Node under the pointer during the last DragOver, used together with its time stamp to
        /// expand a node the pointer rests on.
        /// </summary>
        private TreeNode m_LastDragDestination = null;
        private DateTime m_LastDragDestinationTime = new DateTime();
        /// <summary>
        /// Shown in square brackets after the translated root text; it stays empty until
        /// SetPhysicalAddress is called.
        /// </summary>
        private string m_PhysicalAddress = string.Empty;

        /// <summary>
        /// constructor
        /// </summary>
        public DmxView()
        {
            InitializeComponent();
            // Created after InitializeComponent, so treeViewDmx already exists when the presenter
            // works with the view.
            m_Presenter = new DmxViewPresenter(this);
            if (Properties.Settings.Default.ModernStyle)
            {
                treeViewDmx.ShowLines = false;
            }

            // Called last, so the tree's line style is already set before any data is loaded.
            m_Presenter.DataFromModel();

        }

        /// <summary>
        /// Only this control reads the mode; a double-click on a KNX group node uses it to choose
        /// between the sub-group editor and the free-range editor.
        /// </summary>
        public GroupAddressMode Gam { private get; set; }

        /// <summary>
        /// add all child nodes to the treeview
        /// </summary>
        /// <param name="np">node property</param>
        public void ShowData(NodePropertyDmx np)
        {
            // Adds a new root beside any nodes already present, because nothing clears the tree
            // first; RefreshData is the method that replaces the tree.
            m_RootNode = new TreeNode();
            FillTvRek(np, m_RootNode);
            // Overwrites the model name that FillTvRek gave the root; Translate later replaces
            // this with the translated root text and the physical address.
            m_RootNode.Text = "Dmx";
            treeViewDmx.Nodes.Add(m_RootNode);
            treeViewDmx.ExpandAll();
            // Each ImageIndex set by GetImage points into this list, so the order of the list must
            // match those numbers.
            treeViewDmx.ImageList = GetImageList();
        }

        public void SetMaster(bool master)
        {
            m_Master = master;
        }

        public void SetPhysicalAddress(string phAddr)
        {
            m_PhysicalAddress = phAddr;
        }

        #region translate

        public void Translate()
        {
            ETTTranslator translator = ETTTranslator.Instance;
            // The namespace comes from the current method via reflection and serves as the key for
            // every translator lookup below.
            string nameSpace = ETTTranslator.NameSpace(System.Reflection.MethodBase.GetCurrentMethod());
            // Translates the root text first, then the tree's own menu, then the context menus of
            // all nodes.
            TreeViewSetNodeZeroText(translator, nameSpace);
            ContextMenuStrip ctMenu = treeViewDmx.ContextMenuStrip;
            if (ctMenu != null)
            {
                translator.Translate(nameSpace, ctMenu);
            }
            // Walks all nodes recursively, because every node has its own context menu.
            Translate(translator, nameSpace, treeViewDmx.Nodes);
        }

        private void TreeViewSetNodeZeroText(ETTTranslator Translator, string sNameSpace)
        {
            // When called from a thread other than the UI thread, the call is repeated on the UI
            // thread through Invoke, which waits until it is done.
            if (treeViewDmx.InvokeRequired)
            {
                treeViewDmx.Invoke(
                    new EventHandler(
                        delegate
                        {
                            TreeViewSetNodeZeroText(Translator, sNameSpace);
                        }));
            }
            else
            {
                // Needs treeViewDmx.Nodes[0] to exist, so it fails on an empty tree; for a
                // translated text "T" and the address "A" the result is "T [A]", and an empty
                // address gives "T []".
                treeViewDmx.Nodes[0].Text =
                    string.Format("{0} [{1}]",
                                  Translator.Translate(sNameSpace, treeViewDmx.Name, "RootText"), m_PhysicalAddress);
            }
        }

        public ETTTranslatedTextCollection Translate(ETTTranslatedTextCollection eTTTranslatedTextCollection)
        {
            // Fills the given collection in place from the "DmxViewCollection" table and returns
            // the same instance.
            ETTTranslator translator = ETTTranslator.Instance;
            string nameSpace = ETTTranslator.NameSpace(System.Reflection.MethodBase.GetCurrentMethod());
            string stringTableName = "DmxViewCollection";
            translator.Translate(nameSpace, stringTableName, eTTTranslatedTextCollection);
            return eTTTranslatedTextCollection;
        }

        #endregion translate

        /// <summary>
        /// set context menu selected by right mouse click - used by node controller
        /// </summary>
        /// <returns>context menu</returns>
        public ContextMenuItem GetSelectedContextMenuItem()
        {
            // Requires a selected node whose Tag is a NodePropertyDmx, and an m_ToolStripItem that
            // has already been set.
            NodePropertyDmx np = (NodePropertyDmx)treeViewDmx.SelectedNode.Tag;
            ContextMenuItem cm = new ContextMenuItem(np);
            // An item with no Tag keeps the DmxTyp default of the new ContextMenuItem; this
            // happens with the item that ProcessCmdKey creates for node types its switch does not
            // list, such as Root.
            if (m_ToolStripItem.Tag != null)
            {
                cm.DmxTyp = (ContextMenuItem.CmDmxTyp)m_ToolStripItem.Tag;
            }
            return cm;
        }

        /// <summary>
        /// set double-click info
        /// </summary>
        /// <returns>context menu</returns>
        public ContextMenuItem GetDoubleClickInfo()
        {
            // Reuses the object from the last double-click and only points it at the node selected
            // now, so its DmxTyp is still the one chosen at that double-click.
            NodePropertyDmx np = (NodePropertyDmx)treeViewDmx.SelectedNode.Tag;
            m_contextMenuT.NodePropertyDmx = np;
            return m_contextMenuT;
        }

        /// <summary>
        /// shows modal window - for some kind of editing functionality
        /// </summary>
        /// <param name="contextMenuT">context menu item</param>
        public void ShowModalWindow(ContextMenuItem contextMenuT)
        {
            // Menu types without a case, such as expand, collapse and CmDmxDeleteLimits, do
            // nothing here; ContextMenu_ItemClicked already handles the expand and collapse types.
            switch (contextMenuT.DmxTyp)
            {
                case ContextMenuItem.CmDmxTyp.CmDmxGroupAdd:
                    pDmxChannelGroupCreate();
                    break;
                case ContextMenuItem.CmDmxTyp.CmDmxGroupEdit:
                    pDmxChannelGroupEdit();
                    break;
                case ContextMenuItem.CmDmxTyp.CmDmxChannelAdd:
                    pDmxChannelCreate();
                    break;
                case ContextMenuItem.CmDmxTyp.CmDmxChannelDel:
                    pDmxChannelDelete();
                    break;
                case ContextMenuItem.CmDmxTyp.CmDmxChannelEdit:
                    pDmxChannelEdit();
                    break;
                case ContextMenuItem.CmDmxTyp.CmDmxGroupDel:
                    pDmxChannelGroupDelete();
                    break;
                case ContextMenuItem.CmDmxTyp.CmDmxObjectEdit:
                    pDmxObjectBind();
                    break;
                case ContextMenuItem.CmDmxTyp.CmDmxGroupAddressAdd:
                    pGroupAddressCreate();
                    break;
                // This type opens no window; the menu item goes straight to the presenter.
                case ContextMenuItem.CmDmxTyp.CmTransmitting:
                    // setzt das TX Flag direkt
                    m_Presenter.SetTransmitting(contextMenuT);
                    break;
                case ContextMenuItem.CmDmxTyp.CmDmxSubGroupEdit:
                    pGroupAddressEdit();
                    break;
                case ContextMenuItem.CmDmxTyp.CmDmxSubGroupDecouple:
                    pGroupAddressGroupCreate();
                    break;
                case ContextMenuItem.CmDmxTyp.CmDmxSubRangeEdit:
                    pDmxObjectGroupAddressFreerangeEdit();
                    break;
                case ContextMenuItem.CmDmxTyp.CmDmxMasterChEdit:
                    pDmxChannelMasterEdit();
                    break;
                case ContextMenuItem.CmDmxTyp.CmDmxKnxSetup:
                    pZalnovioKnxParameter();
                    break;
                case ContextMenuItem.CmDmxTyp.CmDmxLimitEdit:
                    pSettingsGrenzwertparameter();
                    break;
            }
        }

        /// <summary>
        /// Each of these helpers creates a new form without arguments and opens it with Show(this);
        /// Show returns at once, and the form's owner is the form that holds this control.
        /// </summary>
        private void pDmxObjectGroupAddressFreerangeEdit()
        {
            new EditKnxFreeRangeForm().Show(this);
        }

        private void pDmxChannelGroupEdit()
        {
            new EditDmxGroupForm().Show(this);
        }

        private void pDmxChannelEdit()
        {
            new EditDmxChannelForm().Show(this);
        }

        private void pDmxChannelMasterEdit()
        {
            new EditDmxMasterChannelForm().Show(this);
        }

        private void pDmxChannelGroupCreate()
        {
            new AddDmxGroupForm().Show(this);
        }

        private void pDmxChannelGroupDelete()
        {
            new DelDmxGroupForm().Show(this);
        }

        private void pGroupAddressGroupCreate()
        {
            new DecoupleSubGroupForm().Show(this);
        }

        private void pGroupAddressCreate()
        {
            new AddDmxGroupAddressForm().Show(this);
        }

        private void pGroupAddressEdit()
        {
            new EditKnxGroupForm().Show(this);
        }

        private void pDmxChannelDelete()
        {
            new DelDmxChannelForm().Show(this);
        }

        private void pDmxChannelCreate()
        {
            new AddDmxChannelForm().Show(this);
        }

        private void pDmxObjectBind()
        {
            new EditDmxObjectForm().Show(this);
        }

        private void pZalnovioKnxParameter()
        {
            // This form and the next come from the KnxWindows and SettingsWindows namespaces, not
            // from DmxWindows.
            new KnxWindows.EditKnxParameterForm().Show(this);
        }

        private void pSettingsGrenzwertparameter()
        {
            new SettingsWindows.LimitParamsForm().Show(this);
        }
        /// <summary>
        /// Treeview aktualisieren
        /// </summary>
        /// <param name="tree"></param>
        public void RefreshDataInvoke(NodePropertyDmx tree)
        {
            // Lets a thread other than the UI thread refresh the tree; Invoke runs RefreshData on
            // the UI thread and blocks until it ends.
            if (treeViewDmx.InvokeRequired)
            {
                treeViewDmx.Invoke(
                    new EventHandler(
                        delegate
                        {
                            RefreshData(tree);
                        }));
            }
            else
            {
                RefreshData(tree);
            }
        }

        #region Benachrichtigungen

        /// <summary>
        /// Benachrichtigungen
        /// </summary>
        /// <param name="p"></param>
        public void showNotification(string p)
        {
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            MessageBoxIcon icon = MessageBoxIcon.Warning;
            // The same text serves as both the message and the caption.
            MessageBox.Show(p, p, buttons, icon);
        }

        public bool ShowYesNoNotification(string text, string caption)
        {
            // Offers OK and Cancel; only OK returns true, and closing the box any other way
            // returns false.
            MessageBoxButtons buttons = MessageBoxButtons.OKCancel;
            MessageBoxIcon icon = MessageBoxIcon.Warning;
            DialogResult result = MessageBox.Show(text, caption, buttons, icon);
            return result == DialogResult.OK;
        }

        #endregion Benachrichtigungen

        /// <summary>
        /// Treeview Refresh method
        /// </summary>
        /// <param name="tree"></param>
        private void RefreshData(NodePropertyDmx tree)
        {
            Point toolRef;
            toolRef = new Point();

            m_TvHelper = new TreeViewHelper();
            // The scroll position is read before the tree is cleared, since clearing it loses the
            // position.
            toolRef = m_TvHelper.GetTreeViewScrollPos(treeViewDmx);

            // Saves which nodes are expanded in the current tree so the rebuilt tree can open the
            // same ones.
            m_TreeNodeState = m_TvHelper.SaveState(treeViewDmx);
            m_NewTreeNode = new TreeNode();
            // Builds the new tree apart from the control, so the old tree stays visible until the
            // swap.
            FillTvRek(tree, m_NewTreeNode);
            m_NewTreeNode.Text = Constants.Default.DMX;

            treeViewDmx.Nodes.Clear();

            // Applies the saved expansion state to the new nodes before they are added to the
            // control.
            m_TvHelper.LoadState(m_NewTreeNode, m_TreeNodeState);
            /* enthaltene Root-Node aufklappen */
            m_NewTreeNode.Expand();
            treeViewDmx.Nodes.Add(m_NewTreeNode);

            // Restored only after the new nodes are in the control, since before that there is
            // nothing to scroll.
            m_TvHelper.SetTreeViewScrollPos(treeViewDmx, toolRef);
            // New nodes come with menu texts that are plain enum names and with the constant root
            // text, so translation has to run again.
            Translate(); // Sprache muss noch mal gesetzt werden
        }

        /// <summary>
        /// Fills the nodes depth-first: each TreeNode gets the model object's name, the model
        /// object as Tag, its own context menu and an image, then one child per model child in
        /// model order. The recursion is as deep as the model.
        /// </summary>
        private void FillTvRek(NodePropertyDmx np, TreeNode tn)
        {
            tn.Text = np.Name;
            tn.Tag = np;
            tn.ContextMenuStrip = CreateContextMenu(np);
            GetImage(np, tn);

            if (np.ChildNodes.Count > 0)
            {
                foreach (NodePropertyDmx tmpNp in np.ChildNodes)
                {
                    TreeNode tnNext = new TreeNode();
                    tn.Nodes.Add(tnNext);
                    FillTvRek(tmpNp, tnNext);
                }
            }
        }

        /// <summary>
        /// Maps the node type and, for some types, the Overlaid flag to an index into GetImageList;
        /// for example, a green channel gets 23 when overlaid and 18 otherwise. The normal and
        /// selected index are always the same. Channel kinds without a case get 16, and DmxTyp
        /// values without a case leave both indexes as they are.
        /// </summary>
        private static void GetImage(NodePropertyDmx np, TreeNode treeNode)
        {
            switch (np.Typ)
            {
                case DmxTyp.Root:
                    if (np.Overlaid)
                    {
                        treeNode.ImageIndex = 15;
                        treeNode.SelectedImageIndex = 15;
                    }
                    else
                    {
                        treeNode.ImageIndex = 0;
                        treeNode.SelectedImageIndex = 0;
                    }
                    break;

                case DmxTyp.DmxGroup:
                    if (np.Overlaid)
                    {
                        treeNode.ImageIndex = 11;
                        treeNode.SelectedImageIndex = 11;
                    }
                    else
                    {
                        treeNode.ImageIndex = 1;
                        treeNode.SelectedImageIndex = 1;
                    }
                    break;
                case DmxTyp.DmxChannelMaster:
                    treeNode.ImageIndex = 2;
                    treeNode.SelectedImageIndex = 2;
                    break;
                case DmxTyp.DmxChannel:

                    switch (np.ChannelNodeTyp)
                    {
                        case ChannelNodeTyp.Red:
                            if (np.Overlaid)
                            {
                                treeNode.ImageIndex = 22;
                                treeNode.SelectedImageIndex = 22;
                            }
                            else
                            {
                                treeNode.ImageIndex = 17;
                                treeNode.SelectedImageIndex = 17;
                            }
                            break;
                        case ChannelNodeTyp.Green:
                            if (np.Overlaid)
                            {
                                treeNode.ImageIndex = 23;
                                treeNode.SelectedImageIndex = 23;
                            }
                            else
                            {
                                treeNode.ImageIndex = 18;
                                treeNode.SelectedImageIndex = 18;
                            }
                            break;
                        case ChannelNodeTyp.Blue:
                            if (np.Overlaid)
                            {
                                treeNode.ImageIndex = 24;
                                treeNode.SelectedImageIndex = 24;
                            }
                            else
                            {
                                treeNode.ImageIndex = 19;
                                treeNode.SelectedImageIndex = 19;
                            }
                            break;
                        case ChannelNodeTyp.White:
                            if (np.Overlaid)
                            {
                                treeNode.ImageIndex = 25;
                                treeNode.SelectedImageIndex = 25;
                            }
                            else
                            {
                                treeNode.ImageIndex = 20;
                                treeNode.SelectedImageIndex = 20;
                            }
                            break;
                        case ChannelNodeTyp.Direct:
                            if (np.Overlaid)
                            {
                                treeNode.ImageIndex = 26;
                                treeNode.SelectedImageIndex = 26;
                            }
                            else
                            {
                                treeNode.ImageIndex = 21;
                                treeNode.SelectedImageIndex = 21;
                            }
                            break;
                        // A channel of kind Master uses the same image as a DmxChannelMaster node.
                        case ChannelNodeTyp.Master:
                            treeNode.ImageIndex = 2;
                            treeNode.SelectedImageIndex = 2;
                            break;
                        default:
                            treeNode.ImageIndex = 16;
                            treeNode.SelectedImageIndex = 16;
                            break;
                    }
                    break;
                case DmxTyp.DmxObj:
                    treeNode.ImageIndex = 6;
                    treeNode.SelectedImageIndex = 6;
                    break;
                case DmxTyp.KnxGroup:
                    treeNode.ImageIndex = 7;
                    treeNode.SelectedImageIndex = 7;
                    break;
                case DmxTyp.KnxGroupTransm:
                    treeNode.ImageIndex = 8;
                    treeNode.SelectedImageIndex = 8;
                    break;
                case DmxTyp.LimitGroup:
                    treeNode.ImageIndex = 27;
                    treeNode.SelectedImageIndex = 27;
                    break;
                // Limit groups and limit items share image 27.
                case DmxTyp.LimitItem:
                    treeNode.ImageIndex = 27;
                    treeNode.SelectedImageIndex = 27;
                    break;
            }
        }

        /// <summary>
        /// Images get their indexes from the order of the Add calls, as the trailing comments show;
        /// inserting or removing an entry shifts every later index that GetImage uses. Each call
        /// creates a new list.
        /// </summary>
        private ImageList GetImageList()
        {
            ImageList imgLst = new ImageList();
            // Magenta pixels in the resource images are shown as transparent.
            imgLst.TransparentColor = Color.Magenta;
            imgLst.Images.Add(Properties.Resources.DmxRoot); //0
            imgLst.Images.Add(Properties.Resources.DmxGroup); //1
            imgLst.Images.Add(Properties.Resources.DmxMaster); //2
            imgLst.Images.Add(Properties.Resources.DmxKanal1Bit); //3
            imgLst.Images.Add(Properties.Resources.DmxKanal4Bit); //4
            imgLst.Images.Add(Properties.Resources.DmxKanal8Bit); //5 ohne
            imgLst.Images.Add(Properties.Resources.KNXObjectEts); //6
            imgLst.Images.Add(Properties.Resources.GASubBnd); //7
            imgLst.Images.Add(Properties.Resources.GASubBndTx); //8
            imgLst.Images.Add(Properties.Resources.DmxMaster); //9
            imgLst.Images.Add(Properties.Resources.Exit); //10
            imgLst.Images.Add(Properties.Resources.DmxGroupOverlay); //11
            imgLst.Images.Add(Properties.Resources.DMXKanal1Overlay); //12
            imgLst.Images.Add(Properties.Resources.DMXKanal4Overlay); //13
            imgLst.Images.Add(Properties.Resources.DMXKanal8Overlay); //14
            imgLst.Images.Add(Properties.Resources.RootUeber); //15
            imgLst.Images.Add(Properties.Resources.DmxKanal); //16 2WertChannel

            imgLst.Images.Add(Properties.Resources.ChannelRed);//17
            imgLst.Images.Add(Properties.Resources.ChannelGreen); //18
            imgLst.Images.Add(Properties.Resources.ChannelBlue);//19
            imgLst.Images.Add(Properties.Resources.ChannelWhite);//20
            imgLst.Images.Add(Properties.Resources.ChannelDirect);//21

            imgLst.Images.Add(Properties.Resources.ChannelRedOverlay);//22
            imgLst.Images.Add(Properties.Resources.ChannelGreenOverlay); //23
            imgLst.Images.Add(Properties.Resources.ChannelBlueOverlay);//24
            imgLst.Images.Add(Properties.Resources.ChannelWhiteOverlay);//25
            imgLst.Images.Add(Properties.Resources.ChannelDirectOverlay);//26
            imgLst.Images.Add(Properties.Resources.Grenzwert16x16);//27

            return imgLst;
        }

        /// <summary>
        /// Builds one menu per node: the entries specific to its type come first, then a separator
        /// and the expand/collapse entries that every node gets. Each entry's text starts as the
        /// enum name, and Translate replaces it later.
        /// </summary>
        private ContextMenuStrip CreateContextMenu(NodePropertyDmx np)
        {
            DmxTyp t = np.Typ;
            // The strip is named after the node type, for example "DmxGroup".
            ContextMenuStrip cs = CreateContextMenuStrip(t.ToString());

            switch (t)
            {
                case DmxTyp.Root:
                    cs.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmDmxTyp.CmDmxKnxSetup, Properties.Resources.SetupKNX));
                    cs.Items.Add(new ToolStripSeparator());
                    cs.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmDmxTyp.CmDmxGroupAdd, Properties.Resources.DmxGroup));
                    break;
                case DmxTyp.DmxGroup:
                    cs.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmDmxTyp.CmDmxGroupEdit, Properties.Resources.DmxGroup));
                    cs.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmDmxTyp.CmDmxChannelAdd, Properties.Resources.ChannelDirect));
                    cs.Items.Add(new ToolStripSeparator());
                    cs.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmDmxTyp.CmDmxGroupDel, Properties.Resources.Delete));
                    break;
                case DmxTyp.DmxChannel:
                    cs.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmDmxTyp.CmDmxChannelEdit, Properties.Resources.ChannelDirect));
                    cs.Items.Add(new ToolStripSeparator());
                    cs.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmDmxTyp.CmDmxChannelDel, Properties.Resources.Delete));
                    break;
                case DmxTyp.DmxChannelMaster:
                    cs.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmDmxTyp.CmDmxMasterChEdit, Properties.Resources.DmxMaster));
                    cs.Items.Add(new ToolStripSeparator());
                    cs.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmDmxTyp.CmDmxChannelDel, Properties.Resources.Delete));
                    break;
                case DmxTyp.DmxObj:
                    cs.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmDmxTyp.CmDmxObjectEdit, Properties.Resources.KNXObjectEts));
                    cs.Items.Add(new ToolStripSeparator());
                    cs.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmDmxTyp.CmDmxGroupAddressAdd, Properties.Resources.GASub));
                    break;
                case DmxTyp.KnxGroup:
                    // Requires a parent node; the Transmitting entry appears only under a DmxObj
                    // parent.
                    if (np.ParentNode.Typ == DmxTyp.DmxObj)
                    {
                        cs.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmDmxTyp.CmTransmitting, Properties.Resources.GASubBndTx));
                        cs.Items.Add(new ToolStripSeparator());
                    }
                    cs.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmDmxTyp.CmDmxSubGroupEdit, Properties.Resources.GASub));
                    cs.Items.Add(new ToolStripSeparator());
                    cs.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmDmxTyp.CmDmxSubGroupDecouple, Properties.Resources.Delete));

                    break;
                case DmxTyp.KnxGroupTransm:
                    cs.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmDmxTyp.CmDmxSubGroupEdit, Properties.Resources.GASubBndTx));
                    cs.Items.Add(new ToolStripSeparator());
                    cs.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmDmxTyp.CmDmxSubGroupDecouple, Properties.Resources.Delete));
                    break;
                case DmxTyp.LimitGroup:
                    cs.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmDmxTyp.CmDmxDeleteLimits, Properties.Resources.Delete));
                    break;
                case DmxTyp.LimitItem:
                    cs.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmDmxTyp.CmDmxLimitEdit, Properties.Resources.Grenzwert16x16));
                    cs.Items.Add(new ToolStripSeparator());
                    cs.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmDmxTyp.CmDmxGroupAddressAdd, Properties.Resources.GASub));
                    break;
            }

            cs.Items.Add(new ToolStripSeparator());
            cs.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmDmxTyp.CmDmxExpandAll, Properties.Resources.ExpandAll));
            cs.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmDmxTyp.CmDmxExpand, Properties.Resources.Expand));
            cs.Items.Add(CreateToolStripMenuItem(ContextMenuItem.CmDmxTyp.CmDmxCollapse, Properties.Resources.Collapse));

            // Each strip has its own handler subscription, and all of them lead to
            // ContextMenu_ItemClicked.
            cs.ItemClicked += ContextMenu_ItemClicked;
            return cs;
        }

        private static ContextMenuStrip CreateContextMenuStrip(string _Name)
        {
            ContextMenuStrip cms = new ContextMenuStrip();
            cms.Name = _Name;
            return cms;
        }

        /// <summary>
        /// Text and Name are both the enum name, for example "CmDmxGroupAdd", and the Tag keeps the
        /// enum value that ContextMenu_ItemClicked and GetSelectedContextMenuItem cast back.
        /// </summary>
        private ToolStripMenuItem CreateToolStripMenuItem(ContextMenuItem.CmDmxTyp typ, Image image)
        {
            ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem(typ.ToString());
            toolStripMenuItem.Name = typ.ToString();
            toolStripMenuItem.Tag = typ;
            toolStripMenuItem.Image = image;
            toolStripMenuItem.ImageTransparentColor = Color.Magenta;
            return toolStripMenuItem;
        }

        #region eventhandling

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Every selection change goes to the presenter, including the one caused when
            // treeView1MouseUp sets SelectedNode.
            m_Presenter.AfterSelected();
        }

        private void treeViewDmx_DoubleClick(object sender, EventArgs e)
        {
            if (treeViewDmx.SelectedNode != null)
            {
                if (treeViewDmx.SelectedNode.Tag != null)
                {
                    NodePropertyDmx np = (NodePropertyDmx)treeViewDmx.SelectedNode.Tag;
                    ContextMenuItem cm = new ContextMenuItem(np);
                    // Replaced on every double-click on a node with a Tag, but the presenter is
                    // told only about KNX group nodes; for other nodes the object keeps its
                    // default DmxTyp.
                    m_contextMenuT = new ContextMenuItem(np);
                    if ((np.Typ == DmxTyp.KnxGroupTransm) || (np.Typ == DmxTyp.KnxGroup))
                    {
                        // FreeLayer mode chooses the free-range editor; every other mode chooses
                        // the sub-group editor.
                        if (Gam != GroupAddressMode.FreeLayer)
                        {
                            m_contextMenuT.DmxTyp = ContextMenuItem.CmDmxTyp.CmDmxSubGroupEdit;
                        }
                        else
                        {
                            m_contextMenuT.DmxTyp = ContextMenuItem.CmDmxTyp.CmDmxSubRangeEdit;
                        }
                        m_Presenter.DoubleClick();
                    }
                }
            }
        }

        private void ContextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Separators are not ToolStripMenuItems, so clicks on them are ignored.
            if ((e.ClickedItem as ToolStripMenuItem) != null)
            {
                // Stored before the presenter is called, so GetSelectedContextMenuItem can read
                // the Tag of this item.
                m_ToolStripItem = (ToolStripMenuItem)e.ClickedItem;

                // Expand and collapse act at once on SelectedNode, which treeView1MouseUp moves to
                // the node under a right click.
                switch ((ContextMenuItem.CmDmxTyp)m_ToolStripItem.Tag)
                {
                    case ContextMenuItem.CmDmxTyp.CmDmxExpand:
                        treeViewDmx.SelectedNode.Expand();
                        break;
                    case ContextMenuItem.CmDmxTyp.CmDmxExpandAll:
                        treeViewDmx.SelectedNode.ExpandAll();
                        break;
                    case ContextMenuItem.CmDmxTyp.CmDmxCollapse:
                        treeViewDmx.SelectedNode.Collapse();
                        break;
                    default:
                        break;
                }
                // Called for every item, including the expand and collapse entries that were just
                // handled here.
                m_Presenter.ContextMenuAction();
            }
        }

        private void treeView1MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Right-clicking empty space returns null and clears the selection; setting
                // SelectedNode also raises AfterSelect.
                treeViewDmx.SelectedNode = treeViewDmx.GetNodeAt(e.X, e.Y);
            }
        }

        private void Translate(ETTTranslator _Translator, string _NameSpace, TreeNodeCollection _tnc)
        {
            // Stops the recursion on a missing collection; leaf nodes have an empty collection, so
            // the loop simply does not run.
            if (_tnc == null) return;
            foreach (TreeNode treeNode in _tnc)
            {
                _Translator.Translate(_NameSpace, treeNode.ContextMenuStrip);
                Translate(_Translator, _NameSpace, treeNode.Nodes);
            }
        }

        /// <summary>
        /// Uses the same field that Presenter_setCheckResult sets.
        /// </summary>
        public bool PresenterCheck
        {
            get { return m_PresenterCheck; }
            set { m_PresenterCheck = value; }
        }

        #endregion

        #region DragDrop

        private void treeViewDmx_DragDrop(object sender, DragEventArgs e)
        {
            m_DragEventArgs = e;
            // Effect is the value that DragOver last chose: Copy when Ctrl was held, otherwise
            // Move.
            m_DragdropCopy = e.Effect == DragDropEffects.Copy;

            TreeViewDragDropVerarbeiten();
        }

        private void treeViewDmx_DragOver(object sender, DragEventArgs e)
        {
            // DragEventArgs gives screen coordinates, so they are converted to the tree's client
            // coordinates before the hit test.
            Point pointClient = treeViewDmx.PointToClient(new Point(e.X, e.Y));
            TreeNode nodeAt = treeViewDmx.GetNodeAt(pointClient.X, pointClient.Y);
            // With no node under the pointer, nothing here is updated.
            if (nodeAt == null)
            {
            }
            else
            {
                // A new object on each DragOver over a node, so Presenter_getDragData always
                // returns the latest source and target pair.
                m_DragDrop = new DragDrop();
                // Null when the dragged data is not a TreeNode.
                m_SourceNode = e.Data.GetData(typeof(TreeNode)) as TreeNode;
                m_Point = treeViewDmx.PointToClient(new Point(e.X, e.Y));
                TreeNode destinationNode = treeViewDmx.GetNodeAt(m_Point);
                FillDragDropObject(m_SourceNode, destinationNode);

                // Expands a node once the pointer has stayed on it for more than a second:
                // entering it at 0 s sets the time stamp, a DragOver at 0.5 s does nothing, and
                // one at 1.2 s expands it. Moving to another node resets the timer.
                if (destinationNode != m_LastDragDestination)
                {
                    m_LastDragDestination = destinationNode;
                    m_LastDragDestinationTime = DateTime.Now;
                }
                else
                {
                    TimeSpan diff = DateTime.Now.Subtract(m_LastDragDestinationTime);
                    if (diff.TotalSeconds > 1)
                    {
                        destinationNode.Expand();
                    }
                }

                if (e.Data.GetDataPresent(typeof(TreeNode)))
                {
                    // DragCheck has to run first, because PresenterCheck is read right after it.
                    m_Presenter.DragCheck();
                    if (PresenterCheck)
                    {
                        // KeyState bit 8 is the Ctrl key, so Ctrl-drag shows Copy; a plain drag
                        // shows Move.
                        if ((e.KeyState & 8) == 8) e.Effect = DragDropEffects.Copy;
                        else e.Effect = DragDropEffects.Move;
                    }
                    else e.Effect = DragDropEffects.None;
                }
                else e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Works out source and target again from the drop position and fills m_DragDrop; if no
        /// DragOver ever happened over a node, m_DragDrop is null and FillDragDropObject returns
        /// without doing anything.
        /// </summary>
        private void TreeViewDragDropVerarbeiten()
        {
            TreeNode sourceNode = m_DragEventArgs.Data.GetData(typeof(TreeNode)) as TreeNode;
            Point pointClient = treeViewDmx.PointToClient(new Point(m_DragEventArgs.X, m_DragEventArgs.Y));
            TreeNode destinationNode = treeViewDmx.GetNodeAt(pointClient);
            FillDragDropObject(sourceNode, destinationNode);

            if (destinationNode != null)
            {
                // Only Move drops reach the presenter; a Copy drop ends here.
                if (!m_DragdropCopy)
                {
                    m_Presenter.View_doDragDropWork();
                }
            }
        }

        /// <summary>
        /// Stores the model objects from the nodes' Tags, not the TreeNodes; a null node gives
        /// null.
        /// </summary>
        private void FillDragDropObject(TreeNode sourceNode, TreeNode destinationNode)
        {
            if (m_DragDrop == null) return;
            m_DragDrop.Source = sourceNode != null ? sourceNode.Tag : null;
            m_DragDrop.Destination = destinationNode != null ? destinationNode.Tag : null;
        }

        private void treeViewDmx_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeNode tn = (TreeNode)e.Item;
            m_MouseButton = e.Button;
            // Uses the TreeNode itself as the drag data and allows Move and Copy, leaving the
            // choice to DragOver.
            DoDragDrop(tn, DragDropEffects.Move | DragDropEffects.Copy);
        }

        public DragDrop Presenter_getDragData()
        {
            return m_DragDrop;
        }

        public void Presenter_setCheckResult(bool result)
        {
            m_PresenterCheck = result;
        }

        public object GetSelectedItem()
        {
            // Requires a selected node.
            TreeNode tn = treeViewDmx.SelectedNode;

            if (treeViewDmx.SelectedNode.Tag != null)
            {
                NodePropertyDmx np = (NodePropertyDmx)treeViewDmx.SelectedNode.Tag;
                // Writes the node's path into the model object; its parts are joined with the
                // tree's PathSeparator.
                np.FullPath = treeViewDmx.SelectedNode.FullPath;
            }

            // Returns the Tag, which may be null.
            return tn.Tag;
        }

        #endregion // DragDrop End

        #region tastaturcommandos

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Return and F2 open the editor for the selected node, as its context menu would. A
            // node need not be selected. All other keys are passed to the base class.
            if (keyData == Keys.Return || keyData == Keys.F2)
            {
                NodePropertyDmx np = treeViewDmx.SelectedNode != null ? (NodePropertyDmx)treeViewDmx.SelectedNode.Tag : null;
                if (np != null)
                {
                    // Builds an item that stands in for a menu click, so
                    // GetSelectedContextMenuItem finds a Tag as it would after a click; node types
                    // the switch does not list leave the Tag null.
                    m_ToolStripItem = new ToolStripMenuItem();
                    switch (np.Typ)
                    {
                        case DmxTyp.DmxGroup:
                            m_ToolStripItem.Tag = ContextMenuItem.CmDmxTyp.CmDmxGroupEdit;
                            break;
                        case DmxTyp.DmxChannel:
                            m_ToolStripItem.Tag = ContextMenuItem.CmDmxTyp.CmDmxChannelEdit;
                            break;
                        case DmxTyp.DmxChannelMaster:
                            m_ToolStripItem.Tag = ContextMenuItem.CmDmxTyp.CmDmxMasterChEdit;
                            break;
                        case DmxTyp.DmxObj:
                            m_ToolStripItem.Tag = ContextMenuItem.CmDmxTyp.CmDmxObjectEdit;
                            break;
                        case DmxTyp.KnxGroup:
                            m_ToolStripItem.Tag = ContextMenuItem.CmDmxTyp.CmDmxSubGroupEdit;
                            break;
                        case DmxTyp.KnxGroupTransm:
                            m_ToolStripItem.Tag = ContextMenuItem.CmDmxTyp.CmDmxSubGroupEdit;
                            break;
                    }
                    // Calls the presenter just as a context menu click does.
                    m_Presenter.ContextMenuAction();
                }
            }
            else
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }

            // Return and F2 count as handled even when no node is selected, so they never reach
            // the base class.
            return true;
        }

        #endregion
    }
}
