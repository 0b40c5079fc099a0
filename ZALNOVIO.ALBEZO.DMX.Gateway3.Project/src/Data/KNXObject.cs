/*
 * Plain record of an object number, a datapoint type and a tag; the parameterless constructor
 * gives number 0, an unknown type and an empty tag.
 */
using Data = ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Data;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Data
{
    public class KNXObject
    {
        public int Nummer = 0;
        public KNXDPT DPT = KNXDPT.unknown;
        public string Tag = string.Empty;

        public KNXObject()
            : this(0, KNXDPT.unknown)
        {
        }

        public KNXObject(int _Nummer, KNXDPT _DPT)
        {
            this.Nummer = _Nummer;
            this.DPT = _DPT;
            this.Tag = string.Empty;
        }
    }
}
