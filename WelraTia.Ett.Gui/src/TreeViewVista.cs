/*
 * Applies the Explorer visual theme to the tree view once its handle exists, but only when the
 * modern-style setting is on, outside the designer, on Windows NT version 6 or later.
 */
namespace WelraTia.Ett.Gui
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// TreeView mit tollen Update-Eigenschaften
    /// </summary>
    internal class TreeViewVista : TreeView
    {
        /// <summary>
        /// Handle aufbereiten
        /// </summary>
        /// <param name="e">E</param>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The platform check keeps the native theme call off non-Windows systems, and a major
            // version below 6 means Windows before Vista.
            if (Properties.Settings.Default.ModernStyle && !this.DesignMode && Environment.OSVersion.Platform == PlatformID.Win32NT && !(Environment.OSVersion.Version.Major < 6))
                NativeMethods.SetWindowTheme(this.Handle, "explorer", null);
        }
    }
}
