/*
 * Exercises DataConnector's group address add, edit, move and delete, the ETS import presenter
 * with a fake dialog, and ETTProfile persistence. DataConnector is one shared instance, so each
 * test clears the project before filling it. xUnit builds a new LogicTests per test, so the
 * constructor's no-op info and button views are in place before every test. NullView and NullViews
 * build such no-op views through ScriptedView, whose script here answers nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using WelraTia.Ett.Common;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Logic;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;
using Xunit;
using ZALNOVIO.ALBEZO.Profile;

namespace KnxDmxGateway.Tests
{
    // stands in for the GUI's import dialog
    class FakeEts4Import : IEts4Import
    {
        public string FilePath { get; set; }
        public string FileFilter { get; set; }
        public Seperator Seperator { get; set; }
        public bool HeadLine { get { return false; } }
        /// <summary>
        /// Both notification methods overwrite Report, so it holds only the latest message.
        /// </summary>
        public string Report;
        public void ShowNotification(string p) { Report = p; }
        public void ShowInfoNotification(string caption, string p) { Report = p; }
        public void DisableControlsXml() { }
        public void DisableControlsCsv() { }
        public void CheckHeadline(bool check) { }
    }

    // stands in for any other GUI view: every call does nothing, returns the default value
    static class NullView<T>
    {
        /// <summary>
        /// The script returns null for every call, so ScriptedView falls back to the zero value for
        /// value-type returns and null otherwise.
        /// </summary>
        public static T Create() { return ScriptedView<T>.Create((name, args) => null); }
    }

    static class NullViews
    {
        // the main window's views leave MainLogic (disposed or never made): later tests get views that do nothing
        internal static void Restore()
        {
            // Each presenter is built only for its effect in the constructor; the objects
            // themselves are dropped.
            new DmxViewPresenter(NullView<IDmxView>.Create());
            new KnxViewPresenter(NullView<IKnxView>.Create());
            new MainWindowPresenter(NullView<IMainWindow>.Create());
            new ButtonViewPresenter(NullView<IButtonView>.Create());
            new InfoViewPresenter(NullView<IInfoView>.Create());
            new FormGuiPresenter(NullView<IFormGui>.Create());
        }
    }

    public class LogicTests
    {
        // MainLogic passes every dirty-flag change to the info and button views, as in the program
        public LogicTests()
        {
            new InfoViewPresenter(NullView<IInfoView>.Create());
            new ButtonViewPresenter(NullView<IButtonView>.Create());
        }

        [Fact]
        public void KnxGroup3Layer_AddEditDelete()
        {
            DataConnector dc = DataConnector.GetInstance();
            // Clearing first keeps addresses from an earlier test in the shared instance from
            // clashing with the ones added here.
            dc.ClearProject();
            // as AddKnxGroupPresenter3Layer.Save: main group, middle group, address
            Assert.NotNull(dc.AddMainGroup(AddressCalc.MainGroupAsFullAdress(1), "Licht"));
            KnxRangeData mid = dc.AddMidGroup(AddressCalc.MidGroupAsFullAdress(1, 2), "EG");
            ushort full = AddressCalc.FullAddress(1, 2, 3);
            KnxAddressData adr = dc.AddAddress(full, Dpt.Schalter, "Kueche");
            dc.BuildSurrRanges(full);
            // Assert.Same shows the lookup returns the very object AddAddress returned, not an
            // equal copy.
            Assert.Same(adr, dc.GetAdressDataFromAdress(full));
            Assert.Same(mid, dc.GetRangeDataMid3LayerByAdress(AddressCalc.MidGroupAsFullAdress(1, 2)));

            // as EditKnxGroupPresenter3Layer.Save: new sub address, type and name
            ushort moved = AddressCalc.FullAddress(1, 2, 4);
            Assert.NotNull(dc.EditAddress(adr, moved, Dpt.Wert, "Flur"));
            // Editing moves the address: the old full address no longer resolves, and the new one
            // carries the new Dpt and name.
            Assert.Null(dc.GetAdressDataFromAdress(full));
            Assert.Equal("Flur", dc.GetAdressDataFromAdress(moved).Name);
            Assert.Equal(Dpt.Wert, dc.GetAdressDataFromAdress(moved).Dpt);

            // as DeleteKnxElementPresenter.Execute: address, then the middle group
            dc.RemoveAdressData(moved);
            Assert.Null(dc.GetAdressDataFromAdress(moved));
            // The address goes first, then the middle group, in the order the delete presenter
            // uses.
            dc.RemoveRange(mid, false);
            Assert.Null(dc.GetRangeDataMid3LayerByAdress(AddressCalc.MidGroupAsFullAdress(1, 2)));
        }

        [Fact]
        public void Ets4Import_XmlAndCsv()
        {
            DataConnector dc = DataConnector.GetInstance();
            dc.ClearProject();
            FakeEts4Import view = new FakeEts4Import();
            // The presenter reads the path and separator from the view when ImportFile runs, so
            // the test sets them on the fake view first.
            Ets4ImportPresenter presenter = new Ets4ImportPresenter(view);

            // ETS4 group address export (XML, 3 levels)
            view.FilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "ets4_groupaddresses.xml");
            presenter.ImportFile();
            Assert.Equal("Licht", dc.GetRangeDataMain3LayerByAdress(AddressCalc.MainGroupAsFullAdress(1)).Name);
            Assert.Equal("EG", dc.GetRangeDataMid3LayerByAdress(AddressCalc.MidGroupAsFullAdress(1, 2)).Name);
            Assert.Equal("Kueche", dc.GetAdressDataFromAdress(AddressCalc.FullAddress(1, 2, 3)).Name);
            Assert.Equal("Flur", dc.GetAdressDataFromAdress(AddressCalc.FullAddress(1, 2, 4)).Name);

            // ETS3 export (CSV, comma), imported into the same project
            presenter.EnableCsvMode();
            view.Seperator = Seperator.Comma;
            view.FilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "ets3_groupaddresses.csv");
            presenter.ImportFile();
            Assert.Equal("Jalousie", dc.GetRangeDataMain3LayerByAdress(AddressCalc.MainGroupAsFullAdress(3)).Name);
            Assert.Equal("OG", dc.GetRangeDataMid3LayerByAdress(AddressCalc.MidGroupAsFullAdress(3, 1)).Name);
            Assert.Equal("Bad", dc.GetAdressDataFromAdress(AddressCalc.FullAddress(3, 1, 7)).Name);
            // The address from the XML import is still present, so the CSV import adds to the
            // project rather than replacing it.
            Assert.NotNull(dc.GetAdressDataFromAdress(AddressCalc.FullAddress(1, 2, 3)));
        }

        [Fact]
        public void Profile_ValueReadBackByNewInstance()
        {
            // A fresh GUID value cannot be left over from an earlier run, so reading it back
            // proves this test wrote it.
            string language = "lang-" + Guid.NewGuid().ToString("N");
            new ETTProfile().SetString("Setup", "Language", language);
            new ETTProfile().SetStringList("LAST_OPEN_PROJECTS", "LAST_OPEN_PROJECTS", new List<string> { "a.dmxgw3", "b.dmxgw3" });

            // The values were written through other ETTProfile instances, so a match shows they
            // live in a store shared beyond one instance.
            ETTProfile profile = new ETTProfile();
            Assert.Equal(language, profile.GetString("Setup", "Language"));
            Assert.Equal(new List<string> { "a.dmxgw3", "b.dmxgw3" }, profile.GetStringList("LAST_OPEN_PROJECTS"));
            // A key that was never written reads back as an empty string, not null.
            Assert.Equal(String.Empty, profile.GetString("Setup", "Missing"));
        }
    }
}
