using System;

namespace WelraTia.Ett.Logic
{
    /// <summary>
    /// The numbers begin at 1; there is no zero value.
    /// </summary>
    public enum RangeTyp
    {
        MainGroup = 1, 
        MidGroup = 2,
        SubGroup = 3, 
        Root = 4,
        FreeGroup = 5,
        ReferencedSubGroup = 6
    }
    public enum ChannelNodeTyp
    {
        Red,
        Green,
        Blue,
        White,
        Direct,
        Master
    }
    /// <summary>
    /// Values give the bit width used for each simplified data type; None is 0 for the wider types.
    /// </summary>
    public enum SimpleDpt
    {
        Schalter = 1, //aus DPT "1.*" zu "Bit"
        Dimmer = 4, //aus DPT "3.*" zu "4Bit"
        Wert = 8, //aus DPT "5.*" zu "Byte"
        None = 0 //aus DPT "6.*", "8.*", "10.*", "11.*", "12.*", "13.*", "14.*"
    }
}
