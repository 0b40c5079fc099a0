/*
 * Defines the small parts that make up a KNX object record in LKKNXObject: six boolean
 * communication flags, a priority string, a transport type string, and a device with an integer
 * physical address. Every field is an XML attribute, so each part serializes as one element with
 * no children. Every field is a string, boolean or integer, so the copy constructors and
 * MemberwiseClone give fully independent copies. LKKNXObject's copy constructor calls these
 * constructors to get its own instances of each part.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace WelraTia.Ett.EtsConnector
{
    [ComVisible(false)]
    public class LKFlags : ICloneable
    {
        [XmlAttribute()]
        public Boolean IsReadEnabled;

        [XmlAttribute()]
        public Boolean IsCommEnabled;

        [XmlAttribute()]
        public Boolean IsTransmitEnabled;

        [XmlAttribute()]
        public Boolean IsWriteEnabled;

        [XmlAttribute()]
        public Boolean IsUpdateEnabled;

        [XmlAttribute()]
        public Boolean IsReadOnInitEnabled;

        #region Methods

        /// <summary>
        /// All six flags start false, so a new object has no flag enabled until they are set in
        /// code or read from XML.
        /// </summary>
        public LKFlags()
        {
            IsReadEnabled = false;
            IsCommEnabled = false;
            IsTransmitEnabled = false;
            IsWriteEnabled = false;
            IsUpdateEnabled = false;
            IsReadOnInitEnabled = false;
        }

        public LKFlags(LKFlags _flags)
        {
            IsReadEnabled = _flags.IsReadEnabled;
            IsCommEnabled = _flags.IsCommEnabled;
            IsTransmitEnabled = _flags.IsTransmitEnabled;
            IsWriteEnabled = _flags.IsWriteEnabled;
            IsUpdateEnabled = _flags.IsUpdateEnabled;
            IsReadOnInitEnabled = _flags.IsReadOnInitEnabled;
        }

        public Object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }

    [ComVisible(false)]
    public class LKTransmission : ICloneable
    {
        [XmlAttribute()]
        public String Priority;

        #region Methods

        /// <summary>
        /// Priority is free text that is never checked here; any string, including an empty one, is
        /// serialized as it is.
        /// </summary>
        public LKTransmission()
        {
            Priority = "";
        }

        public LKTransmission(LKTransmission _transmission)
        {
            Priority = _transmission.Priority;
        }

        public Object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }

    [ComVisible(false)]
    public class LKTransport : ICloneable
    {
        [XmlAttribute()]
        public String Type;

        #region Methods

        public LKTransport()
        {
            Type = "";
        }

        public LKTransport(LKTransport _transport)
        {
            Type = _transport.Type;
        }

        public Object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }

    [ComVisible(false)]
    public class LKDevice : ICloneable
    {
        /// <summary>
        /// Unlike LkDeviceInfo, this device type stores its physical address as an Int32 named
        /// PhysAddr, so the two device types produce different XML attributes.
        /// </summary>
        [XmlAttribute()]
        public String Name;

        [XmlAttribute()]
        public String Description;

        [XmlAttribute()]
        public Int32 PhysAddr;

        #region Methods

        public LKDevice()
        {
            Name = "";
            Description = "";
            PhysAddr = 0;
        }

        public LKDevice(LKDevice _device)
        {
            Name = _device.Name;
            Description = _device.Description;
            PhysAddr = _device.PhysAddr;
        }

        public Object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }
}
