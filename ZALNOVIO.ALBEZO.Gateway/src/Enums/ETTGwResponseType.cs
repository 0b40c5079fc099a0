/*
 * Tells which kind of gateway response an event carries: data, acknowledgement or error.
 */
namespace ZALNOVIO.ALBEZO.Gateway.Enums
    {
    public enum ETTGwResponseType
        {
        Data = 0x00,
        Ack = 0x01,
        Error = 0x02,
        }
    }
