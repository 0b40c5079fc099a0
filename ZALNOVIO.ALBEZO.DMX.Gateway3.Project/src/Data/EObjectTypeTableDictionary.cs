/*
 * Builds a table of object types keyed by int and turns it into a byte block. The class wraps a
 * Dictionary of EObjectType and passes each IDictionary member straight to it. Each ByteList read
 * writes a two-byte entry count, then two bytes per entry. StartAddress is set in the constructor
 * and stored with the table, but it is not part of the byte block.
 */
using System;
using System.Collections.Generic;

using WelraTia.Ett.Common;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Data
{
    class EObjectTypeTableDictionary : IDictionary<Int32, EObjectType>
    {
        public int StartAddress { get; set; }

        private Dictionary<Int32, EObjectType> m_KnxObjectTypeDict;

        /// <summary>
        /// The same backing list is used by every ByteList read.
        /// </summary>
        private List<Byte> m_ByteList;
        public List<Byte> ByteList
        {
            get 
            {
                // Because the same instance is cleared and refilled, a list returned by an earlier
                // read is overwritten by the next one.
                m_ByteList.Clear();
                // The count header comes first. Three entries give 2 + 3 × 2 = 8 bytes; an empty
                // table gives only the two count bytes.
                this.m_ByteList.AddRange(TypeConvert.Int32To2ByteList(m_KnxObjectTypeDict.Count, ByteOrder.Regular));
                foreach (KeyValuePair<Int32, EObjectType> pair in m_KnxObjectTypeDict)
                {
                    // The enum's numeric value is written as one byte, followed by the flag byte
                    // from GetFlags; the Type byte itself is never written. Entries follow the
                    // dictionary's enumeration order, not key order.
                    Int32 peObjectType = (int)pair.Value.PeKnxObjectType;
                    this.m_ByteList.Add(TypeConvert.Int32ToByte(peObjectType));
                    this.m_ByteList.Add(pair.Value.GetFlags());
                }
                return m_ByteList; 
            }
            private set { m_ByteList = value; }
        }

        public EObjectTypeTableDictionary(int startAddress)
        {
            m_ByteList = new List<byte>();
            m_KnxObjectTypeDict = new Dictionary<int, EObjectType>();
            StartAddress = startAddress;
        }

        #region IDictionary<Int32,EObjectType> Members

        /// <summary>
        /// A duplicate key throws ArgumentException; use the indexer setter to replace an existing
        /// entry.
        /// </summary>
        public void Add(int key, EObjectType value)
        {
            if (m_KnxObjectTypeDict.ContainsKey(key))
            {
                throw new System.ArgumentException();
            }
            m_KnxObjectTypeDict.Add(key, value);
        }

        public bool ContainsKey(int key)
        {
            return m_KnxObjectTypeDict.ContainsKey(key);
        }

        public ICollection<int> Keys
        {
            get { return m_KnxObjectTypeDict.Keys; }
        }

        public bool Remove(int key)
        {
            return m_KnxObjectTypeDict.Remove(key);
        }

        public bool TryGetValue(int key, out EObjectType value)
        {
            return m_KnxObjectTypeDict.TryGetValue(key, out value);
        }

        public ICollection<EObjectType> Values
        {
            get { return m_KnxObjectTypeDict.Values; }
        }

        public EObjectType this[int key]
        {
            get
            {
                return m_KnxObjectTypeDict[key];
            }
            set
            {
                m_KnxObjectTypeDict[key] = value;
            }
        }

        #endregion

        #region ICollection<KeyValuePair<Int32,EObjectType>> Members

        public void Add(KeyValuePair<int, EObjectType> item)
        {
            // Dictionary.Add throws ArgumentException on a duplicate key here as well.
            m_KnxObjectTypeDict.Add(item.Key, item.Value);
        }

        public void Clear()
        {
            m_KnxObjectTypeDict.Clear();
        }

        public bool Contains(KeyValuePair<int, EObjectType> item)
        {
            // The value is compared by reference, because EObjectType defines no equality of its
            // own.
            if (m_KnxObjectTypeDict.ContainsKey(item.Key) && m_KnxObjectTypeDict[item.Key] == item.Value)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public void CopyTo(KeyValuePair<int, EObjectType>[] array, int arrayIndex)
        {
            ((ICollection<KeyValuePair<int, EObjectType>>)m_KnxObjectTypeDict).CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return m_KnxObjectTypeDict.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(KeyValuePair<int, EObjectType> item)
        {
            // The entry is removed only when the key maps to this same instance.
            if (Contains(item))
            {
                return m_KnxObjectTypeDict.Remove(item.Key);
            }
            return false;
        }

        #endregion

        #region IEnumerable<KeyValuePair<Int32,EObjectType>> Members

        public IEnumerator<KeyValuePair<int, EObjectType>> GetEnumerator()
        {
            return m_KnxObjectTypeDict.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return m_KnxObjectTypeDict.GetEnumerator();
        }

        #endregion
    }
}
