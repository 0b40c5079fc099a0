/*
 * Holds the plug-in's user interface texts and the data shapes for a set of language texts.
 * LkUiStrings gives each text a constant key ending in _Name and a writable static field ending in
 * _Val that starts with a German wording. TextItem, SprachInfo, SoftwareInfo and SprachDaten are
 * plain classes laid out for XmlSerializer. SprachDaten groups one language description, one
 * software description and a list of key/value texts. Each constructor fills in defaults, so a new
 * SprachDaten already describes German and the running assembly and holds an empty text list.
 */
using System.Xml.Serialization;
using System.Xml;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows;

namespace Zalnovio.Aldavex.ValbeVel
{
    /// <summary>
    /// ComVisible(false) hides this type and the classes below it from COM clients, even when the
    /// assembly itself is exposed to COM.
    /// </summary>
    [ComVisible(false)]
    public static class LkUiStrings
    {
        /// <summary>
        /// A key is its string value, not the member name, and the two can differ, as here
        /// ("sButtonAbbrContent") and further down, where some values differ in letters or contain
        /// a space, so use the constant rather than a key spelled from the member name.
        /// </summary>
        public const string sButtonOKContent_Name = "sButtonOKContent";
        public const string sButtonAbbrechenContent_Name = "sButtonAbbrContent";
        public const string sButtonLookForServersContent_Name = "sButtonLookForServersContent";
        public const string sbuttonSynchronizeWithSelectedServerContent_Name = "sButtonSynchronizeWithSelectedServerContent";
        /// <summary>
        /// These are the column header keys for the server list, numbered 0 to 5 by column
        /// position.
        /// </summary>
        public const string slistViewServersColumns0Text_Name = "slistViewServersColumns0Text";
        public const string slistViewServersColumns1Text_Name = "slistViewServersColumns1Text";
        public const string slistViewServersColumns2Text_Name = "slistViewServersColumns2Text";
        public const string slistViewServersColumns3Text_Name = "slistViewServersColumns3Text";
        public const string slistViewServersColumns4Text_Name = "slistViewServersColumns4Text";
        public const string slistViewServersColumns5Text_Name = "slistViewServersColumns5Text";
        /// <summary>
        /// This key is for column 2's default text and is kept apart from that column's header key.
        /// </summary>
        public const string slistViewServersColumns2DefaultText_Name = "slistViewServersColumns2DefaultText";

        /// <summary>
        /// These keys are for the sync info table: two header texts name each side, followed by one
        /// row label per compared property.
        /// </summary>
        public const string sTableSyncInfoHeaderToolText_Name = "sTableSyncInfoHeaderToolText";
        public const string sTableSyncInfoHeaderETSText_Name = "sTableSyncInfoHeaderETSText";
        public const string sTableSyncInfoManufacturerText_Name = "sTableSyncInfoManufacturerText";
        public const string sTableSyncInfoAppNrText_Name = "sTableSyncInfoAppNrText";
        public const string sTableSyncInfoAppVerText_Name = "sTableSyncInfoAppVerText";
        public const string sTableSyncInfoDeviceIDText_Name = "sTableSyncInfoDeviceIDText";
        public const string sTableSyncInfoSyncTimeText_Name = "sTableSyncInfoSyncTimeText";
        public const string sTableSyncInfoDeviceNameText_Name = "sTableSyncInfoDeviceNameText";
        public const string sTableSyncInfoDescriptionText_Name = "sTableSyncInfoDescriptionText";
        public const string sTableSyncInfoPhysAddrText_Name = "sTableSyncInfoPhysAddrText";
        public const string sTableSyncInfoETSProjectText_Name = "sTableSyncInfoETSProjectText";
        /// <summary>
        /// These keys are for node captions: objects, group addresses, project group addresses and
        /// buildings/trades.
        /// </summary>
        public const string sTextTVNodeObjekte_Name = "sTextTVNodeObjekte";
        public const string sTextTVNodeGAs_Name = "sTextTVNodeGAs";
        public const string sTextTVNodeProjectGAs_Name = "sTextTVNodeProjectGAs";
        public const string sTextTVNodeProjectParts_Name = "sTextTVNodeProjectParts";
        public const string sTextSynchronisierung_Name = "sTextSynchronisierung";
        /// <summary>
        /// These keys are for the failure and cancellation messages of a synchronisation, split by
        /// what failed.
        /// </summary>
        public const string sTextSynchronisierenFehlerDaten_Name = "sTextSynchronisierenFehlerDaten";
        public const string sTextSynchronisierenFehlerVerbindung_Name = "sTextSynchronisierenFehlerVerbindung";
        public const string sTextSynchronisierenFehlerUDPVerbindung_Name = "sTextSynchronisierenFehlerUDPVerbindung";
        public const string sTextSynchronisierenAbbruchUDPVerbindung_Name = "sTextSynchronisierenAbbruchUDPVerbindung";
        public const string sTextSynchronisierenFehlerTCPVerbindung_Name = "sTextSynchronisierenFehlerTCPVerbindung";
        public const string sTextMsgSyncDatenuebernahme_Name = "sTextMsgSyncDatenuebernahme";
        public const string sTextMsgSyncDatenuebernahmeFehler_Name = "sTextMsgSyncDatenuebernahmeFehler";
        public const string sTextMsgSyncKonflikte_Name = "sTextMsgSyncKonflikte";
        public const string sTextMsgSyncGAAnsichtFehler_Name = "sTextMsgSyncGAAnsichtFehler";
        /// <summary>
        /// These keys are for progress texts, whose values, read in order, trace a run from
        /// searching for the tool through connecting and receiving data to evaluating it and
        /// finishing.
        /// </summary>
        public const string sTextSucheTool_Name = "sTextSucheTool";
        public const string sTextToolgefunden_Name = "sTextToolgefunden";
        public const string sTextMitToolverbinden_Name = "sTextMitToolverbinden";
        public const string sTextMitToolverbunden_Name = "sTextMitToolverbunden";
        public const string sTextEmpfangeDaten_Name = "sTextEmpfangeDaten";
        public const string sTextDatenempfangen_Name = "sTextDatenempfangen";
        public const string sTextDatenauswerten_Name = "sTextDatenauswerten";
        public const string sTextObjekteauswerten_Name = "sTextObjekteauswerten";
        public const string sTextGruppenadressenauswerten_Name = "sTextruppenadressenauswerten";
        public const string sTextAuswertungvollständig_Name = "sTextAuswertungvollständig";
        public const string sTextVerbindungbeendet_Name = "sTextVerbindungbeendet";
        public const string sTextDatenbankabfragen_Name = "sTextDatenbank abfragen";
        public const string sTextFertig_Name = "sTextFertig";
        public const string sTextServersucheCap_Name = "sTextServersuche";
        public const string sTextServerNotReady_Name = "sTextServerNotReady";
        public const string sTextServerNotAvailable_Name = "sTextServerNotAvailable";
        /// <summary>
        /// These keys are for the headings of the three conflict lists (objects, group addresses,
        /// ranges) and for the labels naming each side.
        /// </summary>
        public const string sTextObjektKonflikte_Name = "sTextObjektKonflikte";
        public const string sTextETS_Name = "sTextETS";
        public const string sTextProjektierungstool_Name = "sTextProjektierungstool";
        public const string sTextGAKonflikte_Name = "sTextGAKonflikte";
        public const string sTextRangeKonflikte_Name = "sTextRangeKonflikte";
        /// <summary>
        /// These keys are for file dialog filter names.
        /// </summary>
        public const string sTextFilterTextdateien_Name = "sTextFilterTextdateien";
        public const string sTextFilterAlleDateien_Name = "sTextFilterAlleDateien";
        /// <summary>
        /// These keys are for button captions: close, compare, merge, apply and save conflicts.
        /// </summary>
        public const string sTextButtonOk_Name = "sTextButtonOk";
        public const string sTextButtonStartSync_Name = "sTextButtonStartSync";
        public const string sTextButtonMerge_Name = "sTextButtonMerge";
        public const string sTextButtonApply_Name = "sTextButtonApply";
        public const string sTextButtonSaveConflicts_Name = "sTextButtonSaveConflicts";
        public const string sTextLabelETS_Name = "sTextLabelETS";
        public const string sTextLabelTool_Name = "sTextLabelTool";
        public const string sTextLabelPlugin_Name = "sTextLabelPlugin";
        public const string sTextMsgNoDownload_Name = "sTextMsgNoDownload";
        public const string sTableSyncInfoDataversionText_Name = "sTableSyncInfoDataversionText";

        /// <summary>
        /// These keys are for the notice that tool and plug-in cannot synchronise and for its first
        /// reason, and the second one is named in the pattern sText_…Name / sText_…Val.
        /// </summary>
        public const string sTextMsgKeineSynchronisierung_Name = "sTextMsgKeineSynchronisierung";
        public const string sText_MsgNoSyncReason1Name = "sTextMsgNoSyncReason1";

        /// <summary>
        /// Each _Val field below pairs with the _Name constant of the same stem and starts with
        /// German text, and because the fields are not readonly, any code can replace them at run
        /// time.
        /// </summary>
        public static string sButtonOKContent_Val = "Schließen";
        public static string sButtonAbbrechenContent_Val = "Abbrechen";
        public static string sButtonLookForServersContent_Val = "Suche Projektierungstool";
        public static string sbuttonSynchronizeWithSelectedServerContent_Val = "Synchronisieren";
        public static string slistViewServersColumns0Text_Val = "Name";
        public static string slistViewServersColumns1Text_Val = "Info";
        public static string slistViewServersColumns2Text_Val = "";
        public static string slistViewServersColumns3Text_Val = "";
        public static string slistViewServersColumns4Text_Val = "";
        public static string slistViewServersColumns5Text_Val = "";
        /// <summary>
        /// "neu" means "new".
        /// </summary>
        public static string slistViewServersColumns2DefaultText_Val = "neu";

        /// <summary>
        /// "Projektierungstool" (configuration tool) and "ETS" label the two compared sides, and
        /// the rows name manufacturer, application number and version, device ID, sync time, device
        /// name, description, physical address and ETS project name.
        /// </summary>
        public static string sTableSyncInfoHeaderToolText_Val = "Projektierungstool";
        public static string sTableSyncInfoHeaderETSText_Val = "ETS";
        public static string sTableSyncInfoManufacturerText_Val = "Hersteller";
        public static string sTableSyncInfoAppNrText_Val = "Applikationsnummer";
        public static string sTableSyncInfoAppVerText_Val = "Applikationsversion";
        public static string sTableSyncInfoDeviceIDText_Val = "Geräte ID";
        public static string sTableSyncInfoSyncTimeText_Val = "Synchronisierungszeit";
        public static string sTableSyncInfoDeviceNameText_Val = "Gerätename";
        public static string sTableSyncInfoDescriptionText_Val = "Beschreibung";
        public static string sTableSyncInfoPhysAddrText_Val = "Physikalische Adresse";
        public static string sTableSyncInfoETSProjectText_Val = "ETS Projektname";
        public static string sTextTVNodeObjekte_Val = "Objekte";
        public static string sTextTVNodeGAs_Val = "Gruppenadressen";
        public static string sTextTVNodeProjectGAs_Val = "Projekt-Gruppenadressen";
        public static string sTextTVNodeProjectParts_Val = "Gebäude/Gewerke";
        public static string sTextSynchronisierung_Val = "Synchronisierung";
        /// <summary>
        /// These error texts say that no sync data was received, that no sync connection could be
        /// made, that no tool was found, that the synchronisation was refused, or that the tool is
        /// not answering.
        /// </summary>
        public static string sTextSynchronisierenFehlerDaten_Val = "Es konnten keine Daten zur Synchronisierung empfangen werden";
        public static string sTextSynchronisierenFehlerVerbindung_Val = "Es konnte keine Verbindung zur Synchronisierung hergestellt werden";
        public static string sTextSynchronisierenFehlerUDPVerbindung_Val = "Es konnte kein Projektierungstool gefunden werden";
        /// <summary>
        /// This text names the other side "GUI-Designer", where the others say
        /// "Projektierungstool".
        /// </summary>
        public static string sTextSynchronisierenAbbruchUDPVerbindung_Val = "Der GUI-Designer hat die Synchronisierug abgelehnt";
        public static string sTextSynchronisierenFehlerTCPVerbindung_Val = "Das Tool antwortet nicht";
        /// <summary>
        /// These texts report the merge result: data taken over into both ETS and the tool, data
        /// not taken over, conflicts to fix before retrying, or group address views that do not
        /// match.
        /// </summary>
        public static string sTextMsgSyncDatenuebernahme_Val = "Die synchronisierten Daten wurden in die ETS und das Projektierungstool übernommen";
        public static string sTextMsgSyncDatenuebernahmeFehler_Val = "Die synchronisierten Daten wurden nicht in die ETS und das Projektierungstool übernommen!";
        public static string sTextMsgSyncKonflikte_Val = "Die Daten können nicht synchronisiert werden. Bitte beheben Sie die markierten Konflikte und starten Sie dann die Synchronisierung erneut";
        public static string sTextMsgSyncGAAnsichtFehler_Val = "Die Gruppenadressenansicht in der ETS stimmt nicht mit der Ansicht im Projektierungstool überein. Bitte stellen Sie die Ansicht auf beiden Seiten gleich ein";
        /// <summary>
        /// These progress texts run in order, from "Suche Tool" (searching for the tool) to
        /// "Fertig" (done).
        /// </summary>
        public static string sTextSucheTool_Val = "Suche Tool";
        public static string sTextToolgefunden_Val = "Tool gefunden";
        public static string sTextMitToolverbinden_Val = "Mit Tool verbinden";
        public static string sTextMitToolverbunden_Val = "Mit Tool verbunden";
        public static string sTextEmpfangeDaten_Val = "Empfange Daten";
        public static string sTextDatenempfangen_Val = "Daten empfangen";
        public static string sTextDatenauswerten_Val = "Daten auswerten";
        public static string sTextObjekteauswerten_Val = "Objekte auswerten";
        public static string sTextGruppenadressenauswerten_Val = "Gruppenadressen auswerten";
        public static string sTextAuswertungvollständig_Val = "Auswertung vollständig";
        public static string sTextVerbindungbeendet_Val = "Verbindung beendet";
        public static string sTextDatenbankabfragen_Val = "Datenbank abfragen";
        public static string sTextFertig_Val = "Fertig";
        public static string sTextServersucheCap_Val = "Serversuche";
        /// <summary>
        /// This text tells the user to enable synchronisation in the tool and start again, while
        /// the next text only says that no tool is reachable.
        /// </summary>
        public static string sTextServerNotReady_Val = "Es ist kein Projektierungstool zur Synchronisation bereit. Bitte aktivieren Sie im Projektierungstool die Synchronisierung und starten Sie den Vorgang erneut.";
        public static string sTextServerNotAvailable_Val = "Es ist kein Projektierungstool erreichbar";
        /// <summary>
        /// These conflict list headings cover objects linked in ETS but deleted in the tool, group
        /// addresses whose transport width differs, and ranges that ETS could not create.
        /// </summary>
        public static string sTextObjektKonflikte_Val = "Objekte, die in der ETS verbunden sind und im Projektierungstool gelöscht wurden:";
        public static string sTextETS_Val = "ETS";
        public static string sTextProjektierungstool_Val = "Projektierungstool";
        public static string sTextGAKonflikte_Val = "Gruppenadressen in der ETS, die eine andere Transportbreite als im Projektierungstool haben:";
        public static string sTextRangeKonflikte_Val = "Gruppenadressbereiche aus dem Projektierungstool, die in der ETS nicht angelegt werden konnten:";
        public static string sTextFilterTextdateien_Val = "Textdateien";
        public static string sTextFilterAlleDateien_Val = "Alle Dateien";
        /// <summary>
        /// This is the same German word as sButtonOKContent_Val, "Schließen" (close).
        /// </summary>
        public static string sTextButtonOk_Val = "Schließen";
        /// <summary>
        /// These button captions are compare, merge, apply and save conflicts.
        /// </summary>
        public static string sTextButtonStartSync_Val = "Vergleichen";
        public static string sTextButtonMerge_Val = "Zusammenführen";
        public static string sTextButtonApply_Val = "Übernehmen";
        public static string sTextButtonSaveConflicts_Val = "Konflikte speichern";
        /// <summary>
        /// These labels are ETS, the tool, and "Ergebnis" (result) for the plug-in side.
        /// </summary>
        public static string sTextLabelETS_Val = "ETS";
        public static string sTextLabelTool_Val = "Projektierungstool";
        public static string sTextLabelPlugin_Val = "Ergebnis";
        /// <summary>
        /// This message asks the user to program the device with the tool instead.
        /// </summary>
        public static string sTextMsgNoDownload_Val = "Bitte verwenden Sie zur Programmierung das Projektierungstool";
        public static string sTableSyncInfoDataversionText_Val = "Datenversion";

        public static string sTextMsgKeineSynchronisierung_Val = "Das Projektierungstool und das Plugin können nicht synchronisiert werden";
        /// <summary>
        /// This text gives incompatible data versions as the reason synchronisation is impossible.
        /// </summary>
        public static string sText_MsgNoSyncReason1Val = "Die Datenversionen sind nicht kompatibel";


    }

    /// <summary>
    /// This holds one key/value text entry, and XmlAttribute makes XmlSerializer write both fields
    /// as attributes of the entry's element rather than as child elements.
    /// </summary>
    [ComVisible(false)]
    public class TextItem
    {
        [XmlAttribute]
        public string Name;
        [XmlAttribute]
        public string Value;
    }


    /// <summary>
    /// This describes the language of a set of texts.
    /// </summary>
    [ComVisible(false)]
    public class SprachInfo
    {
        public SprachInfo()
        {
            // The defaults describe German, and LCID is a string here, unlike the int LCIDs that
            // LkETS reads from CultureInfo, so comparing the two needs a conversion.
            LCID = "1031";
            EnglishName = "German";
            NativeName = "Deutsch";
        }

        [XmlAttribute]
        public string LCID;
        [XmlAttribute]
        public string EnglishName;
        [XmlAttribute]
        public string NativeName;
    }

    /// <summary>
    /// This identifies an assembly by its file name and four-part file version.
    /// </summary>
    [ComVisible(false)]
    public class SoftwareInfo
    {
        public SoftwareInfo()
        {
            // Version data comes from the file version resource of the assembly that holds this
            // object's runtime type, not from the assembly version.
            string sLocation = this.GetType().Assembly.Location;
            FileVersionInfo version = FileVersionInfo.GetVersionInfo(sLocation);

            string sCodebase = version.FileName;
            // Only the file name is kept, so a FileName of "bin\Plugin.dll" becomes "Plugin.dll".
            Codebase = Path.GetFileName(sCodebase);
            VersionMajor = version.FileMajorPart;
            VersionMinor = version.FileMinorPart;
            VersionBuild = version.FileBuildPart;
            VersionRevision = version.FilePrivatePart;
        }
        [XmlAttribute]
        public string Codebase;
        [XmlAttribute]
        public int VersionMajor;

        [XmlAttribute]
        public int VersionMinor;

        [XmlAttribute]
        public int VersionBuild;

        [XmlAttribute]
        public int VersionRevision;

    }

    /// <summary>
    /// This root object groups the language description, the software description and the texts.
    /// </summary>
    [ComVisible(false)]
    public class SprachDaten
    {
        /// <summary>
        /// The constructor builds all three members, so none is null right after construction, and
        /// each construction does a file version lookup through SoftwareInfo.
        /// </summary>
        public SprachDaten()
        {
            InfoSprache = new SprachInfo();
            InfoSoftware = new SoftwareInfo();
            Texte = new List<TextItem>();
        }
        /// <summary>
        /// Without XmlAttribute, these fields serialise as child elements, and Texte becomes a
        /// Texte element holding one TextItem element per entry.
        /// </summary>
        public SprachInfo InfoSprache;
        public SoftwareInfo InfoSoftware;
        public List<TextItem> Texte;
    }



}
