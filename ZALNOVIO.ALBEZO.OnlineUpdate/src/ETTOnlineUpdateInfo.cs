/*
 * Holds an update's product name, version, setup name and setup path, and moves them to and from a
 * small XML file. WriteToFile writes the four values as text children of an Application root
 * element after a UTF-8 declaration, then saves to the given path. Read parses the same layout
 * from a stream and returns a bool instead of throwing. The constructors and Clear set any value
 * not given to the empty string.
 */
using System.IO;
using System.Xml;

namespace ZALNOVIO.ALBEZO.OnlineUpdate
{
    public class ETTOnlineUpdateInfo
    {
        #region public member variables

        public const string DefaultFileName = "Updateinfo.xml";

        #endregion

        #region private member variables

        private const string constXmlRootName = "Application";
        private const string constXmlProjectName = "ProductName";
        private const string constXmlVersionName = "ProductVersion";
        private const string constXmlSetupName = "SetupName";
        private const string constXmlSetupPath = "SetupPath";

        #endregion

        #region public properties

        public string Project { get; set; }
        public string Version { get; set; }
        public string SetupName { get; set; }
        public string SetupPath { get; set; }

        #endregion

        #region constructors

        public ETTOnlineUpdateInfo(string _Project, string _Version)
        {
            Project = _Project;
            Version = _Version;
            SetupName = string.Empty ;
            SetupPath = string.Empty;
        }

        public ETTOnlineUpdateInfo() : this(string.Empty, string.Empty)
        {

        }
        #endregion

        #region public member functions
        public void Clear()
        {
            Project = string.Empty;
            Version = string.Empty;
            SetupName = string.Empty;
            SetupPath = string.Empty;
        }
        public void WriteToFile(string _FilePath)
        {
            XmlDocument doc = new XmlDocument();
            //创建根节点对象
            XmlElement root = doc.CreateElement(constXmlRootName);
            //追加到文档里面成为一个孩子节点，而不是文件的跟哦..
            doc.AppendChild(root);
            //创建一个Xml的声明对象
            XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "utf-8", "yes");
            // Inserting before the root makes the declaration the document's first node, which is
            // where XML requires it.
            doc.InsertBefore(dec, root);

            XmlNode node0 = doc.CreateElement(constXmlProjectName);
            node0.AppendChild(doc.CreateTextNode(Project));
            root.AppendChild(node0);

            XmlNode node1 = doc.CreateElement(constXmlVersionName);
            node1.AppendChild(doc.CreateTextNode(Version));
            root.AppendChild(node1);

            XmlNode node2 = doc.CreateElement(constXmlSetupName);
            node2.AppendChild(doc.CreateTextNode(SetupName));
            root.AppendChild(node2);

            //创建一个node节点
            XmlNode node3 = doc.CreateElement(constXmlSetupPath);
            node3.AppendChild(doc.CreateTextNode(SetupPath));
            //追加一个节点成为root的子节点。
            root.AppendChild(node3);
            // Save replaces any file already at the path.
            doc.Save(_FilePath);

        }

        public bool Read(StreamReader _sr)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, the loader fetches no external DTD or entity that the stream
                // refers to.
                doc.XmlResolver = null;
                doc.Load(_sr);
                // Each path starts at the document, as in Application/ProductName. A missing
                // element makes FirstChild throw, and an element without a text child makes Value
                // throw; the catch turns either into false.
                Project = doc.SelectSingleNode(constXmlRootName + "/" + constXmlProjectName).FirstChild.Value;
                Version = doc.SelectSingleNode(constXmlRootName + "/" + constXmlVersionName).FirstChild.Value;
                SetupName = doc.SelectSingleNode(constXmlRootName + "/" + constXmlSetupName).FirstChild.Value;
                SetupPath = doc.SelectSingleNode(constXmlRootName + "/" + constXmlSetupPath).FirstChild.Value;
                return true;
            }
            catch
            {

                // Properties assigned before the failing lookup keep their new values; nothing is
                // rolled back.
                return false;
            }
        }
        #endregion
    }
}
