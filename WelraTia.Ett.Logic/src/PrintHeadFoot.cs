/*
 * Defines a print line in 8-point Times New Roman for page headers and footers.
 */
using System.Drawing;

namespace WelraTia.Ett.Logic
{
    class PrintHeadFoot : PrintObj
    {
        public PrintHeadFoot(string text) : base(text)
        {
            Font = new Font("Times New Roman", 8, FontStyle.Regular);
        }
    }
}
