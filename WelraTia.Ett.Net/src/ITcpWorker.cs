/*
 * Contract for a worker that turns an incoming string message into a string result.
 */
using System;

namespace WelraTia.Ett.Net
{
    public interface ITcpWorker
    {
        String IncommingMessage(String msg);
    }
}
