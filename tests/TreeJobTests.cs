/*
 * ScriptedView turns any view interface into a proxy whose calls go to a script chosen by method
 * name. The tests use it to drive the DMX and KNX presenters the way DmxView and KnxView would.
 * Some tests open real dialogs from the scripted ShowModalWindow call; others answer the dialog's
 * own view by script. Each test clears the shared project first. The presenters whose views a test
 * replaced get no-op views again, so later tests are not routed into this test's script.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using WelraTia.Ett.Common;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Gui;
using WelraTia.Ett.Logic;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;
using Xunit;
using ZALNOVIO.ALBEZO.Language;
using DragDrop = WelraTia.Ett.Logic.DragDrop;
using static KnxDmxGateway.Tests.SetupJobTests;

namespace KnxDmxGateway.Tests
{
    // stands in for a GUI view: the script answers the calls it knows (by method name), others return the default
    class ScriptedView<T> : RealProxy
    {
        /// <summary>
        /// The script gets the method name and arguments; returning null means "use the default".
        /// </summary>
        readonly Func<string, object[], object> m_Script;
        ScriptedView(Func<string, object[], object> script) : base(typeof(T)) { m_Script = script; }
        /// <summary>
        /// GetTransparentProxy yields an object that implements T and sends every call to Invoke.
        /// </summary>
        public static T Create(Func<string, object[], object> script) { return (T)new ScriptedView<T>(script).GetTransparentProxy(); }
        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            // The return type is read so a default of the right type can be built when the script
            // gives none.
            Type ret = ((MethodInfo)call.MethodBase).ReturnType;
            object value = m_Script(call.MethodName, call.Args)
                ?? (ret.IsValueType && ret != typeof(void) ? Activator.CreateInstance(ret) : null);
            // The ReturnMessage carries no out arguments, so ref and out parameters are not
            // written back.
            return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
        }
    }

    // The DMX and KNX tree jobs a user starts from the trees' menus or by dragging, as DmxView/KnxView pass them on.
    public class TreeJobTests
    {
        public TreeJobTests()
        {
            new InfoViewPresenter(NullView<IInfoView>.Create());
            new ButtonViewPresenter(NullView<IButtonView>.Create());
        }

        // DmxView's menu: the presenter asks the view for the chosen item, the view opens the dialog, MainLogic fills it
        static void DmxMenu(ContextMenuItem.CmDmxTyp typ, object dataObject, Action openDialog)
        {
            // The data object is wrapped in a DMX node property, and typ selects which job
            // ContextMenuAction runs.
            ContextMenuItem item = new ContextMenuItem(new NodePropertyDmx { DataObject = dataObject }) { DmxTyp = typ };
            new DmxViewPresenter(ScriptedView<IDmxView>.Create((name, args) =>
            {
                // openDialog shows the form non-modally, so the presenter's call returns and the
                // test can click Ok itself.
                if (name == "ShowModalWindow") openDialog();
                return name == "GetSelectedContextMenuItem" ? item : null;
            })).ContextMenuAction();
        }

        [Fact]
        public void EditDmxChannel_OpensOnANewChannel_AndOkKeepsItsObjects()
        {
            OnSta(() =>
            {
                DataConnector.GetInstance().ClearProject();
                DataConnectorDmx dmx = DataConnectorDmx.GetInstance();
                // The false flag matches slave mode, as the later test passes gwMode == Master in
                // this place.
                DmxGroupData grp = dmx.BuildGroup(DmxGroupTyp.Dimming, 1, false);
                Assert.True(dmx.DmxRootAddGroup(grp));
                DmxChannelData chl = grp.DmxChannelList[0];

                EditDmxChannelForm form = null;
                DmxMenu(ContextMenuItem.CmDmxTyp.CmDmxChannelEdit, chl, () => { form = new EditDmxChannelForm(); form.Show(); });
                ((Button)form.Controls.Find("btn_Ok", true)[0]).PerformClick();
                // DoEvents lets the form finish closing, so IsDisposed is already true.
                Application.DoEvents();

                Assert.True(form.IsDisposed);
                // A dimming channel's Switch, Dimmer and Value objects are still there in this
                // order after Ok.
                Assert.Equal(new[] { KnxObjectType.Switch, KnxObjectType.Dimmer, KnxObjectType.Value },
                    chl.KnxObjectDataList.ConvertAll(k => k.ObjectType).ToArray());
            });
        }

        // channel types with their objects, and the master
        static string Shape(DmxGroupData g)
        {
            // A channel of type X with Switch and Dimmer objects becomes "X:Switch+Dimmer";
            // ",master" is added when the group has a master channel. The text follows list order,
            // so the comparison is order-sensitive.
            return string.Join(",", g.DmxChannelList.ConvertAll(c => c.ChannelType + ":" + string.Join("+", c.KnxObjectDataList.ConvertAll(k => k.ObjectType))))
                + (g.MasterChannel != null ? ",master" : "");
        }

        [Fact]
        public void AddDmxGroup_BuildsTheTypeChosenInTheList()
        {
            // the program's texts, as FormGui loads them at start (tests/xunit.runner.json: no shadow copy, deutsch.lan is found)
            ETTTranslator.Instance.Load("deutsch");
            OnSta(() =>
            {
                // Every group type is tried in both gateway modes.
                foreach (DmxGatewayMode gwMode in new[] { DmxGatewayMode.Master, DmxGatewayMode.Slave })
                {
                    foreach (DmxGroupTyp typ in Enum.GetValues(typeof(DmxGroupTyp)))
                    {
                        // Clearing each round puts the new group at index 0 of the list.
                        DataConnector.GetInstance().ClearProject();
                        ((MainLogic)MainLogic.GetInstance).DmxGwMode = gwMode;
                        AddDmxGroupForm form = null;
                        DmxMenu(ContextMenuItem.CmDmxTyp.CmDmxGroupAdd, null, () => { form = new AddDmxGroupForm(); form.Show(); });
                        // the user picks the entry showing the type's name
                        ETTTranslatedTextCollection texte = new ETTTranslatedTextCollection();
                        texte.Add(typ.ToString());
                        ((AddDmxGroup)form.Controls[0]).TranslateCollection(texte);
                        ListBox list = (ListBox)form.Controls.Find("listBox_Typ", true)[0];
                        // The list shows translated names, so the entry is looked up by the type's
                        // translated text.
                        int index = list.Items.IndexOf(texte.Value(typ.ToString()));
                        // In slave mode RGBW must be absent; that round only closes the form.
                        if (gwMode == DmxGatewayMode.Slave && typ == DmxGroupTyp.RGBW)
                        {
                            Assert.Equal(-1, index);   // Dmxgate 4 has no RGBW
                            form.Close();
                            continue;
                        }
                        Assert.True(index >= 0, typ.ToString());
                        list.SelectedIndex = index;
                        ((Button)form.Controls.Find("btn_Ok", true)[0]).PerformClick();

                        DmxGroupData built = DataConnector.GetInstance().GetDataRoot().DmxDataRoot.DmxGroupDataList[0];
                        // The expected group comes from an empty DataConnectorDmx instance, so
                        // building it does not touch the project; its master flag follows the
                        // mode.
                        Assert.Equal(Shape(DataConnectorDmx.GetEmptyInstance().BuildGroup(typ, 1, gwMode == DmxGatewayMode.Master)), Shape(built));
                    }
                }
                // An empty project is left for the tests that follow.
                DataConnector.GetInstance().ClearProject();
            });
        }

        [Fact]
        public void AddDmxGroup_RefusesChannelsAnotherGroupUses()
        {
            DataConnector.GetInstance().ClearProject();
            // No later ClearProject runs, so this list is still the project's list when counted at
            // the end.
            List<DmxGroupData> groups = DataConnector.GetInstance().GetDataRoot().DmxDataRoot.DmxGroupDataList;
            string notice = null;
            // The script puts the start channel at 10, selects list entry 0, hands
            // TranslateCollection's argument back unchanged, and records the text passed to
            // showNotification.
            IAddDmxGroup view = ScriptedView<IAddDmxGroup>.Create((name, args) =>
            {
                if (name == "showNotification") notice = (string)args[0];
                return name == "GetStartChannel" ? (object)(ushort)10
                     : name == "GetSelListBoxElementIndex" ? (object)0
                     : name == "TranslateCollection" ? args[0] : null;
            });
            // the same group twice at channel 10
            for (int i = 0; i < 2; i++)
            {
                AddDmxGroupPresenter dialog = new AddDmxGroupPresenter(view);
                // The menu call with an empty dialog action sets up the add job in the presenters
                // before Save; the second Save asks for the channels the first group already uses.
                DmxMenu(ContextMenuItem.CmDmxTyp.CmDmxGroupAdd, null, () => { });
                dialog.Save();
            }
            // The DMX presenter gets a no-op view again, so later tests do not reach this script.
            new DmxViewPresenter(NullView<IDmxView>.Create());

            Assert.Single(groups);
            // The expected text comes from the same NotifyHelper call, so the check does not
            // depend on the loaded language.
            Assert.Equal(NotifyHelper.Translate("NOT_SAVED_NOTIFICATION"), notice);
        }

        [Fact]
        public void DragMidGroupOntoAnotherMainGroup_MovesIt_OrMergesIt()
        {
            DataConnector dc = DataConnector.GetInstance();
            dc.ClearProject();
            DataConnectorDmx dmx = DataConnectorDmx.GetInstance();
            DmxGroupData grp = dmx.BuildGroup(DmxGroupTyp.Switch, 1, false);
            dmx.DmxRootAddGroup(grp);
            KnxObjectData obj = grp.DmxChannelList[0].KnxObjectDataList[0];
            // Main groups 1, 3 and 4 appear in this order, so in the tree they are children 0, 1
            // and 2.
            foreach (ushort main in new ushort[] { 1, 3, 4 })
                dc.AddMainGroup(AddressCalc.MainGroupAsFullAdress(main), "M" + main);
            dc.AddMidGroup(AddressCalc.MidGroupAsFullAdress(1, 2), "source");
            dc.AddMidGroup(AddressCalc.MidGroupAsFullAdress(4, 2), "target");
            KnxAddressData linked = dc.AddAddress(AddressCalc.FullAddress(1, 2, 3), Dpt.Schalter, "linked");
            dc.AddAddress(AddressCalc.FullAddress(1, 2, 4), Dpt.Wert, "free");
            KnxAddressData untyped = dc.AddAddress(AddressCalc.FullAddress(4, 2, 3), Dpt.None, "untyped");
            // Only 1/2/3 is linked to the switch object; 1/2/4 is free, and 4/2/3 in the target
            // has no type.
            dc.KnxObjDataAddKnxAddressData(obj, linked);

            NodePropertyKnx tree = null;
            DragDrop drag = new DragDrop();
            int refreshed = 0;
            // The script keeps the latest tree from ShowData or RefreshDataInvoke, counts
            // refreshes, and supplies the shared drag object.
            KnxViewPresenter presenter = new KnxViewPresenter(ScriptedView<IKnxView>.Create((name, args) =>
            {
                if (name == "ShowData") tree = (NodePropertyKnx)args[0];
                if (name == "RefreshDataInvoke") { tree = (NodePropertyKnx)args[0]; refreshed++; }
                return name == "Presenter_getDragData" ? drag : null;
            }));
            presenter.DataFromModel();
            // as KnxView fills the drag from the tree nodes: middle group 1/2 onto main group 3, then 3/2 onto 4
            foreach (int[] step in new[] { new[] { 0, 0, 1 }, new[] { 1, 0, 2 } })
            {
                // The tree is read again on each step because a drop refreshes it. Step one drags
                // child 0 of main 1 onto main 3. Step two drags the moved group, now child 0 of
                // main 3, onto main 4.
                drag.SourceNodeProperty = tree.ChildNodes[step[0]].ChildNodes[step[1]];
                drag.DestinationNodeProperty = tree.ChildNodes[step[2]];
                presenter.View_doDragDropWork();
            }
            new KnxViewPresenter(NullView<IKnxView>.Create());

            // Each drop caused exactly one refresh.
            Assert.Equal(2, refreshed);
            Assert.Null(dc.GetRangeDataMid3LayerByAdress(AddressCalc.MidGroupAsFullAdress(1, 2)));
            Assert.Null(dc.GetRangeDataMid3LayerByAdress(AddressCalc.MidGroupAsFullAdress(3, 2)));
            // 3/2 merged into the existing 4/2, whose name "target" is kept.
            Assert.Equal("target", dc.GetRangeDataMid3LayerByAdress(AddressCalc.MidGroupAsFullAdress(4, 2)).Name);
            Assert.Equal("free", dc.GetAdressDataFromAdress(AddressCalc.FullAddress(4, 2, 4)).Name);
            // The linked 1/2/3 lands on 4/2/3: the untyped address stays the same object, takes
            // Schalter as its type, and becomes the switch object's only link, leaving two
            // addresses in all.
            Assert.Same(untyped, dc.GetAdressDataFromAdress(AddressCalc.FullAddress(4, 2, 3)));
            Assert.Equal(Dpt.Schalter, untyped.Dpt);
            Assert.Equal(new[] { untyped }, obj.AssociatedKnxAdressList.ToArray());
            Assert.Equal(2, dc.GetAllKnxAdresses().Count);
        }
    }
}
