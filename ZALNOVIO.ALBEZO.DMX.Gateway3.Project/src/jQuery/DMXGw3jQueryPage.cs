/*
 * Wraps collected content in a page div carrying an id, a class and a selected flag, with banner
 * comments of asterisks around it. Each AddContent overload renders its argument at once and
 * appends the text. The call order is therefore the output order, and later changes to an added
 * object do not show.
 */
using ZALNOVIO.ALBEZO.DMX.Gateway3.Project.HTTP;
using System;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.jQuery
{
    public class DMXGw3jQueryPage
    {
        private string m_PageID;
        private string m_PageTitle;
        public bool IsSelected;
        public bool HasBackButton = true;

        private string m_Content = String.Empty;

        public DMXGw3jQueryPage(string _PageID, string _PageTitle)
        {
            m_PageID = _PageID;
            m_PageTitle = _PageTitle;
        }

        public void AddContent(string _Text)
        {
            m_Content = m_Content + _Text;
        }

        public void AddContent(Token _Token)
        {
            m_Content = m_Content + _Token.Build();
        }

        public void AddContent(DMXGw3jQueryHeader _Page)
        {
            m_Content = m_Content + _Page.Build();
        }

        public void AddContent(DMXGw3jQueryPageContent _Page)
        {
            m_Content = m_Content + _Page.Build();
        }

        public string Build()
        {
            string result = String.Empty;
            // Example: id p1 and title Home give page #p1 = 'Home', used both in the banner and
            // after the closing div.
            string PageLine = String.Format("page #{0} = '{1}'", m_PageID, m_PageTitle);

            result = result + HTML.CommentAstericLine();
            result = result + HTML.Comment(PageLine);
            result = result + HTML.CommentAstericLine();

            Token page = new Token("div", Token.Type.Normal);
            page.Comment = PageLine;
            page.Add__data_role__page();
            page.Add_class("type-interior");
            page.Add_id(m_PageID);
            // Written as text, so a page that is not selected still carries selected="false".
            page.Add_selected(IsSelected ? "true" : "false");
            page.AddContent(m_Content);

            result = result + page.Build();

            result = result + HTML.CommentAstericLine() + Environment.NewLine;

            return result;
        }
    }
}
