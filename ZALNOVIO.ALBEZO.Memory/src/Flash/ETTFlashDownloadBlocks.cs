/*
 * Wraps a single memory range in a one-element list and splits it into aligned power-of-two blocks
 * through the inherited BuildDataBlocks, returning its success flag and blocks.
 */
using System;
using System.Collections.Generic;
using ZALNOVIO.ALBEZO.Memory.Binaer;

namespace ZALNOVIO.ALBEZO.Memory.Flash
{
    public class ETTFlashDownloadBlocks : ETTFlashBasic
    {



        public bool DownloadBlockCollection(BinMemory _BinData, int _DataBlockSize, byte _ErasedValue, out List<BinMemory> _DataBlocks)
        {
            List<BinMemory> lbm = new List<BinMemory>();
            lbm.Add(_BinData);
            return BuildDataBlocks(lbm, _DataBlockSize, _ErasedValue, out _DataBlocks);
        }

    }
}
