/*
 * Keeps channel groups keyed by int and turns them into a byte block for a table at StartAddress.
 * The class wraps a private Dictionary and forwards the IDictionary members to it. Add checks for
 * duplicate keys before forwarding. ByteList is built from the current contents on each read. For
 * each group it writes the Quantity and then each parameter reference, and two 0xFF bytes close
 * the block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using WelraTia.Ett.Common;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Data
{
    /// <summary>
    /// Dictionary für Rückmeldungsgruppen
    /// </summary>
    class EDmxChannelGroupDictionary : IDictionary<int, EDmxChannelGroup>
    {
        #region Private members
        
        /// <summary>
        /// Die Dictionary die die Objekte enthält
        /// </summary>
        private Dictionary<int, EDmxChannelGroup> channelGroupDict;

        /// <summary>
        /// Die Liste die verwendet wird um Bytes zusammenzusammeln
        /// </summary>
        private List<byte> byteList;

        #endregion

        #region Public members

        /// <summary>
        /// Startadresse in der Tabelle
        /// </summary>
        public int StartAddress { get; set; }

        /// <summary>
        /// Wandelt die in der Dictionary gespeicherten Daten byteweise um und gibt diese als Liste
        /// </summary>
        public List<byte> ByteList
        {
            // The same list instance is cleared and refilled on every read, so a list obtained
            // earlier changes when ByteList is read again; copy it if it must be kept. Groups
            // follow the dictionary's enumeration order, and keys are not written. Example: one
            // group with refs 7 and 9 gives its Quantity 2 through UInt16To2ByteList, then 7 and 9
            // each through Int32To3ByteList, then FF FF. An empty dictionary yields only FF FF.
            get
            {
                this.byteList.Clear();
                foreach (KeyValuePair<int, EDmxChannelGroup> entry in this.channelGroupDict)
                {
                    // Add quantity ref param
                    this.byteList.AddRange(TypeConvert.UInt16To2ByteList(entry.Value.Quantity,WelraTia.Ett.Common.ByteOrder.Regular));

                    // Add item Ref params
                    foreach (int ref_param in entry.Value.ChannelParamRefList)
                    {
                        this.byteList.AddRange(TypeConvert.Int32To3ByteList(ref_param, WelraTia.Ett.Common.ByteOrder.Regular));
                    }
                }
                
                // 2 Byte 0xff am Ende 
                this.byteList.Add(0xff);
                this.byteList.Add(0xff);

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
        public EDmxChannelGroupDictionary(int StartAddress)
        {
            this.channelGroupDict = new Dictionary<int, EDmxChannelGroup>();
            this.byteList = new List<byte>();
            this.StartAddress = StartAddress;
        }

        #endregion

        #region Method section

        /// <summary>
        /// A duplicate key raises ArgumentException before the inner dictionary is touched.
        /// </summary>
        public void Add(int key, EDmxChannelGroup value)
        {
            if (this.channelGroupDict.ContainsKey(key))
            {
                throw new ArgumentException();
            }

            this.channelGroupDict.Add(key, value);
        }

        public bool ContainsKey(int key)
        {
            return this.channelGroupDict.ContainsKey(key);
        }

        public ICollection<int> Keys
        {
            get { return this.channelGroupDict.Keys; }
        }

        public bool Remove(int key)
        {
            return this.channelGroupDict.Remove(key);
        }

        public bool TryGetValue(int key, out EDmxChannelGroup value)
        {
            return this.channelGroupDict.TryGetValue(key, out value);
        }

        public ICollection<EDmxChannelGroup> Values
        {
            get { return this.channelGroupDict.Values; }
        }

        /// <summary>
        /// Unlike Add, the setter replaces an existing entry instead of throwing.
        /// </summary>
        public EDmxChannelGroup this[int key]
        {
            get
            {
                return this.channelGroupDict[key];
            }
            set
            {
                this.channelGroupDict[key] = value;
            }
        }

        /// <summary>
        /// This overload has no explicit check, but Dictionary.Add also throws ArgumentException on
        /// a duplicate key.
        /// </summary>
        public void Add(KeyValuePair<int, EDmxChannelGroup> item)
        {
            this.channelGroupDict.Add(item.Key, item.Value);
        }

        public void Clear()
        {
            this.channelGroupDict.Clear();
        }

        /// <summary>
        /// Matches only when the key exists and the stored group is the same instance as
        /// item.Value. EDmxChannelGroup does not overload ==, so this compares references.
        /// </summary>
        public bool Contains(KeyValuePair<int, EDmxChannelGroup> item)
        {
            if (this.channelGroupDict.ContainsKey(item.Key) && (this.channelGroupDict[item.Key] == item.Value))
            {
                return true;
            }

            return false;
        }

        public void CopyTo(KeyValuePair<int, EDmxChannelGroup>[] array, int arrayIndex)
        {
            ((ICollection<KeyValuePair<int, EDmxChannelGroup>>)this.channelGroupDict).CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return this.channelGroupDict.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Removes the key only when the stored value is that same instance. A matching key holding
        /// another group stays in place, and the result is false.
        /// </summary>
        public bool Remove(KeyValuePair<int, EDmxChannelGroup> item)
        {
            if (this.Contains(item))
            {
                return this.channelGroupDict.Remove(item.Key);
            }

            return false;
        }

        /// <summary>
        /// Getenumerator for EDmxChannelGroupDictionary
        /// </summary>
        public IEnumerator<KeyValuePair<int, EDmxChannelGroup>> GetEnumerator()
        {
            return this.channelGroupDict.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.channelGroupDict.GetEnumerator();
        }

        #endregion

    }
}
