/*
 * Pairs a DMX channel number with a value. Any argument left out defaults to 0, and neither int is
 * range-checked here.
 */
namespace ZALNOVIO.ALBEZO.Gateway.Data
    {
    /***************************************/
    public class ETTGwDmxChannelDataItem
        {
        //------------------
        public int Channel { get; set; }
        public int Value { get; set; }
        //-----------
        public ETTGwDmxChannelDataItem(int _Channel, int _Value)
            {
            Channel = _Channel;
            Value = _Value;
            }
        //-----------
        public ETTGwDmxChannelDataItem(int _Channel)
            : this(_Channel, 0)
            { }
        //-----------
        public ETTGwDmxChannelDataItem()
            : this(0, 0)
            { }
        public override string ToString()
            {
            // For channel 5 with value 128, the text ends in "(5)=128".
            return string.Format("DMX-Channelt({0})={1}", Channel, Value);
            }
        }
    }
