/*
 * Builds metadata XML by reading a template file at a relative path and replacing its {UniqID} and
 * {TimeStamp} placeholders; any failure returns null rather than throwing.
 */
using System;
using System.IO;

namespace WelraTia.Albezo.EtsConnector
{
    public class BaseMetaData
    {
        public static string Create(Guid UniqueID, string timestamp)
        {
            try
            {
                string result = File.ReadAllText("..\\..\\BaseMetaData.xml");
                result = result.Replace("{UniqID}", UniqueID.ToString());
                result = result.Replace("{TimeStamp}", timestamp);
                return result;
            }
            catch
            {
                return null;
            }
        }
    }
}
