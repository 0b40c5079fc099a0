using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using WelraTia.Ett.Data;
using ZALNOVIO.ALBEZO.XPort;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Data.General;

namespace WelraTia.Ett.Data
{
    /// <summary>
    /// Class that serves as data storage for all and between all apps. 
    /// Data can be serialized/deserialized trough this class.
    /// </summary>
    [Serializable]
    public class DataRoot : ISerializable
    {
        /// <summary>
        /// Format number of the stored data. Nothing in this class writes it into or checks it
        /// against the serialized stream.
        /// </summary>
        public const int VERSION = 12;

        #region Class members

        /// <summary>
        /// Holds all KNX related data.
        /// </summary>
        public KnxData m_KnxDataRoot;

        /// <summary>
        /// Holds all DMX related data.
        /// </summary>
        public DmxData m_DmxDataRoot;

        /// <summary>
        /// Holds all XPort related data.
        /// </summary>
        public XPortData m_XPortData;

        /// <summary>
        /// Holds the DMX gateway mode.
        /// </summary>
        public DmxGatewayMode m_DmxGatewayMode;

        /// <summary>
        /// Holds the group address mode.
        /// </summary>
        public string m_GroupAddressMode;

        #endregion

        public KnxData KnxDataRoot
        {
            get { return m_KnxDataRoot; }
            set { m_KnxDataRoot = value; }
        }

        public DmxData DmxDataRoot
        {
            get { return m_DmxDataRoot; }
            set { m_DmxDataRoot = value; }
        }

        public XPortData XPortDataRoot
        {
            get { return m_XPortData; }
            set { m_XPortData = value; }
        }

        public DmxGatewayMode DmxGatewayMode
        {
            get { return m_DmxGatewayMode; }
            set { m_DmxGatewayMode = value; }
        }

        public string GrpAddrMode
        {
            get { return m_GroupAddressMode; }
            set { m_GroupAddressMode = value; }
        }

        /// <summary>
        /// Holds all project related data.
        /// </summary>
        public ProjectData ProjData { get; set; }

        /// <summary>
        /// Holds all eMail related data.
        /// </summary>
        public EMailData EMailDatas { get; set; }

        /// <summary>
        /// Holds all ETS related data.
        /// </summary>
        public EtsData EtsBaseData { get; set; }

        /// <summary>
        /// Holds all limits valid in the project.
        /// </summary>
        public List<LimitsData> LimitListe { get; set; }

        /// <summary>
        /// ctor
        /// </summary>
        public DataRoot()
        {
            // Every member gets a fresh instance so a new project never exposes null sections. The
            // deserializing constructor bypasses this and takes whatever the stream holds, null
            // included.
            m_KnxDataRoot = new KnxData();
            m_DmxDataRoot = new DmxData();
            m_XPortData = new XPortData();
            // Defaults for a new project are Master gateway mode and the "TrippleLayer" address
            // scheme. The string is compared as stored, so keep its spelling.
            m_DmxGatewayMode = DmxGatewayMode.Master;
            m_GroupAddressMode = "TrippleLayer";

            ProjData = new ProjectData();
            EMailDatas = new EMailData();
            EtsBaseData = new EtsData();
            LimitListe = new List<LimitsData>();
        }

        /// <summary>
        /// Deserialize root data.
        /// </summary>
        public DataRoot(SerializationInfo info, StreamingContext ctxt) 
        {
            // Each key read here must match the key written in GetObjectData. Renaming one on
            // either side makes GetValue throw a SerializationException for files saved under the
            // old name.
            m_KnxDataRoot = (KnxData)info.GetValue("KnxDataObject", typeof(KnxData));
            m_DmxDataRoot = (DmxData)info.GetValue("DmxDataObject", typeof(DmxData));
            m_XPortData = (XPortData)info.GetValue("XPortDataObject", typeof(XPortData));
            m_DmxGatewayMode = (DmxGatewayMode)info.GetValue("DmxGatewayMode", typeof(DmxGatewayMode));
            m_GroupAddressMode = (string)info.GetValue("GroupAddressMode", typeof(string));

            ProjData = (ProjectData)info.GetValue("ProjData", typeof(ProjectData));
            EMailDatas = (EMailData)info.GetValue("EMailData", typeof(EMailData));
            EtsBaseData = (EtsData)info.GetValue("EtsBaseData", typeof(EtsData));
            // GetValue throws when a key is absent, so a stream written before a member existed
            // cannot be read unless that read is guarded.
            LimitListe = (List<LimitsData>)info.GetValue("LimitListe", typeof(List<LimitsData>));
        }

        /// <summary>
        /// Serialize root data.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            // These keys are the stored file format. Keep them in step with the deserializing
            // constructor, and add new members under new keys rather than reusing old ones.
            info.AddValue("KnxDataObject", m_KnxDataRoot);
            info.AddValue("DmxDataObject", m_DmxDataRoot);
            info.AddValue("XPortDataObject", m_XPortData);
            // The enum is stored by its type, so renaming or removing a DmxGatewayMode member can
            // break reading older files.
            info.AddValue("DmxGatewayMode", m_DmxGatewayMode);
            info.AddValue("GroupAddressMode", m_GroupAddressMode);

            info.AddValue("ProjData", ProjData);
            info.AddValue("EMailData", EMailDatas);
            info.AddValue("EtsBaseData", EtsBaseData);
            info.AddValue("LimitListe", LimitListe);
        }
    } // End of class
} // End of namespace
