/*
 * Wraps a list of ETTGwKnxObjectDataItem that the constructor creates empty. Callers fill and read
 * Items, but only this class can replace the list itself.
 */
using System.Collections.Generic;

namespace ZALNOVIO.ALBEZO.Gateway.Data
    {
    /***************************************/
    /// <summary>
    /// KNX-Objekte für SetKNXValues / GetKNXValues
    /// </summary>
    public class ETTGwKnxObjectDataCollection
        {
        //------------------
        public List<ETTGwKnxObjectDataItem> Items { get; private set; }
        //-----------
        public ETTGwKnxObjectDataCollection()
            {
            Items = new List<ETTGwKnxObjectDataItem>();
            }
        }
    }
