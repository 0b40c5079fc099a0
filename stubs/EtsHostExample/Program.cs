// Example of what the ETS host does for the plug-in, using the stand-in of the ETS SDK (stubs/EtsSdk):
// a device whose application program carries the plug-in's parameter block, then ValbeVel and its window.
// WPF does not run on this machine, so this is built, not run.
using System;
using System.Xml;
using Knx.Ets.Sdk;
using Knx.Ets.Sdk.Product;
using Knx.Ets.Sdk.Project;

namespace EtsHostExample
{
    internal static class Program
    {
        private const string KnxNs = "http://knx.org/xml/project/11";

        [STAThread]
        private static void Main()
        {
            XmlDocument dyn = new XmlDocument();
            dyn.LoadXml("<Dynamic xmlns='" + KnxNs + "'><ChannelIndependentBlock><ParameterBlock Name='PluginParameter'>" +
                "<ParameterRefRef RefId='FirstInit'/><ParameterRefRef RefId='UniqueID'/><ParameterRefRef RefId='SyncTimeStamp'/>" +
                "</ParameterBlock></ChannelIndependentBlock></Dynamic>");
            XmlNamespaceManager ns = new XmlNamespaceManager(dyn.NameTable);
            ns.AddNamespace("knx", KnxNs);

            Root root = new Root { NamespaceResolver = ns };
            root.Manufacturers.Add(new Manufacturer { KnxManufacturerId = 1, Name = "Manufacturer" });
            ApplicationProgram app = new ApplicationProgram { Root = root, Dynamic = dyn, Name = "DMX-Gate3", Manufacturer = root.Manufacturers[0] };
            Device device = new Device { Root = root, Name = "DMX-Gate3", IndividualAddress = 0x1101,
                ParentProject = new Project { Name = "Project" }, ParentInstallation = new Installation() };
            device.Hardware2Program.ApplicationProgram = app;
            foreach (string name in new[] { "FirstInit", "UniqueID", "SyncTimeStamp" })
            {
                ParameterRef pr = new ParameterRef { Id = name };
                pr.Parameter.Name = name;
                app.ParameterRefs.Add(pr);
                device.ParameterInstanceRefs.Add(new ParameterInstanceRef { ParameterRef = pr, Value = name == "FirstInit" ? (object)1 : "" });
            }

            new Zalnovio.Aldavex.ValbeVel.ValbeVel(device, null).ShowPluginWindow();
        }
    }
}
