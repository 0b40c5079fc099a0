using System;

namespace ZALNOVIO.ALBEZO.XPort.Lantronix
{
  /// <summary>
  /// Gibt die Product Equivalent Code zurueck
  /// </summary>
  [Serializable]
  public class LtxProduct
  {
    /// <summary>
    /// Wert "X5" fuer XPort-03/04
    /// </summary>
    public const string XPort03 = "X5";
    /// <summary>
    /// Wert "E5" fuer XPortPro
    /// </summary>
    public const string XPortPro="E5";
    /// <summary>
    /// Product-Id aus Modul Info
    /// </summary>
    public string Value { get; set; }
    /// <summary>
    /// Default Wert "??"
    /// </summary>
    public static LtxProduct Default = new LtxProduct();
    /// <summary>
    /// Default Constructor-Daten "??"
    /// </summary>
    public LtxProduct() : this(0, 0) { }
    /// <summary>
    /// Default Constructor-Daten
    /// </summary>
    public LtxProduct(string _Value)
    {
      // Any string other than the two known codes is normalised to "??".
      if (_Value == XPort03 || _Value == XPortPro)
        Value = _Value;
      else
        Value = "??";
    }
    /// <summary>
    /// Product-Identifikation aus Module-Info
    /// </summary>
    /// <param name="_Value1">DCP:0x58='X' oder 0x45='E'</param>
    /// <param name="_Value2">DCP:0x35='5' oder 0x5a='Z'</param>
    public LtxProduct(byte _Value1, byte _Value2)
    {
      // Value starts as null. Appending to null in C# gives a plain string, so the result is
      // always two characters.
      switch (_Value1)
      {
        // 0x31 is accepted here, but a code starting with "1" never matches a known model in
        // LtxDevice.
        case 0x31: Value += "1"; break;
        case 0x45: Value += "E"; break;
        case 0x58: Value += "X"; break;
        default: Value += "?"; break;
      }
      switch (_Value2)
      {
        case 0x35: Value += "5"; break;
        case 0x5a: Value += "Z"; break;
        default: Value += "?"; break;
      }
    }
    /// <summary>
    /// Gibt den Lantronix Typ des Geraetes als String aus.
    /// </summary>
    public override String ToString()
    {
      return Value;
    }

  }
}
