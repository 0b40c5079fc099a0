/*
 * Four priority levels with explicit values zero to three, Low through System.
 */
namespace WelraTia.Ett.Data.Knx
{
    // enum KnxObjectPriority        -----------------------------

    public enum KnxObjectPriority
    {
        Low     = 0,
        High    = 1,
        Alarm   = 2,
        System  = 3
    }
}
