using System;
using System.Runtime.Serialization;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using WelraTia.Ett.Data.Knx;

namespace WelraTia.Ett.Data.General
{
    //******************************************************************************************************
    //
    //******************************************************************************************************
    [Serializable()]
    public class EMailData 
    {
        public EMailSettings[] EMailSettingArray { get; set; }
        public EMailSlaveParams[] EMailSlaveParamsArray { get; set; }
        public EMailMasterEvents[] EMailMasterEventsArray { get; set; }

        /// <summary>
        /// The default constructor does not set these three single settings. They stay null until
        /// assigned or read back, so callers must check them before use.
        /// </summary>
        public EMailSettings BusVoltageLossEvent { get; set; }
        public EMailSettings RestartEvent { get; set; }
        public EMailSettings ComunicationFailureEvent { get; set; }

        public EMailData()
        {
            // The sizes 3, 4 and 5 must match the loop bounds below. A larger bound throws
            // IndexOutOfRangeException, and a smaller one leaves the trailing entries null.
            EMailSettingArray = new EMailSettings[3];
            EMailSlaveParamsArray = new EMailSlaveParams[4];
            EMailMasterEventsArray = new EMailMasterEvents[5];

            // Each slot gets its own EMailSettings instance, so changing one entry never affects
            // another.
            for (int i = 0; i < 3; i++)
            {
                EMailSettingArray[i] = new EMailSettings();
            }

            for (int i = 0; i < 5; i++)
            {
                EMailMasterEventsArray[i] = new EMailMasterEvents();
            }

            for (int i = 0; i < 4; i++)
            {
                EMailSlaveParamsArray[i] = new EMailSlaveParams();
            }
        }


        //--------------------------------------------------------------------------------------------------
        //durch implementierung von ISerializable wird diese Funktion für jede Klasse vom Typ IObjectContainer
        //benötigt.
        public EMailData(SerializationInfo info, StreamingContext ctxt)
        {
            //Get the values from info and assign them to the appropriate properties

            EMailSettingArray = (EMailSettings[])info.GetValue("EMailSettingArray", typeof(EMailSettings[]));
            EMailSlaveParamsArray = (EMailSlaveParams[])info.GetValue("EMailSlaveParamsArray", typeof(EMailSlaveParams[]));
            EMailMasterEventsArray = (EMailMasterEvents[])info.GetValue("EMailMasterEventsArray", typeof(EMailMasterEvents[]));

            // A null written for any of the three single events comes back as null here.
            BusVoltageLossEvent = (EMailSettings)info.GetValue("BusVoltageLossEvent", typeof(EMailSettings));
            RestartEvent = (EMailSettings)info.GetValue("RestartEvent", typeof(EMailSettings));
            ComunicationFailureEvent = (EMailSettings)info.GetValue("ComunicationFailureEvent", typeof(EMailSettings));
        }

        //--------------------------------------------------------------------------------------------------
        //Eine erneute Klassendeclaration mit ISerializable ist notwendig, diese Funktion wird von vom Formatter bereit gestellt und
        //muss überschrieben werden.

        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            //You can use any custom name for your name-value pair. But make sure you
            // read the values with the same name. For ex:- If you write EmpID as "EmployeeID" then you must read the
            // the value with "EmployeeID"
            info.AddValue("EMailSettingArray", EMailSettingArray);
            info.AddValue("EMailSlaveParamsArray", EMailSlaveParamsArray);
            info.AddValue("EMailMasterEventsArray", EMailMasterEventsArray);

            info.AddValue("BusVoltageLossEvent", BusVoltageLossEvent);
            info.AddValue("RestartEvent", RestartEvent);
            info.AddValue("ComunicationFailureEvent", ComunicationFailureEvent);
        }
    }

    //******************************************************************************************************
    //
    //******************************************************************************************************
    [Serializable()]
    public class EMailMasterEvents
    {
        public BoolElement Operation { get; set; }
        public KnxAddressData Address { get; set; }
        public int Value { get; set; }
        public EMailSettings Mail { get; set; }

        public EMailMasterEvents()
        {
            Address = new KnxAddressData();
            // A fresh event has no null members: Address and Mail are new objects, with Operation
            // EqualsTo and Value 0.
            Operation = BoolElement.EqualsTo;
            Value = 0;
            Mail = new EMailSettings();

        }

        //--------------------------------------------------------------------------------------------------
        //durch implementierung von ISerializable wird diese Funktion für jede Klasse vom Typ IObjectContainer
        //benötigt.
        public EMailMasterEvents(SerializationInfo info, StreamingContext ctxt)
        {
            //Get the values from info and assign them to the appropriate properties

            Operation = (BoolElement)info.GetValue("Operation", typeof(BoolElement));
            // The keys "address" and "value" are lower case while the property names are not. They
            // must stay exactly as written in GetObjectData, because GetValue looks values up by
            // name and throws SerializationException when a name is missing.
            Address = (KnxAddressData)info.GetValue("address", typeof(KnxAddressData));
            Value = (int)info.GetValue("value", typeof(int));
            Mail = (EMailSettings)info.GetValue("Mail", typeof(EMailSettings));
        }

        //--------------------------------------------------------------------------------------------------
        //Eine erneute Klassendeclaration mit ISerializable ist notwendig, diese Funktion wird von vom Formatter bereit gestellt und
        //muss überschrieben werden.

        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            //You can use any custom name for your name-value pair. But make sure you
            // read the values with the same name. For ex:- If you write EmpID as "EmployeeID" then you must read the
            // the value with "EmployeeID"
            info.AddValue("Operation", Operation);
            // These keys pair with the reads in the SerializationInfo constructor above. Renaming
            // a key on only one side breaks reading of values written by the other.
            info.AddValue("address", Address);
            info.AddValue("value", Value);
            info.AddValue("Mail", Mail);
        }
    }

    //******************************************************************************************************
    //
    //******************************************************************************************************
    public class EMailMasterParams 
    {
        public EMailSettings[] EMailSettingArray { get; set; }

        public EMailMasterParams()
        {
            // Unlike EMailData, the three slots here stay null until assigned or read back, so
            // each entry must be checked before use.
            EMailSettingArray = new EMailSettings[3];
        }

        //--------------------------------------------------------------------------------------------------
        //durch implementierung von ISerializable wird diese Funktion für jede Klasse vom Typ IObjectContainer
        //benötigt.
        public EMailMasterParams(SerializationInfo info, StreamingContext ctxt)
        {
           // Only the array is restored, and its entries are whatever was stored, null included.
           EMailSettingArray = (EMailSettings[])info.GetValue("EMailSettingArray",typeof(EMailSettings[]));
         }

        //--------------------------------------------------------------------------------------------------
        //Eine erneute Klassendeclaration mit ISerializable ist notwendig, diese Funktion wird von vom Formatter bereit gestellt und
        //muss überschrieben werden.

        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            //You can use any custom name for your name-value pair. But make sure you
            // read the values with the same name. For ex:- If you write EmpID as "EmployeeID" then you must read the
            // the value with "EmployeeID"
            info.AddValue("EMailSettingArray", EMailSettingArray);
        }
        
    }

    //******************************************************************************************************
    //
    //******************************************************************************************************
    [Serializable()]
    public class EMailSettings 
    {
        public int Port { get; set; }
        public int MinDelay { get; set; }
        public string Host { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public string Sender { get; set; }
        public string Receiver { get; set; }
        public string Subject { get; set; }

        public EMailSettings()
        {
            // Port 25 is the standard SMTP port. The strings start empty rather than null, so only
            // a value read back from SerializationInfo can leave them null.
            Port = 25;
            MinDelay = 300;
            Host = String.Empty;
            User = String.Empty;
            Password = String.Empty;
            Sender = String.Empty;
            Receiver = String.Empty;
            Subject = String.Empty;
        }

        //--------------------------------------------------------------------------------------------------
        //durch implementierung von ISerializable wird diese Funktion für jede Klasse vom Typ IObjectContainer
        //benötigt.
        public EMailSettings(SerializationInfo info, StreamingContext ctxt)
        {
        
            // Values are found by name, so the read order need not follow the write order. Having
            // MinDelay before Port in both places is not required.
            MinDelay = (int)info.GetValue("MinDelay", typeof(int));
            Port = (int)info.GetValue("Port", typeof(int));
            Host = (string)info.GetValue("Host", typeof(string));
            User = (string)info.GetValue("User", typeof(string));
            Password = (string)info.GetValue("Password", typeof(string));
            Sender = (string)info.GetValue("Sender", typeof(string));
            Receiver = (string)info.GetValue("Receiver", typeof(string));
            Subject = (string)info.GetValue("Subject", typeof(string));
        }
        //--------------------------------------------------------------------------------------------------
        //Eine erneute Klassendeclaration mit ISerializable ist notwendig, diese Funktion wird von vom Formatter bereit gestellt und
        //muss überschrieben werden.

        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            //You can use any custom name for your name-value pair. But make sure you
            // read the values with the same name. For ex:- If you write EmpID as "EmployeeID" then you must read the
            // the value with "EmployeeID"
            info.AddValue("MinDelay", MinDelay);
            // Each key here must match the name read in the SerializationInfo constructor. Adding
            // a property means adding it on both sides, or older data without that key fails to
            // read.
            info.AddValue("Port", Port);
            info.AddValue("Host", Host);
            info.AddValue("User", User);
            info.AddValue("Password", Password);
            info.AddValue("Sender", Sender);
            info.AddValue("Receiver", Receiver);
            info.AddValue("Subject", Subject);
        }


    }

    //******************************************************************************************************
    //
    //******************************************************************************************************
    [Serializable()]
    public class EMailSlaveParams 
    {
        public EMailSettings SwitchOn { get; set; }
        public EMailSettings SwitchOff { get; set; }

        /// <summary>
        /// SwitchOn and SwitchOff are left null, so the four EMailSlaveParams built by EMailData's
        /// constructor carry no settings until assigned.
        /// </summary>
        public EMailSlaveParams()
        {
        }

        //--------------------------------------------------------------------------------------------------
        //durch implementierung von ISerializable wird diese Funktion für jede Klasse vom Typ IObjectContainer
        //benötigt.
        public EMailSlaveParams(SerializationInfo info, StreamingContext ctxt)
        {
           
            SwitchOn = (EMailSettings)info.GetValue("SwitchOn", typeof(EMailSettings));
            SwitchOff = (EMailSettings)info.GetValue("SwitchOff", typeof(EMailSettings));
        }
        //--------------------------------------------------------------------------------------------------
        //Eine erneute Klassendeclaration mit ISerializable ist notwendig, diese Funktion wird von vom Formatter bereit gestellt und
        //muss überschrieben werden.

        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            //You can use any custom name for your name-value pair. But make sure you
            // read the values with the same name. For ex:- If you write EmpID as "EmployeeID" then you must read the
            // the value with "EmployeeID"
            info.AddValue("SwitchOn", SwitchOn);
            info.AddValue("SwitchOff", SwitchOff);
        }

    }

   }
