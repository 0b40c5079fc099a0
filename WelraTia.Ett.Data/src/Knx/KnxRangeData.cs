/*
 * Holds a named KNX address range as a node in a tree: a start address, a size, and child ranges
 * in a SortedList keyed by UInt16, with main and middle group parts derived from the start
 * address. Serialization is written out by hand, so the deserialization constructor reads back the
 * same four keys that GetObjectData writes.
 */
namespace WelraTia.Ett.Data.Knx
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using static WelraTia.Ett.Common.Constants;
    [Serializable()]
    public class KnxRangeData : ISerializable
    {
        public UInt16 m_StartAdress;
        public UInt16 m_Size; 
        public string m_Name;
        public SortedList<UInt16, KnxRangeData> m_Childelements;
        public UInt16 StartAddress { get { return m_StartAdress; } set { m_StartAdress = value; } }
        public UInt16 Size { get { return m_Size; } set { m_Size = value; } }
        public string Name { get { return m_Name; } set { m_Name = value; } }
        public SortedList<UInt16, KnxRangeData> Childelements { get { return m_Childelements; } set { m_Childelements = value; } }
        public UInt16 MainGroup { get { return Common.AddressCalc.MainPartFromFullAdr(m_StartAdress); } }
        public UInt16 MidGroup { get { return Common.AddressCalc.MidPartFromFullAdr(m_StartAdress); } }

        public KnxRangeData()
        {
            Clear();
        }

        /// <summary>
        /// Stores the caller's list itself rather than a copy, so later changes made through either
        /// reference are seen by both.
        /// </summary>
        public KnxRangeData(SortedList<UInt16, KnxRangeData> list)
        {
            m_StartAdress = m_Size = Default.USHORT_0;
            m_Name = string.Empty;
            m_Childelements = list;
        }

        /// <summary>
        /// Size is not assigned here, so it keeps its field default of 0.
        /// </summary>
        public KnxRangeData(UInt16 adr)
        {
            m_StartAdress = adr;
            m_Name = string.Empty;
            m_Childelements = new SortedList<UInt16, KnxRangeData>();
        }

        /// <summary>
        /// The key strings, including the "StartAdress" spelling, must match GetObjectData exactly,
        /// or data written earlier will not load.
        /// </summary>
        public KnxRangeData(SerializationInfo info, StreamingContext ctxt)
        {
            m_StartAdress = (UInt16)info.GetValue("StartAdress", typeof(UInt16));
            m_Size = (UInt16)info.GetValue("Size", typeof(UInt16));
            m_Name = (string)info.GetValue("Name", typeof(string));
            m_Childelements = (SortedList<UInt16, KnxRangeData>)info.GetValue("Childelements", typeof(SortedList<UInt16, KnxRangeData>));
        }	

        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("StartAdress", (UInt16)this.m_StartAdress);
            info.AddValue("Size", this.m_Size);
            info.AddValue("Name", this.m_Name);
            info.AddValue("Childelements", this.m_Childelements);
        }

        /// <summary>
        /// Replaces the child list with a new one instead of emptying it, so a list handed to the
        /// list constructor is left untouched.
        /// </summary>
        public void Clear()
        {
            m_StartAdress = m_Size = Default.USHORT_0;
            m_Name = string.Empty;
            m_Childelements = new SortedList<UInt16, KnxRangeData>();
        }
    }
}
