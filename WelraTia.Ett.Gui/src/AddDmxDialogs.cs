/*
 * Two dialog views for adding DMX data, each wrapped in a DialogForm: one picks a group type and a
 * start channel, the other a name and a channel type for a new channel in a group. Each view first
 * builds its controls, then creates its presenter with itself as the view, and hands OK to that
 * presenter's Save. The presenter reaches the controls through the getters and setters here.
 */
using System.Windows.Forms;
using ZALNOVIO.ALBEZO.Language;
using WelraTia.Ett.Data;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;

namespace WelraTia.Ett.Gui
{
    /// <summary>
    /// Neue DMX-Gruppe: Gruppentyp aus der Liste und Startkanal.
    /// </summary>
    public class AddDmxGroup : DialogView, IAddDmxGroup
    {
        private ListBox listBox_Typ;
        private NumericUpDown numericUpDown_StartChannel;
        private AddDmxGroupPresenter m_Presenter;

        public AddDmxGroup() : base(320)
        {
            listBox_Typ = Add("listBox_Typ", new ListBox(), "label_Typ", 90);
            // The range holds the start channel within 1..MAX_DMX_CHANNELS, so GetStartChannel
            // returns a value in that range.
            numericUpDown_StartChannel = Add("numericUpDown_StartChannel", new NumericUpDown { Minimum = 1, Maximum = FixValues.MAX_DMX_CHANNELS }, "label_StartChannel");
            AddButtons();
            // Created after the controls, so they already exist if the presenter calls back into
            // the view while it is being built.
            m_Presenter = new AddDmxGroupPresenter(this);
        }

        public void BuildListBox(string[] typArray)
        {
            // Appends without clearing, unlike SetDmxChannel; selecting the first entry makes the
            // index 0 instead of -1 whenever the list has entries.
            listBox_Typ.Items.AddRange(typArray);
            if (listBox_Typ.Items.Count > 0) listBox_Typ.SelectedIndex = 0;
        }

        public void EnableUi(bool bol)
        {
            listBox_Typ.Enabled = bol;
            numericUpDown_StartChannel.Enabled = bol;
            btn_Ok.Enabled = bol;
        }

        public string GetSelListBoxElement() { return listBox_Typ.Text; }

        public int GetSelListBoxElementIndex() { return listBox_Typ.SelectedIndex; }

        /// <summary>
        /// NumericUpDown throws ArgumentOutOfRangeException for a value outside its range, so p
        /// must lie in 1..MAX_DMX_CHANNELS.
        /// </summary>
        public void SetStartChannel(ushort p) { numericUpDown_StartChannel.Value = p; }

        public ushort GetStartChannel() { return (ushort)numericUpDown_StartChannel.Value; }

        protected override void Ok() { m_Presenter.Save(); }
    }

    public class AddDmxGroupForm : DialogForm
    {
        public AddDmxGroupForm() : base(new AddDmxGroup()) { }
    }

    /// <summary>
    /// Neuer DMX-Kanal in einer Gruppe: Bezeichnung und Kanaltyp.
    /// </summary>
    public class AddDmxChannel : DialogView, IAddDmxChannel
    {
        private TextBox textBox_Name;
        private ListBox listBox_Channel;
        private AddDmxChannelPresenter m_Presenter;

        public AddDmxChannel() : base(320)
        {
            textBox_Name = Add("textBox_Name", new TextBox(), "label_Name");
            listBox_Channel = Add("listBox_Channel", new ListBox(), "label_Channel", 90);
            AddButtons();
            m_Presenter = new AddDmxChannelPresenter(this);
        }

        public string GetName() { return textBox_Name.Text; }

        public void SetName(string name) { textBox_Name.Text = name; }

        public string GetDmxChannel() { return listBox_Channel.Text; }

        public void SetDmxChannel(string[] channel)
        {
            // Clearing first makes each call replace the entries; with an empty array nothing is
            // selected and GetDmxChannelIndex returns -1.
            listBox_Channel.Items.Clear();
            listBox_Channel.Items.AddRange(channel);
            if (channel.Length > 0) listBox_Channel.SelectedIndex = 0;
        }

        public int GetDmxChannelIndex() { return listBox_Channel.SelectedIndex; }

        public void EnableList(bool value) { listBox_Channel.Enabled = value; }

        public void TranslateNotifications(ETTTranslatedTextCollection texte, string RegionName, string nameSpace)
        {
            // The namespace goes first and the region second, the reverse of this method's own
            // parameter order.
            ETTTranslator.Instance.Translate(nameSpace, RegionName, texte);
        }

        protected override void Ok() { m_Presenter.Save(); }
    }

    public class AddDmxChannelForm : DialogForm
    {
        public AddDmxChannelForm() : base(new AddDmxChannel()) { }
    }
}
