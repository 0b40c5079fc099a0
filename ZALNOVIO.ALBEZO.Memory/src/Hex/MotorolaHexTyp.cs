/*
 * Declares an internal class that has no members at all.
 */
using System;

namespace ZALNOVIO.ALBEZO.Memory.Hex
{
    internal class MotorolaHexTyp
    {
    }
}
