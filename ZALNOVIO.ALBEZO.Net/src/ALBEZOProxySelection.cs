/*
 * Lists three choices of which proxy settings to use.
 */
namespace ZALNOVIO.ALBEZO.Net
{
    public enum ALBEZOProxySelection
    {
        Default,
        NoProxy,
        UserDefined
    }
}
