using System;

namespace ZALNOVIO.ALBEZO.XPort
{
    /// <summary>
    /// Enthaelt Configurationsdaten fuer den XPort.
    /// <para>Werte koennen entweder als Boolean, String oder 
    ///       byte[] Array gesetzt bzw. abgefragt werden</para>
    /// </summary>
    public class XPortRecord05 : XPortRecordBase
    {
        /// <summary>
        /// The same 126-byte size is used so Received accepts 130-byte frames.
        /// </summary>
        private const int RecordSize = 126;
        /// <summary>
        /// Constructor
        /// </summary>
        public XPortRecord05()
        {
            // m_cbData is set first because the allocation size is read through cbData.
            m_cbData = RecordSize;
            Data = new byte[cbData];
        }
    }
}
