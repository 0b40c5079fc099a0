/*
 * Reads and writes whole text files; WriteFile replaces any existing content and reports failure
 * only by exception, never by returning false.
 */
using System.IO;

namespace WelraTia.Ett.Common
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
