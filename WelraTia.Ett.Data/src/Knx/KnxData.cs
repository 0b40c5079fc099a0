using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.Linq;

using WelraTia.Ett.Common;

namespace WelraTia.Ett.Data.Knx
{
    //--------------------------------------------------------------------------------------------------
    [Serializable()]
    public class KnxAddressData : ISerializable
    {
        public ushort m_Adress;
        public string m_Name;
        public Dpt m_Dpt;
        
        //--------------------------------------------------------------------------------------------------
        public ushort Address
        {
            get { return m_Adress; }
            set { m_Adress = value; }
        }
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        public Dpt Dpt
        {
            get { return m_Dpt; }
            set { m_Dpt = value; }
        }
        public UInt16 MainGroup
        {
            get { return AddressCalc.MainPartFromFullAdr(m_Adress); }
        }
        public UInt16 MidGroup
        {
            get { return AddressCalc.MidPartFromFullAdr(m_Adress); }
        }
        public UInt16 SubGroup3Layer
        {
            get { return (ushort)(m_Adress & Constants.Default.USHORT_255); }
        }
        public UInt16 SubGroup2Layer
        {
            get { return (ushort)(m_Adress & Constants.Default.USHORT_2047); }
        }
        //--------------------------------------------------------------------------------------------------
        public KnxAddressData()
        {
        }
        public KnxAddressData(ushort adress, string name)
        {
            m_Adress = adress;
            m_Name = name;
        }
        public KnxAddressData(ushort adress, Dpt dpt, string name)
            : this(adress, name)
        {
            m_Dpt = dpt;
        }
        public KnxAddressData(ushort main, ushort mid, ushort sub, string name)
            : this((UInt16)((main << Constants.Default.USHORT_11) + (mid << Constants.Default.USHORT_8) + sub), name)
        {
        }
        //3 schicht adress
        public KnxAddressData(ushort main, ushort sub, string name)
            : this((UInt16)((main << Constants.Default.USHORT_11) + sub), name)
        {
        }
        //--------------------------------------------------------------------------------------------------
        //durch implementierung von ISerializable wird diese Funktion für jede Klasse vom Typ IObjectContainer
        //benötigt.
        public KnxAddressData(SerializationInfo info, StreamingContext ctxt)
        {
            //Get the values from info and assign them to the appropriate properties

            m_Adress = (UInt16)info.GetValue("Adress", typeof(ushort));
            m_Dpt = (Dpt)info.GetValue("Dpt", typeof(Dpt));
            m_Name = (String)info.GetValue("EmployeeName", typeof(String));
        }

        //--------------------------------------------------------------------------------------------------
        //Eine erneute Klassendeclaration mit ISerializable ist notwendig, diese Funktion wird von vom Formatter bereit gestellt und
        //muss überschrieben werden.

        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            //You can use any custom name for your name-value pair. But make sure you
            // read the values with the same name. For ex:- If you write EmpID as "EmployeeID" then you must read the
            // the value with "EmployeeID"
            info.AddValue("Adress", m_Adress);
            info.AddValue("Dpt", m_Dpt);
            info.AddValue("EmployeeName", m_Name);
        }



    }
     
    //******************************************************************************************************
    //
    //******************************************************************************************************
    [Serializable()]
    public class KnxData : ISerializable
    {
        public SortedList<UInt16,KnxAddressData> m_KnxAdressesList;
        public SortedList<UInt16,KnxRangeData> m_KnxRanges3LayerList;
        public SortedList<UInt16,KnxRangeData> m_KnxRanges2LayerList;
        public SortedList<UInt16,KnxRangeData> m_KnxRangesFreeLayerList;
        public SortedList<UInt16, KnxAddressData> KnxAdressesList
        {
            get { return m_KnxAdressesList; }
            set { m_KnxAdressesList = value; }
        }
        public SortedList<UInt16, KnxRangeData> KnxRanges3LayerList
        {
            get { return m_KnxRanges3LayerList; }
            set { m_KnxRanges3LayerList = value; }
        }
        public SortedList<UInt16, KnxRangeData> KnxRanges2LayerList
        {
            get { return m_KnxRanges2LayerList; }
            set { m_KnxRanges2LayerList = value; }
        }
        public SortedList<UInt16, KnxRangeData> KnxRangesFreeLayerList
        {
            get { return m_KnxRangesFreeLayerList; }
            set { m_KnxRangesFreeLayerList = value; }
        }
        public KnxData()
        {
           m_KnxAdressesList = new SortedList<ushort,KnxAddressData>();
           m_KnxRanges3LayerList = new SortedList<ushort,KnxRangeData>();
           m_KnxRanges2LayerList = new SortedList<ushort,KnxRangeData>();
           m_KnxRangesFreeLayerList = new SortedList<ushort,KnxRangeData>();
        }
        //--------------------------------------------------------------------------------------------------
        public KnxData(SerializationInfo info, StreamingContext ctxt)
        {
            //Get the values from info and assign them to the appropriate properties
            m_KnxAdressesList = (SortedList<ushort,KnxAddressData>)info.GetValue("KnxAdressesList", typeof(SortedList<ushort,KnxAddressData>));
            m_KnxRanges3LayerList = (SortedList<ushort,KnxRangeData>)info.GetValue("KnxRanges3LayerList", typeof(SortedList<ushort,KnxRangeData>));
            m_KnxRanges2LayerList = (SortedList<ushort,KnxRangeData>)info.GetValue("KnxRanges2LayerList", typeof(SortedList<ushort,KnxRangeData>));
            m_KnxRangesFreeLayerList = (SortedList<ushort,KnxRangeData>)info.GetValue("KnxRangesFreeLayerList", typeof(SortedList<ushort,KnxRangeData>));
        }

        //--------------------------------------------------------------------------------------------------
        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            //You can use any custom name for your name-value pair. But make sure you
            // read the values with the same name. For ex:- If you write EmpID as "EmployeeID" then you must read the
            // the value with "EmployeeID"
            info.AddValue("KnxAdressesList", m_KnxAdressesList);
            info.AddValue("KnxRanges3LayerList", m_KnxRanges3LayerList);
            info.AddValue("KnxRanges2LayerList", m_KnxRanges2LayerList);
            info.AddValue("KnxRangesFreeLayerList", m_KnxRangesFreeLayerList);
        }



    }

    //******************************************************************************************************
    //
    //******************************************************************************************************
    [Serializable()]
    public class KnxObjectData : ISerializable
    {
        public UInt16 m_ObjectNumber;
        public UInt16 m_Length;
        public Dpt m_Dpt;
        public KnxAddressData m_TransmittingKnxAdress;
        public List<KnxAddressData> m_AssociatedKnxAdressList;
        

        public bool FlagCommunication
        {
            get;
            set;
        }
        public bool FlagRead
        {
            get;
            set;
        }
        public bool FlagWrite
        {
            get;
            set;
        }
        public bool FlagTransmit
        {
            get;
            set;
        }
        public bool FlagUpdate
        {
            get;
            set;
        }
        public bool FlagReadOnInit
        {
            get;
            set;
        }
        public string Priority
        {
            get;
            set;
        }
        public ushort ObjectNumber
        {
            get { return m_ObjectNumber;}
            set {m_ObjectNumber = value;}
        }
        public ushort Length
        {
            get { return m_Length; }
            set { m_Length = value; }
        }
        public Dpt Dpt
        {
            get { return m_Dpt; }
            set { m_Dpt = value; }
        }
        public KnxObjectType ObjectType
        {
            get;
            set;
        }
        public KnxAddressData TransmittingKnxAdress
        {
            get { return m_TransmittingKnxAdress; }
            set 
            {
                m_TransmittingKnxAdress = value;
                //Die Liste kann bei leerer sendeADresse nicht rearrangiert werden, siehe Methode
                ReorderAddressList();
            }
        }
        public List<KnxAddressData> AssociatedKnxAdressList
        {
            get { return m_AssociatedKnxAdressList; }
            set { m_AssociatedKnxAdressList = value; }
        }

        public KnxObjectData()
        {
            m_ObjectNumber = 0;
            m_Length = 0;
            m_AssociatedKnxAdressList = new List<KnxAddressData>();
        }

        //--------------------------------------------------------------------------------------------------
        //durch implementierung von ISerializable wird diese Funktion für jede Klasse vom Typ IObjectContainer
        //benötigt.
        public KnxObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            //Get the values from info and assign them to the appropriate properties

            m_ObjectNumber = (ushort)info.GetValue("ObjectNumber", typeof(ushort));
            m_Length = (ushort)info.GetValue("Length", typeof(ushort));
            m_Dpt = (Dpt)info.GetValue("Dpt", typeof(Dpt));
            FlagCommunication = (bool)info.GetValue("Communication", typeof(bool));
            FlagRead = (bool)info.GetValue("Read", typeof(bool));
            FlagWrite = (bool)info.GetValue("Write", typeof(bool));
            FlagTransmit = (bool)info.GetValue("Transmit", typeof(bool));
            FlagUpdate = (bool)info.GetValue("Update", typeof(bool));
            FlagReadOnInit = (bool)info.GetValue("ReadOnInit", typeof(bool));
            Priority = (string)info.GetValue("Priority", typeof(string));
            ObjectType = (KnxObjectType)info.GetValue("ObjectType", typeof(KnxObjectType));
            
            m_AssociatedKnxAdressList = (List<KnxAddressData>)info.GetValue("AssociatedKnxAdressList", typeof(List<KnxAddressData>));
            TransmittingKnxAdress = (KnxAddressData)info.GetValue("TransmittingKnxAdress", typeof(KnxAddressData));
        }

        //--------------------------------------------------------------------------------------------------
        //Eine erneute Klassendeclaration mit ISerializable ist notwendig, diese Funktion wird von vom Formatter bereit gestellt und
        //muss überschrieben werden.

        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            //You can use any custom name for your name-value pair. But make sure you
            // read the values with the same name. For ex:- If you write EmpID as "EmployeeID" then you must read the
            // the value with "EmployeeID"
            info.AddValue("ObjectNumber", m_ObjectNumber);
            info.AddValue("Length", m_Length);
            info.AddValue("Dpt", m_Dpt);
            info.AddValue("Communication", FlagCommunication);
            info.AddValue("Read", FlagRead);
            info.AddValue("Write", FlagWrite);
            info.AddValue("Transmit", FlagTransmit);
            info.AddValue("Update", FlagUpdate);
            info.AddValue("ReadOnInit", FlagReadOnInit);
            info.AddValue("Priority", Priority);
            info.AddValue("ObjectType", ObjectType);
            info.AddValue("AssociatedKnxAdressList", m_AssociatedKnxAdressList);
            info.AddValue("TransmittingKnxAdress", TransmittingKnxAdress);
        }

        /// <summary>
        /// Anpassung der Adressenliste, wenn die Sendeadresse von extern gesetzt wird.
        /// </summary>

        private void ReorderAddressList()
        {
            if (m_TransmittingKnxAdress != null)
            {
                KnxAddressData parsedAddress = AssociatedKnxAdressList.Find(delegate(KnxAddressData KnxAddressData)
                {
                     return KnxAddressData.Address == m_TransmittingKnxAdress.Address;
                });
                if (AssociatedKnxAdressList.Remove(parsedAddress))
                {
                    AssociatedKnxAdressList.Insert(0,parsedAddress);
                }
            }
        }

    }

}
