/*
 * Enumerates the two hex file formats, Intel and Motorola.
 */
using System;

namespace ZALNOVIO.ALBEZO.Memory.Hex
{
    public enum ETTHexTyp
    {
        Intel,
        Motorola
    }
}
