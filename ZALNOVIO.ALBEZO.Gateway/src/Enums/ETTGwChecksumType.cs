/*
 * Names two checksum variants, each with an explicit byte value.
 */
namespace ZALNOVIO.ALBEZO.Gateway.Enums
    {
    public enum ETTGwChecksumType
        {
        ZALNOVIO = 0xFF,
        Crestron = 0xA4
        }
    }
