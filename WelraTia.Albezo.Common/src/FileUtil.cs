/*
 * Reads or writes a whole text file in one call; WriteFile replaces any existing content and
 * reports failure only by throwing, since it always returns true.
 */
using System.IO;

namespace WelraTia.Albezo.Common
{
    public class FileUtil
    {
        public static string ReadFile(string fullPath)
        {
            return File.ReadAllText(fullPath);
        }

        public static bool WriteFile(string fullPath, string content)
        {
            File.WriteAllText(fullPath, content);
            return true;
        }
    }
}
