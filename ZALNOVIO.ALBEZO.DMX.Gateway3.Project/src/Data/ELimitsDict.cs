/*
 * Turns a set of limit entries, each keyed by an int, into one flat byte block. ELimits holds the
 * settings of one entry. ELimitsDict wraps a Dictionary of these entries and passes each
 * IDictionary member straight to it. Each time ByteList is read, it is rebuilt from the current
 * entries. StartAddress is set in the constructor and kept beside the entries, but the byte block
 * has no header or count of its own.
 */
using System;
using System.Collections.Generic;

using WelraTia.Ett.Common;


namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Data
{
    /// <summary>
    /// One limit entry. ELimitsDict.ByteList writes each field as one or two bytes, in the order
    /// shown there, except the two object references, which only decide what is written for the
    /// object numbers.
    /// </summary>
    class ELimits
    {
        public int DmxChannel { get; set; }
        public int ExtLimitGuideline { get; set; }
        public int GwInObjectNr { get; set; }
        /// <summary>
        /// Only whether this is null matters for the byte block: when it is null, 0xFFFF is written
        /// in place of GwInObjectNr.
        /// </summary>
        public Object GwInObject { get; set; }        
        public int GwOutObjectNr { get; set; }
        public Object GwOutObject { get; set; }
        public int LimitFunctions { get; set; }
        public int PowerUpDelay { get; set; }
        public int PowerDownDelay { get; set; }
        public int LimitValue { get; set; }
        public int Hysteresis { get; set; }
        public bool SendOnChange { get; set; }
        public int CyclicSending { get; set; }
    }

    class ELimitsDict : IDictionary<int, ELimits>
    {

        private Dictionary<int, ELimits> limitsDict;
        
        /// <summary>
        /// The same backing list is used by every ByteList read.
        /// </summary>
        private List<Byte> byteList;
        public List<Byte> ByteList
        {
            // Each read clears and refills the same list instance, so a list returned earlier
            // changes on the next read; copy it if it must be kept. Each entry gives 17 bytes: 2
            // channel, 1 guideline, 2 in-object, 2 out-object, 1 functions, 2 and 2 delays, 1
            // limit, 1 hysteresis, 1 send flag, 2 cyclic. Three entries therefore give 51 bytes.
            // Entries follow the dictionary's enumeration order, not key order.
            get
            {
                byteList.Clear();
                foreach (KeyValuePair<int, ELimits> pair in limitsDict)
                {
                    ELimits limit = pair.Value;
                    byteList.AddRange(TypeConvert.Int32To2ByteList(limit.DmxChannel, ByteOrder.Regular));
                    byteList.Add(TypeConvert.Int32ToByte(limit.ExtLimitGuideline));
                    // A missing object is written as 0xFFFF, so GwInObjectNr is ignored whenever
                    // GwInObject is null; the out-object below follows the same rule.
                    if (limit.GwInObject == null)
                    {
                        byteList.AddRange(TypeConvert.Int32To2ByteList(0xFFFF, ByteOrder.Regular));
                    }
                    else
                    {
                        byteList.AddRange(TypeConvert.Int32To2ByteList(limit.GwInObjectNr, ByteOrder.Regular));
                    }
                    if (limit.GwOutObject == null)
                    {
                        byteList.AddRange(TypeConvert.Int32To2ByteList(0xFFFF, ByteOrder.Regular));
                    }
                    else
                    {
                        byteList.AddRange(TypeConvert.Int32To2ByteList(limit.GwOutObjectNr, ByteOrder.Regular));
                    }
                    byteList.Add(TypeConvert.Int32ToByte(limit.LimitFunctions));
                    byteList.AddRange(TypeConvert.Int32To2ByteList(limit.PowerUpDelay, ByteOrder.Regular));
                    byteList.AddRange(TypeConvert.Int32To2ByteList(limit.PowerDownDelay, ByteOrder.Regular));
                    byteList.Add(TypeConvert.Int32ToByte(limit.LimitValue));
                    byteList.Add(TypeConvert.Int32ToByte(limit.Hysteresis));
                    // The bool is written as a single byte, 1 for true and 0 for false.
                    byteList.Add(TypeConvert.Int32ToByte(limit.SendOnChange ? 1 : 0));
                    byteList.AddRange(TypeConvert.Int32To2ByteList(limit.CyclicSending, ByteOrder.Regular));
                }


                return byteList;
            }
            private set { byteList = value; }
        }

        public Int32 StartAddress { get; set; }

        public ELimitsDict(Int32 StartAddress)
        {
            limitsDict = new Dictionary<int, ELimits>();
            byteList = new List<byte>();
            this.StartAddress = StartAddress;
        }

        #region IDictionary<int,ELimits> Members

        /// <summary>
        /// A duplicate key throws ArgumentException; an existing entry can only be replaced through
        /// the indexer.
        /// </summary>
        public void Add(int key, ELimits value)
        {
            if (limitsDict.ContainsKey(key))
            {
                throw new System.ArgumentException();
            }
            limitsDict.Add(key, value);
        }

        public bool ContainsKey(int key)
        {
            return limitsDict.ContainsKey(key);
        }

        public ICollection<int> Keys
        {
            get { return limitsDict.Keys; }
        }

        public bool Remove(int key)
        {
            return limitsDict.Remove(key);
        }

        public bool TryGetValue(int key, out ELimits value)
        {
            return limitsDict.TryGetValue(key, out value);
        }

        public ICollection<ELimits> Values
        {
            get { return limitsDict.Values; }
        }

        public ELimits this[int key]
        {
            get
            {
                return limitsDict[key];
            }
            set
            {
                // Unlike Add, the setter adds a new entry or overwrites an existing one without
                // any duplicate check.
                limitsDict[key] = value;
            }
        }

        #endregion

        #region ICollection<KeyValuePair<int,ELimits>> Members

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a duplicate key here as well.
        /// </summary>
        public void Add(KeyValuePair<int, ELimits> item)
        {
            limitsDict.Add(item.Key, item.Value);
        }

        public void Clear()
        {
            limitsDict.Clear();
        }

        public bool Contains(KeyValuePair<int, ELimits> item)
        {
            // The value is matched by reference, because ELimits defines no equality of its own; a
            // copy with the same field values does not match.
            if (limitsDict.ContainsKey(item.Key) && limitsDict[item.Key] == item.Value)
            {
                return true;
            }
            return false;
        }

        public void CopyTo(KeyValuePair<int, ELimits>[] array, int arrayIndex)
        {
            ((ICollection<KeyValuePair<int, ELimits>>)limitsDict).CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return limitsDict.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// The entry is removed only when the key is present and maps to this same instance.
        /// </summary>
        public bool Remove(KeyValuePair<int, ELimits> item)
        {
            if (Contains(item))
            {
                return limitsDict.Remove(item.Key);
            }
            return false;
        }

        #endregion

        #region IEnumerable<KeyValuePair<int,ELimits>> Members

        public IEnumerator<KeyValuePair<int, ELimits>> GetEnumerator()
        {
            return limitsDict.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return limitsDict.GetEnumerator();
        }

        #endregion
    }
}
