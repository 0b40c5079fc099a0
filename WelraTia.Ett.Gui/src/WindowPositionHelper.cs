namespace WelraTia.Ett.Gui
{
    using System.Drawing;

    /// <summary>
    /// Hilfsklasse für die Position von zu zeigenden Fenstern in Abhängigkeit von der aktuellen Position eines "Parentfensters"
    /// </summary>
    internal class WindowPositionHelper
    {
        /// <summary>
        /// Liefert den Offset für die Platzierung mehrerer Fenster
        /// </summary>
        /// <param name="ownedFormsLength">Anzahl der Subfenster</param>
        /// <returns>Berechneter Offset</returns>
        private static int Offset(int ownedFormsLength)
        {
            // wenn es das erste Subfenster wird, soll es mittig zum Hauptfenster platziert werden
            // sind es weitere Subfenster, sollen sie von der Mitte nach rechts unterhalb des Hauptfensters angedockt werden
            int buttonHeight = 38;
            // Example: with 2 owned windows the offset is 2 * 38 = 76 pixels, added to both X and
            // Y. The first window (0 owned) gets 0 and is centred.
            int offset = ownedFormsLength * buttonHeight;
            return offset;
        }

        /// <summary>
        /// Berechnung der Koordinaten des neuen Fensters zum Hauptfenster
        /// </summary>
        /// <param name="ownerLeft">linke Position des Hauptfensters</param>
        /// <param name="ownerWidth">Breite des Hauptfensters</param>
        /// <param name="width">Breite des neuen Fensters</param>
        /// <param name="ownerTop">Position Top des Hauptfensters</param>
        /// <param name="ownerHeight">Höhe des Hauptfensters</param>
        /// <param name="height">Höhe des neuen Fensters</param>
        /// <param name="ownedFormsLength">Anzahl der (Sub-)Fenster im Fensterarray</param>
        /// <returns>Point für Koordinaten des neuen Fensters</returns>
        public static Point CalculatePos(int ownerLeft, int ownerWidth, int width, int ownerTop, int ownerHeight, int height, int ownedFormsLength)
        {
            int offset = Offset(ownedFormsLength);
            // Integer division rounds down. Example: owner at left 100 and width 800, new width
            // 300, 1 owned window: 100 + 400 - 150 + 38 = 388. The result is not clamped to the
            // screen.
            return new Point(ownerLeft + (ownerWidth / 2) - (width / 2) + offset, ownerTop + (ownerHeight / 2) - (height / 2) + offset);
        }
    }
}
