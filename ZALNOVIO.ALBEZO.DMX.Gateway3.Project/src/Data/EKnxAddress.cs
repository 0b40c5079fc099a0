/*
 * Pairs a 16-bit address with an untyped link to its source object.
 */
namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Data
{
    class EKnxAddress
    {
        public ushort Address { get; set; }

        public object KnxAddressDataObject { get; set; }
    }
}
