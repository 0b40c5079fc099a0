// Stand-in for the SDK of the KNX ETS host program (Knx.Ets.Sdk / Knx.Ets.Common), which no registry serves.
// It holds only the types and members that the plug-ins Zalnovio.Aldavex.DMXGate3DLPlugin0 and
// Zalnovio.Aldavex.ValbeVel call, with the behaviour their callers expect: collections hold what is added,
// Link/Unlink change the connectors, parameters keep written values.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using Knx.Ets.Common.Types.Enumerations;
using Knx.Ets.Common.Types.Exceptions;
using Knx.Ets.Common.Types.Strategies;

namespace Knx.Ets.Common.Types.Enumerations
{
    public enum GroupAddressStyle { TwoLevel, ThreeLevel, Free }
    public enum Priority { Low, High, Alarm }
    public enum ObjectSize { B1, B2, B3, B4, B5, B6, B7, B1Byte, B2Byte, B3Byte, B4Byte, B5Byte, B6Byte, B7Byte, B8Byte, B9Byte, B10Byte, B11Byte, B12Byte, B14Byte, VARDATA }
}

namespace Knx.Ets.Common.Types.Strategies
{
    public enum AddressAllocations { None, Manual, Automatic }
}

namespace Knx.Ets.Common.Types.Exceptions
{
    public class ValidationResultException : Exception
    {
        public ValidationResultException(string message) : base(message) { LocalizedMessage = message; }
        public string LocalizedMessage { get; private set; }
    }
}

namespace Knx.Ets.Sdk
{
    /// <summary>Host log: the stand-in writes to the debug output.</summary>
    public class Logger
    {
        private readonly string m_Name;
        public Logger(string name) { m_Name = name; }
        private void Write(string level, string fmt, object[] args) { System.Diagnostics.Debug.WriteLine(m_Name + " " + level + " " + string.Format(fmt, args)); }
        public void DebugFormat(string fmt, params object[] args) { Write("DEBUG", fmt, args); }
        public void InfoFormat(string fmt, params object[] args) { Write("INFO", fmt, args); }
        public void WarnFormat(string fmt, params object[] args) { Write("WARN", fmt, args); }
        public void ErrorFormat(string fmt, params object[] args) { Write("ERROR", fmt, args); }
    }

    /// <summary>Languages, namespace prefix "knx" of the product data, and the manufacturers.</summary>
    public class Root
    {
        public CultureInfo PresentationLanguage { get; set; } = CultureInfo.CurrentUICulture;
        public CultureInfo ProductLanguage { get; set; } = CultureInfo.CurrentUICulture;
        public IXmlNamespaceResolver NamespaceResolver { get; set; }
        public List<Product.Manufacturer> Manufacturers { get; } = new List<Product.Manufacturer>();
    }

    public abstract class DomObject
    {
        public Root Root { get; set; }
    }

    public abstract class ProjectRelatedObject : DomObject
    {
        public Project.Project ParentProject { get; set; }
        public Project.Installation ParentInstallation { get; set; }
    }
}

namespace Knx.Ets.Sdk.Adapter
{
    // Zalnovio.Aldavex.ValbeVel imports this namespace but uses nothing from it.
    internal static class AdapterNamespace { }
}

namespace Knx.Ets.Sdk.Network
{
    public enum DeviceAccessType { Default }
    public class ImageSegments { }
}

namespace Knx.Ets.Sdk.PlugIn
{
    public enum UiPlugInCapabilities { ShowPluginWindow }

    [AttributeUsage(AttributeTargets.Class)]
    public class UiPlugInInfoAttribute : Attribute
    {
        public UiPlugInInfoAttribute(UiPlugInCapabilities capabilities) { Capabilities = capabilities; }
        public UiPlugInCapabilities Capabilities { get; private set; }
    }

    public abstract class UiParameterPluginBase
    {
        protected UiParameterPluginBase(Project.Device device, object context) { Device = device; }
        public Project.Device Device { get; private set; }
        protected abstract System.Windows.Window CreatePluginWindow();

        /// <summary>What the host does for ShowPluginWindow: creates the window and shows it modally.</summary>
        public bool? ShowPluginWindow() { return CreatePluginWindow().ShowDialog(); }
    }

    public class LoadDeviceOptions { }

    public class DownloadProcedure
    {
        public DownloadProcedure(Project.Device device) { Device = device; }
        public Project.Device Device { get; private set; }
    }

    public abstract class SinglePassDownloadPluginBase
    {
        protected SinglePassDownloadPluginBase(Product.ApplicationProgram applicationProgram, object context) { ApplicationProgram = applicationProgram; }
        protected SinglePassDownloadPluginBase(Project.Device device, object context) { Device = device; ApplicationProgram = device.Hardware2Program.ApplicationProgram; }
        public Product.ApplicationProgram ApplicationProgram { get; private set; }
        public Project.Device Device { get; private set; }
        public virtual DownloadProcedure CreateImage(LoadDeviceOptions loadOptions, Network.DeviceAccessType deviceAccessType, Network.ImageSegments preProcedureImages) { return new DownloadProcedure(Device); }
    }
}

namespace Knx.Ets.Sdk.Product
{
    public class Manufacturer
    {
        public int KnxManufacturerId { get; set; }
        public string Name { get; set; }
    }

    public class ParameterType { public string Name { get; set; } }
    public class Parameter { public string Name { get; set; } public ParameterType ParameterType { get; set; } = new ParameterType(); }

    public class ParameterRef
    {
        public string Id { get; set; }
        public Parameter Parameter { get; set; } = new Parameter();
    }

    public class ComObjectRef
    {
        public string Id { get; set; }
        public string Text { get; set; }
        public bool ReadFlag { get; set; }
        public bool CommunicationFlag { get; set; }
        public bool TransmitFlag { get; set; }
        public bool WriteFlag { get; set; }
        public bool UpdateFlag { get; set; }
        public Priority Priority { get; set; }
    }

    public class ApplicationProgram : DomObject
    {
        /// <summary>The program's dynamic section (channels, parameter blocks, ParameterRefRef/ComObjectRefRef).</summary>
        public XmlDocument Dynamic { get; set; } = new XmlDocument();
        public List<ParameterRef> ParameterRefs { get; } = new List<ParameterRef>();
        public List<ComObjectRef> ComObjectRefs { get; } = new List<ComObjectRef>();
        public int ApplicationNumber { get; set; }
        public int ApplicationVersion { get; set; }
        public Manufacturer Manufacturer { get; set; }
        public string Name { get; set; }
    }
}

namespace Knx.Ets.Sdk.Project
{
    public class Hardware2Program { public Product.ApplicationProgram ApplicationProgram { get; set; } }
    public class DeviceProduct { public string Text { get; set; } }

    public class Device : ProjectRelatedObject
    {
        public Hardware2Program Hardware2Program { get; set; } = new Hardware2Program();
        public ushort? IndividualAddress { get; set; }
        public string IndividualAddressString { get { return IndividualAddress.HasValue ? string.Format("{0}.{1}.{2}", IndividualAddress.Value >> 12, (IndividualAddress.Value >> 8) & 0xF, IndividualAddress.Value & 0xFF) : ""; } }
        public string Name { get; set; }
        public string Description { get; set; }
        public DeviceProduct Product { get; set; } = new DeviceProduct();
        public List<ParameterInstanceRef> ParameterInstanceRefs { get; } = new List<ParameterInstanceRef>();
        public List<ComObjectInstanceRef> ComObjectInstanceRefs { get; } = new List<ComObjectInstanceRef>();
        public IEnumerable<ComObjectInstanceRef> ActiveComObjectInstanceRefs { get { return ComObjectInstanceRefs.Where(c => c.IsActive); } }
    }

    public class Project
    {
        public string Name { get; set; }
        public GroupAddressStyle GroupAddressStyle { get; set; }
    }

    public class Installation
    {
        public GroupRangeCollection GroupRanges { get; } = new GroupRangeCollection(null);
        public BuildingPartCollection Buildings { get; } = new BuildingPartCollection();
    }

    public class ParameterInstanceRef
    {
        public Product.ParameterRef ParameterRef { get; set; }
        public object Value { get; set; }
    }

    public class Connector
    {
        public Connector(GroupAddress groupAddress, ComObjectInstanceRef parent) { GroupAddress = groupAddress; Parent = parent; }
        public GroupAddress GroupAddress { get; private set; }
        public ComObjectInstanceRef Parent { get; private set; }
    }

    public class ComObjectInstanceRef
    {
        public ComObjectInstanceRef(Device parent, Product.ComObjectRef comObjectRef) { Parent = parent; ComObjectRef = comObjectRef; }
        public string Text { get; set; }
        public string Description { get; set; }
        public string FunctionText { get; set; }
        public bool ReadFlag { get; set; }
        public bool CommunicationFlag { get; set; }
        public bool TransmitFlag { get; set; }
        public bool WriteFlag { get; set; }
        public bool UpdateFlag { get; set; }
        public bool ReadOnInitFlag { get; set; }
        public Priority Priority { get; set; }
        public uint Number { get; set; }
        public ObjectSize ObjectSize { get; set; }
        public bool IsActive { get; set; }
        public Device Parent { get; private set; }
        public Product.ComObjectRef ComObjectRef { get; private set; }
        public List<Connector> Connectors { get; } = new List<Connector>();

        public void Link(GroupAddress groupAddress)
        {
            if (Connectors.Any(c => c.GroupAddress == groupAddress)) return;
            Connector connector = new Connector(groupAddress, this);
            Connectors.Add(connector);
            groupAddress.Connectors.Add(connector);
        }

        public void Unlink(GroupAddress groupAddress)
        {
            Connectors.RemoveAll(c => c.GroupAddress == groupAddress);
            groupAddress.Connectors.RemoveAll(c => c.Parent == this);
        }
    }

    public class AddressValue { public int Address { get; set; } }

    public class GroupAddress
    {
        public string Name { get; set; }
        public AddressValue AddressValue { get; } = new AddressValue();
        public int Address { get { return AddressValue.Address; } }
        /// <summary>Address number within its range, as given to Add.</summary>
        public int SubGroupAddress { get; set; }
        public List<Connector> Connectors { get; } = new List<Connector>();
        public bool IsConnected { get { return Connectors.Count > 0; } }
        /// <summary>Size of the first linked object, none while unlinked.</summary>
        public ObjectSize? ObjectSize { get { return Connectors.Count > 0 ? Connectors[0].Parent.ObjectSize : (ObjectSize?)null; } }
    }

    public class GroupAddressCollection : List<GroupAddress>
    {
        private readonly GroupRange m_Range;
        public GroupAddressCollection(GroupRange range) { m_Range = range; }

        /// <summary>Address within the range; a free-style range takes the full 16-bit value.</summary>
        public GroupAddress Add(string name, ushort puid, AddressAllocations allocation, ushort address)
        {
            int value = m_Range.IsFree ? address : m_Range.RangeStart + address;
            if (value < m_Range.RangeStart || value > m_Range.RangeEnd || this.Any(g => g.AddressValue.Address == value))
                throw new ValidationResultException(string.Format("Group address {0} not valid in range '{1}'", value, m_Range.Name));
            GroupAddress ga = new GroupAddress { Name = name, SubGroupAddress = address };
            ga.AddressValue.Address = value;
            Add(ga);
            return ga;
        }
    }

    public class GroupRange
    {
        public GroupRange(string name, int rangeStart, int rangeEnd, bool isFree)
        {
            Name = name; RangeStart = rangeStart; RangeEnd = rangeEnd; IsFree = isFree;
            GroupRanges = new GroupRangeCollection(this);
            GroupAddresses = new GroupAddressCollection(this);
        }
        public string Name { get; set; }
        public int RangeStart { get; private set; }
        public int RangeEnd { get; private set; }
        internal bool IsFree { get; private set; }
        public GroupRangeCollection GroupRanges { get; private set; }
        public GroupAddressCollection GroupAddresses { get; private set; }
    }

    public class GroupRangeCollection : List<GroupRange>
    {
        private readonly GroupRange m_Parent;
        public GroupRangeCollection(GroupRange parent) { m_Parent = parent; }

        /// <summary>Main group (installation level, 2048 addresses) or middle group (below a main group, 256 addresses).</summary>
        public GroupRange Add(string name, ushort puid, AddressAllocations allocation, ushort groupNo)
        {
            int start = m_Parent == null ? groupNo << 11 : m_Parent.RangeStart + (groupNo << 8);
            return AddRange(new GroupRange(name, start, start + (m_Parent == null ? 2047 : 255), false));
        }

        /// <summary>Free-style range of the given start and length.</summary>
        public GroupRange Add(string name, ushort puid, AddressAllocations allocation, ushort start, ushort length)
        {
            return AddRange(new GroupRange(name, start, start + length - 1, true));
        }

        private GroupRange AddRange(GroupRange range)
        {
            if ((m_Parent != null && (range.RangeStart < m_Parent.RangeStart || range.RangeEnd > m_Parent.RangeEnd))
                || this.Any(r => range.RangeStart <= r.RangeEnd && range.RangeEnd >= r.RangeStart))
                throw new ValidationResultException(string.Format("Range '{0}' {1}..{2} overlaps", range.Name, range.RangeStart, range.RangeEnd));
            Add(range);
            return range;
        }
    }

    public enum BuildingPartType { Building, BuildingPart, Room, Cabinet, Function }

    public class BuildingPart
    {
        public string Name { get; set; }
        public BuildingPartType Type { get; set; }
        public BuildingPartCollection BuildingParts { get; } = new BuildingPartCollection();
    }

    public class BuildingPartCollection : List<BuildingPart> { }
}
