/*
 * Declares a main window that fills a grid from a DataTable. It also takes a caption and
 * read/write label strings for group and channel headings, and checks translated texts.
 */
using System.Data;

namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IMainWindow
    {
        /// <summary>
        /// Width and alignment arrays are passed with the table. The contract does not check their
        /// lengths against the columns.
        /// </summary>
        void FillTable(DataTable m_DataTable, ushort[] widthArray, ushort[] alignArray);

        void SetCaption(string p);

        /// <summary>
        /// These label strings are read/write, so the window holds them between translation and
        /// use.
        /// </summary>
        string MainWindow_Groupaddress { get; set; }

        string MainWindow_knxObj { get; set; }

        string MainWindow_DmxGruppe { get; set; }

        string MainWindow_DmxGruppen { get; set; }

        string MainWindow_DmxChannel { get; set; }

        string MainWindow_Maingroups { get; set; }

        string MainWindow_Midgroups { get; set; }

        string MainWindow_Subgroups { get; set; }

        void CheckTranslatedTexte();

    }
}
