using System.Collections.Generic;

namespace ZALNOVIO.ALBEZO.XPort.Events
{
  /// <summary>
  /// Datenklasse ruecksendung an event XPortDiscover beim Ergebnis
  /// einer XPort-Discover Abfrage
  /// </summary>
  public class XPortDiscoverResult : System.EventArgs
  {
    /// <summary>
    /// ggfs Liste mit allen autodiscover XPorts
    /// </summary>
    public List<XPortData> Liste;
    /// <summary>
    /// false wenn ein Timeout oder eine andere Exception aufgetreten ist.
    /// In diesem Fall ist die Liste leer.
    /// </summary>
    public bool IsOk;
    /// <summary>
    /// Fehlertext bei nicht IsOk
    /// </summary>
    public string Message;
    /// <summary>
    /// Constructor mit parameter fuer Event
    /// </summary>
    /// <param name="_Liste">Gefundene kompatible XPorts</param>
    /// <param name="_fOk">Ergebnis</param>
    /// <param name="_sMessage">Fehlermeldung</param>
    public XPortDiscoverResult(List<XPortData> _Liste, bool _fOk, string _sMessage)
    {
      // The list is stored as given, and no copy is made.
      Liste = _Liste;
      IsOk = _fOk;
      Message = _sMessage;
    }
  }
}
