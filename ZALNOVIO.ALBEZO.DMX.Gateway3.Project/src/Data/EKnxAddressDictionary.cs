/*
 * Keeps KNX addresses keyed by ushort and serializes them for a table at StartAddress. The
 * dictionary members forward to a private Dictionary, and Add rejects duplicate keys. ByteList
 * starts with the entry count and then lists each entry's Address converted by UInt16To2ByteList.
 * The keys are not part of the output.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using WelraTia.Ett.Common;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Data
{
    /// <summary>
    /// Klasse für ein DMX->KNX Zuordnungsobjekt
    /// </summary>
    class EKnxAddressDictionary : IDictionary<ushort, EKnxAddress>
    {
        #region Private members

        /// <summary>
        /// Die Dictionary die die EKnxObjekte enthält
        /// </summary>
        private Dictionary<ushort, EKnxAddress> addressDict;

        /// <summary>
        /// Die Liste die verwendet wird um Bytes zusammenzusammeln
        /// </summary>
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
            // The same list is rebuilt on every read. The count passes through Int32To2ByteList,
            // while the addresses go through UInt16To2ByteList. Example: two entries give the
            // count 2, then both addresses in enumeration order. An empty dictionary gives only
            // the converted count 0.
            get
            {
                this.byteList.Clear();

                //Quantity
                this.byteList.AddRange(TypeConvert.Int32To2ByteList(this.addressDict.Count,WelraTia.Ett.Common.ByteOrder.Regular));

                foreach (KeyValuePair<ushort, EKnxAddress> entry in this.addressDict)
                {
                    this.byteList.AddRange(TypeConvert.UInt16To2ByteList(entry.Value.Address,WelraTia.Ett.Common.ByteOrder.Regular));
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
        /// <param name="startAddress">Startadresse</param>
        public EKnxAddressDictionary(int startAddress)
        {
            this.byteList = new List<byte>();
            this.addressDict = new Dictionary<ushort, EKnxAddress>();
            this.StartAddress = startAddress;
        }

        #endregion

        #region Method section

        /// <summary>
        /// A duplicate key raises ArgumentException before the inner dictionary is touched.
        /// </summary>
        public void Add(ushort key, EKnxAddress value)
        {
            if (this.addressDict.ContainsKey(key))
            {
                throw new ArgumentException();
            }

            this.addressDict.Add(key, value);
        }

        public bool ContainsKey(ushort key)
        {
            return this.addressDict.ContainsKey(key);
        }

        public ICollection<ushort> Keys
        {
            get { return this.addressDict.Keys; }
        }

        public bool Remove(ushort key)
        {
            return this.addressDict.Remove(key);
        }

        public bool TryGetValue(ushort key, out EKnxAddress value)
        {
            return this.addressDict.TryGetValue(key, out value);
        }

        public ICollection<EKnxAddress> Values
        {
            get { return this.addressDict.Values; }
        }

        /// <summary>
        /// The setter adds or replaces without throwing, unlike Add.
        /// </summary>
        public EKnxAddress this[ushort key]
        {
            get
            {
                return this.addressDict[key];
            }
            set
            {
                this.addressDict[key] = value;
            }
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException here on a duplicate key.
        /// </summary>
        public void Add(KeyValuePair<ushort, EKnxAddress> item)
        {
            this.addressDict.Add(item.Key, item.Value);
        }

        public void Clear()
        {
            this.addressDict.Clear();
        }

        /// <summary>
        /// The value comparison is by reference, since EKnxAddress does not overload ==.
        /// </summary>
        public bool Contains(KeyValuePair<ushort, EKnxAddress> item)
        {
            if (this.addressDict.ContainsKey(item.Key) && (this.addressDict[item.Key] == item.Value))
            {
                return true;
            }

            return false;
        }

        public void CopyTo(KeyValuePair<ushort, EKnxAddress>[] array, int arrayIndex)
        {
            ((ICollection<KeyValuePair<ushort, EKnxAddress>>)this.addressDict).CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return this.addressDict.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// The entry is removed only if the stored address object is the same instance as
        /// item.Value.
        /// </summary>
        public bool Remove(KeyValuePair<ushort, EKnxAddress> item)
        {
            if (this.Contains(item))
            {
                return this.addressDict.Remove(item.Key);
            }

            return false;
        }

        /// <summary>
        /// Getenumerator for EKnxAddressDictionary
        /// </summary>
        public IEnumerator<KeyValuePair<ushort, EKnxAddress>> GetEnumerator()
        {
            return this.addressDict.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.addressDict.GetEnumerator();
        }

        #endregion
    }
}
