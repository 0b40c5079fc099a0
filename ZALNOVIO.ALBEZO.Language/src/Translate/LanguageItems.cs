using System;
using System.Collections.Generic;

namespace ZALNOVIO.ALBEZO.Language.Translate
{
    /// <summary> Temporary List of Languages to show in Form.</summary>
    public class LanguageItems
	{

		List<LanguageItem> m_liItems;

        /// <summary> Simple List of available LanguageItems.</summary>
        public List<LanguageItem> Items
		{
			get
			{
                return m_liItems;
			}
		}

        /// <summary> Create one List of LanguageItems.</summary>
        public LanguageItems()
		{
			m_liItems = new List<LanguageItem>();
		}

        /// <summary> Check if Language is already in List.</summary>
        public bool Contains(string _Name)
		{
			foreach (LanguageItem i in m_liItems)
			{
				if (i.Name == _Name)
				{
					return true;
				}
			}
			return false;
		}

        /// <summary> Add Language to List if isn't already in List.</summary>
        public bool Add(LanguageItem _Item)
		{
			if (this.Contains(_Item.Name))
			{
				return false;
			}
			m_liItems.Add(_Item);
			m_liItems.Sort();
			return true;
		}

        /// <summary> Get LanguageItem from List from Position.</summary>
        public LanguageItem GetItem(int _idx)
		{
			if (_idx < 0)
			{
				return null;
			}
			if (_idx >= this.m_liItems.Count)
			{
				return null;
			}
			return m_liItems[_idx];
		}

		/// <summary>
		/// Enables foreach over the items; the enumerator shares the live list.
		/// </summary>
		public LanguageItemsEnumerator GetEnumerator()
		{
			return new LanguageItemsEnumerator(m_liItems);
		}

	}
}
