using System;
using ZALNOVIO.ALBEZO.Core.Helper;
using ZALNOVIO.ALBEZO.Net;

namespace ZALNOVIO.ALBEZO.XPort
{
    /// <summary>
    /// Enthaelt Configurationsdaten fuer den XPort.
    /// <para>Werte koennen entweder als Boolean, String oder 
    ///       byte[] Array gesetzt bzw. abgefragt werden</para>
    /// </summary>
    public class XPortRecord04 : XPortRecordBase
    {
        /// <summary>
        /// This size is public, unlike in the other records, and sets the 126-byte buffer in the
        /// constructor.
        /// </summary>
        public const int RecordSize = 126;
        /// <summary>
        /// Index fuer Default MAC Address
        /// </summary>
        public const int offsetOEM_MAC = 4;
        /// <summary>
        /// The MAC is stored raw at bytes 4..9 of Data.
        /// </summary>
        public ETTMAC OEM_MAC
        {
            set
            {
                // This check keeps a shorter or longer array from writing past bytes 4..9 or
                // leaving part of the field stale.
                if (value.Value.Length != 6)
                    throw new Exception("MAC has not 6 Byte");

                value.Value.CopyTo(Data, offsetOEM_MAC);
            }
            get
            {
                return new ETTMAC(Data, offsetOEM_MAC);
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public XPortRecord04()
        {
            // m_cbData is set before allocating, because cbData reads it.
            m_cbData = RecordSize;
            Data = new byte[cbData];
        }
    }
}
