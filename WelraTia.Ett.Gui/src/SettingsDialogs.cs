/*
 * Two settings dialogs, each hosted by a DialogForm subclass. Ets4Export holds a target file path
 * chosen through a save dialog, a help button and an OK that exports the file and then closes.
 * GatewayEthernetSettings exposes its check boxes and text boxes as properties that its presenter
 * reads and writes. It can fill them from the gateway, and OK closes only when Save succeeds. Both
 * build their rows before the buttons and create the presenter last.
 */
using System.Windows.Forms;
using ZALNOVIO.ALBEZO.Language;
using WelraTia.Ett.Logic;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;

namespace WelraTia.Ett.Gui
{
    /// <summary>
    /// Export der KNX-Gruppenadressen für ETS3 (CSV) / ETS4 (XML) in eine Datei.
    /// </summary>
    public class Ets4Export : DialogView, IEts4Export
    {
        private TextBox textBox_FilePath;
        private Button button_SaveFileDialog;
        private Button button_Help;
        private Ets4ExportPresenter m_Presenter;

        /// <summary>
        /// Read-only; typing or the save dialog are the only ways to set the path.
        /// </summary>
        public string FilePathTextBox { get { return textBox_FilePath.Text; } }

        /// <summary>
        /// Read in SelectFile right after PrepareSaveFileDialog, so a value set during that call
        /// applies to the dialog.
        /// </summary>
        public string FileFilter { get; set; }

        public Ets4Export() : base(360)
        {
            textBox_FilePath = Add("textBox_FilePath", new TextBox(), "label_File");
            // Without a label the button spans the full row. At width 360 it starts at x = 6 and
            // is 360 - 6 - 6 = 348 pixels wide, while the labelled text box starts at 360 / 3 =
            // 120 and is 234 wide.
            button_SaveFileDialog = Add("button_SaveFileDialog", new Button());
            button_Help = Add("button_Help", new Button());
            button_SaveFileDialog.Click += (s, e) => SelectFile();
            // The lambda reads m_Presenter at click time, so creating the presenter later in the
            // constructor is fine.
            button_Help.Click += (s, e) => m_Presenter.HelpfileFromProfile();
            AddButtons();
            m_Presenter = new Ets4ExportPresenter(this);
        }

        private void SelectFile()
        {
            m_Presenter.PrepareSaveFileDialog();
            SaveFileDialog dialog = new SaveFileDialog { Filter = FileFilter };
            // Leaving the save dialog with Cancel keeps the previous path.
            if (dialog.ShowDialog() == DialogResult.OK)
                textBox_FilePath.Text = dialog.FileName;
        }

        protected override void Ok()
        {
            // The window closes after ExportFile returns, whatever the export did. An exception
            // from ExportFile skips CloseWindow.
            m_Presenter.ExportFile();
            CloseWindow();
        }
    }

    public class Ets4ExportForm : DialogForm
    {
        public Ets4ExportForm() : base(new Ets4Export()) { }
    }

    /// <summary>
    /// Ethernet-Einstellungen des Gateways (Name, IP, Maske, Gateway, DHCP, BootP), lesbar vom Gateway.
    /// </summary>
    public class GatewayEthernetSettings : DialogView, IGatewayEthernetSettings
    {
        private CheckBox checkBox_Transmit;
        private CheckBox checkBox_Dhcp;
        private CheckBox checkBox_BootP;
        private TextBox textBox_GwName;
        private TextBox textBox_IpAddress;
        private TextBox textBox_Mask;
        private TextBox textBox_IpGateway;
        private Button button_ReadFromGateway;
        private GatewayEthernetSettingsPresenter m_Presenter;

        public GatewayEthernetSettings() : base(320)
        {
            // Check boxes get no label, so their own text comes from translating their name,
            // because DialogView translates every ButtonBase.
            checkBox_Transmit = Add("checkBox_Transmit", new CheckBox());
            checkBox_Dhcp = Add("checkBox_Dhcp", new CheckBox());
            checkBox_BootP = Add("checkBox_BootP", new CheckBox());
            textBox_GwName = Add("textBox_GwName", new TextBox(), "label_GwName");
            textBox_IpAddress = Add("textBox_IpAddress", new TextBox(), "label_IpAddress");
            textBox_Mask = Add("textBox_Mask", new TextBox(), "label_Mask");
            textBox_IpGateway = Add("textBox_IpGateway", new TextBox(), "label_IpGateway");
            button_ReadFromGateway = Add("button_ReadFromGateway", new Button());
            // Reads the gateway data from the main logic at the moment of the click, not when the
            // dialog is built.
            button_ReadFromGateway.Click += (s, e) => m_Presenter.GetDataFromGateway(((MainLogic)MainLogic.GetInstance).XPortData);
            AddButtons();
            m_Presenter = new GatewayEthernetSettingsPresenter(this);
        }

        public bool Transmit { get { return checkBox_Transmit.Checked; } set { checkBox_Transmit.Checked = value; } }
        public bool Dhcp { get { return checkBox_Dhcp.Checked; } set { checkBox_Dhcp.Checked = value; } }
        public bool BootP { get { return checkBox_BootP.Checked; } set { checkBox_BootP.Checked = value; } }
        public string GwName { get { return textBox_GwName.Text; } set { textBox_GwName.Text = value; } }
        public string IpAddress { get { return textBox_IpAddress.Text; } set { textBox_IpAddress.Text = value; } }
        public string Mask { get { return textBox_Mask.Text; } set { textBox_Mask.Text = value; } }
        public string IpGateway { get { return textBox_IpGateway.Text; } set { textBox_IpGateway.Text = value; } }

        /// <summary>
        /// Unlike showNotification in DialogView, which uses the text as the caption too, this
        /// overload takes a separate caption.
        /// </summary>
        public void ShowNotification(string text, string caption)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Unlike TranslateCollection, whose region is fixed to Name plus "Collection", the caller
        /// chooses the region here, under this view's namespace.
        /// </summary>
        public void RemoteTextTranslator(ETTTranslatedTextCollection _Texte, string RegionName)
        {
            ETTTranslator.Instance.Translate(GetType().Namespace, RegionName, _Texte);
        }

        protected override void Ok()
        {
            // When Save returns false, the window stays open and keeps the user's entries.
            if (m_Presenter.Save())
                CloseWindow();
        }
    }

    public class GatewayEthernetSettingsForm : DialogForm
    {
        public GatewayEthernetSettingsForm() : base(new GatewayEthernetSettings()) { }
    }
}
