/*
 * A dialog for choosing a gateway. On load, any Data set by the caller is shown as the only list
 * entry, with its IP address in the text box. Search disables itself and starts discovery. The
 * BroadcastResult handler replaces the list on the UI thread and re-enables Search. Picking a row
 * copies its IP address into the text box. OK writes the text box back into Data and closes with
 * DialogResult.OK, while Cancel and Escape close with Cancel. Debug messages from discovery are
 * re-raised through MsgDebug with this form as sender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZALNOVIO.ALBEZO.Core.Events;
using ZALNOVIO.ALBEZO.Language;
using ZALNOVIO.ALBEZO.XPort.Events;

namespace ZALNOVIO.ALBEZO.XPort.WinForms
{
    /// <summary>
    /// Auswahl des Gateways (XPort): "Suchen" listet, was <see cref="XPortDiscover"/> im Netz findet; die
    /// gewählte Zeile bzw. die eingegebene IP-Adresse geht mit OK als <see cref="Data"/> zurück.
    /// </summary>
    public class FormXPortProSelect : Form
    {
        private XPortDiscover m_Discover;
        private ListBox listBoxXPorts;
        private Label labelIPAddr;
        private TextBox textBoxIPAddr;
        private Button buttonSearch;
        private Button buttonOk;
        private Button buttonCancel;

        public event EventHandler<EventString> MsgDebug;

        public XPortData Data { get; set; }

        public FormXPortProSelect()
        {
            listBoxXPorts = new ListBox { Name = "listBoxXPorts", Bounds = new Rectangle(12, 12, 400, 120) };
            labelIPAddr = new Label { Name = "labelIPAddr", Bounds = new Rectangle(12, 143, 120, 16) };
            textBoxIPAddr = new TextBox { Name = "textBoxIPAddr", Bounds = new Rectangle(138, 140, 274, 20) };
            buttonSearch = new Button { Name = "buttonSearch", Bounds = new Rectangle(12, 172, 75, 23) };
            buttonOk = new Button { Name = "buttonOk", Bounds = new Rectangle(256, 172, 75, 23) };
            // With this DialogResult and CancelButton set, a click or Escape closes a modal dialog
            // as Cancel without any handler.
            buttonCancel = new Button { Name = "buttonCancel", Bounds = new Rectangle(337, 172, 75, 23), DialogResult = DialogResult.Cancel };
            listBoxXPorts.SelectedIndexChanged += (s, e) =>
            {
                // Only copies the address. The user may still edit it, and at OK the text box
                // value wins.
                if (listBoxXPorts.SelectedItem != null) textBoxIPAddr.Text = ((XPortData)listBoxXPorts.SelectedItem).IPAddr;
            };
            buttonSearch.Click += buttonSearch_Click;
            buttonOk.Click += buttonOk_Click;
            Controls.AddRange(new Control[] { listBoxXPorts, labelIPAddr, textBoxIPAddr, buttonSearch, buttonOk, buttonCancel });
            Name = "FormXPortProSelect";
            ClientSize = new Size(424, 207);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // Enter triggers buttonOk_Click.
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            ETTTranslator.Instance.Translate(ETTTranslator.NameSpace(System.Reflection.MethodBase.GetCurrentMethod()), this);

            m_Discover = new XPortDiscover();
            m_Discover.BroadcastResult += m_Discover_BroadcastResult;
            // When nobody has subscribed to MsgDebug, ?.Invoke does nothing.
            m_Discover.MsgDebug += (s, e) => MsgDebug?.Invoke(this, e);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Data is filled in by the caller before the dialog is shown; otherwise the list
            // starts empty.
            if (Data != null)
            {
                listBoxXPorts.Items.Add(Data);
                textBoxIPAddr.Text = Data.IPAddr;
            }
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            buttonSearch.Enabled = false;
            m_Discover.Execute();
        }

        private void m_Discover_BroadcastResult(object sender, XPortDiscoverResult e)
        {
            // BeginInvoke queues the update and returns at once, so the discovery code is not held
            // up by the UI.
            this.BeginInvoke((MethodInvoker)delegate
            {
                // Clearing also removes the entry added in OnLoad. After a search only the found
                // devices remain.
                listBoxXPorts.Items.Clear();
                foreach (XPortData item in e.Liste)
                    listBoxXPorts.Items.Add(item);
                // Search is enabled again only here. If no result event arrives, it stays
                // disabled.
                buttonSearch.Enabled = true;
            });
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            XPortData selected = listBoxXPorts.SelectedItem as XPortData;
            // Precedence: the selected row first, then the Data passed in, then a new object. When
            // a row is selected, the earlier Data object is left unchanged and replaced.
            Data = selected ?? Data ?? new XPortData();
            // The typed text overrides the address of whichever object was chosen, even when the
            // text is empty.
            Data.IPAddr = textBoxIPAddr.Text;
            // Setting DialogResult on a modal form closes it.
            DialogResult = DialogResult.OK;
        }
    }
}
