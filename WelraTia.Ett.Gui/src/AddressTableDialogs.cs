/*
 * A read-only address grid whose OK runs whatever Action is stored in OkAction, used in two ways.
 * AddDmxGroupAddress points it at its presenter's Confirm. KnxAddressSelector wraps a plain table
 * in its own form and points it at a Confirm that closes the form only once an address is set.
 * Both expose the selected row index, which is -1 when no row is current.
 */
using System;
using System.Data;
using System.Windows.Forms;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;

namespace WelraTia.Ett.Gui
{
    /// <summary>
    /// Tabelle der Gruppenadressen zur Auswahl einer Zeile; OK ruft OkAction.
    /// </summary>
    public class AddressTable : DialogView
    {
        private DataGridView dataGridView_Addresses;
        internal Action OkAction;

        public AddressTable() : base(460)
        {
            // Full-row single selection makes the current row the one chosen address.
            dataGridView_Addresses = Add("dataGridView_Addresses", new DataGridView
            {
                ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            }, null, 260);
            AddButtons();
        }

        public void FillTable(DataTable dataTable) { dataGridView_Addresses.DataSource = dataTable; }

        public int GetSelectedAddressIndex()
        {
            return dataGridView_Addresses.CurrentRow == null ? -1 : dataGridView_Addresses.CurrentRow.Index;
        }

        /// <summary>
        /// With OkAction unset, OK does nothing here.
        /// </summary>
        protected override void Ok() { OkAction?.Invoke(); }
    }

    /// <summary>
    /// Gruppenadresse mit einem KNX-Objekt oder Grenzwert verbinden.
    /// </summary>
    public class AddDmxGroupAddress : AddressTable, IAddDmxGroupAddress
    {
        private AddDmxGroupAddressPresenter m_Presenter;

        public AddDmxGroupAddress()
        {
            m_Presenter = new AddDmxGroupAddressPresenter(this);
            OkAction = m_Presenter.Confirm;
        }
    }

    public class AddDmxGroupAddressForm : DialogForm
    {
        public AddDmxGroupAddressForm() : base(new AddDmxGroupAddress()) { }
    }

    /// <summary>
    /// Modale Auswahl einer KNX-Gruppenadresse (E-Mail-Einstellungen); OK nur mit gewählter Adresse.
    /// </summary>
    public class KnxAddressSelector : DialogForm, IKnxAddressSelector
    {
        private AddressTable m_Table;
        private KnxAddressSelectorPresenter m_Presenter;

        public object SelectedAddress { get; set; }

        /// <summary>
        /// Chains through the private constructor so that the same table both reaches DialogForm
        /// and is kept in m_Table.
        /// </summary>
        public KnxAddressSelector() : this(new AddressTable()) { }

        private KnxAddressSelector(AddressTable table) : base(table)
        {
            m_Table = table;
            m_Table.OkAction = Confirm;
            m_Presenter = new KnxAddressSelectorPresenter(this);
        }

        private void Confirm()
        {
            m_Presenter.Confirm();
            // Setting DialogResult closes the modal form; while SelectedAddress is still null
            // after the presenter's Confirm, the dialog stays open.
            if (SelectedAddress != null)
                DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// These forward to the table, because the form itself holds no grid.
        /// </summary>
        public void FillTable(DataTable dataTable) { m_Table.FillTable(dataTable); }

        public int GetSelectedAddressIndex() { return m_Table.GetSelectedAddressIndex(); }

        public void showNotification(string p) { m_Table.showNotification(p); }
    }
}
