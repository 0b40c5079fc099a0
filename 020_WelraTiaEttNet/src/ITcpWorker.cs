/*
 * Contract for handling one incoming text message and returning a text reply.
 */
namespace WelraTia.Ett.Net
{
    public interface ITcpWorker
    {
        string IncommingMessage(string msg);
    }
}
