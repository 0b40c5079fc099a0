/*
 * Collects reference and text pairs and renders them as one jQuery Mobile listview of in-page
 * links, wrapped in a content-primary div. ToString writes the markup line by line into the
 * m_Result field through AddLine, using the filter and mini flags as they are at that moment.
 */
using System;
using System.Collections.Generic;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.jQuery
{
    class DMXGw3ContentItem
    {
        public string Ref { get; private set; }
        public string Text { get; private set; }

        public DMXGw3ContentItem(string _Ref, string _Text)
        {
            Ref = _Ref;
            Text = _Text;
        }
    }


    public class DMXGw3ContentButtos
    {
        private string m_Ref;
        private string m_Result;
        private List<DMXGw3ContentItem> m_Items;

        public string DataFilterPlaceholder { get; set; }
        public bool hasDataFilter { get; set; }
        public bool isDataMini { get; set; }

        public DMXGw3ContentButtos(string _Ref)
        {
            m_Ref = _Ref;
            m_Items = new List<DMXGw3ContentItem>();
        }

        public void Add(string _Ref, string _Text)
        {
            m_Items.Add(new DMXGw3ContentItem(_Ref, _Text));
        }

        private void AddLine(string _Line)
        {
            m_Result = m_Result + _Line + Environment.NewLine;
        }

        public override string ToString()
        {
            // Resets the buffer, because AddLine appends to the field and a second ToString call
            // would otherwise repeat the whole list.
            m_Result = String.Empty;
            string strAttr = String.Empty;

            AddLine("<div class=\"content-primary\">");

            strAttr = " id=\"" + m_Ref + "\" data-role=\"listview\" data-inset=\"true\" data-filter=\"" + (hasDataFilter ? "true" : "false") + "\" selected=\"true\" data-theme=\"a\" data-mini=\"" + (isDataMini ? "true" : "false") + "\"";

            if (hasDataFilter)
            {
                // The placeholder is written only when the filter is on; otherwise
                // DataFilterPlaceholder is ignored.
                strAttr = strAttr + " data-filter-placeholder=\"" + DataFilterPlaceholder + "\"";
            }

            AddLine("<ul" + strAttr + ">");

            foreach (DMXGw3ContentItem item in m_Items)
            {
                // Each item becomes a link to #Ref, in insertion order; an empty list still yields
                // an empty ul element.
                AddLine("<li><a href=\"#" + item.Ref + "\">");
                AddLine("<table><tr>");
                AddLine("<td><h3>" + item.Text + "</h3></td>");
                AddLine("</tr></table></a></li>");
            }

            AddLine("</ul>");

            AddLine("<br><br><br><br><br><br><br><br><br><br><br><br>");
            AddLine("</div><!-- /content-primary --> ");

            return m_Result;
        }
    }
}
