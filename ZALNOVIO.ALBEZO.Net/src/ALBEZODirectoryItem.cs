/*
 * Turns one line of an FTP directory listing into rights, owner, group and name, and the return
 * value says whether the line gave a usable entry.
 */
namespace ZALNOVIO.ALBEZO.Net
{
    public class ALBEZODirectoryItem
    {
        public string Name { get; private set; }

        public string Group { get; private set; }

        public string Owner { get; private set; }

        public string Rights { get; private set; }

        public ALBEZODirectoryItem()
        {
        }

        /// <summary>
        /// Expects a Unix-style LIST line with at least nine fields; everything from the ninth
        /// field on is taken as the name.
        /// </summary>
        public bool InitFromFtpLine(string _Line, bool _Dotted)
        {
            try
            {
                // Repeated spaces collapse to one so column padding doesn't yield empty fields; a
                // name with double spaces comes out with single spaces.
                while (_Line.Contains("  "))
                {
                    _Line = _Line.Replace("  ", " ");
                }
                string[] mParts = _Line.Split(new char[] { ' ' }, 9);
                this.Rights = mParts[0];
                this.Owner = mParts[2];
                this.Group = mParts[3];
                this.Name = mParts[8];
                if (_Dotted == false)
                {
                    if (this.Name == ".")
                    {
                        return false;
                    }
                    if (this.Name == "..")
                    {
                        return false;
                    }
                }
                return true;
            }
            catch
            {
                // A line with fewer than nine fields, or a null line, lands here.
                return false;
            }
        }
    }
}
