/*
 * Converts between TCP message bytes and a message object with a 64-byte header of 4-byte length,
 * 16-byte ID, 1-byte ack flag and 43-byte status name, followed by the text. BuildIncomingMessage
 * checks and strips the length prefix before the private constructor reads the other fields;
 * PrepareOutgoingMsg fills a new message with a fresh Guid, and GetMsgAsBytes writes the whole
 * frame out. The written length counts the bytes after itself, matching the check on input.
 */
using System;
using WelraTia.Albezo.Common;

namespace WelraTia.Albezo.EtsConnector
{
    public class MessageGateTcp
    {
        private const int lengthField = 4;
        private const int idLength = 16;
        private const int ackLenth = 1;
        private const int comLenth = 43;
        private const int headerLengthSum = 64; // 4 + 16 + 1 + 43;
        /// <summary>
        /// Header size without the length field, 60; parsing works on buffers whose prefix is
        /// already removed, so this is where the text starts.
        /// </summary>
        private const int headerSum = headerLengthSum - lengthField;

        private byte[] textArray;
        private byte[] uniqueID = new byte[idLength];

        public int MessageLength
        {
            // Bytes after the length field; e.g. a 6-byte text gives 66, in a 70-byte frame.
            get { return textArray.Length + headerSum; }
            private set { }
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

        public MessageGateTcp()
        {
            textArray = new byte[0];
        }

        /// <summary>
        /// Expects the frame without its length prefix, so each index is 4 lower than in the layout
        /// comments: ID 0–15, ack 16, status 17–59, text from 60. A buffer shorter than 60 bytes,
        /// or a status that is not a ComState name, throws and is rethrown as
        /// GeneralEtsConnectorException.
        /// </summary>
        private MessageGateTcp(byte[] message)
        {
            try
            {
                byte[] comStatus = new byte[comLenth]; // [21] - [63]
                textArray = new byte[message.Length - headerSum]; // [64] - [n]

                Array.Copy(message, 0, UniqueID, 0, idLength); // [4] - [19]
                Array.Copy(message, idLength + 1, comStatus, 0, comLenth); // [21] - [63]
                Array.Copy(message, headerSum, textArray, 0, message.Length - headerSum); // [64] - [message.length]

                // Any nonzero byte counts as true.
                Ack = Convert.ToBoolean(message[idLength]);
                string comStatusStr = StringUtil.ByteArrayToString(ByteUtil.TrimArray(comStatus));
                ComStatus = (ComState)Enum.Parse(typeof(ComState), comStatusStr.TrimEnd());
                Text = StringUtil.ByteArrayToString(textArray);
            }
            catch (Exception ex)
            {
                throw new GeneralEtsConnectorException(ex.Message);
            }
        }

        public static MessageGateTcp BuildIncomingMessage(byte[] message, bool inclLengthField)
        {
            MessageGateTcp messageGateTcp = null;

            // With the prefix, a buffer shorter than 4 bytes or whose prefix differs from the
            // remaining byte count returns null; without it, the whole buffer is parsed and a bad
            // one throws.
            if (inclLengthField)
            {
                if (message.Length >= lengthField) // [length]
                {
                    byte[] lengthFieldValue = new byte[lengthField];
                    Array.Copy(message, 0, lengthFieldValue, 0, lengthField);

                    if (message.Length - lengthField == BitConverter.ToInt32(lengthFieldValue, 0))
                    {
                        byte[] messageWithoutLength = new byte[message.Length - lengthField];
                        Array.Copy(message, lengthField, messageWithoutLength, 0, message.Length - lengthField);
                        messageGateTcp = new MessageGateTcp(messageWithoutLength);
                    }
                }
            }
            else messageGateTcp = new MessageGateTcp(message);

            return messageGateTcp;
        }

        public static MessageGateTcp PrepareOutgoingMsg(byte[] text)
        {
            MessageGateTcp result = new MessageGateTcp();
            result.Ack = true;
            result.ComStatus = ComState.None;
            result.UniqueID = Guid.NewGuid().ToByteArray(); // [Guid]
            result.Text = StringUtil.ByteArrayToString(text);

            return result;
        }

        public byte[] GetMsgAsBytes()
        {
            textArray = StringUtil.StringToByteArray(Text);

            byte[] byteArray = new byte[headerLengthSum + textArray.Length]; //result to send
            byte[] messageLength = BitConverter.GetBytes(MessageLength);
            byte[] messageAck = BitConverter.GetBytes(Ack);
            byte[] messageStatus = new byte[comLenth];
            // The status name is copied into a zero-filled 43-byte field; BitConverter writes the
            // bool as one byte, keeping the ack at offset 20.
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
