using System;
using System.Net;
using System.Runtime.InteropServices;
using WelraTia.Ett.EtsConnector;


namespace Zalnovio.Aldavex.ValbeVel
{
    /// <summary>
    /// jeder hier enthalltene Eintrag entspricht einer physikalischen Adresse. Ein Objekt dieser Klasse kann verschiedene Nachrichten in der entsprechenden Liste enthalten
    /// </summary>
    [ComVisible(false)]
    public class UdpServerListEntry
    {

        public IPAddress SrcIPAddress { get; set; }       //IP-Adresse des Senders der UDP-Nachricht
        public UdpMessageAndIp IncomingMsg;               //letzte Nachricht als Ganzes

        public byte[] arrReceiveData;

        private Boolean m_fActive = false;                //aktives Bautstein-Objekt



        //Eigenschaften-Dialog-relevante Daten------------------------------------------------------
        public WelraTia.Ett.EtsConnector.BMSyncData m_SyncBaseMetaData = new WelraTia.Ett.EtsConnector.BMSyncData();


        public Boolean Active
        {
            get { return this.m_fActive; }
            set { this.m_fActive = value; }
        }


        /// <summary>
        /// Konstruktor 
        /// </summary>
        public UdpServerListEntry()
        {       // old style constructor
            this.IncomingMsg = null;
            // The address starts as IPAddress.Any instead of null, while arrReceiveData stays
            // null.
            this.SrcIPAddress = IPAddress.Any;
            this.m_fActive = false;
        }


        public UdpServerListEntry(IPAddress address, Byte[] arrData)
        {       // old style constructor
            this.IncomingMsg = null;
            this.SrcIPAddress = address;
            // The array is kept as passed, without copying, and may be null.
            this.arrReceiveData = arrData;
            this.m_fActive = false;
        }



        /// <summary>
        /// new style constructor
        /// </summary>
        public UdpServerListEntry(UdpMessageAndIp msg)
        {
            // msg and msg.SrcMsg must not be null, or this constructor throws
            // NullReferenceException.
            this.IncomingMsg = msg;
            this.SrcIPAddress = msg.SrcIPAddress;
            // No copy is made here, so this entry and the message refer to the same byte array.
            this.arrReceiveData = msg.SrcMsg.ArrText;

            // Every constructor leaves the entry inactive until Active is set.
            this.m_fActive = false;    // kein aktiver Eintrag
        }




        /// <summary>
        /// Destruktor
        /// </summary>
        ~UdpServerListEntry()
        {
        }

        /// <summary>
        /// Initialisierung der Basis-Metadaten
        /// </summary>
        public bool SetBaseMetaData()
        {
            Boolean fCompleted = true;                 // wenn alle Baseinformationen aktualisiert wurden)


            return (fCompleted);
        }
    }
}
