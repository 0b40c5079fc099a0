/*
 * Builds a "select" Token whose type defaults to Inline when none is given.
 */
using System;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.HTTP
{
	internal class Token_select : Token
	{
		public Token_select (Token.Type _Type) : base("select", _Type)
		{
		}

		public Token_select () : this(Token.Type.Inline)
		{
		}
	}
}
