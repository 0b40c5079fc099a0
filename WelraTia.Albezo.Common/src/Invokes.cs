/*
 * Sets visibility, enabled state or text on Windows Forms controls from any thread by marshalling
 * each change to the control's UI thread with Control.Invoke. Every method wraps its change in an
 * anonymous EventHandler and waits for it to finish, so the caller blocks until the UI thread has
 * run it. When called on the UI thread itself, the change runs directly. The control's window
 * handle must already exist for Invoke to work. The RichTextBox overloads append text or clear the
 * box, and one Button overload simulates a click.
 */
using System;
using System.Windows.Forms;

namespace WelraTia.Albezo.Common
{
    public static class Invokes
    {
        public static void ControlInvoke(Control _Control, bool _Visible, bool _Enable)
        {
            _Control.Invoke(new EventHandler(delegate
            {
                _Control.Visible = _Visible;
                _Control.Enabled = _Enable;
            }));
        }

        public static void ControlInvoke(Control _Control, string _Text)
        {
            _Control.Invoke(new EventHandler(delegate
            {
                _Control.Text = _Text;
            }));
        }

        public static void ButtonInvoke(Button _Button, bool _Visible, bool _Enable)
        {
            _Button.Invoke(new EventHandler(delegate
            {
                _Button.Visible = _Visible;
                _Button.Enabled = _Enable;
            }));
        }

        public static void ButtonInvoke(Button _Button, string _Text)
        {
            _Button.Invoke(new EventHandler(delegate
            {
                _Button.Text = _Text;
                // Refresh repaints at once instead of waiting for the next paint message, so the
                // new caption shows even if the UI thread stays busy afterwards.
                _Button.Refresh();
            }));
        }

        public static void ButtonInvoke(Button _Button)
        {
            _Button.Invoke(new EventHandler(delegate
            {
                // PerformClick raises the button's Click handlers on the UI thread, and because
                // Invoke waits, the caller resumes only after those handlers return.
                _Button.PerformClick();
            }));
        }

        public static void TextBoxInvoke(TextBox _Textbox, bool _Visible, bool _Enable)
        {
            _Textbox.Invoke(new EventHandler(delegate
            {
                _Textbox.Visible = _Visible;
                _Textbox.Enabled = _Enable;
            }));
        }

        public static void TextBoxInvoke(TextBox _Textbox, string _Text)
        {
            _Textbox.Invoke(new EventHandler(delegate
            {
                _Textbox.Text = _Text;
            }));
        }

        public static void LabelInvoke(Label _Label, bool _Visible, bool _Enable)
        {
            _Label.Invoke(new EventHandler(delegate
            {
                _Label.Visible = _Visible;
                _Label.Enabled = _Enable;
            }));
        }

        public static void LabelInvoke(Label _Label, string _Text)
        {
            _Label.Invoke(new EventHandler(delegate { _Label.Text = _Text; }));
        }

        public static void ListBoxInvoke(ListBox _Listbox, bool _Visible, bool _Enable)
        {
            _Listbox.Invoke(new EventHandler(delegate
            {
                _Listbox.Visible = _Visible;
                _Listbox.Enabled = _Enable;
            }));
        }

        public static void ListBoxInvoke(ListBox _Listbox, string _Text)
        {
            _Listbox.Invoke(new EventHandler(delegate
            {
                // On a ListBox, assigning Text selects the item with matching text rather than
                // adding an item.
                _Listbox.Text = _Text;
            }));
        }

        public static void RichTextBoxInvoke(RichTextBox _RichTextBox, bool _Visible, bool _Enable)
        {
            _RichTextBox.Invoke(new EventHandler(delegate
            {
                _RichTextBox.Visible = _Visible;
                _RichTextBox.Enabled = _Enable;
            }));
        }

        public static void RichTextBoxInvoke(RichTextBox _RichTextBox, string _AppendText)
        {
            _RichTextBox.Invoke(new EventHandler(delegate
            {
                // Any selected text stays; the caret moves to the end and the new text is appended.
                _RichTextBox.Select(_RichTextBox.TextLength, 0);
                _RichTextBox.AppendText(_AppendText);
                // ScrollToCaret keeps the appended text in view, which relies on the caret having
                // been moved to the end first.
                _RichTextBox.ScrollToCaret();
                _RichTextBox.Refresh();
            }));
        }

        public static void RichTextBoxInvoke(RichTextBox _RichTextBox)
        {
            _RichTextBox.Invoke(new EventHandler(delegate
            {
                // Clear empties the whole box, and Refresh then repaints it immediately.
                _RichTextBox.Clear();
                _RichTextBox.Refresh();
            }));
        }

        public static void DateTimePikerInvoke(DateTimePicker _DateTimePicker, bool _Visible, bool _Enable)
        {
            _DateTimePicker.Invoke(new EventHandler(delegate
            {
                _DateTimePicker.Visible = _Visible;
                _DateTimePicker.Enabled = _Enable;
            }));
        }

        public static void DateTimePikerInvoke(DateTimePicker _DateTimePicker, DateTimePickerFormat _DateTimePickerFormat)
        {
            // Changing Format alters only how the current value is displayed, not the value
            // itself.
            _DateTimePicker.Invoke(new EventHandler(delegate { _DateTimePicker.Format = _DateTimePickerFormat; }));
        }

        public static void DateTimePikerInvoke(DateTimePicker _DateTimePicker, string _Text)
        {
            _DateTimePicker.Invoke(new EventHandler(delegate
            {
                _DateTimePicker.Text = _Text;
            }));
        }
    }
}
