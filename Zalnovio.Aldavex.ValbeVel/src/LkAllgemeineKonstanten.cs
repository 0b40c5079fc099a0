using System;
using System.Runtime.InteropServices;

namespace Zalnovio.Aldavex.ValbeVel
{
	///-------------------------------------------------------------------
	/// <summary>
	/// Enthält die verwendeten enumerations.
	/// </summary>
	///-------------------------------------------------------------------
	[ComVisible(false)]
	public enum LkTEnumObjectType
	{
		/// <summary>
		/// Starting at -1 makes ot1Bit 0 and numbers the rest in order, so ot1Byte is 7 and
		/// otVARDATA is 15. A field that is never set reads ot1Bit, not otNone.
		/// </summary>
		otNone = -1,
		ot1Bit, ot2Bit, ot3Bit, ot4Bit, ot5Bit, ot6Bit, ot7Bit,
		/// <summary>
		/// Byte sizes skip 5, 7, 9 and more, so a length cannot be worked out from the enum value.
		/// </summary>
		ot1Byte, ot2Byte, ot3Byte, ot4Byte, ot6Byte, ot8Byte, ot10Byte, ot14Byte,
		otVARDATA
	};

	///-------------------------------------------------------------------
	/// <summary>
	/// Enthält die verwendeten Konstanten.
	/// </summary>
	///-------------------------------------------------------------------
	[ComVisible(false)]
	public static class LkUiKonstanten
	{
		// Zeit der Sichtbarkeit des SplashScreens
		public const int nSplashDuration = 400;

		// zusätzliche Zeichenkette bei SplashScreen Bildern
		public const string sSplashImageNameAddition = "Splash";

		// Dateiendung bei SplashScreen Bildern
		public const string sSplashImageExtension = "jpg";

		// Debug Datei Ausgabe ein- und ausschalten
		public const bool fDebugFileAusgabe = false;

		// Debug Window ein- und ausschalten
		public const bool fShowDebugWindow = false;

		// Aktuelle Version
		public const byte nVersionMajor = 1;
		/// <summary>
		/// Each version part is a byte, limited to 0–255.
		/// </summary>
		public const byte nVersionMinor = 0;

		// Eintrag für Einstellungsleiste
		public const LkTEnumIPConnectionMode IPConnectionMode = LkTEnumIPConnectionMode.icmLocalHost;

		// Festlegung der UDP Ports für Sende- und Empfangsdatagrams
		public const int nUdpPort = 43436;
		/// <summary>
		/// The remote port differs from the local one, so swapping the two sends to or listens on
		/// the wrong port.
		/// </summary>
		public const int nUdpRemotePort = 43435;

		// Festlegung des TCP Port für Daten und Steuerungsinformationen
		public const int nTcpPort = 12001;
		public const int nTcpRemotePort = 43437;

		#region ZalnovioMaster

		// Zeit in Millisekunden wie lange auf eingehende Datagramme gewartet wird
		public const int nReceiveUDPWaitTime = 2000;

		// Stufen für die Schrittweite bei Zeitangaben im Progress Dialog
		public const int nReceiveUDPWaitTimeProgrStep = 5;

		// Größe des Buffers für den TCP Empfang
		public const int nReceiveTCPBufferSize = 100000;

		// Zeit (für nReceiveTCPWaitIterations) in Millisekunden zwischen den Abfragen auf eingehende Daten
		public const int nReceiveTCPWaitTime = 100;

		// Anzahl Interationen auf Empfangsdaten
		public const int nReceiveTCPWaitIterations = 100;

		// Zeit zwischen den einzelnen Sendeversuchen bei Mehrfachversuchen
		public const int nReceiveTCPDelay = 150;

		//-------------------------------------------------------------------
		/// <summary>
		/// TCP Nachricht zur Anforderung der Daten vom Server.
		/// </summary>
		//-------------------------------------------------------------------
		public const string strAutorize = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<ZALNOVIO.ETT.KNXSync />";

		//-------------------------------------------------------------------
		/// <summary>
		/// TCP Nachricht zur Annahme bzw. Ablehnung der Daten vom Server.
		/// </summary>
		//-------------------------------------------------------------------
		public const string strAutorizeSelected = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<ZALNOVIO.ETT.KNXSync><SyncOK Value=\"true\" /></ZALNOVIO.ETT.KNXSync>";
		/// <summary>
		/// Differs from strAutorizeSelected only in the Value attribute.
		/// </summary>
		public const string strAutorizeRejected = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<ZALNOVIO.ETT.KNXSync><SyncOK Value=\"false\" /></ZALNOVIO.ETT.KNXSync>";

		//-------------------------------------------------------------------
		/// <summary>
		/// TCP Nachricht für den Server wenn dieser die Daten gesendet hat.
		/// </summary>
		//-------------------------------------------------------------------
		public const string strAutorizeServerAccepted = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<ZALNOVIO.ETT.KNXSync><SyncReady Value=\"true\" /></ZALNOVIO.ETT.KNXSync>";


		#endregion

		// Standardeinstellungen für LCID
		public const string sDefaultDefaultLCID = "1031";
		/// <summary>
		/// 1031 is the Windows locale ID for German (Germany), and these names must match it.
		/// </summary>
		public const string sDefaultEnglishName = "German";
		public const string sDefaultNativeName = "Deutsch";
	}

	[ComVisible(false)]
	public enum LkTEnumIPConnectionMode
	{
		icmUnknown = -1,
		icmLocalHost = 0,
		icmSelected = 1,
		icmAllLocal = 2
	}

	[ComVisible(false)]
	public enum LkTEnumGroupAddressStyle
	{
		gasUnknown = -1,
		gasTwoLevel = 0, // 2/5
		gasThreeLevel = 1, // 3/3/7
		/// <summary>
		/// Value 2 is skipped, so gasFree is 3, not the next number in sequence.
		/// </summary>
		gasFree = 3
	}

	[ComVisible(false)]
	public enum LkTCheckRange
	{
		/// <summary>
		/// A field that is never set is 0 and so reads crConflict, not crUnknown.
		/// </summary>
		crUnknown = -1,
		crConflict = 0,
		crNotCreated = 1,
		crCreated = 2,
		crAlreadyExisting = 3
	}

	[ComVisible(false)]
	public enum LkPanelPosition
	{
		ppNames = 0,
		ppValues = 1
	}
}
