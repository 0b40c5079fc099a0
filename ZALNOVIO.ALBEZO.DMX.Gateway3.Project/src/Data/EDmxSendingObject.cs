/*
 * Holds one sending entry: its object type table address, channel number, object type and two
 * untyped links to source objects.
 */
namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Data
{

    /// <summary>
    /// Klasse für ein Sending-Objekt an den DMXBus
    /// </summary>
    class EDmxSendingObject
    {

        #region Properties section

        public int ObjTypeTableAddress { get; set; }


        public int ChannelNumber { get; set; }


        public EObjectType EDmxObjectTypeProp { get; set; }

        public object DmxObjectObject { get; set; }

        public object DmxChannelObject { get; set; }

        #endregion
    }
}
