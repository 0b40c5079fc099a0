/*
 * Declares a status view whose properties are all write-only: mode, dirty flag, IP, KNX counts,
 * DMX master connections, info text and master info visibility.
 */
using ZALNOVIO.ALBEZO.Language;

namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IInfoView
    {
        string StatusMode { set; }

        bool Dirty { set; }

        string IPAddr { set; }

        int KNXObjects { set; }

        int KNXConnections { set; }

        int DmxMasterConnections { set; }

        string Info { set; }

        bool MasterInfoVisible { set; }

        void Translate();

        /// <summary>
        /// The overload takes a name and a text collection, besides the parameterless Translate.
        /// </summary>
        void Translate(string _Name, ETTTranslatedTextCollection _Texte);

    }
}
