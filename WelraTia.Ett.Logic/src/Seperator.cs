/*
 * Separator choices for text data, with fixed numeric values.
 */
namespace WelraTia.Ett.Logic
{
    public enum Seperator
    {
        Comma = 0,
        Tab = 1,
        Semi = 2,
    }
}
