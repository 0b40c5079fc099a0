namespace WelraTia.Ett.Data.Knx
{
    /// <summary>
    /// Diese Aufzählung macht die Klassifizierung eines Knx-Objektes möglich.
    /// Ein signifikantes Unterscheidungsmerkmal ist die Abstimmung, wie der Telegrammwert
    /// interpretiert werden soll.
    /// </summary>
    public enum KnxObjectType
    {
        /// <summary>
        /// The type decides how a received telegram value is interpreted, so keep values stable for
        /// stored data.
        /// </summary>
        Switch = 0,
        Dimmer = 1,
        Value = 2,
        State = 3
    }
}
