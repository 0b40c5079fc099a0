namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IEditDmxGroup
    {
        void showNotification(string p);

        string GetName();

        void SetName(string p);

        int StartChannel { get; set; }

        void CloseWindow();
    }
}
