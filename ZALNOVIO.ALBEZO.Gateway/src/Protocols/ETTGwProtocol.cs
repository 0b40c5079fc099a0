/*
 * Wraps each gateway command in one request-response exchange over a privately owned
 * ETTGwCommunicator. Every public command method starts a new frame with Clear and its function
 * code, appends parameters with AddWord, AddDWord or AddByte, and runs Execute. It then confirms
 * through CheckResponse that the first received byte is the expected response code, and reads its
 * results from offset 1 onward. A false Execute returns false without a message, failed size or
 * address checks are reported through MsgError, and any thrown exception is reported through
 * MsgException. All three cases end in false.
 */
using System;
using System.Text;
using System.Linq;
using ZALNOVIO.ALBEZO.Core.Interfaces;
using ZALNOVIO.ALBEZO.Gateway.Enums;
using ZALNOVIO.ALBEZO.Gateway.Communicators;
using ZALNOVIO.ALBEZO.Gateway.Data;
using ZALNOVIO.ALBEZO.Core.Helper;
using ZALNOVIO.ALBEZO.Core.Events;

namespace ZALNOVIO.ALBEZO.Gateway.Protocols
{
    public class ETTGwProtocol : ALBEZOLogEvents
    {
        /// <summary>
        /// Largest payload of one project data block in bytes; CheckProjectData accepts sizes 1 to
        /// 32.
        /// </summary>
        public const int MAX_BYTE = 32;
        /// <summary>
        /// Largest firmware data block in bytes, and also the shift width CheckProjectData uses to
        /// reject addresses wider than 16 bits.
        /// </summary>
        public const int MAX_FWBYTE = 16;

        /// <summary>
        /// Holds the frame being built and the last received response; created once in the
        /// constructor and used by every command, so each call overwrites what the previous one
        /// left.
        /// </summary>
        private ETTGwCommunicator m_GwCommunicator;

        //---------------------------------------------------------------------------------------------------------------
        public bool MsgDebugEnabled
        {
            // Passes straight through to the communicator, which keeps the setting.
            get
            {
                return m_GwCommunicator.MsgDebugEnabled;
            }
            set
            {
                m_GwCommunicator.MsgDebugEnabled = value;
            }
        }

        //---------------------------------------------------------------------------------------------------------------
        public ETTGwProtocol(ETTGwChecksumType _ChecksumType,IETTStringCommunicator _Communicator)
        {
            // The checksum type and string communicator go only into the wrapped communicator;
            // this class keeps no other reference to them.
            m_GwCommunicator = new ETTGwCommunicator(_ChecksumType,_Communicator);

            // With all four log events forwarded, callers can listen on this object alone;
            // communicator exceptions are reported through MsgException rather than rethrown.
            m_GwCommunicator.MsgException += new EventHandler<EventException>(m_GwCommunicator_MsgException);
            m_GwCommunicator.MsgError += new EventHandler<EventString>(m_GwCommunicator_MsgError);
            m_GwCommunicator.MsgInfo += new EventHandler<EventString>(m_GwCommunicator_MsgInfo);
            m_GwCommunicator.MsgDebug += new EventHandler<EventString>(m_GwCommunicator_MsgDebug);
        }
        //---------------------------------------------------------------------------------------------------------------
        private void m_GwCommunicator_MsgDebug(object sender, EventString e)
        {
            fireMsgDebug(e.Text);
        }
        //---------------------------------------------------------------------------------------------------------------
        private void m_GwCommunicator_MsgInfo(object sender, EventString e)
        {
            fireMsgInfo(e.Text);
        }
        //---------------------------------------------------------------------------------------------------------------
        private void m_GwCommunicator_MsgError(object sender, EventString e)
        {
            fireMsgError(e.Text);
        }
        //---------------------------------------------------------------------------------------------------------------
        private void m_GwCommunicator_MsgException(object sender, EventException e)
        {
            fireMsgException(e.Value);
        }

        //---------------------------------------------------------------------------------------------------------------
        private void CheckResponse(ETTGwFunction _Function)
        {
            // Byte 0 of the response is treated as its function code, and any value other than the
            // expected one counts as a wrong answer.
            if (m_GwCommunicator.GetByte(0) != (byte)_Function)
            {
                // A mismatched response of three bytes or more is read as text and becomes the
                // exception message unchanged; shorter ones give a message showing both codes in
                // hex.
                if (m_GwCommunicator.RxCount >= 3)
                {
                    throw new Exception(m_GwCommunicator.GetString());
                }
                throw new Exception(String.Format("unexpected response: received=0x{0:X2} expected=0x{1:X2}", m_GwCommunicator.GetByte(0), (byte)_Function));
            }
        }

        //---------------------------------------------------------------------------------------------------------------
        private bool CheckProjectData(ETTGwData _Data)
        {
            // Shifting right by 16 leaves 0 only for addresses 0 to 0xFFFF: 0x10000 gives 1 and a
            // negative address gives -1, so both are refused before any frame is built.
            if (_Data.Addr >> MAX_FWBYTE != 0)
            {
                fireMsgError(string.Format("ETTGwData: Address: 0x0000 > 0x{0:X} > 0xFFFF", _Data.Addr));
                return false;
            }

            // Size must be 1 to 32; for example 0 or 33 is reported through MsgError, and the
            // caller returns false without a transfer.
            if (_Data.Size > MAX_BYTE || _Data.Size < 1)
            {
                fireMsgError(string.Format("ETTGwData: Size: 1 > {0} > {1}", _Data.Size, MAX_BYTE));
                return false;
            }

            return true;
        }

        //---------------------------------------------------------------------------------------------------------------
        private bool CheckFirmwareData(ETTGwData _Data)
        {
            // Firmware blocks allow 1 to 16 bytes and get no address check here; their address is
            // sent as a double word.
            if (_Data.Size > MAX_FWBYTE || _Data.Size < 1)
            {
                fireMsgError(string.Format("ETTGwData: Size: 1 > {0} > {1}", _Data.Size, MAX_FWBYTE));
                return false;
            }
            return true;
        }


        //---------------------------------------------------------------------------------------------------------------
        public bool GetVersion(ETTGwVersion _Data)
        {
            try
            {

                // The version query carries no parameters.
                m_GwCommunicator.Clear(ETTGwFunction.VersionQuery);
                if (!m_GwCommunicator.Execute())
                {
                    return false;
                }

                CheckResponse(ETTGwFunction.VersionResponse);


                // The version is the word right after the response code.
                _Data.Value = m_GwCommunicator.GetWord(1);
               
                return true;

            }
            catch (Exception ex)
            {
                // Failures from CheckResponse or from reading the reply end here, are reported,
                // and never reach the caller as exceptions.
                fireMsgException(ex);
                return false;
            }
        }

        //---------------------------------------------------------------------------------------------------------------
        public bool ReadData(ETTGwData _Data)
        {
            
            try
            {
                if (!CheckProjectData(_Data))
                {
                    return false;
                }

                m_GwCommunicator.Clear(ETTGwFunction.DataReadQuery);
                // The request is a word address followed by the byte count.
                m_GwCommunicator.AddWord(_Data.Addr);
                m_GwCommunicator.AddByte(_Data.Size);
                if (!m_GwCommunicator.Execute())
                {
                    return false;
                }

                CheckResponse(ETTGwFunction.DataReadResponse);

                // Copies exactly Size bytes from offset 1 into positions 0 to Size-1 of Data,
                // which must already exist there.
                for (int i = 0; i < _Data.Size; i++)
                {
                    _Data.Data[i] = m_GwCommunicator.GetByte(i + 1);
                }

                return true;

            }
            catch (Exception ex)
            {
                fireMsgException(ex);
                return false;
            }

        }

        //---------------------------------------------------------------------------------------------------------------
        public bool DownloadStart()
        {
            try
            {

                // Carries no parameters; success needs an acknowledge frame with status 0x06.
                m_GwCommunicator.Clear(ETTGwFunction.DownloadStart);
                if (!m_GwCommunicator.Execute())
                {
                    return false;
                }

                CheckResponse(ETTGwFunction.Acknowledge);

                // An acknowledge frame carries a status byte at offset 1, and only 0x06 counts as
                // success; any other value returns false without a message.
                return (m_GwCommunicator.GetByte(1) == 0x06);

            }
            catch (Exception ex)
            {
                fireMsgException(ex);
                return false;
            }
        }
        //---------------------------------------------------------------------------------------------------------------
        public bool DownloadData(ETTGwData _Data)
        {
            try
            {
                if (!CheckProjectData(_Data))
                {
                    return false;
                }


                m_GwCommunicator.Clear(ETTGwFunction.DownloadData);
                m_GwCommunicator.AddWord(_Data.Addr);
                // Every byte of Data is sent, not only Size of them; Size is used for the range
                // check alone.
                byte[] bytes = _Data.Data.ToArray();


                foreach (byte data in bytes)
                {
                    m_GwCommunicator.AddByte(data);
                }


                if (!m_GwCommunicator.Execute())
                {
                    return false;
                }

                CheckResponse(ETTGwFunction.Acknowledge);

                // Same acknowledge rule as DownloadStart.
                return (m_GwCommunicator.GetByte(1) == 0x06);

            }
            catch (Exception ex)
            {
                fireMsgException(ex);
                return false;
            }
        }
        //---------------------------------------------------------------------------------------------------------------
        public bool DownloadEnd(ETTGwChecksum _Checkum)
        {
            try
            {

                m_GwCommunicator.Clear(ETTGwFunction.DownloadEnd);
                if (!m_GwCommunicator.Execute())
                {
                    return false;
                }

                CheckResponse(ETTGwFunction.DownloadEndResponse);

                // The gateway's checksum word is handed back unchanged, and comparing it with a
                // locally computed value is left to the caller.
                _Checkum.Data = m_GwCommunicator.GetWord(1);

                return true;

            }
            catch (Exception ex)
            {
                fireMsgException(ex);
                return false;
            }
        }

        //---------------------------------------------------------------------------------------------------------------
        public bool Restart()
        {
            try
            {

                // The restart request carries no parameters and succeeds only on an acknowledge
                // with status 0x06.
                m_GwCommunicator.Clear(ETTGwFunction.GatewayRestart);
                if (!m_GwCommunicator.Execute())
                {
                    return false;
                }

                CheckResponse(ETTGwFunction.Acknowledge);

                return (m_GwCommunicator.GetByte(1) == 0x06);

            }
            catch (Exception ex)
            {
                fireMsgException(ex);
                return false;
            }
        }
        //---------------------------------------------------------------------------------------------------------------
        public bool GetConfig(ETTGwConfig _Config)
        {
            try
            {

                m_GwCommunicator.Clear(ETTGwFunction.ConfigQuery);
                if (!m_GwCommunicator.Execute())
                {
                    return false;
                }
                CheckResponse(ETTGwFunction.ConfigResponse);

                // The index starts after the response code, and each GetWord(ref index) moves it
                // past the word it read, so the five values come from consecutive positions in
                // this order.
                int index = 1;
                _Config.RomStart = m_GwCommunicator.GetWord(ref index);
                _Config.RomEnd = m_GwCommunicator.GetWord(ref index);
                _Config.RamStart = m_GwCommunicator.GetWord(ref index);
                _Config.RamEnd = m_GwCommunicator.GetWord(ref index);
                _Config.Checksum = m_GwCommunicator.GetWord(ref index);


                return true;

            }
            catch (Exception ex)
            {
                fireMsgException(ex);
                return false;
            }


        }
        //---------------------------------------------------------------------------------------------------------------
        public bool GetFlashPageSize(ref int _PageSize)
        {
            try
            {

                // The query carries no parameters; the answer is a double word rather than a word.
                m_GwCommunicator.Clear(ETTGwFunction.FlashPageSizeQuery);
                if (!m_GwCommunicator.Execute())
                {
                    return false;
                }

                CheckResponse(ETTGwFunction.FlashPageSizeResponse);

               
                // The page size is the double word that begins after the response code.
                _PageSize = m_GwCommunicator.GetDWord(1);

                return true;

            }
            catch (Exception ex)
            {
                fireMsgException(ex);
                return false;
            }
        }

        //---------------------------------------------------------------------------------------------------------------
        public bool GetFlashErasedValue(ref byte _ErasedValue)
        {
            try
            {

                m_GwCommunicator.Clear(ETTGwFunction.FlashErasedValueQuery);
                if (!m_GwCommunicator.Execute())
                {
                    return false;
                }

                CheckResponse(ETTGwFunction.FlashErasedValueResponse);


                // The erased value is the single byte after the response code.
                _ErasedValue = m_GwCommunicator.GetByte(1);

                return true;

            }
            catch (Exception ex)
            {
                fireMsgException(ex);
                return false;
            }
        }
        //---------------------------------------------------------------------------------------------------------------
        public bool FlashPageErase(int _Addr)
        {
            try
            {

                m_GwCommunicator.Clear(ETTGwFunction.FlashPageErase);
                // Flash addresses go out as double words, unlike the word addresses of project
                // data.
                m_GwCommunicator.AddDWord(_Addr);
                if (!m_GwCommunicator.Execute())
                {
                    return false;
                }

                CheckResponse(ETTGwFunction.Acknowledge);

                return (m_GwCommunicator.GetByte(1) == 0x06);

            }
            catch (Exception ex)
            {
                fireMsgException(ex);
                return false;
            }
        }
        //---------------------------------------------------------------------------------------------------------------
        public bool FlashPageWrite(int _Addr)
        {
            try
            {

                // The write request holds only the page address; no page contents travel in this
                // frame.
                m_GwCommunicator.Clear(ETTGwFunction.FlashPageWrite);
                m_GwCommunicator.AddDWord(_Addr);

                if (!m_GwCommunicator.Execute())
                {
                    return false;
                }

                CheckResponse(ETTGwFunction.Acknowledge);

                return (m_GwCommunicator.GetByte(1) == 0x06);

            }
            catch (Exception ex)
            {
                fireMsgException(ex);
                return false;
            }


        }
        //---------------------------------------------------------------------------------------------------------------
        public bool DownloadFwStart()
        {
            try
            {

                // Carries no parameters and needs the same 0x06 acknowledge as the other start and
                // data steps.
                m_GwCommunicator.Clear(ETTGwFunction.DownloadFwStart);
                if (!m_GwCommunicator.Execute())
                {
                    return false;
                }

                CheckResponse(ETTGwFunction.Acknowledge);

                return (m_GwCommunicator.GetByte(1) == 0x06);

            }
            catch (Exception ex)
            {
                fireMsgException(ex);
                return false;
            }
        }
        //---------------------------------------------------------------------------------------------------------------
        public bool DownloadFwData(ETTGwData _Data)
        {
            try
            {
                // Size must be 1 to 16; a block outside that range is reported and nothing is
                // sent.
                if (!CheckFirmwareData(_Data))
                {
                    return false;
                }

                m_GwCommunicator.Clear(ETTGwFunction.DownloadFwData);
                // The firmware data frame is a double-word address followed by every byte of Data.
                m_GwCommunicator.AddDWord(_Data.Addr);
                byte[] bytes = _Data.Data.ToArray();


                foreach (byte data in bytes)
                {
                    m_GwCommunicator.AddByte(data);
                }


                if (!m_GwCommunicator.Execute())
                {
                    return false;
                }

                CheckResponse(ETTGwFunction.Acknowledge);

                return (m_GwCommunicator.GetByte(1) == 0x06);

            }
            catch (Exception ex)
            {
                fireMsgException(ex);
                return false;
            }
        }
        //---------------------------------------------------------------------------------------------------------------
        public bool DownloadFwEnd(ETTGwChecksum _Checkum)
        {
            try
            {

                m_GwCommunicator.Clear(ETTGwFunction.DownloadFwEnd);
                if (!m_GwCommunicator.Execute())
                {
                    return false;
                }

                CheckResponse(ETTGwFunction.DownloadFwEndResponse);

                // The checksum is the word after the response code, returned without comparison.
                _Checkum.Data = m_GwCommunicator.GetWord(1);

                return true;

            }
            catch (Exception ex)
            {
                fireMsgException(ex);
                return false;
            }
        }

        //---------------------------------------------------------------------------------------------------------------
        public bool SetKNXValues(ETTGwKnxObjectDataCollection _Data)
        {
            try
            {


                // The frame repeats a word object number and a byte value for each item in
                // collection order; an empty collection sends the function code alone.
                m_GwCommunicator.Clear(ETTGwFunction.KNXSetValues);
                foreach (ETTGwKnxObjectDataItem Item in _Data.Items)
                {
                    m_GwCommunicator.AddWord(Item.ObjectNr);
                    m_GwCommunicator.AddByte(Item.Value);
                }

                if (!m_GwCommunicator.Execute())
                {
                    return false;
                }

                CheckResponse(ETTGwFunction.Acknowledge);

                return (m_GwCommunicator.GetByte(1) == 0x06);

            }
            catch (Exception ex)
            {
                fireMsgException(ex);
                return false;
            }

        }

        //---------------------------------------------------------------------------------------------------------------
        public bool GetKNXValues(ETTGwKnxObjectDataCollection _Data)
        {
            try
            {
            
                m_GwCommunicator.Clear(ETTGwFunction.KNXGetValues);

                // The query lists only the object numbers, while the reply brings back number and
                // value pairs.
                foreach(ETTGwKnxObjectDataItem Item in _Data.Items)
                {
                   m_GwCommunicator.AddWord(Item.ObjectNr);
                }

                if (!m_GwCommunicator.Execute())
                {
                    return false;
                }

                CheckResponse(ETTGwFunction.KNXGetValuesResponse);

                // Each returned entry takes three bytes after the response code, a word number
                // plus a byte value: RxCount 7 gives (7 - 1) / 3 = 2 entries, and one or two
                // leftover bytes are dropped by the integer division.
                int cnt = (m_GwCommunicator.RxCount - 1)/3;

                // The entry count must equal the requested item count; otherwise the reply is
                // rejected before any value is stored.
                if(cnt != _Data.Items.Count)
                {
                     throw new Exception(string.Format("KNXGetValues: wrong items.count: count={0}, expected={1}", cnt, _Data.Items.Count));
                }

                int index = 1;
            

                for(int i = 0; i < cnt; i++)
                {
                    int ObjectNr = m_GwCommunicator.GetWord(ref index);
                    int Value    = m_GwCommunicator.GetByte(ref index);
                   
                    bool found = false;
                    // Each returned number is matched to the first item with that number, so with
                    // duplicate numbers in the collection only the first such item receives a
                    // value.
                    foreach (ETTGwKnxObjectDataItem Item in _Data.Items)
                    {
                        if(Item.ObjectNr == ObjectNr)
                        {
                            found = true;
                            Item.Value = Value;
                            break;
                        }
                    }

                    // An unknown number aborts the call, but items updated by earlier entries keep
                    // their new values.
                    if(!found)
                    {
                        throw new Exception(string.Format("ETTGwKnxObjectDataItem({0}) not found", ObjectNr));
                   
                    }
                }

               

                return true;
            
            }
            catch (Exception ex)
            {
                fireMsgException(ex);
                return false;
            }
        }

        //---------------------------------------------------------------------------------------------------------------
        public bool SetDMXValues(ETTGwDmxChannelCollection _Data)
        {
            try
            {


                m_GwCommunicator.Clear(ETTGwFunction.DMXSetValues);
                // Same layout as SetKNXValues: a word channel and then a byte value per item.
                foreach (ETTGwDmxChannelDataItem Item in _Data.Items)
                {
                    m_GwCommunicator.AddWord(Item.Channel);
                    m_GwCommunicator.AddByte(Item.Value);
                }

                if (!m_GwCommunicator.Execute())
                {
                    return false;
                }

                CheckResponse(ETTGwFunction.Acknowledge);

                return (m_GwCommunicator.GetByte(1) == 0x06);

            }
            catch (Exception ex)
            {
                fireMsgException(ex);
                return false;
            }

        }
        //---------------------------------------------------------------------------------------------------------------
        public bool GetDMXValues(ETTGwDmxChannelCollection _Data)
        {
            try
            {

                m_GwCommunicator.Clear(ETTGwFunction.DMXGetValues);

                foreach (ETTGwDmxChannelDataItem Item in _Data.Items)
                {
                    // Only channel numbers are sent; the reply pairs each one with its value.
                    m_GwCommunicator.AddWord(Item.Channel);
                }

                if (!m_GwCommunicator.Execute())
                {
                    return false;
                }

                CheckResponse(ETTGwFunction.DMXGetValuesResponse);

                // Same three-byte entry arithmetic as GetKNXValues, with a channel in place of the
                // object number.
                int cnt = (m_GwCommunicator.RxCount - 1) / 3;

                if (cnt != _Data.Items.Count)
                {
                    throw new Exception(string.Format("DMXGetValues: wrong items.count: count={0}, expected={1}", cnt, _Data.Items.Count));
                }

                int index = 1;


                for (int i = 0; i < cnt; i++)
                {
                    int Channel = m_GwCommunicator.GetWord(ref index);
                    int Value = m_GwCommunicator.GetByte(ref index);

                    bool found = false;
                    // Same first-match rule as GetKNXValues: duplicate channels leave later items
                    // untouched.
                    foreach (ETTGwDmxChannelDataItem Item in _Data.Items)
                    {
                        if (Item.Channel == Channel)
                        {
                            found = true;
                            Item.Value = Value;
                            break;
                        }
                    }

                    // An unmatched channel aborts the call, keeping values already written to
                    // earlier items.
                    if (!found)
                    {
                        throw new Exception(string.Format("ETTGwDmxChannelDataItem({0}) not found", Channel));

                    }
                }



                return true;

            }
            catch (Exception ex)
            {
                fireMsgException(ex);
                return false;
            }
        }
        //---------------------------------------------------------------------------------------------------------------
        public bool SetDMXOptions(int _Options)
        {
            try
            {

                m_GwCommunicator.Clear(ETTGwFunction.DMXSetOptions);
                // The options are sent as a single word.
                m_GwCommunicator.AddWord(_Options);

                if (!m_GwCommunicator.Execute())
                {
                    return false;
                }

                CheckResponse(ETTGwFunction.Acknowledge);

                return (m_GwCommunicator.GetByte(1) == 0x06);

            }
            catch (Exception ex)
            {
                fireMsgException(ex);
                return false;
            }
        }
        //---------------------------------------------------------------------------------------------------------------
        public bool GetDMXOptions(ref int _Options) 
        {
            try
            {

                m_GwCommunicator.Clear(ETTGwFunction.DMXGetOptions);

                if (!m_GwCommunicator.Execute())
                {
                    return false;
                }

                CheckResponse(ETTGwFunction.DMXGetOptionsResponse);

                // The options come back as the word after the response code.
                _Options = m_GwCommunicator.GetWord(1);

                return true;

            }
            catch (Exception ex)
            {
                fireMsgException(ex);
                return false;
            }
        }

        //---------------------------------------------------------------------------------------------------------------
    }
}
