/*
 * Drives the program's main window through its DMX and KNX trees as a user would. Each test builds
 * a small project in the shared DataConnector and opens the window through MainWindowHost.Run. It
 * then right-clicks tree nodes, fills in the dialog that opens and presses OK, and checks the
 * project objects, tree nodes, main table and status bar. MainWindowHost finds controls by type
 * and name through a depth-first walk, finds tree nodes by the project object in their Tag, and
 * pumps the message loop after each click. During OK a timer closes any modal notice box so the
 * click does not hang.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WelraTia.Ett.Common;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Data.General;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Gui;
using WelraTia.Ett.Logic;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;
using Xunit;

namespace KnxDmxGateway.Tests
{
    // The program's main window, started with a project file, and what the user does in it.
    static class MainWindowHost
    {
        /// <summary>
        /// The root is replaced before buildProject so the project starts empty, and the window is
        /// opened only after the project is in place.
        /// </summary>
        internal static void Run(Action buildProject, Action<FormGui> body)
        {
            DataConnector.GetInstance().SetDataRoot(new DataRoot());
            buildProject();
            SetupJobTests.InFormGui(form =>
            {
                body(form);
                // Every other open form the body left behind is disposed while the main window is
                // still up, so a later Click, which counts Application.OpenForms, starts from the
                // main window alone.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                    f.Dispose();
            });
            // Emptying the root again after the window is gone leaves the singleton bare for the
            // next test, which runs after this one because parallel test runs are off for the
            // whole assembly.
            DataConnector.GetInstance().SetDataRoot(new DataRoot());
        }

        /// <summary>
        /// Handles the pending window messages, then waits 20 ms, so that events raised by a click
        /// or a selection change are handled before the caller reads the result.
        /// </summary>
        internal static void Pump()
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }

        /// <summary>
        /// Depth-first in Controls order: a control is tested before its children and the first
        /// match wins, so with no name it returns the first control of type T. It returns null when
        /// nothing matches.
        /// </summary>
        internal static T Find<T>(Control parent, string name = null) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T && (name == null || c.Name == name))
                    return (T)c;
                T inner = Find<T>(c, name);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        /// <summary>
        /// Setting Value outside the control's Minimum..Maximum throws ArgumentOutOfRangeException,
        /// so the values the tests pass must lie within the dialog's ranges.
        /// </summary>
        internal static void Set(Form dialog, string numericUpDown, int value)
        {
            Find<NumericUpDown>(dialog, numericUpDown).Value = value;
        }

        // the tree node that shows the given project object
        internal static TreeNode Node(TreeView tree, object data)
        {
            // Matching is by reference to DataObject, so the node must show that very object;
            // First throws InvalidOperationException when no node shows it.
            return All(tree.Nodes).First(n => n.Tag is NodePropertyDmx ? ((NodePropertyDmx)n.Tag).DataObject == data
                : n.Tag is NodePropertyKnx && ((NodePropertyKnx)n.Tag).DataObject == data);
        }

        /// <summary>
        /// Pre-order walk: each node is yielded before its descendants, so Node returns the first
        /// matching node in tree order.
        /// </summary>
        internal static IEnumerable<TreeNode> All(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                yield return n;
                foreach (TreeNode c in All(n.Nodes))
                    yield return c;
            }
        }

        // Right click on the node, then a click on the menu entry tagged typ; returns the dialog it opened.
        internal static Form Click(TreeView tree, TreeNode node, ContextMenuStrip menu, object typ)
        {
            // The node is selected first, as a right click would do, before the entry is clicked.
            tree.SelectedNode = node;
            // The form count before the click tells a dialog that the click opens apart from forms
            // already open.
            int before = Application.OpenForms.Count;
            // Entries are found by Tag through typ.Equals, so the boxed CmDmxTyp passed in matches
            // the value stored in the tag; First throws if the menu has no such entry.
            ToolStripItem item = menu.Items.Cast<ToolStripItem>().First(i => typ.Equals(i.Tag));
            // ToolStrip.OnItemClicked is protected, so it is called by reflection; it raises the
            // strip's ItemClicked event for the item without the menu ever being shown.
            typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(menu, new object[] { new ToolStripItemClickedEventArgs(item) });
            Pump();
            // A new dialog is last in OpenForms. When no form was added, as for an entry that acts
            // without a dialog, null is returned; the transmitting step relies on that.
            return Application.OpenForms.Count > before ? Application.OpenForms[Application.OpenForms.Count - 1] : null;
        }

        // OK in the dialog; a notice box it brings up is read and closed as the user would. Returns its text.
        internal static string Ok(Form dialog)
        {
            // notice stays null when no modal box comes up, and the tests assert exactly that for
            // an OK that raises no warning.
            string notice = null;
            // A Windows Forms timer ticks on the UI thread, and it also ticks inside the message
            // loop that a modal box runs, so it can close a box that PerformClick is blocked on.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Only modal forms are closed. A dialog opened by Click is not modal, because
                // Click would not have returned otherwise. If several boxes come up, the text of
                // the last one closed is kept.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    notice = box.Text;
                    box.Close();
                }
            };
            // The timer must run before the click, because a modal notice blocks PerformClick
            // until it is closed; the OK button is btn_Ok in some dialogs and button_Ok in others.
            timer.Start();
            (Find<Button>(dialog, "btn_Ok") ?? Find<Button>(dialog, "button_Ok")).PerformClick();
            // Disposing stops the timer so it cannot close a box that belongs to a later step.
            timer.Dispose();
            Pump();
            return notice;
        }
    }

    public class DmxTreeJobTests
    {
        /// <summary>
        /// The list is read from the live DataConnector each time, so after a dialog changes the
        /// project this returns the current object; an index past the end throws.
        /// </summary>
        static DmxGroupData Group(int i)
        {
            return DataConnector.GetInstance().GetDataRoot().DmxDataRoot.DmxGroupDataList[i];
        }

        // One dimming group on channel 1 (switch, dimmer and value object), gateway mode Master.
        static void DimmingGroup()
        {
            DataConnector.GetInstance().SetDmxGatewayMode(DmxGatewayMode.Master);
            DataConnectorDmx dmx = DataConnectorDmx.GetInstance();
            dmx.DmxRootAddGroup(dmx.BuildGroup(DmxGroupTyp.Dimming, 1, false));
        }

        static TreeView DmxTree(FormGui form)
        {
            // The DMX tree is the first TreeView found inside the window's DmxView.
            return MainWindowHost.Find<TreeView>(MainWindowHost.Find<DmxView>(form));
        }

        /// <summary>
        /// Each node brings its own ContextMenuStrip, so the entries offered depend on the kind of
        /// node that shows data.
        /// </summary>
        static Form Click(TreeView tree, object data, ContextMenuItem.CmDmxTyp typ)
        {
            TreeNode node = MainWindowHost.Node(tree, data);
            return MainWindowHost.Click(tree, node, node.ContextMenuStrip, typ);
        }

        [Fact]
        public void MasterChannelAddedToAGroupAndEdited()
        {
            MainWindowHost.Run(DimmingGroup, form =>
            {
                TreeView tree = DmxTree(form);
                Form add = Click(tree, Group(0), ContextMenuItem.CmDmxTyp.CmDmxChannelAdd);
                ListBox types = MainWindowHost.Find<ListBox>(add, "listBox_Channel");
                types.SelectedIndex = types.Items.Count - 1; // the master channel ends the list
                // A null notice means OK went through without a warning box; the new channel is
                // then the group's MasterChannel.
                Assert.Null(MainWindowHost.Ok(add));
                DmxChannelData master = Group(0).MasterChannel;
                Assert.True(master.IsMaster);
                Assert.False(add.Visible);

                // The edit dialog is opened from the new master's own node, so this also checks
                // that the tree now shows it.
                Form edit = Click(tree, master, ContextMenuItem.CmDmxTyp.CmDmxMasterChEdit);
                Assert.Equal("0", MainWindowHost.Find<NumericUpDown>(edit, "numericUpDown_InitValue").Text);
                MainWindowHost.Find<TextBox>(edit, "textBox_Name").Text = "Saal";
                MainWindowHost.Set(edit, "numericUpDown_Max", 200);
                MainWindowHost.Set(edit, "numericUpDown_DimUp", 10);
                // Unchecking Switch and checking State leaves the master with dimmer, value and
                // state objects, as the sorted type list below expects.
                MainWindowHost.Find<CheckBox>(edit, "checkBox_Switch").Checked = false;
                MainWindowHost.Find<CheckBox>(edit, "checkBox_State").Checked = true;
                Assert.Null(MainWindowHost.Ok(edit));
                Assert.Equal("Saal", master.Description);
                Assert.Equal(200, master.MaxLimit);
                Assert.Equal(10, master.DimUp);
                // Sorting the types keeps the check independent of the order in which the dialog
                // adds objects.
                Assert.Equal(new[] { KnxObjectType.Dimmer, KnxObjectType.Value, KnxObjectType.State },
                    master.KnxObjectDataList.Select(o => o.ObjectType).OrderBy(t => t).ToArray());
                Assert.Equal("Saal", MainWindowHost.Node(tree, master).Text);
            });
        }

        [Fact]
        public void ObjectFlagsEditedInTheirDialog()
        {
            MainWindowHost.Run(DimmingGroup, form =>
            {
                KnxObjectData obj = Group(0).DmxChannelList[0].KnxObjectDataList[0];
                // The flags are read first so the check holds whatever the defaults are; the XOR
                // below flips each box exactly once.
                bool read = obj.FlagRead, write = obj.FlagWrite;
                Form dialog = Click(DmxTree(form), obj, ContextMenuItem.CmDmxTyp.CmDmxObjectEdit);
                foreach (string flag in new[] { "checkBox_Read", "checkBox_Write" })
                    MainWindowHost.Find<CheckBox>(dialog, flag).Checked ^= true; // clicked once each
                MainWindowHost.Find<CheckBox>(dialog, "checkBox_ReadOnInit").Checked = true;
                Assert.Null(MainWindowHost.Ok(dialog));
                Assert.Equal(!read, obj.FlagRead);
                Assert.Equal(!write, obj.FlagWrite);
                Assert.True(obj.FlagReadOnInit);
                Assert.False(dialog.Visible);
            });
        }

        [Fact]
        public void GroupAddressLinkedByDialog_MadeTransmitting_Unlinked()
        {
            MainWindowHost.Run(() =>
            {
                DimmingGroup();
                // Both addresses start with Dpt.None; after linking, b carries the object's Dpt,
                // as checked below.
                DataConnector.GetInstance().AddAddress(AddressCalc.FullAddress(1, 0, 1), Dpt.None, "A");
                DataConnector.GetInstance().AddAddress(AddressCalc.FullAddress(1, 0, 2), Dpt.None, "B");
            }, form =>
            {
                TreeView tree = DmxTree(form);
                KnxObjectData obj = Group(0).DmxChannelList[0].KnxObjectDataList[0];
                KnxAddressData a = DataConnector.GetInstance().GetAdressDataFromAdress(AddressCalc.FullAddress(1, 0, 1));
                KnxAddressData b = DataConnector.GetInstance().GetAdressDataFromAdress(AddressCalc.FullAddress(1, 0, 2));
                // the table offers the addresses not yet linked; the first one linked sends
                Form link = Click(tree, obj, ContextMenuItem.CmDmxTyp.CmDmxGroupAddressAdd);
                // Both addresses are unlinked at first, so the table shows two rows; after the
                // first OK only the remaining one is offered.
                Assert.Equal(2, MainWindowHost.Find<DataGridView>(link).Rows.Count);
                Assert.Null(MainWindowHost.Ok(link));
                link = Click(tree, obj, ContextMenuItem.CmDmxTyp.CmDmxGroupAddressAdd);
                Assert.Equal(1, MainWindowHost.Find<DataGridView>(link).Rows.Count);
                Assert.Null(MainWindowHost.Ok(link));
                Assert.Equal(new[] { a, b }, obj.AssociatedKnxAdressList.ToArray());
                Assert.Same(a, obj.TransmittingKnxAdress);
                Assert.Equal(obj.Dpt, b.Dpt);

                // CmTransmitting acts without a dialog, so Click returns null; b then sends, and
                // its node is typed KnxGroupTransm.
                Assert.Null(Click(tree, b, ContextMenuItem.CmDmxTyp.CmTransmitting));
                Assert.Same(b, obj.TransmittingKnxAdress);
                Assert.Equal(DmxTyp.KnxGroupTransm, ((NodePropertyDmx)MainWindowHost.Node(tree, b).Tag).Typ);

                // Unlinking b, the sending address, leaves a as the only link, and a becomes the
                // transmitting address again.
                Form unlink = Click(tree, b, ContextMenuItem.CmDmxTyp.CmDmxSubGroupDecouple);
                Assert.Null(MainWindowHost.Ok(unlink));
                Assert.Equal(new[] { a }, obj.AssociatedKnxAdressList.ToArray());
                Assert.Same(a, obj.TransmittingKnxAdress);
                Assert.Equal(DmxTyp.KnxGroupTransm, ((NodePropertyDmx)MainWindowHost.Node(tree, a).Tag).Typ);
            });
        }

        [Fact]
        public void LimitParametersEdited()
        {
            MainWindowHost.Run(() => DataConnectorDmx.GetInstance().InitLimits(1), form =>
            {
                LimitsData limit = DataConnector.GetInstance().GetDataRoot().LimitListe[0];
                // IsDirty is cleared first so the true checked later can only come from the
                // dialog's OK.
                DataConnector.GetInstance().IsDirty = false;
                Form dialog = Click(DmxTree(form), limit, ContextMenuItem.CmDmxTyp.CmDmxLimitEdit);
                MainWindowHost.Set(dialog, "numericUpDown_DmxChannel", 7);
                MainWindowHost.Set(dialog, "numericUpDownLimitValue", 100);
                MainWindowHost.Set(dialog, "numericUpDownHysteresisValue", 5);
                MainWindowHost.Set(dialog, "numericUpDownPowerUpDelay", 3);
                MainWindowHost.Find<CheckBox>(dialog, "checkBox_SendLimitOnChange").Checked = true;
                // Index 1 of this combo and index 2 of the next map to Absolutwertvorgabe and
                // UeberschrGWAUSUnterschrGWHystEIN, as asserted below.
                MainWindowHost.Find<ComboBox>(dialog, "comboBoxExtLimitGuidlineOrTeachIn").SelectedIndex = 1;
                MainWindowHost.Find<ComboBox>(dialog, "comboBoxLimitFunction").SelectedIndex = 2;
                Assert.Null(MainWindowHost.Ok(dialog));
                Assert.Equal(new[] { 7, 100, 5, 3 }, new[] { limit.DmxChannel, limit.LimitValue, limit.Hysteresis, limit.PowerUpDelay });
                Assert.True(limit.SendOnChange);
                Assert.Equal(ExternalLimitGuidline.Absolutwertvorgabe, limit.ExtLimigGuideline);
                Assert.Equal(LimitFunction.UeberschrGWAUSUnterschrGWHystEIN, limit.LimitFunctions);
                Assert.Equal(Dpt.Wert, limit.LimitInputObj.Dpt);
                Assert.True(DataConnector.GetInstance().IsDirty);
                // The limit's input object has its own node in the DMX tree after OK.
                Assert.NotNull(MainWindowHost.Node(DmxTree(form), limit.LimitInputObj));
                Assert.False(dialog.Visible);
            });
        }

        // Selecting a DMX group, a KNX address or its middle group (types as deutsch.lan names them)
        // shows it in the main window's table; the status
        // bar counts KNX objects, links and master channels against the gateway's limits.
        [Fact]
        public void SelectedNodeShownInMainTable_StatusBarCounts()
        {
            MainWindowHost.Run(() =>
            {
                DataConnector dc = DataConnector.GetInstance();
                DataConnectorDmx dmx = DataConnectorDmx.GetInstance();
                dc.SetDmxGatewayMode(DmxGatewayMode.Master);
                DmxGroupData grp = dmx.BuildGroup(DmxGroupTyp.Dimming, 1, true);
                dmx.DmxRootAddGroup(grp);
                dmx.DmxGroupDataAddChannelList(grp, dmx.BuildChannelData(grp, "Spot", DmxChannelType.Direct));
                KnxAddressData adr = dc.AddAddress(AddressCalc.FullAddress(1, 0, 1), Dpt.Schalter, "Licht");
                // BuildSurrRanges gives the address its main and middle groups, so the address
                // node has the parent node selected further down.
                dc.BuildSurrRanges(adr.Address);
                dc.KnxObjDataAddKnxAddressData(grp.DmxChannelList[0].KnxObjectDataList[0], adr);
            }, form =>
            {
                StatusStrip status = MainWindowHost.Find<StatusStrip>(MainWindowHost.Find<InfoView>(form));
                // The count comes before the slash and the limit after it: 7 KNX objects against
                // 1017, 1 link against 1999, 1 master channel against 199.
                Assert.EndsWith(": 7/1017", status.Items["status_KNXObjects"].Text);
                Assert.EndsWith(": 1/1999", status.Items["status_KNXConnections"].Text);
                Assert.EndsWith(": 1/199", status.Items["status_DmxMasterConnections"].Text);

                MainWindow main = MainWindowHost.Find<MainWindow>(form);
                DataGridView table = MainWindowHost.Find<DataGridView>(main);
                TreeView dmxTree = DmxTree(form);
                dmxTree.SelectedNode = MainWindowHost.Node(dmxTree, Group(0));
                MainWindowHost.Pump();
                // The group's channels in table order, the master first at 0, then the direct
                // channel and the added Spot channel.
                Assert.Equal(new[] { "0 master", "1 Direct", "2 Spot" },
                    table.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + " " + r.Cells[1].Value).ToArray());
                Assert.Contains("Dimming", MainWindowHost.Find<Label>(main, "label_Caption").Text);

                TreeView knxTree = MainWindowHost.Find<TreeView>(MainWindowHost.Find<KnxView>(form));
                knxTree.SelectedNode = MainWindowHost.Node(knxTree, DataConnector.GetInstance().GetAdressDataFromAdress(AddressCalc.FullAddress(1, 0, 1)));
                MainWindowHost.Pump();
                DataGridViewRow row = table.Rows[0];
                // Selecting an address lists the objects linked to it by group, channel and object
                // type.
                Assert.Equal(new object[] { "Dimming", "(1) Direct", "1 Bit" }, new[] { row.Cells[0].Value, row.Cells[1].Value, row.Cells[2].Value });
                Assert.Equal("(1/0/1) 'Licht'", MainWindowHost.Find<Label>(main, "label_Caption").Text);

                // The parent of the address node is its middle group 1/2, whose table lists the
                // addresses in it.
                knxTree.SelectedNode = MainWindowHost.Node(knxTree, DataConnector.GetInstance().GetAdressDataFromAdress(AddressCalc.FullAddress(1, 0, 1))).Parent;
                MainWindowHost.Pump();
                row = table.Rows[0];
                Assert.Equal(new object[] { "(1/0/1)", "Switch (1 bit)", "Licht" }, new[] { row.Cells[0].Value, row.Cells[1].Value, row.Cells[2].Value });
            });
        }
    }
}
