/*
 * Holds one node of a serializable KNX tree. Each node carries an address and an optional full
 * address, a data type, a size, links to its parent and children, and an untyped DataObject
 * payload. The constructors chain, so every overload starts with an empty child list and
 * Guid.Empty as the identifier, then sets only the values it is given.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Knx;

namespace WelraTia.Ett.Logic
{
    [Serializable]
    public class NodePropertyKnx : NodeProperty
    {
        private SimpleDpt m_Dpt;
        

        public RangeTyp Typ { get; set; }

        public SimpleDpt Dpt
        {
            get { return m_Dpt; }
            // Setting Dpt also stores its text form in DptAsString. The value must therefore be
            // non-null, because ToString is called on it. DptAsString can still be set on its own
            // afterwards.
            set { 
                m_Dpt = value;
                DptAsString = value.ToString();
            }
        }

        public string DptAsString { get; set; }

        public ushort Address { get; set; }

        public bool IsExpanded { get; set; }

        public ushort FullAddress { get; set; }

        public string Name { get; set; }

        public string FullPath { get; set; }

        public List<NodePropertyKnx> ChildNodes { get; set; }

        public NodePropertyKnx ParentNode { get; set; }

        public System.Guid Identifier { get; set; }

        /// <summary>
        /// This payload is untyped, so callers cast it to the type they expect.
        /// DecoupleSubGroupPresenter, for example, casts it to KnxAddressData or KnxObjectData, and
        /// throws if the node holds something else.
        /// </summary>
        public object DataObject { get; set; }

        public ushort Size { get; set; }


        public NodePropertyKnx()
        {
            ChildNodes = new List<NodePropertyKnx>();
            Identifier = Guid.Empty;
        }

        public NodePropertyKnx(ushort adress) : this()
        {
            ChildNodes = new List<NodePropertyKnx>();
            Address = adress;
            Identifier = Guid.Empty;
        }

        public NodePropertyKnx(ushort adress, RangeTyp typ) : this(adress)
        {
            Address = adress;
            Typ = typ;
            Identifier = Guid.Empty;
        }

        public NodePropertyKnx(ushort adress, RangeTyp typ, ushort fullAdress) : this(adress, typ)
        {
            FullAddress = fullAdress;
            Identifier = Guid.Empty;

        }



    }
}
