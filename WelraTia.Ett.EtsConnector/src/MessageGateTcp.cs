/*
 * Converts between a byte frame and its parts: a 16-byte ID, an acknowledge flag, a status name
 * and a text payload. PrepareOutgoingMsg fills a message to send, and GetMsgAsBytes lays it out
 * behind a 4-byte length prefix. BuildIncomingMessage checks and strips that prefix when it is
 * present, then hands the rest to the private parsing constructor. Incoming frames therefore use
 * the outgoing layout shifted 4 bytes left.
 */
using System;
using System.Text;
using System.Collections.Generic;
using WelraTia.Ett.Common;

namespace WelraTia.Ett.EtsConnector
{
    public class MessageGateTcp
    {

        const int lengthField = 4;
        const int idLength = 16;
        const int ackLenth = 1;
        const int comLenth = 43;
        /// <summary>
        /// 64 is 4 length + 16 ID + 1 ack + 43 status bytes; headerSum is the same header without
        /// the length prefix, 60.
        /// </summary>
        const int headerLengthSum = 64;
        const int headerSum = 60;

        #region fields

        private byte[] uniqueID = new byte[idLength];
        private byte[] textArray;

        #endregion

        #region properties

        public int MessageLength
        {
            // Counts the bytes after the length prefix: a 10-byte text gives 70, matching a
            // 74-byte frame from GetMsgAsBytes.
            get { return textArray.Length + headerSum; }
            private set { }
        }

        public byte[] UniqueID
        {
            get { return this.uniqueID; }
            set { this.uniqueID = value; }
        }

        public bool Ack
        {
            get;
            set;
        }

        public ComState ComStatus
        {
            get;
            set;
        }

        public string Text
        {
            get { return StringUtil.ByteArrayToString(this.textArray); }
            set { this.textArray = StringUtil.StringToByteArray(value); }
        }

        #endregion

        #region methods

        public MessageGateTcp()
        {
            this.textArray = new byte[0];
        }

        /// <summary>
        /// Expects a frame without the prefix: ID at 0–15, ack at 16, status at 17–59 and text from
        /// 60. A frame under 60 bytes or an unknown status name raises
        /// GeneralEtsConnectorException, which carries only the original exception's message.
        /// </summary>
        private MessageGateTcp(byte[] message)
        {
            try
            {
                byte[] comMessage = new byte[comLenth];

                this.textArray = new byte[message.Length - (headerSum)];
                Array.Copy(message, 0, this.UniqueID, 0, idLength);
                Array.Copy(message, (idLength + ackLenth), comMessage, 0, comLenth);
                Array.Copy(message, headerSum, this.textArray, 0, (message.Length - (headerSum)));

                this.Ack = Convert.ToBoolean(message[16]);
                String status = StringUtil.ByteArrayToString(ByteUtil.TrimArray(comMessage));
                // After trimming, Enum.Parse needs an exact, case-sensitive ComState name.
                this.ComStatus = (ComState)Enum.Parse(typeof(ComState), status.TrimEnd());
                this.Text = StringUtil.ByteArrayToString(this.textArray);
            }
            catch (Exception ex)
            {
                throw new GeneralEtsConnectorException(ex.Message);
            }
        }

        public static MessageGateTcp BuildIncomingMessage(byte[] message, bool inclLengthField)
        {
            MessageGateTcp msg = null;
            // With inclLengthField, null is returned for a frame shorter than 4 bytes and for one
            // whose prefix differs from the byte count that follows it.
            if (inclLengthField)
            {
                if (message.Length >= lengthField)
                {
                    byte[] theLength = new byte[lengthField];
                    Array.Copy(message, 0, theLength, 0, lengthField);
                    // Example: a 74-byte frame must carry 70 in its first 4 bytes, which
                    // BitConverter reads in the machine's byte order.
                    if ((message.Length - lengthField) != BitConverter.ToInt32(theLength, 0))
                    {
                        return null;
                    }
                    byte[] buffer = new byte[message.Length - lengthField];
                    Array.Copy(message, lengthField, buffer, 0, message.Length - lengthField);
                    msg = new MessageGateTcp(buffer);
                }
            }
            else
            {
                msg = new MessageGateTcp(message);
            }
            return msg;
        }


        public static MessageGateTcp PrepareOutgoingMsg(byte[] text)
        {
            // An outgoing message starts acknowledged, with status None and a new 16-byte GUID as
            // its ID.
            MessageGateTcp msg = new MessageGateTcp
            {
                Ack = true,
                ComStatus = ComState.None,
                UniqueID = Guid.NewGuid().ToByteArray(),
                Text = StringUtil.ByteArrayToString(text)
            };
            return msg;
        }

        public Byte[] GetMsgAsBytes()
        {
            // textArray is rebuilt from Text, so the length prefix and payload match the current
            // Text.
            this.textArray = StringUtil.StringToByteArray(this.Text);

            byte[] message = new byte[headerLengthSum + this.textArray.Length];
            byte[] theLength = BitConverter.GetBytes(this.MessageLength);
            byte[] isAck = BitConverter.GetBytes(this.Ack);
            byte[] comStatus = new byte[comLenth];
            // The status name's bytes go at the start of a zero-filled 43-byte field, placed after
            // the 1-byte ack at offset 20.
            StringUtil.StringToByteArray(this.ComStatus.ToString()).CopyTo(comStatus, 0);

            theLength.CopyTo(message, 0);
            UniqueID.CopyTo(message, theLength.Length);
            isAck.CopyTo(message, theLength.Length + this.UniqueID.Length);
            comStatus.CopyTo(message, theLength.Length + uniqueID.Length + isAck.Length);
            this.textArray.CopyTo(message, theLength.Length + uniqueID.Length + isAck.Length + comStatus.Length);

            return message;
        }

        #endregion

    }
}
