/*
 * Holds parsed directory entries in a public list and lets callers iterate it with foreach, using
 * the collection object itself as the enumerator. Add, Clear, Count and Contains all act on that
 * same list.
 */
namespace ZALNOVIO.ALBEZO.Net
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The collection is its own enumerator, so it keeps a single shared cursor, which GetEnumerator
    /// rewinds at the start of each pass.
    /// </summary>
    public class ALBEZODirectoryCollection : IEnumerable, IEnumerator
    {
        /// <summary>
        /// Index of the current item; -1 means before the first element, so Current must not be
        /// read until MoveNext has returned true.
        /// </summary>
        private int m_EnumeratorPosition;

        public List<ALBEZODirectoryItem> Items;

        public int Count => this.Items.Count;

        public ALBEZODirectoryCollection()
        {
            this.Reset();
            this.Items = new List<ALBEZODirectoryItem>();
        }

        public void Clear()
        {
            this.Items.Clear();
        }

        public void Add(ALBEZODirectoryItem _Item)
        {
            this.Items.Add(_Item);
        }

        public override string ToString()
        {
            return string.Format("ALBEZODirectoryCollection.ALBEZODirectoryItem[].Count = {0}", this.Items.Count);
        }

        /// <summary>
        /// Two foreach loops over one instance at the same time share this cursor, so the inner
        /// loop moves the outer one along with it.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            this.Reset();
            return this;
        }

        public object Current
        {
            get => this.Items[this.m_EnumeratorPosition];
        }

        public bool MoveNext()
        {
            this.m_EnumeratorPosition += 1;
            return this.m_EnumeratorPosition < this.Items.Count;
        }

        public void Reset()
        {
            this.m_EnumeratorPosition = -1;
        }

        /// <summary>
        /// Compares names with ordinal, case-sensitive string equality and stops at the first
        /// match.
        /// </summary>
        public bool Contains(string _Name)
        {
            foreach (ALBEZODirectoryItem mItem in this.Items)
            {
                if (mItem.Name == _Name)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
