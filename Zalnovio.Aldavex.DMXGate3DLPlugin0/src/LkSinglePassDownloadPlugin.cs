/*
 * Answers an ETS download-image request for a device: a message box says KNX programming is not
 * possible, then a new procedure for the device is returned with nothing added.
 */
namespace Zalnovio.Aldavex.DMXGate3DLPlugin0
{
	using System.Diagnostics;
	using System.Windows;

	using Knx.Ets.Sdk;
	using Knx.Ets.Sdk.PlugIn;
	using Knx.Ets.Sdk.Product;
	using Knx.Ets.Sdk.Project;

	public class LkSinglePassDownloadPlugin : SinglePassDownloadPluginBase
	{

		#region konstruktoren
		public LkSinglePassDownloadPlugin(ApplicationProgram applicationProgram, object context)
		: base(applicationProgram, context)
		{
		}

		public LkSinglePassDownloadPlugin(Device device, object context)
		: base(device, context)
		{
		}
		#endregion

		#region override
		public override DownloadProcedure CreateImage(LoadDeviceOptions loadOptions,
					Knx.Ets.Sdk.Network.DeviceAccessType deviceAccessType, Knx.Ets.Sdk.Network.ImageSegments preProcedureImages)
		{
			// The dialog title is the product name from this plugin assembly's file version
			// resource.
			var AsmLocation = this.GetType().Assembly.Location;
			var ver = FileVersionInfo.GetVersionInfo(AsmLocation);
			string strTitle = ver.ProductName;

			// Only LCID 1031 selects the German text; every other presentation language gets
			// English.
			var cu = ApplicationProgram.Root.PresentationLanguage;
			var lcId = cu.LCID;

			// Deutsch
			if (lcId == 1031) {
				MessageBox.Show(
				"Keine Programmierung der Applikation über KNX möglich", strTitle);

			}
			else {
				MessageBox.Show(
				"Application download over KNX not possible", strTitle);
			}

			// Reached only after the user closes the blocking dialog.
			var downloadProcedure = new DownloadProcedure(Device);
			return downloadProcedure;
		}
		#endregion
	}
}
