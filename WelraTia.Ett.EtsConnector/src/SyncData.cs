/*
 * Defines the object tree exchanged in a KNX synchronisation and converts it to and from XML.
 * SyncData holds a BaseNode, which holds one LKData with device objects, a group address list,
 * project associations and a tree of project parts. XmlSerializer maps this tree, and field names
 * become element and attribute names. ReadFromFile and ReadFromString replace BN with a newly
 * deserialized tree. WriteToFile, GetAsString and WriteToStream serialize the current BN as
 * indented UTF-8 XML, and WriteToStream reuses GetAsString. Each data class has a copy constructor
 * that Clone calls, and List fields are copied into new lists that share their elements.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace WelraTia.Ett.EtsConnector
{
    /// <summary>
    /// Extends LKGroupAddress with the list of KNX objects tied to that address;
    /// LKData.ProjectAssociationList holds instances of this type.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ProjectGroupAddress : LKGroupAddress
    {
        public List<LKKNXObject> KnxObjects;

        public ProjectGroupAddress() : base()
        {
            KnxObjects = new List<LKKNXObject>();
        }

        public ProjectGroupAddress(ProjectGroupAddress _PGA) : base(_PGA)
        {
            // The new list copies only references, so the copy and the source share the same
            // LKKNXObject instances, while adding or removing entries affects one list only.
            KnxObjects = new List<LKKNXObject>(_PGA.KnxObjects);
        }

        /// <summary>
        /// Returns the copy typed as Object, so callers must cast it back to ProjectGroupAddress.
        /// </summary>
        public Object Clone()
        {
            return new ProjectGroupAddress(this);
        }
    }

    /// <summary>
    /// XmlType renames the serialized type to ProjectPart, so items of the ProjectParts list are
    /// written as ProjectPart elements. ParentProjectPart is a plain string, not a reference to
    /// another part.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.Xml.Serialization.XmlType(TypeName = "ProjectPart")]
    public class LKProjectPart : ICloneable
    {
        public List<LKProjectPart> ProjectParts;
        /// <summary>
        /// The three string fields are written as XML attributes named exactly after the fields, so
        /// renaming a field changes the XML the other side reads.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string ParentProjectPart;
        [System.Xml.Serialization.XmlAttribute]
        public string Name;
        [System.Xml.Serialization.XmlAttribute]
        public string PartType;

        /// <summary>
        /// Strings start as empty rather than null. XmlSerializer calls this constructor, so a
        /// missing attribute leaves "" in place, and the null branches of the comparers fire only
        /// for values set to null in code.
        /// </summary>
        public LKProjectPart()
        {
            ProjectParts = new List<LKProjectPart>();
            ParentProjectPart = "";
            Name = "";
            PartType = "";
        }

        public LKProjectPart(LKProjectPart _PP)
        {
            // Child parts are shared with the source because the new list holds the same
            // LKProjectPart objects, so editing a child through the clone also changes the
            // original tree.
            ProjectParts = new List<LKProjectPart>(_PP.ProjectParts);
            ParentProjectPart = _PP.ParentProjectPart;
            Name = _PP.Name;
            PartType = _PP.PartType;
        }

        public Object Clone()
        {
            return new LKProjectPart(this);
        }

        /// <summary>
        /// Comparison for List.Sort. A null part sorts before any part, then a null
        /// ParentProjectPart before any string, and otherwise string.CompareTo decides, which is
        /// culture-sensitive. Example: A with parent null and B with parent "" gives -1, and two
        /// parts both with parent "" give 0.
        /// </summary>
        public static int CompareByParentProjectPart(LKProjectPart objA, LKProjectPart objB)
        {
            if (null == objA && null == objB)
            {
                return 0;
            }
            else if (null == objA)
            {
                return -1;
            }
            else if (null == objB)
            {
                return 1;
            }
            else if ((null == objA.ParentProjectPart) || (null == objB.ParentProjectPart))
            {
                if (null == objA.ParentProjectPart && null == objB.ParentProjectPart)
                {
                    return 0;
                }
                else if (null == objA.ParentProjectPart)
                {
                    return -1;
                }
                else if (null == objB.ParentProjectPart)
                {
                    return 1;
                }
            }
            // Reached only when both parents are non-null, since the block above returns whenever
            // either is null.
            return objA.ParentProjectPart.CompareTo(objB.ParentProjectPart);
        }

        /// <summary>
        /// Unlike CompareByParentProjectPart, this checks only the Name fields, so both parts must
        /// be non-null. Null names sort first, and the rest use culture-sensitive string order.
        /// </summary>
        public static int CompareByName(LKProjectPart objA, LKProjectPart objB)
        {
            if (null == objA.Name && null == objB.Name)
            {
                return 0;
            }
            else if (null == objA.Name)
            {
                return -1;
            }
            else if (null == objB.Name)
            {
                return 1;
            }
            return objA.Name.CompareTo(objB.Name);
        }

        /// <summary>
        /// Uses the same ordering as CompareByName, applied to PartType; both parts must be
        /// non-null.
        /// </summary>
        public static int CompareByPartType(LKProjectPart objA, LKProjectPart objB)
        {
            if (null == objA.PartType && null == objB.PartType)
            {
                return 0;
            }
            else if (null == objA.PartType)
            {
                return -1;
            }
            else if (null == objB.PartType)
            {
                return 1;
            }
            return objA.PartType.CompareTo(objB.PartType);
        }
    }

    /// <summary>
    /// Payload of one sync message. XmlSerializer writes the four object fields as child elements
    /// and the three attribute-marked fields as attributes of the Data element.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class LKData : ICloneable
    {
        public List<LKKNXObject> DeviceObjects;
        public LKGroupAddressList GroupAddressList;
        public List<ProjectGroupAddress> ProjectAssociationList;
        public LKProjectPart ProjectPart;
        [System.Xml.Serialization.XmlAttribute]
        public int groupstyle;
        [System.Xml.Serialization.XmlAttribute]
        public UInt16 physAddr;
        [System.Xml.Serialization.XmlAttribute]
        public Boolean physAddrValid;

        public LKData()
        {
            DeviceObjects = new List<LKKNXObject>();
            GroupAddressList = new LKGroupAddressList();
            ProjectAssociationList = new List<ProjectGroupAddress>();
            ProjectPart = new LKProjectPart();
            groupstyle = Convert.ToInt32(LkTEnumGroupAddressStyle.gasThreeLevel);
            physAddr = 0;
            physAddrValid = false;
        }

        public LKData(LKData _data)
        {
            // Lists are copied shallowly. ProjectPart goes through its own copy constructor, which
            // in turn shares its child parts.
            DeviceObjects = new List<LKKNXObject>(_data.DeviceObjects);
            GroupAddressList = new LKGroupAddressList(_data.GroupAddressList);
            ProjectAssociationList = new List<ProjectGroupAddress>(_data.ProjectAssociationList);
            ProjectPart = new LKProjectPart(_data.ProjectPart);
            groupstyle = _data.groupstyle;
            physAddr = _data.physAddr;
            physAddrValid = _data.physAddrValid;
        }

        public Object Clone()
        {
            return new LKData(this);
        }
    }

    /// <summary>
    /// The serialized root element is ZALNOVIO.ETT.KNXSync in the sZALNOVIONameSpace namespace. The
    /// reader and writer of the other side must use the same name and namespace.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.Xml.Serialization.XmlRoot(Namespace = ns, ElementName = LkSyncDataKonstanten.sRootTag)]
    public class BaseNode : ICloneable
    {
        /// <summary>
        /// Attribute arguments must be constants, so the namespace is taken as a const to feed the
        /// XmlRoot attribute.
        /// </summary>
        private const string ns = LkSyncDataKonstanten.sZALNOVIONameSpace;
        /// <summary>
        /// This is the only serialized member, written as the Data child element of the root.
        /// </summary>
        public LKData Data;

        public BaseNode()
        {
            Data = new LKData();
        }

        public BaseNode(BaseNode _bn)
        {
            Data = new LKData(_bn.Data);
        }

        public Object Clone()
        {
            return new BaseNode(this);
        }
    }

    /// <summary>
    /// SyncData is not serialized itself. Every read and write method runs XmlSerializer on
    /// BaseNode, so the root element name and namespace come from BaseNode's XmlRoot.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SyncData : ICloneable
    {
        public BaseNode BN;

        public SyncData()
        {
            BN = new BaseNode();
        }

        public SyncData(SyncData _sn)
        {
            BN = new BaseNode(_sn.BN);
        }

        public Object Clone()
        {
            return new SyncData(this);
        }

        /// <summary>
        /// Replaces BN with the file's content. Parse and IO exceptions reach the caller, and BN
        /// then keeps its old value because the assignment runs only after Deserialize returns. The
        /// reader is closed in finally on both paths.
        /// </summary>
        public void ReadFromFile(string sDatei)
        {
            XmlSerializer xmlSerializer = null;
            XmlTextReader r = null;
            try
            {
                xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(BaseNode));
                r = new XmlTextReader(sDatei);
                BN = (BaseNode)xmlSerializer.Deserialize(r);
            }
            finally
            {
                if (r != null)
                {
                    r.Close();
                }
            }
        }

        /// <summary>
        /// Reports failure by returning false instead of throwing. Any exception, including one
        /// from the serializer constructor, is swallowed, and BN is left unchanged.
        /// </summary>
        public bool ReadFromString(string text)
        {
            XmlSerializer xmlSerializer = null;
            try
            {
                xmlSerializer = new XmlSerializer(typeof(BaseNode));
                using (Stream stream = GenerateStreamFromString(text))
                {
                    BN = (BaseNode)xmlSerializer.Deserialize(stream);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Encodes the string with StreamWriter's default UTF-8 and rewinds to position 0 so
        /// Deserialize reads from the start. The writer is left undisposed because disposing it
        /// would close the stream the caller still reads.
        /// </summary>
        private Stream GenerateStreamFromString(string s)
        {
            MemoryStream stream = new MemoryStream();
            StreamWriter writer = new StreamWriter(stream);
            writer.Write(s);
            writer.Flush();
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// Creates or overwrites the named file with indented UTF-8 XML. The XMLSchema-instance
        /// namespace is declared on the root under the prefix sXSI.
        /// </summary>
        public void WriteToFile(string sDatei)
        {
            XmlTextWriter w = null;
            try
            {
                XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(BaseNode));
                w = new XmlTextWriter(sDatei, Encoding.UTF8);
                XmlSerializerNamespaces xmlSerializerNamespaces = new XmlSerializerNamespaces();
                xmlSerializerNamespaces.Add("sXSI", LkSyncDataKonstanten.sSchemaNameSpace);
                w.Formatting = Formatting.Indented;
                xmlSerializer.Serialize(w, BN, xmlSerializerNamespaces);
                w.Flush();
            }
            finally
            {
                if (w != null)
                {
                    w.Close();
                }
            }
        }

        /// <summary>
        /// Serializes BN into memory with the same settings as WriteToFile and decodes the bytes
        /// back into a string. Encoding.UTF8 writes a byte-order mark first, and GetString keeps it
        /// as a leading U+FEFF character.
        /// </summary>
        public string GetAsString()
        {
            XmlTextWriter w = null;
            MemoryStream memStr = new MemoryStream();
            string outData = null;
            try
            {
                XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(BaseNode));
                w = new XmlTextWriter(memStr, Encoding.UTF8);
                XmlSerializerNamespaces xmlSerializerNamespaces = new XmlSerializerNamespaces();
                xmlSerializerNamespaces.Add("sXSI", LkSyncDataKonstanten.sSchemaNameSpace);
                w.Formatting = Formatting.Indented;
                xmlSerializer.Serialize(w, BN, xmlSerializerNamespaces);
                w.Flush();
                memStr.Position = 0;
                byte[] outBa = new byte[memStr.Length];
                // ToArray returns every written byte regardless of Position.
                outBa = memStr.ToArray();
                outData = Encoding.UTF8.GetString(outBa);
            }
            finally
            {
                w.Close();
            }
            return outData;
        }

        /// <summary>
        /// Sends the GetAsString text, re-encoded as UTF-8, in one write with no length prefix or
        /// terminator, so the receiver must find the end of the message itself. The caller keeps
        /// ownership of the stream, which is flushed but not closed.
        /// </summary>
        public void WriteToStream(NetworkStream _stream)
        {
            MemoryStream memStr = new MemoryStream();
            string outData;
            outData = GetAsString();
            byte[] outBa = Encoding.UTF8.GetBytes(outData);
            memStr.Write(outBa, 0, outBa.Length);
            memStr.Flush();
            memStr.WriteTo(_stream);
            _stream.Flush();
        }
    }

    /// <summary>
    /// No values are given explicitly, so members are numbered from 0 (InitCl) to 10
    /// (SyncFailReconnect). Inserting or reordering members shifts the number of every later
    /// member.
    /// </summary>
    public enum ComState
    {
        InitCl,
        InitSrv,
        SyncRequest,
        ProjectDataSrv,
        ProjectDataCl,
        ConfirmSrv,
        ConfirmCl,
        None,
        Canceled,
        UuidInvalid,        // UniqueID not known to the server
        SyncFailReconnect,  // sync step failed, connect again
    };

    /// <summary>
    /// gasFree is 3, so 2 has no member here. gasThreeLevel is the default in LKData.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum LkTEnumGroupAddressStyle
    {
        gasUnknown = -1,
        gasTwoLevel = 0,
        gasThreeLevel = 1,
        gasFree = 3,
    }

    /// <summary>
    /// The IPConnectionMode constant fixes the mode to icmLocalHost.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum LkTEnumIPConnectionMode
    {
        icmUnknown = -1,
        icmLocalHost = 0,
        icmSelected = 1,
        icmAllLocal = 2
    }

    /// <summary>
    /// Hardgecodete Werte im ContenXml-File
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public static class LkSyncDataKonstanten
    {
        /// <summary>
        /// These are const values, which C# copies into every assembly that reads them, so a change
        /// takes effect only after those assemblies are recompiled.
        /// </summary>
        public const LkTEnumIPConnectionMode IPConnectionMode = LkTEnumIPConnectionMode.icmLocalHost;
        /// <summary>
        /// The TCP receive constants multiply out as 100 waits of 100 each, giving 10000, the same
        /// figure as nReceiveUDPWaitTime.
        /// </summary>
        public const int nIPPort = 43434;
        ///Warten auf den Start der Bearbeitung des Requests
        public const int nReceiveUDPWaitTime = 10000;

        /// <summary>
        /// Groesse des Empfangsbuffers für TCP
        /// </summary>
        public const int nReceiveTCPBufferSize = 100000;

        /// <summary>
        /// Zeit die zwischen Versuchen zu empfangen gewartet wird
        /// </summary>
        public const int nReceiveTCPWaitTime = 100;

        /// <summary>
        /// Maximale Anzahl von Durchläufen, bis ein Timeout eintritt
        /// </summary>
        public const int nReceiveTCPWaitIterations = 100;

        /// <summary>
        /// Die Verzögerung zwischen dem letzten Empfang einer Nachricht und dem Konsumieren des Puffers
        /// </summary>
        public const int nReceiveTCPDelay = 150;

        /// <summary>
        /// Handshake message sent as a literal string: an empty root element with no namespace,
        /// unlike the serialized data, which carries sZALNOVIONameSpace.
        /// </summary>
        public const string strAutorize = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<ZALNOVIO.ETT.KNXSync />";

        /// <summary>
        /// Like strAutorize, the three replies carry no namespace, but they close the root
        /// explicitly and contain one child: SyncOK true for Selected, SyncOK false for Rejected,
        /// SyncReady true for ServerAccepted. They are built from sRootTag at compile time.
        /// </summary>
        public const string strAutorizeSelected = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" +
            "<" + LkSyncDataKonstanten.sRootTag + ">" +
            "<SyncOK Value=\"true\" />" +
            "</" + LkSyncDataKonstanten.sRootTag + ">";

        public const string strAutorizeRejected = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" +
        "<" + LkSyncDataKonstanten.sRootTag + ">" +
        "<SyncOK Value=\"false\" />" +
        "</" + LkSyncDataKonstanten.sRootTag + ">";

        public const string strAutorizeServerAccepted = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" +
        "<" + LkSyncDataKonstanten.sRootTag + ">" +
        "<SyncReady Value=\"true\" />" +
        "</" + LkSyncDataKonstanten.sRootTag + ">";

        /// <summary>
        /// Format string for DateTime.ToString, with a four-digit year, a 24-hour hour (HH, not hh)
        /// and three-digit milliseconds after a dot.
        /// </summary>
        public const string sSyncTimeStampFormat = "yyyy-MM-dd, HH:mm:ss.fff";
        /// <summary>
        /// Evaluates to "&lt;/ZALNOVIO.ETT.KNXSync.Base&gt;".
        /// </summary>
        public const string sBaseDataEnd = "</" + sRootTag + "." + "Base>";

        public const string sRootTagBaseMeta = "SyncBaseMeta";

        public const string sEmptyGUID = "00000000-0000-0000-0000-000000000000";
        public const string sXSDFile = "ELKAKNXSync2.xsd";

        public const string sSXI = "xsi";

        /// <summary>
        /// Konstanten für den Austausch der KNX-Objekte
        /// </summary>
        public const string sSchemaNameSpace = "http://www.w3.org/2001/XMLSchema-instance";
        /// <summary>
        /// BaseNode's XmlRoot uses this namespace, so Deserialize rejects a document whose root is
        /// in any other namespace, including the namespace-free handshake strings.
        /// </summary>
        public const string sZALNOVIONameSpace = "http://www.zalnovio.de/ETT/ETS/Sync";
        /// <summary>
        /// Also supplies the XmlRoot element name and the root of the literal reply strings, so a
        /// change here alters all of them.
        /// </summary>
        public const string sRootTag = "ZALNOVIO.ETT.KNXSync";
        public const string sObjektTag = "Object";
        public const string sDeviceObjektsTag = "DeviceObjects";
        public const string sMainGroupTag = "MainGroup";
        public const string sMiddleGroupTag = "MiddleGroup";
        public const string sGroupAddrList = "GroupAddressList";
        public const string sRangeTag = "GroupRange";
        public const string sRangeStartTag = "RangeStart";
        public const string sRangeEndTag = "RangeEnd";
        public const string sSubGroupTag = "SubGroup";

        /// <summary>
        /// Namen der Tags, Texte und Zahlenwerte
        /// </summary>
        public const string sName = "Name";
        public const string sNumber = "Number";
        public const string sFunctionText = "FunctionText";
        public const string sDescription = "Description";

        public const string sValue = "Value";

        //Definierte Enumeration für Object-Flags
        public const string sGroupAddrs = "GroupAddresses";
        public const string sFlags = "Flags";
        public const string sIsReadEnabled = "IsReadEnabled";
        public const string sIsCommEnabled = "IsCommEnabled";
        public const string sIsTransmitEnabled = "IsTransmitEnabled";
        public const string sIsWriteEnabled = "IsWriteEnabled";
        public const string sTransmission = "Transmission";
        public const string sPriority = "Priority";
        public const string sTransport = "Transport";
        public const string sType = "Type";
        public const string sGroupAddress = "GroupAddress";

        //Enumerationswerte für die Priorität
        public const string sPrioSystem = "system";
        public const string sPrioAlarm = "alarm";
        public const string sPrioHigh = "high";
        public const string sPrioLow = "low";

        //Enumerationswerte für die Objekttypen (Ersetzen das Wort "Type" der Definition)
        public const string sTrTypUndefined = "";
        /// <summary>
        /// These strings include sizes such as 5 Byte and 12 Byte that LkTEnumObjectType has no
        /// member for, so strings and enum members cannot be paired by position.
        /// </summary>
        public const string sTrTyp1Bit = "1 bit";
        public const string sTrTyp2Bit = "2 bit";
        public const string sTrTyp3Bit = "3 bit";
        public const string sTrTyp4Bit = "4 bit";
        public const string sTrTyp5Bit = "5 bit";
        public const string sTrTyp6Bit = "6 bit";
        public const string sTrTyp7Bit = "7 bit";
        public const string sTrTyp1Byte = "1 Byte";
        public const string sTrTyp2Byte = "2 Byte";
        public const string sTrTyp3Byte = "3 Byte";
        public const string sTrTyp4Byte = "4 Byte";
        public const string sTrTyp5Byte = "5 Byte";
        public const string sTrTyp6Byte = "6 Byte";
        public const string sTrTyp7Byte = "7 Byte";
        public const string sTrTyp8Byte = "8 Byte";
        public const string sTrTyp9Byte = "9 Byte";
        public const string sTrTyp10Byte = "10 Byte";
        public const string sTrTyp11Byte = "11 Byte";
        public const string sTrTyp12Byte = "12 Byte";
        public const string sTrTyp14Byte = "14 Byte";
        public const string sTrTypVARDATA = "VARDATA";
    }

    /// <summary>
    /// After otNone = -1, values run consecutively from 0. Because there is no 5-byte member,
    /// ot6Byte is 11, directly after ot4Byte.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum LkTEnumObjectType
    {
        otNone = -1,
        ot1Bit = 0,
        ot2Bit = 1,
        ot3Bit = 2,
        ot4Bit = 3,
        ot5Bit = 4,
        ot6Bit = 5,
        ot7Bit = 6,
        ot1Byte = 7,
        ot2Byte = 8,
        ot3Byte = 9,
        ot4Byte = 10,
        ot6Byte = 11,
        ot8Byte = 12,
        ot10Byte = 13,
        ot14Byte = 14,
        otVARDATA = 15
    }
}
