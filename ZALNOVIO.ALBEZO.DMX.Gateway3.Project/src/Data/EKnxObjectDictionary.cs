/*
 * Keeps KNX objects keyed by int and serializes them as a table for StartAddress. The dictionary
 * members forward to a private Dictionary, and Add rejects duplicate keys. ByteList writes the
 * object count first. Then, for each object, it writes the object type as one byte, the packed
 * flags from GetFlags, and ChannelGroupItem through Int32To3ByteList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using WelraTia.Ett.Common;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Data
{
    /// <summary>
    /// Klasse für eine KnxObject-Dictionary
    /// </summary>
    class EKnxObjectDictionary : IDictionary<int, EKnxObject>

    {
        #region Private members

        private Dictionary<int, EKnxObject> knxObjectDict;

        private List<byte> byteList;

        #endregion

        #region Public members

        /// <summary>
        /// Startadresse
        /// </summary>
        public int StartAddress { get; set; }

        /// <summary>
        /// Wandelt die in der Dictionary gespeicherten Daten byteweise um und gibt diese als Liste
        /// </summary>
        public List<byte> ByteList
        {
            // The same list instance is rebuilt on every read. Entries follow the dictionary's
            // enumeration order, and keys are not written. The type byte comes from
            // PeKnxObjectType, not from the Type property. Example: one object with Communication
            // and Write set adds the count 1, then its type byte, then 0x14, then its converted
            // ChannelGroupItem.
            get
            {
                this.byteList.Clear();

                // Add quantity
                this.byteList.AddRange(TypeConvert.Int32To2ByteList(this.knxObjectDict.Count,WelraTia.Ett.Common.ByteOrder.Regular));

                foreach (KeyValuePair<int, EKnxObject> entry in this.knxObjectDict)
                {
                    int objType = (int)entry.Value.PeKnxObjectType;
                    this.byteList.Add(TypeConvert.Int32ToByte(objType));
                    this.byteList.Add(entry.Value.GetFlags());
                    this.byteList.AddRange(TypeConvert.Int32To3ByteList(entry.Value.ChannelGroupItem,WelraTia.Ett.Common.ByteOrder.Regular));
                }

                return this.byteList;
            }

            private set
            {
                this.byteList = value;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Konstruktor
        /// </summary>
        public EKnxObjectDictionary(int startAddress) : this()
        {
            // The chained parameterless constructor runs first, so both collections exist before
            // StartAddress is set.
            this.StartAddress = startAddress;
        }

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public EKnxObjectDictionary()
        {
            // StartAddress stays 0 unless it is set later or passed to the other constructor.
            this.byteList = new List<byte>();
            this.knxObjectDict = new Dictionary<int, EKnxObject>();
        }

        #endregion

        #region Method section

        /// <summary>
        /// A duplicate key raises ArgumentException before the inner dictionary is touched.
        /// </summary>
        public void Add(int key, EKnxObject value)
        {
            if (this.knxObjectDict.ContainsKey(key))
            {
                throw new ArgumentException();
            }

            this.knxObjectDict.Add(key, value);
        }

        public bool ContainsKey(int key)
        {
            return this.knxObjectDict.ContainsKey(key);
        }

        public ICollection<int> Keys
        {
            get { return this.knxObjectDict.Keys; }
        }

        public bool Remove(int key)
        {
            return this.knxObjectDict.Remove(key);
        }

        public bool TryGetValue(int key, out EKnxObject value)
        {
            return this.knxObjectDict.TryGetValue(key, out value);
        }

        public ICollection<EKnxObject> Values
        {
            get { return this.knxObjectDict.Values; }
        }

        /// <summary>
        /// The setter adds or replaces without throwing, unlike Add.
        /// </summary>
        public EKnxObject this[int key]
        {
            get
            {
                return this.knxObjectDict[key];
            }
            set
            {
                this.knxObjectDict[key] = value;
            }
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException here on a duplicate key.
        /// </summary>
        public void Add(KeyValuePair<int, EKnxObject> item)
        {
            this.knxObjectDict.Add(item.Key, item.Value);
        }

        public void Clear()
        {
            this.knxObjectDict.Clear();
        }

        /// <summary>
        /// Wenn der Key und die Value enthalten ist, wird Bool true zurückgegeben, false wenn nicht
        /// </summary>
        public bool Contains(KeyValuePair<int, EKnxObject> item)
        {
            // The value check compares references, since EKnxObject does not overload ==.
            if (this.knxObjectDict.ContainsKey(item.Key) && (this.knxObjectDict[item.Key] == item.Value))
            {
                return true;
            }

            return false;
        }

        public void CopyTo(KeyValuePair<int, EKnxObject>[] array, int arrayIndex)
        {
            ((ICollection<KeyValuePair<int, EKnxObject>>)this.knxObjectDict).CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return this.knxObjectDict.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// The entry is removed only if the stored object is the same instance as item.Value.
        /// </summary>
        public bool Remove(KeyValuePair<int, EKnxObject> item)
        {
            if (this.Contains(item))
            {
                return this.knxObjectDict.Remove(item.Key);
            }

            return false;
        }

        /// <summary>
        /// Getenumerator for EKnxObjectDictionary
        /// </summary>
        public IEnumerator<KeyValuePair<int, EKnxObject>> GetEnumerator()
        {
            return this.knxObjectDict.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.knxObjectDict.GetEnumerator();
        }

        #endregion

    }
}
