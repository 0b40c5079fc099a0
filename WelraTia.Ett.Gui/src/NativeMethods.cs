namespace WelraTia.Ett.Gui
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Windows-API (nur unter Windows Vista und neuer aufgerufen).
    /// </summary>
    internal static class NativeMethods
    {
        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
        internal static extern int SetWindowTheme(IntPtr hWnd, string pszSubAppName, string pszSubIdList);
    }
}
