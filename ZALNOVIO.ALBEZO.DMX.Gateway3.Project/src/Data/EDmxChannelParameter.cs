/*
 * Describes one DMX channel's settings and packs them into a fixed twelve-byte record. The
 * constructor fills every numeric field with 0xFF or 0xFFFF. Each read of Parameters writes the
 * current property values into a reused array. It then ORs the two starting-behaviour flags into
 * the first byte.
 */
using WelraTia.Ett.Common;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Data
{
    /// <summary>
    /// Klasse für einen Channel-Parameter
    /// </summary>
    class EDmxChannelParameter
    {
        #region Members

        /// <summary>
        /// This buffer is returned by Parameters and overwritten on each read, so a caller that
        /// keeps the array sees later changes.
        /// </summary>
        private readonly byte[] parameters = new byte[12];

        static byte MAX_BYTE = 0xFF;
        static ushort MAX_WORD = 0xFFFF;

        public bool StartingBehaveSwitch { get; set; }
        public bool StartingBehaveValue { get; set; }
        public ushort ChannelNumber { get; set; }
        public byte LimitMin { get; set; }
        public byte LimitMax { get; set; }
        public byte ConvertMin { get; set; }
        public byte ConvertMax { get; set; }
        public ushort ObjNrSwitch { get; set; }
        public ushort ObjNrValue { get; set; }
        public byte DimUp { get; set; }
        public byte DimDown { get; set; }

        public object DmxChannelObject { get; set; }

        public byte[] Parameters
        {
            get
            {
                int i = 0;

                // The layout is: bytes 0-1 channel number, 2 LimitMin, 3 LimitMax, 4 ConvertMin, 5
                // ConvertMax, 6-7 ObjNrSwitch, 8-9 ObjNrValue, 10 DimUp, 11 DimDown.
                // ByteOrder.Regular decides the byte order inside each word.
                this.parameters[i++] = TypeConvert.UInt16To2ByteArray(this.ChannelNumber,WelraTia.Ett.Common.ByteOrder.Regular)[0];
                this.parameters[i++] = TypeConvert.UInt16To2ByteArray(this.ChannelNumber,WelraTia.Ett.Common.ByteOrder.Regular)[1];
                this.parameters[i++] = this.LimitMin;
                this.parameters[i++] = this.LimitMax;
                this.parameters[i++] = this.ConvertMin;
                this.parameters[i++] = this.ConvertMax;
                this.parameters[i++] = TypeConvert.UInt16To2ByteArray(this.ObjNrSwitch,WelraTia.Ett.Common.ByteOrder.Regular)[0];
                this.parameters[i++] = TypeConvert.UInt16To2ByteArray(this.ObjNrSwitch,WelraTia.Ett.Common.ByteOrder.Regular)[1];
                this.parameters[i++] = TypeConvert.UInt16To2ByteArray(this.ObjNrValue,WelraTia.Ett.Common.ByteOrder.Regular)[0];
                this.parameters[i++] = TypeConvert.UInt16To2ByteArray(this.ObjNrValue,WelraTia.Ett.Common.ByteOrder.Regular)[1];
                this.parameters[i++] = this.DimUp;
                this.parameters[i++] = this.DimDown;

                // The starting-behaviour flags are ORed into byte 0, the high byte of the channel
                // number, after it is written.
                if (this.StartingBehaveSwitch)
                {
                    // Example: channel 0x0005 with this flag gives bytes 40 05.
                    this.parameters[0] = (byte)(this.parameters[0] | 0x40); // 64 (2^6)
                }

                // With both flags set, byte 0 gains 0x50. While ChannelNumber keeps its default
                // 0xFFFF, byte 0 is already 0xFF and neither flag changes it.
                if (this.StartingBehaveValue)
                {
                    this.parameters[0] = (byte)(this.parameters[0] | 0x10); // 16 (2^4)
                }

                return this.parameters;
            }

            private set
            {
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// A fresh record reads as twelve 0xFF bytes. The flags default to false, and ORing into
        /// 0xFF would change nothing anyway.
        /// </summary>
        public EDmxChannelParameter()
        {
            this.ChannelNumber = MAX_WORD;
            this.ConvertMax = MAX_BYTE;
            this.ConvertMin = MAX_BYTE;
            this.DimDown = MAX_BYTE;
            this.DimUp = MAX_BYTE;
            this.LimitMax = MAX_BYTE;
            this.LimitMin = MAX_BYTE;
            this.ObjNrSwitch = MAX_WORD;
            this.ObjNrValue = MAX_WORD;
        }

        #endregion
    }
}
