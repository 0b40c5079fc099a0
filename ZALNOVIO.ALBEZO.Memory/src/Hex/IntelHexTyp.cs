/*
 * Enumerates the address offset kinds: none, 4-bit and 16-bit.
 */
using System;

namespace ZALNOVIO.ALBEZO.Memory.Hex
{
    public enum IntelHexTyp
    {
        Offset_None, //0,
        Offset_4Bit, //1,
        Offset_16Bit,  //2,

    }

}
