/*
 * Builds a sample project tree for testing, and saves or loads a DataRoot in binary form with
 * BinaryFormatter. The file-name overloads open a file and hand the stream to the stream
 * overloads, which close it once they succeed. Loading goes through ProjectFileBinder, so each
 * type named in the data must pass its check before an object is built. Only IOException is
 * caught, turning into false or null; other exceptions, including the binder's
 * SerializationException, reach the caller.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Data.General;
using ZALNOVIO.ALBEZO.XPort;

namespace WelraTia.Ett.Data
{
    //--------------------------------------------------------------------------------------------------
    class GeneralDataException: Exception
    {
        /// <summary>
        /// Returns the text given to the base Exception constructor.
        /// </summary>
        public string ErrorMessage
        {
            get { return Message.ToString(); }
        }

        // Exception Constructor with message string as parameter
        public GeneralDataException(string errorMessage) : base(errorMessage)
        {
        }
    }

    //--------------------------------------------------------------------------------------------------
    class MockData
    {
		/// <summary>
		/// Builds a fixed tree of KNX addresses, KNX ranges and DMX groups, keyed by address or
		/// start address, for use without a project file.
		/// </summary>
		internal static DataRoot BuildMockData()
        {
            DataRoot root = new DataRoot();

           KnxAddressData knxAddress1 = new KnxAddressData() { Address = 4353, Dpt = Dpt.None, Name = "Untergruppe0" };
           KnxAddressData knxAddress2 = new KnxAddressData() { Address = 5377, Dpt = Dpt.None, Name = "Untergruppe1" };
           KnxAddressData knxAddress3 = new KnxAddressData() { Address = 5634, Dpt = Dpt.Dimmer, Name = "Untergruppe2" };
           KnxAddressData knxAddress4 = new KnxAddressData() { Address = 5635, Dpt = Dpt.Schalter, Name = "Untergruppe3" };
           // 6401 is 0x1901, one below the loop's first address 0x1902, so the two sets of keys do
           // not meet; the name repeats knxAddress2's, but names are not keys.
           KnxAddressData knxAddress5 = new KnxAddressData() { Address = 6401, Dpt = Dpt.Wert, Name = "Untergruppe1" };

           root.KnxDataRoot.KnxAdressesList.Add(knxAddress1.Address, knxAddress1);
           root.KnxDataRoot.KnxAdressesList.Add(knxAddress2.Address, knxAddress2);
           root.KnxDataRoot.KnxAdressesList.Add(knxAddress3.Address, knxAddress3);
           root.KnxDataRoot.KnxAdressesList.Add(knxAddress4.Address, knxAddress4);
           root.KnxDataRoot.KnxAdressesList.Add(knxAddress5.Address, knxAddress5);

           // The second range starts at 0x1801, which is 0x1 plus 0x1800, so the two free ranges
           // sit end to end.
           KnxRangeData KnxRange1 = new KnxRangeData() { StartAddress = 0x1, Size = 0x1800, Name = "MyFirstFreeRange" };
           KnxRangeData KnxRange2 = new KnxRangeData() { StartAddress = 0x1801, Size = 0x1800, Name = "MySecondFreeRange" };

           root.KnxDataRoot.KnxRangesFreeLayerList.Add(KnxRange1.StartAddress, KnxRange1);
           root.KnxDataRoot.KnxRangesFreeLayerList.Add(KnxRange2.StartAddress, KnxRange2);

           KnxObjectData knxObject1 = new KnxObjectData();
           knxObject1.AssociatedKnxAdressList.Add(knxAddress2);

           DmxGroupData dmxGroup1 = new DmxGroupData();
           dmxGroup1.Description = "meine DMX GRuppe";

           root.DmxDataRoot.DmxGroupDataList.Add(dmxGroup1);

            // Main group ranges span 0x800 addresses, so group 2 covers 0x1000 to 0x17FF and group
            // 3 starts right after, at 0x1800.
            KnxRangeData KnxRangeHauptgruppe2 = new KnxRangeData() {Name = "Hauptgruppe 2", StartAddress = 0x1000, Size = (0x0800)};
            KnxRangeData KnxRangeHauptgruppe3 = new KnxRangeData() { Name = "Hauptgruppe 3", StartAddress = 0x1800, Size = (0x0800) };

            // Middle group ranges span 0x100; each lies inside its main range at an offset that
            // matches its name, e.g. 0x1500 is 0x1000 plus 5 × 0x100 for "hg 2 mg 5".
            KnxRangeData KnxRangeMittelgruppe1 = new KnxRangeData() { Name = "hg 2 mg 1", StartAddress = 0x1100, Size = 0x100 };
            KnxRangeData KnxRangeMittelgruppe2 = new KnxRangeData() { Name = "hg 2 mg 5", StartAddress = 0x1500, Size = 0x100 };
            KnxRangeData KnxRangeMittelgruppe3 = new KnxRangeData() { Name = "hg 2 mg 6", StartAddress = 0x1600, Size = 0x100 };
            KnxRangeData KnxRangeMittelgruppe4 = new KnxRangeData() { Name = "hg 3 mg 1", StartAddress = 0x1900, Size = 0x100 };

            // Adds 100 addresses from 0x1902 (i = 0) to 0x1965 (i = 99), all inside the middle
            // range starting at 0x1900, which reaches 0x19FF.
            for (int i=0;i<100;i++)
            {
                 KnxAddressData knxAddress = new KnxAddressData() { Address = (ushort)(0x1902 + i), Dpt = Dpt.None, Name = "Untergruppe" + i };           
                 root.KnxDataRoot.KnxAdressesList.Add(knxAddress.Address, knxAddress);
            }

            // Middle ranges are nested in their main range by start address; only the main ranges
            // go into the top-level three-layer list.
            KnxRangeHauptgruppe2.Childelements.Add(KnxRangeMittelgruppe1.StartAddress,KnxRangeMittelgruppe1);
            KnxRangeHauptgruppe2.Childelements.Add(KnxRangeMittelgruppe2.StartAddress, KnxRangeMittelgruppe2);
            KnxRangeHauptgruppe2.Childelements.Add(KnxRangeMittelgruppe3.StartAddress, KnxRangeMittelgruppe3);
            KnxRangeHauptgruppe3.Childelements.Add(KnxRangeMittelgruppe4.StartAddress, KnxRangeMittelgruppe4);
            root.KnxDataRoot.KnxRanges3LayerList.Add(KnxRangeHauptgruppe2.StartAddress, KnxRangeHauptgruppe2);
            root.KnxDataRoot.KnxRanges3LayerList.Add(KnxRangeHauptgruppe3.StartAddress, KnxRangeHauptgruppe3);


            //**********************
            //bis hier 3 Schichtig
            //**********************
           
            KnxObjectData knxObjectDimmer = new KnxObjectData() { Dpt = Dpt.Dimmer };
            // Only the dimmer object is linked to an address, knxAddress3, whose Dpt is also
            // Dimmer; the other objects have no address.
            knxObjectDimmer.AssociatedKnxAdressList.Add(knxAddress3);
            KnxObjectData knxObjectSchalter = new KnxObjectData() { Dpt = Dpt.Schalter };
            KnxObjectData knxObjectRed = new KnxObjectData() { Dpt = Dpt.None };
            KnxObjectData knxObjectGreen = new KnxObjectData() { Dpt = Dpt.None };
            KnxObjectData knxObjectBlue = new KnxObjectData() { Dpt = Dpt.None };

            // Each channel holds exactly one KNX object; the channel numbers 1, 12, 3, 4, 5 are
            // not contiguous.
            DmxChannelData channel1 = new DmxChannelData() { Description = "meinDimmerCh", ChannelNumber = 1 };
            channel1.KnxObjectDataList.Add(knxObjectDimmer);
            DmxChannelData channel2 = new DmxChannelData() { Description = "meinSchalterCh", ChannelNumber = 12 };
            channel2.KnxObjectDataList.Add(knxObjectSchalter);
            DmxChannelData channel3 = new DmxChannelData() { Description = "meinRotCh", ChannelNumber = 3 };
            channel3.KnxObjectDataList.Add(knxObjectRed);
            DmxChannelData channel4 = new DmxChannelData() { Description = "meinGrünCh", ChannelNumber = 4 };
            channel4.KnxObjectDataList.Add(knxObjectGreen);
            DmxChannelData channel5 = new DmxChannelData() { Description = "meinBlauCh", ChannelNumber = 5 };
            channel5.KnxObjectDataList.Add(knxObjectBlue);
            
            DmxGroupData dmxGroup2 = new DmxGroupData() { Description = "Erste Gruppe" };
            dmxGroup2.DmxChannelList.Add(channel1);

            DmxGroupData dmxGroup3 = new DmxGroupData() { Description = "Zweite Gruppe" };
            dmxGroup3.DmxChannelList.Add(channel2);

            DmxGroupData dmxGroup4 = new DmxGroupData() { Description = "Dritte Gruppe" };
            dmxGroup4.DmxChannelList.Add(channel3);
            dmxGroup4.DmxChannelList.Add(channel4);
            dmxGroup4.DmxChannelList.Add(channel5);

            
            // With dmxGroup1 added earlier, the root ends with four DMX groups.
            root.DmxDataRoot.DmxGroupDataList.Add(dmxGroup2);
            root.DmxDataRoot.DmxGroupDataList.Add(dmxGroup3);
            root.DmxDataRoot.DmxGroupDataList.Add(dmxGroup4);
            return root;
        }
    }

    //--------------------------------------------------------------------------------------------------
    /// <summary>
    /// Lets the formatter build only the types a project file holds: the data classes of this
    /// assembly and of the XPort assembly, and the framework's lists of them. A file naming any
    /// other type fails to load.
    /// </summary>
    sealed class ProjectFileBinder : SerializationBinder
    {
        /// <summary>
        /// Matched against the FullName of a generic type's definition, so "List`1" stands for
        /// List&lt;T&gt; with any allowed T, and nested names use "+".
        /// </summary>
        static readonly string[] FrameworkTypes = {
            "System.Collections.Generic.List`1", "System.Collections.Generic.SortedList`2",
            "System.Collections.Generic.SortedList`2+KeyList", "System.Collections.Generic.SortedList`2+ValueList",
            "System.Collections.Generic.GenericComparer`1" };

        /// <summary>
        /// Resolves the name from the data against the loaded assemblies; an unresolvable name and
        /// a type outside the allowed set both stop the load with the same exception.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsProjectType(type))
                throw new SerializationException("Not a type of a project file: " + typeName);
            return type;
        }

        /// <summary>
        /// Decides recursively: an array by its element type, a generic type by its listed
        /// definition and every type argument. For example List&lt;string&gt; passes, while
        /// Dictionary&lt;string,string&gt; fails because Dictionary`2 is not listed, and DateTime
        /// fails since it is neither primitive, string nor from the two data assemblies.
        /// </summary>
        static bool IsProjectType(Type type)
        {
            if (type.IsArray)
                return IsProjectType(type.GetElementType());
            if (type.IsPrimitive || type == typeof(string)
                || type.Assembly == typeof(DataRoot).Assembly || type.Assembly == typeof(XPortData).Assembly)
                return true;
            return type.IsGenericType && Array.IndexOf(FrameworkTypes, type.GetGenericTypeDefinition().FullName) >= 0
                && Array.TrueForAll(type.GetGenericArguments(), IsProjectType);
        }
    }

    //--------------------------------------------------------------------------------------------------
     public class Serializer : ISerializer
    {
        /// <summary>
        /// Closes the stream after writing, so a caller cannot keep using it; an IOException
        /// returns false.
        /// </summary>
        public bool Serialize(DataRoot _dataObject, System.IO.Stream _Stream)
        {
           
            try
            {
                BinaryFormatter formatter = new BinaryFormatter();
                
                formatter.Serialize(_Stream, _dataObject);
                _Stream.Close();
                return true;
            }
            catch (System.IO.IOException ex)
            {
                return false; 
            }

        }
        /// <summary>
        /// The stream is created before the try so the out value is set even on failure. It stays
        /// open with its position at the end of the data, so a reader must set Position to 0 first.
        /// </summary>
        public bool Serialize(DataRoot _dataObject, out System.IO.MemoryStream _Stream)
        {
            _Stream = new System.IO.MemoryStream();
            try
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(_Stream, _dataObject);
                return true;
            }
            catch (System.IO.IOException ex)
            {
                return false;
            }
        }
        /// <summary>
        /// FileMode.Create truncates an existing file; writing and closing are left to the stream
        /// overload.
        /// </summary>
        public bool Serialize(DataRoot _dataObject, string _FileName)
        {
             try
             {
                System.IO.Stream stream = System.IO.File.Open( _FileName,System.IO.FileMode.Create);
                return Serialize(_dataObject, stream);
            }
            catch (System.IO.IOException ex)
             {
                return false; 
             }
        }

        /// <summary>
        /// Only this path sets the binder; a rejected type throws SerializationException, which is
        /// not caught here, and data whose root is not a DataRoot fails at the cast.
        /// </summary>
        public DataRoot Deserialize(System.IO.Stream _Stream)
        {
            

            try
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Binder = new ProjectFileBinder();

                DataRoot datarootObject =  (DataRoot)formatter.Deserialize(_Stream);
                _Stream.Close();
                return datarootObject;
            }
            catch (System.IO.IOException ex)
            {
                return null; 
            }
            
        }
        /// <summary>
        /// A missing file raises FileNotFoundException, an IOException, so it returns null instead
        /// of throwing.
        /// </summary>
        public DataRoot Deserialize(string _FilaName)
        {
            
            try
            {
                 System.IO.Stream stream = System.IO.File.Open( _FilaName,System.IO.FileMode.Open);
                 return Deserialize(stream);
            }
            catch (System.IO.IOException ex)
            {
                return null; 
            }
        }
    }



}
