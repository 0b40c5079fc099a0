/*
 * Wraps one integer checksum in a mutable object, so it can be handed to a method and its Data
 * read afterwards. Data defaults to zero.
 */
namespace ZALNOVIO.ALBEZO.Gateway.Data
    {
    /// <summary>
    /// Checksumme
    /// </summary>
    public class ETTGwChecksum
        {
        public int Data { get; set; }
        /****************************/
        public ETTGwChecksum(int _Data)
            {
            Data = _Data;
            }
        public ETTGwChecksum()
            : this(0)
            { }
        }
    }
