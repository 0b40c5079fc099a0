/*
 * Defines an event source for Intel hex parsing plus its two EventArgs types. Each internal ggf
 * method raises its event only when a handler is attached. Error, Ignored and Message carry a
 * single string. Data carries an address with its bytes, and Offset carries a record type with its
 * offset, both in an IntelHexInfoEvent.
 */
using System;

namespace ZALNOVIO.ALBEZO.Memory.Intel.Events
{
    public class IntelHexEvents
    {

        public event EventHandler<IntelHexStringEvent> Error;
        public event EventHandler<IntelHexStringEvent> Ignored;
        public event EventHandler<IntelHexStringEvent> Message;
        public event EventHandler<IntelHexInfoEvent>   Data;
        public event EventHandler<IntelHexInfoEvent>   Offset;

        internal void ggfError(string _Message)
        {
            // Without a subscriber the call returns quietly instead of invoking a null delegate.
            if (Error == null) return;
            Error(this, new IntelHexStringEvent(_Message));
        }
        internal void ggfMessage(string _Message)
        {
            if (Message == null) return;
            Message(this, new IntelHexStringEvent(_Message));
        }
        internal void ggfIgnored(string _Line)
        {
            if (Ignored == null) return;
            Ignored(this, new IntelHexStringEvent(_Line));
        }
        internal void ggfData(int _Address, byte[] _Data)
        {
            if (Data == null) return;
            IntelHexInfoEvent e = new IntelHexInfoEvent(_Address, _Data);
            Data(this, e);
        }
        internal void ggfOffset(Hex.ETTRecordTyp _Typ, int _Offset)
        {
            if (Offset == null) return;
            IntelHexInfoEvent e = new IntelHexInfoEvent(_Typ, _Offset);
            Offset(this, e);
        }
    }


    /// <summary>
    /// Holds either a data record, whose Type is Data and Offset 0, or an offset record, whose
    /// Address is 0 and Data null; the full constructor sets all four fields.
    /// </summary>
    public class IntelHexInfoEvent : EventArgs
    {
        public Hex.ETTRecordTyp Type { get { return m_Typ; } }
        public int Address { get { return m_Address; } }
        public int Offset { get { return m_Offset; } }
        /// <summary>
        /// Returns the same array reference that was passed to the constructor.
        /// </summary>
        public byte[] Data { get { return m_Data; } }

        private Hex.ETTRecordTyp m_Typ;
        private int m_Address;
        private int m_Offset;
        private byte[] m_Data;

        public IntelHexInfoEvent(Hex.ETTRecordTyp _Typ, int _Address, int _Offset, byte[] _Data)
        {
            m_Typ = _Typ;
            m_Address = _Address;
            m_Offset = _Offset;
            m_Data = _Data;
        }
        public IntelHexInfoEvent(int _Address, byte[] _Data)
            : this(Hex.ETTRecordTyp.Data, _Address, 0, _Data)
        { }
        public IntelHexInfoEvent(Hex.ETTRecordTyp _Typ, int _Offset)
            : this(_Typ, 0, _Offset, null)
        {

        }
    }


    /// <summary>
    /// Carries one text value that is set only by the constructor.
    /// </summary>
    public class IntelHexStringEvent : EventArgs
    {
        public string Message { get; private set; }

        public IntelHexStringEvent(string _Message)
        {
            Message = _Message;
        }
    }

}
