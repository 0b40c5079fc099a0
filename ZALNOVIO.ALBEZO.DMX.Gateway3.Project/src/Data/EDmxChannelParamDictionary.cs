/*
 * Keeps channel parameter records keyed by int and serializes them as one contiguous block for a
 * table at StartAddress. The dictionary members forward to a private Dictionary, and Add rejects
 * duplicate keys. ByteList joins each record's twelve-byte Parameters image with no count prefix
 * and no terminator. The block is therefore twelve times Count bytes long.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Data
{
    /// <summary>
    /// Dictionary für DMX-Parameter
    /// </summary>
    class EDmxChannelParamDictionary : IDictionary<int, EDmxChannelParameter>
    {
        #region Private members

        /// <summary>
        /// Die Dictionary die die Parameter enthält
        /// </summary>
        private Dictionary<int, EDmxChannelParameter> parameterList;

        /// <summary>
        /// Die Liste die verwendet wird um Bytes zusammenzusammeln
        /// </summary>
        private List<byte> byteList;

        #endregion

        #region Public members

        /// <summary>
        /// Wandelt die in der Dictionary gespeicherten Daten byteweise um und gibt diese als Liste
        /// </summary>
        public List<byte> ByteList
        {
            // The same list is rebuilt on every read, so earlier references see the new contents.
            // Records follow the dictionary's enumeration order, and keys are not written.
            // Example: three records produce 36 bytes, and bytes 12 to 23 belong to the second
            // record enumerated.
            get
            {
                this.byteList.Clear();
                foreach (KeyValuePair<int, EDmxChannelParameter> entry in this.parameterList)
                {
                    // Parameters is read again on each pass. Each read rewrites and returns the
                    // same twelve-byte array from unchanged properties, so all twelve copied bytes
                    // come from one consistent image.
                    for (int i = 0; i < entry.Value.Parameters.Length; i++)
                    {
                        this.byteList.Add(entry.Value.Parameters[i]);
                    }
                }

                return this.byteList;
            }

            private set
            {
                this.byteList = value;
            }
        }

        /// <summary>
        /// Startaddress of the list
        /// </summary>
        public int StartAddress { get; set; }

        #endregion
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public EDmxChannelParamDictionary(int StartAddress)
        {
            this.parameterList = new Dictionary<int, EDmxChannelParameter>();
            this.byteList = new List<byte>();
            this.StartAddress = StartAddress;
        }

        #endregion
        #region Method section




        /// <summary>
        /// A duplicate key raises ArgumentException before the inner dictionary is touched.
        /// </summary>
        public void Add(int key, EDmxChannelParameter value)
        {
            if (this.parameterList.ContainsKey(key))
            {
                throw new ArgumentException();
            }

            this.parameterList.Add(key, value);
        }

        public bool ContainsKey(int key)
        {
            return this.parameterList.ContainsKey(key);
        }

        public ICollection<int> Keys
        {
            get { return this.parameterList.Keys; }
        }

        public bool Remove(int key)
        {
            return this.parameterList.Remove(key);
        }

        public bool TryGetValue(int key, out EDmxChannelParameter value)
        {
            return this.parameterList.TryGetValue(key, out value);
        }

        public ICollection<EDmxChannelParameter> Values
        {
            get { return this.parameterList.Values; }
        }

        /// <summary>
        /// The setter adds or replaces without throwing, unlike Add.
        /// </summary>
        public EDmxChannelParameter this[int key]
        {
            get
            {
                return this.parameterList[key];
            }
            set
            {
                this.parameterList[key] = value;
            }
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException here on a duplicate key.
        /// </summary>
        public void Add(KeyValuePair<int, EDmxChannelParameter> item)
        {
            this.parameterList.Add(item.Key, item.Value);
        }

        public void Clear()
        {
            this.parameterList.Clear();
        }

        /// <summary>
        /// The value comparison is by reference, since EDmxChannelParameter does not overload ==.
        /// </summary>
        public bool Contains(KeyValuePair<int, EDmxChannelParameter> item)
        {
            if (this.parameterList.ContainsKey(item.Key) && (this.parameterList[item.Key] == item.Value))
            {
                return true;
            }

            return false;
        }

        public void CopyTo(KeyValuePair<int, EDmxChannelParameter>[] array, int arrayIndex)
        {
            ((ICollection<KeyValuePair<int, EDmxChannelParameter>>)this.parameterList).CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return this.parameterList.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// The entry is removed only if the stored record is the same instance as item.Value.
        /// </summary>
        public bool Remove(KeyValuePair<int, EDmxChannelParameter> item)
        {
            if (this.Contains(item))
            {
                return this.parameterList.Remove(item.Key);
            }

            return false;
        }

        /// <summary>
        /// Getenumerator for EDmxChannelParamDictionary
        /// </summary>
        public IEnumerator<KeyValuePair<int, EDmxChannelParameter>> GetEnumerator()
        {
            return this.parameterList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.parameterList.GetEnumerator();
        }

        #endregion

    }
}
