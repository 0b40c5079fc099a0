/*
 * Renders a page header div with an optional back button, a title heading and an optional update
 * button, all built as Token children in that order. Only the four-argument constructor sets an
 * update button and a polling group; the other two leave the button null, so no update button
 * appears.
 */
using ZALNOVIO.ALBEZO.DMX.Gateway3.Project.HTTP;
using System;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.jQuery
{
    public class DMXGw3jQueryHeader
    {
        /// <summary>
        /// Read when Build runs, so it can be changed after construction; defaults to theme a.
        /// </summary>
        public string Theme = "a";
        public string ID = String.Empty;
        public string Title = String.Empty;
        private string m_BackButton = String.Empty;
        private string m_UpdateButton = String.Empty;
        private string m_PollingGrp = String.Empty;

        public DMXGw3jQueryHeader(string _Title, string _BackButton, string _UpdateButton, string _PollingGrp)
        {
            // A null ID means the heading gets no id attribute.
            ID = null;
            Title = _Title;
            m_BackButton = _BackButton;
            m_UpdateButton = _UpdateButton;
            m_PollingGrp = _PollingGrp;
        }

        public DMXGw3jQueryHeader(string _ID, string _Title, string _BackButton)
        {
            ID = _ID;
            Title = _Title;
            m_BackButton = _BackButton;
            m_UpdateButton = null;
        }

        public DMXGw3jQueryHeader(string _Title, string _BackButton)
        {
            ID = null;
            Title = _Title;
            m_BackButton = _BackButton;
            m_UpdateButton = null;
        }


        public string Build()
        {
            // Created as Short, but the title content makes it render with a full closing tag.
            Token page = new Token("div");
            page.Add__data_role__header();
            page.Add__data_theme(Theme);

            // BackButton
            if (!String.IsNullOrEmpty(m_BackButton))
            {
                Token button = new Token_a();
                button.Add__data_role__button();
                button.Add__data_icon__arrow_l();
                button.Add_onclick("handleReturnFromSubroutine()");
                button.AddContent(m_BackButton);
                page.AddContent(button);
            }

            // Header
            Token header = new Token("h1");
            header.EndWithNewLine = false;
            if (!String.IsNullOrEmpty(ID))
            {
                header.AddAttribute("id", ID);
            }
            header.AddContent(Title);
            page.AddContent(header);

            // UpdateButton
            if (!String.IsNullOrEmpty(m_UpdateButton))
            {
                Token button = new Token_a();
                button.Add__data_role__button();
                // The polling group text is placed unquoted in the call, so "3" gives
                // handleMasterUpdate(3).
                button.Add_onclick("handleMasterUpdate(" + m_PollingGrp + ")");
                button.AddContent(m_UpdateButton);
                page.AddContent(button);
            }

            return page.Build();
        }

    }
}
