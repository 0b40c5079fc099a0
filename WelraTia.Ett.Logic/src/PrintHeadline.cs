/*
 * Defines a print line in 12-point bold Arial, which Printer uses for the heading of each DMX
 * group.
 */
using System.Drawing;

namespace WelraTia.Ett.Logic
{
    class PrintHeadline : PrintObj
    {
        public PrintHeadline(string text) : base(text)
        {
            Font = new Font("Arial", 12, FontStyle.Bold);
        }

        public PrintHeadline(string text, int tab) : base(text, tab)
        {
            Font = new Font("Arial", 12, FontStyle.Bold);
        }
    }
}
