using System;
using System.Net;

namespace ZALNOVIO.ALBEZO.XPort {
    /// <summary>
    /// XPort - Parameter für die Suche nach XPort-Adaptern.
    /// </summary>
    public class XPortQueryData {

        /// <summary>
        /// Initialisieren der Such-Parameter für die Suche nach XPort-Adaptern im Default.
        /// </summary>
        public XPortQueryData() {
            // The field initializers below set 0 first; this constructor then overwrites them.
            Port = 30718;
            Timeout = 100;
            Interface = IPAddress.Broadcast;
        }


        /// <summary>
        /// XPort Remote XPort Configurationsport
        /// Default 30718
        /// </summary>
        public Int32 Port = 0;

        /// <summary>
        /// Timeout für die Suche
        /// Default 100 [ms]
        /// </summary>
        public Int32 Timeout = 0;

        /// <summary>
        /// XPort IP-Adresse des Suchbereiches
        /// Default 255.255.255.255 (local broadcast)
        /// </summary>
        public IPAddress Interface;
    }
}
