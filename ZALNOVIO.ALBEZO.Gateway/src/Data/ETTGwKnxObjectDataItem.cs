/*
 * Pairs a KNX object number with a value. Any argument left out defaults to 0, and neither int is
 * range-checked here.
 */
namespace ZALNOVIO.ALBEZO.Gateway.Data
    {
    /***************************************/
    public class ETTGwKnxObjectDataItem
        {
        //------------------
        public int ObjectNr { get; set; }
        public int Value { get; set; }
        //-----------
        public ETTGwKnxObjectDataItem(int _ObjectNr, int _Value)
            {
            ObjectNr = _ObjectNr;
            Value = _Value;
            }
        //-----------
        public ETTGwKnxObjectDataItem(int _ObjectNr)
            : this(_ObjectNr, 0)
            { }
        //-----------
        public ETTGwKnxObjectDataItem()
            : this(0, 0)
            { }
        public override string ToString()
            {
            // For object 7 with value 1, the text ends in "(7)=1".
            return string.Format("KNX-Objekt({0})={1}", ObjectNr, Value);
            }
        }
    }
