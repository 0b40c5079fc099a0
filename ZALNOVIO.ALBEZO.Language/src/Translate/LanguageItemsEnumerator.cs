/*
 * Steps through a list of LanguageItem objects by index, holding the caller's list reference
 * rather than a copy.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ZALNOVIO.ALBEZO.Language.Translate
{
    public class LanguageItemsEnumerator : IEnumerator
	{
		private List<LanguageItem> m_liItems;
		private int m_Position;

		public LanguageItemsEnumerator(List<LanguageItem> _liItems)
		{
			m_liItems = _liItems;
			Reset();
		}
	
		/// <summary>
		/// Throws before the first MoveNext, since Reset leaves the position at -1, and after the
		/// last item.
		/// </summary>
		public object Current
		{
			get
			{
				if (m_Position < 0)
				{
					throw new ArgumentOutOfRangeException();
				}
				if (m_Position >= m_liItems.Count)
				{
					throw new ArgumentOutOfRangeException();
				}
				return m_liItems[m_Position];
			}
		}

		public bool MoveNext()
		{
			this.m_Position++;
			return this.m_Position < this.m_liItems.Count;
		}

		public void Reset()
		{
			this.m_Position = -1;
		}

	}
}
