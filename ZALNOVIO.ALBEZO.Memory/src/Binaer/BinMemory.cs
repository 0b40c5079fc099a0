/*
 * Holds one contiguous memory range as a start address plus a byte array, and sorts by start
 * address, which is what List.Sort uses in the flash and hex code.
 */
using System;



namespace ZALNOVIO.ALBEZO.Memory.Binaer
{
    public class BinMemory : IComparable
    {
        public int Address;
        public byte[] Data;

        public BinMemory(int _Address, int _Size, byte _FillValue)
        {
            Address = _Address;
            Data = new byte[_Size];
            // Every byte starts as the fill value, so a block with no data written into it still
            // reads as the given fill value.
            for (int i = 0; i < Data.Length; i++) Data[i] = _FillValue;
        }
        public BinMemory(int _Address, int _Size) : this(_Address, _Size, 0x00)
        {

        }
        public BinMemory(int _Size) : this(0, _Size, 0x00)
        {

        }
        public BinMemory() : this(0, 0, 0x00)
        {

        }

        /// <summary>
        /// Returns 0 when Data is null, so Size and EndAddress work on a BinMemory created without
        /// an array.
        /// </summary>
        public int Size { get { if (Data == null) return 0; if (Data.Length == 0) return 0; return Data.Length; } }
        /// <summary>
        /// Inclusive last address: Address 0x1000 with 16 bytes gives 0x100F; an empty range gives
        /// Address - 1.
        /// </summary>
        public int EndAddress { get { return Address + Size - 1; } }

        public int CompareTo(object obj)
        {
            BinMemory cmp = obj as BinMemory;
            // Any other type, or null, throws, so a sorted list must hold only BinMemory objects.
            if (cmp == null) throw new Exception("not a 'BinMemory' object");
            return this.Address.CompareTo(cmp.Address);
        }
        public override string ToString()
        {
            int end = Address;
            if (Data != null) end += Data.Length - 1;
            return string.Format("[0x{0:X6}..0x{1:X6}]", Address, EndAddress);
        }
    }
}
