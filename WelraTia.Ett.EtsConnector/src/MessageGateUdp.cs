/*
 * Does the same conversion as MessageGateTcp, but its parsing constructor expects the 4-byte
 * length prefix to stay at the front of the frame. BuildIncomingMessage checks that prefix when at
 * least 4 bytes arrive and returns null on a mismatch. PrepareOutgoingMsg and GetMsgAsBytes build
 * the same 64-byte header followed by the text. ArrText also exposes the raw payload array.
 */
using System;
using System.Text;
using System.Collections.Generic;
using WelraTia.Ett.Common;

namespace WelraTia.Ett.EtsConnector
{
    public class MessageGateUdp
    {

        const int lengthField = 4;
        const int idLength = 16;
        const int ackLenth = 1;
        const int comLenth = 43;
        /// <summary>
        /// 64 is 4 length + 16 ID + 1 ack + 43 status bytes; the payload starts right after the
        /// header.
        /// </summary>
        const int headerLengthSum = 64;

        #region fields

        private byte[] uniqueID = new byte[idLength];
        private byte[] textArray;
        private int length;

        #endregion

        #region properties

        public int MessageLength
        {
            // Subtracting the 4-byte prefix gives the byte count after it: a 10-byte text gives
            // 70, the same value MessageGateTcp writes.
            get { return textArray.Length + headerLengthSum - 4; }
            private set { length = value; }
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

        public byte[] ArrText
        {
            get { return this.textArray; }
            // GetMsgAsBytes passes bytes set here through StringUtil's string conversion and back
            // before framing them.
            set { this.textArray = value; }
        }

        #endregion

        #region methods

        private MessageGateUdp() { }

        /// <summary>
        /// The prefix is kept in this layout: length at 0–3, ID at 4–19, ack at 20, status at 21–63
        /// and text from 64. A frame under 64 bytes or an unknown status name raises
        /// GeneralEtsConnectorException.
        /// </summary>
        private MessageGateUdp(byte[] message)
        {
            try
            {
                byte[] theLength = new byte[lengthField];
                byte[] comMessage = new byte[comLenth];

                this.textArray = new byte[message.Length - headerLengthSum];
                Array.Copy(message, 0, theLength, 0, lengthField);
                Array.Copy(message, lengthField, this.UniqueID, 0, idLength);
                Array.Copy(message, lengthField + idLength + ackLenth, comMessage, 0, comLenth);
                Array.Copy(message, headerLengthSum, this.textArray, 0, (message.Length - headerLengthSum));

                this.MessageLength = BitConverter.ToInt32(theLength, 0);
                this.Ack = Convert.ToBoolean(message[20]);
                String status = StringUtil.ByteArrayToString(ByteUtil.TrimArray(comMessage));
                // Once the field is trimmed, Enum.Parse needs an exact, case-sensitive ComState
                // name.
                this.ComStatus = (ComState)Enum.Parse(typeof(ComState), status.TrimEnd());
                this.Text = StringUtil.ByteArrayToString(this.textArray);
            }
            catch (Exception ex)
            {
                throw new GeneralEtsConnectorException(ex.Message);
            }
        }

        public static MessageGateUdp BuildIncomingMessage(byte[] message)
        {
            // A frame shorter than 4 bytes skips the prefix check and fails in the constructor,
            // because it cannot hold the 64-byte header.
            if (message.Length >= lengthField)
            {
                byte[] theLength = new byte[lengthField];
                Array.Copy(message, 0, theLength, 0, lengthField);
                // Example: a 74-byte frame must begin with 70, which BitConverter reads in the
                // machine's byte order.
                if ((message.Length - lengthField) != BitConverter.ToInt32(theLength, 0))
                {
                    return null;
                }
            }

            return new MessageGateUdp(message);
        }
        public static MessageGateUdp PrepareOutgoingMsg(byte[] text)
        {
            // Uses the private parameterless constructor; textArray stays null until Text is set
            // here.
            MessageGateUdp msg = new MessageGateUdp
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
            // Rebuilding textArray from Text keeps the length prefix and payload in step with the
            // current Text.
            this.textArray = StringUtil.StringToByteArray(this.Text);

            byte[] message = new byte[headerLengthSum + this.textArray.Length];
            byte[] theLength = BitConverter.GetBytes(this.MessageLength);
            // BitConverter.GetBytes(bool) yields a single byte, which fills the ack slot at offset
            // 20.
            byte[] isAck = BitConverter.GetBytes(this.Ack);
            byte[] comStatus = new byte[comLenth];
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
