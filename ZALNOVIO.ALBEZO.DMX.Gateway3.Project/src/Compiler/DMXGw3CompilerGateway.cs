/*
 * Compiles the project data of a DMX gateway into a list of memory blocks, each an ETTGwData
 * pairing a gateway start address with the bytes to write there, and reports progress to the
 * download object after each block. BuildDlData picks one of three layouts: master, slave, or the
 * master layout fed by empty data connectors for an empty project. The master path first collects
 * master channels into m_MasterListe. It then builds the channel parameters, channel groups and
 * KNX object table, and later tables refer back to these by their dictionary keys, so the build
 * order matters. The slave path instead builds a fixed-slot object type table that the limits,
 * sending and connection tables index into. Both paths end with single values, the address table
 * and the e-mail table, all read from the shared data root.
 */
using ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Data;
using ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Download;
using WelraTia.Ett.Common;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Data.General;
using WelraTia.Ett.Data.Knx;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using ZALNOVIO.ALBEZO.Gateway.Data;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Compiler
{
    /// <summary>
    /// Holds the state of one compile run: the data connectors, the object and sending dictionaries
    /// supplied by the caller (filled in place), and the master channel list that the master path
    /// builds first and reads in several later steps.
    /// </summary>
    class DMXGw3CompilerGateway
    {
        //! Just the start address Parameter Table
        private const int PARAMETER_START_ADDR = 0x5602;

        // ! Just the start address Channel Group Table
        private const int CHANNEL_GR_START_ADDR = 0x4300;

        //! Just the start address KNX object Table
        private const int OBJECTS_START_ADDR = 0x2ee4;

        //! Just the start address KNX object type Table
        private const int OBJECTS_TYPE_START_ADDR = 0x2ee4;

        //! Just the start address Sending Table
        private const int SENDING_TABLE_START_ADDR = 0x3700;

        //! Just the start address Address Table
        private const int ADDRESSES_START_ADDR = 0x0000;

        ///Andress/Objekt tabelle 4094 bytes
        private const int CONNECTIONS_START_ADDR = 0x0FA2;

        ///Zeiger auf Parametersets 2 bytes
        private const int DATASET_QUANTITY_START_ADDR = 0x5600;

        /// Zeiger auf Betriebsmodus 1 byte
        private const int GATEWAYMODE_START_ADDR = 0x8000;

        ///Zeiger auf Startbyte 1 byte
        private const int STARTBYTE_START_ADDR = 0x8001;

        ///Zeiger auf Anzahl Ausgaenge 2 byte
        private const int SENDING_CHANNEL_QUNTITY_START_ADDR = 0x8002;

        ///Zeiger auf Telegramm Verzoegerung 2 byte
        private const int DELAY_START_ADDR = 0x8004;

        ///Zeiger auf physikalisches Adresse
        private const int PHYSICALADDR_START_ADDR = 0x8006;

        ///Masimales Telgramaufkommen
        private const int KNX_TELEGRAMRATE_LIMIT_START_ADDR = 0x8008;
        ///Zeitbasis der Rostmkosteuergruppen
        private const int TIME_BASE_START_ADDR = 0x800A;

        //! Just the start address Minimum Table
        private const int MIN_VALUE_START_ADDR = 0x800B;

        //! Just the start address Maximum Table
        private const int MAX_VALUE_START_ADDR = 0x820B;

        //! Just the start address parameters for limits
        private const int PARAMETER_LIMIT_START_ADDR = 0x8500;

        //! Just the start address parameters for mail function
        private const int PARMETER_MAIL_START_ADDR = 0x8580;

        //! Just the start address Response Table
        private const int RESPONSE_TABLE_START_ADDR = 0x8600;

        //! Just the start address of the Master Table
        private const int MASTER_TABLE_START_ADDR = 0x8C00;

        //! Just the start address of the init Table
        private const int INIT_TABLE_START_ADDR = 0x8F00;

        #region Kompilierung GW-Master
        /// <summary>
        /// Data connectors read by every build step. Both are replaced with empty instances when an
        /// empty project is compiled, so all later steps then read empty data.
        /// </summary>
        private DataConnectorDmx m_DconDmx;
        private DataConnector m_DCon;


        ///	<summary>
        ///	\brief	Contains all master channels.
        ///	</summary>
        private SortedList<int, DmxChannelData> m_MasterListe;

        ///	<summary>
        ///	\brief	Contains all gw objects
        ///	</summary>
        private EKnxObjectDictionary m_KnxObjects;

        /// <summary>
        /// Sending table supplied by the caller. The slave path sets its start address and fills it
        /// in place, so the caller sees the result after the build.
        /// </summary>
        private EDmxSendingTableDict m_SendingTable;

        ///	<summary>
        ///	\brief	Flag.
        ///	\n\b	TRUE: An empty project is to be downloaded to the gateway
        ///	</summary>
        private bool m_EmptyProj;

        /// <summary>
        /// Single byte 1 that the master path writes to the gateway mode address; the slave path
        /// writes 0 there instead.
        /// </summary>
        private readonly byte[] BYTEARRAY_ONE = new byte[] { 1 };

        #endregion




        /// <summary>
        /// Only stores references; no table is built until BuildDlData runs. The dictionaries
        /// passed in are the ones that later get their start addresses and contents.
        /// </summary>
        public DMXGw3CompilerGateway(EKnxObjectDictionary knxObjects, EDmxSendingTableDict sendingTable, bool emptyProj)
        {
            m_DconDmx = DataConnectorDmx.GetInstance();
            m_DCon = DataConnector.GetInstance();
            m_KnxObjects = knxObjects;
            m_SendingTable = sendingTable;
            m_EmptyProj = emptyProj;
        }

        /// <summary>
        /// Single zero byte that the master path writes as the start byte.
        /// </summary>
        readonly byte[] BYTEARRAY_ZERO = new byte[1];

        /// <summary>
        /// Appends every block of the selected layout to sendDataList; nothing is sent here. An
        /// empty project is always compiled with the master layout, whatever mode the current data
        /// would select.
        /// </summary>
        internal void BuildDlData(List<ETTGwData> sendDataList, DMXGw3ProjectDownload projDl)
        {
            if (!m_EmptyProj)
            {
                // The gateway mode is read from the project data, so master and slave projects
                // produce different sets of tables at partly shared addresses.
                if (m_DCon.GetDmxGatewayMode() == DmxGatewayMode.Master)
                {
                    BuildMasterDlData(sendDataList, projDl);
                }
                else
                {
                    BuildSlaveDlData(sendDataList, projDl);
                }
            }
            else
            {
                // The empty connectors replace the fields for the rest of this object's life, so a
                // second call on the same instance also reads empty data.
                m_DCon = DataConnector.GetEmptyInstance();
                m_DconDmx = DataConnectorDmx.GetEmptyInstance();
                BuildMasterDlData(sendDataList, projDl);
            }
        }



        /// <summary>
        /// Builds the master layout in a fixed order. Each table is added to sendDataList once its
        /// keys are final, and the reported percentage rises from 5 to 100.
        /// </summary>
        private void BuildMasterDlData(List<ETTGwData> sendDataList, DMXGw3ProjectDownload projDl)
        {
            // Must come first, because BuildKanalparameter, BuildRückmeldeTab and BuildMasterList
            // all read m_MasterListe.
            BuildMasterSourceList();
            // 1
            projDl.fireMinorData("(1/17)", 5);

             // The keys of this dictionary are byte addresses starting at PARAMETER_START_ADDR,
             // and channel groups and KNX objects refer to parameters by these keys. The table
             // itself is added to the list only after PostprocessParameters has filled in the
             // object numbers.
             EDmxChannelParamDictionary parameters = new EDmxChannelParamDictionary(PARAMETER_START_ADDR);
            BuildKanalparameter(parameters);
            // 2
            projDl.fireMinorData("(2/17)", 10);

             EDmxChannelGroupDictionary channelGroups = new EDmxChannelGroupDictionary(CHANNEL_GR_START_ADDR);
            // Channel groups reference parameters by key, so the parameters must already exist.
            // Group keys are byte addresses counted from CHANNEL_GR_START_ADDR.
            BuildKanalgruppenliste(parameters, channelGroups);
            sendDataList.Add(new ETTGwData(channelGroups.StartAddress, channelGroups.ByteList));
            // 3
            projDl.fireMinorData("(3/17)", 15);


            // The caller's object dictionary gets its start address here and is filled in place.
            // Its keys become the gateway object numbers that later tables use.
            m_KnxObjects.StartAddress =OBJECTS_START_ADDR;
            BuildKnxObjekttabelle(channelGroups, m_KnxObjects);
            sendDataList.Add(new ETTGwData(m_KnxObjects.StartAddress, m_KnxObjects.ByteList));
            // 4
            projDl.fireMinorData("(4/17)", 20);

            // Needs the KNX object keys and the zero-based channel numbers of the parameters.
            List<byte> responseTable =  BuildRückmeldeTab(m_KnxObjects, channelGroups, parameters);
            sendDataList.Add(new ETTGwData(RESPONSE_TABLE_START_ADDR, responseTable));
            // 5
            projDl.fireMinorData("(5/17)", 25);


            // Writes object numbers into the parameters, which is why the parameter table is added
            // to the list only now and not at step 1.
            PostprocessParameters(parameters, m_KnxObjects);
            sendDataList.Add(new ETTGwData(parameters.StartAddress, parameters.ByteList));
            // 6
            projDl.fireMinorData("(6/17)", 30);

             // The connection table stores the address indices assigned here, so this table must
             // be built before BuildVerbindungstabelle.
             EKnxAddressDictionary knxAddresses = new EKnxAddressDictionary(ADDRESSES_START_ADDR);
            BuildAdresstabelle(knxAddresses);
            sendDataList.Add(new ETTGwData(knxAddresses.StartAddress, knxAddresses.ByteList));
            // 7
            projDl.fireMinorData("(7/17)", 35);

            // Lists the channel group addresses of the masters, so it needs both m_MasterListe and
            // the finished channel groups.
            List<byte> masterTable=BuildMasterList(channelGroups);
            sendDataList.Add(new ETTGwData(MASTER_TABLE_START_ADDR, masterTable));
            // 8
            projDl.fireMinorData("(8/17)", 40);


            // Uses the address indices and gateway object keys built above.
            List<byte> connectionsTable=BuildVerbindungstabelle(knxAddresses, m_KnxObjects);
            sendDataList.Add(new ETTGwData(CONNECTIONS_START_ADDR, connectionsTable));
            // 9
            projDl.fireMinorData("(9/17)", 45);


            // Init values are placed by the zero-based channel numbers of the parameters.
            List<byte> initialisationTable=BuildInitialisierungstabelle(parameters);
            sendDataList.Add(new ETTGwData(INIT_TABLE_START_ADDR, initialisationTable));
            // 10
            projDl.fireMinorData("(10/17)", 50);

            // Number of parameter sets, written as two bytes directly below the parameter table:
            // DATASET_QUANTITY_START_ADDR plus 2 equals PARAMETER_START_ADDR.
            sendDataList.Add(new ETTGwData(DATASET_QUANTITY_START_ADDR, TypeConvert.Int32To2ByteList(parameters.Count, ByteOrder.Regular)));
            // 11
            projDl.fireMinorData("(11/17)", 55);

            sendDataList.Add(new ETTGwData(GATEWAYMODE_START_ADDR, BYTEARRAY_ONE));
            // 12
            projDl.fireMinorData("(12/17)", 60);

            sendDataList.Add(new ETTGwData(STARTBYTE_START_ADDR, BYTEARRAY_ZERO));
            // 13
            projDl.fireMinorData("(13/17)", 65);


            // The following single values come straight from the project data. The conversion
            // helpers give each field two bytes, or one byte for the time base.
            sendDataList.Add(new ETTGwData(SENDING_CHANNEL_QUNTITY_START_ADDR, TypeConvert.UInt16To2ByteArray(m_DCon.GetDataRoot().ProjData.SendingChannelQuantitiy, ByteOrder.Regular)));
            // 14
            projDl.fireMinorData("(14/17)", 70);


            sendDataList.Add(new ETTGwData(DELAY_START_ADDR, TypeConvert.UInt16To2ByteArray(m_DCon.GetDataRoot().ProjData.DmxDelay, ByteOrder.Regular)));
            // 15
            projDl.fireMinorData("(15/17)", 75);


            sendDataList.Add(new ETTGwData(PHYSICALADDR_START_ADDR, TypeConvert.UInt16To2ByteArray(m_DCon.GetDataRoot().ProjData.PhysicalAddress, ByteOrder.Regular)));
            // 16
            projDl.fireMinorData("(16/17)", 80);


            sendDataList.Add(new ETTGwData(KNX_TELEGRAMRATE_LIMIT_START_ADDR, TypeConvert.Int32To2ByteArray(m_DCon.GetDataRoot().ProjData.TelegramRate, ByteOrder.Regular)));
            // 17
            projDl.fireMinorData("(17/17)", 90);


            // The time base enum is cast to int and stored as a single byte.
            sendDataList.Add(new ETTGwData(TIME_BASE_START_ADDR, TypeConvert.Int32ToByte((int)m_DCon.GetDataRoot().ProjData.RmpTBase)));
            projDl.fireMinorData("(17/17)", 95);

            // The e-mail table is the last block and is reported with the final 100 percent.
            List<byte> emailTable = BuildEmailtabelle();
            sendDataList.Add(new ETTGwData(PARMETER_MAIL_START_ADDR, emailTable));
            projDl.fireMinorData("(17/17)", 100);
        }



        /// <summary>
        /// Builds the slave layout: an object type table with a fixed slot per object number, then
        /// the limits, sending, min and max tables that index into it, followed by the address,
        /// connection and init tables and the single values. No channel parameters, channel groups,
        /// response table or master table are produced here.
        /// </summary>
        private void BuildSlaveDlData(List<ETTGwData> sendDataList, DMXGw3ProjectDownload projDl)
        {
            #region Objekttypetabelle
            projDl.fireMinorData("(2/14)", 5);

            // Uses the same start address value as the master KNX object table; each call builds
            // only one of the two layouts.
            EObjectTypeTableDictionary objectsTypeDict = new EObjectTypeTableDictionary(OBJECTS_TYPE_START_ADDR);
            BuildObjektTypeTabelle(objectsTypeDict);
            sendDataList.Add(new ETTGwData(objectsTypeDict.StartAddress, objectsTypeDict.ByteList));
            projDl.fireMinorData("(1/14)", 3);
            #endregion

            #region GrenzwerteTabelle Parameter



            ELimitsDict limitsDict = new ELimitsDict(PARAMETER_LIMIT_START_ADDR);
            // Limits look up their objects in the object type table, so that table must be
            // complete first.
            BuildGrenzwertParameter(objectsTypeDict, limitsDict);
            sendDataList.Add(new ETTGwData(PARAMETER_LIMIT_START_ADDR, limitsDict.ByteList));
            projDl.fireMinorData("(3/14)", 15);

            #endregion

            #region Sendeliste
            // The caller's sending table gets its start address and is filled in place with 1024
            // entries, two per DMX channel.
            m_SendingTable.StartAddress = SENDING_TABLE_START_ADDR;
            BuildDmxSendeTabelle(m_SendingTable, objectsTypeDict);
            sendDataList.Add(new ETTGwData(m_SendingTable.StartAddress, m_SendingTable.ByteList));
            projDl.fireMinorData("(4/14)", 25);
            #endregion

            #region Min
            // The min and max tables hold one byte for each DMX channel from 1 to 512.
            List<byte> minValueTable = BuildMinValueTable();
            sendDataList.Add(new ETTGwData(MIN_VALUE_START_ADDR, minValueTable));
            projDl.fireMinorData("(5/14)", 35);
            #endregion

            #region Max
            List<byte> maxValueTable = BuildMaxValueTable();
            sendDataList.Add(new ETTGwData(MAX_VALUE_START_ADDR, maxValueTable));
            projDl.fireMinorData("(6/14)", 50);
            #endregion

            #region Andresstab
            EKnxAddressDictionary knxAddresses = new EKnxAddressDictionary(ADDRESSES_START_ADDR);
            BuildAdresstabelle(knxAddresses);
            sendDataList.Add(new ETTGwData(knxAddresses.StartAddress, knxAddresses.ByteList));
            projDl.fireMinorData("(7/14)", 55);
            #endregion

            #region Andresstab-Dataref-tab

            // Unlike the master version, these connections point to object type slots rather than
            // to KNX object table keys.
            List<byte> connectionsTable = BuildSlaveVerbindungstabelle(knxAddresses, objectsTypeDict);
            sendDataList.Add(new ETTGwData(CONNECTIONS_START_ADDR, connectionsTable));
            projDl.fireMinorData("(8/14)", 60);

            #endregion

            #region Init-tab
            // Slaves get an all-zero init table of the same 712-byte size as the master one.
            List<byte> initialisationTable = BuildLeereInitialisierungstabelle();
            sendDataList.Add(new ETTGwData(INIT_TABLE_START_ADDR, initialisationTable));
            projDl.fireMinorData("(9/14)", 65);
            #endregion


            #region GwMode-tab
            // Mode byte 0, the slave counterpart of BYTEARRAY_ONE.
            byte[] byteArray = new byte[] { 0 };
            sendDataList.Add(new ETTGwData(GATEWAYMODE_START_ADDR, byteArray));
            projDl.fireMinorData("(10/14)", 70);
            #endregion

            #region Startbyte
            byte[] startBytteValue = new byte[1] { 0 };
            sendDataList.Add(new ETTGwData(STARTBYTE_START_ADDR, startBytteValue));
            projDl.fireMinorData("(11/14)", 75);
            #endregion

            #region SendChQuant

            // The slave layout writes no delay value; the other single values match the master
            // path.
            sendDataList.Add(new ETTGwData(SENDING_CHANNEL_QUNTITY_START_ADDR, TypeConvert.UInt16To2ByteArray(m_DCon.GetDataRoot().ProjData.SendingChannelQuantitiy, ByteOrder.Regular)));
            projDl.fireMinorData("(12/14)", 80);
            #endregion


            #region Phys. Adr.

            sendDataList.Add(new ETTGwData(PHYSICALADDR_START_ADDR, TypeConvert.UInt16To2ByteArray(m_DCon.GetDataRoot().ProjData.PhysicalAddress, ByteOrder.Regular)));
            projDl.fireMinorData("(13/14)", 85);
            #endregion

            #region Telegramratenlimit

            sendDataList.Add(new ETTGwData(KNX_TELEGRAMRATE_LIMIT_START_ADDR, TypeConvert.Int32To2ByteArray(m_DCon.GetDataRoot().ProjData.TelegramRate, ByteOrder.Regular)));
            projDl.fireMinorData("(13,5/14)", 90);

            sendDataList.Add(new ETTGwData(TIME_BASE_START_ADDR, TypeConvert.Int32ToByte((int)m_DCon.GetDataRoot().ProjData.RmpTBase)));
            projDl.fireMinorData("(13,75/14)", 95);
            #endregion


            List<byte> emailTable = BuildEmailtabelle();
            sendDataList.Add(new ETTGwData(PARMETER_MAIL_START_ADDR, emailTable));
            projDl.fireMinorData("(14/14)", 100);
        }




        /// <summary>
        /// Lays out the e-mail table in four parts. First come three bytes naming the settings used
        /// for restart, bus voltage loss and communication failure, then three zero bytes. Next
        /// come the switch-on and switch-off bytes of each slave entry, and last nine bytes for
        /// each master event. Settings are referred to by their 1-based position in
        /// EMailSettingArray, and 0 means no setting was found.
        /// </summary>
        private List<byte> BuildEmailtabelle()
        {
            List<byte> emailTable = new List<byte>();
            byte[] slaveParams = new byte[3] { 0, 0, 0 };

            EMailSettings switchOn = m_DCon.GetDataRoot().EMailDatas.BusVoltageLossEvent;
            EMailSettings restartEvent = m_DCon.GetDataRoot().EMailDatas.RestartEvent;
            EMailSettings comFailEvent = m_DCon.GetDataRoot().EMailDatas.ComunicationFailureEvent;

            EMailSettings[] settingArray = m_DCon.GetDataRoot().EMailDatas.EMailSettingArray;
            EMailSlaveParams[] slaveParamsArray = m_DCon.GetDataRoot().EMailDatas.EMailSlaveParamsArray;
            EMailMasterEvents[] masterEventArray = m_DCon.GetDataRoot().EMailDatas.EMailMasterEventsArray;


            // Each setting is compared with ==, and if the same setting appears twice in the array
            // the later position wins. Example: restartEvent at index 2 gives slaveParams[0] = 3.
            for (int i = 0; i < settingArray.Length; i++)
            {
                if (settingArray[i] == restartEvent)
                {
                    slaveParams[0] = TypeConvert.Int32ToByte(i + 1);
                }
                if (settingArray[i] == switchOn)
                {
                    slaveParams[1] = TypeConvert.Int32ToByte(i + 1);
                }

                if (settingArray[i] == comFailEvent)
                {
                    slaveParams[2] = TypeConvert.Int32ToByte(i + 1);
                }
            }

            emailTable.AddRange(slaveParams);

            // Three zero bytes between the event bytes and the slave entries.
            emailTable.Add(0);
            emailTable.Add(0);
            emailTable.Add(0);
            // For SwitchOn and then SwitchOff, writes the 1-based position of the matching setting
            // in settingArray, or 0 when the reference is null or matches nothing.
            for (int i = 0; i < slaveParamsArray.Length; i++)
            {
                if (slaveParamsArray[i].SwitchOn != null)
                {
                    int count = 0;
                    bool found = false;
                    // count tracks the array position, so a match at index 4 writes 5.
                    foreach (EMailSettings item in settingArray)
                    {
                        if (slaveParamsArray[i].SwitchOn == item)
                        {
                            emailTable.Add(TypeConvert.Int32ToByte(count + 1));
                            found = true;
                        }

                        count++;

                    }
                    if (!found)
                    {
                        emailTable.Add(0);
                    }

                }
                else
                {
                    emailTable.Add(0);
                }
                if (slaveParamsArray[i].SwitchOff != null)
                {
                    int count = 0;
                    bool found = false;
                    foreach (EMailSettings item in settingArray)
                    {
                        if (slaveParamsArray[i].SwitchOff == item)
                        {
                            emailTable.Add(TypeConvert.Int32ToByte(count + 1));
                            found = true;
                        }

                        count++;

                    }
                    if (!found)
                    {
                        emailTable.Add(0);
                    }

                }
                else
                {
                    emailTable.Add(0);
                }
            }

            ///Welche Master-Overlöfte loösen eine Email aus
            for (int i = 0; i < masterEventArray.Length; i++)
            {
                // Each master event is written as two address bytes (zeros when no address is
                // set), the value as four bytes, one DPT code byte, one operation code byte and
                // one byte with the 1-based position of its mail setting.
                emailTable.AddRange(masterEventArray[i].Address != null ? TypeConvert.Int32To2ByteArray((int)masterEventArray[i].Address.Address, ByteOrder.Regular) : new byte[2]);
                emailTable.AddRange(TypeConvert.Int32To4ByteArray(masterEventArray[i].Value, ByteOrder.Regular));
                // Without an address the DPT code falls back to 0, which is also the code for
                // Dpt.Schalter.
                emailTable.Add(TypeConvert.Int32ToByte(masterEventArray[i].Address != null ? MailDptToInt(masterEventArray[i].Address.Dpt) : 0));
                emailTable.Add(TypeConvert.Int32ToByte(MailOperationToInt(masterEventArray[i].Operation)));

                int count = 0;
                bool found = false;
                foreach (EMailSettings item in settingArray)
                {
                    if (masterEventArray[i].Mail == item)
                    {
                        emailTable.Add(TypeConvert.Int32ToByte(count + 1));
                        found = true;
                    }

                    count++;

                }
                // 0 marks an event whose mail setting is not in the array.
                if (!found)
                {
                    emailTable.Add(0);
                }
            }
            return emailTable;
        }

        /// <summary>
        /// Encodes the comparison operator as a gateway code from 0 to 5. Any other value falls
        /// back to 0, the same code as EqualsTo.
        /// </summary>
        private int MailOperationToInt(BoolElement el)
        {
            switch (el)
            {
                case BoolElement.EqualsTo:
                    return 0;
                case BoolElement.NotEqualsTo:
                    return 1;
                case BoolElement.LessThan:
                    return 2;
                case BoolElement.GreaterThan:
                    return 3;
                case BoolElement.LessOrEqualThan:
                    return 4;
                case BoolElement.GreaterOrEqualThan:
                    return 5;
            }
            return 0;

        }

        /// <summary>
        /// Encodes the DPT for the e-mail table as Schalter 0, Dimmer 1 and Wert 3. Any other DPT
        /// also yields 0.
        /// </summary>
        private int MailDptToInt(Dpt dpt)
        {
            switch (dpt)
            {
                case Dpt.Schalter:
                    return 0;
                case Dpt.Dimmer:
                    return 1;
                case Dpt.Wert:
                    return 3;
            }
            return 0;

        }

        /// <summary>
        /// Creates one limit entry per LimitsData in list order, keyed 0, 1, 2 and so on. The input
        /// and output object numbers are the keys of the object type table slots that hold the same
        /// object. If several slots match, the last one wins; if none does, those fields keep their
        /// defaults.
        /// </summary>
        private void BuildGrenzwertParameter(EObjectTypeTableDictionary objectsTypeDict, ELimitsDict limitsDict)
        {
             ELimits limit;

            int dictCounter = 0;
            foreach (LimitsData item in m_DCon.GetDataRoot().LimitListe)
            {
                limit = new ELimits();
                limit.DmxChannel = item.DmxChannel;
                limit.ExtLimitGuideline = TypeConvert.Int32ToByte((int)item.ExtLimigGuideline);
                foreach (var test in objectsTypeDict)
                {
                    if (test.Value.KnxObject == item.LimitInputObj)
                    {
                        limit.GwInObject = item.LimitInputObj;
                        limit.GwInObjectNr = test.Key;
                    }
                }
                foreach (var test in objectsTypeDict)
                {
                    if (test.Value.KnxObject == item.LimitOutputObj)
                    {
                        limit.GwOutObject = item.LimitOutputObj;
                        limit.GwOutObjectNr = test.Key;
                    }
                }

                // Enum values are cast to int and stored as single bytes, as ExtLimigGuideline is
                // above.
                limit.LimitFunctions = TypeConvert.Int32ToByte((int)item.LimitFunctions);

                limit.PowerUpDelay = item.PowerUpDelay;
                limit.PowerDownDelay = item.PowerDownDelay;

                limit.LimitValue = item.LimitValue;
                limit.Hysteresis = item.Hysteresis;
                limit.SendOnChange = item.SendOnChange;
                limit.CyclicSending = item.CyclicSending;
                limitsDict.Add(dictCounter++, limit);
            }
        }


        /// <summary>
        /// Returns 512 bytes: byte i-1 holds the lower conversion value of channel i, cast to byte.
        /// Channels that are not in any group get 0x00.
        /// </summary>
        private List<byte> BuildMinValueTable()
        {
            List<byte> minTable = new List<byte>();
            SortedList<int, DmxChannelData> channels = GetAllChannels();
            for (int i = 1; i <= 512; i++)
            {
                if (channels.ContainsKey(i))
                {
                    minTable.Add((byte)channels[i].TransValue0);
                }
                else
                {
                    minTable.Add(0x00);
                }
            }
            return minTable;
        }

        /// <summary>
        /// Same layout as the min table, but with TransValue1, and missing channels get 0x01
        /// instead of 0x00.
        /// </summary>
        private List<byte> BuildMaxValueTable()
        {
            List<byte> maxTable = new List<byte>();
            SortedList<int, DmxChannelData> channels = GetAllChannels();
            for (int i = 1; i <= 512; i++)
            {
                if (channels.ContainsKey(i))
                {
                    maxTable.Add((byte)channels[i].TransValue1);
                }
                else
                {
                    maxTable.Add(0x01);
                }
            }
            return maxTable;
        }

        /// <summary>
        /// Produces exactly 1024 entries: for each channel from 1 to 512, a switch entry followed
        /// by a value entry. Example: channel 3 gets keys 4 (Schalter) and 5 (Wert), since counter
        /// grows by one per call.
        /// </summary>
        private void BuildDmxSendeTabelle(EDmxSendingTableDict sendingTable, EObjectTypeTableDictionary objectsTypeDict)
        {

            int counter = 0;
            for (int i = 1; i <= 512; i++)
            {
                CalculateObjNumber(i, Dpt.Schalter, objectsTypeDict, sendingTable, ref counter);
                CalculateObjNumber(i, Dpt.Wert, objectsTypeDict, sendingTable, ref counter);
            }
        }

        /// <summary>
        /// Adds one sending entry for the given channel and DPT, then fills it from the first KNX
        /// object of that channel whose DPT matches and which also has a slot in the object type
        /// table. ObjTypeTableAddress becomes that slot's key. It is 0xFFFF when the channel is
        /// missing, has no such object, or the object has no slot.
        /// </summary>
        private void CalculateObjNumber(int channel, Dpt dpt, EObjectTypeTableDictionary objectsTypeDict, EDmxSendingTableDict sendingTable, ref int counter)
        {
             EDmxSendingObject destDmxObject = new EDmxSendingObject();

            // The channel list is rebuilt from the data root on each call.
            SortedList<int, DmxChannelData> channels = GetAllChannels();
            // The entry is added and counter advanced before any lookup, so every channel and DPT
            // pair gets a key even when nothing matches.
            sendingTable.Add(counter, destDmxObject);
            counter++;

            if (channels.ContainsKey(channel))
            {
                if (channels[channel].KnxObjectDataList.Count > 0)
                {
                    foreach (KnxObjectData item in channels[channel].KnxObjectDataList)
                    {
                        if (item.Dpt == dpt)
                        {
                            foreach (var test in objectsTypeDict)
                            {
                                if (test.Value.KnxObject == item)
                                {
                                    destDmxObject.ChannelNumber = channel;
                                    destDmxObject.DmxChannelObject = channels[channel];
                                    destDmxObject.EDmxObjectTypeProp = test.Value;
                                    destDmxObject.ObjTypeTableAddress = test.Key;
                                    destDmxObject.DmxObjectObject = item;
                                    // Returning here skips the 0xFFFF marker below.
                                    return;
                                }
                            }
                        }
                    }
                }

            }
            destDmxObject.ObjTypeTableAddress = 0xFFFF;
        }

        /// <summary>
        /// Flattens all groups into one list sorted by channel number. SortedList.Add throws if two
        /// channels share a number, so channel numbers must be unique across all groups.
        /// </summary>
        private SortedList<int, DmxChannelData> GetAllChannels()
        {
            List<DmxGroupData> dmxGroupDataList = m_DCon.GetDataRoot().DmxDataRoot.DmxGroupDataList;
            SortedList<int, DmxChannelData> channels = new SortedList<int, DmxChannelData>();
            foreach (DmxGroupData item in dmxGroupDataList)
            {
                foreach (DmxChannelData channel in item.DmxChannelList)
                {
                    channels.Add(channel.ChannelNumber, channel);
                }
            }
            return channels;
        }


        /// <summary>
        /// Fills keys 0 to 1023 with empty object types, then overwrites slot ObjectNumber / 2 for
        /// each KNX object of every channel. Limit objects are appended from key 1024, each output
        /// object followed by its input object when there is one. Example: two limits, the first
        /// with an input, give 1024 (output), 1025 (input) and 1026 (output).
        /// </summary>
        private void BuildObjektTypeTabelle(EObjectTypeTableDictionary knxObjects)
        {
            #region Objekttypetab Slave
            for (int i = 0; i < 1024; i++)
            {
                knxObjects.Add(i, new EObjectType());
            }
            #endregion

            #region Objekttypetab Master
            List<DmxGroupData> dmxGroupDataList = m_DCon.GetDataRoot().DmxDataRoot.DmxGroupDataList;
            int counter = 1024;
            EObjectType destObject = new EObjectType();
            foreach (DmxGroupData groupItem in dmxGroupDataList)
            {
                foreach (DmxChannelData channelItem in groupItem.DmxChannelList)
                {
                    foreach (KnxObjectData objectItem in channelItem.KnxObjectDataList)
                    {
                        destObject = new EObjectType();
                        BuildEObjectType(destObject, objectItem);
                        // Integer division puts two object numbers in one slot, for example 6 and
                        // 7 both in slot 3, and a later object overwrites an earlier one there.
                        knxObjects[objectItem.ObjectNumber / 2] = destObject;
                    }
                }
            }

            // Limitobjekte
            foreach (LimitsData item in m_DCon.GetDataRoot().LimitListe)
            {
                destObject = new EObjectType();
                BuildEObjectType(destObject, item.LimitOutputObj);
                knxObjects.Add(counter, destObject);
                counter++;
                ///If input object exist
                if (item.LimitInputObj != null)
                {
                    destObject = new EObjectType();
                    BuildEObjectType(destObject, item.LimitInputObj);
                    knxObjects.Add(counter, destObject);
                    counter++;
                }
            }
            #endregion
        }

        /// <summary>
        /// The Schalter DPT maps to a 1-bit switch type and Wert to an 8-bit value type; any other
        /// DPT leaves PeKnxObjectType at its default. The flags are copied one to one.
        /// </summary>
        private static void BuildEObjectType(EObjectType objType, KnxObjectData dmxObject)
        {
            if (dmxObject.Dpt == Dpt.Schalter)
            {
                objType.PeKnxObjectType = EnumKnxObjectType.Schalten1Bit;
            }
            else
            if (dmxObject.Dpt == Dpt.Wert)
            {
                objType.PeKnxObjectType = EnumKnxObjectType.Wert8Bit;
            }
            objType.KnxObject = dmxObject;
            objType.FlagReadOnInit = dmxObject.FlagReadOnInit ? true : false;
            objType.FlagTransmit = dmxObject.FlagTransmit ? true : false;
            objType.FlagWrite = dmxObject.FlagWrite ? true : false;
            objType.FlagRead = dmxObject.FlagRead ? true : false;
            objType.FlagCommunication = dmxObject.FlagCommunication ? true : false;
            objType.FlagUpdate = dmxObject.FlagUpdate ? true : false;
        }

        #region Kompilierung GW-Master
        /// <summary>
        /// Returns 600 bytes, room for 200 three-byte entries, pre-filled with 0xFF to mark them
        /// empty. For each master in MasterID order, it writes the key (the channel group address)
        /// of every channel group whose channel object is that master.
        /// </summary>
        private List<byte> BuildMasterList(EDmxChannelGroupDictionary channelGroups)
        {
            int counter = 0;
            int dictType = 3;
            byte[] bArray = new byte[600];
            // Mit leeren Werten füllen
            for (counter = 0; counter < bArray.Length; counter++)
            {
                bArray[counter] = 0xFF;
            }
            counter = 0;

            foreach (var listVonAussen in m_MasterListe)
            {
                foreach (var item in channelGroups)
                {
                    if (listVonAussen.Value == item.Value.DmxChannelObject)
                    {
                        // More than 200 matches would run past the 600-byte array and make
                        // Array.Copy throw.
                        Array.Copy(TypeConvert.Int32To3ByteArray(item.Key, ByteOrder.Regular), 0, bArray, counter, dictType);
                        counter += dictType;
                    }
                }
            }

            return new List<byte>(bArray);
        }

        /// <summary>
        /// Collects the master channel of each group, keyed by MasterID. The SortedList keeps
        /// masters in ID order, and this order sets their parameter numbers and their slots in the
        /// response and master tables. A repeated MasterID makes Add throw.
        /// </summary>
        private void BuildMasterSourceList()
        {
            m_MasterListe = new SortedList<int, DmxChannelData>();
            foreach (DmxGroupData item in m_DCon.GetDataRoot().DmxDataRoot.DmxGroupDataList)
            {
                if (item.MasterChannel != null)
                {
                    m_MasterListe.Add(item.MasterChannel.MasterID, item.MasterChannel);
                }
            }
        }
        #endregion

        /// <summary>
        /// 712 zero bytes, the same size as the master init table.
        /// </summary>
        private List<byte> BuildLeereInitialisierungstabelle()
        {
            byte[] bArray = new byte[712];
            for (int i = 0; i < bArray.Length; i++)
            {
                bArray[i] = 0x00;
            }

            return new List<byte>(bArray);
        }

        /// <summary>
        /// Writes one init byte per parameter at index ChannelNumber, which CopyParameter stores
        /// zero-based: channel 1 lands at byte 0, and the first master (number 513) at byte 512.
        /// Bytes with no parameter stay 0.
        /// </summary>
        private List<byte> BuildInitialisierungstabelle(EDmxChannelParamDictionary parameters)
        {
            byte[] bArray = new byte[712];
            for (int i = 0; i < bArray.Length; i++)
            {
                bArray[i] = 0x00;
            }

            foreach (KeyValuePair<int, EDmxChannelParameter> itemGw in parameters)
            {
                // An index of 712 or more would throw IndexOutOfRangeException, so channels and
                // masters together must fit in 712 slots.
                bArray[itemGw.Value.ChannelNumber] = (byte)((DmxChannelData)itemGw.Value.DmxChannelObject).InitValue;
            }

            return new List<byte>(bArray);
        }


        #region Rückmeldetab
        /**
         * Baut die LogoRückmelde-Tabelle i(RRückmelde-Tabelle). Zuordnung welcher dmx-Kanal zuüber status objekt reagiert
         * Passende KNX-Objektnummer befindet sich im Adrseebereich
         * Array[DMXKanalnummer| DMXKanalnummer = 0 - 1423] x 2 Byte = KNXObjektNummer[0- 4096] die DMX-Kanal angesprochen wird, wenn das Statobjekt im Adserrbereich geschrieben wird.
         * KNX-Statusobjekt: Schreibbefehl an zugeordnete Objektnummer im Adressbereichsetzt den DMX-Kanal auf den am KNX-Statusobjekt geschrieben Wert.
         */
        private List<byte> BuildRückmeldeTab(EKnxObjectDictionary gatewayObjectList, EDmxChannelGroupDictionary channelGroupDictionary, EDmxChannelParamDictionary parameters)
        {
            // Two bytes for each of 712 slots, all 0xFF, so 0xFFFF marks a slot with no status
            // object.
            byte[] bArray = new byte[712 * 2];
            for (int i = 0; i < bArray.Length; i++)
            {
                bArray[i] = 0xFF;
            }

            // For each status object in the gateway object table, finds the non-master channels
            // that own a KNX object with the same ObjectNumber. It stores the gateway object key
            // at offset ChannelNumber * 2. Example: channel 5 has ChannelNumber 4 and gets bytes 8
            // and 9.
            foreach (KeyValuePair<int, EKnxObject> itemGw in gatewayObjectList)
            {
                if (((KnxObjectData)itemGw.Value.KnxObject).ObjectType == KnxObjectType.State)
                {
                    foreach (KeyValuePair<int, EDmxChannelParameter> itemKgDict in parameters)
                    {
                        // Masters are skipped here because they get their own slots from 512
                        // onward below.
                        if (((DmxChannelData)itemKgDict.Value.DmxChannelObject).IsMaster == true)
                            continue;
                        foreach (KnxObjectData itemDmx in ((DmxChannelData)itemKgDict.Value.DmxChannelObject).KnxObjectDataList)
                        {
                            if (((KnxObjectData)itemGw.Value.KnxObject).ObjectNumber == itemDmx.ObjectNumber)
                            {
                                Array.Copy(TypeConvert.Int32To2ByteArray(itemGw.Key, ByteOrder.Regular), 0, bArray, itemKgDict.Value.ChannelNumber * 2, 2);
                            }
                        }
                    }
                }
            }

            // Masters take slots 512, 513 and so on in MasterID order, matching the zero-based
            // numbers CopyParameter gives them. The counter advances for every master, even one
            // without a status object, which leaves that slot at 0xFFFF.
            int counter = 512;
            foreach (KeyValuePair<int, DmxChannelData> item in m_MasterListe)
            {

                foreach (KnxObjectData itemObjectData in item.Value.KnxObjectDataList)
                {
                    if (itemObjectData.ObjectType == KnxObjectType.State)
                    {
                        foreach (KeyValuePair<int, EKnxObject> itemGw in gatewayObjectList)
                        {
                            // Master objects are matched by reference, not by object number as
                            // above.
                            if (itemGw.Value.KnxObject == itemObjectData)
                            {
                                Array.Copy(TypeConvert.Int32To2ByteArray(itemGw.Key, ByteOrder.Regular), 0, bArray, counter * 2, 2);
                            }
                        }
                    }
                }
                counter++;
            }

            return new List<byte>(bArray);
        }
        #endregion

        /// <summary>
        /// Writes into each parameter the gateway object number of its channel's switch object and
        /// of its value object. The numbers are keys of the KNX object table, so
        /// BuildKnxObjekttabelle must have run first. If several entries point at the same object
        /// the last key wins; without a match the field keeps its earlier value.
        /// </summary>
        internal void PostprocessParameters(EDmxChannelParamDictionary parameters, EKnxObjectDictionary knxObjects)
        {
            // Parameter.Übergabeobjektnummerschalten -> GWDict
            foreach (var dmxData in parameters)
            {
                foreach (KnxObjectData item in ((DmxChannelData)dmxData.Value.DmxChannelObject).KnxObjectDataList)
                {
                    if (item.ObjectType == KnxObjectType.Switch)
                    {
                        foreach (var gwObjectData in knxObjects)
                        {
                            if (gwObjectData.Value.KnxObject == item)
                            {
                                dmxData.Value.ObjNrSwitch = (UInt16)gwObjectData.Key;
                            }
                        }
                        continue;
                    }
                    else if (item.ObjectType == KnxObjectType.Value)
                    {
                        foreach (var gwObjectData in knxObjects)
                        {
                            if (gwObjectData.Value.KnxObject == item)
                            {
                                dmxData.Value.ObjNrValue = (UInt16)gwObjectData.Key;
                            }
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Pairs every group address linked to a gateway object with that object, ordered by object
        /// key. Each pair holds the address's index in the address table and the object's key, two
        /// bytes each. Addresses missing from the address table are skipped, and the leading count
        /// is the byte total divided by four. Example: two objects, each bound to one known
        /// address, give a count of 2 followed by 8 bytes.
        /// </summary>
        internal List<byte> BuildVerbindungstabelle(EKnxAddressDictionary knxAddresses, EKnxObjectDictionary knxObjects)
        {
            /*
		    |<2 Bytes>[Verbindungsanzahl]
		    |{ <2 Bytes>[Adresstab.-Adr.]
		    |<2 Bytes>[Objekttab.-Adr.] } x [Verbindungsanzahl]
		     */
            List<byte> tmpByteList = new List<byte>();

            ///Erstellung Adresstabelle GW
            foreach (KeyValuePair<int, EKnxObject> objItem in knxObjects)
            {
                ///Jeder GW-Adresse wird einzeln ber. Indizes gew.
                ///Alle zugeordneten KNX-Adressen der jeweiligen	GW-Adresse ermitteln
                foreach (KnxAddressData knxAdress in ((KnxObjectData)objItem.Value.KnxObject).AssociatedKnxAdressList)
                {
                    ///Gesuchte KNX-Adresse finden
                    foreach (KeyValuePair<UInt16, EKnxAddress> gwItem in knxAddresses)
                    {
                        if (gwItem.Value.Address == knxAdress.Address)
                        {
                            tmpByteList.AddRange(TypeConvert.UInt16To2ByteList(gwItem.Key, ByteOrder.Regular));	//Adresstabelle
                            tmpByteList.AddRange(TypeConvert.UInt16To2ByteList((UInt16)objItem.Key, ByteOrder.Regular));	//GatewayObkjekttabelle
                            // Stops after the first table entry with that address.
                            break;
                        }
                    }
                }
            }

            List<byte> list = new List<byte>();
            list.AddRange(TypeConvert.Int32To2ByteList((tmpByteList.Count / 4), ByteOrder.Regular));
            list.AddRange(tmpByteList);
            return list;
        }



        /// <summary>
        /// Same format as BuildVerbindungstabelle, but the objects are the object type table slots,
        /// and empty slots without a KNX object are skipped.
        /// </summary>
        private List<byte> BuildSlaveVerbindungstabelle(EKnxAddressDictionary knxAddresses, EObjectTypeTableDictionary objectTypeDict)
        {
            /*
		    |<2 Bytes>[Verbindungsanzahl]
		    |{ <2 Bytes>[Adresstab.-Adr.]
		    |<2 Bytes>[Objekttab.-Adr.] } x [Verbindungsanzahl]
		     */
            List<byte> tmpByteList = new List<byte>();

            ///Erstellung Adresstabelle GW
            foreach (KeyValuePair<int, EObjectType> objItem in objectTypeDict)
            {
                if (objItem.Value.KnxObject != null)
                {
                    ///Jeder GW-Adresse wird einzeln ber. Indizes gew.
                    ///Alle zugeordneten KNX-Adressen der jeweiligen	GW-Adresse ermitteln
                    foreach (KnxAddressData knxAdress in ((KnxObjectData)objItem.Value.KnxObject).AssociatedKnxAdressList)
                    {
                        ///Gesuchte KNX-Adresse finden
                        foreach (KeyValuePair<UInt16, EKnxAddress> gwItem in knxAddresses)
                        {
                            if (knxAdress.Address == gwItem.Value.Address)
                            {
                                tmpByteList.AddRange(TypeConvert.UInt16To2ByteList(gwItem.Key, ByteOrder.Regular));	//Adresstabelle
                                tmpByteList.AddRange(TypeConvert.UInt16To2ByteList((UInt16)objItem.Key, ByteOrder.Regular));	//GatewayObkjekttabelle
                                break;
                            }

                        }
                    }
                }
            }
            List<byte> list = new List<byte>();
            list.AddRange(TypeConvert.Int32To2ByteList((tmpByteList.Count / 4), ByteOrder.Regular));
            list.AddRange(tmpByteList);
            return list;
        }


        /// <summary>
        /// Numbers gateway objects from 0 in data-root order: within each group, the master
        /// channel's objects come first, then those of each channel. Extern channels are not
        /// skipped here, so channels that the group builder left out get no channel group match.
        /// </summary>
        internal void BuildKnxObjekttabelle(EDmxChannelGroupDictionary channelGroups, EKnxObjectDictionary knxObjects)
        {
            int counter = 0;
            foreach (DmxGroupData item in m_DCon.GetDataRoot().DmxDataRoot.DmxGroupDataList)
            {
                if (item.MasterChannel != null)
                {
                    foreach (KnxObjectData objectItem in item.MasterChannel.KnxObjectDataList)
                    {
                        // The master flag selects the master variants of the object types.
                        EKnxObject destObject = CopyObjectProperties(objectItem, channelGroups, item.MasterChannel, true);
                        knxObjects.Add(counter++, destObject);
                    }
                }

                foreach (DmxChannelData dmxChannelItem in item.DmxChannelList)
                {
                    foreach (KnxObjectData knxObjectItem in dmxChannelItem.KnxObjectDataList)
                    {
                        EKnxObject destObject = CopyObjectProperties(knxObjectItem, channelGroups, dmxChannelItem, false);
                        knxObjects.Add(counter++, destObject);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the flags and the source object, and picks the gateway object type from the
        /// object type and the master flag. ChannelGroupItem is set to the key of the channel group
        /// whose channel object is srcChannel. If several groups match the last key wins; with no
        /// match ChannelGroupItem stays at its default.
        /// </summary>
        private EKnxObject CopyObjectProperties(KnxObjectData srcKnxObject, EDmxChannelGroupDictionary channelGroups, object srcChannel, bool master)
        {
            EKnxObject destKnxObject = new EKnxObject();
            destKnxObject.FlagCommunication = srcKnxObject.FlagCommunication;
            destKnxObject.FlagRead = srcKnxObject.FlagRead;
            destKnxObject.FlagReadOnInit = srcKnxObject.FlagReadOnInit;
            destKnxObject.FlagTransmit = srcKnxObject.FlagTransmit;
            destKnxObject.FlagUpdate = srcKnxObject.FlagUpdate;
            destKnxObject.FlagWrite = srcKnxObject.FlagWrite;
            destKnxObject.KnxObject = srcKnxObject;

            // State maps to Status8Bit in both branches; a type that is not listed leaves
            // PeKnxObjectType unchanged.
            if (master == true)
            {
                switch (srcKnxObject.ObjectType)
                {
                    case KnxObjectType.Dimmer:
                        destKnxObject.PeKnxObjectType = EnumKnxObjectType.Masterdimmen4Bit;
                        break;
                    case KnxObjectType.State:
                        destKnxObject.PeKnxObjectType = EnumKnxObjectType.Status8Bit;
                        break;
                    case KnxObjectType.Switch:
                        destKnxObject.PeKnxObjectType = EnumKnxObjectType.Masterdimmen1Bit;
                        break;
                    case KnxObjectType.Value:
                        destKnxObject.PeKnxObjectType = EnumKnxObjectType.Masterdimmen8Bit;
                        break;
                }
            }
            else
            {
                switch (srcKnxObject.ObjectType)
                {
                    case KnxObjectType.Dimmer:
                        destKnxObject.PeKnxObjectType = EnumKnxObjectType.Dimmen4Bit;
                        break;
                    case KnxObjectType.State:
                        destKnxObject.PeKnxObjectType = EnumKnxObjectType.Status8Bit;
                        break;
                    case KnxObjectType.Switch:
                        destKnxObject.PeKnxObjectType = EnumKnxObjectType.Schalten1Bit;
                        break;
                    case KnxObjectType.Value:
                        destKnxObject.PeKnxObjectType = EnumKnxObjectType.Wert8Bit;
                        break;
                }
            }

            // srcChannel is compared by reference, so it must be the same instance that the
            // channel group stores.
            foreach (KeyValuePair<int, EDmxChannelGroup> kv in channelGroups)
            {
                if (srcChannel == kv.Value.DmxChannelObject)
                {
                    destKnxObject.ChannelGroupItem = kv.Key;
                }
            }
            return destKnxObject;
        }


        ///<summary>
        ///Kanalgruppenstruktur für Gateway zusammenbauen
        ///destGroups	Abgebildete Kanalgruppen des KG (siehe GModul_Datenstrukturen.h)
        /// </summary>
        internal void BuildKanalgruppenliste(EDmxChannelParamDictionary parameters, EDmxChannelGroupDictionary destGroups)
        {

            // Group keys are byte addresses. Each master group starts where the previous one
            // ended, and the per-channel groups follow after all master groups.
            int channelParamGroupOffset = destGroups.StartAddress;
            foreach (DmxGroupData item in m_DCon.GetDataRoot().DmxDataRoot.DmxGroupDataList)
            {
                ///Kanalgruppe
                if (item.MasterChannel != null)
                {
                    // A master group references the parameters of its non-extern channels first,
                    // then the master's own parameter.
                    EDmxChannelGroup tmpDmxChannelGroup = new EDmxChannelGroup();
                    ///Objektreferez zum	Datensatz kopieren
                    tmpDmxChannelGroup.DmxChannelObject = item.MasterChannel;
                    destGroups.Add(channelParamGroupOffset, tmpDmxChannelGroup);
                    foreach (DmxChannelData channel in item.DmxChannelList)
                    {
                        if (channel.ChannelType != DmxChannelType.Extern)
                        {
                            KanalParameterZuordnen(parameters, tmpDmxChannelGroup, channel);
                        }
                    }

                    KanalParameterZuordnen(parameters, tmpDmxChannelGroup, item.MasterChannel);

                    // The next group starts 2 bytes plus 3 per Quantity further on. Example: a
                    // Quantity of 4 moves the offset by 14.
                    channelParamGroupOffset += 2 + 3 * tmpDmxChannelGroup.Quantity;
                }
            }



            /// Slavegruppen (die nicht extern sind)
            foreach (DmxGroupData groupData in m_DCon.GetDataRoot().DmxDataRoot.DmxGroupDataList)
            {
                // Every channel also gets its own group of fixed size 5 that references its single
                // parameter. This includes channels already listed in a master group, but not
                // extern channels for which CheckIfChannelHasAssociations returns false.
                foreach (DmxChannelData channel in groupData.DmxChannelList)
                {
                    if (channel.ChannelType == DmxChannelType.Extern && !m_DconDmx.CheckIfChannelHasAssociations(channel))
                        continue;

                    EDmxChannelGroup tmpDmxChannelGroup = new EDmxChannelGroup();
                    destGroups.Add(channelParamGroupOffset, tmpDmxChannelGroup);
                    tmpDmxChannelGroup.DmxChannelObject = channel;
                    channelParamGroupOffset += 5;
                    foreach (var optChannel in parameters)
                    {
                        if (optChannel.Value.DmxChannelObject == channel)
                        {
                            tmpDmxChannelGroup.ChannelParamRefList.Add(optChannel.Key);
                            break;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Adds the key of the first parameter that belongs to srcChannel and returns 1, or returns
        /// 0 when the channel has no parameter.
        /// </summary>
        private static int KanalParameterZuordnen(EDmxChannelParamDictionary parameters, EDmxChannelGroup destChannelMaster, DmxChannelData srcChannel)
        {
            int count = 0;
            foreach (var itemP in parameters)
            {
                if (itemP.Value.DmxChannelObject == srcChannel)
                {
                    destChannelMaster.ChannelParamRefList.Add(itemP.Key);
                    count++;
                    break;
                }
            }
            return count;
        }

        /// <summary>
        /// Parameter keys are byte addresses from the table's start, and each parameter takes
        /// Parameters.Length bytes. Regular channels come first in channel number order, leaving
        /// out extern channels for which CheckIfChannelHasAssociations returns false. The masters
        /// follow in MasterID order.
        /// </summary>
        internal void BuildKanalparameter( EDmxChannelParamDictionary parameters)
        {

            int channelParamOffsett = parameters.StartAddress;
            // Masters are numbered after the 512 DMX channels, starting at 513. After the minus
            // one in CopyParameter they occupy slots 512 and up.
            ushort objectCounter = 513;

            ///Organisieren normaler Kanal. Parameter ON_OFF (false 1 Startwert, true 2 Startwerte)
            SortedList<ushort, DmxChannelData> channelList = new SortedList<ushort, DmxChannelData>();
            foreach (DmxGroupData item in m_DCon.GetDataRoot().DmxDataRoot.DmxGroupDataList)
            {
                foreach (DmxChannelData dmxChannel in item.DmxChannelList)
                {
                    if (dmxChannel.ChannelType == DmxChannelType.Extern && !m_DconDmx.CheckIfChannelHasAssociations(dmxChannel))
                        continue;
                    // Two channels with the same number make this Add throw.
                    channelList.Add(dmxChannel.ChannelNumber, dmxChannel);
                }
            }

            foreach (var item in channelList)
            {
                EDmxChannelParameter tmpParameter = CopyParameter(item.Value, item.Value.ChannelNumber);
                parameters.Add(channelParamOffsett, tmpParameter);
                // Example: if the first parameter is 10 bytes long, the second starts at 0x5602 +
                // 10 = 0x560C.
                channelParamOffsett += tmpParameter.Parameters.Length;
            }

            foreach (var item in m_MasterListe)
            {
                EDmxChannelParameter tmpParameter = CopyParameter(item.Value, objectCounter++);
                parameters.Add(channelParamOffsett, tmpParameter);
                channelParamOffsett += tmpParameter.Parameters.Length;
            }
        }

        /// <summary>
        /// Maps a channel to a gateway parameter. The jump dim behaviours become true flags, and
        /// channel numbers are stored zero-based, so channel 1 becomes 0.
        /// </summary>
        private EDmxChannelParameter CopyParameter(DmxChannelData ch, UInt16 channelNumber)
        {
            EDmxChannelParameter parameter = new EDmxChannelParameter();
            // Any exception while copying is caught, and the parameter is returned with only the
            // fields set before it occurred.
            try
            {
                parameter.StartingBehaveSwitch = ch.DimBehavior1Bit == DmxChDimBehavior.jump ? true : false; 
                parameter.StartingBehaveValue = ch.DimBehavior1Byte == DmxChDimBehavior.jump ? true : false;

                parameter.ChannelNumber = (UInt16)(channelNumber - 1);
                parameter.DimUp = (byte)ch.DimUp;
                parameter.DimDown = (byte)ch.DimDown;
                parameter.ConvertMin = (byte)ch.TransValue0;
                parameter.ConvertMax = (byte)ch.TransValue1;
                parameter.LimitMin = (byte)ch.MinLimit;
                parameter.LimitMax = (byte)ch.MaxLimit;
                parameter.DmxChannelObject = ch;
            }
            catch (Exception)
            {
            }
            return parameter;
        }

        /// <summary>
        /// Numbers every KNX group address from GetKNXConnections from 0 upward in ascending
        /// address order, keeping a link to its source data. The connection tables refer to
        /// addresses by these indices.
        /// </summary>
        internal void BuildAdresstabelle(EKnxAddressDictionary knxAddresses)
        {
            SortedList<UInt16, KnxAddressData> allKnxAddresses = m_DCon.GetKNXConnections();
            UInt16 counter = 0;
            foreach (KeyValuePair<UInt16, KnxAddressData> item in allKnxAddresses)
            {
                EKnxAddress knxAddr = new EKnxAddress();
                knxAddr.Address = (UInt16)item.Key;
                knxAddr.KnxAddressDataObject = item.Value;		// Verknüpfung zu den übergeordneten Daten herstellen
                knxAddresses.Add(counter++, knxAddr);
            }

        }
    }
}
