namespace ZALNOVIO.ALBEZO.XPort
{
    /// <summary>
    /// Key-Length fuer AES
    /// </summary>
    public enum KeyLengthAES
    {
        /// <summary>
        /// Keine Verschluesselung
        /// </summary>
        Bits0 = 0x00,
        /// <summary>
        /// 16 Bytes
        /// </summary>
        Bits16 = 0x02,
        /// <summary>
        /// 24 Bytes
        /// </summary>
        Bits24 = 0x03,
        /// <summary>
        /// 32 Bytes
        /// </summary>
        Bits32 = 0x04,
        /// <summary>
        /// 128 Bit
        /// </summary>
        Bits128 = 0x10,
        /// <summary>
        /// 192 Bit
        /// </summary>
        Bits192 = 0x18,
        /// <summary>
        /// 256 Bit
        /// </summary>
        Bits256 = 0x20,
    }
}
