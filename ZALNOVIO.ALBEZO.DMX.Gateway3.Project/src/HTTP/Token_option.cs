/*
 * Builds an "option" Token of Inline type by default; the bool form sets EndWithNewLine after the
 * chained constructor has run.
 */
using System;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.HTTP
{
	internal class Token_option : Token
	{
		public Token_option (Token.Type _Type) : base("option", _Type)
		{
		}

		public Token_option () : this(Token.Type.Inline)
		{
		}

		public Token_option (bool _EndWithNewLine) : this(Token.Type.Inline) 
		{
			EndWithNewLine = _EndWithNewLine;
		}
	}
}
