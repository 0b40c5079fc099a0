/*
 * Declares project generator settings: DMX channel count, group type and two association flags.
 */
namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IProjectGenerator
    {
        int DmxChannelCount { get; set; }

        bool AssocAddre { get; set; }

        int GruppenTyp { get; set; }

        /// <summary>
        /// Masterkanäle knx-Adresse zuweisen
        /// </summary>
        bool MasterAssoc { get; set; }
    }
}
