/*
 * Builds a "p" Token that is Inline and ends with a newline when parameterless; passing only a
 * type leaves EndWithNewLine false.
 */
using System;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.HTTP
{
	internal class Token_p : Token
	{
		public Token_p (Token.Type _Type, bool _EndWithNewLine) : base("p", _Type)
		{
			EndWithNewLine = _EndWithNewLine;
		}

		public Token_p () : this(Token.Type.Inline, true) 
		{
		}

		public Token_p (bool _EndWithNewLine) : this(Token.Type.Inline, _EndWithNewLine) 
		{
		}

		public Token_p (Token.Type _Type) :this(_Type, false) 
		{
		}
	}
}
