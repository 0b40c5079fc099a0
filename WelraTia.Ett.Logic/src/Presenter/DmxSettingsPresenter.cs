/*
 * Presents the DMX settings dialog behind IDmxSettings. Construction first builds a translation
 * collection for the RampTimeBase names, then fills the view with the allowed ranges and the
 * project's current delay, channel count and time base. Confirm checks the entered delay and
 * channel count against the constants, writes all three values through DataConnector and closes
 * the view.
 */
using System;
using ZALNOVIO.ALBEZO.Language;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.General;
using WelraTia.Ett.Logic.GuiInterfaces;

namespace WelraTia.Ett.Logic.Presenter
{
    public class DmxSettingsPresenter
    {
        private IDmxSettings m_View;
        private DataConnector m_DataConnector;

        /// <summary>
        /// Both bounds are inclusive, so 0 through 512 channels are accepted.
        /// </summary>
        private const int SENDING_CHANNEL_QUANT_MIN = 0;
        private const int SENDING_CHANNEL_QUANT_MAX = 512;

        /// <summary>
        /// Both bounds are inclusive, in the same unit as ProjData.DmxDelay.
        /// </summary>
        private const int DELAY_MIN = 1;
        private const int DELAY_MAX = 1000;

        private ETTTranslatedTextCollection m_Texte;

        public DmxSettingsPresenter(IDmxSettings view)
        {

            m_View = view;

            m_DataConnector = DataConnector.GetInstance();

            TranslateCollection();

            InitialData();

        }

        /// <summary>
        /// Maps a list index back to a time base: 0 is MilliSec, 1 is Decisecond, 2 is Sec and 3 is
        /// Min. Any other index falls back to MilliSec.
        /// </summary>
        private RampTimeBase TimeBaseAsEnum(int index)
        {
            RampTimeBase _timeB = RampTimeBase.MilliSec;
            switch (index)
            {
                case 0:
                    _timeB = RampTimeBase.MilliSec;
                    break;
                case 1:
                    _timeB = RampTimeBase.Decisecond;
                    break;
                case 2:
                    _timeB = RampTimeBase.Sec;
                    break;
                case 3:
                    _timeB = RampTimeBase.Min;
                    break;
                default:
                    break;
            }
            return _timeB;
        }

        internal void InitialData()
        {
            // The array is sized from the enum names, then each slot is overwritten with the
            // translated text. Enum.GetNames and Enum.GetValues both list values in ascending
            // order, so slot i always matches value i.
            string[] _arr = Enum.GetNames(typeof(RampTimeBase));

            int _i = 0;
            foreach (object _value in Enum.GetValues(typeof(RampTimeBase)))
            {
                _arr[_i] = m_Texte.Value(_value.ToString());
                _i++;
            }

            m_View.SendingChannelQuantMin = SENDING_CHANNEL_QUANT_MIN;
            m_View.SendingChannelQuantMax = SENDING_CHANNEL_QUANT_MAX;

            m_View.DelayMin = DELAY_MIN;
            m_View.DelayMax = DELAY_MAX;

            m_View.Delay = m_DataConnector.GetDataRoot().ProjData.DmxDelay;
            m_View.SendingChannelQuant = m_DataConnector.GetDataRoot().ProjData.SendingChannelQuantitiy; 
            m_View.RampTimeBaseInit = _arr;
            // The cast assumes the enum's underlying values equal their list positions, which is
            // the same mapping TimeBaseAsEnum reverses.
            m_View.RampTimeBaseIndex = (int)m_DataConnector.GetDataRoot().ProjData.RmpTBase;
        }

        public void Confirm()
        {
            // A delay outside 1 to 1000 returns without any message. Only an out-of-range channel
            // count reaches the notification below.
            if (m_View.Delay >= DELAY_MIN && m_View.Delay <= DELAY_MAX)
            {
                if (m_View.SendingChannelQuant >= SENDING_CHANNEL_QUANT_MIN && m_View.SendingChannelQuant <= SENDING_CHANNEL_QUANT_MAX)
                {
                    RampTimeBase _timeBase = TimeBaseAsEnum(m_View.RampTimeBaseIndex);

                    // All three values are stored before the window closes, so a closed dialog
                    // means the project data already holds the new settings.
                    m_DataConnector.SetSendingChannelQuantitiy(m_View.SendingChannelQuant);
                    m_DataConnector.SetDmxDelay(m_View.Delay);
                    m_DataConnector.SetRampTimeBaseIndex(_timeBase);
                    m_View.CloseWindow();
                }
                else
                {
                    m_View.ShowNotification("Wrong Input.");
                }

            }
        }


        /// <summary>
        /// Seeds the collection with every RampTimeBase name as a key; MilliSec only supplies the
        /// enum type. The view then returns the translated collection, which InitialData reads
        /// through Value.
        /// </summary>
        private void TranslateCollection()
        {
            m_Texte = new ETTTranslatedTextCollection();
            m_Texte = TranslationHelper.TranslateEnum(m_Texte, RampTimeBase.MilliSec);

            m_Texte = m_View.TranslateCollection(m_Texte);
        }
    }
}
