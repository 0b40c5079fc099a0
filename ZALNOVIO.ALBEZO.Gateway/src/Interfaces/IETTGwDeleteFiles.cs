using ZALNOVIO.ALBEZO.Core.Events;
using ZALNOVIO.ALBEZO.Gateway.Events;
using ZALNOVIO.ALBEZO.Language;
using System;


namespace ZALNOVIO.ALBEZO.Gateway.Interfaces
    {
    /// <summary>
    /// Contract for an operation that exposes translated texts. It reports through debug, info,
    /// error, exception, exit and progress events, and it is started by Execute with or without a
    /// flag saying whether to wait.
    /// </summary>
    public interface IETTGwDeleteFiles
        {
        //----------------------
        // Propertes
        ETTTranslatedTextCollection Texte { get; }
        // Gateway-Events
        event EventHandler<EventString> MsgDebug;
        event EventHandler<EventString> MsgInfo;
        event EventHandler<EventString> MsgError;
        event EventHandler<EventException> MsgException;
        event EventHandler<EventBoolean> MsgExit;
        event EventHandler<EventETTGatewayProgress> MsgProgress;

        //----------------------
        // Methoden
        bool Execute(bool _Wait);
        bool Execute();
        }
    }
