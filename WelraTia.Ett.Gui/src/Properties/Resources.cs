/*
 * Supplies the bitmaps used by menus, trees and dialogs. Every property calls Blank, which returns
 * a new 16x16 bitmap with nothing drawn on it, so all images look alike and differ only by
 * property name.
 */
using System.Drawing;

namespace WelraTia.Ett.Gui.Properties
{
    /// <summary>
    /// Bilder der Menüs, Bäume und Dialoge. Die Originalbilder fehlen: jedes ist ein leerer Platzhalter
    /// (16x16, transparent).
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Every call creates a new Bitmap. The caller owns it and is responsible for disposing of
        /// it.
        /// </summary>
        private static Bitmap Blank()
        {
            // A new Bitmap of this size defaults to 32 bits per pixel with alpha, and no pixels
            // are set.
            return new Bitmap(16, 16);
        }

        /// <summary>
        /// Each property access creates a separate object, so two reads of the same property never
        /// return the same instance. Code that compares images by reference will find them unequal.
        /// </summary>
        internal static Bitmap ChannelBlue { get { return Blank(); } }
        internal static Bitmap ChannelBlueOverlay { get { return Blank(); } }
        internal static Bitmap ChannelDirect { get { return Blank(); } }
        internal static Bitmap ChannelDirectOverlay { get { return Blank(); } }
        internal static Bitmap ChannelGreen { get { return Blank(); } }
        internal static Bitmap ChannelGreenOverlay { get { return Blank(); } }
        internal static Bitmap ChannelRed { get { return Blank(); } }
        internal static Bitmap ChannelRedOverlay { get { return Blank(); } }
        internal static Bitmap ChannelWhite { get { return Blank(); } }
        internal static Bitmap ChannelWhiteOverlay { get { return Blank(); } }
        /// <summary>
        /// From here on the same pattern repeats: each property returns its own new bitmap through
        /// Blank, and a caller that keeps one, for example in an ImageList, holds that copy alone.
        /// </summary>
        internal static Bitmap Close16x16 { get { return Blank(); } }
        internal static Bitmap Collapse { get { return Blank(); } }
        internal static Bitmap DMXKanal1Overlay { get { return Blank(); } }
        internal static Bitmap DMXKanal4Overlay { get { return Blank(); } }
        internal static Bitmap DMXKanal8Overlay { get { return Blank(); } }
        internal static Bitmap Delete { get { return Blank(); } }
        internal static Bitmap DmxGroup { get { return Blank(); } }
        internal static Bitmap DmxGroupOverlay { get { return Blank(); } }
        internal static Bitmap DmxKanal { get { return Blank(); } }
        internal static Bitmap DmxKanal1Bit { get { return Blank(); } }
        internal static Bitmap DmxKanal4Bit { get { return Blank(); } }
        internal static Bitmap DmxKanal8Bit { get { return Blank(); } }
        internal static Bitmap DmxMaster { get { return Blank(); } }
        internal static Bitmap DmxRoot { get { return Blank(); } }
        /// <summary>
        /// Every image has the same 16x16 size, so it fits list and tree image slots of that size
        /// without scaling.
        /// </summary>
        internal static Bitmap DruckenSimpleGrey16x16 { get { return Blank(); } }
        internal static Bitmap ETS3 { get { return Blank(); } }
        internal static Bitmap ETS4 { get { return Blank(); } }
        internal static Bitmap EtsSync16x16 { get { return Blank(); } }
        internal static Bitmap Exit { get { return Blank(); } }
        internal static Bitmap Expand { get { return Blank(); } }
        internal static Bitmap ExpandAll { get { return Blank(); } }
        internal static Bitmap Export16x16 { get { return Blank(); } }
        internal static Bitmap FirmwareDl16x16 { get { return Blank(); } }
        internal static Bitmap GAFree { get { return Blank(); } }
        internal static Bitmap GAMain { get { return Blank(); } }
        internal static Bitmap GAMid { get { return Blank(); } }
        internal static Bitmap GARoot { get { return Blank(); } }
        internal static Bitmap GARootFree { get { return Blank(); } }
        internal static Bitmap GASub { get { return Blank(); } }
        internal static Bitmap GASubBnd { get { return Blank(); } }
        internal static Bitmap GASubBndTx { get { return Blank(); } }
        /// <summary>
        /// Since no pixel is set, the overlays and base images are equal in content, and stacking
        /// them changes nothing on screen.
        /// </summary>
        internal static Bitmap Gateway2 { get { return Blank(); } }
        internal static Bitmap Globus { get { return Blank(); } }
        internal static Bitmap Grenzwert16x16 { get { return Blank(); } }
        internal static Bitmap Hilfe { get { return Blank(); } }
        internal static Bitmap Import16x16 { get { return Blank(); } }
        internal static Bitmap KNXObjectEts { get { return Blank(); } }
        internal static Bitmap Language { get { return Blank(); } }
        internal static Bitmap LogDebug { get { return Blank(); } }
        internal static Bitmap LogError { get { return Blank(); } }
        internal static Bitmap LogInfo { get { return Blank(); } }
        internal static Bitmap LogOff { get { return Blank(); } }
        internal static Bitmap LogShow { get { return Blank(); } }
        internal static Bitmap New16x16 { get { return Blank(); } }
        internal static Bitmap Open1 { get { return Blank(); } }
        internal static Bitmap Open16x16 { get { return Blank(); } }
        internal static Bitmap ProjectDl16x16 { get { return Blank(); } }
        /// <summary>
        /// These setup images follow the same rule: each read allocates a new bitmap.
        /// </summary>
        internal static Bitmap RootUeber { get { return Blank(); } }
        internal static Bitmap Save16x16 { get { return Blank(); } }
        internal static Bitmap SaveAs16x16 { get { return Blank(); } }
        internal static Bitmap SetupDMX { get { return Blank(); } }
        internal static Bitmap SetupEMail { get { return Blank(); } }
        internal static Bitmap SetupEMail16x16 { get { return Blank(); } }
        internal static Bitmap SetupEthernet16x16 { get { return Blank(); } }
        internal static Bitmap SetupGeneral16x16 { get { return Blank(); } }
        internal static Bitmap SetupIP { get { return Blank(); } }
        internal static Bitmap SetupKNX { get { return Blank(); } }
    }
}
