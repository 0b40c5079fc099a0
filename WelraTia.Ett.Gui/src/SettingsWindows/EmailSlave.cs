/*
 * A settings user control that subscribes to the save events of the shared EmailGeneral and
 * EmailSetup instances and answers both with one handler: a "check" request returns the
 * presenter's consistency result and a "save" request returns its save result.
 */
using System;
using System.Windows.Forms;
using WelraTia.Ett.Logic.Presenter;

namespace WelraTia.Ett.Gui.SettingsWindows
{
    public partial class EmailSlave : UserControl
    {
        private EmailGeneral m_SaveEvent;
        private EmailSetup m_SaveEventSetup;
        private EMailSlavePresenter m_Presenter = null;
        internal  Label LimitFunction { get; set; }
        public int Index { get; set; }

        public EmailSlave()
        {
            InitializeComponent();
            m_SaveEvent = EmailGeneral.GetInstance;
            m_SaveEvent.SaveEvent += incEvent;
            m_SaveEventSetup = EmailSetup.GetInstance;
            m_SaveEventSetup.SaveEvent += incEvent;
        }

        private void groupBoxKnxEvents_Enter(object sender, EventArgs e)
        {
        }

        private bool incEvent( object sender, SaveMailEventArgs e)
        {
            // The comparison is exact and case-sensitive; any other text, such as "Save", falls
            // through and returns false.
            if (e.Text == "check")
            {
                return m_Presenter.CheckConsistancy();
            }
            else if ( e.Text == "save" )
            {
                return m_Presenter.Save();
            }
            return false;
        }
    }
}
