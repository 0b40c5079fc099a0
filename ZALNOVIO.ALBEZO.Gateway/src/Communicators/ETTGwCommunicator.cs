/*
 * Assembles an outgoing gateway frame in m_TxBinaer and reads big-endian values back out of the
 * receive buffer m_RxBinaer. A caller starts a frame with Clear, appends payload with AddByte,
 * AddWord or AddDWord, then calls Execute, which passes the string from BuildTxString to the
 * string communicator. Received values are read with the Get methods. Their ref overloads advance
 * a cursor, so consecutive calls walk through the buffer.
 */
using ZALNOVIO.ALBEZO.Core.Events;
using ZALNOVIO.ALBEZO.Core.Interfaces;
using ZALNOVIO.ALBEZO.Gateway.Enums;
using System;
using System.Collections.Generic;

namespace ZALNOVIO.ALBEZO.Gateway.Communicators
    {
    internal class ETTGwCommunicator : ETTGwCommunicatorBasic
        {
        //------------------
        public int RxCount
            { get { return m_RxBinaer.Count; } }

        public bool MsgDebugEnabled
            { get { return m_Communicator.MsgDebugEnabled; } set { m_Communicator.MsgDebugEnabled = value; } }
        /**********************************/
        public ETTGwCommunicator(ETTGwChecksumType _ChecksumType, IETTStringCommunicator _Communicator)
            {
            m_ChecksumType = _ChecksumType;
            m_Communicator = _Communicator;
            // The communicator's Received and Error events are wired once, here in the
            // constructor, to this object's handlers.
            m_Communicator.Received += new EventHandler<EventString>(m_Communicator_Received);
            m_Communicator.Error += new EventHandler<EventException>(m_Communicator_Error);
            m_TxBinaer = new List<byte>();
            m_RxBinaer = new List<byte>();
            }
        /**********************************/
        public void Clear(ETTGwFunction _GwFunction)
            {
            m_TxBinaer.Clear();
            // Any earlier frame is discarded, and the function code becomes byte 0. Every
            // ETTGwFunction value fits in a byte, so Convert.ToByte accepts it.
            m_TxBinaer.Add(Convert.ToByte(_GwFunction));
            }
        /**********************************/
        public void AddByte(int _Data)
            {
            // Only the low 8 bits are kept: 0x1234 appends 0x34, and -1 appends 0xFF.
            m_TxBinaer.Add((byte)(_Data & 0xFF));
            }
        /**********************************/
        public void AddWord(int _Data)
            {
            // The high byte goes first: 0x1234 appends 0x12 then 0x34, and bits above 16 are
            // dropped.
            AddByte(_Data >> 8);
            AddByte(_Data);
            }
        /**********************************/
        public void AddDWord(int _Data)
            {
            // 0x12345678 appends 12 34 56 78, most significant byte first.
            AddWord(_Data >> 16);
            AddWord(_Data);
            }
        /**********************************/
        public byte GetByte(int idx)
            {
            // The cursor is a copy here, so the caller's index does not move.
            return GetByte(ref idx);
            }
        /**********************************/
        public byte GetByte(ref int idx)
            {
            // Reading past the end throws, with both the index and the count in the message.
            if (idx >= m_RxBinaer.Count)
                throw new Exception(string.Format("_Idx={0} >= RxBinaer.Count={1}", idx, m_RxBinaer.Count));
            return m_RxBinaer[idx++];
            }
        /**********************************/
        public int GetWord(int idx)
            {
            return GetWord(ref idx);
            }
        /**********************************/
        public int GetWord(ref int _idx)
            {
            // C# evaluates operands left to right, so bytes 0x12, 0x34 give 0x1234 and the cursor
            // moves by 2.
            return (GetByte(ref _idx) << 8) + GetByte(ref _idx);
            }
        /**********************************/
        public int GetDWord(int idx)
            {
            return GetDWord(ref idx);
            }
        /**********************************/
        public int GetDWord(ref int _idx)
            {
            // When the first byte read is 0x80 or more, the int result comes out negative.
            return (GetWord(ref _idx) << 16) + GetWord(ref _idx);
            }
        /**********************************/
        public string GetString()
            {
            string text = string.Empty;
            // Each received byte maps to the char with the same code, starting at byte 0 whatever
            // the cursor. An empty buffer gives an empty string.
            foreach (byte Daten in m_RxBinaer)
                text += Convert.ToChar(Daten).ToString();

            return text;
            }
        /**********************************/
        public bool Execute()
            {
            try
                {
                return m_Communicator.Transmit(BuildTxString());
                }
            catch (Exception e)
                {
                // A failure in building or sending reaches the caller only as this event plus a
                // false return.
                fireMsgException(e);
                return false;
                }
            }
        }
    }
