/*
 * Loads and stores, for four slave slots, which configured e-mail setting is used on switch-off
 * and which on switch-on. The constructor reads the shared data root through the DataConnector
 * singleton and fills the view at once. Save later writes the view's choices back into the same
 * EMailSlaveParams objects and notifies the connector. Both directions use one index scheme: 0
 * means no mail, and n means EMailSettingArray[n - 1].
 */
using System;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Data.General;
using WelraTia.Ett.Data;

namespace WelraTia.Ett.Logic.Presenter
{
    public class EMailSlavePresenter
    {
        private IEmailSlave m_View;
        private DataConnector m_DCon;

        public EMailSlavePresenter(IEmailSlave view)
        {
            m_View = view;
            m_DCon = DataConnector.GetInstance();

            this.Init();
        }

        public bool CheckConsistancy()
        {
            return true;
        }

        private void Init()
        {
            m_View.ComboboxEMail = this.TranslateArray(Enum.GetNames(typeof(EmailTypes)));

            EMailData data = m_DCon.GetDataRoot().EMailDatas;
            EMailSettings[] mails = data.EMailSettingArray;
            EMailSlaveParams[] slaveParams = data.EMailSlaveParamsArray;

            // Each slot starts at 0 (no mail). A match below overwrites it with its position in
            // mails plus one, so a reference equal to mails[1] is shown as 2. If nothing matches,
            // the slot keeps 0.
            int[] switchOff = new int[4];
            int[] switchOn = new int[4];
            for (int i = 0; i < slaveParams.Length; i++)
            {
                if (slaveParams[i].SwitchOff != null)
                {
                    for (int j = 0; j < mails.Length; j++)
                    {
                        if (slaveParams[i].SwitchOff == mails[j])
                        {
                            switchOff[i] = j + 1;
                        }
                    }
                }
                if (slaveParams[i].SwitchOn != null)
                {
                    for (int j = 0; j < mails.Length; j++)
                    {
                        if (slaveParams[i].SwitchOn == mails[j])
                        {
                            switchOn[i] = j + 1;
                        }
                    }
                }
            }

            m_View.SwitchOff = switchOff;
            m_View.SwitchOn = switchOn;
        }

        public bool Save()
        {
            EMailSlaveParams[] slaveParams = m_DCon.GetDataRoot().EMailDatas.EMailSlaveParamsArray;
            EMailSettings[] mails = m_DCon.GetDataRoot().EMailDatas.EMailSettingArray;

            // Reverses Init's mapping: a view value of 2 stores mails[1], and 0 clears the
            // reference to null. The loop expects both view arrays and slaveParams to hold at
            // least four entries.
            for (int i = 0; i < 4; i++)
			{
                if (m_View.SwitchOff[i] == 0)
                {
                    slaveParams[i].SwitchOff = null;
                }
                else
                {
                    slaveParams[i].SwitchOff = mails[m_View.SwitchOff[i] - 1];
                }
                if (m_View.SwitchOn[i] == 0)
                {
                    slaveParams[i].SwitchOn = null;
                }
                else
                {
                    slaveParams[i].SwitchOn = mails[m_View.SwitchOn[i] - 1];
                }
			}

            // Tells the connector that the e-mail data changed, after all four slots are written.
            m_DCon.EmailDataSaved();
            return true;
        }

        /// <summary>
        /// Replaces each enum name with its translation in place and returns the same array for the
        /// combo box.
        /// </summary>
        private string[] TranslateArray(string[] inArray)
        {
            for (int i = 0; i < inArray.Length; i++)
            {
                inArray[i] = NotifyHelper.Translate(inArray[i]);
            }

            return inArray;
        }
    }
}
