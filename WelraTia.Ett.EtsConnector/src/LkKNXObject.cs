/*
 * Represents one KNX communication object for XML exchange: its name, number and texts, the group
 * addresses linked to it, and its flags, transmission, transport and device parts. XmlType names
 * its element Object, so a list of these serializes as Object elements. A copy gets new flags,
 * transmission, transport and device parts and a new group address list, but it shares the
 * LKGroupAddress entries with the source. The static comparers order objects by name, number or
 * description, with null objects and null strings first.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace WelraTia.Ett.EtsConnector
{
    [ComVisible(false)]
    [XmlType(TypeName = "Object")]
    public class LKKNXObject : ICloneable
    {
        [XmlAttribute()]
        public String Name;

        [XmlAttribute()]
        public UInt32 Number;

        [XmlAttribute()]
        public String FunctionText;

        [XmlAttribute()]
        public String Description;

        /// <summary>
        /// Not serialized, so objects read from XML start with fConflict false.
        /// </summary>
        [XmlIgnore()]
        public Boolean fConflict;

        public List<LKGroupAddress> GroupAddresses;

        [XmlElement()]
        public LKFlags Flags;

        public LKTransmission Transmission;

        public LKTransport Transport;

        public LKDevice Device;

        #region Methods
        public LKKNXObject()
        {
            Name = "";
            // The default number is UInt32.MaxValue rather than 0, so an object whose number was
            // never set sorts after any object with a smaller number under CompareByNumber.
            Number = UInt32.MaxValue;
            FunctionText = "";
            Description = "";
            fConflict = false;
            GroupAddresses = new List<LKGroupAddress>();
            Flags = new LKFlags();
            Transmission = new LKTransmission();
            Transport = new LKTransport();
            Device = new LKDevice();
        }

        /// <summary>
        /// Used only by Clone; it builds the same copy as the public copy constructor, but from the
        /// individual field values.
        /// </summary>
        private LKKNXObject(string _Name, UInt32 _Number, string _FunctionText, string _Description, Boolean _fConflict, System.Collections.Generic.List<LKGroupAddress> _GroupAddresses, LKFlags _Flags, LKTransmission _Transmission, LKTransport _Transport, LKDevice _Device)
        {
            Name = _Name;
            Number = _Number;
            FunctionText = _FunctionText;
            Description = _Description;
            fConflict = _fConflict;
            GroupAddresses = new List<LKGroupAddress>(_GroupAddresses);
            Flags = new LKFlags(_Flags);
            Transmission = new LKTransmission(_Transmission);
            Transport = new LKTransport(_Transport);
            Device = new LKDevice(_Device);
        }

        public LKKNXObject(LKKNXObject obj)
        {
            Name = obj.Name;
            Number = obj.Number;
            FunctionText = obj.FunctionText;
            Description = obj.Description;
            fConflict = obj.fConflict;
            // This is a new list holding the same LKGroupAddress objects, so setting fConflict on
            // an address through the copy also marks it in the source.
            GroupAddresses = new List<LKGroupAddress>(obj.GroupAddresses);
            Flags = new LKFlags(obj.Flags);
            Transmission = new LKTransmission(obj.Transmission);
            Transport = new LKTransport(obj.Transport);
            Device = new LKDevice(obj.Device);
        }

        public Object Clone()
        {
            return new LKKNXObject(this.Name, this.Number, this.FunctionText, this.Description, this.fConflict,
                this.GroupAddresses, this.Flags, this.Transmission, this.Transport, this.Device);
        }

        public static int CompareByName(LKKNXObject objA, LKKNXObject objB)
        {
            if (objA == null && objB == null)
                return 0;
            else if (objA == null)
                return -1;
            else if (objB == null)
                return 1;
            else
            {
                // A null Name sorts before any non-null name; non-null names are compared with the
                // culture-sensitive String.CompareTo.
                if (objA.Name == null && objB.Name == null)
                    return 0;
                else if (objA.Name == null)
                    return -1;
                else if (objB.Name == null)
                    return 1;
                else return objA.Name.CompareTo(objB.Name);
            }
        }

        /// <summary>
        /// Number is unsigned, so CompareTo puts 0 first and UInt32.MaxValue last.
        /// </summary>
        public static int CompareByNumber(LKKNXObject objA, LKKNXObject objB)
        {
            if (objA == null && objB == null)
                return 0;
            else if (objA == null)
                return -1;
            else if (objB == null)
                return 1;
            else
                return objA.Number.CompareTo(objB.Number);
        }

        public static int CompareByDescription(LKKNXObject objA, LKKNXObject objB)
        {
            if (objA == null && objB == null)
                return 0;
            else if (objA == null)
                return -1;
            else if (objB == null)
                return 1;
            else
            {
                if (objA.Description == null && objB.Description == null)
                    return 0;
                else if (objA.Description == null)
                    return -1;
                else if (objB.Description == null)
                    return 1;
                else return objA.Description.CompareTo(objB.Description);
            }
        }

        #endregion
    }
}
