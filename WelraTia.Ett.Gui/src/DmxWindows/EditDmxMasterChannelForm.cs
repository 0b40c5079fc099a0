namespace WelraTia.Ett.Gui.DmxWindows
{
    /// <summary>
    /// Fenster zum Bearbeiten des DMX-Masterkanals (<see cref="EditDmxMasterChannel"/>).
    /// </summary>
    public class EditDmxMasterChannelForm : DialogForm
    {
        public EditDmxMasterChannelForm() : base(new EditDmxMasterChannel()) { }
    }
}
