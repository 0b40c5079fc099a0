/*
 * Declares a settings view for sending channel quantity, delay and ramp time base, with bounds for
 * the first two, a close call, a notification call and a text translator.
 */
using ZALNOVIO.ALBEZO.Core;
using ZALNOVIO.ALBEZO.Language;

namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IDmxSettings
    {
        /// <summary>
        /// Min and max bounds are write-only: a caller can limit the inputs but cannot read the
        /// limits back.
        /// </summary>
        int SendingChannelQuantMin { set; }

        int SendingChannelQuantMax { set; }

        int DelayMin { set; }

        int DelayMax { set; }

        int RampTimeBaseIndex { get; set; }

        ushort Delay { get; set; }

        ushort SendingChannelQuant { get; set; }

        void CloseWindow();

        void ShowNotification(string p);

        /// <summary>
        /// The options array can only be written, and the choice comes back as RampTimeBaseIndex.
        /// </summary>
        string[] RampTimeBaseInit { set; }

        ETTTranslatedTextCollection TranslateCollection(ETTTranslatedTextCollection m_Texte);
    }
}
