/*
 * Keeps sending entries keyed by int and turns them into a byte block for a table at StartAddress.
 * The IDictionary members forward to a private Dictionary, and Add rejects duplicate keys.
 * ByteList writes only each entry's ObjTypeTableAddress, converted by Int32To2ByteList. There is
 * no count prefix and no end marker.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using WelraTia.Ett.Common;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Data
{
    /// <summary>
    /// Klasse für die Datenhaltung von zum DMX-Bus zu sendenden Objekten
    /// </summary>
    class EDmxSendingTableDict : IDictionary<int, EDmxSendingObject>
    {
        #region Private members

        private Dictionary<int, EDmxSendingObject> sendingObjDict;

        private List<byte> m_ByteList;

        #endregion

        #region Properties section


        public int StartAddress { get; set; }

        /// <summary>
        /// The same list instance is cleared and refilled on every read. Entries follow the
        /// dictionary's enumeration order. Keys, channel numbers and object types are not written.
        /// Example: two entries yield two Int32To2ByteList conversions back to back, and an empty
        /// dictionary gives an empty list.
        /// </summary>
        public List<byte> ByteList
        {
            get
            {
                this.m_ByteList.Clear();
                foreach (KeyValuePair<int, EDmxSendingObject> entry in this.sendingObjDict)
                {
                    this.m_ByteList.AddRange(TypeConvert.Int32To2ByteList(entry.Value.ObjTypeTableAddress,WelraTia.Ett.Common.ByteOrder.Regular));
                }

                return this.m_ByteList;
            }

            private set
            {
                this.m_ByteList = value;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Konstruktor
        /// </summary>
        public EDmxSendingTableDict(int StartAddress)
        {
            this.sendingObjDict = new Dictionary<int, EDmxSendingObject>();
            this.m_ByteList = new List<byte>();
            this.StartAddress = StartAddress;
        }

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public EDmxSendingTableDict()
        {
            // StartAddress keeps the int default of 0 with this constructor.
            this.sendingObjDict = new Dictionary<int, EDmxSendingObject>();
            this.m_ByteList = new List<byte>();
        }

        #endregion

        #region Method section

        /// <summary>
        /// A duplicate key raises ArgumentException before the inner dictionary is touched.
        /// </summary>
        public void Add(int key, EDmxSendingObject value)
        {
            if (this.sendingObjDict.ContainsKey(key))
            {
                throw new ArgumentException();
            }

            this.sendingObjDict.Add(key, value);
        }

        public bool ContainsKey(int key)
        {
            return this.sendingObjDict.ContainsKey(key);
        }

        public ICollection<int> Keys
        {
            get { return this.sendingObjDict.Keys; }
        }

        public bool Remove(int key)
        {
            return this.sendingObjDict.Remove(key);
        }

        public bool TryGetValue(int key, out EDmxSendingObject value)
        {
            return this.sendingObjDict.TryGetValue(key, out value);
        }

        public ICollection<EDmxSendingObject> Values
        {
            get { return this.sendingObjDict.Values; }
        }

        /// <summary>
        /// The setter adds or replaces without throwing, unlike Add.
        /// </summary>
        public EDmxSendingObject this[int key]
        {
            get
            {
                return this.sendingObjDict[key];
            }
            set
            {
                this.sendingObjDict[key] = value;
            }
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException here on a duplicate key.
        /// </summary>
        public void Add(KeyValuePair<int, EDmxSendingObject> item)
        {
            this.sendingObjDict.Add(item.Key, item.Value);
        }

        public void Clear()
        {
            this.sendingObjDict.Clear();
        }

        /// <summary>
        /// The value comparison is by reference, since EDmxSendingObject does not overload ==.
        /// </summary>
        public bool Contains(KeyValuePair<int, EDmxSendingObject> item)
        {
            if (this.sendingObjDict.ContainsKey(item.Key) && (this.sendingObjDict[item.Key] == item.Value))
            {
                return true;
            }

            return false;
        }

        public void CopyTo(KeyValuePair<int, EDmxSendingObject>[] array, int arrayIndex)
        {
            ((ICollection<KeyValuePair<int, EDmxSendingObject>>)this.sendingObjDict).CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return this.sendingObjDict.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// The entry is removed only if the stored object is the same instance as item.Value.
        /// </summary>
        public bool Remove(KeyValuePair<int, EDmxSendingObject> item)
        {
            if (this.Contains(item))
            {
                return this.sendingObjDict.Remove(item.Key);
            }

            return false;
        }

        /// <summary>
        /// Getenumerator for EDmxSendingTableDict
        /// </summary>
        public IEnumerator<KeyValuePair<int, EDmxSendingObject>> GetEnumerator()
        {
            return this.sendingObjDict.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.sendingObjDict.GetEnumerator();
        }

        #endregion
    }
}
