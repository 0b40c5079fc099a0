namespace WelraTia.Ett.Logic.Presenter
{
    /// <summary>
    /// interface for dmx-modell changes
    /// </summary>
    internal interface IDmxObserver
    {
        /// <summary>
        /// Called after the DMX model changes so that observers can refresh.
        /// </summary>
        void DmxNotification();
    }

    /// <summary>
    /// interface for knx-modell changes
    /// </summary>
    internal interface IKnxObserver
    {
        /// <summary>
        /// Called after the KNX model changes so that observers can refresh.
        /// </summary>
        void KnxNotification();
    }
}
