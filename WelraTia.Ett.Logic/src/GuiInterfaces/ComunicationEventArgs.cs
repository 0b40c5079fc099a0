/*
 * Event data naming one of four kinds of GUI communication; the kind is set at construction and
 * cannot change afterwards.
 */
using System;

namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public class ComunicationEventArgs : EventArgs
    {
        public enum eventType { DataFromModel, AfterSelected, AddItem, ContextMenu }
        public eventType EventType { get; private set; }
        public ComunicationEventArgs(eventType EventType)
        {
            this.EventType = EventType;
        }
    }
}
