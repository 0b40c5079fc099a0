using System;

namespace ZALNOVIO.ALBEZO.Memory.Hex
{
    /// <summary>
    /// Values 0..5 must equal the Intel record type bytes, because ReadLine casts the type byte
    /// directly. Internal values start at 0x1000, above any byte, so they never match a parsed
    /// type.
    /// </summary>
    public enum ETTRecordTyp
    {
        Data = 0,           //(data)                   The data record contains the encoded hex file data
        End = 1,            //(end of file)            Marks the end of the hex file data
        ExtSegement = 2,    //(extended segment addr)  Sets the upper four address bit, where address offset exceeds 0xFFFF.
        StartSegement = 3,  //(start segment address) Valid for 80x86 processors, defines the initial content of the CS:IP registers.
        ExtLinear =4,       //(extended linear addr)   Sets the upper 16bits of the linear address
        StartLinear = 5,    //(start linear addr)      The starting linear address for execution
        NoIntelHex = 0x1000, //(non Eingabe)
        EndOfFile = 0x1100, //(end of file) (custom)
        ErrChecksum = 0x1999 //(wrong checksum record) (custom)

    }

}
