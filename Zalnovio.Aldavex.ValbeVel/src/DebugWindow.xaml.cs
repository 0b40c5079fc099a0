/*
 * Window opened from the DMX gate plug-in window that keeps its parent and the shared log; its
 * cancel button only writes log entries: a debug start line, an error naming this class and the
 * handler method, then a debug end line, with each method name read from the current stack frame.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zalnovio.Aldavex.ValbeVel
{
    /// <summary>
    /// Interaktionslogik für DebugWindow.xaml
    /// </summary>
    public partial class DebugWindow : Window
    {
        private ZalnovioDMXGate3PluginWindow m_parent;
        private LkLog _Log;

        public DebugWindow(ZalnovioDMXGate3PluginWindow parent)
        {
            this.InitializeComponent();
            this.m_parent = parent;

            _Log = LkLog.GetLog;

            // The handler is attached after InitializeComponent because buttonCancel exists only
            // once the XAML has been loaded.
            this.buttonCancel.Click += new RoutedEventHandler(this.buttonCancel_Click);
        }


        void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            _Log.Debug( "Function  Start", new System.Diagnostics.StackFrame().GetMethod().Name);

            _Log.Error_Message("Funktion '{0}.{1}(...)' nicht implementiert", this.GetType().Name, new System.Diagnostics.StackFrame().GetMethod().Name);

            _Log.Debug( "Function '{0}.{1}(...)' Ende" , this.GetType().Name, new System.Diagnostics.StackFrame().GetMethod().Name);

        }
    }
}
