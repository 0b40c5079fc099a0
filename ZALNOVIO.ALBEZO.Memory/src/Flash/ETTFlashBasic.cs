/*
 * Splits memory ranges into aligned, fixed-size blocks pre-filled with an erased value and then
 * copies each range's bytes into them. BuildDataBlocks first checks that the size is a power of
 * two through BuildBlockAddrMask. BuildBlockPool then creates one block for every aligned address
 * a range touches, skipping duplicates, and sorts the pool by address. FillMemoryIntoBlock copies
 * each range into the block holding its start and spills into the next block of the sorted list
 * when the current one is full. Failures are logged through the inherited log events and turned
 * into a false result with an empty list instead of being thrown.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ZALNOVIO.ALBEZO.Core.Helper;
using ZALNOVIO.ALBEZO.Memory.Binaer;

namespace ZALNOVIO.ALBEZO.Memory.Flash
{
    public class ETTFlashBasic : ALBEZOLogEvents
    {
        public bool Debug { get; set; }

        /// <summary>
        /// Counts the set bits of all 32 bits; exactly one set bit means a power of two. For
        /// example, 256 passes, while 0 and 384 are logged as errors.
        /// </summary>
        private bool CheckBlockSize(int _BlockSize)
        {
            bool r = true;
            int n = 0;
            for(int i=0; i < 32; i++)
            {
                if((_BlockSize &1) == 1)
                {
                    n++;
                }
                _BlockSize >>= 1;
            }
            if ( n != 1)
            {
                fireMsgError("wrong block size, not 2^n");
                r = false;
            }
            return r;
        }

        /// <summary>
        /// Builds the low-bit offset mask by shifting in a 1 for each trailing zero bit, so 0x100
        /// gives 0xFF. A block size of 1 gives 0, which callers treat as failure, and an invalid
        /// size also yields 0 after logging.
        /// </summary>
        private int BuildBlockAddrMask(int _DataBlockSize)
        {
            int r = 0;
            try
            {
                if (!CheckBlockSize(_DataBlockSize)) throw new Exception();
                int dbc = _DataBlockSize;
                for (int i = 0; i < 32; i++)
                {
                    if ((dbc & 1) == 1) break;
                    dbc >>= 1;
                    r <<= 1;
                    r |= 1;
                }
                    
            }
            catch(Exception _e)
            {
                fireMsgException(_e);
                r = 0;
            }

            return r;
        }

        /// <summary>
        /// Linear search by exact start address, used to keep one block per aligned address.
        /// </summary>
        private bool IsBlockInPool(List<BinMemory> _BlockPool, int _BlockAddrStart)
        {
            foreach (var bm1 in _BlockPool)
                if (bm1.Address == _BlockAddrStart) return true;
            return false;
        }

        private bool BuildBlockPool(List<BinMemory> _BinData, int _BlockSize, byte _ErasedValue, out List<BinMemory> _BlockPool)
        {
            bool r = true;
            int blockAddrMask = 0;
            _BlockPool = new List<BinMemory>();
            try
            {
                if (Debug) fireMsgDebug("BuildBlockPool");
                blockAddrMask = BuildBlockAddrMask(_BlockSize);
                if (blockAddrMask == 0) throw new Exception();
                // Inverting clears the offset bits, so address & mask rounds down to the block
                // start: with size 0x100, 0x1234 becomes 0x1200.
                blockAddrMask ^= -1;
                foreach (var bm in _BinData)
                {
                    int memAddrStart = bm.Address;
                    int memAddrEnd = bm.EndAddress;
                    if (Debug) fireMsgDebug(string.Format("Memory: 0x{0:X6}..0x{1:X6}", memAddrStart, memAddrEnd));

                    // A one-byte range needs exactly one block, namely the one containing that
                    // address.
                    if (memAddrStart == memAddrEnd)
                    {
                        int blockAddrStart = memAddrStart & blockAddrMask;
                        int blockAddrEnd = blockAddrStart + _BlockSize - 1;
                        if (IsBlockInPool(_BlockPool, blockAddrStart)) continue;
                        if (Debug) fireMsgDebug(string.Format("Block: 0x{0:X6}..0x{1:X6}", blockAddrStart, blockAddrEnd));

                        _BlockPool.Add(new BinMemory(blockAddrStart, _BlockSize, _ErasedValue));
                        continue;
                    }


                    // Steps block by block from the aligned start until it passes the range end: a
                    // range 0x10F0..0x1210 with size 0x100 gets blocks 0x1000, 0x1100 and 0x1200.
                    for(int a =  memAddrStart & blockAddrMask; a <= memAddrEnd; a += _BlockSize)
                    {
                        int blockAddrStart = a;
                        int blockAddrEnd = blockAddrStart + _BlockSize - 1;
                        if (!IsBlockInPool(_BlockPool, blockAddrStart))
                        {
                            if (Debug) fireMsgDebug(string.Format("Block: 0x{0:X6}..0x{1:X6}", blockAddrStart, blockAddrEnd));
                            BinMemory bm1 = new BinMemory(blockAddrStart, _BlockSize, _ErasedValue);
                            _BlockPool.Add(bm1);
                        }
                    }
                }
                // Sorting by address lets FillMemoryIntoBlock treat the next list entry as the
                // next adjacent block of a range.
                _BlockPool.Sort();
            }
            catch
            {
                // Any failure leaves whatever pool was built so far and reports only false;
                // logging happened in BuildBlockAddrMask if at all.
                r = false;
            }

            return r;
        }

        /// <summary>
        /// Returns the index of the first block whose inclusive range contains the address, or -1
        /// if none does.
        /// </summary>
        private int GetIndexOfBlock(ref List<BinMemory> _Data, int _Address)
        {
            for (int i = 0; i < _Data.Count; i++)
            {
                BinMemory s = _Data[i];
                if (_Address >= s.Address && _Address <= s.EndAddress) return i;
            }
            return -1;
        }

        private bool FillMemoryIntoBlock(ref List<BinMemory> _Data, BinMemory _Memory)
        {
            bool r = true;
            try
            {
                if (_Data.Count == 0) throw new Exception("_Data.Count == 0");

                _Data.Sort();
                int idxBlock = GetIndexOfBlock(ref _Data, _Memory.Address);
                if (idxBlock < 0) throw new Exception("idxBlock < 0");
                BinMemory blck = _Data[idxBlock];
                // Offset of the range start inside its block, for example 0xF8 for a range at
                // 0x12F8 with 0x100-byte blocks.
                int idxBlock_idx = _Memory.Address - blck.Address;


                for (int m = 0; m < _Memory.Data.Length; m++)
                {
                    // When the block is full, continue at offset 0 of the next block; in the
                    // example above, 8 bytes land at 0x12F8..0x12FF and the rest at 0x1300.
                    if (idxBlock_idx >= blck.Size)
                    {
                        idxBlock_idx = 0;
                        idxBlock++;
                        // Running past the last block aborts the copy, and bytes already written
                        // stay in the blocks.
                        if (idxBlock >= _Data.Count) throw new Exception("idxBlock >= _Data.Count");
                        blck = _Data[idxBlock];
                    }
                    if (idxBlock_idx >= blck.Data.Length) throw new Exception("idxDes >= Block.Data.Length");
                    blck.Data[idxBlock_idx++] = _Memory.Data[m];

                }

            }
            catch (Exception _e)
            {
                fireMsgException(_e);
                r = false;
            }

            return r;
        }

        /// <summary>
        /// Produces blocks in ascending address order. On any failure the out list is replaced by
        /// an empty one, so callers never get partially filled blocks.
        /// </summary>
        internal bool BuildDataBlocks(List<BinMemory> _BinData, int _DataBlockSize, byte _ErasedValue,  out List<BinMemory> _DataBlocks)
        {
            bool r = false;

            try
            {
                
                if(BuildBlockAddrMask(_DataBlockSize) == 0) throw new Exception();
                if (!BuildBlockPool(_BinData, _DataBlockSize, _ErasedValue, out _DataBlocks)) throw new Exception();

                // Ranges are copied in input order, so where two ranges cover the same byte, the
                // later one's value remains.
                foreach (var c in _BinData)
                    if (!FillMemoryIntoBlock(ref _DataBlocks, c)) throw new Exception();

                r = true;
            }
            catch (Exception _e)
            {
                fireMsgException(_e);
                _DataBlocks = new List<BinMemory>();
                r = false;
            }

            return r;
        }





    }
}
