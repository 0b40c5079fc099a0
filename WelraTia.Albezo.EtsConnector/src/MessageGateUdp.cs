/*
 * Converts between UDP datagram bytes and a message object using the same 64-byte header as the
 * TCP gate: 4-byte length, 16-byte ID, 1-byte ack, 43-byte status name, then text. Unlike the TCP
 * gate, the private parsing constructor receives the whole datagram including the length prefix,
 * and instances come only from BuildIncomingMessage or PrepareOutgoingMsg. GetMsgAsBytes writes
 * the frame back with a length prefix that counts the bytes after itself.
 */
using System;
using WelraTia.Albezo.Common;

namespace WelraTia.Albezo.EtsConnector
{
    public class MessageGateUdp
    {
        private const int lengthField = 4;
        private const int idLength = 16;
        private const int ackLenth = 1;
        private const int comLenth = 43;
        private const int headerLengthSum = 64; // 4 + 16 + 1 + 43;

        private byte[] textArray;
        private byte[] uniqueID = new byte[idLength];
        private int length = 0;

        public int MessageLength
        {
            // Computed from the current text, e.g. 6 text bytes give 6 + 64 - 4 = 66; it does not
            // read the length field.
            get { return textArray.Length + headerLengthSum - lengthField; }
            private set { length = value; }
        }
        public byte[] UniqueID
        {
            get { return uniqueID; }
            set { uniqueID = value; }
        }
        public bool Ack { get; set; }
        public ComState ComStatus { get; set; }
        public string Text
        {
            get { return StringUtil.ByteArrayToString(textArray); }
            set { textArray = StringUtil.StringToByteArray(value); }
        }
        public byte[] ArrText
        {
            get { return textArray; }
            set { textArray = value; }
        }

        /// <summary>
        /// Leaves textArray null until Text is set, which PrepareOutgoingMsg does before returning.
        /// </summary>
        private MessageGateUdp()
        { }

        /// <summary>
        /// Indices match the full layout: length 0–3, ID 4–19, ack at 20, status 21–63, text from
        /// 64. A datagram shorter than 64 bytes, or a status that is not a ComState name, throws
        /// and is rethrown as GeneralEtsConnectorException.
        /// </summary>
        private MessageGateUdp(byte[] message)
        {
            try
            {
                byte[] length = new byte[lengthField]; // [0] - [3]
                byte[] comStatus = new byte[comLenth]; // [21] - [63]
                textArray = new byte[message.Length - headerLengthSum]; // [64] - [n]

                Array.Copy(message, 0, length, 0, lengthField); // [0] - [3]
                Array.Copy(message, lengthField, UniqueID, 0, idLength); // [4] - [19]
                Array.Copy(message, idLength + lengthField + ackLenth, comStatus, 0, comLenth); // [21] - [63]
                Array.Copy(message, headerLengthSum, textArray, 0, message.Length - headerLengthSum); // [64] - [message.length]

                // Stores the received prefix in the private length field.
                MessageLength = BitConverter.ToInt32(length, 0);
                Ack = Convert.ToBoolean(message[idLength + lengthField]);
                string comStatusStr = StringUtil.ByteArrayToString(ByteUtil.TrimArray(comStatus));
                ComStatus = (ComState)Enum.Parse(typeof(ComState), comStatusStr.TrimEnd());
                Text = StringUtil.ByteArrayToString(textArray);
            }
            catch (Exception ex)
            {
                throw new GeneralEtsConnectorException(ex.Message);
            }
        }

        public static MessageGateUdp BuildIncomingMessage(byte[] message)
        {
            // A buffer of 4 or more bytes whose prefix differs from the remaining byte count
            // returns null, e.g. 70 bytes need a prefix of 66; a shorter buffer skips the check
            // and the constructor throws.
            if (message.Length >= lengthField) // [length]
            {
                byte[] lengthFieldValue = new byte[lengthField];
                Array.Copy(message, 0, lengthFieldValue, 0, lengthField);

                if (message.Length - lengthField != BitConverter.ToInt32(lengthFieldValue, 0)) return null;
            }

            return new MessageGateUdp(message);
        }

        public static MessageGateUdp PrepareOutgoingMsg(byte[] text)
        {
            MessageGateUdp result = new MessageGateUdp();
            result.Ack = true;
            result.ComStatus = ComState.None;
            result.UniqueID = Guid.NewGuid().ToByteArray(); // [Guid]
            result.Text = StringUtil.ByteArrayToString(text);

            return result;
        }

        public byte[] GetMsgAsBytes()
        {
            // Text is re-encoded before writing, so bytes set through ArrText go through the
            // string round trip first.
            textArray = StringUtil.StringToByteArray(Text);

            byte[] byteArray = new byte[headerLengthSum + textArray.Length]; //result to send
            byte[] messageLength = BitConverter.GetBytes(MessageLength);
            byte[] messageAck = BitConverter.GetBytes(Ack);
            byte[] messageStatus = new byte[comLenth];
            StringUtil.StringToByteArray(ComStatus.ToString()).CopyTo(messageStatus, 0);

            messageLength.CopyTo(byteArray, 0);
            UniqueID.CopyTo(byteArray, messageLength.Length);
            messageAck.CopyTo(byteArray, messageLength.Length + UniqueID.Length);
            messageStatus.CopyTo(byteArray, messageLength.Length + uniqueID.Length + messageAck.Length);
            textArray.CopyTo(byteArray, messageLength.Length + uniqueID.Length + messageAck.Length + messageStatus.Length);

            return byteArray;
        }
    }
}
