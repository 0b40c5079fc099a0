/*
 * Models the sync metadata document as a tree of XML-serializable classes and reads or writes it
 * with XmlSerializer. BMSyncData is the entry point. Its BN field holds an LkSyncBaseMetaData,
 * which wraps an LkBaseMetaData carrying two version bytes, the LkBaseData identity block and an
 * LkMetaData block. LkMetaData covers the device, the ETS side (host, version, database) and the
 * designer side (host, version). The read methods replace BN with a newly deserialized tree, and
 * the write methods serialize BN as indented UTF-8 XML. Below LkBaseMetaData the copy constructors
 * and Clone methods share nested objects rather than duplicating them.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace WelraTia.Ett.EtsConnector
{
    /// <summary>
    /// Holds the ETS database location as three string XML attributes, empty by default; since all
    /// fields are strings, its copies are independent.
    /// </summary>
    [ComVisible(false)]
    public class LkDatabaseInfo : ICloneable
    {
        [XmlAttribute()]
        public String DatabasePath;

        [XmlAttribute()]
        public String ProjectName;

        [XmlAttribute()]
        public String DatabaseName;

        public LkDatabaseInfo()
        {
            DatabasePath = "";
            ProjectName = "";
            DatabaseName = "";
        }

        public LkDatabaseInfo(LkDatabaseInfo _databaseInfo)
        {
            DatabasePath = _databaseInfo.DatabasePath;
            ProjectName = _databaseInfo.ProjectName;
            DatabaseName = _databaseInfo.DatabaseName;
        }

        public Object Clone()
        {
            return this.MemberwiseClone();
        }

        ~LkDatabaseInfo()
        {
        }
    }

    /// <summary>
    /// Groups the ETS-side host, version and database entries, each serialized as a child element
    /// named after its field.
    /// </summary>
    [ComVisible(false)]
    public class ETSMetaData : ICloneable
    {
        public LkHostInfo Host;

        public LkVersionInfo Version;

        public LkDatabaseInfo Database;

        public ETSMetaData()
        {
            Host = new LkHostInfo();
            Version = new LkVersionInfo();
            Database = new LkDatabaseInfo();
        }

        /// <summary>
        /// Copies references only: the new instance and _EtsMetaData share the same Host, Version
        /// and Database objects, so changing one's Host.Port changes the other's too.
        /// </summary>
        public ETSMetaData(ETSMetaData _EtsMetaData)
        {
            Host = _EtsMetaData.Host;
            Version = _EtsMetaData.Version;
            Database = _EtsMetaData.Database;
        }

        /// <summary>
        /// MemberwiseClone shares nested objects in the same way the copy constructor does.
        /// </summary>
        public Object Clone()
        {
            return this.MemberwiseClone();
        }

        ~ETSMetaData()
        {
        }
    }

    /// <summary>
    /// Has the same shape as ETSMetaData without the database entry; its copy constructor and Clone
    /// likewise share Host and Version.
    /// </summary>
    [ComVisible(false)]
    public class LkDesignerMetaData : ICloneable
    {
        public LkHostInfo Host;

        public LkVersionInfo Version;

        public LkDesignerMetaData()
        {
            Host = new LkHostInfo();
            Version = new LkVersionInfo();
        }

        public LkDesignerMetaData(LkDesignerMetaData _designerMetaData)
        {
            Host = _designerMetaData.Host;
            Version = _designerMetaData.Version;
        }

        public Object Clone()
        {
            return this.MemberwiseClone();
        }

        ~LkDesignerMetaData()
        {
        }
    }

    [ComVisible(false)]
    public class LkMetaData : ICloneable
    {
        public LkDeviceInfo Device;

        public ETSMetaData ETS;

        public LkDesignerMetaData Designer;

        /// <summary>
        /// Builds a full default subtree, so none of the three fields is null before
        /// deserialization or editing.
        /// </summary>
        public LkMetaData()
        {
            Device = new LkDeviceInfo();
            ETS = new ETSMetaData();
            Designer = new LkDesignerMetaData();
        }

        /// <summary>
        /// Shares Device, ETS and Designer with _metaData instead of copying them.
        /// </summary>
        public LkMetaData(LkMetaData _metaData)
        {
            Device = _metaData.Device;
            ETS = _metaData.ETS;
            Designer = _metaData.Designer;
        }

        public Object Clone()
        {
            return this.MemberwiseClone();
        }

        ~LkMetaData()
        {
        }
    }

    [ComVisible(false)]
    public class LkBaseMetaData : ICloneable
    {
        private const string ns = "http://www.sync-vendor.example/ETT/ETS/Sync";

        /// <summary>
        /// Both version bytes are XML attributes of the BaseMetaData element; a value outside 0–255
        /// in the XML makes deserialization fail.
        /// </summary>
        [XmlAttribute()]
        public byte VersionMajor;

        [XmlAttribute()]
        public byte VersionMinor;

        public LkBaseData BaseData;

        public LkMetaData MetaData;

        public LkBaseMetaData()
        {
            VersionMajor = 0;
            VersionMinor = 0;
            BaseData = new LkBaseData();
            MetaData = new LkMetaData();
        }

        public LkBaseMetaData(LkBaseMetaData _baseMetaData)
        {
            VersionMajor = _baseMetaData.VersionMajor;
            VersionMinor = _baseMetaData.VersionMinor;
            BaseData = _baseMetaData.BaseData;
            MetaData = _baseMetaData.MetaData;
        }

        /// <summary>
        /// Goes through the copy constructor, which copies the version bytes but shares BaseData
        /// and MetaData with this instance.
        /// </summary>
        public Object Clone()
        {
            return new LkBaseMetaData(this);
        }
    }

    [ComVisible(false)]
    public class LkSyncBaseMetaData : ICloneable
    {
        private const string ns = "http://www.sync-vendor.example/ETT/ETS/Sync";

        public LkBaseMetaData BaseMetaData;

        public LkSyncBaseMetaData()
        {
            BaseMetaData = new LkBaseMetaData();
        }

        /// <summary>
        /// Creates a new LkBaseMetaData, but its copy constructor still shares BaseData and
        /// MetaData with _bn.BaseMetaData.
        /// </summary>
        public LkSyncBaseMetaData(LkSyncBaseMetaData _bn)
        {
            BaseMetaData = new LkBaseMetaData(_bn.BaseMetaData);
        }

        public Object Clone()
        {
            return new LkSyncBaseMetaData(this);
        }
    }

    /// <summary>
    /// Owns the tree and is the only class here with XML input and output; every method works on
    /// BN, with LkSyncBaseMetaData as the root type.
    /// </summary>
    [ComVisible(false)]
    public class BMSyncData : ICloneable
    {
        public LkSyncBaseMetaData BN;

        public BMSyncData()
        {
            BN = new LkSyncBaseMetaData();
        }

        /// <summary>
        /// Example: after c = (BMSyncData)s.Clone(), c.BN and c.BN.BaseMetaData are new objects,
        /// but setting c.BN.BaseMetaData.BaseData.KNXAppNumber = 5 also changes s, because BaseData
        /// is shared.
        /// </summary>
        public BMSyncData(BMSyncData _sn)
        {
            BN = new LkSyncBaseMetaData(_sn.BN);
        }

        public Object Clone()
        {
            return new BMSyncData(this);
        }

        /// <summary>
        ///  Import base meta data XML.
        /// </summary>
        /// <param name="sDatei">File name.</param>
        public void ReadFromFile(String sDatei)
        {
            System.Xml.Serialization.XmlSerializer XmlReader = null;
            System.Xml.XmlTextReader xtr = null;
            //***************************************************
            //* Informationen aus der XML-Datei lesen.           
            //***************************************************  
            try
            {
                // The serializer is built for LkSyncBaseMetaData, so the file's root element must
                // match that type or Deserialize throws InvalidOperationException.
                XmlReader = new System.Xml.Serialization.XmlSerializer(typeof(LkSyncBaseMetaData));
                xtr = new System.Xml.XmlTextReader(sDatei);
                // Clearing XmlResolver stops the reader from fetching external DTDs or entities
                // named in the file.
                xtr.XmlResolver = null;
                // BN is assigned only after Deserialize returns, so if it throws, the previous
                // tree is kept and the exception propagates.
                this.BN = (LkSyncBaseMetaData)XmlReader.Deserialize(xtr);
            }
            finally
            {
                xtr.Close();
            }
        }

        /// <summary>
        ///  Import base meta data from a stream.
        /// </summary>
        /// <param name="_stream">Stream to import.</param>
        public void ReadFromStream(System.IO.MemoryStream _stream)
        {
            System.Xml.Serialization.XmlSerializer XmlReader = null;
            System.Xml.XmlTextReader xtr = null;
            //***************************************************
            //* Informationen aus der XML-Datei lesen.           
            //***************************************************  
            try
            {
                XmlReader = new System.Xml.Serialization.XmlSerializer(typeof(LkSyncBaseMetaData));
                // Reading starts at the stream's current position, so a stream just filled by
                // WriteToStream must be rewound to 0 first.
                xtr = new System.Xml.XmlTextReader(_stream);
                xtr.XmlResolver = null;
                this.BN = (LkSyncBaseMetaData)XmlReader.Deserialize(xtr);
            }
            finally
            {
                xtr.Close();
            }
        }

        /// <summary>
        ///  Export base meta data into a XML file.
        /// </summary>
        /// <param name="sDatei">File name.</param>
        public void WriteToFile(String sDatei)
        {
            System.Xml.XmlTextWriter xtw = null;
            //***************************************************
            //* Informationen in den XML-Writer schreiben.       
            //***************************************************  
            try
            {
                System.Xml.Serialization.XmlSerializer XmlWriter = new System.Xml.Serialization.XmlSerializer(typeof(LkSyncBaseMetaData));
                // With Encoding.UTF8 the writer emits a byte order mark and a UTF-8 declaration;
                // an existing file at sDatei is overwritten.
                xtw = new System.Xml.XmlTextWriter(sDatei, System.Text.Encoding.UTF8);
                System.Xml.Serialization.XmlSerializerNamespaces sXSN = new System.Xml.Serialization.XmlSerializerNamespaces();
                // Passing this namespace set replaces the serializer's default xsi and xsd
                // declarations, so the root declares only the sXSI prefix for the schema-instance
                // namespace.
                sXSN.Add("sXSI", "http://www.w3.org/2001/XMLSchema-instance");
                xtw.Formatting = System.Xml.Formatting.Indented;
                XmlWriter.Serialize(xtw, this.BN, sXSN);
                xtw.Flush();
            }
            finally
            {
                xtw.Close();
            }
        }

        /// <summary>
        ///  Export base meta data into a stream.
        /// </summary>
        /// <param name="_stream">Stream to export to.</param>
        public void WriteToStream(System.IO.MemoryStream _stream)
        {
            System.Xml.XmlTextWriter xtw = null;
            // The XML is staged in msXml and copied to _stream only after serialization finishes,
            // so a failure partway through leaves _stream untouched.
            System.IO.MemoryStream msXml = new System.IO.MemoryStream();
            System.IO.MemoryStream msUTF8 = new System.IO.MemoryStream();
            //***************************************************
            //* Informationen in den XML-Writer schreiben.       
            //***************************************************
            try
            {
                System.Xml.Serialization.XmlSerializer XmlWriter = new System.Xml.Serialization.XmlSerializer(typeof(LkSyncBaseMetaData));
                xtw = new System.Xml.XmlTextWriter(msXml, System.Text.Encoding.UTF8);
                System.Xml.Serialization.XmlSerializerNamespaces sXSN = new System.Xml.Serialization.XmlSerializerNamespaces();
                sXSN.Add("sXSI", "http://www.w3.org/2001/XMLSchema-instance");
                xtw.Formatting = System.Xml.Formatting.Indented;

                XmlWriter.Serialize(xtw, this.BN, sXSN);
                xtw.Flush();

                // The serialized bytes, byte order mark included, are decoded as UTF-8 and encoded
                // again before being staged in msUTF8.
                msXml.Position = 0;
                byte[] bytes = new byte[msXml.Length];
                bytes = msXml.ToArray();
                string str = System.Text.Encoding.UTF8.GetString(bytes);
                bytes = System.Text.Encoding.UTF8.GetBytes(str);

                msUTF8.Write(bytes, 0, bytes.Length);
                msUTF8.Flush();

                // WriteTo appends all of msUTF8 at _stream's current position and leaves that
                // position at the end, so the caller must rewind before reading the stream back.
                msUTF8.WriteTo(_stream);
                _stream.Flush();
            }
            finally
            {
                xtw.Close();
            }
        }
    }
}
