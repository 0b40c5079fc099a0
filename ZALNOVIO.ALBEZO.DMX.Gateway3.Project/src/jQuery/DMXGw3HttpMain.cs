/*
 * Assembles a complete HTML page as a string: doctype, comments, a head with meta tags,
 * stylesheets, script includes and an inline script of generated constants, then a body holding
 * whatever text was passed to AddContent beforehand. Build composes the head and body as Token
 * trees. Because Token.AddContent renders a child immediately, each parent is filled before it is
 * added to its own parent. The inline script turns group, channel, text and polling data into
 * global JavaScript variables that the included scripts can read.
 */
using ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Data;
using ZALNOVIO.ALBEZO.DMX.Gateway3.Project.HTTP;
using ZALNOVIO.ALBEZO.Language;
using System;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.jQuery
{
    public class DMXGw3HttpMain
    {
        private string m_Title;
        private string m_Language;
        private string m_Content;

        public DMXGw3HttpMain(string _Title, string _Language)
        {
            m_Title = _Title; 
            m_Language = _Language;
            m_Content = String.Empty;
        }

        private void MetaEquiv(Token _Parent, string _Equiv, string _Content)
        {
            Token m = new Token("meta", Token.Type.Short);
            m.AddAttribute("http-equiv", _Equiv);
            m.AddAttribute("content", _Content);
            _Parent.AddContent(m);
        }

        private void MetaName(Token _Parent, string _Name, string _Content)
        {
            Token m = new Token("meta", Token.Type.Short);
            m.AddAttribute("name", _Name);
            m.AddAttribute("content", _Content);
            _Parent.AddContent(m);
        }

        private void LinkStyleSheet(Token _Parent, string _Href)
        {
            Token m = new Token("link", Token.Type.Short);
            m.AddAttribute("rel", "stylesheet");
            m.AddAttribute("type", "text/css");
            m.AddAttribute("href", _Href);
            _Parent.AddContent(m);
        }

        /// <summary>
        /// Uses Inline so that the empty script renders with an explicit &lt;/script&gt;, which
        /// HTML requires for script elements.
        /// </summary>
        private void ScriptJavaScript(Token _Parent, string _Src)
        {
            Token m = new Token("script", Token.Type.Inline);
            m.AddAttribute("language", "javascript");
            m.AddAttribute("type", "text/javascript");
            m.AddAttribute("src", _Src);
            _Parent.AddContent(m);
        }

        private static void ScriptConstJSDebug(Token _Parent)
        {
            // The flag is a local constant, so the output is always var __DEBUG__ = false;.
            bool flag = false;
            _Parent.AddContent("var __DEBUG__ = " + (flag ? "true" : "false") + ";\n");
        }

        private void ScriptConstJSisMaster(Token _Parent, bool _IsMaster)
        {
            _Parent.AddContent("var __IS_MASTER__ = " + (_IsMaster ? "true" : "false") + ";\n");
        }

        /// <summary>
        /// Writes every group tag as a quoted string in a JavaScript array. The comma is added
        /// before the wrap check, so a break falls after the comma, and the counter adds the tag
        /// length plus 3 for the quotes and the comma. Example: tags A1 and B2 give var arrayDMXID
        /// = ["A1","B2"]; with two-character tags each entry adds 5, so each line holds 17 entries.
        /// No groups give an empty array.
        /// </summary>
        private static void ScriptConstJSDMXGrpIDs(Token _Parent, DMXGroupCollection _DMXGroups)
        {
            int length = 0;
            string str = string.Empty;

            foreach (DMXGroup group in _DMXGroups.Groups)
            {
                if (!String.IsNullOrEmpty(str))
                {
                    str = str + "," ;
                }

                if (length > 80)                    // Zeilenumbruch
                {
                    str = str + "\n\t";
                    length = 0;
                }

                str = str + "\"" + group.Tag + "\"";
                length = length + group.Tag.Length + 3;
            }

            _Parent.AddContent("var arrayDMXID = [" + str + "];\n");
        }

        private static void ScriptConstJSDMXGrpNames(Token _Parent, DMXGroupCollection _DMXGroups)
        {
            int length = 0;
            string str = string.Empty;

            foreach (DMXGroup group in _DMXGroups.Groups)
            {
                if (!String.IsNullOrEmpty(str))
                {
                    str = str + ",";
                }

                if (length > 80)                    // Zeilenumbruch
                {
                    str = str + "\n\t";
                    length = 0;
                }

                // Names go through EscapeJsString so that quotes, backslashes, angle brackets and
                // line breaks cannot end the string literal or the script element.
                str = str + "\"" + EscapeJsString(group.Name) + "\"";
                length = length + group.Name.Length + 3;
            }

            _Parent.AddContent("var arrayDMXName = [" + str + "];\n");
        }

        private static string EscapeJsString(string _Text)
        {
            return _Text.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("<", "\\u003c").Replace(">", "\\u003e").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        /// <summary>
        /// Emits one array per group, named arrayDMX plus the group tag, holding each channel's KNX
        /// object number in channel order. The wrap counter grows by the group tag's length plus 3
        /// per channel, so with a two-character tag each line holds 17 numbers.
        /// </summary>
        private static void ScriptConstJSDMXChannelNrs(Token _Parent, DMXGroupCollection _DMXGroups)
        {
            foreach (DMXGroup group in _DMXGroups.Groups)
            {
                String arrayName = "arrayDMX" + group.Tag;

                int length = 0;
                int knxNr = 0;
                string detailText = String.Empty;

                // The later checks override earlier ones, so a channel with several objects
                // reports the value object first, then switch, then dimming. A channel with none
                // reports 0.
                foreach (DMXChannel m_Channel in group.Channels)
                {
                    knxNr = 0;
                    if (m_Channel.KNXObjDimming != null)
                    {
                        knxNr = m_Channel.KNXObjDimming.Nummer;
                    }
                    if (m_Channel.KNXObjSwitch != null)
                    {
                        knxNr = m_Channel.KNXObjSwitch.Nummer;
                    }
                    if (m_Channel.KNXObjValue != null)
                    {
                        knxNr = m_Channel.KNXObjValue.Nummer;
                    }

                    if (!String.IsNullOrEmpty(detailText))
                    {
                        detailText = detailText + ",";
                    }

                    if (length > 80)                    // Zeilenumbruch
                    {
                        detailText = detailText + "\n\t";
                        length = 0;
                    }

                    // The numbers are quoted, so the script receives strings such as "12" rather
                    // than numbers.
                    detailText = detailText + "\"" + knxNr + "\"";
                    length = length + group.Tag.Length + 3;
                }

                _Parent.AddContent("var " + arrayName + " = [" + detailText + "];\n");
            }
        }

        private static void ScriptConstJSBuildText(Token _Parent, ETTTranslatedTextCollection _Texte, string _Text)
        {
            // The key doubles as the JavaScript variable name, and the translated text is placed
            // between single quotes, e.g. var TXT2_SCENE_SAVED = 'translated text';.
            _Parent.AddContent("var " + _Text + " = '" + _Texte.Value(_Text) + "';\n");
        }

        private void ScriptConstJSTexte(Token _Parent, ETTTranslatedTextCollection _Texte)
        {
            // Each of these keys becomes a global variable of the same name for the page scripts.
            ScriptConstJSBuildText(_Parent, _Texte, "TXT2_NO_NAME_DEFINED");
            ScriptConstJSBuildText(_Parent, _Texte, "TXT2_NO_DMXGRP_DEFINED");
            ScriptConstJSBuildText(_Parent, _Texte, "TXT2_SCENE_NAME_EXISTS");
            ScriptConstJSBuildText(_Parent, _Texte, "TXT2_SCENE_SAVED");
            ScriptConstJSBuildText(_Parent, _Texte, "TXT2_SCENE_DELETED");
            ScriptConstJSBuildText(_Parent, _Texte, "TXT2_QUESTION_SCENE_DELETE");
            ScriptConstJSBuildText(_Parent, _Texte, "TXT2_WRONG_CHARSET");
            ScriptConstJSBuildText(_Parent, _Texte, "TXT2_CHANNEL_CONFLICT");
        }

        private void ScriptConstJS(Token _Parent, DMXGroupCollection _DMXGroups, ETTTranslatedTextCollection _Texte, listDMXPollingVars _ListTokenIdKnxObjs)
        {
            // Added as raw text to the head after the script includes, so browsers run this block
            // after those scripts.
            _Parent.AddContent("<script type=\"text/javascript\">\n");

            ScriptConstJSDebug(_Parent);
            ScriptConstJSisMaster(_Parent, _DMXGroups.IsMaster);
            ScriptConstJSDMXGrpNames(_Parent, _DMXGroups);
            ScriptConstJSDMXGrpIDs(_Parent, _DMXGroups);
            ScriptConstJSDMXChannelNrs(_Parent, _DMXGroups);
            ScriptConstJSTexte(_Parent, _Texte);
            // Appends the polling variables, each already ending in a line break, or nothing when
            // no variable has items.
            _Parent.AddContent(_ListTokenIdKnxObjs.Build());

            _Parent.AddContent("</script>\n");
        }

        private void AddFavicon(Token _Parent)
        {
            Token linkParent = new Token_link();
            linkParent.Add_rel("shortcut icon");
            linkParent.Add_type("image/x-icon");
            linkParent.Add_href("/remote/favicon.ico");
            _Parent.AddContent(linkParent);
        }

        public void AddContent(string _Text)
        {
            m_Content = m_Content + _Text;
        }

        public string Build(DMXGroupCollection _DMXGroups, ETTTranslatedTextCollection _Texte, listDMXPollingVars _ListTokenIdKnxObjs)
        {
            string result = String.Empty;

            result = result + HTML.DocType("html");
            result = result + HTML.Comment("UTF8 (ohne BOM) [ÄÖÜßäöü€]");

            // Local build time to the minute, so two pages built in different minutes differ even
            // with equal input.
            result = result + HTML.Comment(DateTime.Now.ToString("yyyy-MM-dd HH:mm"));

            Token HTMLParent = new Token("html", Token.Type.Normal);
            Token HeadParent = new Token("head", Token.Type.Normal);

            // The title is Inline, so an empty m_Title still gives <title></title> rather than a
            // self-closing tag.
            Token TitleParent = new Token("title", m_Title, Token.Type.Inline);
            HeadParent.AddContent(TitleParent);

            // Favicon
            AddFavicon(HeadParent);

            HeadParent.AddContent(HTML.Comment("HTTP-EQUIV"));
            MetaEquiv(HeadParent, "content-type", "text/html; charset=utf-8");
            MetaEquiv(HeadParent, "cache-control", "no-cache");
            MetaEquiv(HeadParent, "pragma", "no-cache");
            MetaEquiv(HeadParent, "content-language", m_Language);
            HeadParent.AddContent(HTML.Comment("META"));
            MetaName(HeadParent, "viewport", "user-scalable=no, width=device-width, initial-scale=1");
            HeadParent.AddContent(HTML.Comment("APPLE"));
            MetaName(HeadParent, "apple-mobile-web-app-capable", "yes");
            MetaName(HeadParent, "apple-mobile-web-app-status-bar-style", "black");
            HeadParent.AddContent(HTML.Comment("CSS"));
            LinkStyleSheet(HeadParent, "css/jquery.mobile-1.0.1.min.css");
            LinkStyleSheet(HeadParent, "css/jqm-docs.css");
            LinkStyleSheet(HeadParent, "css/colorPicker.css");
            HeadParent.AddContent(HTML.Comment("jQuery mobile"));
            ScriptJavaScript(HeadParent, "jqm/jquery.js");
            ScriptJavaScript(HeadParent, "jqm/jquery.mobile-1.0.1.min.js");
            HeadParent.AddContent(HTML.Comment("JavaScript"));
            ScriptJavaScript(HeadParent, "js/dmxg3_const.js");
            ScriptJavaScript(HeadParent, "js/dmxg3_global.js");
            ScriptJavaScript(HeadParent, "js/dmxg3_helper.js");
            ScriptJavaScript(HeadParent, "js/dmxg3_ajax.js");
            ScriptJavaScript(HeadParent, "js/dmxg3_protocol.js");
            ScriptJavaScript(HeadParent, "js/dmxg3_color.js");
            ScriptJavaScript(HeadParent, "js/dmxg3_picker.js");
            ScriptJavaScript(HeadParent, "js/dmxg3_handler.js");
            ScriptJavaScript(HeadParent, "js/dmxg3_scene.js");
            ScriptJavaScript(HeadParent, "js/dmxg3_gwinfo.js");
            ScriptJavaScript(HeadParent, "js/dmxg3_diagnose.js");
            ScriptJavaScript(HeadParent, "js/dmxg3_polling.js");
            ScriptConstJS(HeadParent, _DMXGroups, _Texte, _ListTokenIdKnxObjs);

            // Added only now because AddContent(Token) renders the head immediately; anything
            // added to HeadParent after this line would be lost.
            HTMLParent.AddContent(HeadParent);

            Token BodyParent = new Token("body", Token.Type.Normal);
            // The body's onload calls eventLoaded(), a global function that the page scripts must
            // define.
            BodyParent.AddAttribute("lang", m_Language);
            BodyParent.AddAttribute("onload", "eventLoaded()");

            // Body markup collected through AddContent before Build; m_Content is not cleared, so
            // a second Build repeats the same body.
            BodyParent.AddContent(m_Content);

            HTMLParent.AddContent(BodyParent);

            // The doctype and comments come before the html element, which is built last with all
            // its children already rendered.
            return result + HTMLParent.Build();
        }



    }
}
