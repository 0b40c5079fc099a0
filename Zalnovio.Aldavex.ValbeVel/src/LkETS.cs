/*
 * Keeps one shared snapshot of the ETS context a parameter plug-in runs in: the device, its
 * application program, project, installation and two language LCIDs. SetETS always replaces the
 * snapshot with one read from a plug-in. GetETS returns whatever is stored, and if nothing is, it
 * stores a placeholder whose context fields are null and whose LCIDs come from the current UI
 * culture.
 */
using System.Globalization;

using Knx.Ets.Sdk;
using Knx.Ets.Sdk.PlugIn;

namespace Zalnovio.Aldavex.ValbeVel
{
    internal class LkETS
    {
        private LkLog _Log = null;

        /// <summary>
        /// GetETS and SetETS share this field, and a placeholder cached by GetETS stays until
        /// SetETS replaces it.
        /// </summary>
        private static LkETS m_ETS = null;

		public readonly Knx.Ets.Sdk.PlugIn.UiParameterPluginBase m_pluginBase = null;
		public readonly Knx.Ets.Sdk.Project.Device m_device;
		public readonly Knx.Ets.Sdk.Product.ApplicationProgram m_applicationProgram = null;
		public readonly int m_nETSPresentation_LCID;
		public readonly int m_nETSProduct_LCID;
		public readonly Knx.Ets.Sdk.Project.Project m_project;
		public readonly Knx.Ets.Sdk.Project.Installation m_installation;
		/// <summary>
		/// Only instances built by SetETS set this to true, so check it before using the context
		/// fields, which are null otherwise.
		/// </summary>
		public readonly bool IsInitialised = false;

        //! Konstruktor
        private LkETS()
        {
        _Log = LkLog.GetLog;
            IsInitialised = false;
        	m_pluginBase = null;
	        m_device = null;
	        m_applicationProgram = null;
	        m_project = null;
	        m_installation = null;
	        CultureInfo cult = CultureInfo.CurrentUICulture;
	        m_nETSPresentation_LCID = cult.LCID;

	        CultureInfo cult2 = CultureInfo.CurrentUICulture;
	        m_nETSProduct_LCID = cult2.LCID;
		}

        //! Konstruktor
        private LkETS(Knx.Ets.Sdk.PlugIn.UiParameterPluginBase pluginBase)
        {
        _Log = LkLog.GetLog;
        	m_pluginBase = pluginBase;
	        m_device = pluginBase.Device;
	        m_applicationProgram = m_device.Hardware2Program.ApplicationProgram;
	        m_project = ((ProjectRelatedObject)m_device).ParentProject;
	        m_installation = ((ProjectRelatedObject)m_device).ParentInstallation;
	        // Presentation and product language are read separately from the document root, so the
	        // two LCIDs can differ.
	        CultureInfo cult = ((DomObject)m_device).Root.PresentationLanguage;
	        m_nETSPresentation_LCID = cult.LCID;
	        CultureInfo cult2 = ((DomObject)m_device).Root.ProductLanguage;
	        m_nETSProduct_LCID = cult2.LCID;
            IsInitialised = true;
		}

		public static LkETS GetETS()
		{
    		LkETS ets = m_ETS;
    		if (null != ets)
            {
                return ets;
            }
		    return m_ETS = new LkETS();
		}
		public static LkETS SetETS(Knx.Ets.Sdk.PlugIn.UiParameterPluginBase pluginBase)
		{
		     return m_ETS = new LkETS(pluginBase);
		}
    }
}
