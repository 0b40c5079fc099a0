/*
 * Splits a list of memory ranges into aligned flash pages of the given power-of-two size by
 * passing straight through to BuildDataBlocks.
 */
using System;
using System.Collections.Generic;
using ZALNOVIO.ALBEZO.Memory.Binaer;


namespace ZALNOVIO.ALBEZO.Memory.Flash
{
    public class ETTFlashPageCollection : ETTFlashBasic
    {

        public bool FlashPageCollection(List<BinMemory> _BinData, int _FlashPageSize, byte _ErasedValue, out List<BinMemory> _FlashPages)
        {
            return BuildDataBlocks(_BinData, _FlashPageSize, _ErasedValue, out _FlashPages);
        }

    }
}
