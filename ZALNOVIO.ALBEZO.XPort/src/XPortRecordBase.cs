using System;
using ZALNOVIO.ALBEZO.Core.Helper;

namespace ZALNOVIO.ALBEZO.XPort
{

  /// <summary>
  /// Enthaelt Basisfunktionen um die XPort Configuration zu Steuern
  /// </summary>
  public class XPortRecordBase : ALBEZOLogEvents
  {
    /// <summary>
    /// Aufgeteilt in Single-Bits (fuer Boolean-Values)
    /// </summary>
    public enum BitMaske
    {
      /// <summary>
      /// Bit-Aufteilung
      /// </summary>
      Bit0 = 0x0001,
      /// <summary>
      /// Bit-Aufteilung
      /// </summary>
      Bit1 = 0x0002,
      /// <summary>
      /// Bit-Aufteilung
      /// </summary>
      Bit2 = 0x0004,
      /// <summary>
      /// Bit-Aufteilung
      /// </summary>
      Bit3 = 0x0008,
      /// <summary>
      /// Bit-Aufteilung
      /// </summary>
      Bit4 = 0x0010,
      /// <summary>
      /// Bit-Aufteilung
      /// </summary>
      Bit5 = 0x0020,
      /// <summary>
      /// Bit-Aufteilung
      /// </summary>
      Bit6 = 0x0040,
      /// <summary>
      /// Bit-Aufteilung
      /// </summary>
      Bit7 = 0x0080,

    }

    /// <summary>
    /// Byte Laenge des Datensatzes
    /// </summary>
    public int m_cbData = 0;
    /// <summary>
    /// Byte Laenge des Datensatzes
    /// </summary>
    public int cbData
    {
      // This returns 0 until a derived constructor sets m_cbData.
      get { return m_cbData; }
    }
    /// <summary>
    /// Byte Daten des Datensatzes
    /// </summary>
    public byte[] Data;
    /// <summary>
    /// Daten vom XPort uebergeben
    /// </summary>
    /// <param name="_Data">Datensatz vom XPort</param>
    /// <returns>true wenn gueltige Daten</returns>
    public bool Received(byte[] _Data)
    {
      // The frame must be exactly the record size plus the 4-byte command header, for example 126
      // + 4 = 130. Otherwise Data is left unchanged.
      if (_Data.Length != cbData + 4)
        return false;
      for (int i = 0; i < cbData; i++)
        Data[i] = _Data[i + 4];
      return true;
    }
    /// <summary>
    /// Gibt einen Boolean-Wert aus dem Datensatz zurueck
    /// </summary>
    /// <param name="_bitMaske">Bitmaske</param>
    /// <param name="_Offset">Offset im Datensatz</param>
    /// <returns>
    ///   true wenn bitMaske am Offset im Datensatz gesetzt ist
    /// </returns>
    public bool GetBoolean(BitMaske _bitMaske, int _Offset)
    {
      try
      {
        // An offset outside Data is caught and reported as false rather than thrown.
        return (Data[_Offset] & (int)_bitMaske) == (int)_bitMaske;
      }
      catch
      {
        return false;
      }
    }
    /// <summary>
    /// Setzt einen Boolean-Wert im Datensatz
    /// </summary>
    /// <param name="_bitMaske">Bitmaske</param>
    /// <param name="_Offset">Offset im Datensatz</param>
    /// <param name="_Value">
    ///    true wenn BitMaske am Offset im Datensatz gesetzt
    /// wird, andernfalls geloescht wird.</param>
    public void SetBoolean(BitMaske _bitMaske, int _Offset, bool _Value)
    {
      // Only the masked bit changes, because several flags share one byte. Unlike GetBoolean, a
      // bad offset throws here.
      if (_Value)
        Data[_Offset] = (Byte)(Data[_Offset] | (int)_bitMaske);
      else
        Data[_Offset] = (Byte)(Data[_Offset] & ~(int)_bitMaske);
    }
    /// <summary>
    /// Holt einen ASCIIZ String aus dem Datensatz
    /// 
    /// Das _Size beruecksichtigt immer mindestens ein
    /// &#92;0 am Ende des Strings
    /// 
    /// </summary>
    /// <param name="_Offset">Offset im Datensatz</param>
    /// <param name="_Size">Byte-Laenge max des Strings um &#92;0</param>
    /// <returns>ASCII Zeichenfolge</returns>
    public string GetASCIIZ(int _Offset, int _Size)
    {
      // One byte is reserved for the zero terminator. A size of 1 or less yields "". The text
      // ends at the first zero byte.
      int iSize = _Size - 1;
      if (iSize < 1)
        return "";
      return GetASCII(_Offset, iSize).Split('\0')[0];
    }
    /// <summary>
    /// Holt einen ASCII String aus dem Datensatz
    /// </summary>
    /// <param name="_Offset">Offset im Datensatz</param>
    /// <param name="_Size">Byte-Laenge</param>
    /// <returns>ASCII Zeichenfolge</returns>
    public string GetASCII(int _Offset, int _Size)
    {
      try
      {
        // Zero bytes are kept as '\0' characters in the result. Any range error returns "".
        byte[] bBytes = new byte[_Size];
        for (int i = 0; i < _Size; i++)
          bBytes[i] = Data[_Offset + i];
        return System.Text.Encoding.ASCII.GetString(bBytes);
      }
      catch
      {
        return "";
      }
    }
    /// <summary>
    /// Schreibt eine ASCII Zeichenfolge in den Datensatz
    /// 
    /// Das _Size beruecksichtigt immer mindestens ein
    /// &#92;0 am Ende des Strings
    /// 
    /// </summary>
    /// <param name="_Offset">Offset im Datensatz</param>
    /// <param name="_Size">Byte-Laenge max des Strings um &#92;0</param>
    /// <param name="_sValue">AsciiZ Zeichenfolge</param>
    public void SetASCIIZ(int _Offset, int _Size, string _sValue)
    {
      // Sizes below 2 write nothing. Otherwise the last byte of the field is always forced to
      // zero.
      int iSize = _Size - 1;
      if (iSize < 1)
        return;
      SetASCII(_Offset, iSize, _sValue);
      // This runs even if SetASCII failed silently, so the terminator is always written.
      Data[_Offset + iSize] = 0x00;
    }
    /// <summary>
    /// Schreibt eine ASCII Zeichenfolge in den Datensatz
    /// </summary>
    /// <param name="_Offset">Offset im Datensatz</param>
    /// <param name="_Size">Byte-Laenge</param>
    /// <param name="_sValue">Ascii Zeichenfolge</param>
    public void SetASCII(int _Offset, int _Size, string _sValue)
    {
      try
      {
        // Unused bytes are zero-padded and longer strings are cut to _Size. A null string is
        // swallowed by the catch and leaves the field unchanged.
        byte[] bBytes = System.Text.Encoding.ASCII.GetBytes(_sValue);
        for (int i = 0; i < _Size; i++)
        {
          if (i < bBytes.Length)
            Data[_Offset + i] = bBytes[i];
          else
            Data[_Offset + i] = 0x00;
        }
      }
      catch
      {
      }
    }
    /// <summary>
    /// Gibt einen Hexadezime-Wert ala 112233445566
    /// </summary>
    /// <param name="_Offset">Offset im Datensatz</param>
    /// <param name="_Size">Byte-Laenge</param>
    /// <returns>ASCII Zeichenfolge</returns>
    public string GetHexadezimal(int _Offset, int _Size)
    {
      // Each byte becomes two uppercase hex digits, so 16 bytes give 32 characters.
      string sRV = "";
      for (int i = 0; i < _Size; i++)
        sRV += String.Format("{0:X2}", Data[_Offset + i]);
      return sRV;
    }
    /// <summary>
    /// Setzt einen Hexadezimal-Wert ala 112233445566
    /// </summary>
    /// <param name="_Offset">Offset im Datensatz</param>
    /// <param name="_Size">Byte-Laenge</param>
    /// <param name="_Value">Ascii Zeichenfolge</param>
    /// <returns>True wenn erfolgreich und Wert OK</returns>
    public bool SetHexadezimal(int _Offset, int _Size, string _Value)
    {
      // An odd length or a value longer than the field is rejected before anything is written.
      if (_Value.Length > _Size * 2)
        return false;
      if ((_Value.Length % 2) == 1)
        return false;
      int Count = _Value.Length / 2;
      try
      {
        // The field is cleared first, so a short value such as "AB" over 16 bytes leaves bytes
        // 1..15 zero. If a bad hex digit fails partway through, the field is left partly written.
        for (int i = 0; i < _Size; i++)
          Data[_Offset + i] = 0x00;
        for (int i = 0; i < Count; i++)
        {
          Byte B = Convert.ToByte(_Value.Substring(i + i, 2), 16);
          Data[_Offset + i] = B;
        }
        return true;
      }
      catch
      {
        return false;
      }
    }
    /// <summary>
    /// Gibt einen 16-Bit-Wert aus dem DB
    /// </summary>
    /// <param name="_Offset">Offset im Datensatz</param>
    /// <returns>16-Bit-Wert</returns>
    public UInt16 GetWORD(int _Offset)
    {
      // Values are little-endian: the low byte is at _Offset.
      return (UInt16)((Data[_Offset + 1] << 8) + Data[_Offset]);
    }
    /// <summary>
    /// Setzt einen 16-Bit-Wert im DB
    /// </summary>
    /// <param name="_Offset">Offset im Datensatz</param>
    /// <param name="_WORD">16-Bit-Wert</param>
    public void SetWORD(int _Offset, UInt16 _WORD)
    {
      Byte HiB = (Byte)((_WORD >> 8) & 0x00ff);
      Byte LoB = (Byte)(_WORD & 0x00ff);

      // The low byte is stored first, matching GetWORD.
      Data[_Offset + 0] = LoB;
      Data[_Offset + 1] = HiB;
    }
    /// <summary>
    /// Liest eine IP-Adresse aus dem Datensatz
    /// </summary>
    /// <param name="_Offset">Offset im Datensatz</param>
    /// <returns>IP-Adresse</returns>
    public System.Net.IPAddress GetIPAddress(int _Offset)
    {
      byte[] TempAdr = new byte[4];
      for (int i = 0; i < 4; i++)
        TempAdr[i] = Data[_Offset + i];
      return new System.Net.IPAddress(TempAdr);
    }
    /// <summary>
    /// Schreibt eine IP-Adresse in den Datensatz
    /// </summary>
    /// <param name="_Offset">Offset im Datensatz</param>
    /// <param name="_Value">IP-Adresse</param>
    public bool SetIPAddress(int _Offset, System.Net.IPAddress _Value)
    {
      try
      {
        byte[] TempAdr = _Value.GetAddressBytes();
        // Only the first 4 bytes are copied. An IPv6 address copies its first 4 bytes, and a null
        // address is caught and returns false.
        for (int i = 0; i < 4; i++)
          Data[_Offset + i] = TempAdr[i];
        return true;
      }
      catch { }
      return false;
    }
    /// <summary>
    /// Rechnet den Bitwert in die Subnet-Mask um
    /// </summary>
    /// <param name="_Offset">Offset im Datensatz</param>
    /// <returns>Maske</returns>
    public System.Net.IPAddress GetIPMask(int _Offset)
    {
      Byte B = Data[_Offset];
      UInt32 SubNet = 0xffffffff;
      SubNet <<= B;
      return new System.Net.IPAddress(new byte[] { ((byte)(SubNet >> 24)), ((byte)(SubNet >> 16)), ((byte)(SubNet >> 8)), ((byte)SubNet) });
    }
    /// <summary>
    /// Rechnet die Subnet-Mask in den Bitwert im DB um
    /// </summary>
    /// <param name="_Offset">Offset im Datensatz</param>
    /// <param name="_Value">Maske</param>
    public void SetIPMask(int _Offset, System.Net.IPAddress _Value)
    {
      byte Bits = 0;
      byte[] TempAdr = _Value.GetAddressBytes();
      bool fByteFound = false;
      for (int i = 3; i >= 0; i--)
      {
        byte Mask = 0x01;
        for (int m = 0; m < 8; m++)
        {
          if ((TempAdr[i] & Mask) == 0x00)
            Bits++;
          else
          {
            fByteFound = true;
            break;
          }
          // This check never fires, because the break above already leaves the inner loop. Once
          // fByteFound is set, each earlier byte still adds bits until its own first set bit.
          if (fByteFound) break;
          Mask <<= 1;
        }
      }
      Data[_Offset] = Bits;
    }

  }

}
