using System;
namespace WelraTia.Ett.Common
{
    
    /// <summary>
    /// Adressiert anhand der übergebenen Adressteile (main, mid, sub) die Area, Line und Adresse eindeutig.
    /// </summary>
    public class AddressCalc
    {

        //KNX-Standard
        //Address: [5][3][8]
        /// <summary>
        /// Setzt die Main-,Mid- und Sub-Adresse zu einer entsprechenden vollen Adresse zusammen.
        /// </summary>
        /// <returns>volle Adresse</returns>
      
        public static UInt16 FullAddress(UInt16 main, UInt16 mid, UInt16 sub)
        {
            // Main takes bits 11 to 15, mid bits 8 to 10 and sub bits 0 to 7. Example: 1/2/3 gives
            // 2048 + 512 + 3 = 2563. Nothing is masked, so an oversized part spills into the next
            // field and the cast drops bits above 15.
            return (UInt16)((main << Constants.Default.USHORT_11) +
                            (mid << Constants.Default.USHORT_8) +
                            sub);
        }

        
        /// <summary>
        /// Setzt die Main- und Sub-Adresse zu einer entsprechenden vollen Adresse zusammen.
        /// </summary>
        public static UInt16 FullAddress(UInt16 main, UInt16 sub)
        {
            // In the two-level form sub fills bits 0 to 10, so it can range from 0 to 2047.
            // Example: 2/100 gives 4096 + 100 = 4196.
            return (UInt16)((main << Constants.Default.USHORT_11) +
                            sub);
        }
        /// <summary>
        /// Setzt die Main- und Mid-Adresse zu einer vollen Adresse zusammen (Sub = 0)
        /// </summary>
        public static UInt16 MidGroupAsFullAdress(UInt16 main, UInt16 mid)
        {
            return (UInt16)((main << Constants.Default.USHORT_11) +
                            (mid << Constants.Default.USHORT_8));
        }
        /// <summary>
        /// Setzt die Main-Adresse zu einer vollen Adresse zusammen (Mid und Sub = 0)
        /// </summary>
        public static UInt16 MainGroupAsFullAdress(UInt16 main)
        {
            return (UInt16)((main << Constants.Default.USHORT_11));
        }

        /// <summary>
        /// Returns the main part (bit 11 to 15) of the given adress
        /// </summary>
        public static UInt16 MainPartFromFullAdr(UInt16 fullAdress)
        {
            // No mask is needed because the shift already drops the lower 11 bits. Example: 2563
            // gives 1.
            return (UInt16)(fullAdress >> Constants.Default.USHORT_11);
        }

        /// <summary>
        /// Returns the mid part (bit 8 to 10) of the given adress
        /// </summary>
        public static UInt16 MidPartFromFullAdr(UInt16 fullAdress)
        {
            // After the shift, bits 8 to 10 sit lowest; the mask with 7 then removes the main bits
            // above them. Example: 2563 >> 8 is 10, and 10 & 7 is 2.
            UInt16 _midpart = (UInt16)(fullAdress >> Constants.Default.USHORT_8);
            return (UInt16)(_midpart & Constants.Default.USHORT_7);
        }

        /// <summary>
        /// Sets bit 0 to 10 of the given adress to zero
        /// (keeps the main part)
        /// </summary>
        public static UInt16 ClearFromMidSub(UInt16 fullAdress)
        {
            // The mask 63488 is 0xF800, which keeps only bits 11 to 15.
            return (UInt16)(fullAdress & Constants.Default.USHORT_63488);
        }

        /// <summary>
        /// Keeps only the mid bits 8 to 10 (mask 1792, 0x0700), still in place. Callers shift the
        /// result right by 8 to get the mid value.
        /// </summary>
        public static UInt16 ClearFromMainSub(UInt16 fullAdress)
        {
            // Example: 2563 & 1792 gives 512, and 512 >> 8 gives mid 2.
            return (UInt16)(fullAdress & Constants.Default.USHORT_1792);
        }

        /// <summary>
        /// Keeps only the sub bits 0 to 7 (mask 255). Example: 2563 gives 3.
        /// </summary>
        public static UInt16 ClearFromMainMid(UInt16 fullAdress)
        {
            return (UInt16)(fullAdress & Constants.Default.USHORT_255);
        }

        /// <summary>
        /// Sets the main bits (11 to 15) of the given adress to zero
        /// </summary>
        public static UInt16 ClearFromMain(UInt16 fullAdress)
        {
            // Mask 2047 (0x07FF) keeps bits 0 to 10, which is the sub value of a two-level
            // address.
            return (UInt16)(fullAdress & Constants.Default.USHORT_2047);
        }

        /// <summary>
        /// Sets the last 8 bits to zero and keeps the
        /// higher 8 bits.
        /// </summary>
        public static UInt16 ClearFromSub(UInt16 fullAdress)
        {
            // Mask 65280 (0xFF00) keeps main and mid and zeroes the sub.
            return (UInt16)(fullAdress & Constants.Default.USHORT_65280);
        }

        /// <summary>
        /// Returns 2^(16 - floor(log2(clientSize))). Example: 256 gives log2 of 8, so 2^8 = 256;
        /// 300 also gives 256.
        /// </summary>
        public static UInt16 HostSizeBySize(UInt16 clientSize)
        {
            #region size <> modulo 2^x = 0
            double b = (double)clientSize;
            // Floating-point log can land just below an exact power of two, and the truncation
            // that follows would then lower x by one.
            double x = Math.Log(b) / Math.Log((double)2);

            // The (int) cast truncates x to floor(log2).
            double y = ((double)16 - (int)x);
            double k = Math.Pow(2, y);

            // When clientSize is 0, log gives negative infinity and the cast produces an undefined
            // value. When clientSize is 1, y is 16 and 65536 does not fit a UInt16.
            UInt16 z = (UInt16)k;
            return z;
            #endregion
        }

        /// <summary>
        /// Outputs a '(main/mid/sub)' string from an inserted FullAddress
        /// </summary>
        public static String AdressAsStringTripple(UInt16 address)
        {
            return string.Format(
                "({0}/{1}/{2})",
                AddressCalc.MainPartFromFullAdr(address),
                AddressCalc.MidPartFromFullAdr(address),
                AddressCalc.ClearFromMainMid(address));
        }

        /// <summary>
        /// Outputs a '(main/sub)'string from an inserted FullAddress
        /// </summary>
        public static String AdressAsStringDouble(UInt16 address)
        {
            return string.Format(
                "({0}/{1})",
                AddressCalc.MainPartFromFullAdr(address),
                AddressCalc.ClearFromMain(address));
        }

        /// <summary>
        /// Outputs a 'main/mid/sub' string from an inserted FullAddress
        /// </summary>
        public static String AdressAsStringTrippleNoBrack(UInt16 address)
        {
            return string.Format(
                "{0}/{1}/{2}",
                AddressCalc.MainPartFromFullAdr(address),
                AddressCalc.MidPartFromFullAdr(address),
                AddressCalc.ClearFromMainMid(address));
        }

        /// <summary>
        /// Outputs a 'main/sub' string from an inserted FullAddress
        /// </summary>
        public static String AdressAsStringDoubleNoBrack(UInt16 address)
        {
            return string.Format(
                "{0}/{1}",
                AddressCalc.MainPartFromFullAdr(address),
                AddressCalc.ClearFromMain(address));
        }

        /// <summary>
        /// Outputs a '(main/mid/-)' string from an inserted FullAddress
        /// </summary>
        public static String AdressMidAsStringTripple(UInt16 address)
        {
            return string.Format(
                "({0}/{1}/-)",
                AddressCalc.MainPartFromFullAdr(address),
                AddressCalc.ClearFromMainSub(address) >> 8);
        }

        /// <summary>
        /// Outputs a '(main/-/-)' string from an inserted FullAddress
        /// </summary>
        public static String AdressMainAsStringTripple(UInt16 address)
        {
            return string.Format(
                "({0}/-/-)",
                AddressCalc.MainPartFromFullAdr(address));
        }
        /// <summary>
        /// Outputs a 'main/mid/-' string from an inserted FullAddress
        /// </summary>
        public static String AdressMidAsStringTrippleNoBrack(UInt16 address)
        {
            return string.Format(
                "{0}/{1}/-",
                AddressCalc.MainPartFromFullAdr(address),
                AddressCalc.ClearFromMainSub(address) >> 8);
        }

        /// <summary>
        /// Outputs a 'main/-/-' string from an inserted FullAddress
        /// </summary>
        public static String AdressMainAsStringTrippleNoBrack(UInt16 address)
        {
            return string.Format(
                "{0}/-/-",
                AddressCalc.MainPartFromFullAdr(address));
        }
        /// <summary>
        /// Outputs a '(main/-)' string from an inserted FullAddress
        /// </summary>
        public static String AdressMainAsStringDouble(UInt16 address)
        {
            return string.Format(
                "({0}/-)",
                AddressCalc.MainPartFromFullAdr(address));
        }

        /// <summary>
        /// Only modes 2, 3 and 5 are handled; any other value returns an empty string.
        /// </summary>
        public static String AddressAsString(int groupAddressMode, UInt16 address)
        {
            switch (groupAddressMode)
            {
                // Address should be a full address because group addresses are
                // transmitted not in index-form (Int32), but in physica address
                // (UInt16).
                case 5:
                    // Mode 5 prints the raw 16-bit number with no splitting.
                    return address.ToString();
                // main / sub
                case 2:
                    return AdressAsStringDouble(address);
                // main / mid / sub
                case 3:
                    return AdressAsStringTripple(address);
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// This uses a 4/4/8 bit split, not the 5/3/8 split of group addresses. Example: 0x1203
        /// gives "1.2.3".
        /// </summary>
        public static String PhysicalAddressAsString(UInt16 address)
        {
            return string.Format(
                "{0}.{1}.{2}",
                address >> 12,
                (address >> 8) & 0x0f,
                address & 0xff);
        }
    }
}
