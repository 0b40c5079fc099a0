/*
 * Result values a custom dialog returns, from None to No.
 */
namespace WelraTia.Ett.Logic
{
    public enum CustomDialogResult
    {
        None,
        OK,
        Cancel,
        Abort,
        Retry,
        Ignore,
        Yes,
        No
    }
}
