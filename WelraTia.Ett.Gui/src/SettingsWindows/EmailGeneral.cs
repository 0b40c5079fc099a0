/*
 * Backs a settings panel of three drop-down lists that share one set of choices, and hands their
 * selected indices to an EmailGeneralPresenter through IEmailGeneral. Other pages join the OK flow
 * by subscribing to SaveEvent. OK asks every subscriber to check. Only if all of them agree does
 * it save through the presenter and each subscriber, and it closes the hosting form only when
 * every save returns true.
 */
using ZALNOVIO.ALBEZO.Language;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;
using System;
using System.Windows.Forms;

namespace WelraTia.Ett.Gui.SettingsWindows
{
    public partial class EmailGeneral : UserControl, IEmailGeneral
    {
        /// <summary>
        /// Handlers receive "check" or "save" in the event args and return false to stop the OK
        /// flow.
        /// </summary>
        public delegate bool SaveEventHandler(object sender, SaveMailEventArgs e);
        private static EmailGeneral m_Instance;
        private EmailGeneralPresenter m_Presenter;

        #region Properties
        /// <summary>
        /// Holds the most recently constructed panel and is null until one has been built.
        /// </summary>
        public static EmailGeneral GetInstance { get { return m_Instance; } }

        public int ComboBoxVoltageLossSelectedIndex
        {
            get { return this.comboBoxVoltageLoss.SelectedIndex; }
            set { this.comboBoxVoltageLoss.SelectedIndex = value; }
        }
        public int ComboBoxRestartSelectedIndex
        {
            get { return this.comboBoxRestart.SelectedIndex; }
            set { this.comboBoxRestart.SelectedIndex = value; }
        }
        public int ComboBoxComunicationFailureSelectedIndex
        {
            get { return this.comboBoxComunicationFailure.SelectedIndex; }
            set { this.comboBoxComunicationFailure.SelectedIndex = value; }
        }
        /// <summary>
        /// Appends the same choices to all three lists and selects the first entry, so an empty
        /// array makes the SelectedIndex assignment throw, and setting this property again adds the
        /// choices a second time.
        /// </summary>
        public string[] ComboBoxValues { set { this.comboBoxVoltageLoss.Items.AddRange(value); this.comboBoxRestart.Items.AddRange(value); this.comboBoxComunicationFailure.Items.AddRange(value); this.comboBoxVoltageLoss.SelectedIndex = 0; this.comboBoxRestart.SelectedIndex = 0; this.comboBoxComunicationFailure.SelectedIndex = 0; } }

        #endregion

        #region Actions
        public event SaveEventHandler SaveEvent;
        #endregion

        /// <summary>
        /// The controls must exist before Translate walks them, and the presenter is created after
        /// both steps so it receives a fully built view.
        /// </summary>
        public EmailGeneral()
        {
            this.InitializeComponent();
            this.Translate();
            this.m_Presenter = new EmailGeneralPresenter(this);
            m_Instance = this;
        }

        public void SaveStuff()
        {
            this.m_Presenter.Save();
        }

        /// <summary>
        /// Answers the save protocol for this panel: "check" always passes, "save" returns the
        /// presenter's result, and any other text fails.
        /// </summary>
        private bool incEvent(object sender, SaveMailEventArgs e)
        {
            if (e.Text == "check")
            {
                return true;
            }
            if (e.Text == "save")
            {
                return this.m_Presenter.Save();
            }
            return false;
        }
        #region [Translate]
        private void Translate()
        {
            ETTTranslator.Instance.TranslateUserControl(ETTTranslator.NameSpace(System.Reflection.MethodBase.GetCurrentMethod()), this);
        }
        #endregion

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            ((Form)this.TopLevelControl).Close();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            bool checkDone = true;
            this.SaveEvent(this, new SaveMailEventArgs("check"));

            //Gefundene Fehler sammeln
            foreach (SaveEventHandler handler in this.SaveEvent.GetInvocationList())
            {
                // The handler is called before the && so every subscriber is checked, even after
                // one has already failed.
                checkDone = handler(this, new SaveMailEventArgs("check")) && checkDone;
            }

            if (checkDone == true)
            {
                // This panel saves first, then every page is told to save, and the window closes only
                // if every save succeeded; a failed check leaves it open and unsaved.
                bool saveDone = this.m_Presenter.Save();
                foreach (SaveEventHandler handler in this.SaveEvent.GetInvocationList())
                {
                    saveDone = handler(this, new SaveMailEventArgs("save")) && saveDone;
                }
                if (saveDone == true)
                {
                    ((Form)this.TopLevelControl).Close();
                }
            }
        }
    }
}
