/*
 * Drives the KNX tree of the main window as a user would. Right-click menus open the add dialogs,
 * which are filled in and confirmed, and drags are simulated by raising the tree's own DragOver
 * and DragDrop handlers. Each test sets up data through the DataConnector singleton, then checks
 * both the data and the node texts the tree shows. Click rebuilds the context menu that KnxView
 * makes for the clicked node's range type, and Drag drops at the centre of the target node.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WelraTia.Ett.Common;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Data.General;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Gui;
using WelraTia.Ett.Logic;
using Xunit;

namespace KnxDmxGateway.Tests
{
    public class KnxTreeJobTests
    {
        static DataConnector Dc { get { return DataConnector.GetInstance(); } }

        // the menu KnxView builds on a right click on the node
        static Form Click(KnxView view, TreeView tree, TreeNode node, ContextMenuItem.CmKnxTyp typ)
        {
            // The root node carries no tag, so it maps to RangeTyp.Root; every other node carries
            // a NodePropertyKnx that holds its type.
            RangeTyp rt = node.Tag == null ? RangeTyp.Root : ((NodePropertyKnx)node.Tag).Typ;
            // CreateContextMenu is non-public, so reflection calls it to get the same menu a right
            // click would show.
            ContextMenuStrip menu = (ContextMenuStrip)typeof(KnxView).GetMethod("CreateContextMenu", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(view, new object[] { rt });
            return MainWindowHost.Click(tree, node, menu, typ);
        }

        /// <summary>
        /// Fills a free-layer range dialog and presses OK; the returned text is null when the range
        /// is accepted and holds the notice when it is refused.
        /// </summary>
        static string AddFreeRange(Form dialog, int start, int size, string name)
        {
            MainWindowHost.Set(dialog, "numericUpDown_StartAdress", start);
            MainWindowHost.Set(dialog, "numericUpDown_Size", size);
            MainWindowHost.Find<TextBox>(dialog, "textBox_Name").Text = name;
            return MainWindowHost.Ok(dialog);
        }

        [Fact]
        public void FreeLayerRangeSubRangeAndAddressAdded_OverlapRefused()
        {
            // Free-layer addressing is set in the setup step, so the tree's root offers free
            // ranges.
            MainWindowHost.Run(() => Dc.SetGoupAddressMode(GroupAddressMode.FreeLayer.ToString()), form =>
            {
                KnxView view = MainWindowHost.Find<KnxView>(form);
                TreeView tree = MainWindowHost.Find<TreeView>(view);
                Form dialog = Click(view, tree, tree.Nodes[0], ContextMenuItem.CmKnxTyp.cmAddRange);
                // Start 100 with size 100 covers 100..199.
                Assert.Null(AddFreeRange(dialog, 100, 100, "Etage"));
                // 199..298 shares address 199 with it: refused with a notice
                Assert.NotNull(AddFreeRange(dialog, 199, 100, "Overlap"));
                dialog.Close();
                KnxRangeData etage = Dc.GetDataRoot().KnxDataRoot.KnxRangesFreeLayerList.Values.Single();
                // Only the accepted range exists, still at start 100 with size 100.
                Assert.Equal(new ushort[] { 100, 100 }, new[] { etage.StartAddress, etage.Size });

                dialog = Click(view, tree, MainWindowHost.Node(tree, etage), ContextMenuItem.CmKnxTyp.cmAddRange);
                // 110..119 lies inside Etage, so Raum becomes its child range.
                Assert.Null(AddFreeRange(dialog, 110, 10, "Raum"));
                dialog.Close();
                KnxRangeData raum = etage.Childelements.Values.Single();

                dialog = Click(view, tree, MainWindowHost.Node(tree, raum), ContextMenuItem.CmKnxTyp.cmAddSubFree);
                MainWindowHost.Set(dialog, "numericUpDown_StartAdress", 112);
                // The first type in the list is the one stored as Dpt.Schalter.
                MainWindowHost.Find<ComboBox>(dialog, "comboBox_Typ").SelectedIndex = 0;
                MainWindowHost.Find<TextBox>(dialog, "textBox_Name").Text = "Licht";
                Assert.Null(MainWindowHost.Ok(dialog));
                Assert.Equal(Dpt.Schalter, Dc.GetAdressDataFromAdress(112).Dpt);

                TreeNode shown = MainWindowHost.Node(tree, Dc.GetAdressDataFromAdress(112));
                // Addresses show as (n) 'name' and ranges as (start)..(end) 'name', where end is
                // start + size - 1; start 110 and size 10 give 119.
                Assert.Equal("(112) 'Licht'", shown.Text);
                Assert.Equal("(110)..(119) 'Raum'", shown.Parent.Text);
                Assert.Equal("(100)..(199) 'Etage'", shown.Parent.Parent.Text);
            });
        }

        // as the mouse drags the source node and lets it go over the target node
        static void Drag(TreeView tree, object source, object target)
        {
            // Expanding and pumping messages first gives the target node real bounds in the tree.
            tree.ExpandAll();
            MainWindowHost.Pump();
            Rectangle b = MainWindowHost.Node(tree, target).Bounds;
            // DragEventArgs takes screen coordinates, so the centre of the target's bounds is
            // converted from tree coordinates.
            Point p = tree.PointToScreen(new Point(b.X + b.Width / 2, b.Y + b.Height / 2));
            // The dragged data is the source node itself, with both move and copy allowed.
            DragEventArgs e = new DragEventArgs(new DataObject(MainWindowHost.Node(tree, source)), 0, p.X, p.Y,
                DragDropEffects.Move | DragDropEffects.Copy, DragDropEffects.None);
            // OnDragOver is protected on Control, so reflection raises it; the handler decides
            // e.Effect.
            MethodInfo raise = typeof(Control).GetMethod("OnDragOver", BindingFlags.NonPublic | BindingFlags.Instance);
            raise.Invoke(tree, new object[] { e });
            // the drop comes only where DragOver allowed it
            if (e.Effect != DragDropEffects.None)
                typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { e });
            MainWindowHost.Pump();
        }

        // 1/1/5 dragged onto middle group 1/3 moves to 1/3/5; dragged on onto 1/2, where 1/2/5 of the
        // same type exists, it merges into 1/2/5. The DMX object linked to it follows both times; on
        // the merge so do the links of master channel objects, limit objects and e-mail events, an
        // object holding both keeps 1/2/5 once, and one that sent on 1/1/5 sends on 1/2/5.
        [Fact]
        public void AddressDragAndDrop_MovesAndMerges()
        {
            // Setup: main group 1 with middle groups 1/1 to 1/3, A at 1/1/5 and B at 1/2/5 (both
            // Schalter), C at 1/2/6 as Wert, and one switch group whose first channel object links
            // A.
            MainWindowHost.Run(() =>
            {
                Dc.AddMainGroup(AddressCalc.MainGroupAsFullAdress(1), "Licht");
                for (ushort mid = 1; mid <= 3; mid++)
                    Dc.AddMidGroup(AddressCalc.MidGroupAsFullAdress(1, mid), "M" + mid);
                KnxAddressData a = Dc.AddAddress(AddressCalc.FullAddress(1, 1, 5), Dpt.Schalter, "A");
                Dc.AddAddress(AddressCalc.FullAddress(1, 2, 5), Dpt.Schalter, "B");
                DataConnectorDmx dmx = DataConnectorDmx.GetInstance();
                dmx.DmxRootAddGroup(dmx.BuildGroup(DmxGroupTyp.Switch, 1, true));
                Dc.KnxObjDataAddKnxAddressData(Dc.GetDataRoot().DmxDataRoot.DmxGroupDataList[0].DmxChannelList[0].KnxObjectDataList[0], a);
                KnxAddressData b = Dc.GetAdressDataFromAdress(AddressCalc.FullAddress(1, 2, 5));
                KnxAddressData c = Dc.AddAddress(AddressCalc.FullAddress(1, 2, 6), Dpt.Wert, "C");
                List<KnxObjectData> master = Dc.GetDataRoot().DmxDataRoot.DmxGroupDataList[0].MasterChannel.KnxObjectDataList;
                master[0].AssociatedKnxAdressList.Add(a);
                // Object 1 holds B and A, so after the merge it must keep B once; object 2 holds C
                // and A and also transmits on A.
                master[1].AssociatedKnxAdressList.AddRange(new[] { b, a });
                master[2].AssociatedKnxAdressList.AddRange(new[] { c, a });
                master[2].TransmittingKnxAdress = a;
                Dc.GetDataRoot().LimitListe.Add(new LimitsData());
                Dc.GetDataRoot().LimitListe[0].LimitOutputObj.AssociatedKnxAdressList.Add(a);
                Dc.GetDataRoot().EMailDatas.EMailMasterEventsArray[0].Address = a;
            }, form =>
            {
                TreeView tree = MainWindowHost.Find<TreeView>(MainWindowHost.Find<KnxView>(form));
                KnxObjectData obj = Dc.GetDataRoot().DmxDataRoot.DmxGroupDataList[0].DmxChannelList[0].KnxObjectDataList[0];
                KnxAddressData a = Dc.GetAdressDataFromAdress(AddressCalc.FullAddress(1, 1, 5));
                KnxAddressData b = Dc.GetAdressDataFromAdress(AddressCalc.FullAddress(1, 2, 5));

                // The drop target is the range data of middle group 1/3, whose node Drag looks up
                // in the tree.
                Drag(tree, a, Dc.GetRangeDataMid3LayerByAdress(AddressCalc.MidGroupAsFullAdress(1, 3)));
                Assert.Null(Dc.GetAdressDataFromAdress(AddressCalc.FullAddress(1, 1, 5)));
                // A is moved, not copied: the same object now answers for 1/3/5, and the linked
                // channel object follows it.
                Assert.Same(a, Dc.GetAdressDataFromAdress(AddressCalc.FullAddress(1, 3, 5)));
                Assert.Equal(AddressCalc.FullAddress(1, 3, 5), obj.AssociatedKnxAdressList.Single().Address);
                Assert.Equal("M3", ((NodePropertyKnx)MainWindowHost.Node(tree, a).Parent.Tag).Name);

                // The second drag goes onto 1/2, where B already holds sub address 5 with the same
                // type, so A merges into B.
                Drag(tree, a, Dc.GetRangeDataMid3LayerByAdress(AddressCalc.MidGroupAsFullAdress(1, 2)));
                Assert.Null(Dc.GetAdressDataFromAdress(AddressCalc.FullAddress(1, 3, 5)));
                Assert.Same(b, Dc.GetAdressDataFromAdress(AddressCalc.FullAddress(1, 2, 5)));
                Assert.Same(b, obj.AssociatedKnxAdressList.Single());
                List<KnxObjectData> master = Dc.GetDataRoot().DmxDataRoot.DmxGroupDataList[0].MasterChannel.KnxObjectDataList;
                Assert.Equal(new[] { b }, master[0].AssociatedKnxAdressList);
                Assert.Equal(new[] { b }, master[1].AssociatedKnxAdressList);
                // Object 2's list becomes B, then C.
                Assert.Equal(new[] { b, Dc.GetAdressDataFromAdress(AddressCalc.FullAddress(1, 2, 6)) }, master[2].AssociatedKnxAdressList);
                Assert.Same(b, master[2].TransmittingKnxAdress);
                Assert.Same(b, Dc.GetDataRoot().LimitListe[0].LimitOutputObj.AssociatedKnxAdressList.Single());
                Assert.Same(b, Dc.GetDataRoot().EMailDatas.EMailMasterEventsArray[0].Address);
                // Three-level addresses show as (main/mid/sub) 'name'.
                Assert.Equal("(1/2/5) 'B'", MainWindowHost.Node(tree, b).Text);
            });
        }
    }
}
