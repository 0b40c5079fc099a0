/*
 * Builds an "li" Token whose type defaults to Inline.
 */
using System;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.HTTP
{
	public class Token_li : Token
	{
		public Token_li (Token.Type _Type) : base("li", _Type)
		{
		}

		public Token_li () : this(Token.Type.Inline)
		{
		}
	}
}
