/*
 * List dialog from which the user picks one item. Add fills the list and can preselect an entry,
 * and Selected returns the chosen object, or null if none is chosen.
 */
using System.Windows.Forms;

namespace ZALNOVIO.ALBEZO.Language.Forms
{
    /// <summary>
    /// Plain choice of one language from a list (ETTTranslator.SelectLanguage, LanguageCreate).
    /// </summary>
    public class FormSelectLanguage : Form
    {
        private ListBox listBoxLanguages;

        //-------------------------------------
        public object Selected
        {
            get { return listBoxLanguages.SelectedItem; }
        }

        //-------------------------------------
        public FormSelectLanguage()
        {
            listBoxLanguages = DialogLayout.Add(this, new ListBox(), "listBoxLanguages", string.Empty, 12, 12, 300, 200);
            // A double-click closes the dialog with OK only while Selected is not null, but the OK
            // button itself does not check this.
            listBoxLanguages.DoubleClick += (s, e) => { if (Selected != null) { DialogResult = DialogResult.OK; Close(); } };
            DialogLayout.Dialog(this, "FormSelectLanguage", "Sprache / Language", 324, 257,
                                DialogLayout.Button(this, "buttonOk", "OK", 156, 222, DialogResult.OK),
                                DialogLayout.Button(this, "buttonCancel", "Abbrechen", 237, 222, DialogResult.Cancel));
        }

        //-------------------------------------
        public void Add(object _Item, bool _Selected)
        {
            int idx = listBoxLanguages.Items.Add(_Item);
            // Each call with true moves the selection, so the last item added with true stays
            // selected.
            if (_Selected)
                listBoxLanguages.SelectedIndex = idx;
        }
    }
}
