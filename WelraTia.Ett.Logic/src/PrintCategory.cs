/*
 * Defines a print line in 14-point bold Arial, which Printer uses for section titles such as the
 * project settings and the DMX groups.
 */
using System.Drawing;

namespace WelraTia.Ett.Logic
{
    class PrintCategory : PrintObj
    {
        public PrintCategory(string text) : base(text)
        {
            Font = new Font("Arial", 14, FontStyle.Bold);
        }
        public PrintCategory(string text, int tab) : base(text, tab)
        {
            Font = new Font("Arial", 14, FontStyle.Bold);
        }
    }
}
