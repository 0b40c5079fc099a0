/*
 * Moves property changes and actions on Windows Forms controls onto the thread that owns each
 * control. Each method wraps its work in an anonymous method and passes it to Control.Invoke,
 * which runs it on the control's UI thread and blocks the caller until it has finished. The
 * overloads differ only in control type and in what they do: set visibility with enabled state,
 * set text or a picker format, click a button, or append to or clear a rich text box. The methods
 * share no state and can be called from any thread, but Invoke needs the control's window handle
 * to exist already.
 */
using System.Windows.Forms;

namespace WelraTia.Ett.Common
{
    public static class Invokes
    {
        public static void ControlInvoke(Control _Control, bool _Visible, bool _Enable)
        {
            // The anonymous method leaves out its parameter list, which C# allows when converting
            // it to EventHandler; Visible and Enabled are changed together in a single UI-thread
            // call.
            _Control.Invoke(new System.EventHandler
                (delegate
                {
                    _Control.Visible = _Visible;
                    _Control.Enabled = _Enable;
                }
                ));

        }
        public static void ControlInvoke(Control _Control, string _Text)
        {
            _Control.Invoke(new System.EventHandler
                (delegate
                {
                    _Control.Text = _Text;
                }
                ));

        }

        public static void ButtonInvoke(Button _Button, bool _Visible, bool _Enable)
        {
            _Button.Invoke(new System.EventHandler
                (delegate
                {
                    _Button.Visible = _Visible;
                    _Button.Enabled = _Enable;
                }
                ));

        }

        /// <summary>
        /// Unlike ControlInvoke with text, this overload also repaints the button right away.
        /// </summary>
        public static void ButtonInvoke(Button _Button, string _Text)
        {
            _Button.Invoke(new System.EventHandler
                (delegate
                {
                    _Button.Text = _Text;
                    // Refresh paints at once instead of waiting for the next paint message, so the
                    // new text shows even if the UI thread stays busy afterwards.
                    _Button.Refresh();
                }
                ));

        }

        public static void ButtonInvoke(Button _Button)
        {
            _Button.Invoke(new System.EventHandler
                (delegate
                {
                    // PerformClick raises the button's Click event, so its handlers run on the UI
                    // thread while the calling thread waits inside Invoke.
                    _Button.PerformClick();
                }
                ));

        }

        public static void TextBoxInvoke(TextBox _Textbox, bool _Visible, bool _Enable)
        {
            _Textbox.Invoke(new System.EventHandler
                (delegate
                {
                    _Textbox.Visible = _Visible;
                    _Textbox.Enabled = _Enable;
                }
                ));

        }

        public static void TextBoxInvoke(TextBox _Textbox, string _Text)
        {
            _Textbox.Invoke(new System.EventHandler
                (delegate
                {
                    _Textbox.Text = _Text;
                }
                ));

        }

        public static void LabelInvoke(Label _Label, bool _Visible, bool _Enable)
        {
            _Label.Invoke(new System.EventHandler
                (delegate
                {
                    _Label.Visible = _Visible;
                    _Label.Enabled = _Enable;
                }
            ));

        }

        public static void LabelInvoke(Label _Label, string _Text)
        {
            _Label.Invoke(new System.EventHandler
                (delegate
                {
                    _Label.Text = _Text;
                }
                ));

        }

        public static void ListBoxInvoke(ListBox _Listbox, bool _Visible, bool _Enable)
        {
            _Listbox.Invoke(new System.EventHandler
                (delegate
                {
                    _Listbox.Visible = _Visible;
                    _Listbox.Enabled = _Enable;
                }
                ));

        }

        public static void ListBoxInvoke(ListBox _Listbox, string _Text)
        {
            _Listbox.Invoke(new System.EventHandler
                (delegate
                {
                    // Setting a ListBox's Text selects the item whose text matches it, rather than
                    // showing free text.
                    _Listbox.Text = _Text;
                }
                ));

        }


        public static void RichTextBoxInvoke(RichTextBox _RichTextBox, bool _Visible, bool _Enable)
        {
            _RichTextBox.Invoke(new System.EventHandler
                (delegate
                {
                    _RichTextBox.Visible = _Visible;
                    _RichTextBox.Enabled = _Enable;
                }
            ));
        }

        /// <summary>
        /// Fügt den String dem Inhalt der RichText Box unten an
        /// und scrollt ganz nach Unten
        /// </summary>
        /// <param name="_RichTextBox"></param>
        /// <param name="_AppendText"></param>
        public static void RichTextBoxInvoke(RichTextBox _RichTextBox, string _AppendText)
        {
            // Appends rather than replaces, so repeated calls build up a running log in the box.
            _RichTextBox.Invoke(new System.EventHandler
                (delegate
                {
                    // Moving the caret to the end first leaves any text the user has selected in place.
                    _RichTextBox.Select(_RichTextBox.TextLength, 0);
                    _RichTextBox.AppendText(_AppendText);
                    // ScrollToCaret brings the caret, now after the new text, into view so the
                    // latest output is visible.
                    _RichTextBox.ScrollToCaret();
                    _RichTextBox.Refresh();

                }
            ));

        }

        /// <summary>
        /// The overload without a text argument empties the box instead of appending.
        /// </summary>
        public static void RichTextBoxInvoke(RichTextBox _RichTextBox)
        {
            _RichTextBox.Invoke(new System.EventHandler
                (delegate
                {
                    _RichTextBox.Clear();
                    _RichTextBox.Refresh();

                }
            ));

        }


        public static void DateTimePikerInvoke(DateTimePicker _DateTimePicker, bool _Visible, bool _Enable)
        {
            _DateTimePicker.Invoke(new System.EventHandler
                (delegate
                {
                    _DateTimePicker.Visible = _Visible;
                    _DateTimePicker.Enabled = _Enable;
                }
                ));

        }
        public static void DateTimePikerInvoke(DateTimePicker _DateTimePicker, DateTimePickerFormat _DateTimePickerFormat)
        {
            _DateTimePicker.Invoke(new System.EventHandler
                (delegate
                {
                    // Changing Format only alters how the current value is displayed, not the
                    // value itself.
                    _DateTimePicker.Format = _DateTimePickerFormat;
                }
                ));

        }

        public static void DateTimePikerInvoke(DateTimePicker _DateTimePicker, string _Text)
        {
            _DateTimePicker.Invoke(new System.EventHandler
                (delegate
                {
                    // The picker parses this text into its date value, so the string must be
                    // readable as a date.
                    _DateTimePicker.Text = _Text;
                }
                ));

        }
    }
}
