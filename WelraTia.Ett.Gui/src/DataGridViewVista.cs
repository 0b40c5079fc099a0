namespace WelraTia.Ett.Gui
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// DataGridView mit tollen Update-Eigenschaften (wie <see cref="TreeViewVista"/>)
    /// </summary>
    internal class DataGridViewVista : DataGridView
    {
        /// <summary>
        /// Doppelt gepuffert zeichnen; unter Vista und neuer im Explorer-Stil.
        /// </summary>
        /// <param name="e">E</param>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            this.DoubleBuffered = true;
            if (Properties.Settings.Default.ModernStyle && !this.DesignMode && Environment.OSVersion.Platform == PlatformID.Win32NT && !(Environment.OSVersion.Version.Major < 6))
                NativeMethods.SetWindowTheme(this.Handle, "explorer", null);
        }
    }
}
