/*
 * Holds one object record for XML serialization, with name, number, texts, group addresses, flags,
 * transmission, transport and device data, and offers copying plus static comparers for sorting.
 * The parameterless constructor, which XmlSerializer calls, gives every field an empty or fresh
 * value. Clone and the public copy constructor build equal copies: strings and scalars are
 * assigned, the address list is rebuilt and the four nested objects go through their own copy
 * constructors. The comparers match Comparison<LKKNXObject>, so they can be passed to List.Sort.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace WelraTia.Albezo.EtsConnector
{
    [XmlType(TypeName = "Object"), ComVisible(false)] public class LKKNXObject:ICloneable
    {        
        [XmlAttribute()]
        public string Name;
        [XmlAttribute()]
	    public uint   Number;
        [XmlAttribute()]
	    public string   FunctionText;
        [XmlAttribute()]
	    public string   Description;
        /// <summary>
        /// Not serialized, so an object read from XML has false here from the parameterless
        /// constructor.
        /// </summary>
        [XmlIgnore()]
	    public bool     fConflict;
	    public List<LKGroupAddress> GroupAddresses;
        [XmlElement(),]
	    public LKFlags  Flags;
	    public LKTransmission   Transmission;
	    public LKTransport      Transport;
        public LKDevice Device;

        public LKKNXObject()
        {
            Name = "";
	        // uint.MaxValue is the highest possible value, so with CompareByNumber an object left
	        // at this default sorts after every numbered one.
	        Number = uint.MaxValue;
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
        /// Called only by Clone; it takes the field values as arguments and copies them the same
        /// way the public copy constructor does.
        /// </summary>
        private LKKNXObject(string _Name, uint _Number, string _FunctionText, string _Description, bool _fConflict, List<LKGroupAddress> _GroupAddresses, LKFlags _Flags, LKTransmission _Transmission, LKTransport _Transport, LKDevice _Device)
        {
            Name = _Name;
            Number = _Number;
            FunctionText = _FunctionText;
            Description = _Description;
            fConflict = _fConflict;
            // A new list, so adding or removing addresses on the clone leaves the source list
            // unchanged.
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
            GroupAddresses = new List<LKGroupAddress>(obj.GroupAddresses);
            Flags = new LKFlags(obj.Flags);
            Transmission = new LKTransmission(obj.Transmission);
            Transport = new LKTransport(obj.Transport);
            Device = new LKDevice(obj.Device);
        }

        public object Clone()
        {
            return new LKKNXObject(Name, Number, FunctionText, Description, fConflict, GroupAddresses, Flags, Transmission, Transport, Device);
        }

        /// <summary>
        /// A null object, then a null name, sorts before any non-null one, e.g. CompareByName(null,
        /// x) returns -1; names compare with string.CompareTo, which is culture-sensitive.
        /// </summary>
        public static int CompareByName(LKKNXObject objA, LKKNXObject objB)
        {
            if ((objA == null) && (objB == null)) return 0;
            if (objA == null) return -1;
            if (objB == null) return 1;

            if ((objA.Name == null) && (objB.Name == null)) return 0;
            if (objA.Name == null) return -1;
            if (objB.Name == null) return 1;

            return objA.Name.CompareTo(objB.Name);
        }

        /// <summary>
        /// Only the objects are checked for null; Number is a value type and compares numerically.
        /// </summary>
        public static int CompareByNumber(LKKNXObject objA, LKKNXObject objB)
        {
            if ((objA == null) && (objB == null)) return 0;
            if (objA == null) return -1;
            if (objB == null) return 1;

            return objA.Number.CompareTo(objB.Number);
        }

        public static int CompareByDescription(LKKNXObject objA, LKKNXObject objB)
        {
            if ((objA == null) && (objB == null)) return 0;
            if (objA == null) return -1;
            if (objB == null) return 1;

            if ((objA.Description == null) && (objB.Description == null)) return 0;
            if (objA.Description == null) return -1;
            if (objB.Description == null) return 1;

            return objA.Description.CompareTo(objB.Description);
        }
    }
}
