/*
 * Keeps text items with unique keys in insertion order. Keys are added first, read back by index
 * through Key, given values by index, and then looked up by key.
 */
using System;
using System.Collections.Generic;

namespace ZALNOVIO.ALBEZO
{
namespace Language
{
  public class ETTTranslatedTextCollection
  {
    public delegate void TextTranslator ( ETTTranslatedTextCollection _Texte );

    private List<ETTTranslatedTextItem>     m_Collection;
    public         int                      Count { get { return m_Collection.Count; } }

    public ETTTranslatedTextCollection ( )
    {
      m_Collection                = new List<ETTTranslatedTextItem>();
    }

    /// <summary>
    /// Returns false for a duplicate key after scanning every item, so the first item added for a
    /// key stays.
    /// </summary>
    public bool Add ( ETTTranslatedTextItem _Item )
    {
      foreach ( ETTTranslatedTextItem Item in m_Collection )
      {
        if ( Item.Key == _Item.Key )
          return false;
      }
      m_Collection.Add ( _Item );
      return true;
    }

    public bool Add ( string _Key )
    {
      return Add ( new ETTTranslatedTextItem ( _Key ) );
    }

    public string Key ( int _Idx )
    {
      if ( _Idx < m_Collection.Count )
        return m_Collection[_Idx].Key;
      // An index at or past Count yields an empty string rather than throwing.
      return string.Empty;
    }

    public bool Value ( int _Idx, string _Value )
    {
      if ( _Idx < m_Collection.Count )
      {
        m_Collection[_Idx].Value = _Value;
        return true;
      }
      return false;
    }

    public string Value ( string _Key )
    {
      foreach ( ETTTranslatedTextItem Item in m_Collection )
      {
        if ( Item.Key == _Key )
          return Item.Value;
      }
      // An unknown key is returned unchanged, so an untranslated text falls back to its key.
      return _Key;
    }
  }
} // namespace Language
} // namespace ZALNOVIO.ALBEZO
