/*
 * Provides character helpers for the hex record parser: converting one hex digit to its 4-bit
 * value, and reading a character while advancing a caller-held index.
 */
using System;
using ZALNOVIO.ALBEZO.Memory.Binaer;

namespace ZALNOVIO.ALBEZO.Memory
{
    internal static class Helper
    {
        /// <summary>
        /// Accepts digits and both cases of A to F. Any other character throws, which ReadLine
        /// catches and turns into a NoIntelHex result for that line.
        /// </summary>
        internal static  byte HexToBin(char _c)
        {
            switch(_c)
            {
                case '0': return 0x0;
                case '1': return 0x1;
                case '2': return 0x2;
                case '3': return 0x3;
                case '4': return 0x4;
                case '5': return 0x5;
                case '6': return 0x6;
                case '7': return 0x7;
                case '8': return 0x8;
                case '9': return 0x9;
                case 'A':
                case 'a': return 0xA;
                case 'B':
                case 'b': return 0xB;
                case 'C':
                case 'c': return 0xC;
                case 'D':
                case 'd': return 0xD;
                case 'E':
                case 'e': return 0xE;
                case 'F':
                case 'f': return 0xF;
                default: throw new Exception("not a Hex-Character");
            }
        }
        internal static char GetChar(string _Line, ref int _idx)
        {
            // Checks the bound itself so a short line gives a readable message, and the index
            // advances only when a character is returned.
            if (_idx >= _Line.Length) throw new Exception("Index exceeds 'Line'-Length");
            return _Line[_idx++]; // idx normaly ++ den Returncode
        }
    }
}
