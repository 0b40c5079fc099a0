/*
 * Reads an XML template from a path relative to the working directory, fills in the {UniqID} and
 * {TimeStamp} placeholders, and returns null on any failure.
 */
using System;
using System.IO;

namespace WelraTia.Ett.EtsConnector
{
    public class BaseMetaData
    {
        public static string Create(Guid UniqueID, string timestamp)
        {
            try
            {
                return File.ReadAllText(@"..\..\BaseMetaData.xml").Replace("{UniqID}",
                    UniqueID.ToString()).Replace("{TimeStamp}", timestamp);
            }
            catch
            {
                return null;
            }
        }
    }
}
