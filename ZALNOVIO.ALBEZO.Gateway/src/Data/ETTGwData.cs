/*
 * Holds a raw gateway data block: a start address plus a list of bytes. Every constructor builds a
 * new list and copies the given bytes into it, so later changes to the caller's array or list do
 * not reach this object. Size reads the byte count.
 */
using System.Collections.Generic;

namespace ZALNOVIO.ALBEZO.Gateway.Data
    {
    /// <summary>
    /// Rohdaten für Gateway
    /// </summary>
    public class ETTGwData
        {
        public int Addr { get; set; }
        public int Size
            {
            get { return Data.Count; }
            set {
                // Setting Size does not resize; it replaces the contents with zeros. Size = 3 on
                // [1,2,3,4] gives [0,0,0], and zero or a negative value leaves the list empty.
                Data.Clear();
                for (int i = 0; i < value; i++)
                    Data.Add(0);
                }
            }
        public List<byte> Data { get; set; }
        /****************************/
        public ETTGwData()
            : this(0, 0)
            { }
        /*************************/
        public ETTGwData(int _Addr, int _Size)
            {
            Addr = _Addr;
            Data = new List<byte>();
            for (int i = 0; i < _Size; i++)
                Data.Add(0);
            }
        /*************************/
        public ETTGwData(int _Addr, byte[] _Data)
            {
            Addr = _Addr;
            Data = new List<byte>();
            // The bytes are copied one at a time, and a null array throws from the foreach.
            foreach (byte Bytes in _Data) Data.Add(Bytes);
            }
        /*************************/
        public ETTGwData(int _Addr, byte _Data)
            {
            Addr = _Addr;
            Data = new List<byte>();
            Data.Add(_Data);
            }
        /*************************/
        public ETTGwData(int _Addr, List<byte> _Data)
            {
            Addr = _Addr;
            Data = new List<byte>();
            foreach (byte Bytes in _Data) Data.Add(Bytes);
            }
        }
    }
