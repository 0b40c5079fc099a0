/*
 * Defines a print line in 10-point bold Arial, which Printer uses for labels and for blank spacer
 * lines.
 */
using System.Drawing;

namespace WelraTia.Ett.Logic
{

    class PrintBoldText : PrintObj
    {
        public PrintBoldText(string text) : base(text)
        {
            Font = new Font("Arial", 10, FontStyle.Bold);
        }

        public PrintBoldText(string text, int tab) : base(text, tab)
        {
            Font = new Font("Arial", 10, FontStyle.Bold);
        }
    }
}
