/*
 * Lays out four rows of paired on/off drop-down lists and passes their selections to an
 * EMailSlavePresenter through IEmailSlave as index arrays. The constructor builds the controls,
 * creates the presenter, translates the captions, then hooks incEvent to the save events of the
 * EmailGeneral and EmailSetup singletons. When either one raises its event, incEvent sends a
 * "check" request to the presenter's consistency check and a "save" request to its save, and
 * returns the presenter's result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;

namespace WelraTia.Ett.Gui.SettingsWindows
{
	public partial class EmailSlaveTabs : UserControl, IEmailSlave
	{
        EMailSlavePresenter m_Presenter;

        /// <summary>
        /// Element i of the array belongs to row i+1. The setter reads value[0] through value[3],
        /// so a shorter array throws, and -1 clears a selection.
        /// </summary>
        public int[] SwitchOff 
        {
            get { return new int[4] { comboBoxEMailOff1.SelectedIndex, comboBoxEMailOff2.SelectedIndex, comboBoxEMailOff3.SelectedIndex, comboBoxEMailOff4.SelectedIndex }; } 
            set { comboBoxEMailOff1.SelectedIndex = value[0]; comboBoxEMailOff2.SelectedIndex = value[1]; comboBoxEMailOff3.SelectedIndex = value[2]; comboBoxEMailOff4.SelectedIndex = value[3]; } 
        }
        public int[] SwitchOn 
        {
            get { return new int[4] { comboBoxEMailOn1.SelectedIndex, comboBoxEMailOn2.SelectedIndex, comboBoxEMailOn3.SelectedIndex, comboBoxEMailOn4.SelectedIndex }; }
            set { comboBoxEMailOn1.SelectedIndex = value[0]; comboBoxEMailOn2.SelectedIndex = value[1]; comboBoxEMailOn3.SelectedIndex = value[2]; comboBoxEMailOn4.SelectedIndex = value[3]; }
        }

        /// <summary>
        /// AddRange appends, so each assignment adds the list to all eight boxes again instead of
        /// replacing it. The indices in SwitchOn and SwitchOff are positions in this list.
        /// </summary>
        public string[] ComboboxEMail
        {
            set
            {
                comboBoxEMailOn1.Items.AddRange(value);
                comboBoxEMailOn2.Items.AddRange(value);
                comboBoxEMailOn3.Items.AddRange(value);
                comboBoxEMailOn4.Items.AddRange(value);
                comboBoxEMailOff1.Items.AddRange(value);
                comboBoxEMailOff2.Items.AddRange(value);
                comboBoxEMailOff3.Items.AddRange(value);
                comboBoxEMailOff4.Items.AddRange(value);
            }
        }

        EmailGeneral m_SaveEvent;
        EmailSetup m_SaveEventSetup;

        public EmailSlaveTabs()
        {
            // Translate walks the control's child controls, so InitializeComponent must run first.
            InitializeComponent();
            m_Presenter = new EMailSlavePresenter(this);
            Translate();

            m_SaveEvent = EmailGeneral.GetInstance;
            m_SaveEvent.SaveEvent += new EmailGeneral.SaveEventHandler(incEvent);
            m_SaveEventSetup = EmailSetup.GetInstance;
            m_SaveEventSetup.SaveEvent += new EmailSetup.SaveEventHandler(incEvent);
            }

        /// <summary>
        /// Any text other than "check" or "save" returns false.
        /// </summary>
        private bool incEvent(object sender, SaveMailEventArgs e)
        {
            if (e.Text == "check")
            {
                return m_Presenter.CheckConsistancy();
            }
            else if (e.Text == "save")
            {
                return m_Presenter.Save();
            }
            else return false;
        }

        private void Translate()
        {
            ZALNOVIO.ALBEZO.Language.ETTTranslator translator = ZALNOVIO.ALBEZO.Language.ETTTranslator.Instance;
            String nameSpace = ZALNOVIO.ALBEZO.Language.ETTTranslator.NameSpace(System.Reflection.MethodBase.GetCurrentMethod ());

            translator.TranslateUserControl(nameSpace, this);
        }
	}
}
