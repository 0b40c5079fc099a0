/*
 * Contract for writing a DataRoot to a named file and reading it back.
 */
using WelraTia.Ett.Data.General;

namespace WelraTia.Ett.Data
{
    // interface for the serializer
    interface ISerializer
    {
        bool Serialize(DataRoot dataObject, string _FileName);

        DataRoot Deserialize(string _FileName);
    }
}
