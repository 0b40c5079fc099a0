/*
 * Builds an "h3" Token that is Inline by default; the parameterless form also sets EndWithNewLine
 * to true.
 */
using System;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.HTTP
{
	public class Token_h3 : Token
	{
		public Token_h3 (Token.Type _Type, bool _EndWithNewLine) : base("h3", _Type)
		{
			EndWithNewLine = _EndWithNewLine;
		}

		public Token_h3 () : this(Token.Type.Inline, true) 
		{
		}

		public Token_h3 (bool _EndWithNewLine) : this(Token.Type.Inline, _EndWithNewLine) 
		{
		}
	}
}
