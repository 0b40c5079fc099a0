/*
 * Kinds of nodes that can appear in the DMX tree.
 */
namespace WelraTia.Ett.Logic
{
    public enum DmxTyp
    {
        Root,
        DmxGroup,
        DmxChannel,
        DmxObj,
        KnxGroup,
        DmxChannelMaster,
        KnxGroupTransm,
        LimitGroup,
        LimitItem
    }
}
