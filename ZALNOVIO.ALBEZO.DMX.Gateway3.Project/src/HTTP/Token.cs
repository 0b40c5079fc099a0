/*
 * Builds one HTML element as a string from a name, a render mode, an attribute string and a
 * content string, which only grow by appending until Build turns them into markup. Child elements
 * are nested by passing them to AddContent. That call runs the child's Build at once and stores
 * the text, so a child must be complete before it is added. Build picks the closing form from the
 * mode and from whether content is empty, then CNL appends an optional trailing comment and a line
 * break. The Add_ helpers all write through AddAttribute with fixed names or values.
 */
using System;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.HTTP
{
    public class Token
    {
        /// <summary>
        /// Der Name des Tokens (zB. "<head>" hat "head" als Name)
        /// </summary>
        public String Name { get; private set; }
        /// <summary>
        /// Optionaler Kommentar wird an "</> + Comment" gehängt.
        /// </summary>
        public String Comment = String.Empty;
        /// <summary>
        /// When true, CNL ends the element with Environment.NewLine after its closing tag and
        /// optional comment; when false, the next text continues on the same line.
        /// </summary>
        public bool EndWithNewLine = true;
        /// <summary>
        /// Der Token enthält weitere, geschachtelte Tokens.
        /// </summary>

        private String m_Content;
        /// <summary>
        /// Der Token enthält einen oder mehrere Tags-Parameter (zB. <td colspan="4">, mit Add_colspan(ITEM_DETAIL_MAX_ROWS)).
        /// </summary>
        private String m_Attribute;

        /// <summary>
        /// Render modes as Build uses them: with no content, Normal and Inline give an open and
        /// close pair, Short a self-closing tag and Alone a bare open tag; with content, Normal
        /// puts a line break after the open tag, Short and Inline keep everything on one line, and
        /// Alone throws.
        /// </summary>
        public enum Type : int
        {
            Normal = 0,
            Short = 1,
            Inline = 2,
            Alone = 3
        };
        /// <summary>
        /// Set only by the constructors, so a token's mode is fixed once it is created.
        /// </summary>
        public Type Typ { get; private set; }

        /// <summary>
        /// Base constructor that the other three chain into; content and attributes start as empty
        /// strings.
        /// </summary>
        public Token(String _Name, Type _Type)
        {
            Name = _Name;
            Typ = _Type;
            m_Content = String.Empty;
            m_Attribute = String.Empty;
        }

        public Token(String _Name, String _Content, Type _Type) : this(_Name, _Type)
        {
            m_Content = _Content;
        }

        /// <summary>
        /// A name alone gives a Short token, so it self-closes until content is added.
        /// </summary>
        public Token(String _Name) : this(_Name, Type.Short)
        { }

        /// <summary>
        /// A name plus content gives an Inline token, e.g. new Token("title", "Home") builds
        /// &lt;title&gt;Home&lt;/title&gt; on one line.
        /// </summary>
        public Token(String _Name, String _Content) : this(_Name, _Content, Type.Inline)
        { }

        /// <summary>
        /// Suffix written after every closing form: a comment "&lt;!-- /X --&gt;" when Comment is
        /// set, then a line break when EndWithNewLine is true; with neither it returns an empty
        /// string.
        /// </summary>
        private String CNL()
        {
            String result = String.Empty;

            if (!String.IsNullOrEmpty(Comment))
            {
                result = result + "<!-- /" + Comment + " -->";
            }

            if (EndWithNewLine)
            {
                result = result + Environment.NewLine;
            }

            return result;
        }

        public string Build()
        {
            string result = String.Empty;

            result = result + "<" + Name;       // token
            result = result + m_Attribute;      // token parameter

            if (String.IsNullOrEmpty(m_Content))
            {
                switch (Typ)
                {
                    case Type.Normal:
                    case Type.Inline:
                        result = result + "></" + Name + ">" + CNL();
                        break;
                    case Type.Short:
                        // Example: new Token("td") after Add_colspan("4") gives <td colspan="4" />
                        // followed by CNL.
                        result = result + " />" + CNL();
                        break;
                    case Type.Alone:
                        result = result + ">" + CNL();
                        break;
                }
            }
            else
            {
                switch (Typ)
                {
                    case Type.Normal:
                        // Normal puts a line break after the open tag only; the content must
                        // supply its own trailing break before the closing tag.
                        result = result + ">" + Environment.NewLine;
                        result = result + m_Content;
                        result = result + "</" + Name + ">" + CNL();
                        break;
                    // A Short token that has received content renders like Inline, with a full
                    // closing tag.
                    case Type.Short:
                    case Type.Inline:
                        result = result + ">";
                        result = result + m_Content;
                        result = result + "</" + Name + ">" + CNL();
                        break;
                    case Type.Alone:
                        // Content on an Alone token is rejected with an exception when Build runs,
                        // not when the content is added.
                        throw new Exception("Token.Type.Alone darf kein Content haben!");
                }
            }

            return result;
        }

        public void AddContent(String _Text)
        {
            // Appends the text unchanged, so it can carry ready-made markup.
            m_Content = m_Content + _Text;
        }

        public void AddContent(Token _Token)
        {
            // Stores the child's Build result as it is at this moment; the child itself is not
            // kept, so changes made to it afterwards never reach this token's output.
            m_Content = m_Content + _Token.Build();
        }


        public void AddAttribute(String _Name, String _Value)
        {
            // Appends name="value" with a leading space; calling it twice with the same name
            // writes the attribute twice, because nothing is replaced. Example: AddAttribute("id",
            // "p1") adds id="p1".
            m_Attribute = m_Attribute + " " + _Name + "=\"" + _Value + "\"";
        }

        public void AddAttribute(String _Name)
        {
            // Writes an attribute without a value, e.g. Add_readonly adds " readonly".
            m_Attribute = m_Attribute + " " + _Name;
        }


        // ------------------------



        public void Add_class(String _Value)
        {
            AddAttribute("class", _Value);
        }

        public void Add_for(String _Value)
        {
            AddAttribute("for", _Value);
        }

        public void Add_href(String _Value)
        {
            AddAttribute("href", _Value);
        }

        public void Add_href_insite(String _Value)
        {
            // Prefixes '#' so the link targets an element id in the same page:
            // Add_href_insite("p2") gives href="#p2".
            AddAttribute("href", "#" + _Value);
        }

        public void Add_id(String _Value)
        {
            AddAttribute("id", _Value);
        }

        public void Add_name(String _Value)
        {
            AddAttribute("name", _Value);
        }

        public void Add_value(String _Value)
        {
            AddAttribute("value", _Value);
        }

        public void Add_rel(String _Value)
        {
            AddAttribute("rel", _Value);
        }

        public void Add_selected(String _Value)
        {
            AddAttribute("selected", _Value);
        }

        public void Add_style(String _Value)
        {
            AddAttribute("style", _Value);
        }

        public void Add_title(String _Value)
        {
            AddAttribute("title", _Value);
        }

        public void Add_type(String _Value)
        {
            AddAttribute("type", _Value);
        }

        public void Add_width(String _Value)
        {
            AddAttribute("width", _Value);
        }

        public void Add_colspan(String _Value)
        {
            AddAttribute("colspan", _Value);
        }


        // ------------------------

        public void Add_selected(bool _Flag)
        {
            // Writes the literal text true or false rather than a bare attribute, so
            // selected="false" still appears in the markup.
            AddAttribute("selected", (_Flag ? "true" : "false"));
        }

        public void Add_selectedIndex(int _Idx)
        {
            // The index is written as decimal text, e.g. 3 gives selectedIndex="3".
            AddAttribute("selectedIndex", String.Format("{0}", _Idx));
        }

        public void Add_type_text()
        {
            AddAttribute("type", "text");
        }

        public void Add_type_range()
        {
            AddAttribute("type", "range");
        }

        public void Add_align_left()
        {
            AddAttribute("align", "left");
        }

        public void Add_align_center()
        {
            AddAttribute("align", "center");
        }

        public void Add_align_right()
        {
            AddAttribute("align", "right");
        }

        public void Add_readonly()
        {
            AddAttribute("readonly");
        }

        public void Add_name_slider()
        {
            AddAttribute("name", "slider");
        }

        public void Add_value(int _Value)
        {
            AddAttribute("value", String.Format("{0}", _Value));
        }

        public void Add_min(int _Value)
        {
            AddAttribute("min", String.Format("{0}", _Value));
        }

        public void Add_max(int _Value)
        {
            AddAttribute("max", String.Format("{0}", _Value));
        }

        public void Add_step(int _Value)
        {
            AddAttribute("step", String.Format("{0}", _Value));
        }

        public void Add_onclick(string _Value)
        {
            AddAttribute("onclick", _Value);
        }

        public void Add_onunload(string _Value)
        {
            AddAttribute("onunload", _Value);
        }

        public void Add_onchange(string _Value)
        {
            AddAttribute("onchange", _Value);
        }

        public void Add_onkeyup(string _Value)
        {
            AddAttribute("onkeyup", _Value);
        }

        public void Add_onmouseup(string _Value)
        {
            AddAttribute("onmouseup", _Value);
        }

        public void Add_onmousedown(string _Value)
        {
            AddAttribute("onmousedown", _Value);
        }

        // ------------------------

        public void Add__data_role__button()
        {
            // The data- helpers from here on write jQuery Mobile attributes with fixed values;
            // each call adds one more attribute to the element.
            AddAttribute("data-role", "button");
        }

        public void Add__data_role__controlgroup()
        {
            AddAttribute("data-role", "controlgroup");
        }

        public void Add__data_role__collapsible()
        {
            AddAttribute("data-role", "collapsible");
        }

        public void Add__data_role__content()
        {
            AddAttribute("data-role", "content");
        }

        public void Add__data_role__header()
        {
            AddAttribute("data-role", "header");
        }

        public void Add__data_role__list_divider()
        {
            AddAttribute("data-role", "list_divider");
        }

        public void Add__data_role__listview()
        {
            AddAttribute("data-role", "listview");
        }

        public void Add__data_role__slider()
        {
            AddAttribute("data-role", "slider");
        }

        public void Add__data_role__page()
        {
            AddAttribute("data-role", "page");
        }

        public void Add__data_inset(bool _Flag)
        {
            AddAttribute("data-inset", (_Flag ? "true" : "false"));
        }

        public void Add__data_filter(bool _Flag)
        {
            AddAttribute("data-filter", (_Flag ? "true" : "false"));
        }

        public void Add__data_mini(bool _Flag)
        {
            AddAttribute("data-mini", (_Flag ? "true" : "false"));
        }

        public void Add__data_collapsed(bool _Flag)
        {
            AddAttribute("data-collapsed", (_Flag ? "true" : "false"));
        }

        public void Add__data_theme(String _Theme)
        {
            AddAttribute("data-theme", _Theme);
        }

        public void Add__data_theme__a()
        {
            Add__data_theme("a");
        }

        public void Add__data_theme__b()
        {
            Add__data_theme("b");
        }

        public void Add__data_theme__c()
        {
            Add__data_theme("c");
        }

        public void Add__data_divider_theme__d()
        {
            AddAttribute("data-divider-theme", "d");
        }

        public void Add__data_content_theme__d()
        {
            AddAttribute("data-content-theme", "d");
        }

        public void Add__data_position__fixed()
        {
            AddAttribute("data-position", "fixed");
        }

        public void Add__data_type_horizontal()
        {
            AddAttribute("data-type", "horizontal");
        }

        public void Add__data_type_vertical()
        {
            AddAttribute("data-type", "vertical");
        }

        public void Add__data_filter_placeholder(string _Value)
        {
            AddAttribute("data-filter-placeholder", _Value);
        }

        public void Add__data_icon__arrow_u()
        {
            AddAttribute("data-icon", "arrow-u");
        }

        public void Add__data_icon__arrow_d()
        {
            AddAttribute("data-icon", "arrow-d");
        }

        public void Add__data_icon__arrow_l()
        {
            AddAttribute("data-icon", "arrow-l");
        }

        public void Add__data_icon__arrow_r()
        {
            AddAttribute("data-icon", "arrow-r");
        }
    }

    /// <summary>
    /// Anchor element token; the constructors differ only in the render mode and in whether a line
    /// break follows the element.
    /// </summary>
    public class Token_a : Token
    {
        public Token_a(Type _Type, bool _EndWithNewLine) : base("a", _Type) 
        {
            EndWithNewLine = _EndWithNewLine;
        }

        /// <summary>
        /// Default anchor: Inline with a trailing line break, so &lt;a&gt;text&lt;/a&gt; ends its
        /// own line.
        /// </summary>
        public Token_a() : this(Type.Inline, true)
        { }

        public Token_a(bool _EndWithNewLine) : this(Type.Inline, _EndWithNewLine)
        { }

        /// <summary>
        /// Choosing a mode explicitly also switches the trailing line break off.
        /// </summary>
        public Token_a(Type _Type) : this(_Type, false)
        { }
    }

    /// <summary>
    /// Column token that defaults to Alone, giving a bare &lt;col&gt; tag that cannot take content.
    /// </summary>
    class Token_col : Token
    {
        public Token_col(Type _Type, bool _EndWithNewLine) : base("col", _Type)
        {
            EndWithNewLine = _EndWithNewLine;
        }

        /// <summary>
        /// Default: Alone without a trailing line break, so consecutive columns are written on one
        /// line.
        /// </summary>
        public Token_col() : this(Type.Alone, false)
        { }

        public Token_col(bool _EndWithNewLine) : this(Type.Alone, _EndWithNewLine)
        { }
    }
}
