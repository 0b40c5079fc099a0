/*
 * Shows and stores the server settings of three e-mail accounts: port, minimum delay, host, user,
 * password, sender, receiver and subject. The constructor sets the view's master flag from the DMX
 * gateway mode. It then copies entries 0 to 2 of EMailSettingArray into the view's numbered
 * fields. Save copies the same fields back into those objects in the data root and returns true.
 */
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.General;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Common;

namespace WelraTia.Ett.Logic.Presenter
{
    public class EmailSetupPresenter
    {
        private IEmailSetup m_View;
        private IMainLogic m_Logic;
        private DataConnector m_DCon;

        public EmailSetupPresenter(IEmailSetup view)
        {
            m_View = view;
            m_Logic = MainLogic.GetInstance;
            m_DCon = DataConnector.GetInstance();

            // The master flag is true only when the main logic reports DmxGatewayMode.Master;
            // every other mode gives false.
            if (DmxGatewayMode.Master == m_Logic.DmxGwMode)
            {
                view.IsMaster = true;
            }
            else
            {
                view.IsMaster = false;
            }

            this.InitSetupData();
        }

        private void InitSetupData()
        {
            // View slots 1 to 3 map to indices 0 to 2. The settings array therefore needs at least
            // three entries, or this throws an IndexOutOfRangeException.
            EMailSettings[] data = m_DCon.GetDataRoot().EMailDatas.EMailSettingArray;

            m_View.NumericUpDownPort1Value = data[0].Port;
            m_View.NumericUpDownPort2Value = data[1].Port;
            m_View.NumericUpDownPort3Value = data[2].Port;

            m_View.NumericUpDownMinDelay1Value = data[0].MinDelay;
            m_View.NumericUpDownMinDelay2Value = data[1].MinDelay;
            m_View.NumericUpDownMinDelay3Value = data[2].MinDelay;

            m_View.TextBoxHost1Text = data[0].Host;
            m_View.TextBoxHost2Text = data[1].Host;
            m_View.TextBoxHost3Text = data[2].Host;

            m_View.TextBoxUser1Text = data[0].User;
            m_View.TextBoxUser2Text = data[1].User;
            m_View.TextBoxUser3Text = data[2].User;

            // Passwords are handed to the view exactly as stored in the data object; this
            // presenter does no conversion.
            m_View.TextBoxPassword1Text = data[0].Password;
            m_View.TextBoxPassword2Text = data[1].Password;
            m_View.TextBoxPassword3Text = data[2].Password;

            m_View.TextBoxSender1Text = data[0].Sender;
            m_View.TextBoxSender2Text = data[1].Sender;
            m_View.TextBoxSender3Text = data[2].Sender;

            m_View.TextBoxReceiver1Text = data[0].Receiver;
            m_View.TextBoxReceiver2Text = data[1].Receiver;
            m_View.TextBoxReceiver3Text = data[2].Receiver;

            m_View.TextBoxSubject1Text = data[0].Subject;
            m_View.TextBoxSubject2Text = data[1].Subject;
            m_View.TextBoxSubject3Text = data[2].Subject;
        }

        public bool Save()
        {
            // The view's values overwrite the existing settings objects in place. Slave and master
            // events that were assigned these same objects therefore see the new values.
            EMailSettings[] data = m_DCon.GetDataRoot().EMailDatas.EMailSettingArray;

            data[0].Port = m_View.NumericUpDownPort1Value;
            data[1].Port = m_View.NumericUpDownPort2Value;
            data[2].Port = m_View.NumericUpDownPort3Value;

            data[0].MinDelay = m_View.NumericUpDownMinDelay1Value;
            data[1].MinDelay = m_View.NumericUpDownMinDelay2Value;
            data[2].MinDelay = m_View.NumericUpDownMinDelay3Value;

            data[0].Host = m_View.TextBoxHost1Text;
            data[1].Host = m_View.TextBoxHost2Text;
            data[2].Host = m_View.TextBoxHost3Text;

            data[0].User = m_View.TextBoxUser1Text;
            data[1].User = m_View.TextBoxUser2Text;
            data[2].User = m_View.TextBoxUser3Text;

            data[0].Password = m_View.TextBoxPassword1Text;
            data[1].Password = m_View.TextBoxPassword2Text;
            data[2].Password = m_View.TextBoxPassword3Text;

            data[0].Sender = m_View.TextBoxSender1Text;
            data[1].Sender = m_View.TextBoxSender2Text;
            data[2].Sender = m_View.TextBoxSender3Text;

            data[0].Receiver = m_View.TextBoxReceiver1Text;
            data[1].Receiver = m_View.TextBoxReceiver2Text;
            data[2].Receiver = m_View.TextBoxReceiver3Text;

            data[0].Subject = m_View.TextBoxSubject1Text;
            data[1].Subject = m_View.TextBoxSubject2Text;
            data[2].Subject = m_View.TextBoxSubject3Text;

            // Nothing is validated and no DataConnector notification is made here; the method
            // always reports success.
            return true;
        }
    }
}
