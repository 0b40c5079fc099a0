/*
 * Builds a "label" Token whose type defaults to Inline when none is given.
 */
using System;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.HTTP
{
	internal class Token_label : Token
	{
		public Token_label (Token.Type _Type) : base("label", _Type)
		{
		}

		public Token_label () : this(Token.Type.Inline)
		{
		}

	}
}
