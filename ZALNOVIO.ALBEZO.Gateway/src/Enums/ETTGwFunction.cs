/*
 * Lists the function codes that are written as byte 0 of a gateway frame. A response code is its
 * query code with bit 0x80 set: VersionQuery 0x01 answers as 0x81, and KNXGetValues 0x51 answers
 * as 0xD1. Every value fits in a single byte.
 */
namespace ZALNOVIO.ALBEZO.Gateway.Enums
    {
    public enum ETTGwFunction
        {
        VersionQuery = 0x01,
        VersionResponse = 0x81,
        DataReadQuery = 0x03,
        DataReadResponse = 0x83,
        DownloadStart = 0x05,
        DownloadData = 0x06,
        DownloadEnd = 0x07,
        DownloadEndResponse = 0x87,
        GatewayRestart = 0x08,
        ConfigQuery = 0x09,
        ConfigResponse = 0x89,
        FlashPageSizeQuery = 0x30,
        FlashPageSizeResponse = 0xB0,
        FlashErasedValueQuery = 0x31,
        FlashErasedValueResponse = 0xB1,
        FlashPageErase = 0x32,
        FlashPageWrite = 0x34,
        DownloadFwStart = 0x35,
        DownloadFwData = 0x36,
        DownloadFwEnd = 0x37,
        DownloadFwEndResponse = 0xB7,
        KNXSetValues = 0x50,
        KNXGetValues = 0x51,
        KNXGetValuesResponse = 0xD1,
        DMXSetValues = 0x52,
        DMXGetValues = 0x53,
        DMXGetValuesResponse = 0xD3,
        DMXSetOptions = 0x5E,
        DMXGetOptions = 0x5F,
        DMXGetOptionsResponse = 0xDF,
        /// <summary>
        /// These two codes have no matching query and sit at the top of the byte range.
        /// </summary>
        ErrorMsg = 0xFE,
        Acknowledge = 0xFF,
        }
    }
