/*
 * Enumerations for the DMX and general data classes, split across the Dmx and General namespaces
 * within one file. Every member has an explicit number. The serializable classes keep values of
 * DmxChannelType, DmxChDimBehavior, RampTimeBase, ExternalLimitGuidline and LimitFunction.
 */
namespace WelraTia.Ett.Data.Dmx
{
    public enum DmxGatewayMode
    { 
        Master = 0,
        Slave = 1
    }

    /// <summary>
    /// Red, Green, Blue and White have the numbers 0 to 3, the same as in RgbElements and
    /// RgbwElements, so a colour keeps its number across these three enums. DmxChannelData stores a
    /// value of this type in its ChannelType.
    /// </summary>
    public enum DmxChannelType
    {
        Red = 0,
        Green = 1,
        Blue = 2,
        White = 3,
        Direct = 4,
        Master = 5,
        // Kanal ausserhalb der Mastersteuerung; eigene Gruppe nur mit Zuordnungen
        Extern = 6
    }

    public enum DmxGroupTyp 
    {        
        Switch = 0,
        Dimming = 1,
        Value = 2,
        RGB = 3,
        RGBW = 4
    }

    /// <summary>
    /// RgbwElements below repeats these three with the same numbers and adds White as 3.
    /// </summary>
    public enum RgbElements
    {   
        Red = 0,
        Green = 1,
        Blue = 2,       
    }

    public enum RgbwElements 
    {   
        Red = 0,
        Green = 1,
        Blue = 2,                
        White = 3
    }

    public enum DmxChannelElement
    {        
        Switch = 0,
        Dimming = 1,
        Value = 2,
        Status = 3
    }

    // Dimm behaviour
    public enum DmxChDimBehavior
    {
        jump = 0,   // Springen
        dim = 1     // Dimmen
    }
}

namespace WelraTia.Ett.Data.General
{
    /// <summary>
    /// ProjectData keeps its ramp time base as this type in RmpTBase.
    /// </summary>
    public enum RampTimeBase
    {
        MilliSec = 0,
        Decisecond = 1,
        Sec = 2,
        Min = 3
    }

    public enum BoolElement
    {
        EqualsTo = 0,
        NotEqualsTo = 1,
        LessThan = 2,
        GreaterThan = 3,
        LessOrEqualThan = 4,
        GreaterOrEqualThan = 5
    }

    /// <summary>
    /// LimitsData stores this in ExtLimigGuideline, and its constructor starts with Nein (0).
    /// </summary>
    public enum ExternalLimitGuidline
    {
        Nein = 0,
        Absolutwertvorgabe = 1,
        TeachIn = 2
    }

    /// <summary>
    /// keineAktion (0) is the value the LimitsData constructor assigns.
    /// </summary>
    public enum LimitFunction
    {
        keineAktion=0,
        UeberschrGWEINUnterschrGWHystAUS=1,
        UeberschrGWAUSUnterschrGWHystEIN=2,
        UnterschrGWEINUeberschrGWHystAUS=3,
        UnterschrGWAUSUeberschrGWHystEIN=4,
        UeberschrGWEINUnterschrGWHystkeinTelegramm=5,
        UeberschrGWAUSUnterschrGWHystkeinTelegramm=6,
        UnterschrGWEINUeberschrGWHystkeinTelegramm=7,
        UnterschrGWAUSUeberschrGWHystkeinTelegramm=8,
        UeberschrGWkeinTelegrammUnterschrGWHystAUS=9,
        UeberschrGWkeinTelegrammUnterschrGWHystEIN=10,
        UnterschrGWkeinTelegrammÜberschrGWHystAUS=11,
        UnterschrGWkeinTelegrammÜberschrGWHystEIN=12
    }
}
