/*
 * Builds a "ul" Token whose type defaults to Normal.
 */
using System;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.HTTP
{
	public class Token_ul : Token
	{
		public Token_ul (Token.Type _Type) : base("ul", _Type)
		{
		}

		public Token_ul () : this(Token.Type.Normal)
		{
		}
	}
}
