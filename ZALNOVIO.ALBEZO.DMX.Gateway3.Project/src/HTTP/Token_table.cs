/*
 * Builds a "table" Token of Normal type by default; the parameterless form ends with a newline,
 * while passing only a type leaves EndWithNewLine false.
 */
using System;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.HTTP
{
	public class Token_table : Token
	{
		public Token_table (Token.Type _Type, bool _EndWithNewLine) : base("table", _Type)
		{
			EndWithNewLine = _EndWithNewLine;
		}

		public Token_table () : this(Token.Type.Normal, true) 
		{
		}

		public Token_table (bool _EndWithNewLine) : this(Token.Type.Normal, _EndWithNewLine) 
		{
		}

		public Token_table (Token.Type _Type) : this(_Type, false) 
		{
		}
	}
}
