/*
 * Builds a "div" Token whose type defaults to Normal when none is given.
 */
using System;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.HTTP
{
	public class Token_div : Token
	{
		public Token_div (Token.Type _Type) : base("div", _Type)
		{
		}

		public Token_div () : this(Token.Type.Normal)
		{
		}
	}
}
