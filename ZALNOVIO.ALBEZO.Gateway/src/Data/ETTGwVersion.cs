/*
 * Packs a version into 16 bits, with the major number in the high byte and the minor number in the
 * low byte.
 */
namespace ZALNOVIO.ALBEZO.Gateway.Data
    {
    public class ETTGwVersion
        {
        private int m_Version;
        public int Value
            {
            get { return m_Version; }
            set { m_Version = value & 0xFFFF; }
            }
        public int Major
            {
            get { return (m_Version >> 8) & 0xFF; }
            }
        public int Minor
            {
            get { return m_Version & 0xFF; }
            }
        public override string ToString()
            {
            return string.Format("{0}.{1:00}", Major, Minor);
            }
        //------------------
        public ETTGwVersion(int _Major, int _Minor)
            {
            // Major 1 and minor 5 give 0x0105, which ToString shows as "1.05". Parts above 255 are
            // masked to 8 bits.
            m_Version = ((_Major & 0xFF) << 8) + (_Minor & 0xFF);
            }
        //------------------
        public ETTGwVersion(int _Version)
            {
            // The value is stored as given, without the 16-bit mask the Value setter applies.
            // Major and Minor still read only bits 0 to 15.
            m_Version = _Version;
            }
        //------------------
        public ETTGwVersion()
            : this(0)
            {}
        }
    }
