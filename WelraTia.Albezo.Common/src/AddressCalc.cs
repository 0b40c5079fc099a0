/*
 * Packs group addresses into one ushort and unpacks them again: the main part is shifted left by
 * Constants.Default.USHORT_11, the mid part by USHORT_8, and the sub part sits in the low bits.
 * The Clear methods keep one or two parts by masking with other Constants.Default values. The
 * string formatters combine these extractors to print an address as main/mid/sub or main/sub.
 * AddressAsString picks the format from a mode number, while PhysicalAddressAsString uses its own
 * fixed 4/4/8-bit split.
 */
using System;

namespace WelraTia.Albezo.Common
{
    public class AddressCalc
    {
        /// <summary>
        /// The parts are added, not OR-ed, so a part larger than its field carries into the next
        /// one, and the cast to ushort drops anything above 16 bits.
        /// </summary>
        public static ushort FullAddress(ushort main, ushort mid, ushort sub)
        {
            return (ushort)((main << Constants.Default.USHORT_11) + (mid << Constants.Default.USHORT_8) + sub);
        }

        public static ushort FullAddress(ushort main, ushort sub)
        {
            return (ushort)((main << Constants.Default.USHORT_11) + sub);
        }

        public static ushort MidGroupAsFullAdress(ushort main, ushort mid)
        {
            return (ushort)((main << Constants.Default.USHORT_11) + (mid << Constants.Default.USHORT_8));
        }

        public static ushort MainGroupAsFullAdress(ushort main)
        {
            return (ushort)(main << Constants.Default.USHORT_11);
        }

        public static ushort MainPartFromFullAdr(ushort fullAdress)
        {
            return (ushort)(fullAdress >> Constants.Default.USHORT_11);
        }

        public static ushort MidPartFromFullAdr(ushort fullAdress)
        {
            // Shifts the address down by USHORT_8 and then masks with USHORT_7, so the main bits
            // above the mid field are cut off.
            return (ushort)((ushort)(fullAdress >> Constants.Default.USHORT_8) & Constants.Default.USHORT_7);
        }
        public static ushort ClearFromMidSub(ushort fullAdress)
        {
            return (ushort)(fullAdress & Constants.Default.USHORT_63488); 
        }
        public static ushort ClearFromMainSub(ushort fullAdress)
        {
            return (ushort)(fullAdress & Constants.Default.USHORT_1792);
        }
        public static ushort ClearFromMainMid(ushort fullAdress)
        {
            return (ushort)(fullAdress & Constants.Default.USHORT_255);
        }
        public static ushort ClearFromMain(ushort fullAdress)
        {
            return (ushort)(fullAdress & Constants.Default.USHORT_2047);
        }
        public static ushort ClearFromSub(ushort fullAdress)
        {
            return (ushort)(fullAdress & Constants.Default.USHORT_65280);
        }

        
        /// <summary>
        /// Takes the base-2 logarithm of clientSize, truncated to an int, and returns 2 to the
        /// power of 16 minus it. For 256 that is 2^(16-8) = 256 and for 1024 it is 2^6 = 64. A
        /// non-power such as 300 truncates to 8 and also yields 256.
        /// </summary>
        public static ushort HostSizeBySize(ushort clientSize)
        {
            return (ushort)Math.Pow(2, 16 - (int)(Math.Log(clientSize) / Math.Log(2)));
        }
        /// <summary>
        /// The third number is ClearFromMainMid's masked low bits, printed as a plain number with
        /// no further shifting.
        /// </summary>
        public static string AdressAsStringTripple(ushort address)
        {
            return String.Format("({0}/{1}/{2})", AddressCalc.MainPartFromFullAdr(address),
                AddressCalc.MidPartFromFullAdr(address),
                AddressCalc.ClearFromMainMid(address));

        }
        /// <summary>
        /// In the two-part form, everything below the main field is printed as one sub number.
        /// </summary>
        public static string AdressAsStringDouble(ushort address)
        {
            return String.Format("({0}/{1})", AddressCalc.MainPartFromFullAdr(address),
                AddressCalc.ClearFromMain(address));
        }
        public static string AdressAsStringTrippleNoBrack(ushort address)
        {
            return String.Format("{0}/{1}/{2}", AddressCalc.MainPartFromFullAdr(address),
                AddressCalc.MidPartFromFullAdr(address),
                AddressCalc.ClearFromMainMid(address));
        }
        public static string AdressAsStringDoubleNoBrack(ushort address)
        {
            return String.Format("{0}/{1}", AddressCalc.MainPartFromFullAdr(address),
                AddressCalc.ClearFromMain(address));
        }
        /// <summary>
        /// The mid part is read here by masking with USHORT_1792 and shifting by a literal 8, not
        /// through MidPartFromFullAdr.
        /// </summary>
        public static string AdressMidAsStringTripple(ushort address)
        {
            return String.Format("({0}/{1}/-)", AddressCalc.MainPartFromFullAdr(address),
                AddressCalc.ClearFromMainSub(address) >> 8);
        }
        public static string AdressMainAsStringTripple(ushort address)
        {
            return String.Format("({0}/-/-)", AddressCalc.MainPartFromFullAdr(address));
        }
        public static string AdressMidAsStringTrippleNoBrack(ushort address)
        {
            return String.Format("{0}/{1}/-", AddressCalc.MainPartFromFullAdr(address),
                AddressCalc.ClearFromMainSub(address) >> 8);
        }
        public static string AdressMainAsStringTrippleNoBrack(ushort address)
        {
            return String.Format("{0}/-/-", AddressCalc.MainPartFromFullAdr(address));
        }
        public static string AdressMainAsStringDouble(ushort address)
        {
            return String.Format("({0}/-)", AddressCalc.MainPartFromFullAdr(address));
        }
        /// <summary>
        /// Mode 5 prints the raw number in decimal, mode 2 the two-part form and mode 3 the
        /// three-part form; every other mode gives an empty string.
        /// </summary>
        public static string AddressAsString(int groupAddressMode, ushort address)
        {

            switch (groupAddressMode)
            {
                case 5: return address.ToString();
                case 2: return AddressCalc.AdressAsStringDouble(address);
                case 3: return AddressCalc.AdressAsStringTripple(address);
                default: return String.Empty;
            }

        }
        
        /// <summary>
        /// Splits the address as 4 bits, 4 bits and 8 bits, so 0x1203 becomes 1.2.3 and 0xFFFF
        /// becomes 15.15.255.
        /// </summary>
        public static string PhysicalAddressAsString(ushort address)
        {
            return String.Format("{0}.{1}.{2}", (address >> 12), (address >> 8) & 0x0F, (ushort)(address & 0xFF));
        }
    }
}
