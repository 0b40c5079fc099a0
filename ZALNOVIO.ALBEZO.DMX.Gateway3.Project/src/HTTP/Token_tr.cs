/*
 * Builds a "tr" Token of Inline type by default; the parameterless form ends with a newline, while
 * passing only a type leaves EndWithNewLine false.
 */
using System;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.HTTP
{
	public class Token_tr : Token
	{
		public Token_tr (Token.Type _Type, bool _EndWithNewLine) : base("tr", _Type)
		{
			EndWithNewLine = _EndWithNewLine;
		}

		public Token_tr () : this(Token.Type.Inline, true) 
		{
		}

		public Token_tr (bool _EndWithNewLine) : this(Token.Type.Inline, _EndWithNewLine) 
		{
		}

		public Token_tr (Token.Type _Type) :this(_Type, false) 
		{
		}
	}
}
