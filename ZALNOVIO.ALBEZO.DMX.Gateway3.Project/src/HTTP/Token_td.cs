/*
 * Builds a "td" Token of Inline type by default; the parameterless form ends with a newline, while
 * passing only a type leaves EndWithNewLine false.
 */
using System;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.HTTP
{
	public class Token_td : Token
	{
		public Token_td (Token.Type _Type, bool _EndWithNewLine) : base("td", _Type)
		{
			EndWithNewLine = _EndWithNewLine;
		}

		public Token_td () : this(Token.Type.Inline, true) 
		{
		}

		public Token_td (bool _EndWithNewLine) : this(Token.Type.Inline, _EndWithNewLine) 
		{
		}

		public Token_td (Token.Type _Type) :this(_Type, false) 
		{
		}
	}
}
