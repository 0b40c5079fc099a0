/*
 * Stores a MAC address as exactly six bytes and converts between that form and text written as six
 * hex fields.
 */
using System;

namespace ZALNOVIO.ALBEZO.Net
{
    [Serializable()]
    public class ETTMAC
    {
        private byte[] m_MAC;

        /// <summary>
        /// The getter returns the internal array itself, while the setter copies a six-byte value
        /// into it, so the reference never changes.
        /// </summary>
        public byte[] Value
        {
            get => this.m_MAC;
		    set
		    {
			    if (value.Length != 6)
			    {
				    throw new Exception("MAC has wrong length");
			    }
                value.CopyTo(this.m_MAC, 0);
            }
	    }

        public static ETTMAC Default = new ETTMAC();

        /// <summary>
        /// A shorter array leaves the remaining bytes zero; a longer one makes CopyTo throw.
        /// </summary>
        public ETTMAC(byte[] _MAC)
        {
            this.m_MAC = new byte[6];
            _MAC.CopyTo(this.m_MAC, 0);
        }

        public ETTMAC()
            : this(new byte[6])
        {
        }

        public ETTMAC(string _MAC)
            : this(Parse(_MAC))
        {
        }

        public ETTMAC(byte[] _Data, int _Offset)
        {
            if (_Data.Length - _Offset < 6)
            {
                throw new Exception("there are not 6 Byte for MAC");
            }
            this.m_MAC = new byte[6];
            for (int i = 0; i < 6; i++)
            {
                this.m_MAC[i] = _Data[_Offset + i];
            }
        }

        /// <summary>
        /// Accepts colons, dashes or a mix of both as separators; each field is read as base 16, so
        /// "1a" gives 26, and a field above ff overflows.
        /// </summary>
        public static byte[] Parse(string _MAC)
        {
            byte[] mResult = new byte[6];
            string[] mParts = _MAC.Split(new Char[] { ':', '-' });
            if (mParts.Length != 6)
            {
                throw new Exception("MAC has wrong length");
            }
            for (int i = 0; i < mResult.Length; i++)
            {
                mResult[i] = Convert.ToByte(mParts[i], 16);
            }
            return mResult;
        }

        public override string ToString()
        {
            return this.ToString(':');
        }

        /// <summary>
        /// Each byte is printed as two uppercase hex digits.
        /// </summary>
        public string ToString(char _Seperator)
        {
            if (_Seperator != ':' && _Seperator != '-')
            {
                throw new Exception("wrong sepeator, allowed ':' or '-'");
            }
            return $"{this.m_MAC[0]:X2}{_Seperator}{this.m_MAC[1]:X2}{_Seperator}{this.m_MAC[2]:X2}{_Seperator}{this.m_MAC[3]:X2}{_Seperator}{this.m_MAC[4]:X2}{_Seperator}{this.m_MAC[5]:X2}";
        }
    }
}
