/*
 * Builds a content div holding a primary div, padded with twelve line breaks, and a grey secondary
 * div, with a comment after each closing tag.
 */
using ZALNOVIO.ALBEZO.DMX.Gateway3.Project.HTTP;
using System;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.jQuery
{
    public class DMXGw3jQueryPageContent
    {
        public string Primary;
        public string Secondary;

        public string Build()
        {
            Token page = new Token("div", Token.Type.Normal);
            page.Comment = "content";
            page.AddAttribute("data-role", "content");

            Token primary = new Token("div", Token.Type.Normal);
            primary.Comment = "/content-primary";
            primary.AddAttribute("class", "content-primary");
            // A null Primary or Secondary adds nothing, since C# string concatenation treats null
            // as empty.
            primary.AddContent(Primary);

            // Twelve <br> tags, the same padding that DMXGw3ContentButtos writes after its list.
            for (int i = 0; i < 12; i++)
            {
                primary.AddContent("<br>");
            }

            primary.AddContent(Environment.NewLine);

            page.AddContent(primary);

            Token secondary = new Token("div", Token.Type.Normal);
            secondary.Comment = "content-secondary";
            secondary.AddAttribute("class", "content-secondary");
            secondary.AddAttribute("data-theme", "d");
            secondary.AddAttribute("style", "background-color:#E4E4E4");
            secondary.AddContent(Secondary);
            page.AddContent(secondary);

            return page.Build();
        }
    }
}
