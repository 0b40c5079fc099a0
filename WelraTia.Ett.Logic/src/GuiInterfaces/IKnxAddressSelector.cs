/*
 * Declares an address picker that fills from a DataTable and reports the selection as an index or
 * as a read/write object.
 */
using System.Data;

namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IKnxAddressSelector
    {
        void FillTable(DataTable dataTable);

        int GetSelectedAddressIndex();

        void showNotification(string p);

        object SelectedAddress { get; set; }
    }
}
