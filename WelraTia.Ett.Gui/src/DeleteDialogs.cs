/*
 * Three confirmation dialogs, for deleting a DMX group, a DMX channel or KNX elements. Each shows
 * the affected elements in a read-only multiline text box and hands OK to its presenter. It
 * creates that presenter last, with itself as the view, and each dialog is wrapped in a
 * DialogForm.
 */
using System.Windows.Forms;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;

namespace WelraTia.Ett.Gui
{
    /// <summary>
    /// Bestätigung: DMX-Gruppe löschen.
    /// </summary>
    public class DelDmxGroup : DialogView, IDelDmxGroup
    {
        private TextBox textBox_Elements;
        private DelDmxGroupPresenter m_Presenter;

        public DelDmxGroup() : base(320)
        {
            textBox_Elements = Add("textBox_Elements", new TextBox { Multiline = true, ReadOnly = true }, null, 60);
            AddButtons();
            // Created after the text box, so SetElements already works if the presenter fills it
            // while being built.
            m_Presenter = new DelDmxGroupPresenter(this);
        }

        public void SetElements(string text) { textBox_Elements.Text = text; }

        protected override void Ok() { m_Presenter.Confirm(); }
    }

    public class DelDmxGroupForm : DialogForm
    {
        public DelDmxGroupForm() : base(new DelDmxGroup()) { }
    }

    /// <summary>
    /// Bestätigung: DMX-Kanal löschen.
    /// </summary>
    public class DelDmxChannel : DialogView, IDelDmxChannel
    {
        private TextBox textBox_Elements;
        private DelDmxChannelPresenter m_Presenter;

        public DelDmxChannel() : base(320)
        {
            textBox_Elements = Add("textBox_Elements", new TextBox { Multiline = true, ReadOnly = true }, null, 60);
            AddButtons();
            m_Presenter = new DelDmxChannelPresenter(this);
        }

        public void SetElements(string text) { textBox_Elements.Text = text; }

        protected override void Ok() { m_Presenter.Confirm(); }
    }

    public class DelDmxChannelForm : DialogForm
    {
        public DelDmxChannelForm() : base(new DelDmxChannel()) { }
    }

    /// <summary>
    /// Bestätigung: KNX-Bereich, -Gruppe oder -Adresse löschen; listet die betroffenen Elemente.
    /// </summary>
    public class DeleteKnxElement : DialogView, IDeleteKnxElement
    {
        private TextBox textBox_Elements;
        private DeleteKnxElementPresenter m_Presenter;

        public DeleteKnxElement() : base(320)
        {
            // Taller than the DMX dialogs' boxes and with a vertical scroll bar, so longer lists
            // stay readable.
            textBox_Elements = Add("textBox_Elements", new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical }, null, 100);
            AddButtons();
            m_Presenter = new DeleteKnxElementPresenter(this);
        }

        /// <summary>
        /// The array overload puts each element on its own line via Lines; the string overload
        /// replaces the text as a whole.
        /// </summary>
        public void SetTextBox(string[] text) { textBox_Elements.Lines = text; }

        public void SetTextBox(string text) { textBox_Elements.Text = text; }

        /// <summary>
        /// Unlike the DMX dialogs, OK here calls Execute rather than Confirm.
        /// </summary>
        protected override void Ok() { m_Presenter.Execute(); }
    }

    public class DeleteKnxElementForm : DialogForm
    {
        public DeleteKnxElementForm() : base(new DeleteKnxElement()) { }
    }
}
