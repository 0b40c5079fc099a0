/*
 * Builds a "colgroup" Token that is Inline and ends with a newline when parameterless; passing
 * only a type leaves EndWithNewLine false.
 */
using System;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.HTTP
{
	internal class Token_colgroup : Token
	{
		public Token_colgroup (Token.Type _Type, bool _EndWithNewLine) : base("colgroup", _Type)
		{
			EndWithNewLine = _EndWithNewLine;
		}

		public Token_colgroup () : this(Token.Type.Inline, true) 
		{
		}

		public Token_colgroup (bool _EndWithNewLine) : this(Token.Type.Inline, _EndWithNewLine) 
		{
		}

		public Token_colgroup (Token.Type _Type) :this(_Type, false) 
		{
		}
	}
}
