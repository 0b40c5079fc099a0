/*
 * ETS SDK parameter plug-in whose attribute declares the show-plug-in-window capability; device
 * and context pass straight to the base class, and each created window receives the plug-in
 * itself.
 */
using System.Windows;
using Knx.Ets.Sdk.Adapter;
using Knx.Ets.Sdk.Project;
using Knx.Ets.Sdk.PlugIn;

namespace Zalnovio.Aldavex.ValbeVel
{
    [Knx.Ets.Sdk.PlugIn.UiPlugInInfoAttribute(Knx.Ets.Sdk.PlugIn.UiPlugInCapabilities.ShowPluginWindow)]
    public class ValbeVel : Knx.Ets.Sdk.PlugIn.UiParameterPluginBase
    {
        public ValbeVel(Knx.Ets.Sdk.Project.Device device, object context) : base(device, context)
        {
        }

        protected override Window CreatePluginWindow()
        {
            return new ZalnovioDMXGate3PluginWindow(this);
        }
    }
}
