/*
 * Defines shared enums for KNX object kinds, DMX channel colours, template kinds and KNX datapoint
 * codes, plus a byte-list interface with a start address.
 */
using WelraTia.Ett.Data.Knx;
using System.Collections.Generic;
using System.Diagnostics;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Data
{
    /// <summary>
    /// The first three members reuse KnxObjectType values. The remaining members are fixed at 4 to
    /// 7.
    /// </summary>
    enum EnumKnxObjectType : int
    {
        Schalten1Bit = KnxObjectType.Switch,
        Dimmen4Bit = KnxObjectType.Dimmer,
        Wert8Bit = KnxObjectType.Value,
        Masterdimmen1Bit = 4,
        Masterdimmen4Bit = 5,
        Masterdimmen8Bit = 6,

        Status8Bit = 7,



    }
    /// <summary>
    /// ConvertChannelType maps project channel types onto these members by matching names.
    /// </summary>
    public enum DMXChannelType
    {
        Red,
        Green,
        Blue,
        White,
        Master,
        Direct

    }

    public enum DMXTemplateType
    {
        unknown,
        Switch,
        Dimming,
        Value,
        MRGBW,
        Status,
    }
    /// <summary>
    /// BuildChannel gives Switch, Dimmer and Value objects these codes.
    /// </summary>
    public enum KNXDPT
    {
        unknown = 0,
        Switch = 1002,
        Dimming = 3007,
        Value = 5001,
        
    }

    internal interface ISendList
    {
        int StartAddress { get; set; }
        List<byte> ByteList { get; set; }

    }
}
