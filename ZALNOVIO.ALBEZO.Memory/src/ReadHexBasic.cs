/*
 * Forms the base of the hex file readers. ReadFromFile opens a StreamReader and calls
 * ReadFromStream, which asks the derived StringToBin for per-record BinMemory entries.
 * BinLinesToBinMemory then joins neighbouring records whose addresses continue without a gap into
 * larger ranges, and the result is sorted by address. Only neighbours in list order are joined, so
 * contiguous records that arrive out of order stay separate ranges. The fire helpers format debug
 * text and send it through the inherited fireMsgDebug.
 */
using System;
using System.IO;
using System.Collections.Generic;
using ZALNOVIO.ALBEZO.Core.Helper;
using ZALNOVIO.ALBEZO.Memory.Binaer;
using ZALNOVIO.ALBEZO.Memory.Hex;

namespace ZALNOVIO.ALBEZO.Memory
{
    public abstract class ReadHexBasic : ALBEZOLogEvents
    {
        /// <summary>
        /// derived class
        /// </summary>
        public abstract bool StringToBin(StreamReader _Stream, out List<BinMemory> _BinLines);


        public bool Debug { get; set; }

        internal void fireIgnored(string _Line)
        {
            fireMsgDebug("fireIgnored: " + _Line);
        }
        internal void fireOffset(ETTRecordTyp _Typ,  int _Offset)
        {
            fireMsgDebug(string.Format("Offset: {0} 0x{1:X}", _Typ, _Offset));
        }
        internal void fireData(int _Addr, byte[] _Data)
        {
            // X4 pads to at least four hex digits; larger addresses print in full.
            string s = string.Format("{0:X4}:", _Addr);
            foreach (var c in _Data) s += string.Format(" {0:X2}", c);
            fireMsgDebug(s);
        }

        private int GetSize(List<BinMemory> _BinLines, int _firstIndex, int _lastIndex)
        {
            int r = 0;
            for (int i = _firstIndex; i <= _lastIndex; i++)
                r += _BinLines[i].Data.Length;
            return r;
        }

        /// <summary>
        /// Allocates exactly the combined length of the records from first to last index,
        /// inclusive, and concatenates their bytes in list order.
        /// </summary>
        private void FillData(ref List<BinMemory> _BinLines, int _firstIndex, int _lastIndex, ref BinMemory _Memory)
        {
            int size = GetSize(_BinLines, _firstIndex, _lastIndex);
            _Memory.Data = new byte[size];
            int mem_i = 0;
            for ( int line_i = _firstIndex; line_i <= _lastIndex; line_i++)
            {
                foreach (var d in _BinLines[line_i].Data)
                    _Memory.Data[mem_i++] = d;
            }
        }

        /// <summary>
        /// Records at 0x1000 (16 bytes), 0x1010 (16 bytes) and 0x2000 (8 bytes) give end indexes 1
        /// and 2, so the ranges are 0x1000..0x101F and 0x2000..0x2007.
        /// </summary>
        private void BinLinesToBinMemory(List<BinMemory> _BinLines, out List<BinMemory> _Data)
        {
            _Data = new List<BinMemory>();
            if (_BinLines.Count == 0) return;
            if (_BinLines.Count == 1)
            {
                // A single record is passed through as the same object, not copied into a new
                // BinMemory.
                _Data.Add(_BinLines[0]);
                return;
            }

            List<int> endIdx = new List<int>();
            int nextAddr = _BinLines[0].Address + _BinLines[0].Data.Length;
            for (int i = 1; i < _BinLines.Count; i++)
            {
                // A gap, or any jump backwards, closes the current range at the previous record.
                if (nextAddr != _BinLines[i].Address) endIdx.Add(i - 1);
                nextAddr = _BinLines[i].Address + _BinLines[i].Data.Length;
            }
            // The last record always closes the final range.
            endIdx.Add(_BinLines.Count - 1);

            int bopIdx = 0;
            foreach (var eopIdx in endIdx)
            {
                BinMemory blck = new BinMemory();
                blck.Address = _BinLines[bopIdx].Address;
                FillData(ref _BinLines, bopIdx, eopIdx, ref blck);
                _Data.Add(blck);
                if (Debug) fireMsgDebug(string.Format("0x{0:X6}..0x{1:X6}", blck.Address, blck.Address + blck.Data.Length - 1));
                bopIdx = eopIdx + 1;
            }

        }
        public bool ReadFromStream(StreamReader _Stream, out List<BinMemory> _Data)
        {
            List<BinMemory> bml = null;
            if (!StringToBin(_Stream, out bml))
            {
                // On failure the partial records are discarded and an empty list is returned.
                _Data = new List<BinMemory>();
                return false;
            }

            BinLinesToBinMemory(bml, out _Data);
            _Data.Sort();
            return true;
        }

        /// <summary>
        /// Closes the reader on success and on failure. Any exception, including one from
        /// ReadFromStream, yields false with a null list, unlike ReadFromStream's empty list.
        /// </summary>
        public bool ReadFromFile(string _File, out List<BinMemory> _Data)
        {
            bool r = false;
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(_File);
                r = ReadFromStream(sr, out _Data);
                sr.Close();
            }
            catch
            {
                _Data = null;
                r = false;
                if (sr != null) sr.Close();
            }
            return r;
        }


    }
}
