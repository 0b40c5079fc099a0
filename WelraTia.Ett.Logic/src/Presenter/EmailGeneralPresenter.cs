/*
 * Lets the user pick, for each of three events (bus voltage loss, restart, communication failure),
 * one of the stored e-mail settings or none. The constructor reads the settings array and the
 * three current choices from the data root, fills the combo box with translated EmailTypes names
 * and preselects each current choice. Combo index 0 means no mail and index i means settings entry
 * i - 1. Save writes the chosen entries straight back into the data root.
 */
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.General;
using WelraTia.Ett.Logic.GuiInterfaces;

namespace WelraTia.Ett.Logic.Presenter
{
    public class EmailGeneralPresenter
    {
        private IEmailGeneral m_View;

        private DataConnector m_DCon;

        /// <summary>
        /// Snapshot of the three event settings at construction, used only to preselect the combos.
        /// </summary>
        private EMailSettings m_MailVoltage, m_MailRestart, m_MailComunication;

        private EMailSettings[] m_SettingsArray;

        public EmailGeneralPresenter(IEmailGeneral view)
        {
            m_View = view;
            m_DCon = DataConnector.GetInstance();
            m_SettingsArray = m_DCon.GetDataRoot().EMailDatas.EMailSettingArray;
            m_MailVoltage = m_DCon.GetDataRoot().EMailDatas.BusVoltageLossEvent;
            m_MailRestart = m_DCon.GetDataRoot().EMailDatas.RestartEvent;
            m_MailComunication = m_DCon.GetDataRoot().EMailDatas.ComunicationFailureEvent;
            m_View.ComboBoxValues = TranslateArray(System.Enum.GetNames(typeof(EmailTypes)));

            Init();
        }

        public bool Save()
        {
            //Voltage loss event

            if (m_View.ComboBoxVoltageLossSelectedIndex > 0)
            {
                // A negative index, such as no selection, matches neither branch and leaves the
                // stored setting unchanged.
                m_DCon.GetDataRoot().EMailDatas.BusVoltageLossEvent =
                    m_SettingsArray[m_View.ComboBoxVoltageLossSelectedIndex - 1];
            }
            else if (m_View.ComboBoxVoltageLossSelectedIndex == 0)
            {
                // Index 0 clears the event so no mail is configured for it.
                m_DCon.GetDataRoot().EMailDatas.BusVoltageLossEvent = null;
            }

            ////Restart event

            if (m_View.ComboBoxRestartSelectedIndex > 0)
            {
                m_DCon.GetDataRoot().EMailDatas.RestartEvent =
                    m_SettingsArray[m_View.ComboBoxRestartSelectedIndex - 1];
            }
            else if (m_View.ComboBoxRestartSelectedIndex == 0)
            {
                m_DCon.GetDataRoot().EMailDatas.RestartEvent = null;
            }

            ////Comunication event

            if (m_View.ComboBoxComunicationFailureSelectedIndex > 0)
            {
                m_DCon.GetDataRoot().EMailDatas.ComunicationFailureEvent =
                    m_SettingsArray[m_View.ComboBoxComunicationFailureSelectedIndex - 1];
            }
            else if (m_View.ComboBoxComunicationFailureSelectedIndex == 0)
            {
                m_DCon.GetDataRoot().EMailDatas.ComunicationFailureEvent = null;
            }

            return true;
        }

        private void Init()
        {
            if (m_MailVoltage != null)
            {
                // A setting not found in the array returns -1 and leaves the combo at its current
                // selection.
                int s = SelectedMail(m_MailVoltage);
                if (s != -1)
                {
                    m_View.ComboBoxVoltageLossSelectedIndex = s;
                }
            }

            if ((m_MailRestart != null))
            {
                int s = SelectedMail(m_MailRestart);
                if (s != -1)
                {
                    m_View.ComboBoxRestartSelectedIndex = s;
                }
            }

            if ((m_MailComunication != null))
            {
                int s = SelectedMail(m_MailComunication);
                if (s != -1)
                {
                    m_View.ComboBoxComunicationFailureSelectedIndex = s;
                }
            }
        }

        private int SelectedMail(EMailSettings settings)
        {
            for (var i = 0; i < m_SettingsArray.Length; i++)
            {
                if (m_SettingsArray[i] == settings)
                {
                    // The entry at array position i maps to combo index i + 1, since index 0 is
                    // reserved for no mail.
                    return i + 1;
                }
            }

            return -1;
        }

        private string[] TranslateArray(string[] inArray)
        {
            for (var i = 0; i < inArray.Length; i++)
            {
                // Overwrites the passed array in place; Enum.GetNames returns a new array each
                // call, so nothing else shares it.
                inArray[i] = NotifyHelper.Translate(inArray[i]);
            }

            return inArray;
        }
    }
}
