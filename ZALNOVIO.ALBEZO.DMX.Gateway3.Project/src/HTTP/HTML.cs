/*
 * Static helpers that return HTML fragments, a doctype line and comments, each ending with
 * Environment.NewLine so callers can concatenate them directly.
 */
using System;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.HTTP
{
    public static class HTML
    {
        public const String AstericLine = "************************************************************************";

        public static string DocType(String _DocType)
        {
            return "<!DOCTYPE " + _DocType + ">" + Environment.NewLine;
        }

        public static string Comment(String _Text)
        {
            // The text is inserted unchanged between the comment markers.
            return "<!-- " + _Text + " -->" + Environment.NewLine;
        }

        public static string CommentAstericLine()
        {
            return Comment(AstericLine);
        }
    }
}
