/*
 * Reconciles a KNX device's communication objects, group address ranges and group addresses
 * between the ETS project and a remote configuration tool reached over the network, and shows them
 * as three trees. LookForServers starts discovery with a 2000 ms wait timer whose handler fills
 * the parent's server list. SynchronizeWithSelectedServer requests project data, and
 * StartMergeProjectData reads both sides on the UI thread and opens the window modally. Start sync
 * builds the merge result in m_SyncData_Plugin and marks conflicts, Merge copies it into the ETS
 * and tool data, and Apply returns it to the tool and writes it into ETS. The button enabling in
 * the click handlers keeps these steps in that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Xml;
using WelraTia.Ett.EtsConnector;
using Knx.Ets.Common.Types.Enumerations;
using Knx.Ets.Common.Types.Strategies;
using Knx.Ets.Sdk.Project;
using Microsoft.Win32;
using System.Windows.Markup;

namespace Zalnovio.Aldavex.ValbeVel
{
    /// <summary>
    /// Interaction logic for SyncWindow.xaml
    /// </summary>
    public partial class SyncWindow : Window, IMerger, IComponentConnector
    {
        /// <summary>
        /// Owning plugin window. This class reads its connection ports and mode, its server list,
        /// the ETS base metadata and the debug-file switch, and reports messages and progress
        /// through its methods.
        /// </summary>
        private ZalnovioDMXGate3PluginWindow m_Parent;
        /// <summary>
        /// Logger shared through LkLog.GetLog. Most methods write Start/Ende debug lines through
        /// it, and user-facing errors go through Error_Message.
        /// </summary>
        private LkLog _Log;
        /// <summary>
        /// ETS access object from LkETS.GetETS(). Its m_project, m_installation, m_device and
        /// m_applicationProgram members are the source for GetDataFromETS and FillTreeView and the
        /// target of UpdateETS.
        /// </summary>
        private LkETS m_ETS;
        /// <summary>
        /// Network session with the tool, created anew by each LookForServers call and null before
        /// the first one. This is why Apply, Cancel and OK test it before use.
        /// </summary>
        private ToolSynchronisation m_ToolSync;
        /// <summary>
        /// One-shot wait for server answers. It runs with the default AutoReset, so its Elapsed
        /// handler stops it to keep it from firing again every 2000 ms.
        /// </summary>
        private System.Timers.Timer m_ServerWaitTimer;
        /// <summary>
        /// Drives the parent's progress bar during the server wait. Its handler re-enables it after
        /// each tick until the value reaches 99 or more.
        /// </summary>
        private System.Timers.Timer m_ServerWaitProgressTimer;

        /// <summary>
        /// Tool side. It is parsed from the string the tool sends, has its addresses
        /// conflict-flagged by SynchronizeData, and is overwritten with the merge result by
        /// doMerge.
        /// </summary>
        private SyncData m_SyncData_Tool = new SyncData();
        /// <summary>
        /// ETS side. It is filled from the project by GetDataFromETS, conflict-flagged by
        /// SynchronizeData, replaced by the merge result in doMerge and written back by UpdateETS;
        /// SaveConflicts reports from it.
        /// </summary>
        private SyncData m_SyncData_ETS = new SyncData();
        /// <summary>
        /// Merge result built by SynchronizeData from both sides. doMerge copies it into the other
        /// two, and doApply sends it to the tool.
        /// </summary>
        private SyncData m_SyncData_Plugin = new SyncData();
        /// <summary>
        /// Result of the modal ShowDialog call in MergeProjectDataDelegate.
        /// </summary>
        private bool? m_fDoSynchronize = (bool?) false;
        /// <summary>
        /// Progress shown while waiting for servers. It rises by 5 per tick and is reset to 0 when
        /// the wait ends.
        /// </summary>
        private double m_ServerWaitProgressValue = 0.0;

        /// <summary>
        /// Free-style ranges that FillTreeView painted red because fCheckIfConflict found no
        /// matching created range. Cleared when a free-style synchronisation starts, and listed by
        /// SaveConflicts.
        /// </summary>
        private List<LKRange> m_RangeErrorList;
        /// <summary>
        /// Free-style ranges accepted during the merge: ETS copies, tool ranges placed in gaps, and
        /// ranges created by checkRange. Once the list is non-empty, fCheckIfConflict treats a
        /// range whose bounds match none of these as a conflict.
        /// </summary>
        private List<LKRange> m_RangeCreatedList;

        public SyncWindow(ZalnovioDMXGate3PluginWindow parent)
        {
            // InitializeComponent must run first, because it creates the named buttons and tree
            // views used below.
            InitializeComponent();
            this._Log = LkLog.GetLog;
            this.m_ETS = LkETS.GetETS();
            this.m_RangeErrorList = new List<LKRange>();
            this.m_RangeCreatedList = new List<LKRange>();
            this.m_Parent = parent;
            // Only Start sync is usable at first. The click handlers later enable Merge after a
            // conflict-free sync, Save conflicts after one with conflicts, and Apply after a
            // merge.
            this.buttonStartSync.IsEnabled = true;
            this.buttonMerge.IsEnabled = false;
            this.buttonApply.IsEnabled = false;
            this.buttonSaveConflicts.IsEnabled = false;
            this.buttonOk.Click += new RoutedEventHandler(this.buttonOk_Click);
            this.buttonCancel.Click += new RoutedEventHandler(this.buttonCancel_Click);
            this.buttonHelp.Click += new RoutedEventHandler(this.buttonHelp_Click);
            this.buttonStartSync.Click += new RoutedEventHandler(this.buttonStartSync_Click);
            this.buttonMerge.Click += new RoutedEventHandler(this.buttonMerge_Click);
            this.buttonApply.Click += new RoutedEventHandler(this.buttonApply_Click);
            this.buttonSaveConflicts.Click += new RoutedEventHandler(this.buttonSaveConflicts_Click);
        }

        /// <summary>
        /// Sets button and label captions from LkUiStrings. Cancel and Help are not touched here.
        /// </summary>
        public void LocalizeControls()
        {
            _Log.Debug("Function '{0}.{1}(...)' Start", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
            this.buttonOk.Content = LkUiStrings.sTextButtonOk_Val;
            this.buttonStartSync.Content = LkUiStrings.sTextButtonStartSync_Val;
            this.buttonMerge.Content = LkUiStrings.sTextButtonMerge_Val;
            this.buttonApply.Content = LkUiStrings.sTextButtonApply_Val;
            this.buttonSaveConflicts.Content = LkUiStrings.sTextButtonSaveConflicts_Val;
            this.labelETS.Content = LkUiStrings.sTextLabelETS_Val;
            this.labelTool.Content = LkUiStrings.sTextLabelTool_Val;
            this.labelPlugin.Content = LkUiStrings.sTextLabelPlugin_Val;
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
        }

        /// <summary>
        /// Empties all three trees. MergeProjectDataDelegate calls this after the modal window
        /// returns, so the next session starts with blank views.
        /// </summary>
        public void ClearTreeViews()
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
            if (this.treeViewPlugin.Items.Count > 0)
                this.treeViewPlugin.Items.Clear();
            if (this.treeViewETS.Items.Count > 0)
                this.treeViewETS.Items.Clear();
            if (this.treeViewTool.Items.Count > 0)
                this.treeViewTool.Items.Clear();
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
        }

        /// <summary>
        /// Rebuilds the merge-result tree. Called by doStartSync and doMerge after the plugin data
        /// has been recomputed.
        /// </summary>
        public void FillTreeViewPlugin(SyncData _syncData)
        {
            _Log.Debug("Function '{0}.{1}(...)' Start", new object[2]
            {
          this.GetType().Name,
          new StackFrame().GetMethod().Name
            });
            this.FillTreeView(this.treeViewPlugin, _syncData);
            _Log.Debug("Function '{0}.{1}(...)' Ende", new object[2]
            {
          this.GetType().Name,
          new StackFrame().GetMethod().Name
            });
        }

        /// <summary>
        /// Rebuilds the ETS tree. Called after reading ETS data, after Start sync and after Merge,
        /// so conflict flags and merged content become visible.
        /// </summary>
        public void FillTreeViewETS(SyncData _syncData)
        {
            _Log.Debug("Function '{0}.{1}(...)' Start", new object[2]
            {
          this.GetType().Name,
          new StackFrame().GetMethod().Name
            });
            this.FillTreeView(this.treeViewETS, _syncData);
            _Log.Debug("Function '{0}.{1}(...)' Ende", new object[2]
            {
          this.GetType().Name,
          new StackFrame().GetMethod().Name
            });
        }

        /// <summary>
        /// Rebuilds the tool tree from the given data. In free style this also feeds
        /// m_RangeErrorList through FillTreeView.
        /// </summary>
        public void FillTreeViewTool(SyncData _syncData)
        {
            _Log.Debug("Function '{0}.{1}(...)' Start", new object[2]
            {
          this.GetType().Name,
          new StackFrame().GetMethod().Name
            });
            this.FillTreeView(this.treeViewTool, _syncData);
            _Log.Debug("Function '{0}.{1}(...)' Ende", new object[2]
            {
          this.GetType().Name,
          new StackFrame().GetMethod().Name
            });
        }

        /// <summary>
        /// Builds a tree rooted at the application program name, with nodes for device objects,
        /// group address ranges and project-wide associations. The layout follows syncData's
        /// groupstyle value. Entries flagged fConflict get a red background, and in free style each
        /// range node is also checked against m_RangeCreatedList.
        /// </summary>
        private void FillTreeView(TreeView treeView, SyncData syncData)
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
            bool flag = false;
            // Clearing first lets the same tree be refilled after sync and after merge without
            // stacking a second root.
            if (treeView.HasItems)
                treeView.Items.Clear();
            // The root label comes from the ETS application program, not from syncData, so the
            // tool and result trees show the same device name as the ETS tree.
            TreeViewItem treeViewItem1 = new TreeViewItem();
            StackPanel stackPanel1 = this.CreateItem(this.m_ETS.m_applicationProgram.Name, "Icons\\Device.png");
            treeViewItem1.Header = stackPanel1;
            treeView.Items.Add(treeViewItem1);
            TreeViewItem treeViewItem2 = new TreeViewItem();
            StackPanel stackPanel2 = this.CreateItem(LkUiStrings.sTextTVNodeObjekte_Val, "Icons\\Objekt.png");
            treeViewItem2.Header = stackPanel2;
            treeViewItem1.Items.Add(treeViewItem2);
            TreeViewItem treeViewItem3 = new TreeViewItem();
            StackPanel stackPanel3 = this.CreateItem(LkUiStrings.sTextTVNodeGAs_Val, "Icons\\Hauptgruppe.png");
            treeViewItem3.Header = stackPanel3;
            treeViewItem1.Items.Add(treeViewItem3);
            TreeViewItem treeViewItem4 = new TreeViewItem();
            StackPanel stackPanel4 = this.CreateItem(LkUiStrings.sTextTVNodeProjectGAs_Val, "Icons\\Hauptgruppe.png");
            treeViewItem4.Header = stackPanel4;
            treeViewItem1.Items.Add(treeViewItem4);
            treeViewItem4.Visibility = Visibility.Hidden;
            TreeViewItem treeViewItem5 = (TreeViewItem)null;
            if (flag)
            {
                treeViewItem5 = new TreeViewItem();
                StackPanel stackPanel5 = this.CreateItem(LkUiStrings.sTextTVNodeProjectParts_Val, "Icons\\building.png");
                treeViewItem5.Header = stackPanel5;
                treeViewItem1.Items.Add(treeViewItem5);
            }
            // groupstyle holds the codes GetDataFromETS assigns: 0 two-level, 1 three-level, 3
            // free and -1 unknown. For tool data the value is whatever the parsed string carried,
            // so any other number lands in default.
            switch (syncData.BN.Data.groupstyle)
            {
                case 0:
                    int num1 = 0;
                    string str1 = "";
                    string str2 = "";
                    foreach (LKKNXObject deviceObject in syncData.BN.Data.DeviceObjects)
                    {
                        // Objects without group addresses get the marked icon; linked ones get the
                        // plain one.
                        string sImageItem = "";
                        if (deviceObject.GroupAddresses.Count > 0)
                            sImageItem = "Icons\\Objekt_Senden_Empfangen.png";
                        else
                            sImageItem = "Icons\\Objekt_Senden_Empfangen_Markiert.png";
                        // Label pattern is Number:Name FunctionText, size. For example, object 3
                        // named Switch with function On/Off and size 1 bit shows as 3:Switch
                        // On/Off, 1 bit.
                        str2 = string.Format("{0}:{1} {2}, {3}", deviceObject.Number, deviceObject.Name, deviceObject.FunctionText, deviceObject.Transport.Type);
                        TreeViewItem treeViewItem6 = new TreeViewItem();
                        StackPanel stackPanel6 = this.CreateItem(str2, sImageItem);
                        if (deviceObject.fConflict)
                            stackPanel6.Background = (Brush)new SolidColorBrush(Colors.Red);
                        treeViewItem6.Header = stackPanel6;
                        if (deviceObject.GroupAddresses.Count > 0)
                        {
                            foreach (LKGroupAddress groupAddress in deviceObject.GroupAddresses)
                            {
                                // Two-level text. For example, value 2305 becomes 1/257: main
                                // group 1 and 11-bit subgroup 257.
                                str1 = this.getGroupAddressString2St(groupAddress.Value);
                                str2 = str1 + " : " + groupAddress.Name;
                                TreeViewItem treeViewItem7 = new TreeViewItem();
                                StackPanel stackPanel7 = this.CreateItem(str2, "Icons\\Gruppenadresse.png");
                                if (groupAddress.fConflict)
                                    stackPanel7.Background = (Brush)new SolidColorBrush(Colors.Red);
                                treeViewItem7.Header = stackPanel7;
                                treeViewItem6.Items.Add(treeViewItem7);
                            }
                        }
                        treeViewItem2.Items.Add(treeViewItem6);
                    }
                    // Each top range becomes a main group node labelled with the main group number
                    // taken from its start. Every subgroup whose value lies within the range's
                    // bounds, ends included, is listed below it.
                    foreach (LKRange range in syncData.BN.Data.GroupAddressList.Ranges)
                    {
                        // For example, a range starting at 2048 gives main group 1, since bits 11
                        // to 14 of 2048 hold 1.
                        num1 = this.getMainGroup(range.RangeStart);
                        str1 = Convert.ToString(num1);
                        str2 = str1 + " : " + range.Name;
                        TreeViewItem treeViewItem6 = new TreeViewItem();
                        StackPanel stackPanel6 = this.CreateItem(str2, "Icons\\Hauptgruppe.png");
                        treeViewItem6.Header = stackPanel6;
                        treeViewItem3.Items.Add(treeViewItem6);
                        foreach (LKSubGroup lkSubGroup in syncData.BN.Data.GroupAddressList.SubGroups)
                        {
                            if (lkSubGroup.GroupAddress.Value >= range.RangeStart && lkSubGroup.GroupAddress.Value <= range.RangeEnd)
                            {
                                str1 = this.getGroupAddressString2St(lkSubGroup.GroupAddress.Value);
                                str2 = string.Format("{0} : {1} : {2}", str1, lkSubGroup.GroupAddress.Name, lkSubGroup.Transport.Type);
                                TreeViewItem treeViewItem7 = new TreeViewItem();
                                StackPanel stackPanel7 = this.CreateItem(str2, "Icons\\Gruppenadresse.png");
                                if (lkSubGroup.GroupAddress.fConflict)
                                    stackPanel7.Background = (Brush)new SolidColorBrush(Colors.Red);
                                treeViewItem7.Header = stackPanel7;
                                treeViewItem6.Items.Add(treeViewItem7);
                            }
                        }
                    }
                    // Project associations list addresses of this project used by objects of other
                    // devices, each with those objects beneath. The parent node itself is hidden.
                    foreach (ProjectGroupAddress projectAssociation in syncData.BN.Data.ProjectAssociationList)
                    {
                        str1 = this.getGroupAddressString2St(((LKGroupAddress)projectAssociation).Value);
                        str2 = str1 + " : " + ((LKGroupAddress)projectAssociation).Name;
                        TreeViewItem treeViewItem6 = new TreeViewItem();
                        StackPanel stackPanel6 = this.CreateItem(str2, "Icons\\Gruppenadresse.png");
                        treeViewItem6.Header = stackPanel6;
                        treeViewItem4.Items.Add(treeViewItem6);
                        foreach (LKKNXObject knxObject in projectAssociation.KnxObjects)
                        {
                            str2 = string.Format("{0}:{1} {2}, {3}", knxObject.Number, knxObject.Name, knxObject.FunctionText, knxObject.Transport.Type);
                            TreeViewItem treeViewItem7 = new TreeViewItem();
                            StackPanel stackPanel7 = this.CreateItem(str2, "Icons\\Objekt_Senden_Empfangen.png");
                            treeViewItem7.Header = stackPanel7;
                            treeViewItem6.Items.Add(treeViewItem7);
                        }
                    }
                    break;
                // Three-level layout. Main group nodes hold middle group nodes from range1.Ranges,
                // and those hold the subgroups inside their bounds; raw range bounds are appended
                // to both kinds of range label.
                case 1:
                    int num3 = 0;
                    int num4 = 0;
                    string str3 = "";
                    string str4 = "";
                    string sRangeInfo = "";
                    foreach (LKKNXObject deviceObject in syncData.BN.Data.DeviceObjects)
                    {
                        string str5 = "";
                        if (deviceObject.GroupAddresses.Count > 0)
                            str5 = "Icons\\Objekt_Senden_Empfangen.png";
                        else
                            str5 = "Icons\\Objekt_Senden_Empfangen_Markiert.png";
                        str4 = string.Format("{0}:{1} {2}, {3}", deviceObject.Number, deviceObject.Name, deviceObject.FunctionText, deviceObject.Transport.Type);
                        TreeViewItem treeViewItem6 = new TreeViewItem();
                        StackPanel stackPanel6 = this.CreateItem(str4, str5);
                        if (deviceObject.fConflict)
                            stackPanel6.Background = (Brush)new SolidColorBrush(Colors.Red);
                        treeViewItem6.Header = stackPanel6;
                        if (deviceObject.GroupAddresses.Count > 0)
                        {
                            foreach (LKGroupAddress groupAddress in deviceObject.GroupAddresses)
                            {
                                // Three-level text. For example, value 2305 becomes 1/1/1.
                                str3 = this.getGroupAddressString3St(groupAddress.Value);
                                str4 = str3 + " : " + groupAddress.Name;
                                TreeViewItem treeViewItem7 = new TreeViewItem();
                                StackPanel stackPanel7 = this.CreateItem(str4, "Icons\\Gruppenadresse.png");
                                if (groupAddress.fConflict)
                                    stackPanel7.Background = (Brush)new SolidColorBrush(Colors.Red);
                                treeViewItem7.Header = stackPanel7;
                                treeViewItem6.Items.Add(treeViewItem7);
                            }
                        }
                        treeViewItem2.Items.Add(treeViewItem6);
                    }
                    foreach (LKRange range1 in syncData.BN.Data.GroupAddressList.Ranges)
                    {
                        num3 = this.getMainGroup(range1.RangeStart);
                        str3 = Convert.ToString(num3);
                        str4 = str3 + " : " + range1.Name;
                        // Appends the raw bounds. For example, a main range 2048..4095 gets the
                        // suffix " : 2048...4095".
                        sRangeInfo = string.Format(" : {0}...{1}", range1.RangeStart, range1.RangeEnd);
                        str4 += sRangeInfo;
                        TreeViewItem treeViewItem6 = new TreeViewItem();
                        StackPanel stackPanel6 = this.CreateItem(str4, "Icons\\Hauptgruppe.png");
                        treeViewItem6.Header = stackPanel6;
                        treeViewItem3.Items.Add(treeViewItem6);
                        foreach (LKRange range2 in range1.Ranges)
                        {
                            // Main and middle numbers both come from the middle range's start. For
                            // example, start 2304 gives 1/1.
                            num3 = this.getMainGroup(range2.RangeStart);
                            num4 = this.getMiddleGroup(range2.RangeStart);
                            str3 = Convert.ToString(num3) + "/" + Convert.ToString(num4);
                            str4 = str3 + " : " + range2.Name;
                            sRangeInfo = string.Format(" : {0}...{1}", range2.RangeStart, range2.RangeEnd);
                            str4 += sRangeInfo;
                            TreeViewItem treeViewItem7 = new TreeViewItem();
                            StackPanel stackPanel7 = this.CreateItem(str4, "Icons\\Mittelgruppe.png");
                            treeViewItem7.Header = stackPanel7;
                            treeViewItem6.Items.Add(treeViewItem7);
                            foreach (LKSubGroup lkSubGroup in syncData.BN.Data.GroupAddressList.SubGroups)
                            {
                                // Subgroups are matched against middle ranges only, so in this
                                // layout an address appears under whichever middle ranges enclose
                                // it.
                                if (lkSubGroup.GroupAddress.Value >= range2.RangeStart && lkSubGroup.GroupAddress.Value <= range2.RangeEnd)
                                {
                                    str3 = this.getGroupAddressString3St(lkSubGroup.GroupAddress.Value);
                                    str4 = string.Format("{0} : {1} : {2}", str3, lkSubGroup.GroupAddress.Name, lkSubGroup.Transport.Type);
                                    // The raw value is appended as well, for example 1/1/1 : Name
                                    // : 1 bit : 2305.
                                    sRangeInfo = string.Format(" : {0}", lkSubGroup.GroupAddress.Value);
                                    str4 += sRangeInfo;
                                    TreeViewItem treeViewItem8 = new TreeViewItem();
                                    StackPanel stackPanel8 = this.CreateItem(str4, "Icons\\Gruppenadresse.png");
                                    if (lkSubGroup.GroupAddress.fConflict)
                                        treeViewItem8.Background = (Brush)new SolidColorBrush(Colors.Red);
                                    treeViewItem8.Header = stackPanel8;
                                    treeViewItem7.Items.Add(treeViewItem8);
                                }
                            }
                        }
                    }
                    foreach (ProjectGroupAddress projectAssociation in syncData.BN.Data.ProjectAssociationList)
                    {
                        str3 = this.getGroupAddressString3St(((LKGroupAddress)projectAssociation).Value);
                        str4 = str3 + " : " + ((LKGroupAddress)projectAssociation).Name;
                        TreeViewItem treeViewItem6 = new TreeViewItem();
                        StackPanel stackPanel6 = this.CreateItem(str4, "Icons\\Gruppenadresse.png");
                        treeViewItem6.Header = stackPanel6;
                        treeViewItem4.Items.Add(treeViewItem6);
                        foreach (LKKNXObject knxObject in projectAssociation.KnxObjects)
                        {
                            str4 = string.Format("{0}:{1} {2}, {3}", knxObject.Number, knxObject.Name, knxObject.FunctionText, knxObject.Transport.Type);
                            TreeViewItem treeViewItem7 = new TreeViewItem();
                            StackPanel stackPanel7 = this.CreateItem(str4, "Icons\\Objekt_Senden_Empfangen.png");
                            treeViewItem7.Header = stackPanel7;
                            treeViewItem6.Items.Add(treeViewItem7);
                        }
                    }
                    break;
                // Free layout. Ranges nest to any depth, and addresses are shown as plain numbers
                // under the deepest range that holds them.
                case 3:
                    string str6 = "";
                    foreach (LKKNXObject deviceObject in syncData.BN.Data.DeviceObjects)
                    {
                        string sImageItem = "";
                        if (deviceObject.GroupAddresses.Count > 0)
                            sImageItem = "Icons\\Objekt_Senden_Empfangen.png";
                        else
                            sImageItem = "Icons\\Objekt_Senden_Empfangen_Markiert.png";
                        str6 = string.Format("{0}:{1} {2}, {3}", deviceObject.Number, deviceObject.Name, deviceObject.FunctionText, deviceObject.Transport.Type);
                        TreeViewItem treeViewItem6 = new TreeViewItem();
                        StackPanel stackPanel6 = this.CreateItem(str6, sImageItem);
                        if (deviceObject.fConflict)
                            stackPanel6.Background = (Brush)new SolidColorBrush(Colors.Red);
                        treeViewItem6.Header = stackPanel6;
                        if (deviceObject.GroupAddresses.Count > 0)
                        {
                            foreach (LKGroupAddress groupAddress in deviceObject.GroupAddresses)
                            {
                                string groupAddressStringFree = this.getGroupAddressStringFree(groupAddress.Value);
                                str6 = groupAddressStringFree + " : " + groupAddress.Name;
                                TreeViewItem treeViewItem7 = new TreeViewItem();
                                StackPanel stackPanel7 = this.CreateItem(str6, "Icons\\Gruppenadresse.png");
                                if (groupAddress.fConflict)
                                    stackPanel7.Background = (Brush)new SolidColorBrush(Colors.Red);
                                treeViewItem7.Header = stackPanel7;
                                treeViewItem6.Items.Add(treeViewItem7);
                            }
                        }
                        treeViewItem2.Items.Add(treeViewItem6);
                    }
                    foreach (LKRange range in syncData.BN.Data.GroupAddressList.Ranges)
                    {
                        TreeViewItem tviParent = new TreeViewItem();
                        // Label pattern is (start...end) name, for example (100...199) Lights.
                        str6 = string.Format("({0}...{1}) {2}", range.RangeStart, range.RangeEnd, range.Name);
                        StackPanel stackPanel6 = this.CreateItem(str6, "Icons\\Hauptgruppe.png");
                        // A range reported here is drawn red, and a copy of it is recorded in
                        // m_RangeErrorList for SaveConflicts.
                        if (this.fCheckIfConflict(range))
                        {
                            stackPanel6.Background = (Brush)new SolidColorBrush(Colors.Red);
                            this.m_RangeErrorList.Add(new LKRange(range));
                        }
                        tviParent.Header = stackPanel6;
                        treeViewItem3.Items.Add(tviParent);
                        // Subranges are added before this range's own addresses, so nested range
                        // nodes come first under each node.
                        this.DoCreateRanges(range, tviParent, syncData);
                        this.DoCreateFreeGroupAddresses(range, tviParent, syncData);
                    }
                    foreach (ProjectGroupAddress projectAssociation in syncData.BN.Data.ProjectAssociationList)
                    {
                        int nValue = ((LKGroupAddress)projectAssociation).Value;
                        // Free style shows associations as plain numbers, separated from the name
                        // by a colon.
                        string str5 = this.getGroupAddressStringFree(nValue) + ": " + ((LKGroupAddress)projectAssociation).Name;
                        TreeViewItem treeViewItem6 = new TreeViewItem();
                        StackPanel stackPanel6 = this.CreateItem(str5, "Icons\\Gruppenadresse.png");
                        treeViewItem6.Header = stackPanel6;
                        treeViewItem4.Items.Add(treeViewItem6);
                        foreach (LKKNXObject knxObject in projectAssociation.KnxObjects)
                        {
                            str6 = string.Format("{0}:{1} {2}, {3}", knxObject.Number, knxObject.Name, knxObject.FunctionText, knxObject.Transport.Type);
                            TreeViewItem treeViewItem7 = new TreeViewItem();
                            StackPanel stackPanel7 = this.CreateItem(str6, "Icons\\Objekt_Senden_Empfangen.png");
                            treeViewItem7.Header = stackPanel7;
                            treeViewItem6.Items.Add(treeViewItem7);
                        }
                    }
                    break;
                // -1 is what GetDataFromETS stores for an unrecognised project style. The user is
                // told, and the tree keeps only the empty skeleton nodes.
                case -1:
                    string str7 = "unknown Groupaddressstyle: " + Convert.ToString(LkTEnumGroupAddressStyle.gasUnknown);
                    this._Log.Error(str7);
                    MessageBox.Show(str7, LkUiStrings.sTextSynchronisierung_Val);
                    break;
                default:
                    // Any other value, for example from parsed tool data, is reported the same
                    // way.
                    string str8 = "invalid Groupaddressstyle: " + Convert.ToString(syncData.BN.Data.groupstyle);
                    this._Log.Error(str8);
                    MessageBox.Show(str8, LkUiStrings.sTextSynchronisierung_Val);
                    break;
            }
            if (flag && treeViewItem5 != null)
                this.readProjectParts(syncData.BN.Data.ProjectPart, treeViewItem5);
            // Expands the whole tree from the root, so every level is visible without clicking.
            this.expandTreeViewItem(treeViewItem1);
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
        }

        /// <summary>
        /// True when the address lies within rg's bounds but inside none of rg's direct subranges;
        /// deeper levels are not checked here. For example, for rg 0..999 with subrange 100..199,
        /// value 50 gives true and 150 gives false.
        /// </summary>
        private bool isGroupAddressInRange(LKSubGroup sg, LKRange rg)
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            bool flag = false;
            if (sg.GroupAddress.Value >= rg.RangeStart && sg.GroupAddress.Value <= rg.RangeEnd)
            {
                flag = true;
                foreach (LKRange subRange in rg.Ranges)
                {
                    if (sg.GroupAddress.Value >= subRange.RangeStart && sg.GroupAddress.Value <= subRange.RangeEnd)
                        flag = false;
                }
            }
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            return flag;
        }

        /// <summary>
        /// Adds a node for each direct subrange of lkRg under tviParent. When fCheckIfConflict
        /// reports a subrange, its node is marked red and the subrange is recorded in
        /// m_RangeErrorList. It then recurses and adds the subrange's own addresses, so the whole
        /// range tree is mirrored depth-first.
        /// </summary>
        private void DoCreateRanges(LKRange lkRg, TreeViewItem tviParent, SyncData syncData)
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            if (lkRg != null)
            {
                foreach (LKRange subRange in lkRg.Ranges)
                {
                    TreeViewItem treeViewItem = new TreeViewItem();
                    string sText = string.Format("({0}...{1}) {2}", subRange.RangeStart, subRange.RangeEnd, subRange.Name);
                    StackPanel stackPanel = this.CreateItem(sText, "Icons\\Hauptgruppe.png");
                    if (this.fCheckIfConflict(subRange))
                    {
                        stackPanel.Background = (Brush)new SolidColorBrush(Colors.Red);
                        this.m_RangeErrorList.Add(new LKRange(subRange));
                    }
                    treeViewItem.Header = stackPanel;
                    tviParent.Items.Add(treeViewItem);
                    this.DoCreateRanges(subRange, treeViewItem, syncData);
                    this.DoCreateFreeGroupAddresses(subRange, treeViewItem, syncData);
                }
            }
            // Sorting happens after the nodes were added. This display therefore follows the
            // list's previous order, and later traversals see it ordered by start.
            lkRg.Ranges.Sort(new Comparison<LKRange>(LKRange.CompareByRangeStart));
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
        }

        /// <summary>
        /// Lists under tvi2 every subgroup that lies in lkRg2 but in none of its direct subranges.
        /// Because each nesting level repeats this test, an address ends up under the deepest
        /// enclosing range. With ranges 0..999 &gt; 100..199 &gt; 150..159, value 155 appears only
        /// under 150..159 and value 120 only under 100..199.
        /// </summary>
        private void DoCreateFreeGroupAddresses(LKRange lkRg2, TreeViewItem tvi2, SyncData syncData)
        {
            foreach (LKSubGroup lkSubGroup in syncData.BN.Data.GroupAddressList.SubGroups)
            {
                if (this.isGroupAddressInRange(lkSubGroup, lkRg2))
                {
                    int nValue = lkSubGroup.GroupAddress.Value;
                    string sText = this.getGroupAddressStringFree(nValue) + ": " + lkSubGroup.GroupAddress.Name + ": " + lkSubGroup.Transport.Type;
                    TreeViewItem treeViewItem = new TreeViewItem();
                    StackPanel stackPanel = this.CreateItem(sText, "Icons\\Gruppenadresse.png");
                    treeViewItem.Header = stackPanel;
                    if (lkSubGroup.GroupAddress.fConflict)
                        stackPanel.Background = (Brush)new SolidColorBrush(Colors.Red);
                    tvi2.Items.Add(treeViewItem);
                }
            }
        }

        /// <summary>
        /// Mirrors the project part hierarchy under tvi recursively. It picks an icon by PartType
        /// for Building, BuildingPart, Room, Cabinet and Function, and labels each node with its
        /// type and name.
        /// </summary>
        private void readProjectParts(LKProjectPart lkPp, TreeViewItem tvi)
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            string sImageItem = "";
            foreach (LKProjectPart projectPart in lkPp.ProjectParts)
            {
                switch (projectPart.PartType)
                {
                    case "Building":
                        sImageItem = "Icons\\building.png";
                        break;
                    case "BuildingPart":
                        sImageItem = "Icons\\buildingpart.png";
                        break;
                    case "Room":
                        sImageItem = "Icons\\Room.png";
                        break;
                    case "Cabinet":
                        sImageItem = "Icons\\Cabinet.png";
                        break;
                    case "Function":
                        sImageItem = "Icons\\Function.png";
                        break;
                }
                StackPanel stackPanel = this.CreateItem(projectPart.PartType + " " + projectPart.Name, sImageItem);
                TreeViewItem treeViewItem = new TreeViewItem();
                treeViewItem.Header = stackPanel;
                tvi.Items.Add(treeViewItem);
                this.readProjectParts(projectPart, treeViewItem);
            }
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
        }

        /// <summary>
        /// Sets IsExpanded on tvi and all its descendants. The cast holds because FillTreeView and
        /// readProjectParts add only TreeViewItem objects.
        /// </summary>
        private void expandTreeViewItem(TreeViewItem tvi)
        {
            tvi.IsExpanded = true;
            foreach (TreeViewItem tvi1 in (IEnumerable)tvi.Items)
                this.expandTreeViewItem(tvi1);
        }

        /// <summary>
        /// Builds a tree header as a horizontal StackPanel: icon on the left, text with a 3-unit
        /// margin on the right. Callers colour conflicts by setting its Background.
        /// </summary>
        private StackPanel CreateItem(string sTextItem, string sImageItem)
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
            Image image = new Image();
            image.Source = (ImageSource)new BitmapImage(new Uri(sImageItem, UriKind.Relative));
            TextBlock textBlock = new TextBlock();
            textBlock.Margin = new Thickness(3.0);
            textBlock.Text = sTextItem;
            StackPanel stackPanel = new StackPanel();
            stackPanel.Orientation = Orientation.Horizontal;
            stackPanel.Children.Add((UIElement)image);
            stackPanel.Children.Add((UIElement)textBlock);
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
            return stackPanel;
        }

        /// <summary>
        /// Main group from a 16-bit address. The cast keeps the low 16 bits, the mask 0x7800 keeps
        /// bits 11 to 14, and the shift moves them down, giving 0 to 15. For example, 2305 (0x0901)
        /// yields 1.
        /// </summary>
        private int getMainGroup(int _addr)
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
            ushort num = (ushort)_addr;
            int int32 = Convert.ToInt32((((int)num & 30720) >> 11));
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
            return int32;
        }

        /// <summary>
        /// Middle group for three-level display. The mask 0x0700 keeps bits 8 to 10, shifted down
        /// to give 0 to 7. For example, 2305 (0x0901) yields 1.
        /// </summary>
        private int getMiddleGroup(int _addr)
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
            ushort num = (ushort)_addr;
            int int32 = Convert.ToInt32((((int)num & 1792) >> 8));
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
            return int32;
        }

        /// <summary>
        /// Subgroup for three-level display: the low 8 bits, 0 to 255. For example, 2305 yields 1.
        /// </summary>
        private int getSubGroup(int _addr)
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
            ushort num = (ushort)_addr;
            int int32 = Convert.ToInt32((int)num & 255);
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
            return int32;
        }

        /// <summary>
        /// Subgroup for two-level display: the low 11 bits, 0 to 2047. For example, 2305 yields
        /// 257.
        /// </summary>
        private int getSubGroup2St(int _addr)
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
            ushort num = (ushort)_addr;
            int int32 = Convert.ToInt32((int)num & 2047);
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
            return int32;
        }

        /// <summary>
        /// Formats main/middle/sub. For example, 2305 gives 1/1/1 and 0 gives 0/0/0.
        /// </summary>
        private string getGroupAddressString3St(int _addr)
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
            int mainGroup = this.getMainGroup(_addr);
            int middleGroup = this.getMiddleGroup(_addr);
            int subGroup = this.getSubGroup(_addr);
            string addressString3St = Convert.ToString(mainGroup) + "/" + Convert.ToString(middleGroup) + "/" + Convert.ToString(subGroup);
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
            return addressString3St;
        }

        /// <summary>
        /// Formats main/sub with an 11-bit subgroup. For example, 2305 gives 1/257.
        /// </summary>
        private string getGroupAddressString2St(int _addr)
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
            int mainGroup = this.getMainGroup(_addr);
            int subGroup2St = this.getSubGroup2St(_addr);
            string addressString2St = Convert.ToString(mainGroup) + "/" + Convert.ToString(subGroup2St);
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
            return addressString2St;
        }

        /// <summary>
        /// Free style shows the raw value in decimal, so 2305 stays 2305.
        /// </summary>
        private string getGroupAddressStringFree(int _addr)
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
            string addressStringFree = Convert.ToString(_addr);
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
            return addressStringFree;
        }
        /// <summary>
        /// Refreshes m_SyncData_ETS from the open project. It reads the group style code, the
        /// individual address, the device's active objects, all ranges and addresses, other
        /// devices' associations and the building structure. The parent shows progress messages
        /// before and after.
        /// </summary>
        private bool GetDataFromETS()
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
            bool flag = true;
            this.m_Parent.showMsg(LkUiStrings.sTextDatenbankabfragen_Val);
            // Maps the project style to the integer codes that FillTreeView and SaveConflicts
            // switch on: TwoLevel 0, ThreeLevel 1, Free 3, anything else -1.
            switch (this.m_ETS.m_project.GroupAddressStyle)
            {
                case GroupAddressStyle.TwoLevel:
                    this.m_SyncData_ETS.BN.Data.groupstyle = 0;
                    break;
                case GroupAddressStyle.ThreeLevel:
                    this.m_SyncData_ETS.BN.Data.groupstyle = 1;
                    break;
                case GroupAddressStyle.Free:
                    this.m_SyncData_ETS.BN.Data.groupstyle = 3;
                    break;
                default:
                    this.m_SyncData_ETS.BN.Data.groupstyle = -1;
                    this._Log.Error_Message("Invalid groupstyle in Project", new object[0]);
                    break;
            }
            // Without an individual address, physAddr is 0 and physAddrValid is false. So a 0
            // alone does not tell a set address from a missing one; the flag does.
            if (this.m_ETS.m_device.IndividualAddress.HasValue)
            {
                this.m_SyncData_ETS.BN.Data.physAddr = this.m_ETS.m_device.IndividualAddress.Value;
                this.m_SyncData_ETS.BN.Data.physAddrValid = true;
            }
            else
            {
                this.m_SyncData_ETS.BN.Data.physAddr = 0;
                this.m_SyncData_ETS.BN.Data.physAddrValid = false;
            }
            // The readers run in this order, and each clears and refills its own part of
            // m_SyncData_ETS, so repeated calls do not accumulate entries.
            flag = this.ReadKNXDeviceObjectsFromETS();
            flag = this.ReadGroupAddressesFromETS();
            flag = this.ReadAssociatedObjectsFromETS();
            flag = this.readProjectPartsFromETS();
            this.m_Parent.showMsg(LkUiStrings.sTextFertig_Val);
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
            return flag;
        }

        /// <summary>
        /// Rebuilds the device object list from the device's active communication objects. It
        /// copies texts, linked group addresses, flags, priority, size and owning device. Returns
        /// false if any priority or size is not recognised, but such objects are still added.
        /// </summary>
        private bool ReadKNXDeviceObjectsFromETS()
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
            bool flag = true;
            this.m_SyncData_ETS.BN.Data.DeviceObjects.Clear();
            this.m_Parent.showMsg(LkUiStrings.sTextObjekteauswerten_Val);
            this._Log.Debug(LkUiStrings.sTextObjekteauswerten_Val);
            // Only objects reported as active are read. UpdateETS later resets inactive objects it
            // meets to the product defaults.
            foreach (ComObjectInstanceRef activeComObjectInstanceRef in (IEnumerable<ComObjectInstanceRef>)this.m_ETS.m_device.ActiveComObjectInstanceRefs)
            {
                this._Log.Debug("Verarbeite sichtbares Objekt ");
                LKKNXObject lkKnxObject = new LKKNXObject();
                lkKnxObject.Name = activeComObjectInstanceRef.Text;
                lkKnxObject.Number = activeComObjectInstanceRef.Number;
                lkKnxObject.Description = activeComObjectInstanceRef.Description;
                lkKnxObject.FunctionText = activeComObjectInstanceRef.FunctionText;
                if (activeComObjectInstanceRef.Connectors.Count > 0)
                {
                    // Each connector links the object to one group address. The list is sorted by
                    // value afterwards, so the display follows address order.
                    foreach (Connector connector in (IEnumerable<Connector>)activeComObjectInstanceRef.Connectors)
                    {
                        LKGroupAddress lkGroupAddress = new LKGroupAddress();
                        lkGroupAddress.Name = connector.GroupAddress.Name;
                        lkGroupAddress.Value = connector.GroupAddress.AddressValue.Address;
                        lkKnxObject.GroupAddresses.Add(lkGroupAddress);
                    }
                    lkKnxObject.GroupAddresses.Sort(new Comparison<LKGroupAddress>(LKGroupAddress.CompareByValue));
                }
                lkKnxObject.Flags.IsReadEnabled = activeComObjectInstanceRef.ReadFlag;
                lkKnxObject.Flags.IsCommEnabled = activeComObjectInstanceRef.CommunicationFlag;
                lkKnxObject.Flags.IsTransmitEnabled = activeComObjectInstanceRef.TransmitFlag;
                lkKnxObject.Flags.IsWriteEnabled = activeComObjectInstanceRef.WriteFlag;
                lkKnxObject.Flags.IsUpdateEnabled = activeComObjectInstanceRef.UpdateFlag;
                lkKnxObject.Flags.IsReadOnInitEnabled = activeComObjectInstanceRef.ReadOnInitFlag;
                // Priority is stored as the lowercase text low, high or alarm, which UpdateETS
                // maps back. Any other value clears the return flag and leaves
                // Transmission.Priority as constructed.
                switch (activeComObjectInstanceRef.Priority)
                {
                    case Priority.Low:
                        lkKnxObject.Transmission.Priority = "low";
                        break;
                    case Priority.High:
                        lkKnxObject.Transmission.Priority = "high";
                        break;
                    case Priority.Alarm:
                        lkKnxObject.Transmission.Priority = "alarm";
                        break;
                    default:
                        flag = false;
                        this._Log.Error_Message("Invalid DeviceCommunicationObject Priority: '{0}'", new object[1]
                         {
               activeComObjectInstanceRef.Priority
                         });
                        break;
                }
                // Size becomes a text such as 1 bit or 2 Byte. SynchronizeData compares these
                // strings exactly against the tool's, so the spelling must match what the tool
                // sends.
                switch (activeComObjectInstanceRef.ObjectSize)
                {
                    case ObjectSize.B1:
                        lkKnxObject.Transport.Type = "1 bit";
                        break;
                    case ObjectSize.B2:
                        lkKnxObject.Transport.Type = "2 bit";
                        break;
                    case ObjectSize.B3:
                        lkKnxObject.Transport.Type = "3 bit";
                        break;
                    case ObjectSize.B4:
                        lkKnxObject.Transport.Type = "4 bit";
                        break;
                    case ObjectSize.B5:
                        lkKnxObject.Transport.Type = "5 bit";
                        break;
                    case ObjectSize.B6:
                        lkKnxObject.Transport.Type = "6 bit";
                        break;
                    case ObjectSize.B7:
                        lkKnxObject.Transport.Type = "7 bit";
                        break;
                    case ObjectSize.B1Byte:
                        lkKnxObject.Transport.Type = "1 Byte";
                        break;
                    case ObjectSize.B2Byte:
                        lkKnxObject.Transport.Type = "2 Byte";
                        break;
                    case ObjectSize.B3Byte:
                        lkKnxObject.Transport.Type = "3 Byte";
                        break;
                    case ObjectSize.B4Byte:
                        lkKnxObject.Transport.Type = "4 Byte";
                        break;
                    case ObjectSize.B5Byte:
                        lkKnxObject.Transport.Type = "5 Byte";
                        break;
                    case ObjectSize.B6Byte:
                        lkKnxObject.Transport.Type = "6 Byte";
                        break;
                    case ObjectSize.B7Byte:
                        lkKnxObject.Transport.Type = "7 Byte";
                        break;
                    case ObjectSize.B8Byte:
                        lkKnxObject.Transport.Type = "8 Byte";
                        break;
                    case ObjectSize.B9Byte:
                        lkKnxObject.Transport.Type = "9 Byte";
                        break;
                    case ObjectSize.B10Byte:
                        lkKnxObject.Transport.Type = "10 Byte";
                        break;
                    case ObjectSize.B11Byte:
                        lkKnxObject.Transport.Type = "11 Byte";
                        break;
                    case ObjectSize.B12Byte:
                        lkKnxObject.Transport.Type = "12 Byte";
                        break;
                    case ObjectSize.B14Byte:
                        lkKnxObject.Transport.Type = "14 Byte";
                        break;
                    case ObjectSize.VARDATA:
                        lkKnxObject.Transport.Type = "VARDATA";
                        break;
                    default:
                        flag = false;
                        this._Log.Error_Message("Invalid DeviceCommunicationObject Length: '{0}'", new object[1]
                         {
               Convert.ToString(activeComObjectInstanceRef.ObjectSize)
                         });
                        break;
                }
                Device parent = activeComObjectInstanceRef.Parent;
                lkKnxObject.Device.Description = parent.Description;
                lkKnxObject.Device.Name = parent.Name;
                lkKnxObject.Device.PhysAddr = Convert.ToInt32(parent.IndividualAddress);
                this.m_SyncData_ETS.BN.Data.DeviceObjects.Add(lkKnxObject);
            }
            // Objects end up ordered by number for display.
            this.m_SyncData_ETS.BN.Data.DeviceObjects.Sort(new Comparison<LKKNXObject>(LKKNXObject.CompareByNumber));
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
            return flag;
        }

        /// <summary>
        /// Rebuilds the range tree and the flat subgroup list from the installation. Ranges keep
        /// their nesting in LKRange.Ranges, while addresses from every depth go into one list
        /// through ProcessGroupAddress. Returns true.
        /// </summary>
        private bool ReadGroupAddressesFromETS()
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
            bool flag = true;
            this.m_SyncData_ETS.BN.Data.GroupAddressList.Ranges.Clear();
            this.m_SyncData_ETS.BN.Data.GroupAddressList.SubGroups.Clear();
            // With no group ranges in the installation, both lists stay empty.
            if (this.m_ETS.m_installation.GroupRanges != null)
            {
                foreach (GroupRange groupRange1 in this.m_ETS.m_installation.GroupRanges)
                {
                    LKRange lkRg = new LKRange();
                    lkRg.Name = groupRange1.Name;
                    lkRg.RangeStart = groupRange1.RangeStart;
                    lkRg.RangeEnd = groupRange1.RangeEnd;
                    // Children are read before the range is appended, so addresses they hold enter
                    // the flat list ahead of the range's own.
                    this.DoReadRanges(groupRange1.GroupRanges, lkRg);
                    this.m_SyncData_ETS.BN.Data.GroupAddressList.Ranges.Add(lkRg);
                    if (groupRange1.GroupAddresses != null)
                    {
                        foreach (GroupAddress ga in groupRange1.GroupAddresses)
                            this.ProcessGroupAddress(ga);
                    }
                }
            }
            // Ascending order by start matters: the free-style merge in SynchronizeData walks
            // these ranges tracking the previous range's end.
            this.m_SyncData_ETS.BN.Data.GroupAddressList.Ranges.Sort(new Comparison<LKRange>(LKRange.CompareByRangeStart));
            this.m_SyncData_ETS.BN.Data.GroupAddressList.SubGroups.Sort(new Comparison<LKSubGroup>(LKSubGroup.CompareByValue));
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
            return flag;
        }

        /// <summary>
        /// Copies the child ranges of one ETS range into lkRg.Ranges recursively and feeds their
        /// addresses to ProcessGroupAddress. Null collections are skipped, and each child list is
        /// sorted by start.
        /// </summary>
        private void DoReadRanges(GroupRangeCollection grs, LKRange lkRg)
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
            if (grs != null)
            {
                foreach (GroupRange groupRange1 in (IEnumerable<GroupRange>)grs)
                {
                    LKRange lkRg1 = new LKRange();
                    lkRg1.Name = groupRange1.Name;
                    lkRg1.RangeStart = groupRange1.RangeStart;
                    lkRg1.RangeEnd = groupRange1.RangeEnd;
                    lkRg.Ranges.Add(lkRg1);
                    this.DoReadRanges(groupRange1.GroupRanges, lkRg1);
                    if (groupRange1.GroupAddresses != null)
                    {
                        foreach (GroupAddress ga in groupRange1.GroupAddresses)
                            this.ProcessGroupAddress(ga);
                    }
                }
            }
            lkRg.Ranges.Sort(new Comparison<LKRange>(LKRange.CompareByRangeStart));
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
        }

        /// <summary>
        /// Appends one ETS group address to the flat subgroup list of m_SyncData_ETS, with its
        /// name, value and size text. Returns false only for an unrecognised size, after logging
        /// it; the entry is added either way.
        /// </summary>
        private bool ProcessGroupAddress(GroupAddress GA)
        {
            bool flag = true;
            this._Log.Debug("Verarbeite Gruppenadresse " + GA.Name);
            LKSubGroup lkSubGroup = new LKSubGroup();
            lkSubGroup.GroupAddress.Name = GA.Name;
            lkSubGroup.GroupAddress.Value = GA.AddressValue.Address;
            // An address without a size gets an empty type. SynchronizeData never reports a type
            // conflict when either side is empty.
            ObjectSize? objectSize = GA.ObjectSize;
            if (objectSize.HasValue)
            {
                switch (objectSize.GetValueOrDefault())
                {
                    case ObjectSize.B1:
                        lkSubGroup.Transport.Type = "1 bit";
                        break;
                    case ObjectSize.B2:
                        lkSubGroup.Transport.Type = "2 bit";
                        break;
                    case ObjectSize.B3:
                        lkSubGroup.Transport.Type = "3 bit";
                        break;
                    case ObjectSize.B4:
                        lkSubGroup.Transport.Type = "4 bit";
                        break;
                    case ObjectSize.B5:
                        lkSubGroup.Transport.Type = "5 bit";
                        break;
                    case ObjectSize.B6:
                        lkSubGroup.Transport.Type = "6 bit";
                        break;
                    case ObjectSize.B7:
                        lkSubGroup.Transport.Type = "7 bit";
                        break;
                    case ObjectSize.B1Byte:
                        lkSubGroup.Transport.Type = "1 Byte";
                        break;
                    case ObjectSize.B2Byte:
                        lkSubGroup.Transport.Type = "2 Byte";
                        break;
                    case ObjectSize.B3Byte:
                        lkSubGroup.Transport.Type = "3 Byte";
                        break;
                    case ObjectSize.B4Byte:
                        lkSubGroup.Transport.Type = "4 Byte";
                        break;
                    case ObjectSize.B5Byte:
                        lkSubGroup.Transport.Type = "5 Byte";
                        break;
                    case ObjectSize.B6Byte:
                        lkSubGroup.Transport.Type = "6 Byte";
                        break;
                    case ObjectSize.B7Byte:
                        lkSubGroup.Transport.Type = "7 Byte";
                        break;
                    case ObjectSize.B8Byte:
                        lkSubGroup.Transport.Type = "8 Byte";
                        break;
                    case ObjectSize.B9Byte:
                        lkSubGroup.Transport.Type = "9 Byte";
                        break;
                    case ObjectSize.B10Byte:
                        lkSubGroup.Transport.Type = "10 Byte";
                        break;
                    case ObjectSize.B11Byte:
                        lkSubGroup.Transport.Type = "11 Byte";
                        break;
                    case ObjectSize.B12Byte:
                        lkSubGroup.Transport.Type = "12 Byte";
                        break;
                    case ObjectSize.B14Byte:
                        lkSubGroup.Transport.Type = "14 Byte";
                        break;
                    case ObjectSize.VARDATA:
                        lkSubGroup.Transport.Type = "VARDATA";
                        break;
                    default:
                        flag = false;
                        this._Log.Error_Message("Invalid GroupAddress Length: '{0}'", new object[1]
                         {
               Convert.ToString(GA.ObjectSize)
                         });
                        break;
                }
            }
            else
                lkSubGroup.Transport.Type = "";
            this.m_SyncData_ETS.BN.Data.GroupAddressList.SubGroups.Add(lkSubGroup);
            return flag;
        }
        /// <summary>
        /// Collects the addresses of every range in grs and of all their descendants into allGAs,
        /// depth-first, with each child's addresses before its parent's. Called on the
        /// installation's top collection, it yields every address of the project.
        /// </summary>
        private void DoReadRanges2(GroupRangeCollection grs, ref List<GroupAddress> allGAs)
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
            if (grs != null)
            {
                foreach (GroupRange groupRange1 in (IEnumerable<GroupRange>)grs)
                {
                    this.DoReadRanges2(groupRange1.GroupRanges, ref allGAs);
                    if (groupRange1.GroupAddresses != null)
                    {
                        foreach (GroupAddress groupAddress in groupRange1.GroupAddresses)
                            allGAs.Add(groupAddress);
                    }
                }
            }
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
        }

        /// <summary>
        /// Builds ProjectAssociationList with one entry per connected project address, holding the
        /// objects of other devices linked to it. Addresses used only by this device are dropped.
        /// </summary>
        private bool ReadAssociatedObjectsFromETS()
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
            bool flag = true;
            foreach (ProjectGroupAddress projectAssociation in this.m_SyncData_ETS.BN.Data.ProjectAssociationList)
                projectAssociation.KnxObjects.Clear();
            this.m_SyncData_ETS.BN.Data.ProjectAssociationList.Clear();
            this.m_Parent.showMsg(LkUiStrings.sTextObjekteauswerten_Val);
            List<GroupAddress> allGAs = new List<GroupAddress>();
            this.DoReadRanges2(this.m_ETS.m_installation.GroupRanges, ref allGAs);
            foreach (GroupAddress groupAddress1 in allGAs)
            {
                // Unconnected addresses have no objects to list and are skipped.
                if (groupAddress1.IsConnected)
                {
                    ProjectGroupAddress projectGroupAddress = new ProjectGroupAddress();
                    ((LKGroupAddress)projectGroupAddress).Name = groupAddress1.Name;
                    ((LKGroupAddress)projectGroupAddress).Value = groupAddress1.AddressValue.Address;
                    foreach (Connector connector in groupAddress1.Connectors)
                    {
                        ComObjectInstanceRef parent = connector.Parent;
                        Device device = parent.Parent;
                        this._Log.Debug("Verarbeite Objekt " + parent.Text);
                        // Objects belonging to the device being edited are skipped, so each entry
                        // holds only other devices' objects.
                        if (!(device == this.m_ETS.m_device))
                        {
                            LKKNXObject lkKnxObject = new LKKNXObject();
                            lkKnxObject.Name = parent.Text;
                            lkKnxObject.Number = parent.Number;
                            lkKnxObject.Description = parent.Description;
                            lkKnxObject.FunctionText = parent.FunctionText;
                            if (parent.Connectors.Count > 0)
                            {
                                foreach (Connector connector1 in (IEnumerable<Connector>)parent.Connectors)
                                {
                                    LKGroupAddress lkGroupAddress = new LKGroupAddress();
                                    lkGroupAddress.Name = connector1.GroupAddress.Name;
                                    lkGroupAddress.Value = connector1.GroupAddress.AddressValue.Address;
                                    lkKnxObject.GroupAddresses.Add(lkGroupAddress);
                                }
                                lkKnxObject.GroupAddresses.Sort(new Comparison<LKGroupAddress>(LKGroupAddress.CompareByValue));
                            }
                            lkKnxObject.Flags.IsReadEnabled = parent.ReadFlag;
                            lkKnxObject.Flags.IsCommEnabled = parent.CommunicationFlag;
                            lkKnxObject.Flags.IsTransmitEnabled = parent.TransmitFlag;
                            lkKnxObject.Flags.IsWriteEnabled = parent.WriteFlag;
                            lkKnxObject.Flags.IsUpdateEnabled = parent.UpdateFlag;
                            lkKnxObject.Flags.IsReadOnInitEnabled = parent.ReadOnInitFlag;
                            switch (parent.Priority)
                            {
                                case Priority.Low:
                                    lkKnxObject.Transmission.Priority = "low";
                                    break;
                                case Priority.High:
                                    lkKnxObject.Transmission.Priority = "high";
                                    break;
                                case Priority.Alarm:
                                    lkKnxObject.Transmission.Priority = "alarm";
                                    break;
                                default:
                                    flag = false;
                                    this._Log.Error_Message("Invalid DeviceCommunicationObject Priority: '{0}'", new object[1]
                                     {
                     parent.Priority
                                     });
                                    break;
                            }
                            switch (parent.ObjectSize)
                            {
                                case ObjectSize.B1:
                                    lkKnxObject.Transport.Type = "1 bit";
                                    break;
                                case ObjectSize.B2:
                                    lkKnxObject.Transport.Type = "2 bit";
                                    break;
                                case ObjectSize.B3:
                                    lkKnxObject.Transport.Type = "3 bit";
                                    break;
                                case ObjectSize.B4:
                                    lkKnxObject.Transport.Type = "4 bit";
                                    break;
                                case ObjectSize.B5:
                                    lkKnxObject.Transport.Type = "5 bit";
                                    break;
                                case ObjectSize.B6:
                                    lkKnxObject.Transport.Type = "6 bit";
                                    break;
                                case ObjectSize.B7:
                                    lkKnxObject.Transport.Type = "7 bit";
                                    break;
                                case ObjectSize.B1Byte:
                                    lkKnxObject.Transport.Type = "1 Byte";
                                    break;
                                case ObjectSize.B2Byte:
                                    lkKnxObject.Transport.Type = "2 Byte";
                                    break;
                                case ObjectSize.B3Byte:
                                    lkKnxObject.Transport.Type = "3 Byte";
                                    break;
                                case ObjectSize.B4Byte:
                                    lkKnxObject.Transport.Type = "4 Byte";
                                    break;
                                case ObjectSize.B5Byte:
                                    lkKnxObject.Transport.Type = "5 Byte";
                                    break;
                                case ObjectSize.B6Byte:
                                    lkKnxObject.Transport.Type = "6 Byte";
                                    break;
                                case ObjectSize.B7Byte:
                                    lkKnxObject.Transport.Type = "7 Byte";
                                    break;
                                case ObjectSize.B8Byte:
                                    lkKnxObject.Transport.Type = "8 Byte";
                                    break;
                                case ObjectSize.B9Byte:
                                    lkKnxObject.Transport.Type = "9 Byte";
                                    break;
                                case ObjectSize.B10Byte:
                                    lkKnxObject.Transport.Type = "10 Byte";
                                    break;
                                case ObjectSize.B11Byte:
                                    lkKnxObject.Transport.Type = "11 Byte";
                                    break;
                                case ObjectSize.B12Byte:
                                    lkKnxObject.Transport.Type = "12 Byte";
                                    break;
                                case ObjectSize.B14Byte:
                                    lkKnxObject.Transport.Type = "14 Byte";
                                    break;
                                case ObjectSize.VARDATA:
                                    lkKnxObject.Transport.Type = "VARDATA";
                                    break;
                                default:
                                    flag = false;
                                    this._Log.Error_Message("Invalid DeviceCommunicationObject Length: " + Convert.ToString(parent.ObjectSize));
                                    break;
                            }
                            Device parent1 = parent.Parent;
                            lkKnxObject.Device.Description = parent1.Description;
                            lkKnxObject.Device.Name = parent1.Name;
                            // An individual address that cannot be converted is logged and stored
                            // as 0, and reading continues.
                            try
                            {
                                lkKnxObject.Device.PhysAddr = Convert.ToInt32(parent1.IndividualAddress);
                            }
                            catch (Exception ex)
                            {
                                lkKnxObject.Device.PhysAddr = 0;
                                this._Log.Error("invalid individual address: " + parent1.IndividualAddressString + ", " + ex.Message);
                            }
                            projectGroupAddress.KnxObjects.Add(lkKnxObject);
                        }
                    }
                    // An address whose connectors all belong to this device ends with no objects
                    // and is not listed.
                    if (projectGroupAddress.KnxObjects.Count > 0)
                    {
                        projectGroupAddress.KnxObjects.Sort(new Comparison<LKKNXObject>(LKKNXObject.CompareByNumber));
                        this.m_SyncData_ETS.BN.Data.ProjectAssociationList.Add(projectGroupAddress);
                    }
                }
                // The list is kept ordered by address value.
                this.m_SyncData_ETS.BN.Data.ProjectAssociationList.Sort(new Comparison<ProjectGroupAddress>(LKGroupAddress.CompareByValue));
            }
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
            return flag;
        }

        /// <summary>
        /// Replaces the project part tree of m_SyncData_ETS with the installation's building
        /// structure. The root carries the localised project parts caption and empty parent and
        /// type. Returns true.
        /// </summary>
        private bool readProjectPartsFromETS()
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
            bool flag = true;
            this.DoDeleteProjectParts(this.m_SyncData_ETS.BN.Data.ProjectPart);
            this.m_SyncData_ETS.BN.Data.ProjectPart.Name = LkUiStrings.sTextTVNodeProjectParts_Val;
            this.m_SyncData_ETS.BN.Data.ProjectPart.ParentProjectPart = "";
            this.m_SyncData_ETS.BN.Data.ProjectPart.PartType = "";
            this.DoReadProjectParts(this.m_ETS.m_installation.Buildings, this.m_SyncData_ETS.BN.Data.ProjectPart);
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
            return flag;
        }
        /// <summary>
        /// Mirrors building parts into LKProjectPart children recursively. Each child records its
        /// parent's name and its type as text.
        /// </summary>
        private void DoReadProjectParts(BuildingPartCollection pps, LKProjectPart lkPp)
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
            foreach (BuildingPart buildingPart in (IEnumerable<BuildingPart>)pps)
            {
                LKProjectPart lkProjectPart = new LKProjectPart();
                lkProjectPart.ParentProjectPart = lkPp.Name;
                lkProjectPart.Name = buildingPart.Name;
                lkProjectPart.PartType = buildingPart.Type.ToString();
                lkPp.ProjectParts.Add(lkProjectPart);
                this.DoReadProjectParts(buildingPart.BuildingParts, lkProjectPart);
            }
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
        }

        /// <summary>
        /// Clears a project part tree bottom-up: children are emptied before their parent's list is
        /// cleared.
        /// </summary>
        private void DoDeleteProjectParts(LKProjectPart lkPp)
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
            foreach (LKProjectPart projectPart in lkPp.ProjectParts)
                this.DoDeleteProjectParts(projectPart);
            lkPp.ProjectParts.Clear();
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2]
             {
           this.GetType().Name,
           new StackFrame().GetMethod().Name
             });
        }

        /// <summary>
        /// Starts a server search. It picks a local-host or wider search from the parent's
        /// connection mode, opens a new ToolSynchronisation with the parent's ports, and starts a
        /// 2000 ms wait timer plus a progress timer. Results are gathered when the wait timer
        /// elapses. Returns 1.
        /// </summary>
        public int LookForServers()
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            int nResult = 1;
            bool fLocalHost = true;
            // Unknown and LocalHost modes pass true; Selected and AllLocal pass false. Any other
            // enum value keeps the initial true.
            switch (this.m_Parent.m_IPConnectionMode)
            {
                case LkTEnumIPConnectionMode.icmUnknown:
                case LkTEnumIPConnectionMode.icmLocalHost:
                    fLocalHost = true;
                    break;
                case LkTEnumIPConnectionMode.icmSelected:
                case LkTEnumIPConnectionMode.icmAllLocal:
                    fLocalHost = false;
                    break;
            }
            this.m_ToolSync = new ToolSynchronisation((IMerger)this, this.m_Parent.m_UdpPort, this.m_Parent.m_UdpRemotePort, this.m_Parent.m_TcpPort, this.m_Parent.m_TcpRemotePort);
            // Uses the same 2000 value as the wait timer set below.
            this.m_ToolSync.StartTransaction(fLocalHost, 2000.0);
            this.m_ServerWaitTimer = new System.Timers.Timer();
            this.m_ServerWaitTimer.Elapsed += new ElapsedEventHandler(this.m_ServerWaitTimer_Elapsed);
            this.m_ServerWaitTimer.Interval = 2000.0;
            this.m_ServerWaitTimer.Start();
            this.m_ServerWaitProgressTimer = new System.Timers.Timer();
            this.m_ServerWaitProgressTimer.Elapsed += new ElapsedEventHandler(this.m_ServerWaitProgressTimer_Elapsed);
            // The interval spreads 5-point steps over the wait. With a progress maximum of 100 it
            // is 2000 / 20 = 100 ms, so 20 ticks reach 100 in about 2000 ms.
            this.m_ServerWaitProgressTimer.Interval = 2000.0 / (this.m_Parent.progressBar1.Maximum / 5.0);
            this.m_ServerWaitProgressTimer.Start();
            this.m_ServerWaitProgressValue = 0.0;
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            return nResult;
        }

        /// <summary>
        /// Advances the parent's progress bar by 5. Runs on a thread-pool thread, as
        /// System.Timers.Timer does when no SynchronizingObject is set.
        /// </summary>
        private void m_ServerWaitProgressTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            // Disabling the timer during the tick keeps ticks from overlapping. It is re-enabled
            // only while the value is below 99, so with steps of 5 it stops after reaching 100.
            this.m_ServerWaitProgressTimer.Enabled = false;
            this.m_ServerWaitProgressValue += 5.0;
            this.m_Parent.setProgressBar1Value(this.m_ServerWaitProgressValue);
            if (this.m_ServerWaitProgressValue < 99.0)
                this.m_ServerWaitProgressTimer.Enabled = true;
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
        }

        /// <summary>
        /// Requests project data from the server the parent marks as active, provided its metadata
        /// version passes CheckIfServerSynchronizable; otherwise it logs a warning with the reason.
        /// With an empty server list nothing happens.
        /// </summary>
        public void SynchronizeWithSelectedServer()
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            UdpMessageAndIp incomingMsg = null;
            int nIndex = 0;
            string sInfo = "";
            if (this.m_Parent.m_ListServers.Count > 0)
            {
                nIndex = this.m_Parent.GetActiveServerIndex();
                if (this.CheckIfServerSynchronizable(nIndex, ref sInfo))
                {
                    incomingMsg = this.m_Parent.m_ListServers[nIndex].IncomingMsg;
                    // Uses the reply stored for that server as the target of the request.
                    // m_ToolSync must already exist, so LookForServers has to have run first.
                    this.m_ToolSync.StartGetProjectData(incomingMsg);
                }
                else
                {
                    this._Log.Warning_Message("{0}\r\n{1}", new object[2] { LkUiStrings.sTextMsgKeineSynchronisierung_Val, sInfo });
                }
            }
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
        }

        /// <summary>
        /// Accepts only metadata version 1.0. A different major, or a different minor with major 1,
        /// fails and appends the reason text and a line break to _sInfo.
        /// </summary>
        private bool CheckIfServerSynchronizable(int _nIndex, ref string _sInfo)
        {
            bool flag = true;
            _sInfo = "";
            if (this.m_Parent.m_ListServers[_nIndex].m_SyncBaseMetaData.BN.BaseMetaData.VersionMajor != 1)
            {
                flag = false;
                _sInfo = _sInfo + LkUiStrings.sText_MsgNoSyncReason1Val + "\r\n";
            }
            else if (this.m_Parent.m_ListServers[_nIndex].m_SyncBaseMetaData.BN.BaseMetaData.VersionMinor != 0)
            {
                flag = false;
                _sInfo = _sInfo + LkUiStrings.sText_MsgNoSyncReason1Val + "\r\n";
            }
            return flag;
        }

        /// <summary>
        /// Ends the server search on a thread-pool thread. It stops both timers and turns each
        /// received reply into a UdpServerListEntry. It parses each entry's metadata and marks
        /// entries matching the ETS device ID as active, then shows the list, re-enables the search
        /// button, resets progress and closes the connections.
        /// </summary>
        private void m_ServerWaitTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            this.m_Parent.showMsg("Wartezeit abgelaufen");
            this.m_ServerWaitProgressTimer.Stop();
            this.m_ServerWaitTimer.Stop();
            List<UdpMessageAndIp> baseMetaData = this.m_ToolSync.GetBaseMetaData();
            string sMsg = string.Format("{0} Antworten erhalten", baseMetaData.Count);
            this.m_Parent.showMsg(sMsg);
            // A fresh list replaces the parent's previous search results.
            this.m_Parent.m_ListServers = new List<UdpServerListEntry>();
            this.m_Parent.m_ListServers.Clear();
            foreach (UdpMessageAndIp udpMessage in baseMetaData)
                this.m_Parent.m_ListServers.Add(new UdpServerListEntry(udpMessage));
            this.m_Parent.showMsg("Liste abarbeiten:\r\n");
            this._Log.Debug("Liste abarbeiten:\r\n");
            int nIndex = 0;
            bool fActiveFound = false;
            foreach (UdpServerListEntry server in this.m_Parent.m_ListServers)
            {
                MemoryStream memoryStream = new MemoryStream(server.arrReceiveData);
                server.m_SyncBaseMetaData.ReadFromStream(memoryStream);
                // Several entries may match the ETS device ID; each one is marked active.
                if (server.m_SyncBaseMetaData.BN.BaseMetaData.BaseData.UnaryDeviceID == this.m_Parent.m_BaseMetaData_ETS.BN.BaseMetaData.BaseData.UnaryDeviceID)
                {
                    server.Active = true;
                    fActiveFound = true;
                }
                // With debug output on, each reply's metadata is saved next to the assembly, named
                // by index: SyncBaseMetaDataTool_0.xml for the first reply.
                if (this.m_Parent.m_fDebugFileAusgabe)
                {
                    string sLocation = this.GetType().Assembly.Location;
                    server.m_SyncBaseMetaData.WriteToFile(System.IO.Path.GetDirectoryName(sLocation) + "\\SyncBaseMetaDataTool_" + Convert.ToString(nIndex) + ".xml");
                }
                nIndex++;
            }
            // If no reply matched the ETS device, the first entry becomes active, so some server
            // is preselected whenever any replied.
            if (this.m_Parent.m_ListServers.Count > 0 && !fActiveFound)
                this.m_Parent.m_ListServers[0].Active = true;
            this._Log.Debug("Server der ListView hinzufügen:\r\n");
            this.m_Parent.AddServersToTreeView(this.m_Parent.m_ListServers);
            this.m_Parent.setButtonLookForServersIsEnabled(true);
            this.m_ServerWaitProgressValue = 0.0;
            this.m_Parent.setProgressBar1Value(this.m_ServerWaitProgressValue);
            this.m_ToolSync.CloseConnections();
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
        }

        /// <summary>
        /// IMerger callback form of the server evaluation. It rebuilds the parent's list from the
        /// given replies and marks and shows the active ones as m_ServerWaitTimer_Elapsed does.
        /// Returns the reply of the active entry, or null when no replies were given.
        /// </summary>
        public UdpMessageAndIp CheckBaseMetaData(List<UdpMessageAndIp> IncUdpMsges)
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            UdpMessageAndIp selectedMsg = null;
            this.m_Parent.m_ListServers = new List<UdpServerListEntry>();
            this.m_Parent.m_ListServers.Clear();
            foreach (UdpMessageAndIp udpMessage in IncUdpMsges)
                this.m_Parent.m_ListServers.Add(new UdpServerListEntry(udpMessage.SrcIPAddress, udpMessage.SrcMsg.ArrText));
            this.m_Parent.showMsg("Liste abarbeiten:\r\n");
            this._Log.Debug("Liste abarbeiten:\r\n");
            int nIndex = 0;
            int nActiveIndex = 0;
            bool fActiveFound = false;
            foreach (UdpServerListEntry server in this.m_Parent.m_ListServers)
            {
                MemoryStream memoryStream = new MemoryStream(server.arrReceiveData);
                server.m_SyncBaseMetaData.ReadFromStream(memoryStream);
                if (server.m_SyncBaseMetaData.BN.BaseMetaData.BaseData.UnaryDeviceID == this.m_Parent.m_BaseMetaData_ETS.BN.BaseMetaData.BaseData.UnaryDeviceID)
                {
                    server.Active = true;
                    fActiveFound = true;
                    // With several matches the last one's index is returned, though all of them
                    // are marked active.
                    nActiveIndex = nIndex;
                }
                if (this.m_Parent.m_fDebugFileAusgabe)
                {
                    string sLocation = this.GetType().Assembly.Location;
                    server.m_SyncBaseMetaData.WriteToFile(System.IO.Path.GetDirectoryName(sLocation) + "\\SyncBaseMetaDataTool_" + Convert.ToString(nIndex) + ".xml");
                }
                nIndex++;
            }
            if (this.m_Parent.m_ListServers.Count > 0 && !fActiveFound)
            {
                this.m_Parent.m_ListServers[0].Active = true;
                nActiveIndex = 0;
            }
            this._Log.Debug("Server der ListView hinzufügen:\r\n");
            this.m_Parent.AddServersToTreeView(this.m_Parent.m_ListServers);
            // The index is valid for IncUdpMsges because the list was built from it in order.
            if (this.m_Parent.m_ListServers.Count > 0)
                selectedMsg = IncUdpMsges[nActiveIndex];
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            return selectedMsg;
        }

        /// <summary>
        /// Runs on the UI thread. It parses the tool's data, reads the ETS project and fills both
        /// trees. If both reads succeeded and the group styles agree, it shows this window modally;
        /// the trees are cleared again when it returns. A style mismatch shows a message and no
        /// dialog.
        /// </summary>
        public void MergeProjectDataDelegate(string data)
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            bool fToolDataRead = false;
            bool fETSDataRead = false;
            this.m_Parent.showMsg(data);
            this._Log.Debug("Function '{0}.{1}(...)' m_ProgressTimer.Start()", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            this._Log.Debug("Function '{0}.{1}(...)' m_SyncData_Tool.ReadFromString(data)", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            // Parsing is taken as successful; an exception from ReadFromString leaves this method
            // and reaches the Dispatcher.Invoke caller.
            this.m_SyncData_Tool.ReadFromString(data);
            fToolDataRead = true;
            this._Log.Debug("Function '{0}.{1}(...)' GetDataFromETS()", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            // Its result decides both whether the ETS tree is drawn and whether the dialog opens.
            fETSDataRead = this.GetDataFromETS();
            this._Log.Debug("Function '{0}.{1}(...)' FillTreeViewETS(m_SyncData_ETS)", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            if (fETSDataRead)
                this.FillTreeViewETS(this.m_SyncData_ETS);
            this._Log.Debug("Function '{0}.{1}(...)' FillTreeViewTool(m_SyncData_Tool)", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            if (fToolDataRead)
                this.FillTreeViewTool(this.m_SyncData_Tool);
            this._Log.Debug("Function '{0}.{1}(...)' Prüfe GroupStyle", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            bool fGroupStyleOk = true;
            // Both sides must use the same group address style. The merge result takes the ETS
            // style, so its tree is drawn in the same layout.
            if (this.m_SyncData_ETS.BN.Data.groupstyle == this.m_SyncData_Tool.BN.Data.groupstyle)
            {
                fGroupStyleOk = true;
                this.m_SyncData_Plugin.BN.Data.groupstyle = this.m_SyncData_ETS.BN.Data.groupstyle;
            }
            else
            {
                fGroupStyleOk = false;
                MessageBox.Show(LkUiStrings.sTextMsgSyncGAAnsichtFehler_Val, LkUiStrings.sTextSynchronisierung_Val);
            }
            this._Log.Debug("Function '{0}.{1}(...)' m_ProgressTimer.Stop()", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            this._Log.Debug("Function '{0}.{1}(...)' Fenster  anzeigen", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            this._Log.Info("Fenster  anzeigen:\r\n");
            if (fETSDataRead && fToolDataRead && fGroupStyleOk)
            {
                this.Title = LkUiStrings.sTextSynchronisierung_Val;
                // Both progress bars start at zero for the new session.
                this.progressBarSync.Value = 0.0;
                this.m_Parent.setProgressBar1Value(0.0);
                this._Log.Debug("Function '{0}.{1}(...)' ShowDialog", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
                // ShowDialog blocks here until the window is hidden or closed. Start sync, Merge
                // and Apply run inside this modal session.
                this.m_fDoSynchronize = this.ShowDialog();
                this._Log.Debug("Function '{0}.{1}(...)' ShowDialog ReturnValue {2}", new object[3] { this.GetType().Name, new StackFrame().GetMethod().Name, this.m_fDoSynchronize });
            }
            this.ClearTreeViews();
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
        }

        /// <summary>
        /// Entry point that may be called from a non-UI thread. Dispatcher.Invoke runs
        /// MergeProjectDataDelegate on the window's thread and waits, so the caller stays blocked
        /// for the whole modal session.
        /// </summary>
        public void StartMergeProjectData(string data)
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            this.Dispatcher.Invoke((Delegate)new Action<string>(this.MergeProjectDataDelegate), new object[1] { data });
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
        }

        /// <summary>
        /// Builds the merge result and redraws all three trees, so the conflict marks set by
        /// SynchronizeData appear. Returns true if any conflict was found.
        /// </summary>
        public bool doStartSync(object sender, EventArgs e)
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            bool fConflict = this.SynchronizeData();
            this.FillTreeViewETS(this.m_SyncData_ETS);
            this.FillTreeViewTool(this.m_SyncData_Tool);
            this.FillTreeViewPlugin(this.m_SyncData_Plugin);
            this._Log.Debug("Function '{0}.{1}(...)' ende", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            return fConflict;
        }

        /// <summary>
        /// Builds m_SyncData_Plugin from both sides. Device objects come from the tool; individual
        /// address, associations and project parts come from ETS. Ranges and addresses start as the
        /// ETS set and receive the tool's additions by the rules of the project's style. A tool
        /// address whose value exists in ETS with a different non-empty size marks both entries.
        /// Returns true if any conflict arose.
        /// </summary>
        private bool SynchronizeData()
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            bool fConflict = false;
            LKRange mainRangePlugin = null;
            LKRange middleRangePlugin = null;
            LKSubGroup subGroupETS = null;
            // The result is rebuilt from scratch each time Start sync runs.
            this.m_SyncData_Plugin.BN.Data.DeviceObjects.Clear();
            this.m_SyncData_Plugin.BN.Data.GroupAddressList.Ranges.Clear();
            this.m_SyncData_Plugin.BN.Data.GroupAddressList.SubGroups.Clear();
            this.m_SyncData_Plugin.BN.Data.ProjectAssociationList.Clear();
            // Individual address and its validity flag come from ETS.
            this.m_SyncData_Plugin.BN.Data.physAddr = this.m_SyncData_ETS.BN.Data.physAddr;
            this.m_SyncData_Plugin.BN.Data.physAddrValid = this.m_SyncData_ETS.BN.Data.physAddrValid;
            // Device objects are taken from the tool side through the LKKNXObject copy
            // constructor.
            foreach (LKKNXObject objTool in this.m_SyncData_Tool.BN.Data.DeviceObjects)
                this.m_SyncData_Plugin.BN.Data.DeviceObjects.Add(new LKKNXObject(objTool));
            // Branches on the live project style, not on the stored groupstyle code.
            switch (this.m_ETS.m_project.GroupAddressStyle)
            {
                case GroupAddressStyle.TwoLevel:
                case GroupAddressStyle.ThreeLevel:
                    // Two- and three-level styles. ETS main ranges and their direct subranges are
                    // copied two levels deep; then the tool's ranges are added where no range with
                    // the same start exists.
                    foreach (LKRange rangeETS in this.m_SyncData_ETS.BN.Data.GroupAddressList.Ranges)
                    {
                        LKRange rangeNew = new LKRange(rangeETS);
                        foreach (LKRange subRangeETS in rangeETS.Ranges)
                            rangeNew.Ranges.Add(new LKRange(subRangeETS));
                        this.m_SyncData_Plugin.BN.Data.GroupAddressList.Ranges.Add(rangeNew);
                    }
                    // ETS addresses come first in the result; tool additions follow.
                    foreach (LKSubGroup subGroup in this.m_SyncData_ETS.BN.Data.GroupAddressList.SubGroups)
                        this.m_SyncData_Plugin.BN.Data.GroupAddressList.SubGroups.Add(new LKSubGroup(subGroup));
                    foreach (LKRange magr in this.m_SyncData_Tool.BN.Data.GroupAddressList.Ranges)
                    {
                        mainRangePlugin = null;
                        // Ranges are matched by start only. For example, a tool main range
                        // 2048..4095 merges into an ETS range starting at 2048, whatever its end.
                        mainRangePlugin = this.m_SyncData_Plugin.BN.Data.GroupAddressList.Ranges.Find((LKRange knxmagr) => knxmagr.RangeStart == magr.RangeStart);
                        if (mainRangePlugin == null)
                        {
                            LKRange rangeNew = new LKRange(magr);
                            foreach (LKRange subRangeTool in magr.Ranges)
                                rangeNew.Ranges.Add(new LKRange(subRangeTool));
                            this.m_SyncData_Plugin.BN.Data.GroupAddressList.Ranges.Add(rangeNew);
                        }
                        else
                        {
                            // For an existing main range, only the missing middle ranges are
                            // added, again matched by start. Existing ones keep the ETS name and
                            // bounds.
                            foreach (LKRange migr in magr.Ranges)
                            {
                                middleRangePlugin = null;
                                middleRangePlugin = mainRangePlugin.Ranges.Find((LKRange knxmigr) => knxmigr.RangeStart == migr.RangeStart);
                                if (middleRangePlugin == null)
                                    mainRangePlugin.Ranges.Add(new LKRange(migr));
                            }
                        }
                    }
                    foreach (LKSubGroup sgrTool in this.m_SyncData_Tool.BN.Data.GroupAddressList.SubGroups)
                    {
                        subGroupETS = null;
                        subGroupETS = this.m_SyncData_ETS.BN.Data.GroupAddressList.SubGroups.Find((LKSubGroup knxsgr) => knxsgr.GroupAddress.Value == sgrTool.GroupAddress.Value);
                        // A tool address unknown to ETS is added to the result. A known one keeps
                        // the ETS entry already copied above.
                        if (subGroupETS == null)
                        {
                            this.m_SyncData_Plugin.BN.Data.GroupAddressList.SubGroups.Add(new LKSubGroup(sgrTool));
                        }
                        else if (sgrTool.Transport.Type != subGroupETS.Transport.Type)
                        {
                            // A size difference counts only when both sides give a size: 1 bit
                            // against 1 Byte is a conflict, 1 bit against empty is not. The flags
                            // go on the tool and ETS entries, not on the result.
                            if (sgrTool.Transport.Type != "" && subGroupETS.Transport.Type != "")
                            {
                                sgrTool.GroupAddress.fConflict = true;
                                subGroupETS.GroupAddress.fConflict = true;
                                fConflict = true;
                            }
                        }
                    }
                    break;
                case GroupAddressStyle.Free:
                    // Free style. Both range lists start empty for this run, then every ETS range
                    // copy, at every depth, is recorded as created by copyRangeWithSubranges.
                    this.m_RangeErrorList.Clear();
                    this.m_RangeCreatedList.Clear();
                    foreach (LKRange rangeETS in this.m_SyncData_ETS.BN.Data.GroupAddressList.Ranges)
                    {
                        LKRange rangeCopy = this.copyRangeWithSubranges(rangeETS, true);
                        this.m_SyncData_Plugin.BN.Data.GroupAddressList.Ranges.Add(rangeCopy);
                    }
                    foreach (LKSubGroup subGroup in this.m_SyncData_ETS.BN.Data.GroupAddressList.SubGroups)
                        this.m_SyncData_Plugin.BN.Data.GroupAddressList.SubGroups.Add(new LKSubGroup(subGroup));
                    List<LKRange> allSubRanges = new List<LKRange>();
                    bool fRangeHandled = false;
                    // Each tool top range is classified against the sorted ETS top ranges. It
                    // either has the same bounds as one, lies in a gap before one, lies after the
                    // last one, or fits none of these.
                    foreach (LKRange rangeTool in this.m_SyncData_Tool.BN.Data.GroupAddressList.Ranges)
                    {
                        fRangeHandled = false;
                        // End of the previous ETS range. It is 0 before the first, so a tool range
                        // must start above 0 to count as lying before the first range.
                        int nLastRangeEnd = 0;
                        for (int i = 0; i < this.m_SyncData_ETS.BN.Data.GroupAddressList.Ranges.Count; i++)
                        {
                            LKRange rangeETSCurrent = this.m_SyncData_ETS.BN.Data.GroupAddressList.Ranges[i];
                            // Same bounds as an ETS range: the range already exists, and only its
                            // descendants go to checkRange.
                            if (rangeTool.RangeStart == rangeETSCurrent.RangeStart && rangeTool.RangeEnd == rangeETSCurrent.RangeEnd)
                            {
                                fRangeHandled = true;
                                foreach (LKRange subRange in rangeTool.Ranges)
                                    this.AddSubrangesToList(subRange, ref allSubRanges);
                            }
                            // Between the previous ETS range and this one: the tool range object
                            // itself is added at top level and recorded as created. With ETS
                            // 0..999 and 2000..2999, tool range 1200..1299 qualifies at the second
                            // step, since 1200 > 999 and 1299 < 2000.
                            if (rangeTool.RangeStart > nLastRangeEnd && rangeTool.RangeEnd < rangeETSCurrent.RangeStart)
                            {
                                this.m_SyncData_Plugin.BN.Data.GroupAddressList.Ranges.Add(rangeTool);
                                this.m_RangeCreatedList.Add(rangeTool);
                                fRangeHandled = true;
                                foreach (LKRange subRange in rangeTool.Ranges)
                                    this.AddSubrangesToList(subRange, ref allSubRanges);
                            }
                            nLastRangeEnd = rangeETSCurrent.RangeEnd;
                        }
                        // After the last ETS range (3500..3599 in that example), the tool range is
                        // appended the same way. With no ETS ranges, nLastRangeEnd stays 0, so any
                        // range starting above 0 lands here.
                        if (rangeTool.RangeStart > nLastRangeEnd)
                        {
                            this.m_SyncData_Plugin.BN.Data.GroupAddressList.Ranges.Add(rangeTool);
                            this.m_RangeCreatedList.Add(rangeTool);
                            fRangeHandled = true;
                            foreach (LKRange subRange in rangeTool.Ranges)
                                this.AddSubrangesToList(subRange, ref allSubRanges);
                        }
                        // A range that overlaps or nests inside ETS ranges, such as 500..599, goes
                        // with all its descendants to checkRange for placement.
                        if (!fRangeHandled)
                            this.AddSubrangesToList(rangeTool, ref allSubRanges);
                    }
                    LkTCheckRange checkResult = LkTCheckRange.crUnknown;
                    foreach (LKRange subRange in allSubRanges)
                    {
                        // Each collected range is placed into the result by checkRange. At this
                        // point the result's address list holds only ETS addresses, since tool
                        // addresses are added after this loop.
                        checkResult = this.checkRange(subRange, ref this.m_SyncData_Plugin.BN.Data.GroupAddressList.Ranges, this.m_SyncData_Plugin.BN.Data.GroupAddressList.SubGroups);
                        // crUnknown, crConflict and crNotCreated all count as a conflict.
                        // crNotCreated here means the range lies inside no top range of the
                        // result.
                        switch (checkResult)
                        {
                            case LkTCheckRange.crUnknown:
                                this._Log.Error_Message("Unknown CheckRange Returnvalue", new object[0]);
                                fConflict = true;
                                break;
                            case LkTCheckRange.crConflict:
                                fConflict = true;
                                break;
                            case LkTCheckRange.crNotCreated:
                                fConflict = true;
                                break;
                            case LkTCheckRange.crCreated:
                                break;
                            case LkTCheckRange.crAlreadyExisting:
                                break;
                        }
                    }
                    Thread.Sleep(1);
                    // Addresses are merged and checked exactly as in the two- and three-level
                    // case.
                    foreach (LKSubGroup sgrTool in this.m_SyncData_Tool.BN.Data.GroupAddressList.SubGroups)
                    {
                        subGroupETS = null;
                        subGroupETS = this.m_SyncData_ETS.BN.Data.GroupAddressList.SubGroups.Find((LKSubGroup knxsgr) => knxsgr.GroupAddress.Value == sgrTool.GroupAddress.Value);
                        if (subGroupETS == null)
                        {
                            this.m_SyncData_Plugin.BN.Data.GroupAddressList.SubGroups.Add(new LKSubGroup(sgrTool));
                        }
                        else if (sgrTool.Transport.Type != subGroupETS.Transport.Type)
                        {
                            if (sgrTool.Transport.Type != "" && subGroupETS.Transport.Type != "")
                            {
                                sgrTool.GroupAddress.fConflict = true;
                                subGroupETS.GroupAddress.fConflict = true;
                                fConflict = true;
                            }
                        }
                    }
                    break;
                default:
                    // An unknown style stores -1 and logs. The result then gets no ranges or
                    // addresses, only objects, individual address, associations and project parts.
                    this.m_SyncData_ETS.BN.Data.groupstyle = -1;
                    this._Log.Error_Message("Invalid groupstyle in Project", new object[0]);
                    break;
            }
            // Associations and the project part tree come from ETS in every style. The old part
            // tree is emptied before it is replaced by a clone.
            foreach (ProjectGroupAddress projectAssociation in this.m_SyncData_ETS.BN.Data.ProjectAssociationList)
                this.m_SyncData_Plugin.BN.Data.ProjectAssociationList.Add(new ProjectGroupAddress(projectAssociation));
            this.DoDeleteProjectParts(this.m_SyncData_Plugin.BN.Data.ProjectPart);
            this.m_SyncData_Plugin.BN.Data.ProjectPart = (LKProjectPart)this.m_SyncData_ETS.BN.Data.ProjectPart.Clone();
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            return fConflict;
        }

        /// <summary>
        /// Appends rgTool and its descendants in pre-order, parent before children, so checkRange
        /// later places parents before their subranges.
        /// </summary>
        private void AddSubrangesToList(LKRange rgTool, ref List<LKRange> AllRanges)
        {
            AllRanges.Add(rgTool);
            foreach (LKRange subRange in rgTool.Ranges)
                this.AddSubrangesToList(subRange, ref AllRanges);
        }

        /// <summary>
        /// Places sourceRange into destRanges. Returns crConflict if it partly overlaps or encloses
        /// a destination, and crAlreadyExisting if one has the same bounds. Returns crCreated once
        /// it is added as a child of the innermost destination containing it, and crNotCreated when
        /// no destination at this level contains it. Destinations are checked in list order, and
        /// the first deciding one ends the search.
        /// </summary>
        private LkTCheckRange checkRange(LKRange sourceRange, ref List<LKRange> destRanges, List<LKSubGroup> subGroups)
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            LkTCheckRange retVal = LkTCheckRange.crNotCreated;
            LkTCheckRange innerRetVal = LkTCheckRange.crNotCreated;
            for (int i = 0; i < destRanges.Count; i++)
            {
                LKRange destRange = destRanges[i];
                this._Log.Error("Pruefe: Source Range: {0}, DestRange: {1}", new object[2] { sourceRange.Name, destRange.Name });
                // Encloses the destination, for example source 50..250 around destination
                // 100..199.
                if (sourceRange.RangeStart < destRange.RangeStart && sourceRange.RangeEnd > destRange.RangeEnd)
                    return LkTCheckRange.crConflict;
                // Starts before the destination and reaches into it, for example 50..120 against
                // 100..199.
                if (sourceRange.RangeStart < destRange.RangeStart && sourceRange.RangeEnd >= destRange.RangeStart)
                    return LkTCheckRange.crConflict;
                // Starts inside the destination and runs past its end, for example 150..250
                // against 100..199.
                if (sourceRange.RangeStart < destRange.RangeEnd && sourceRange.RangeEnd > destRange.RangeEnd)
                    return LkTCheckRange.crConflict;
                // A source entirely left or right of this destination leaves the result at
                // crNotCreated, and the loop moves on.
                if (sourceRange.RangeStart < destRange.RangeStart && sourceRange.RangeEnd < destRange.RangeStart)
                    retVal = LkTCheckRange.crNotCreated;
                if (sourceRange.RangeStart > destRange.RangeEnd && sourceRange.RangeEnd > destRange.RangeEnd)
                    retVal = LkTCheckRange.crNotCreated;
                if (sourceRange.RangeStart == destRange.RangeStart && sourceRange.RangeEnd == destRange.RangeEnd)
                    return LkTCheckRange.crAlreadyExisting;
                // Fits inside this destination, so the same check runs one level down among its
                // children.
                if (sourceRange.RangeStart >= destRange.RangeStart && sourceRange.RangeEnd <= destRange.RangeEnd)
                {
                    this._Log.Error("Range passt Subranges pruefen", new object[1] { innerRetVal });
                    innerRetVal = this.checkRange(sourceRange, ref destRange.Ranges, subGroups);
                    this._Log.Error("InnerRetVal: {0}", new object[1] { innerRetVal });
                    switch (innerRetVal)
                    {
                        case LkTCheckRange.crUnknown:
                            this._Log.Error_Message("Unknown CheckRange Returnvalue", new object[0]);
                            retVal = innerRetVal;
                            break;
                        case LkTCheckRange.crConflict:
                            return innerRetVal;
                        case LkTCheckRange.crNotCreated:
                            // No child encloses the source, so it would become a new child of
                            // destRange unless an address already lies within its bounds. For
                            // example, inside 0..999 with child 100..199, source 300..399 is
                            // created unless some address from 300 to 399 exists.
                            foreach (LKSubGroup subGroup in subGroups)
                            {
                                if (subGroup.GroupAddress.Value >= sourceRange.RangeStart && subGroup.GroupAddress.Value <= sourceRange.RangeEnd)
                                    return LkTCheckRange.crConflict;
                            }
                            // The source object itself is attached and recorded in
                            // m_RangeCreatedList, so a later range nested in it finds it as a
                            // destination.
                            destRange.Ranges.Add(sourceRange);
                            this.m_RangeCreatedList.Add(sourceRange);
                            this._Log.Error("Angelegt: Source Range: {0}, DestRange: {1}", new object[2] { sourceRange.Name, destRange.Name });
                            return LkTCheckRange.crCreated;
                        case LkTCheckRange.crCreated:
                            return innerRetVal;
                        case LkTCheckRange.crAlreadyExisting:
                            return innerRetVal;
                    }
                }
            }
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            // Reached when no destination at this level decided the outcome.
            return retVal;
        }

        /// <summary>
        /// Copies the merge result into both sides, so all three trees show the same content, then
        /// redraws them. ETS data gets objects, ranges and addresses; tool data also gets the
        /// individual address, associations and project parts.
        /// </summary>
        public void doMerge(object sender, EventArgs e)
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            // ETS objects become copies of the merged objects, which SynchronizeData took from the
            // tool.
            this.m_SyncData_ETS.BN.Data.DeviceObjects.Clear();
            foreach (LKKNXObject knxObject in this.m_SyncData_Plugin.BN.Data.DeviceObjects)
                this.m_SyncData_ETS.BN.Data.DeviceObjects.Add(new LKKNXObject(knxObject));
            this.m_SyncData_ETS.BN.Data.GroupAddressList.Ranges.Clear();
            foreach (LKRange range in this.m_SyncData_Plugin.BN.Data.GroupAddressList.Ranges)
            {
                // These range copies are also appended to m_RangeCreatedList by
                // copyRangeWithSubranges, so the redrawn trees find matching created ranges for
                // their bounds.
                LKRange rangeCopy = this.copyRangeWithSubranges(range, false);
                this.m_SyncData_ETS.BN.Data.GroupAddressList.Ranges.Add(rangeCopy);
            }
            this.m_SyncData_ETS.BN.Data.GroupAddressList.SubGroups.Clear();
            foreach (LKSubGroup subGroup in this.m_SyncData_Plugin.BN.Data.GroupAddressList.SubGroups)
                this.m_SyncData_ETS.BN.Data.GroupAddressList.SubGroups.Add(new LKSubGroup(subGroup));
            this.m_SyncData_Tool.BN.Data.physAddr = this.m_SyncData_Plugin.BN.Data.physAddr;
            this.m_SyncData_Tool.BN.Data.physAddrValid = this.m_SyncData_Plugin.BN.Data.physAddrValid;
            this.m_SyncData_Tool.BN.Data.DeviceObjects.Clear();
            foreach (LKKNXObject knxObject in this.m_SyncData_Plugin.BN.Data.DeviceObjects)
                this.m_SyncData_Tool.BN.Data.DeviceObjects.Add(new LKKNXObject(knxObject));
            this.m_SyncData_Tool.BN.Data.GroupAddressList.Ranges.Clear();
            foreach (LKRange range in this.m_SyncData_Plugin.BN.Data.GroupAddressList.Ranges)
            {
                LKRange rangeCopy = this.copyRangeWithSubranges(range, false);
                this.m_SyncData_Tool.BN.Data.GroupAddressList.Ranges.Add(rangeCopy);
            }
            this.m_SyncData_Tool.BN.Data.GroupAddressList.SubGroups.Clear();
            foreach (LKSubGroup subGroup in this.m_SyncData_Plugin.BN.Data.GroupAddressList.SubGroups)
                this.m_SyncData_Tool.BN.Data.GroupAddressList.SubGroups.Add(new LKSubGroup(subGroup));
            // Tool associations are replaced by those of the result, which SynchronizeData took
            // from ETS.
            this.m_SyncData_Tool.BN.Data.ProjectAssociationList.Clear();
            foreach (ProjectGroupAddress projectAssociation in this.m_SyncData_Plugin.BN.Data.ProjectAssociationList)
                this.m_SyncData_Tool.BN.Data.ProjectAssociationList.Add(new ProjectGroupAddress(projectAssociation));
            this.DoDeleteProjectParts(this.m_SyncData_Tool.BN.Data.ProjectPart);
            this.m_SyncData_Tool.BN.Data.ProjectPart = (LKProjectPart)this.m_SyncData_Plugin.BN.Data.ProjectPart.Clone();
            this.FillTreeViewETS(this.m_SyncData_ETS);
            this.FillTreeViewTool(this.m_SyncData_Tool);
            this.FillTreeViewPlugin(this.m_SyncData_Plugin);
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
        }

        /// <summary>
        /// Copies a range and its whole subtree depth-first. Every copy at every level is appended
        /// to m_RangeCreatedList, children before their parent.
        /// </summary>
        public LKRange copyRangeWithSubranges(LKRange _rg, bool _fAddToRangeCreatedList = false)
        {
            LKRange rangeCopy = new LKRange(_rg);
            foreach (LKRange subRange in _rg.Ranges)
            {
                LKRange subRangeCopy = this.copyRangeWithSubranges(subRange, _fAddToRangeCreatedList);
                rangeCopy.Ranges.Add(subRangeCopy);
            }
            this.m_RangeCreatedList.Add(rangeCopy);
            return rangeCopy;
        }

        /// <summary>
        /// Finishes a session. It stamps the ETS base metadata with the current time, sends the
        /// merge result and that metadata to the tool, and writes the ETS data into the project. If
        /// that succeeds, it stores the same time in ETS. Returns UpdateETS's result.
        /// </summary>
        public bool doApply(object sender, EventArgs e)
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            bool fResult = false;
            DateTime syncTime = DateTime.Now;
            // Stamped before serialising, so the tool receives the same time that
            // WriteSyncTimeToETS later stores.
            this.m_Parent.m_BaseMetaData_ETS.BN.BaseMetaData.BaseData.SyncTimeStamp = syncTime.ToString("yyyy-MM-dd, HH:mm:ss.fff");
            MemoryStream memoryStream = new MemoryStream();
            this.m_Parent.m_BaseMetaData_ETS.WriteToStream(memoryStream);
            // Rewinds so that ReadToEnd reads what WriteToStream produced from its start, not from
            // the current position.
            memoryStream.Position = 0L;
            StreamReader streamReader = new StreamReader((Stream)memoryStream);
            string sBaseMetaData = streamReader.ReadToEnd();
            // The tool is answered before ETS is updated, so it receives the data even if writing
            // to ETS fails.
            if (this.m_ToolSync != null)
                this.m_ToolSync.ReturnMergedProjectData(this.m_SyncData_Plugin.GetAsString(), sBaseMetaData);
            fResult = this.UpdateETS();
            if (fResult)
                this.m_Parent.WriteSyncTimeToETS(syncTime);
            // Debug output saves the sent tool data, the ETS data and the base metadata as XML
            // next to the assembly.
            if (this.m_Parent.m_fDebugFileAusgabe)
            {
                string sLocation = this.GetType().Assembly.Location;
                this.m_SyncData_Tool.WriteToFile(System.IO.Path.GetDirectoryName(sLocation) + "\\GesendetSyncDataTool.xml");
                this.m_SyncData_ETS.WriteToFile(System.IO.Path.GetDirectoryName(sLocation) + "\\GesendetSyncDataETS.xml");
                this.m_Parent.m_BaseMetaData_ETS.WriteToFile(System.IO.Path.GetDirectoryName(sLocation) + "\\SyncBaseMetaDataETS.xml");
            }
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            return fResult;
        }

        /// <summary>
        /// Writes m_SyncData_ETS, which holds the merged data after Merge, into the project.
        /// Missing ranges and addresses are created in the layout of the project's style. Then the
        /// application program's channels are walked to set object visibility parameters and to
        /// copy texts, flags, priority and address links onto the communication objects. Returns
        /// false only when free-style range saving fails.
        /// </summary>
        private bool UpdateETS()
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            bool flag = true;
            AddressAllocations al = (AddressAllocations)2;
            switch (this.m_ETS.m_project.GroupAddressStyle)
            {
                // Two-level style. A main range absent from the top collection, compared by exact
                // bounds, is created from its main group number. Then each address missing from
                // its enclosing main range is created there.
                case GroupAddressStyle.TwoLevel:
                    bool fRangeFound2St = false;
                    foreach (LKRange lkRange in this.m_SyncData_ETS.BN.Data.GroupAddressList.Ranges)
                    {
                        fRangeFound2St = false;
                        if (this.m_ETS.m_installation.GroupRanges != null)
                        {
                            foreach (GroupRange groupRange in this.m_ETS.m_installation.GroupRanges)
                            {
                                if (lkRange.RangeStart == groupRange.RangeStart && lkRange.RangeEnd == groupRange.RangeEnd)
                                {
                                    fRangeFound2St = true;
                                    break;
                                }
                            }
                        }
                        if (!fRangeFound2St)
                        {
                            // Only the main group number from the range start is passed to Add;
                            // for example, start 2048 gives 1. A ValidationResultException is
                            // logged and the loop goes on.
                            ushort mainGroup2St = Convert.ToUInt16(this.getMainGroup(lkRange.RangeStart));
                            try
                            {
                                this._Log.Debug("Lege HG in ETS an(1): {0}, {1}/-", new object[2] { lkRange.Name, mainGroup2St });
                                this.m_ETS.m_installation.GroupRanges.Add(lkRange.Name, Convert.ToUInt16(1), al, mainGroup2St);
                            }
                            catch (Knx.Ets.Common.Types.Exceptions.ValidationResultException ex)
                            {
                                this._Log.Error_Message("Range konnte nicht angelegt werden. Info: {0}", new object[1] { ex.LocalizedMessage });
                            }
                        }
                    }
                    bool fGAFound2St = false;
                    foreach (LKSubGroup lkSubGroup in this.m_SyncData_ETS.BN.Data.GroupAddressList.SubGroups)
                    {
                        fGAFound2St = false;
                        if (this.m_ETS.m_installation.GroupRanges != null)
                        {
                            foreach (GroupRange groupRange in this.m_ETS.m_installation.GroupRanges)
                            {
                                // Every top range containing the value is examined. The address is
                                // created when none of that range's addresses has the same value.
                                if (groupRange.RangeStart <= lkSubGroup.GroupAddress.Value && groupRange.RangeEnd >= lkSubGroup.GroupAddress.Value)
                                {
                                    if (groupRange.GroupAddresses != null)
                                    {
                                        fGAFound2St = false;
                                        foreach (GroupAddress groupAddress in groupRange.GroupAddresses)
                                        {
                                            if (groupAddress.AddressValue.Address == lkSubGroup.GroupAddress.Value)
                                                fGAFound2St = true;
                                        }
                                        if (!fGAFound2St)
                                        {
                                            this._Log.Debug("Lege GA in ETS an(1): {0}, {1} ({2}), {3}", new object[4] { lkSubGroup.GroupAddress.Name, lkSubGroup.GroupAddress.Value, this.getGroupAddressString2St(lkSubGroup.GroupAddress.Value), this.getSubGroup(lkSubGroup.GroupAddress.Value) });
                                            // The subgroup passed is the 11-bit part. For example,
                                            // 2305 under main group 1 is created as subgroup 257.
                                            groupRange.GroupAddresses.Add(lkSubGroup.GroupAddress.Name, Convert.ToUInt16(1), al, Convert.ToUInt16(this.getSubGroup2St(lkSubGroup.GroupAddress.Value)));
                                        }
                                    }
                                    else
                                    {
                                        // A range without an address collection is logged as a
                                        // failure, and the address is not created.
                                        this._Log.Debug("Lege GA in ETS an(2): {0}, {1} ({2}), {3}", new object[4] { lkSubGroup.GroupAddress.Name, lkSubGroup.GroupAddress.Value, this.getGroupAddressString2St(lkSubGroup.GroupAddress.Value), this.getSubGroup(lkSubGroup.GroupAddress.Value) });
                                        this._Log.Error_Message("GA konnte nicht angelegt werden: {0}, {1}", new object[2] { lkSubGroup.GroupAddress.Name, lkSubGroup.GroupAddress.Value });
                                    }
                                }
                            }
                        }
                    }
                    break;
                // Three-level style. Missing main ranges are created as in two-level style, then
                // missing middle ranges under the top range that encloses them, then each missing
                // address under its middle range.
                case GroupAddressStyle.ThreeLevel:
                    bool fMainRangeFound = false;
                    foreach (LKRange mainRange in this.m_SyncData_ETS.BN.Data.GroupAddressList.Ranges)
                    {
                        fMainRangeFound = false;
                        if (this.m_ETS.m_installation.GroupRanges != null)
                        {
                            foreach (GroupRange groupRange in this.m_ETS.m_installation.GroupRanges)
                            {
                                if (mainRange.RangeStart == groupRange.RangeStart && mainRange.RangeEnd == groupRange.RangeEnd)
                                {
                                    fMainRangeFound = true;
                                    break;
                                }
                            }
                        }
                        if (!fMainRangeFound)
                        {
                            ushort mainGroup3St = Convert.ToUInt16(this.getMainGroup(mainRange.RangeStart));
                            try
                            {
                                this._Log.Debug("Lege HG in ETS an(1): {0}, {1}/-/-", new object[2] { mainRange.Name, mainGroup3St });
                                this.m_ETS.m_installation.GroupRanges.Add(mainRange.Name, Convert.ToUInt16(1), al, mainGroup3St);
                            }
                            catch (Knx.Ets.Common.Types.Exceptions.ValidationResultException ex)
                            {
                                this._Log.Error_Message("Range konnte nicht angelegt werden. Info: {0}", new object[1] { ex.LocalizedMessage });
                            }
                        }
                        bool fMiddleRangeFound = false;
                        GroupRange parentRange = null;
                        foreach (LKRange middleRange in mainRange.Ranges)
                        {
                            fMiddleRangeFound = false;
                            if (this.m_ETS.m_installation.GroupRanges != null)
                            {
                                foreach (GroupRange groupRange in this.m_ETS.m_installation.GroupRanges)
                                {
                                    // A top range enclosing the middle range becomes the parent.
                                    // Among its children, a middle range with the same bounds
                                    // counts as existing.
                                    if (groupRange.RangeStart <= middleRange.RangeStart && groupRange.RangeEnd >= middleRange.RangeEnd)
                                    {
                                        parentRange = groupRange;
                                        if (groupRange.GroupRanges != null)
                                        {
                                            foreach (GroupRange subRange in groupRange.GroupRanges)
                                            {
                                                if (middleRange.RangeStart == subRange.RangeStart && middleRange.RangeEnd == subRange.RangeEnd)
                                                {
                                                    fMiddleRangeFound = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                // No enclosing top range was found, so the middle range is logged
                                // and not created.
                                if (parentRange == null)
                                    this._Log.Error_Message("Kein übergeordneter Range für Range '{0}', {1}...{2} gefunden", new object[3] { middleRange.Name, middleRange.RangeStart, middleRange.RangeEnd });
                            }
                            if (!fMiddleRangeFound && parentRange != null)
                            {
                                // The middle group number comes from the range start; for example,
                                // 2304 gives 1.
                                ushort middleGroup = Convert.ToUInt16(this.getMiddleGroup(middleRange.RangeStart));
                                try
                                {
                                    this._Log.Debug("Lege MG in ETS an(1): {0}, {1}/{2}/-", new object[3] { mainRange.Name, this.getMainGroup(mainRange.RangeStart), middleGroup });
                                    parentRange.GroupRanges.Add(middleRange.Name, Convert.ToUInt16(1), al, middleGroup);
                                }
                                catch (Knx.Ets.Common.Types.Exceptions.ValidationResultException ex)
                                {
                                    this._Log.Error_Message("Range konnte nicht angelegt werden. Info: {0}", new object[1] { ex.LocalizedMessage });
                                }
                            }
                        }
                    }
                    bool fGAFound3St = false;
                    foreach (LKSubGroup lkSubGroup in this.m_SyncData_ETS.BN.Data.GroupAddressList.SubGroups)
                    {
                        if (this.m_ETS.m_installation.GroupRanges != null)
                        {
                            foreach (GroupRange groupRange in this.m_ETS.m_installation.GroupRanges)
                            {
                                // Only top ranges with children are searched; the address must
                                // fall in one of their middle ranges to be created.
                                if (groupRange.RangeStart <= lkSubGroup.GroupAddress.Value && groupRange.RangeEnd >= lkSubGroup.GroupAddress.Value && groupRange.GroupRanges != null)
                                {
                                    foreach (GroupRange subRange in groupRange.GroupRanges)
                                    {
                                        if (subRange.RangeStart <= lkSubGroup.GroupAddress.Value && subRange.RangeEnd >= lkSubGroup.GroupAddress.Value)
                                        {
                                            if (subRange.GroupAddresses != null)
                                            {
                                                fGAFound3St = false;
                                                foreach (GroupAddress groupAddress in subRange.GroupAddresses)
                                                {
                                                    if (groupAddress.AddressValue.Address == lkSubGroup.GroupAddress.Value)
                                                        fGAFound3St = true;
                                                }
                                                if (!fGAFound3St)
                                                {
                                                    this._Log.Debug("Lege GA in ETS an(1): {0}, {1} ({2}), {3}", new object[4] { lkSubGroup.GroupAddress.Name, lkSubGroup.GroupAddress.Value, this.getGroupAddressString3St(lkSubGroup.GroupAddress.Value), this.getSubGroup(lkSubGroup.GroupAddress.Value) });
                                                    // Created with the 8-bit subgroup; for example, 2305
                                                    // becomes subgroup 1 of middle group 1/1.
                                                    subRange.GroupAddresses.Add(lkSubGroup.GroupAddress.Name, Convert.ToUInt16(1), al, Convert.ToUInt16(this.getSubGroup(lkSubGroup.GroupAddress.Value)));
                                                }
                                            }
                                            else
                                            {
                                                this._Log.Debug("Lege GA in ETS an(2): {0}, {1} ({2}), {3}", new object[4] { lkSubGroup.GroupAddress.Name, lkSubGroup.GroupAddress.Value, this.getGroupAddressString3St(lkSubGroup.GroupAddress.Value), this.getSubGroup(lkSubGroup.GroupAddress.Value) });
                                                this._Log.Error_Message("GA konnte nicht angelegt werden: {0}, {1}", new object[2] { lkSubGroup.GroupAddress.Name, lkSubGroup.GroupAddress.Value });
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;
                // Free style. Top ranges are saved recursively until the first failure, and that
                // result becomes the return value. Addresses are then saved one by one, whatever
                // that result was.
                case GroupAddressStyle.Free:
                    bool fSaved = true;
                    foreach (LKRange lkRange in this.m_SyncData_ETS.BN.Data.GroupAddressList.Ranges)
                    {
                        fSaved = this.saveRangeToETS(lkRange, this.m_ETS.m_installation.GroupRanges, al);
                        if (!fSaved)
                            break;
                    }
                    flag = fSaved;
                    foreach (LKSubGroup lkSubGroup in this.m_SyncData_ETS.BN.Data.GroupAddressList.SubGroups)
                        this.saveSubgroupToETS(lkSubGroup, this.m_ETS.m_installation.GroupRanges, al);
                    break;
                default:
                    this.m_SyncData_ETS.BN.Data.groupstyle = -1;
                    this._Log.Error_Message("Invalid groupstyle in Project", new object[0]);
                    break;
            }
            // The application program's dynamic section is walked as XML. For each Channel, and
            // each ParameterBlock inside it, parameter references are handled first and
            // communication object references second.
            XmlDocument xmlDynamic = this.m_ETS.m_device.Hardware2Program.ApplicationProgram.Dynamic;
            bool fNamespace = false;
            string sNamespace = "";
            // If the root declares a default namespace, its elements carry it, and XPath can only
            // match them through a prefix bound to it. The app prefix serves that purpose, and the
            // unprefixed queries are used otherwise.
            if (xmlDynamic.DocumentElement.Attributes["xmlns"] != null)
            {
                sNamespace = xmlDynamic.DocumentElement.Attributes["xmlns"].Value;
                fNamespace = true;
            }
            else
                fNamespace = false;
            XmlNamespaceManager nsManager = new XmlNamespaceManager(xmlDynamic.NameTable);
            nsManager.AddNamespace("app", sNamespace);
            uint nChannel = 0u;
            uint ObjNr = 0u;
            uint nObjectOffset = 0u;
            LKKNXObject knxObject = null;
            XmlNodeList channelNodes;
            if (fNamespace)
                channelNodes = xmlDynamic.SelectNodes(".//app:Channel", nsManager);
            else
                channelNodes = xmlDynamic.SelectNodes(".//Channel");
            foreach (XmlNode channelNode in channelNodes)
            {
                XmlNodeList parameterBlockNodes;
                if (fNamespace)
                    parameterBlockNodes = channelNode.SelectNodes(".//app:ParameterBlock", nsManager);
                else
                    parameterBlockNodes = channelNode.SelectNodes(".//ParameterBlock");
                // The channel number drives the object number calculation below.
                nChannel = Convert.ToUInt32(channelNode.Attributes["Number"].Value);
                foreach (XmlNode parameterBlockNode in parameterBlockNodes)
                {
                    XmlNodeList parameterRefRefNodes;
                    if (fNamespace)
                        parameterRefRefNodes = parameterBlockNode.SelectNodes(".//app:ParameterRefRef", nsManager);
                    else
                        parameterRefRefNodes = parameterBlockNode.SelectNodes(".//ParameterRefRef");
                    foreach (XmlNode parameterRefRefNode in parameterRefRefNodes)
                    {
                        string refId = parameterRefRefNode.Attributes["RefId"].Value;
                        // Each reference is resolved by Id to the program's ParameterRef, and then
                        // to this device's instance of it. First throws InvalidOperationException
                        // if either is missing.
                        Knx.Ets.Sdk.Product.ParameterRef parameterRef = this.m_ETS.m_device.Hardware2Program.ApplicationProgram.ParameterRefs.Where((Knx.Ets.Sdk.Product.ParameterRef param) => param.Id == refId).First();
                        ParameterInstanceRef parameterInstanceRef = this.m_ETS.m_device.ParameterInstanceRefs.Where((ParameterInstanceRef param) => param.ParameterRef == parameterRef).First();
                        // Channels from 513 upward are shifted down by 512 and use object offset
                        // 2100. For example, channel 514 is treated as channel 2 with offset 2100.
                        if (nChannel >= 513u)
                        {
                            nChannel -= 512u;
                            nObjectOffset = 2100u;
                        }
                        // Object number = offset + (channel - 1) * 4 + slot, with slot 0 to 3
                        // chosen by the parameter type name. Channel 3 with offset 0 and
                        // PT1ByteObjectVisibility gives 0 + 8 + 2 = 10. Channel 514 with
                        // PT4BitObjectVisibility gives 2100 + 4 + 1 = 2105.
                        switch (parameterInstanceRef.ParameterRef.Parameter.ParameterType.Name)
                        {
                            case "PT1BitObjectVisibility":
                                ObjNr = nObjectOffset + (nChannel - 1u) * 4u;
                                break;
                            case "PT4BitObjectVisibility":
                                ObjNr = nObjectOffset + (nChannel - 1u) * 4u + 1u;
                                break;
                            case "PT1ByteObjectVisibility":
                                ObjNr = nObjectOffset + (nChannel - 1u) * 4u + 2u;
                                break;
                            case "PT1ByteStatusObjectVisibility":
                                ObjNr = nObjectOffset + (nChannel - 1u) * 4u + 3u;
                                break;
                        }
                        knxObject = null;
                        // The visibility parameter is set to 1 when the merged object list
                        // contains that number and to 0 otherwise, and is written only when its
                        // value differs.
                        knxObject = this.m_SyncData_ETS.BN.Data.DeviceObjects.Find((LKKNXObject knxobj) => knxobj.Number == ObjNr);
                        if (knxObject != null)
                        {
                            if (Convert.ToUInt32(parameterInstanceRef.Value) != 1u)
                                parameterInstanceRef.Value = 1;
                        }
                        else if (Convert.ToUInt32(parameterInstanceRef.Value) != 0u)
                        {
                            parameterInstanceRef.Value = 0;
                        }
                    }
                    XmlNodeList comObjectRefRefNodes;
                    if (fNamespace)
                        comObjectRefRefNodes = parameterBlockNode.SelectNodes(".//app:ComObjectRefRef", nsManager);
                    else
                        comObjectRefRefNodes = parameterBlockNode.SelectNodes(".//ComObjectRefRef");
                    // Each communication object reference is resolved to the program's
                    // ComObjectRef and this device's instance, again with First.
                    foreach (XmlNode comObjectRefRefNode in comObjectRefRefNodes)
                    {
                        string refId = comObjectRefRefNode.Attributes["RefId"].Value;
                        Knx.Ets.Sdk.Product.ComObjectRef comObjectRef = this.m_ETS.m_device.Hardware2Program.ApplicationProgram.ComObjectRefs.Where((Knx.Ets.Sdk.Product.ComObjectRef param) => param.Id == refId).First();
                        ComObjectInstanceRef comObjectInstanceRef = this.m_ETS.m_device.ComObjectInstanceRefs.Where((ComObjectInstanceRef param) => param.ComObjectRef == comObjectRef).First();
                        // Inactive objects are reset to the product defaults from the ComObjectRef
                        // (text, flags and priority), and their description is emptied.
                        if (!comObjectInstanceRef.IsActive)
                        {
                            if (comObjectInstanceRef.Text != comObjectRef.Text)
                                comObjectInstanceRef.Text = comObjectRef.Text;
                            if (comObjectInstanceRef.Description != "")
                                comObjectInstanceRef.Description = "";
                            if (comObjectInstanceRef.ReadFlag != comObjectRef.ReadFlag)
                                comObjectInstanceRef.ReadFlag = comObjectRef.ReadFlag;
                            if (comObjectInstanceRef.CommunicationFlag != comObjectRef.CommunicationFlag)
                                comObjectInstanceRef.CommunicationFlag = comObjectRef.CommunicationFlag;
                            if (comObjectInstanceRef.TransmitFlag != comObjectRef.TransmitFlag)
                                comObjectInstanceRef.TransmitFlag = comObjectRef.TransmitFlag;
                            if (comObjectInstanceRef.WriteFlag != comObjectRef.WriteFlag)
                                comObjectInstanceRef.WriteFlag = comObjectRef.WriteFlag;
                            if (comObjectInstanceRef.UpdateFlag != comObjectRef.UpdateFlag)
                                comObjectInstanceRef.UpdateFlag = comObjectRef.UpdateFlag;
                            if (comObjectInstanceRef.Priority != comObjectRef.Priority)
                                comObjectInstanceRef.Priority = comObjectRef.Priority;
                        }
                        else
                        {
                            // Active objects take their settings from the merged object with the
                            // same number. Each property is written only when it differs.
                            knxObject = null;
                            knxObject = this.m_SyncData_ETS.BN.Data.DeviceObjects.Find((LKKNXObject knxobj) => knxobj.Number == comObjectInstanceRef.Number);
                            if (comObjectInstanceRef.Description != knxObject.Description)
                                comObjectInstanceRef.Description = knxObject.Description;
                            if (comObjectInstanceRef.Text != knxObject.Name)
                                comObjectInstanceRef.Text = knxObject.Name;
                            if (comObjectInstanceRef.FunctionText != knxObject.FunctionText)
                                comObjectInstanceRef.FunctionText = knxObject.FunctionText;
                            if (comObjectInstanceRef.ReadFlag != knxObject.Flags.IsReadEnabled)
                                comObjectInstanceRef.ReadFlag = knxObject.Flags.IsReadEnabled;
                            if (comObjectInstanceRef.CommunicationFlag != knxObject.Flags.IsCommEnabled)
                                comObjectInstanceRef.CommunicationFlag = knxObject.Flags.IsCommEnabled;
                            if (comObjectInstanceRef.TransmitFlag != knxObject.Flags.IsTransmitEnabled)
                                comObjectInstanceRef.TransmitFlag = knxObject.Flags.IsTransmitEnabled;
                            if (comObjectInstanceRef.WriteFlag != knxObject.Flags.IsWriteEnabled)
                                comObjectInstanceRef.WriteFlag = knxObject.Flags.IsWriteEnabled;
                            if (comObjectInstanceRef.UpdateFlag != knxObject.Flags.IsUpdateEnabled)
                                comObjectInstanceRef.UpdateFlag = knxObject.Flags.IsUpdateEnabled;
                            if (comObjectInstanceRef.ReadOnInitFlag != knxObject.Flags.IsReadOnInitEnabled)
                                comObjectInstanceRef.ReadOnInitFlag = knxObject.Flags.IsReadOnInitEnabled;
                            Priority priority = Priority.Low;
                            // Maps the stored priority text back. system is written as Alarm, and
                            // an unknown text is logged and leaves Low.
                            switch (knxObject.Transmission.Priority)
                            {
                                case "low":
                                    priority = Priority.Low;
                                    break;
                                case "high":
                                    priority = Priority.High;
                                    break;
                                case "alarm":
                                    priority = Priority.Alarm;
                                    break;
                                case "system":
                                    priority = Priority.Alarm;
                                    break;
                                default:
                                    this._Log.Error_Message("Invalid DeviceCommunicationObject Priority: '{0}'", new object[1] { knxObject.Transmission.Priority });
                                    break;
                            }
                            if (comObjectInstanceRef.Priority != priority)
                                comObjectInstanceRef.Priority = priority;
                            // All existing links are removed first. The addresses are copied into
                            // a list before unlinking, so Connectors is not enumerated while
                            // Unlink changes it.
                            int nConnectors = comObjectInstanceRef.Connectors.Count;
                            if (nConnectors > 0)
                            {
                                List<GroupAddress> linkedGAs = new List<GroupAddress>();
                                foreach (Connector connector in comObjectInstanceRef.Connectors)
                                    linkedGAs.Add(connector.GroupAddress);
                                foreach (GroupAddress linkedGA in linkedGAs)
                                    comObjectInstanceRef.Unlink(linkedGA);
                            }
                            // Collects every address of the installation: each top range's
                            // descendants through DoReadRanges2, plus the range's own addresses.
                            List<GroupAddress> allGAs = new List<GroupAddress>();
                            foreach (GroupRange groupRange in this.m_ETS.m_installation.GroupRanges)
                            {
                                this.DoReadRanges2(groupRange.GroupRanges, ref allGAs);
                                if (groupRange.GroupAddresses != null)
                                {
                                    foreach (GroupAddress groupAddress in groupRange.GroupAddresses)
                                        allGAs.Add(groupAddress);
                                }
                            }
                            // Links each project address whose value equals one of the object's
                            // merged addresses. A failing Link is logged, and the remaining
                            // addresses are still tried.
                            foreach (LKGroupAddress lkGroupAddress in knxObject.GroupAddresses)
                            {
                                foreach (GroupAddress groupAddress in allGAs)
                                {
                                    if (Convert.ToInt32(groupAddress.Address) == lkGroupAddress.Value)
                                    {
                                        try
                                        {
                                            comObjectInstanceRef.Link(groupAddress);
                                        }
                                        catch (Exception ex)
                                        {
                                            string sMsg = "Association could not be added: " + Convert.ToString(comObjectInstanceRef.Number) + " " + comObjectInstanceRef.Text + ", " + Convert.ToString(groupAddress.Address) + " " + groupAddress.Name + " Info: " + ex.Message;
                                            this._Log.Error_Message(sMsg, new object[0]);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            return flag;
        }

        //---> Anlage der GA in der ETS

        #region descr Legende
        //  
        //        +------------------------+-----------------+------------------+--------------+
        //        |GroupAdress Display     |Parts of Address |Number of Bits    |Subgroups     |
        //        +------------------------+-----------------+------------------+--------------+ 
        //        |2 Level (x/yyyy)        |Main/Sub         |  5/    11        | 2048         |
        //        +------------------------+-----------------+------------------+--------------+
        //        |3 Level (x/y/zzz)       |Main/Middle/Sub  |  5/    3/ 8      | 256          |
        //        +------------------------+-----------------+------------------+--------------+
        //        |Free (zzzzzzzzzzzzzzzzz)|Sub              |0/      / 16      | 65535        |
        //        +------------------------+-----------------+------------------+--------------+
        //        |Main         (xxxxx)    |                 |16(15)            |              |
        //        |=> Number of Bits       |                 |                  |              |   
        //        +------------------------+-----------------+------------------+--------------+
        //
        #endregion

        public bool saveSubgroupToETS(LKSubGroup sg, GroupRangeCollection destinationRanges, AddressAllocations al)
        {
            // Places one address into the deepest range that holds its value. The first range in
            // destinationRanges containing the value is searched recursively; if no child takes
            // the address, it is created in that range unless one with the same SubGroupAddress
            // already exists. Returns true when the address exists or was created, and false when
            // no range contains it or destinationRanges is null.
            _Log.Debug("Function '{0}.{1}(...)' Start", new object[]
            {
          GetType().Name,
          new StackFrame().GetMethod().Name
            });
            bool ret = false;
            bool bFound = false;

            bFound = false;
            if (destinationRanges != null)
            {
                foreach (GroupRange gr in destinationRanges)
                {
                    // The containment test includes both ends of the range.
                    if (sg.GroupAddress.Value >= gr.RangeStart && sg.GroupAddress.Value <= gr.RangeEnd)
                    {
                        // A true result from below means a deeper range already holds or took the
                        // address, so this range's own addresses are not searched.
                        ret = saveSubgroupToETS(sg, gr.GroupRanges, al);
                        if (!ret)
                        {
                            // An existing address is recognised by a SubGroupAddress equal to the
                            // full value, the same value used when creating it below.
                            foreach (GroupAddress ka in gr.GroupAddresses)
                            {
                                if (ka.SubGroupAddress == sg.GroupAddress.Value)
                                {
                                    bFound = true;
                                    ret = true;
                                    break;
                                }
                            }
                            if (!bFound)
                            {
                                // Free style passes the whole value as the subgroup; for example,
                                // 155 is created as 155 in range 150..159.
                                gr.GroupAddresses.Add(sg.GroupAddress.Name, Convert.ToUInt16(1), al, Convert.ToUInt16(sg.GroupAddress.Value));
                                ret = true;
                            }
                        }
                        // Stops at the first containing range, so with overlapping ranges only the
                        // earliest in collection order is used.
                        break;
                    }
                }
            }
            _Log.Debug("Function '{0}.{1}(...)' Ende", new object[]
            {
          GetType().Name,
          new StackFrame().GetMethod().Name
            });
            return ret;
        }

        /// <summary>
        /// Writes a range and its nested ranges into the ETS collection. A range with the same
        /// bounds is reused; a missing one is added with its start and length. Returns false as
        /// soon as a range fails validation or a nested range lies in no range of the collection,
        /// and the remaining siblings are then skipped.
        /// </summary>
        public bool saveRangeToETS(LKRange startRange, GroupRangeCollection destinationRanges, AddressAllocations al)
        {
            _Log.Debug("Function '{0}.{1}(...)' Start", new object[]
            {
          GetType().Name,
          new StackFrame().GetMethod().Name
            });
            bool ret = true;

            bool bFound = false;

            bFound = false;
            // Looks for an existing range with the same start and end at this level. A null
            // collection counts as not found.
            if (destinationRanges != null)
            {
                foreach (GroupRange gr in destinationRanges)
                {
                    if (startRange.RangeStart == gr.RangeStart && startRange.RangeEnd == gr.RangeEnd)
                    {
                        bFound = true;
                        break;
                    }
                }
            }
            if (!bFound)
            {
                ushort us = Convert.ToUInt16(startRange.RangeStart);
                // The length covers both ends: 100..199 gives start 100 and length 100.
                ushort us2 = Convert.ToUInt16((startRange.RangeEnd - startRange.RangeStart) + 1);
                try
                {
                    destinationRanges.Add(startRange.Name, Convert.ToUInt16(1), al, us, us2);
                }
                catch (Knx.Ets.Common.Types.Exceptions.ValidationResultException e)
                {
                    _Log.Error_Message("Range konnte nicht angelegt werden. Info: {0}", new object[1] { e.LocalizedMessage });
                    ret = false;
                }
            }

            GroupRangeCollection gra = null;

            // Children are placed only if this range exists or was just created.
            if (ret)
            {
                foreach (LKRange lkrg in startRange.Ranges)
                {
                    gra = null;
                    // Each child's parent is looked up again in this same collection, taking the
                    // last range whose bounds enclose the child; this is normally startRange
                    // itself.
                    foreach (Knx.Ets.Sdk.Project.GroupRange tetsr in destinationRanges)
                    {
                        if (lkrg.RangeStart >= tetsr.RangeStart && lkrg.RangeEnd <= tetsr.RangeEnd)
                        {
                            gra = tetsr.GroupRanges;
                        }
                    }
                    if (gra == null)
                    {
                        _Log.Error_Message("Kein übergeordneter Range für Range '{0}', {1}...{2} gefunden", new object[3] { lkrg.Name, lkrg.RangeStart, lkrg.RangeEnd });
                        ret = false;
                        break;
                    }
                    // A failed child stops the loop. The false result travels up to UpdateETS,
                    // which then saves no further top ranges.
                    ret = saveRangeToETS(lkrg, gra, al);
                    if (!ret)
                    {
                        break;
                    }
                }
            }
            _Log.Debug("Function '{0}.{1}(...)' Ende", new object[]
            {
          GetType().Name,
          new StackFrame().GetMethod().Name
            });
            return ret;
        }

        //-------------------> Ausgabe Konflikte 
        public void SaveConflicts()
        {
            // Writes a text report of conflicts to a file chosen in a save dialog. It lists
            // objects marked fConflict in the ETS data with their addresses, ETS addresses marked
            // fConflict with the ETS and tool sizes, and, in free style, the ranges from
            // m_RangeErrorList. Each section gets a localised header inserted before its lines.
            // Cancelling the dialog writes nothing.
            _Log.Debug("Function '{0}.{1}(...)' Start", new object[]
            {
          GetType().Name,
          new StackFrame().GetMethod().Name
            });
            // Index where the current section starts. Headers are inserted there once the
            // section's lines have been added.
            int nConflicts = 0;
            List<string> lstrConflict = new List<string>();

            lstrConflict.Clear();

            foreach (LKKNXObject obj in m_SyncData_ETS.BN.Data.DeviceObjects)
            {
                if (obj.fConflict)
                {
                    string tmp = "";

                    tmp = obj.Number.ToString() + " : " + obj.Name + "\r\n";
                    lstrConflict.Add(tmp);
                    foreach (LKGroupAddress ga in obj.GroupAddresses)
                    {
                        string tmp2 = "";
                        string tmp3 = "";

                        // Addresses are formatted by the ETS group style code. Unknown codes fall
                        // back to the raw number after showing a message.
                        switch (m_SyncData_ETS.BN.Data.groupstyle)
                        {
                            case 1: tmp3 = getGroupAddressString3St(ga.Value); break;
                            case 0: tmp3 = getGroupAddressString2St(ga.Value); break;
                            case 3: tmp3 = getGroupAddressStringFree(ga.Value); break;
                            case -1:
                                string tmp4 = "unknown Groupaddressstyle: " + Convert.ToString(LkTEnumGroupAddressStyle.gasUnknown);
                                _Log.Error(tmp4);
                                tmp3 = getGroupAddressStringFree(ga.Value);
                                MessageBox.Show(tmp4, LkUiStrings.sTextSynchronisierung_Val);
                                break;
                            default:
                                string tmp5 = "invalid Groupaddressstyle: " + Convert.ToString(m_SyncData_ETS.BN.Data.groupstyle);
                                _Log.Error(tmp5);
                                tmp3 = getGroupAddressStringFree(ga.Value);
                                MessageBox.Show(tmp5, LkUiStrings.sTextSynchronisierung_Val);
                                break;
                        }
                        tmp2 = "    " + tmp3 + " : " + ga.Name + "\r\n";
                        lstrConflict.Add(tmp2);
                    }
                }
            }
            if (lstrConflict.Count > 0)
            {
                // For example, two objects with one address each give four lines. The header goes
                // to index 0, a blank line follows, and nConflicts becomes 6, where the address
                // section starts.
                lstrConflict.Insert(nConflicts, LkUiStrings.sTextObjektKonflikte_Val + "\r\n");
                lstrConflict.Add("\r\n");
                nConflicts = lstrConflict.Count;
            }
            // Address conflicts are read from the ETS list, whose entries SynchronizeData flagged.
            foreach (LKSubGroup sg in m_SyncData_ETS.BN.Data.GroupAddressList.SubGroups)
            {
                if (sg.GroupAddress.fConflict)
                {
                    string tmp = "";

                    string tmpTools = "";

                    switch (m_SyncData_ETS.BN.Data.groupstyle)
                    {
                        case 1: tmpTools = getGroupAddressString3St(sg.GroupAddress.Value); break;
                        case 0: tmpTools = getGroupAddressString2St(sg.GroupAddress.Value); break;
                        case 3: tmpTools = getGroupAddressStringFree(sg.GroupAddress.Value); break;
                        case -1:
                            string tmp4 = "unknown Groupaddressstyle: " + Convert.ToString(LkTEnumGroupAddressStyle.gasUnknown);
                            _Log.Error(tmp4);
                            tmpTools = getGroupAddressStringFree(sg.GroupAddress.Value);
                            MessageBox.Show(tmp4, LkUiStrings.sTextSynchronisierung_Val);
                            break;
                        default:
                            string tmp5 = "invalid Groupaddressstyle: " + Convert.ToString(m_SyncData_ETS.BN.Data.groupstyle);
                            _Log.Error(tmp5);
                            tmpTools = getGroupAddressStringFree(sg.GroupAddress.Value);
                            MessageBox.Show(tmp5, LkUiStrings.sTextSynchronisierung_Val);
                            break;
                    }

                    // Line pattern: address : name : ETS label: ETS size. The tool label and size
                    // of each tool entry with the same value are appended after it.
                    tmp = tmpTools + " : " + sg.GroupAddress.Name + "   :   " + LkUiStrings.sTextETS_Val + ": " + sg.Transport.Type;
                    // Search in Tool
                    foreach (LKSubGroup sgTool in m_SyncData_Tool.BN.Data.GroupAddressList.SubGroups)
                    {
                        if (sg.GroupAddress.Value == sgTool.GroupAddress.Value)
                        {
                            tmp = tmp + "   :   " + LkUiStrings.sTextProjektierungstool_Val + ": " + sgTool.Transport.Type + "\r\n";
                        }
                    }
                    lstrConflict.Add(tmp);
                }
            }
            if (lstrConflict.Count > 0)
            {
                lstrConflict.Insert(nConflicts, LkUiStrings.sTextGAKonflikte_Val + "\r\n");
                lstrConflict.Add("\r\n");
                nConflicts = lstrConflict.Count;
            }

            string sRangeConflicts = "";
            // Range conflicts are collected only when the tool data uses free style, each written
            // as name (start..end).
            if (m_SyncData_Tool.BN.Data.groupstyle == 3)
            {
                foreach (LKRange range in m_RangeErrorList)
                {
                    string rgStr = string.Format("{0} ({1}..{2})\r\n", range.Name, range.RangeStart, range.RangeEnd);
                    sRangeConflicts += rgStr;
                }
            }
            lstrConflict.Add(sRangeConflicts);

            if (lstrConflict.Count > nConflicts)
            {
                lstrConflict.Insert(nConflicts, LkUiStrings.sTextRangeKonflikte_Val + "\r\n");
                lstrConflict.Add("\r\n");
            }
            SaveFileDialog dlg = new SaveFileDialog();

            dlg.DefaultExt = "txt";
            dlg.Filter = LkUiStrings.sTextFilterTextdateien_Val + " (*.txt)|*.txt|" + LkUiStrings.sTextFilterAlleDateien_Val + " (*.*)|*.*";
            // The dialog opens in the user's local application data folder.
            dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

            Nullable<bool> result = dlg.ShowDialog();
            if (result == true)
            {
                Stream stream = dlg.OpenFile();

                foreach (string str in lstrConflict)
                {

                    // Each line is written as UTF-8 bytes, without a byte order mark, since
                    // GetBytes does not add one.
                    byte[] bytes = Encoding.UTF8.GetBytes(str);
                    stream.Write(bytes, 0, bytes.Length);
                }
                stream.Flush();
                stream.Close();
            }
            _Log.Debug("Function '{0}.{1}(...)' Ende", new object[]
            {
          GetType().Name,
          new StackFrame().GetMethod().Name
            });
        }
        //<<< Ausgabe Konflikte 
        private bool fCheckIfConflict(LKRange _rg)
        {
            // True when m_RangeCreatedList holds entries and none has _rg's start and end; with an
            // empty list nothing counts as a conflict. For example, with created ranges 0..999 and
            // 100..199, range 100..199 gives false and 100..150 gives true. Before the first
            // synchronisation the list is empty, so the initial trees show no red ranges.
            bool ret = true;

            if (m_RangeCreatedList.Count > 0)
            {
                foreach (LKRange rg in m_RangeCreatedList)
                {
                    if (rg.RangeStart == _rg.RangeStart && rg.RangeEnd == _rg.RangeEnd)
                    {
                        ret = false;
                        break;
                    }
                }
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Runs the merge with a wait cursor. Without conflicts, Merge becomes available; with
        /// conflicts, the user is warned and only Save conflicts is enabled. Start sync stays
        /// disabled until the window is hidden.
        /// </summary>
        private void buttonStartSync_Click(object sender, RoutedEventArgs e)
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            bool fConflict = false;
            this.buttonStartSync.IsEnabled = false;
            Cursor oldCursor = this.Cursor;
            this.Cursor = Cursors.Wait;
            fConflict = this.doStartSync(sender, (EventArgs)e);
            if (!fConflict)
            {
                this.buttonMerge.IsEnabled = true;
            }
            else
            {
                MessageBox.Show(LkUiStrings.sTextMsgSyncKonflikte_Val, LkUiStrings.sTextSynchronisierung_Val, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                this.buttonSaveConflicts.IsEnabled = true;
            }
            this.Cursor = oldCursor;
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
        }

        /// <summary>
        /// Copies the result into both sides and enables Apply. Merge is disabled, so it runs once
        /// per session.
        /// </summary>
        private void buttonMerge_Click(object sender, RoutedEventArgs e)
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            this.buttonMerge.IsEnabled = false;
            Cursor oldCursor = this.Cursor;
            this.Cursor = Cursors.Wait;
            this.doMerge(sender, (EventArgs)e);
            this.buttonApply.IsEnabled = true;
            this.Cursor = oldCursor;
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
        }

        /// <summary>
        /// Applies once per session and reports whether the ETS update succeeded.
        /// </summary>
        private void buttonApply_Click(object sender, RoutedEventArgs e)
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            bool fApplied = false;
            this.buttonApply.IsEnabled = false;
            Cursor oldCursor = this.Cursor;
            this.Cursor = Cursors.Wait;
            fApplied = this.doApply(sender, (EventArgs)e);
            this.Cursor = oldCursor;
            if (fApplied)
                MessageBox.Show(LkUiStrings.sTextMsgSyncDatenuebernahme_Val, LkUiStrings.sTextSynchronisierung_Val);
            else
                MessageBox.Show(LkUiStrings.sTextMsgSyncDatenuebernahmeFehler_Val, LkUiStrings.sTextSynchronisierung_Val, MessageBoxButton.OK, MessageBoxImage.Hand);
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
        }

        private void buttonSaveConflicts_Click(object sender, RoutedEventArgs e)
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            this.SaveConflicts();
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
        }

        /// <summary>
        /// Help only logs that the function is not implemented.
        /// </summary>
        private void buttonHelp_Click(object sender, RoutedEventArgs e)
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            this._Log.Error_Message("Funktion '{0}.{1}(...)' nicht implementiert", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
        }

        /// <summary>
        /// Sends empty data and metadata to the tool, waits one second and closes the connections,
        /// then hides the window. Hiding ends ShowDialog in MergeProjectDataDelegate.
        /// </summary>
        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            if (this.m_ToolSync != null)
            {
                this.m_ToolSync.ReturnMergedProjectData("", "");
                Thread.Sleep(1000);
                this.m_ToolSync.CloseConnections();
            }
            // Hiding rather than closing keeps this instance reusable; a closed WPF window cannot
            // be shown again.
            this.Hide();
            this.buttonStartSync.IsEnabled = true;
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
        }

        /// <summary>
        /// Closes the tool connections without sending data, hides the window for reuse, and lets
        /// the parent refresh its base metadata grid.
        /// </summary>
        private void buttonOk_Click(object sender, RoutedEventArgs e)
        {
            this._Log.Debug("Function '{0}.{1}(...)' Start", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
            if (this.m_ToolSync != null)
                this.m_ToolSync.CloseConnections();
            this.Hide();
            this.buttonStartSync.IsEnabled = true;
            this.m_Parent.UpdateBaseMetaDataGrid();
            this._Log.Debug("Function '{0}.{1}(...)' Ende", new object[2] { this.GetType().Name, new StackFrame().GetMethod().Name });
        }
    }
}
