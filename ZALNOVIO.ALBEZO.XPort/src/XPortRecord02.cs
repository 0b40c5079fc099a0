using System;

namespace ZALNOVIO.ALBEZO.XPort
{
    /// <summary>
    /// Enthaelt Configurationsdaten fuer den XPort.
    /// <para>Werte koennen entweder als Boolean, String oder 
    ///       byte[] Array gesetzt bzw. abgefragt werden</para>
    /// </summary>
    public class XPortRecord02 : XPortRecordBase
    {
        /// <summary>
        /// The size matches the other records so the shared 4-byte-header framing in Received
        /// applies.
        /// </summary>
        private const int RecordSize = 126;
        /// <summary>
        /// Constructor
        /// </summary>
        public XPortRecord02()
        {
            // m_cbData is set first because cbData, which sizes Data, reads it.
            m_cbData = RecordSize;
            Data = new byte[cbData];
        }
    }
}
