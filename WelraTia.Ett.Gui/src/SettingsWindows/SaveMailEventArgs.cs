/*
 * Event data carrying a single settable text string.
 */
using System;

namespace WelraTia.Ett.Gui.SettingsWindows
{
    public class SaveMailEventArgs : EventArgs
    {
        public SaveMailEventArgs(string text)
        {
            Text = text;
        }

        public string Text { get; set; }
    }
}
