/*
 * Writes log entries at five levels to two sinks at once: the debugger output, prefixed with a
 * millisecond timestamp and a three-letter level tag, and an ETS SDK Logger named after the
 * assembly's product name. One instance is created during type initialisation and shared through
 * GetLog. The _Message variants also show a modal message box captioned with the product name.
 * Intern and Intern_Message write only to the debugger output and never reach the SDK logger.
 */
using System;
using System.Diagnostics;

using Knx.Ets.Sdk;
using Knx.Ets.Sdk.PlugIn;

namespace Zalnovio.Aldavex.ValbeVel
{
    internal class LkLog
    {
        /// <summary>
        /// The constructor assigns this before its own Debug call, which writes through it.
        /// </summary>
        private Knx.Ets.Sdk.Logger m_Log = null;

        //! Konstruktor
        private LkLog()
        {
            String sLocation = this.GetType().Assembly.Location;
            FileVersionInfo version = FileVersionInfo.GetVersionInfo(sLocation);
            string sProductionVersion = version.ProductName;

            // The logger name is the product name from the assembly's file version resource,
            // preceded by three spaces.
            m_Log = new Knx.Ets.Sdk.Logger("   " + sProductionVersion);
            Debug("Log wurde angelegt");
        }

        public readonly static LkLog GetLog = new LkLog();

        /// <summary>
        /// Arguments follow composite formatting: with "{0} of {1}", 3 and 5 at 14:03:07.250, the
        /// output line is "14:03:07.250 int 3 of 5".
        /// </summary>
        public void Intern(string _sFormat, params object[] _obj)
        {
            System.Diagnostics.Debug.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + "int " + _sFormat, _obj);
        }

        public void Intern_Message(string _sFormat, params object[] _obj)
        {
            System.Diagnostics.Debug.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + "int " + _sFormat, _obj);
            // string.Format throws if the format string has placeholders beyond the arguments
            // given, and MessageBox.Show returns only after the user closes the box.
            System.Windows.MessageBox.Show(string.Format(_sFormat, _obj), FileVersionInfo.GetVersionInfo(this.GetType().Assembly.Location).ProductName,
                System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.None);
        }

        public void Debug(string _sFormat, params object[] _obj)
        {
            System.Diagnostics.Debug.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + "dbg " + _sFormat, _obj);
            m_Log.DebugFormat(_sFormat, _obj);
        }

        public void Debug_Message(string _sFormat, params object[] _obj)
        {
            System.Diagnostics.Debug.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + "dbg " + _sFormat, _obj);
            m_Log.DebugFormat(_sFormat, _obj);
            // This uses the same Hand icon as Error_Message.
            System.Windows.MessageBox.Show(string.Format(_sFormat, _obj), FileVersionInfo.GetVersionInfo(this.GetType().Assembly.Location).ProductName,
                System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
        }

        public void Info(string _sFormat, params object[] _obj)
        {
            System.Diagnostics.Debug.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + "inf " + _sFormat, _obj);
            m_Log.InfoFormat(_sFormat, _obj);
        }

        public void Info_Message(string _sFormat, params object[] _obj)
        {
            System.Diagnostics.Debug.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + "inf " + _sFormat, _obj);
            m_Log.InfoFormat(_sFormat, _obj);
            System.Windows.MessageBox.Show(string.Format(_sFormat, _obj), FileVersionInfo.GetVersionInfo(this.GetType().Assembly.Location).ProductName,
                System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
        }

        public void Warning(string _sFormat, params object[] _obj)
        {
            System.Diagnostics.Debug.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + "wrn " + _sFormat, _obj);
            m_Log.WarnFormat(_sFormat, _obj);
        }

        public void Warning_Message(string _sFormat, params object[] _obj)
        {
            System.Diagnostics.Debug.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + "wrn " + _sFormat, _obj);
            m_Log.WarnFormat(_sFormat, _obj);
            System.Windows.MessageBox.Show(string.Format(_sFormat, _obj), FileVersionInfo.GetVersionInfo(this.GetType().Assembly.Location).ProductName,
                System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
        }

        /// <summary>
        /// This uses the same two sinks as Debug, with the SDK logger's ErrorFormat at error level.
        /// </summary>
        public void Error(string _sFormat, params object[] _obj)
        {
            System.Diagnostics.Debug.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + "err " + _sFormat, _obj);
            m_Log.ErrorFormat(_sFormat, _obj);
        }

        public void Error_Message(string _sFormat, params object[] _obj)
        {
            System.Diagnostics.Debug.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + "err " + _sFormat, _obj);
            m_Log.ErrorFormat(_sFormat, _obj);
            System.Windows.MessageBox.Show(string.Format(_sFormat, _obj), FileVersionInfo.GetVersionInfo(this.GetType().Assembly.Location).ProductName,
                System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
        }

        /// <summary>
        /// Only the debugger output listeners are flushed, and the SDK logger is left as is.
        /// </summary>
        public void Flush()
        {
            System.Diagnostics.Debug.Flush();

        }

    }
}
