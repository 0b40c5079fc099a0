using System;

namespace ZALNOVIO.ALBEZO.XPort.Lantronix
{
  /// <summary>
  /// Stellt Informationen ueber den Typ des Geraetes bereit
  /// </summary>
  public static class LtxDevice
  {
    /// <summary>
    /// Gibt den Lantronix Typ des Geraetes als String aus.
    /// </summary>
    /// <param name="_Product">Product-Id aus Modul Info</param>
    /// <returns>Bezeichnet den Typ des Geraetes "XPort-03" oder "XPortPro". </returns>
    public static string Model(string _Product)
    {
      switch (_Product)
      {
        // Only the exact codes "X5" and "E5" are recognised.
        case LtxProduct.XPort03: return "XPort-03/04/05";
        case LtxProduct.XPortPro: return "XPortPro";
        default: return "unknown";
      }
    }
    /// <summary>
    /// Gibt den Lantronix Typ des Geraetes als String aus.
    /// </summary>
    /// <param name="_Value1">DCP:X oder E</param>
    /// <param name="_Value2">DCP:5 oder Z</param>
    /// <returns>Bezeichnet den Typ des Geraetes "XPort-03" oder "XPortPro". </returns>
    public static string Model(byte _Value1, byte _Value2)
    {
      // This decodes the two module-info bytes into a product code first, so any unrecognised byte
      // yields "unknown".
      LtxProduct Product = new LtxProduct(_Value1, _Value2);
      return LtxDevice.Model(Product.Value);
    }
  }
}
