/*
 * Defines a print line in 10-point regular Arial, which Printer uses for ordinary lines such as
 * settings and channel values.
 */
using System.Drawing;

namespace WelraTia.Ett.Logic
{
    class PrintText : PrintObj
    {
        public PrintText(string text) : base(text)
        {
            Font = new Font("Arial", 10, FontStyle.Regular);
        }

        public PrintText(string text, int tab) : base(text, tab)
        {
            Font = new Font("Arial", 10, FontStyle.Regular);
        }
    }
}
