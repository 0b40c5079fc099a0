/*
 * Moves changes to Windows Forms controls onto the thread that owns each control's handle, so
 * worker threads can update the form. Each method wraps one small change in an EventHandler lambda
 * and passes it to Control.Invoke, which runs it on the UI thread. The calling thread blocks until
 * that lambda has finished, so a caller can rely on the change being applied once the call
 * returns. An exception thrown inside the lambda comes back to the caller through Invoke. Invoke
 * also throws if the control's handle has not been created yet or has been destroyed.
 */
namespace WelraTia.Ett.Gui
{
    public static class Invokes
    {
        /// <summary>
        /// Accepts any Control, so it also covers control types that have no overload of their own
        /// below.
        /// </summary>
        public static void ControlInvoke(System.Windows.Forms.Control _Control, bool _Visible, bool _Enable)
        {
            _Control.Invoke(new System.EventHandler((e, p) =>
            {
                _Control.Visible = _Visible;
                _Control.Enabled = _Enable;
            }));
        }

        /// <summary>
        /// The node is added as a root at the end of the tree's Nodes collection; adding a node
        /// that already belongs to a tree throws ArgumentException.
        /// </summary>
        public static void TreeNodeInvoke(System.Windows.Forms.TreeView _Control, System.Windows.Forms.TreeNode _Node)
        {
            _Control.Invoke(new System.EventHandler((e, p) =>
            {
                _Control.Nodes.Add(_Node);
            }));
        }

        public static void ControlInvoke(System.Windows.Forms.Control _Control, string _Text)
        {
            _Control.Invoke(new System.EventHandler((e, p) =>
            {
                _Control.Text = _Text;
            }));
        }

        public static void ButtonInvoke(System.Windows.Forms.Button _Button, bool _Visible, bool _Enable)
        {
            _Button.Invoke(new System.EventHandler((e, p) =>
            {
                _Button.Visible = _Visible;
                _Button.Enabled = _Enable;
            }));
        }

        public static void ButtonInvoke(System.Windows.Forms.Button _Button, string _Text)
        {
            _Button.Invoke(new System.EventHandler((e, p) =>
            {
                _Button.Text = _Text;
                // Refresh repaints the button at once on the UI thread instead of waiting for a
                // later paint message.
                _Button.Refresh();
            }));
        }

        public static void ButtonInvoke(System.Windows.Forms.Button _Button)
        {
            _Button.Invoke(new System.EventHandler((e, p) =>
            {
                // PerformClick raises Click only when the button can be selected, that is when it
                // is visible and enabled, so a hidden or disabled button silently ignores this
                // call.
                _Button.PerformClick();
            }));
        }

        public static void TextBoxInvoke(System.Windows.Forms.TextBox _Textbox, bool _Visible, bool _Enable)
        {
            _Textbox.Invoke(new System.EventHandler((e, p) =>
            {
                _Textbox.Visible = _Visible;
                _Textbox.Enabled = _Enable;
            }));
        }

        public static void TextBoxInvoke(System.Windows.Forms.TextBox _Textbox, string _Text)
        {
            _Textbox.Invoke(new System.EventHandler((e, p) =>
            {
                _Textbox.Text = _Text;
            }));
        }

        public static void LabelInvoke(System.Windows.Forms.Label _Label, bool _Visible, bool _Enable)
        {
            _Label.Invoke(new System.EventHandler((e, p) =>
            {
                _Label.Visible = _Visible;
                _Label.Enabled = _Enable;
            }));
        }

        public static void LabelInvoke(System.Windows.Forms.Label _Label, string _Text)
        {
            _Label.Invoke(new System.EventHandler((e, p) =>
            {
                _Label.Text = _Text;
            }));
        }


        public static void ListBoxInvoke(System.Windows.Forms.ListBox _Listbox, bool _Visible, bool _Enable)
        {
            _Listbox.Invoke(new System.EventHandler((e, p) =>
            {
                _Listbox.Visible = _Visible;
                _Listbox.Enabled = _Enable;
            }));
        }

        public static void ListBoxInvoke(System.Windows.Forms.ListBox _Listbox, string _Text)
        {
            _Listbox.Invoke(new System.EventHandler((e, p) =>
            {
                // Setting ListBox.Text does not add an item; it selects the item whose text
                // matches the given string.
                _Listbox.Text = _Text;
            }));
        }

        public static void RichTextBoxInvoke(System.Windows.Forms.RichTextBox _RichTextBox, bool _Visible, bool _Enable)
        {
            _RichTextBox.Invoke(new System.EventHandler((e, p) =>
            {
                _RichTextBox.Visible = _Visible;
                _RichTextBox.Enabled = _Enable;
            }));
        }

        public static void RichTextBoxInvoke(System.Windows.Forms.RichTextBox _RichTextBox, string _AppendText)
        {
            _RichTextBox.Invoke(new System.EventHandler((e, p) =>
            {
                // Moving the caret to the end first leaves any text the user has selected in
                // place, so the appended text is not mixed with it.
                _RichTextBox.Select(_RichTextBox.TextLength, 0);
                _RichTextBox.AppendText(_AppendText);
                // ScrollToCaret keeps the newly appended text in view, and Refresh then repaints
                // the box at once, as in the text overload for buttons.
                _RichTextBox.ScrollToCaret();
                _RichTextBox.Refresh();
            }));
        }

        public static void RichTextBoxInvoke(System.Windows.Forms.RichTextBox _RichTextBox)
        {
            _RichTextBox.Invoke(new System.EventHandler((e, p) =>
            {
                // Clear removes all text and formatting, and Refresh repaints the box at once so
                // the empty control shows straight away.
                _RichTextBox.Clear();
                _RichTextBox.Refresh();
            }));
        }

        public static void DateTimePikerInvoke(System.Windows.Forms.DateTimePicker _DateTimePicker, bool _Visible, bool _Enable)
        {
            _DateTimePicker.Invoke(new System.EventHandler((e, p) =>
            {
                _DateTimePicker.Visible = _Visible;
                _DateTimePicker.Enabled = _Enable;
            }));
        }



        public static void DateTimePikerInvoke(System.Windows.Forms.DateTimePicker _DateTimePicker, System.Windows.Forms.DateTimePickerFormat _DateTimePickerFormat)
        {
            _DateTimePicker.Invoke(new System.EventHandler((e, p) =>
            {
                // Choosing the Custom format displays the CustomFormat string, which this method
                // leaves unchanged.
                _DateTimePicker.Format = _DateTimePickerFormat;

            }));
        }

        public static void DateTimePikerInvoke(System.Windows.Forms.DateTimePicker _DateTimePicker, string _Text)
        {
            _DateTimePicker.Invoke(new System.EventHandler((e, p) =>
            {
                // The DateTimePicker parses this text into its Value using the current culture;
                // text that cannot be parsed throws on the UI thread, and the exception reaches
                // the caller through Invoke.
                _DateTimePicker.Text = _Text;
            }));
        }
    }
}
