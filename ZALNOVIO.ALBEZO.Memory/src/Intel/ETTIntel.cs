/*
 * Parses Intel HEX text line by line into address-tagged byte records. StringToBin reads each line
 * and passes it to ReadLine, which checks the leading colon, the odd length, the hex digits and
 * the checksum, then decodes the record type and its payload. Data records get the current offset
 * added to their 16-bit address. Extended segment and linear records replace that offset for all
 * following data lines. An end record or a checksum error stops parsing, and the remaining lines
 * are only logged in debug mode. ReadHexBasic later merges the returned per-line records into
 * contiguous ranges.
 */
using System;
using System.IO;
using System.Collections.Generic;
using ZALNOVIO.ALBEZO.Memory.Binaer;
using ZALNOVIO.ALBEZO.Memory.Hex;

namespace ZALNOVIO.ALBEZO.Memory.Intel
{
    public class ETTIntel : ReadHexBasic
    {
        /// <summary>
        /// Parses one ":LLAAAATT&lt;data&gt;CC" line and returns its record type. A bad checksum is
        /// logged and returned as ErrChecksum. A malformed line or unsupported type is logged and
        /// returned as NoIntelHex, never thrown.
        /// </summary>
        private ETTRecordTyp ReadLine(string _Line, int _LineNr, out byte[] _Data, out int _Address, out int _Offset)
        {
            ETTRecordTyp r = ETTRecordTyp.NoIntelHex;
            int idx = 0;
            _Data = new byte[0];
            _Address = 0;
            _Offset = 0;

            try
            {
                //------------------------------------------------------------------
                // check parameter
                //
                if (string.IsNullOrEmpty(_Line)) throw new Exception("'Line' is empty");
                // 11 characters is the colon plus five bytes: count, two address bytes, type and
                // checksum.
                if (_Line.Length < 11) throw new Exception("'Line' is too short");
                char c = Helper.GetChar(_Line, ref idx);
                if (c != ':') throw new Exception("'Line' do not start with ':'");
                // A colon followed by whole byte pairs always gives an odd length.
                if ((_Line.Length & 1) == 0) throw new Exception("'Line' wrong length");

                byte temp;

                // Decodes every byte after the colon, including count, address, type and checksum,
                // into one array.
                int len = (_Line.Length - 1) / 2;
                byte[] data = new byte[len];
                byte checkSum = 0;
                for (int i = 1, j = 0; j < len; j++)
                {
                    byte upper = Helper.HexToBin(_Line[i++]);
                    byte lower = Helper.HexToBin(_Line[i++]);
                    data[j] = (byte)((upper << 4) + lower);
                    // The byte sum wraps modulo 256, and a valid record's bytes, checksum
                    // included, sum to zero: ":00000001FF" gives 0x01 + 0xFF = 0x100, which is 0.
                    checkSum += data[j];
                }
                if (checkSum != 0)
                {
                    fireMsgInfo("#" + _LineNr.ToString() + ": Wrong checksum in IntelHex record! - Line: " + _Line);
                    return ETTRecordTyp.ErrChecksum;
                }
                temp = data[0];
                _Address = (data[1] << 8) + data[2];
                // The count byte sets the payload length; if the line holds fewer data bytes, the
                // copy below throws and the line becomes NoIntelHex.
                _Data = new byte[temp];

                // Any type byte is cast to the enum; values without a case reach the default
                // branch and throw.
                r = (ETTRecordTyp)data[3];

                switch(r)
                {
                    case ETTRecordTyp.Data:
                        for (int i = 0; i < temp; i++) _Data[i] = data[4 + i];
                        break;

                    case ETTRecordTyp.ExtSegement:
                        // A segment value is shifted left 4 bits, so 0x1200 gives offset 0x12000.
                        _Offset = ((data[4] << 8) + data[5]) << 4;
                        break;

                    case ETTRecordTyp.StartSegement:
                        // Valid for 80x86 processors, defines the initial content of the CS:IP registers.
                        // ??? -> ignore
                        r = ETTRecordTyp.NoIntelHex;
                        break;

                    case ETTRecordTyp.ExtLinear:
                        // A linear value becomes the upper 16 bits, so 0x0008 gives offset
                        // 0x80000.
                        _Offset = ((data[4] << 8) + data[5]) << 16;
                        break;

                    case ETTRecordTyp.StartLinear:
                        // This throw is caught below, so a start linear record comes back as
                        // NoIntelHex and is skipped by the caller.
                        throw new Exception("'RecordTyp.StartLinAddr' not supported");

                    case ETTRecordTyp.End:
                    case ETTRecordTyp.EndOfFile:
                        break;

                    default:
                        throw new Exception("Unkown IntelHex record type");
                }

            }
            catch (Exception _e)
            {
                fireMsgInfo("#" + _LineNr.ToString() + ": " + _e.Message + " - Line: " + _Line);
                r = ETTRecordTyp.NoIntelHex;
            }
            return r;
        }

        /// <summary>
        /// Returns true only when an end record is reached; a stream that ends without one returns
        /// false even though records were collected.
        /// </summary>
        public override bool StringToBin(StreamReader _Stream, out List<BinMemory> _BinLines)
        {
            bool r = false;
            string line = string.Empty;
            int lineNr = 0;
            int offset = 0;
            bool done = false;

            _BinLines = new List<BinMemory>();

            try
            { 
                while ((line = _Stream.ReadLine()) != null)
                {
                    lineNr++;

                    // After the end record or a checksum error, the rest of the stream is consumed
                    // here and never parsed, and the line numbers stop counting.
                    if (done)
                    {
                        while ((line = _Stream.ReadLine()) != null)
                            if (Debug) fireMsgDebug("ignored: " + line);
                        continue;
                    }
       
                    BinMemory bm = new BinMemory();
                    int nextIntelOffset = 0;
                    // ReadLine writes its payload and 16-bit record address straight into the new
                    // BinMemory's fields.
                    ETTRecordTyp rt = ReadLine(line, lineNr, out bm.Data, out bm.Address, out nextIntelOffset);
                    switch (rt)
                    {
                        case ETTRecordTyp.Data:
                            // Adds the latest extended offset, for example 0x80000 + 0x1000 =
                            // 0x81000.
                            bm.Address += offset;
                            _BinLines.Add(bm);
                            if(Debug)
                            {
                                fireData(bm.Address, bm.Data);
                            }
                            break;

                        case ETTRecordTyp.End:
                        case ETTRecordTyp.EndOfFile:
                            done = true;
                            r = true;
                            break;

                        case ETTRecordTyp.ErrChecksum:
                            done = true;
                            r = false;
                            break;

                        case ETTRecordTyp.ExtSegement:
                        case ETTRecordTyp.ExtLinear:
                        case ETTRecordTyp.StartLinear:
                           // Only ExtSegement and ExtLinear arrive here with an offset; the offset
                           // stays in force until the next such record.
                           offset = nextIntelOffset;
                            if (Debug)
                            {
                                fireOffset(rt, offset);
                            }
                            break;

                        // Lines returned as NoIntelHex, such as malformed lines or start segment
                        // records, are skipped and parsing continues.
                        default:
                            if (Debug)
                            {
                                 fireIgnored(line);
                            }
                            break;
                    }
                }
            }
            catch
            {
                // An exception while reading the stream reports failure; records added so far stay
                // in the out list.
                r = false;
            }
 
            return r;
        }

 
    }
}
