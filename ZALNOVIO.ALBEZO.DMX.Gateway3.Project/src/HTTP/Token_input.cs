/*
 * Builds an "input" Token whose type defaults to Short when none is given.
 */
using System;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.HTTP
{
	public class Token_input : Token
	{
		public Token_input (Token.Type _Type) : base("input", _Type)
		{
		}

		public Token_input () : this(Token.Type.Short)
		{
		}
	}
}
