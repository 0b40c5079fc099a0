/*
 * Holds a settings dialog of tab pages: three EmailAccount pages, a general page and one mode
 * page. EmailAccount builds labelled rows for one SMTP account and keeps the row controls in
 * internal fields. EmailSetup reaches those fields through its numbered properties, which it
 * exposes to EmailSetupPresenter as the IEmailSetup view. Ok runs a check phase over every
 * SaveEvent handler. Only when all checks pass does it save the general page, the presenter and
 * every handler, and it closes the window only when all of those succeed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZALNOVIO.ALBEZO.Language;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;

namespace WelraTia.Ett.Gui.SettingsWindows
{
    /// <summary>
    /// SMTP-Daten eines E-Mail-Kontos.
    /// </summary>
    public class EmailAccount : DialogView
    {
        /// <summary>
        /// These are internal rather than private so that EmailSetup's properties can read and
        /// write them directly.
        /// </summary>
        internal TextBox textBox_Host;
        internal NumericUpDown numericUpDown_Port;
        internal TextBox textBox_User;
        internal TextBox textBox_Password;
        internal TextBox textBox_Sender;
        internal TextBox textBox_Receiver;
        internal TextBox textBox_Subject;
        internal NumericUpDown numericUpDown_MinDelay;

        public EmailAccount() : base(360)
        {
            // Each Add call passes the control's name and the name of its label. The returned
            // reference is kept so that the value can be reached later.
            textBox_Host = Add("textBox_Host", new TextBox(), "label_Host");
            numericUpDown_Port = Add("numericUpDown_Port", new NumericUpDown(), "label_Port");
            textBox_User = Add("textBox_User", new TextBox(), "label_User");
            textBox_Password = Add("textBox_Password", new TextBox(), "label_Password");
            textBox_Sender = Add("textBox_Sender", new TextBox(), "label_Sender");
            textBox_Receiver = Add("textBox_Receiver", new TextBox(), "label_Receiver");
            textBox_Subject = Add("textBox_Subject", new TextBox(), "label_Subject");
            numericUpDown_MinDelay = Add("numericUpDown_MinDelay", new NumericUpDown(), "label_MinDelay");
            // NumericUpDown starts with a Maximum of 100, so without these lines a port such as
            // 587 would be refused. With them both fields accept 0 to 65535.
            numericUpDown_Port.Maximum = 65535;
            numericUpDown_MinDelay.Maximum = 65535;
            textBox_Password.UseSystemPasswordChar = true;
            EndRows();
        }
    }

    /// <summary>
    /// E-Mail-Einstellungen des Gateways: drei SMTP-Konten, allgemeine Ereignisse (<see cref="EmailGeneral"/>)
    /// und je nach Modus <see cref="EmailMaster"/> oder <see cref="EmailSlaveTabs"/>. OK prüft und speichert
    /// alle Seiten über SaveEvent ("check", dann "save").
    /// </summary>
    public class EmailSetup : Form, IEmailSetup
    {
        /// <summary>
        /// Returns bool so that each handler can report whether its page passed the check or saved.
        /// </summary>
        public delegate bool SaveEventHandler(object sender, SaveMailEventArgs e);
        public event SaveEventHandler SaveEvent;
        /// <summary>
        /// Points to the most recently constructed dialog; the constructor sets it as its first
        /// step.
        /// </summary>
        private static EmailSetup m_Instance;
        public static EmailSetup GetInstance { get { return m_Instance; } }

        private TabControl tabControl;
        /// <summary>
        /// Index 0 to 2 holds accounts 1 to 3; the numbered properties at the end of the class
        /// follow this mapping.
        /// </summary>
        private EmailAccount[] m_Accounts = new EmailAccount[3];
        private EmailGeneral m_General;
        private EmailSetupPresenter m_Presenter;
        private bool m_IsMaster;

        public bool IsMaster { set { m_IsMaster = value; } }

        public EmailSetup()
        {
            m_Instance = this;
            Name = "EmailSetup";
            Text = Name;
            ClientSize = new Size(760, 560);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            // Pages are added to this control in order: Account1, Account2, Account3, General,
            // then the mode page.
            tabControl = new TabControl { Name = "tabControl", Dock = DockStyle.Fill };
            for (int i = 0; i < 3; i++)
            {
                m_Accounts[i] = new EmailAccount();
                // The page names tabPage_Account1 to tabPage_Account3 are also the keys under
                // which the tab captions are translated further down.
                AddPage("tabPage_Account" + (i + 1), m_Accounts[i]);
            }
            m_General = new EmailGeneral();
            AddPage("tabPage_General", m_General);
            // Created only after the account and general pages exist, so every property the
            // presenter can reach already points at a live control.
            m_Presenter = new EmailSetupPresenter(this);
            if (m_IsMaster)
                AddPage("tabPage_Master", new EmailMaster());
            else
                AddPage("tabPage_Slave", new EmailSlaveTabs());
            // With RightToLeft, the first control added (Cancel) sits at the right edge and Ok
            // sits to its left.
            FlowLayoutPanel panel_Buttons = new FlowLayoutPanel { Name = "panel_Buttons", Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            Button btn_Cancel = new Button { Name = "btn_Cancel" };
            Button btn_Ok = new Button { Name = "btn_Ok" };
            // Cancel closes the window without any check or save.
            btn_Cancel.Click += (s, e) => Close();
            btn_Ok.Click += (s, e) => Ok();
            panel_Buttons.Controls.Add(btn_Cancel);
            panel_Buttons.Controls.Add(btn_Ok);
            // tabControl must be added before panel_Buttons. WinForms docks from the end of the
            // Controls collection, so the bottom strip is placed first and the Fill control takes
            // what is left. Swapping the two calls would let the tabs run under the buttons.
            Controls.Add(tabControl);
            Controls.Add(panel_Buttons);
            // Translations use this namespace, with the form's Name as the region and each
            // control's Name as the key.
            string ns = GetType().Namespace;
            Text = ETTTranslator.Instance.Translate(ns, Name, Name);
            foreach (Control c in new Control[] { btn_Ok, btn_Cancel })
                c.Text = ETTTranslator.Instance.Translate(ns, Name, c.Name);
            // Runs after every AddPage call, so each tab, including the mode page, gets a
            // translated caption.
            foreach (TabPage page in tabControl.TabPages)
                page.Text = ETTTranslator.Instance.Translate(ns, Name, page.Name);
        }

        private void AddPage(string name, Control page)
        {
            // AutoScroll lets a page that is taller than the tab area scroll instead of being cut
            // off.
            TabPage tabPage = new TabPage { Name = name, AutoScroll = true };
            tabPage.Controls.Add(page);
            tabControl.TabPages.Add(tabPage);
        }

        private void Ok()
        {
            bool checkDone = true;
            foreach (SaveEventHandler handler in SaveEvent.GetInvocationList())
            {
                // The handler is called before the && so that every handler still runs after one
                // fails. For example, if A returns false and B returns true, checkDone becomes
                // false after A, and B still runs and leaves it false.
                checkDone = handler(this, new SaveMailEventArgs("check")) && checkDone;
            }
            if (checkDone)
            {
                // The general page and the presenter save before the handlers. The presenter's
                // result seeds saveDone, so a failing presenter keeps the window open even though
                // the handlers still save.
                m_General.SaveStuff();
                bool saveDone = m_Presenter.Save();
                foreach (SaveEventHandler handler in SaveEvent.GetInvocationList())
                {
                    saveDone = handler(this, new SaveMailEventArgs("save")) && saveDone;
                }
                if (saveDone)
                {
                    // Reached only when the presenter and every handler reported success;
                    // otherwise the dialog stays open with its entries.
                    Close();
                }
            }
        }

        /// <summary>
        /// Each property with digit n maps to m_Accounts[n - 1], so "1" is the first tab.
        /// </summary>
        public string TextBoxHost1Text { get { return m_Accounts[0].textBox_Host.Text; } set { m_Accounts[0].textBox_Host.Text = value; } }
        public string TextBoxHost2Text { get { return m_Accounts[1].textBox_Host.Text; } set { m_Accounts[1].textBox_Host.Text = value; } }
        public string TextBoxHost3Text { get { return m_Accounts[2].textBox_Host.Text; } set { m_Accounts[2].textBox_Host.Text = value; } }
        /// <summary>
        /// The getter casts the decimal to int. The setter throws ArgumentOutOfRangeException for
        /// values outside 0 to 65535, the range set in EmailAccount.
        /// </summary>
        public int NumericUpDownPort1Value { get { return (int)m_Accounts[0].numericUpDown_Port.Value; } set { m_Accounts[0].numericUpDown_Port.Value = value; } }
        public int NumericUpDownPort2Value { get { return (int)m_Accounts[1].numericUpDown_Port.Value; } set { m_Accounts[1].numericUpDown_Port.Value = value; } }
        public int NumericUpDownPort3Value { get { return (int)m_Accounts[2].numericUpDown_Port.Value; } set { m_Accounts[2].numericUpDown_Port.Value = value; } }
        public string TextBoxUser1Text { get { return m_Accounts[0].textBox_User.Text; } set { m_Accounts[0].textBox_User.Text = value; } }
        public string TextBoxUser2Text { get { return m_Accounts[1].textBox_User.Text; } set { m_Accounts[1].textBox_User.Text = value; } }
        public string TextBoxUser3Text { get { return m_Accounts[2].textBox_User.Text; } set { m_Accounts[2].textBox_User.Text = value; } }
        public string TextBoxPassword1Text { get { return m_Accounts[0].textBox_Password.Text; } set { m_Accounts[0].textBox_Password.Text = value; } }
        public string TextBoxPassword2Text { get { return m_Accounts[1].textBox_Password.Text; } set { m_Accounts[1].textBox_Password.Text = value; } }
        public string TextBoxPassword3Text { get { return m_Accounts[2].textBox_Password.Text; } set { m_Accounts[2].textBox_Password.Text = value; } }
        public string TextBoxSender1Text { get { return m_Accounts[0].textBox_Sender.Text; } set { m_Accounts[0].textBox_Sender.Text = value; } }
        public string TextBoxSender2Text { get { return m_Accounts[1].textBox_Sender.Text; } set { m_Accounts[1].textBox_Sender.Text = value; } }
        public string TextBoxSender3Text { get { return m_Accounts[2].textBox_Sender.Text; } set { m_Accounts[2].textBox_Sender.Text = value; } }
        public string TextBoxReceiver1Text { get { return m_Accounts[0].textBox_Receiver.Text; } set { m_Accounts[0].textBox_Receiver.Text = value; } }
        public string TextBoxReceiver2Text { get { return m_Accounts[1].textBox_Receiver.Text; } set { m_Accounts[1].textBox_Receiver.Text = value; } }
        public string TextBoxReceiver3Text { get { return m_Accounts[2].textBox_Receiver.Text; } set { m_Accounts[2].textBox_Receiver.Text = value; } }
        public string TextBoxSubject1Text { get { return m_Accounts[0].textBox_Subject.Text; } set { m_Accounts[0].textBox_Subject.Text = value; } }
        public string TextBoxSubject2Text { get { return m_Accounts[1].textBox_Subject.Text; } set { m_Accounts[1].textBox_Subject.Text = value; } }
        public string TextBoxSubject3Text { get { return m_Accounts[2].textBox_Subject.Text; } set { m_Accounts[2].textBox_Subject.Text = value; } }
        /// <summary>
        /// Same range and cast as the port properties; the MinDelay fields also allow up to 65535.
        /// </summary>
        public int NumericUpDownMinDelay1Value { get { return (int)m_Accounts[0].numericUpDown_MinDelay.Value; } set { m_Accounts[0].numericUpDown_MinDelay.Value = value; } }
        public int NumericUpDownMinDelay2Value { get { return (int)m_Accounts[1].numericUpDown_MinDelay.Value; } set { m_Accounts[1].numericUpDown_MinDelay.Value = value; } }
        public int NumericUpDownMinDelay3Value { get { return (int)m_Accounts[2].numericUpDown_MinDelay.Value; } set { m_Accounts[2].numericUpDown_MinDelay.Value = value; } }
    }
}
