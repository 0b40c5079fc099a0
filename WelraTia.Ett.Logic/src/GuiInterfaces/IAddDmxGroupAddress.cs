/*
 * View contract for choosing a group address from a filled table.
 */
namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IAddDmxGroupAddress
    {
        void FillTable(System.Data.DataTable dataTable);
        int GetSelectedAddressIndex();

        void CloseWindow();

        void showNotification(string p);
    }
}
