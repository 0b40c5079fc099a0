using System.Windows.Forms;

namespace ZALNOVIO.ALBEZO.Language.Forms
{
    /// <summary>
    /// Plain choice of one language from a list (ETTTranslator.SelectLanguage, LanguageCreate).
    /// </summary>
    public class FormSelectLanguage : Form
    {
        private ListBox listBoxLanguages;
        private Button buttonOk;
        private Button buttonCancel;

        //-------------------------------------
        public object Selected
        {
            get { return listBoxLanguages.SelectedItem; }
        }

        //-------------------------------------
        public FormSelectLanguage()
        {
            listBoxLanguages = new ListBox();
            listBoxLanguages.Name = "listBoxLanguages";
            listBoxLanguages.SetBounds(12, 12, 300, 200);
            listBoxLanguages.DoubleClick += (s, e) => { if (Selected != null) { DialogResult = DialogResult.OK; Close(); } };

            buttonOk = new Button();
            buttonOk.Name = "buttonOk";
            buttonOk.Text = "OK";
            buttonOk.SetBounds(156, 222, 75, 23);
            buttonOk.DialogResult = DialogResult.OK;

            buttonCancel = new Button();
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Text = "Abbrechen";
            buttonCancel.SetBounds(237, 222, 75, 23);
            buttonCancel.DialogResult = DialogResult.Cancel;

            Name = "FormSelectLanguage";
            Text = "Sprache / Language";
            ClientSize = new System.Drawing.Size(324, 257);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            Controls.AddRange(new Control[] { listBoxLanguages, buttonOk, buttonCancel });
        }

        //-------------------------------------
        public void Add(object _Item, bool _Selected)
        {
            int idx = listBoxLanguages.Items.Add(_Item);
            if (_Selected)
                listBoxLanguages.SelectedIndex = idx;
        }
    }
}
