using System;
using System.Text;

namespace ZALNOVIO.ALBEZO.XPort
{
    /// <summary>
    /// Enthaelt Configurationsdaten fuer den XPort.
    /// <para>Werte koennen entweder als Boolean, String oder 
    ///       byte[] Array gesetzt bzw. abgefragt werden</para>
    /// </summary>
    public class XPortRecord03 : XPortRecordBase
    {
        private const int RecordSize = 126;
        /// <summary>
        /// Index fuer DHCP Name
        /// </summary>
        public const int offsetDHCPName = 102;
        /// <summary>
        /// Byte Laenge des Radiger Name im offsetDHCPName
        /// </summary>
        public const int constSizeOfDHCPName = 8;
        /// <summary>
        /// DHCPName
        /// </summary>
        public string DHCPName
        {
            // The getter returns all 8 bytes as ASCII, including any zero padding, so the result
            // always has 8 characters.
            get
            {
                Byte[] TempData = new byte[constSizeOfDHCPName];
                for (int i = 0; i < TempData.Length; i++)
                    TempData[i] = Data[offsetDHCPName + i];
                return System.Text.Encoding.ASCII.GetString(TempData);
            }
            set
            {
                // The setter skips the first 8 bytes of the value and stores characters 8..15. For
                // example, "ABCDEFGHIJ" stores "IJ" followed by six zero bytes. Inputs of 8
                // characters or fewer leave the field all zero.
                Byte[] TempData = System.Text.Encoding.ASCII.GetBytes(value);
                for (int i = 0; i < constSizeOfDHCPName; i++)
                {
                    if (i + 8 < TempData.Length)
                        Data[offsetDHCPName + i] = TempData[i + 8];
                    else
                        Data[offsetDHCPName + i] = 0x00;
                }
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public XPortRecord03()
        {
            m_cbData = RecordSize;
            Data = new byte[cbData];
        }
    }
}
