/*
 * Numbers the ten configuration records; read/write events carry one of these values to say which
 * record was sent or received.
 */
namespace ZALNOVIO.ALBEZO.XPort
{
    /// <summary>
    /// Nummer des XPort Konfigurations-Datensatzes
    /// </summary>
    internal enum XPortRecord
    {
        Record00 = 0,
        Record01 = 1,
        Record02 = 2,
        Record03 = 3,
        Record04 = 4,
        Record05 = 5,
        Record06 = 6,
        Record07 = 7,
        Record08 = 8,
        Record09 = 9,
    }
}
