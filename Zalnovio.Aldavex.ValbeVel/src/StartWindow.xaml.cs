/*
 * Shows one shared splash window with the assembly's product name, file version and a progress
 * bar. Callers drive it through the static BeginDisplay, SetProgress and EndDisplay, which all act
 * on the same instance.
 */
using System.Windows;
using System.Diagnostics;

namespace Zalnovio.Aldavex.ValbeVel {
    public partial class StartWindow : Window {
        public static StartWindow startWindow = new StartWindow();

        private delegate void RefreshDelegate();
        /// <summary>
        /// Invoking an empty delegate at Render priority returns only after the dispatcher has
        /// handled queued work of that priority or higher, so a new bar width gets drawn while the
        /// UI thread stays busy.
        /// </summary>
        static private void Refresh(DependencyObject obj) {
            // http://msdn.microsoft.com/en-us/library/system.windows.threading.dispatcherpriority%28v=vs.110%29.aspx
            // DispatcherPriority.Normal         9
            // DispatcherPriority.Render         7
            obj.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, new RefreshDelegate(delegate { }));
        }

        public StartWindow() {
            InitializeComponent();

            //use fileversioninfo for name and version
            string sProductName = FileVersionInfo.GetVersionInfo(this.GetType().Assembly.Location).ProductName;
            string sFileVersion = FileVersionInfo.GetVersionInfo(this.GetType().Assembly.Location).FileVersion;

            string sStartString = sProductName + " " + sFileVersion;
            labelStart.Content = sStartString;
        }

        /// <summary>
        /// Open Window Start
        /// </summary>
        static public void BeginDisplay() {
            startWindow.Show();
        }

        /// <summary>
        /// Close Window Start
        /// </summary>
        static public void EndDisplay() {
            // Hiding instead of closing keeps the shared instance showable again.
            startWindow.Hide();
        }

        /// <summary>
        /// Set ProgressBar Value
        /// </summary>
        /// <param name="_nProgress">Percent value (1 ... 100)</param>
        static public void SetProgress(double _nProgress) {
            // Percent becomes pixels of the grid width, e.g. 25 on a 400-pixel grid gives 100.
            double nProgress = _nProgress / 100 * startWindow.basegrid.ActualWidth;

            startWindow.progressBarStart.Width = nProgress;
            Refresh(startWindow.progressBarStart);
        }
    }
}
