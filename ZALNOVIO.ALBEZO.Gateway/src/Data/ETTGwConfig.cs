/*
 * Plain holder for ROM and RAM address ranges plus a checksum.
 */
namespace ZALNOVIO.ALBEZO.Gateway.Data
    {
    public class ETTGwConfig
        {
        public int RomStart { get; set; }
        public int RomEnd { get; set; }
        public int RamStart { get; set; }
        public int RamEnd { get; set; }
        public int Checksum { get; set; }
        /***************************************/
		public override string ToString()
			{ 
			// Each value prints as at least four upper-case hex digits, so a RomStart of 0x100
			// prints as 0100.
			return string.Format("ROM={0:X4}..{1:X4} RAM={2:X4}..{3:X4} CKS={4:X4}", RomStart, RomEnd, RamStart, RamEnd, Checksum);
			}
		}
    }
