using System;
using System.Net;

namespace ZALNOVIO.ALBEZO.XPort
{
    /// <summary>
    /// Event wird nach Schreiben eines Datensatzes ausgeloest
    /// </summary>
    internal class XPortRecordTransmitted : EventArgs
    {
        /// <summary>
        /// Der geschriebene XPort Datensatz
        /// </summary>
        public XPortRecord Record;
        /// <summary>
        /// Constructor mit parameter
        /// </summary>
        /// <param name="_XPortRecord"></param>
        public XPortRecordTransmitted(XPortRecord _XPortRecord)
        {
            // This stores which record number was written, not the record data.
            Record = _XPortRecord;
        }
    }
    /// <summary>
    /// Event wird ausgeloest, wenn ein Datensatz von einem XPortConfiguration 
    /// verarbeitet wurde
    /// </summary>
    internal class XPortRecordReceived : EventArgs
    {
        /// <summary>
        /// Der gelesene XPort Datensatz
        /// </summary>
        public XPortRecord Record;
        /// <summary>
        /// Constructor mit parameter
        /// </summary>
        /// <param name="_XPortRecord"></param>
        public XPortRecordReceived(XPortRecord _XPortRecord)
        {
            Record = _XPortRecord;
        }
    }
    /// <summary>
    /// Fehler beim Schreiben/Lesen eines Datensatzes von oder nach XPort
    /// </summary>
    internal class XPortTransferError : EventArgs { }
    /// <summary>
    /// Mann kann Datensaetze vom XPort lesen und schreiben
    /// </summary>
  internal class XPortRecordReadWrite
  {
      /// <summary>
      /// Fehler wurde beim Transfer entdeckt
      /// </summary>
      public event EventHandler<XPortTransferError> TransferError;
      /// <summary>
      /// ggform Event TransferError
      /// </summary>
      private void ggfXPortTransferError()
      {
          // Handlers are invoked synchronously on the thread that raised the result.
          if (TransferError != null)
              TransferError(this, new XPortTransferError());
      }
      /// <summary>
      /// Ein Datensatz wurde vom XPort empfangen
      /// </summary>
      public event EventHandler<XPortRecordReceived> RecordReceived;
      /// <summary>
      /// ggform Event RecordReceived
      /// </summary>
      /// <param name="_Record"></param>
      private void ggfXPortRecordReceived(XPortRecord _Record)
      {
          if (RecordReceived != null)
              RecordReceived(this, new XPortRecordReceived(_Record));
      }
      /// <summary>
      /// Ein Datensatz wurde an den XPort uebermittelt
      /// </summary>
      public event EventHandler<XPortRecordTransmitted> RecordTransmitted;
      /// <summary>
      /// ggform Event RecordTransmitted
      /// </summary>
      /// <param name="_Record"></param>
      private void ggfXPortRecordTransmitted(XPortRecord _Record)
      {
          if (RecordTransmitted != null)
              RecordTransmitted(this, new XPortRecordTransmitted(_Record));
      }
      /// <summary>
      /// Der XPort wurde neu gestartet
      /// </summary>
      public event EventHandler<EventArgs> Restart;
      /// <summary>
      /// ggform Event Restart
      /// </summary>
      private void ggfXPortRestart()
      {
          if (Restart != null)
              Restart(this, new EventArgs());
      }

      /// <summary>
      /// The target device address is fixed for the lifetime of this instance.
      /// </summary>
      private System.Net.IPAddress m_IPAddress;
      /// <summary>
      /// Konfigurationsdaten vom XPort
      /// </summary>
      private XPortConfiguration m_Configuration;
      /// <summary>
      /// Command fuer Record 00, 01, ..., 07
      /// </summary>
      private Byte m_Command = COMMAND_EMPTY;
      /// <summary>
      /// Default Empty-Wert, wenn kein Command gueltig
      /// am XPort pending ist.
      /// </summary>
      private static readonly Byte COMMAND_EMPTY = 0x00;
      /// <summary>
      /// Konfigurations-Daten Record 00
      /// </summary>
      public XPortRecord00 Record00;
      /// <summary>
      /// Konfigurations-Daten Record 01
      /// </summary>
      public XPortRecord01 Record01;
      /// <summary>
      /// Konfigurations-Daten Record 02
      /// </summary>
      public XPortRecord02 Record02;
      /// <summary>
      /// Konfigurations-Daten Record 03
      /// </summary>
      public XPortRecord03 Record03;
      /// <summary>
      /// Konfigurations-Daten Record 04
      /// </summary>
      public XPortRecord04 Record04;
      /// <summary>
      /// Konfigurations-Daten Record 05
      /// </summary>
      public XPortRecord05 Record05;
      /// <summary>
      /// Konfigurations-Daten Record 06
      /// </summary>
      public XPortRecord06 Record06;
      /// <summary>
      /// Konfigurations-Daten Record 07
      /// </summary>
      public XPortRecord07 Record07;
      /// <summary>
      /// Konfigurations-Daten Record 08
      /// </summary>
      public XPortRecord08 Record08;
      /// <summary>
      /// Konfigurations-Daten Record 09
      /// </summary>
      public XPortRecord09 Record09;
      /// <summary>
      /// Mann kann Datensaetze vom XPort lesen und schreiben
      /// </summary>
      /// <param name="_IPAddress">IPAdress vom XPort</param>
      public XPortRecordReadWrite(System.Net.IPAddress _IPAddress)
      {
          m_IPAddress = _IPAddress;
          Record00 = new XPortRecord00();
          Record01 = new XPortRecord01();
          Record02 = new XPortRecord02();
          Record03 = new XPortRecord03();
          Record04 = new XPortRecord04();
          Record05 = new XPortRecord05();
          Record06 = new XPortRecord06();
          Record07 = new XPortRecord07();
          Record08 = new XPortRecord08();
          Record09 = new XPortRecord09();

          // The result handler is attached once here. All replies come back through
          // m_Configuration_Result.
          m_Configuration = new XPortConfiguration();
          m_Configuration.Result += m_Configuration_Result;
      }
      /// <summary>
      /// Ggf. Exception erzeugen wenn anderes Kommando pending ist.
      /// </summary>
      private void checkBusy()
      {
          // Only read requests set m_Command, so writes and restart are not marked busy and can
          // overlap with a later request.
          if (m_Command != COMMAND_EMPTY)
              throw new Exception("XPort03 communication is in use");
      }

      /// <summary>
      /// Eintreffendes Ereignis wird verarbeitet
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="_XPortResult">Resultat</param>
      void m_Configuration_Result(object sender, XPortResult _XPortResult)
      {
          // The busy state is cleared before dispatching, so handlers may start the next transfer.
          m_Command = COMMAND_EMPTY;
          if (_XPortResult.IsOk)
          {
              // Byte 3 of the reply holds the response code. Write replies are 0xB1..0xB9, read
              // replies are 0xD0..0xD9, and 0xFB is the restart/record-00 reply.
              Byte Cmd = _XPortResult.Data[3];
              switch (Cmd)
              {
                  //Write Record 01
                  case (0xB1): ggfXPortRecordTransmitted(XPortRecord.Record01); break;
                  //Write Record 02
                  case (0xB2): ggfXPortRecordTransmitted(XPortRecord.Record02); break;
                  //Write Record 03
                  case (0xB3): ggfXPortRecordTransmitted(XPortRecord.Record03); break;
                  //Write Record 04
                  case (0xB4): ggfXPortRecordTransmitted(XPortRecord.Record04); break;
                  //Write Record 05
                  case (0xB5): ggfXPortRecordTransmitted(XPortRecord.Record05); break;
                  //Write Record 06
                  case (0xB6): ggfXPortRecordTransmitted(XPortRecord.Record06); break;
                  //Write Record 07
                  case (0xB7): ggfXPortRecordTransmitted(XPortRecord.Record07); break;
                  //Write Record 08
                  case (0xB8): ggfXPortRecordTransmitted(XPortRecord.Record08); break;
                  //Write Record 09
                  case (0xB9): ggfXPortRecordTransmitted(XPortRecord.Record09); break;

                  //Read Record 00
                  case (0xD0): Record00.Received(_XPortResult.Data); ggfXPortRecordReceived(XPortRecord.Record00); break;
                  //Read Record 01
                  case (0xD1): Record01.Received(_XPortResult.Data); ggfXPortRecordReceived(XPortRecord.Record01); break;
                  //Read Record 02
                  case (0xD2): Record02.Received(_XPortResult.Data); ggfXPortRecordReceived(XPortRecord.Record02); break;
                  //Read Record 03
                  case (0xD3): Record03.Received(_XPortResult.Data); ggfXPortRecordReceived(XPortRecord.Record03); break;
                  //Read Record 04
                  case (0xD4): Record04.Received(_XPortResult.Data); ggfXPortRecordReceived(XPortRecord.Record04); break;
                  //Read Record 05
                  case (0xD5): Record05.Received(_XPortResult.Data); ggfXPortRecordReceived(XPortRecord.Record05); break;
                  //Read Record 06
                  case (0xD6): Record06.Received(_XPortResult.Data); ggfXPortRecordReceived(XPortRecord.Record06); break;
                  //Read Record 07
                  case (0xD7): Record07.Received(_XPortResult.Data); ggfXPortRecordReceived(XPortRecord.Record07); break;
                  //Read Record 08
                  case (0xD8): Record08.Received(_XPortResult.Data); ggfXPortRecordReceived(XPortRecord.Record08); break;
                  //Read Record 09
                  case (0xD9): Record09.Received(_XPortResult.Data); ggfXPortRecordReceived(XPortRecord.Record09); break;

                  //Restart
                  case (0xFB):
                      // Data[1] distinguishes a restart (0) from a record-00 write (1). Both are
                      // sent with command 0xFD.
                      if (_XPortResult.Data[1] == 0x00)
                          ggfXPortRestart();
                      if (_XPortResult.Data[1] == 0x01)
                          ggfXPortRecordTransmitted(XPortRecord.Record00);
                      break;

              }
          }
          else
              ggfXPortTransferError();
      }
      /// <summary>
      /// Restart des XPorts
      /// </summary>
      public void StartRestart()
      {
          checkBusy();
          const Byte Cmd = 0xfd;
          XPortRecordBase RecordBase = Record00;
          // Restart sends the full record 00 with command 0xFD and header byte 1 = 0. The
          // record-00 write uses 0xFD with byte 1 = 1.
          Byte[] Buffer = new byte[4 + RecordBase.cbData];
          int Index = 0;
          Buffer[Index++] = 0;
          Buffer[Index++] = 0;
          Buffer[Index++] = 0;
          Buffer[Index++] = Cmd;

          for (int i = 0; i < RecordBase.cbData; i++)
              Buffer[Index++] = RecordBase.Data[i];

          m_Configuration.Transmit(m_IPAddress, Buffer);
      }
      /// <summary>
      /// Es wird das entsprechende Kommando fuer den Empfang eines Datensatzes ausgeloest.
      /// </summary>
      /// <param name="_Command">xPort Command fuer Read-Record</param>
      private void StartReadRecordBase(Byte _Command)
      {
          checkBusy();
          // m_Command is set before transmitting, so a reply arriving immediately still finds the
          // busy state set.
          m_Command = _Command;
          Byte[] Buffer = new byte[4];
          Buffer[0] = 0;
          // Byte 1 is 1 for read and write requests and 0 for restart. The reply echoes it back.
          Buffer[1] = 1;
          Buffer[2] = 0;
          Buffer[3] = m_Command;
          m_Configuration.Transmit(m_IPAddress, Buffer);
      }
      /// <summary>
      /// Es wird das Commando zum empfang des Conf-Datensatzes 00
      /// ausgeloest
      /// </summary>
      public void StartReadRecord00()
      {
          const Byte Cmd = 0xe0;
          StartReadRecordBase(Cmd);
      }
      /// <summary>
      /// Es wird das Commando zum empfang des Conf-Datensatzes 1
      /// ausgeloest
      /// </summary>
      public void StartReadRecord01()
      {
          const Byte Cmd = 0xe1;
          StartReadRecordBase(Cmd);
      }
      /// <summary>
      /// Es wird das Commando zum empfang des Conf-Datensatzes 2
      /// ausgeloest
      /// </summary>
      public void StartReadRecord02()
      {
          const Byte Cmd = 0xe2;
          StartReadRecordBase(Cmd);
      }
      /// <summary>
      /// Es wird das Commando zum empfang des Conf-Datensatzes 3
      /// ausgeloest
      /// </summary>
      public void StartReadRecord03()
      {
          const Byte Cmd = 0xe3;
          StartReadRecordBase(Cmd);
      }
      /// <summary>
      /// Es wird das Commando zum empfang des Conf-Datensatzes 4
      /// ausgeloest
      /// </summary>
      public void StartReadRecord04()
      {
          const Byte Cmd = 0xe4;
          StartReadRecordBase(Cmd);
      }
      /// <summary>
      /// Es wird das Commando zum empfang des Conf-Datensatzes 5
      /// ausgeloest
      /// </summary>
      public void StartReadRecord05()
      {
          const Byte Cmd = 0xe5;
          StartReadRecordBase(Cmd);
      }
      /// <summary>
      /// Es wird das Commando zum empfang des Conf-Datensatzes 6
      /// ausgeloest
      /// </summary>
      public void StartReadRecord06()
      {
          const Byte Cmd = 0xe6;
          StartReadRecordBase(Cmd);
      }
      /// <summary>
      /// Es wird das Commando zum empfang des Conf-Datensatzes 7
      /// ausgeloest
      /// </summary>
      public void StartReadRecord07()
      {
          const Byte Cmd = 0xe7;
          StartReadRecordBase(Cmd);
      }
      /// <summary>
      /// Es wird das Commando zum empfang des Conf-Datensatzes 8
      /// ausgeloest
      /// </summary>
      public void StartReadRecord08()
      {
          const Byte Cmd = 0xe8;
          StartReadRecordBase(Cmd);
      }
      /// <summary>
      /// Es wird das Commando zum empfang des Conf-Datensatzes 9
      /// ausgeloest
      /// </summary>
      public void StartReadRecord09()
      {
          const Byte Cmd = 0xe9;
          StartReadRecordBase(Cmd);
      }
      /// <summary>
      /// Es wird die Command-Sequenz zum Schreiben eines Datensatzes ausgeloest
      /// </summary>
      private void StartWriteRecordBase(Byte Cmd, XPortRecordBase RecordBase)
      {
          checkBusy();
          // The frame is the 4-byte header plus the whole record.
          Byte[] Buffer = new byte[4 + RecordBase.cbData];
          int Index = 0;
          Buffer[Index++] = 0;
          Buffer[Index++] = 1;
          Buffer[Index++] = 0;
          Buffer[Index++] = Cmd;
          for (int i = 0; i < RecordBase.cbData; i++)
              Buffer[Index++] = RecordBase.Data[i];

          m_Configuration.Transmit(m_IPAddress, Buffer);
      }
      /// <summary>
      /// Es wird der Conf-Datensatz 00 uebermittelt
      /// </summary>
      public void StartWriteRecord00()
      {
          const Byte Cmd = 0xfd;
          XPortRecordBase RecordBase = Record00;
          StartWriteRecordBase(Cmd, RecordBase);
      }
      /// <summary>
      /// Es wird der Conf-Datensatz 01 uebermittelt
      /// </summary>
      public void StartWriteRecord01()
      {
          const Byte Cmd = 0xc1;
          XPortRecordBase RecordBase = Record01;
          StartWriteRecordBase(Cmd, RecordBase);
      }
      /// <summary>
      /// Es wird der Conf-Datensatz 02 uebermittelt
      /// </summary>
      public void StartWriteRecord02()
      {
          const Byte Cmd = 0xc2;
          XPortRecordBase RecordBase = Record02;
          StartWriteRecordBase(Cmd, RecordBase);
      }
      /// <summary>
      /// Es wird der Conf-Datensatz 03 uebermittelt
      /// </summary>
      public void StartWriteRecord03()
      {
          const Byte Cmd = 0xc3;
          XPortRecordBase RecordBase = Record03;
          StartWriteRecordBase(Cmd, RecordBase);
      }
      /// <summary>
      /// Es wird der Conf-Datensatz 04 uebermittelt
      /// </summary>
      public void StartWriteRecord04()
      {
          const Byte Cmd = 0xc4;
          XPortRecordBase RecordBase = Record04;
          StartWriteRecordBase(Cmd, RecordBase);
      }
      /// <summary>
      /// Es wird der Conf-Datensatz 05 uebermittelt
      /// </summary>
      public void StartWriteRecord05()
      {
          const Byte Cmd = 0xc5;
          XPortRecordBase RecordBase = Record05;
          StartWriteRecordBase(Cmd, RecordBase);
      }
      /// <summary>
      /// Es wird der Conf-Datensatz 06 uebermittelt
      /// </summary>
      public void StartWriteRecord06()
      {
          const Byte Cmd = 0xc6;
          XPortRecordBase RecordBase = Record06;
          StartWriteRecordBase(Cmd, RecordBase);
      }
      /// <summary>
      /// Es wird der Conf-Datensatz 07 uebermittelt
      /// </summary>
      public void StartWriteRecord07()
      {
          const Byte Cmd = 0xc7;
          XPortRecordBase RecordBase = Record07;
          StartWriteRecordBase(Cmd, RecordBase);
      }
  }
}
