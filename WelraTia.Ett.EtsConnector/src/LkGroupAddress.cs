/*
 * Describes KNX group addresses for XML exchange: a named address with an integer value, a named
 * range that can nest further ranges, a sub-group pairing an address with a transport, and a list
 * holding top-level ranges and sub-groups. The static CompareBy methods match the Comparison<T>
 * signature, so List<T>.Sort can order these objects by name, value or range bounds. Every
 * comparer places a null object before any non-null one. Copy depth differs from class to class,
 * so check each copy constructor before relying on a copy being independent.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace WelraTia.Ett.EtsConnector
{
    [ComVisible(false)]
    public class LKGroupAddress : ICloneable
    {
        [XmlAttribute()]
        public String Name;

        [XmlAttribute()]
        public Int32 Value;

        /// <summary>
        /// XmlIgnore keeps this marker out of the XML, so a deserialized address has fConflict
        /// false.
        /// </summary>
        [XmlIgnore()]
        public Boolean fConflict;

        #region Methods

        public LKGroupAddress()
        {
            Name = "";
            Value = 0;
            fConflict = false;
        }
        public LKGroupAddress(LKGroupAddress _GA)
        {
            Name = _GA.Name;
            Value = _GA.Value;
            fConflict = _GA.fConflict;
        }

        public Object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Example: sorting [B, null, A] by name gives [null, A, B]. String.CompareTo uses the
        /// current culture, so the order of names can depend on it.
        /// </summary>
        public static int CompareByName(LKGroupAddress objA, LKGroupAddress objB)
        {
            if (objA == null && objB == null)
                return 0;
            else if (objA == null)
                return -1;
            else if (objB == null)
                return 1;
            else
                return objA.Name.CompareTo(objB.Name);
        }

        /// <summary>
        /// Compares the integer Value only; two addresses with equal values compare as 0 whatever
        /// their names.
        /// </summary>
        public static int CompareByValue(LKGroupAddress objA, LKGroupAddress objB)
        {
            if (objA == null && objB == null)
                return 0;
            else if (objA == null)
                return -1;
            else if (objB == null)
                return 1;
            else
                return objA.Value.CompareTo(objB.Value);
        }

        #endregion
    }

    /// <summary>
    /// XmlType renames the element type, so the entries of a List&lt;LKRange&gt; appear as
    /// GroupRange elements.
    /// </summary>
    [ComVisible(false)]
    [XmlType(TypeName = "GroupRange")]
    public class LKRange : ICloneable
    {
        [XmlAttribute()]
        public String Name;

        [XmlAttribute()]
        public Int32 RangeStart;

        [XmlAttribute()]
        public Int32 RangeEnd;

        /// <summary>
        /// Child ranges of the same type allow a tree of ranges; each child serializes as a
        /// GroupRange element inside Ranges.
        /// </summary>
        public List<LKRange> Ranges;

        #region Methods

        public LKRange()
        {
            Name = "";
            RangeStart = 0;
            RangeEnd = 0;
            Ranges = new List<LKRange>();
        }
        /// <summary>
        /// Copies the name and bounds but starts with an empty Ranges list, so the children of _Rg
        /// are not carried into the copy.
        /// </summary>
        public LKRange(LKRange _Rg)
        {
            Name = _Rg.Name;
            RangeStart = _Rg.RangeStart;
            RangeEnd = _Rg.RangeEnd;
            Ranges = new List<LKRange>();
        }

        /// <summary>
        /// MemberwiseClone keeps the same Ranges list object, so adding a child to the clone also
        /// adds it to the source.
        /// </summary>
        public Object Clone()
        {
            return this.MemberwiseClone();
        }

        public static int CompareByName(LKRange objA, LKRange objB)
        {
            if (objA == null && objB == null)
                return 0;
            else if (objA == null)
                return -1;
            else if (objB == null)
                return 1;
            else
                return objA.Name.CompareTo(objB.Name);
        }

        /// <summary>
        /// Only the start bounds are compared, so ranges with the same start compare as equal even
        /// if their ends differ; CompareByRangeEnd does the same with the end bounds.
        /// </summary>
        public static int CompareByRangeStart(LKRange objA, LKRange objB)
        {
            if (objA == null && objB == null)
                return 0;
            else if (objA == null)
                return -1;
            else if (objB == null)
                return 1;
            else
                return objA.RangeStart.CompareTo(objB.RangeStart);
        }

        public static int CompareByRangeEnd(LKRange objA, LKRange objB)
        {
            if (objA == null && objB == null)
                return 0;
            else if (objA == null)
                return -1;
            else if (objB == null)
                return 1;
            else
                return objA.RangeEnd.CompareTo(objB.RangeEnd);
        }

        #endregion
    }

    [ComVisible(false)]
    [XmlType(TypeName = "SubGroup")]
    public class LKSubGroup : ICloneable
    {
        public LKGroupAddress GroupAddress;

        public LKTransport Transport;

        #region Methods

        public LKSubGroup()
        {
            GroupAddress = new LKGroupAddress();
            Transport = new LKTransport();
        }
        /// <summary>
        /// Builds new GroupAddress and Transport objects, so the copy and _SG can be edited
        /// separately; Clone uses this constructor.
        /// </summary>
        public LKSubGroup(LKSubGroup _SG)
        {
            GroupAddress = new LKGroupAddress(_SG.GroupAddress);
            Transport = new LKTransport(_SG.Transport);
        }

        public Object Clone()
        {
            return new LKSubGroup(this);
        }

        public static int CompareByName(LKSubGroup objA, LKSubGroup objB)
        {
            if (objA == null && objB == null)
                return 0;
            else if (objA == null)
                return -1;
            else if (objB == null)
                return 1;
            else
            {
                // A null GroupAddress.Name sorts before any non-null name, the same way a null
                // sub-group does.
                if (objA.GroupAddress.Name == null && objB.GroupAddress.Name == null)
                    return 0;
                else if (objA.GroupAddress.Name == null)
                    return -1;
                else if (objB.GroupAddress.Name == null)
                    return 1;
                else return objA.GroupAddress.Name.CompareTo(objB.GroupAddress.Name);
            }
        }

        public static int CompareByValue(LKSubGroup objA, LKSubGroup objB)
        {
            if (objA == null && objB == null)
                return 0;
            else if (objA == null)
                return -1;
            else if (objB == null)
                return 1;
            else
                return objA.GroupAddress.Value.CompareTo(objB.GroupAddress.Value);
        }

        #endregion
    }


    [ComVisible(false)]
    public class LKGroupAddressList : ICloneable
    {
        public List<LKRange> Ranges;

        public List<LKSubGroup> SubGroups;

        #region Methods

        public LKGroupAddressList()
        {
            Ranges = new List<LKRange>();
            SubGroups = new List<LKSubGroup>();
        }
        /// <summary>
        /// The new lists hold the same LKRange and LKSubGroup objects as _GAL, so only adding or
        /// removing entries is independent; a change to an entry shows in both.
        /// </summary>
        public LKGroupAddressList(LKGroupAddressList _GAL)
        {
            Ranges = new List<LKRange>(_GAL.Ranges);
            SubGroups = new List<LKSubGroup>(_GAL.SubGroups);
        }

        public Object Clone()
        {
            return new LKGroupAddressList(this);
        }

        #endregion
    }
}
