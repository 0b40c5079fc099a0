/*
 * Builds a "link" Token that defaults to the Alone type; the parameterless form also ends with a
 * newline.
 */
using System;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.HTTP
{
	public class Token_link : Token
	{
		public Token_link (Token.Type _Type, bool _EndWithNewLine) : base("link", _Type)
		{
			EndWithNewLine = _EndWithNewLine;
		}

		public Token_link () : this(Token.Type.Alone, true) 
		{
		}

		public Token_link (bool _EndWithNewLine) : this(Token.Type.Alone, _EndWithNewLine) 
		{
		}
	}
}
