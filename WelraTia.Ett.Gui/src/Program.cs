using System;
using System.Windows.Forms;

namespace WelraTia.Ett.Gui
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung. args[0] = Projektdatei (optional).
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormGui(args));
        }
    }
}
