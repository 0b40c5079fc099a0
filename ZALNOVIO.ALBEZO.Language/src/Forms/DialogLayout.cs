/*
 * Static helpers that build fixed dialogs in code. Add names, captions, positions and sizes a
 * control and puts it on a form, and Button does the same at 75 by 23 pixels with a DialogResult.
 * Dialog then makes the form a fixed, non-resizable dialog centred on its parent. The buttons
 * passed to Dialog come from Button, so they are already on the form.
 */
using System.Windows.Forms;

namespace ZALNOVIO.ALBEZO.Language.Forms
{
    /// <summary>
    /// Builds the plain fixed dialogs of the language and online update forms in code.
    /// </summary>
    public static class DialogLayout
    {
        //-------------------------------------
        public static T Add<T>(Form _Form, T _Control, string _Name, string _Text, int _X, int _Y, int _Width, int _Height) where T : Control
        {
            _Control.Name = _Name;
            _Control.Text = _Text;
            _Control.SetBounds(_X, _Y, _Width, _Height);
            _Form.Controls.Add(_Control);
            return _Control;
        }

        //-------------------------------------
        public static Button Button(Form _Form, string _Name, string _Text, int _X, int _Y, DialogResult _Result)
        {
            Button oButton = Add(_Form, new Button(), _Name, _Text, _X, _Y, 75, 23);
            oButton.DialogResult = _Result;
            return oButton;
        }

        //-------------------------------------
        public static void Dialog(Form _Form, string _Name, string _Text, int _Width, int _Height, Button _Ok, Button _Cancel)
        {
            _Form.Name = _Name;
            _Form.Text = _Text;
            _Form.ClientSize = new System.Drawing.Size(_Width, _Height);
            _Form.FormBorderStyle = FormBorderStyle.FixedDialog;
            _Form.MaximizeBox = false;
            _Form.MinimizeBox = false;
            _Form.StartPosition = FormStartPosition.CenterParent;
            // Enter clicks the AcceptButton and Escape clicks the CancelButton, so the
            // DialogResult that Button gave them also applies to the keyboard.
            _Form.AcceptButton = _Ok;
            _Form.CancelButton = _Cancel;
        }
    }
}
