/*
 * Holds one printable line: its text, a font that subclasses set, and an indent level. Printer
 * multiplies the indent level by 10 to get the offset from the left margin.
 */
using System.Drawing;

namespace WelraTia.Ett.Logic
{
    class PrintObj
    {
        public string Text { get; set; }
        public Font Font { get; set; }
        public int Tabulator { get; set; }

        public PrintObj(string text)
        {
            Text = text;
            Tabulator = 0;
        }

        public PrintObj(string text, int t)
        {
            Text = text;
            Tabulator = t;
        }
    }
}
