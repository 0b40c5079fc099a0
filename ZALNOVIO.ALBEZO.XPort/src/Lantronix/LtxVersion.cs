using System;

namespace ZALNOVIO.ALBEZO.XPort.Lantronix
{
  /// <summary>
  /// Gibt die Product Equivalent Code-Version zurueck
  /// </summary>
  public class LtxVersion
  {
    /// <summary>
    /// Default Wert "0.0"
    /// </summary>
    public static LtxVersion Default = new LtxVersion();
    /// <summary>
    /// Version aus Modul Info
    /// </summary>
    public string Value { get; set; }
    /// <summary>
    /// Default Constructor-Daten "0.0"
    /// </summary>
    public LtxVersion() : this(0, 0) { }
    /// <summary>
    /// Default Constructor-Daten
    /// </summary>
    public LtxVersion(byte _Value1, byte _Value2)
    {
      // Both bytes are printed as decimal numbers, for example (1, 12) gives "1.12".
      Value = String.Format("{0}.{1}", _Value1, _Value2);
    }
    /// <summary>
    /// Gibt die Version des Geraetes als String aus.
    /// </summary>
    public override String ToString()
    {
      return Value;
    }
  }
}
