namespace WelraTia.Ett.Data.Knx
{
    // Attension:
    // ----------
#pragma warning disable 1591
    // This enumeration has to equal the Knx definitions.
    public enum Dpt
    {
        /// <summary>
        /// Values are fixed by the bus definitions and are not sequential, so never renumber them
        /// or rely on ordering; Schalter, Dimmer and Wert share the numeric range with the sTrTyp
        /// sizes.
        /// </summary>
        Schalter        = 1,
        Dimmer          = 4,
        Wert            = 8,
        // Intern :
        None            = 0,
        // from KNX:
        sTrTyp2Bit      = 2,        // 2_bit
        sTrTyp3Bit      = 3,        // 3_bit
        sTrTyp5Bit      = 5,        // 1_byte_u_int_percentage 1-Byte-unsigned Wert in %
        sTrTyp6Bit      = 6,        // 1_byte_u_int_percentage
        sTrTyp7Bit      = 7,        // 1_byte_u_int_percentage
        sTrTyp2Byte     = 16,       // ENUM2 16bit_enumeration 2-Byte unsigned Wert
        sTrTyp3Byte     = 24,       // 3-Byte unsigned Wert
        sTrTyp4Byte     = 32,       // ENUM4  4-Byte unsigned Wert
        sTrTyp6Byte     = 48,       // 6-Byte signed Wert
        sTrTyp8Byte     = 64,       // 8-Byte unsigned Wert
        sTrTyp10Byte    = 80,       // 10-Byte unsigned Wert
        sTrTyp14Byte    = 112,      // time14   Time and date
        /// <summary>
        /// Breaks the width rule, since 113 is one past sTrTyp14Byte's 112.
        /// </summary>
        sTrTypVARDATA   = 113       // Hauptparamater der Komponenten (3 Byte)
    }
}
