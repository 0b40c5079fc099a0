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
        private Button buttonOk;
        private Button buttonCancel;

        //-------------------------------------
        public string Language { get { return labelLanguage.Text; } set { labelLanguage.Text = value; } }
        public string Position { get { return labelPosition.Text; } set { labelPosition.Text = value; } }
        public string Input { get { return labelInput.Text; } set { labelInput.Text = value; } }
        public string Output { get { return textBoxOutput.Text; } set { textBoxOutput.Text = value; } }

        //-------------------------------------
        public FormEditTranslateItem()
        {
            labelLanguage = new Label();
            labelLanguage.Name = "labelLanguage";
            labelLanguage.SetBounds(12, 12, 400, 20);

            labelPosition = new Label();
            labelPosition.Name = "labelPosition";
            labelPosition.SetBounds(12, 36, 400, 20);

            labelInput = new Label();
            labelInput.Name = "labelInput";
            labelInput.SetBounds(12, 60, 400, 20);

            textBoxOutput = new TextBox();
            textBoxOutput.Name = "textBoxOutput";
            textBoxOutput.SetBounds(12, 84, 400, 20);

            buttonOk = new Button();
            buttonOk.Name = "buttonOk";
            buttonOk.Text = "OK";
            buttonOk.SetBounds(256, 114, 75, 23);
            buttonOk.DialogResult = DialogResult.OK;

            buttonCancel = new Button();
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Text = "Abbrechen";
            buttonCancel.SetBounds(337, 114, 75, 23);
            buttonCancel.DialogResult = DialogResult.Cancel;

            Name = "FormEditTranslateItem";
            Text = "Text";
            ClientSize = new System.Drawing.Size(424, 149);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            Controls.AddRange(new Control[] { labelLanguage, labelPosition, labelInput, textBoxOutput, buttonOk, buttonCancel });
        }
    }
}
