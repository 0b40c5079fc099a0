/*
 * Numbers the polling kinds, starting at 1.
 */
namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.jQuery
{
    public enum PollingType 
    {
        Switch = 1,
        Value = 2,
        ColorR = 3,
        ColorG = 4,
        ColorB = 5

    }
}
