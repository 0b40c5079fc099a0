/*
 * Dialog with three labels for a text's language, position and input above a text box for its
 * output, with OK and Cancel buttons that close it with those results. The four properties read
 * and write the controls' Text directly. Values set before the dialog is shown appear in it, and
 * Output holds what the user typed once it closes.
 */
using System.Windows.Forms;

namespace ZALNOVIO.ALBEZO.Language.Forms
{
    /// <summary>
    /// Editor for one missing text (ETTTranslatorBase.EditorTranslateItem): shows where the text
    /// belongs and lets the user enter its Output.
    /// </summary>
    public class FormEditTranslateItem : Form
    {
        private Label labelLanguage;
        private Label labelPosition;
        private Label labelInput;
        private TextBox textBoxOutput;

        //-------------------------------------
        public string Language { get { return labelLanguage.Text; } set { labelLanguage.Text = value; } }
        public string Position { get { return labelPosition.Text; } set { labelPosition.Text = value; } }
        public string Input { get { return labelInput.Text; } set { labelInput.Text = value; } }
        public string Output { get { return textBoxOutput.Text; } set { textBoxOutput.Text = value; } }

        //-------------------------------------
        public FormEditTranslateItem()
        {
            labelLanguage = DialogLayout.Add(this, new Label(), "labelLanguage", string.Empty, 12, 12, 400, 20);
            labelPosition = DialogLayout.Add(this, new Label(), "labelPosition", string.Empty, 12, 36, 400, 20);
            labelInput = DialogLayout.Add(this, new Label(), "labelInput", string.Empty, 12, 60, 400, 20);
            textBoxOutput = DialogLayout.Add(this, new TextBox(), "textBoxOutput", string.Empty, 12, 84, 400, 20);
            // Controls sit 24 pixels apart from y 12. A client height of 149 leaves room below the
            // text box (84 plus 20) for the buttons at 114. The buttons at x 256 and 337 end at
            // 412, which leaves the same 12-pixel margin as on the left.
            DialogLayout.Dialog(this, "FormEditTranslateItem", "Text", 424, 149,
                                DialogLayout.Button(this, "buttonOk", "OK", 256, 114, DialogResult.OK),
                                DialogLayout.Button(this, "buttonCancel", "Abbrechen", 337, 114, DialogResult.Cancel));
        }
    }
}
