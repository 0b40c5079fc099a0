using System;

namespace WelraTia.Ett.Data
{
    /// <summary>
    /// Holds the DataRoot of the current project. Instance() gives the one shared by the program's
    /// data connectors; new DataSource() gives a private one with an empty project.
    /// </summary>
    public class DataSource
    {
        private static DataSource instance = null;

        /// <summary>
        /// The project data all connectors on this source work on.
        /// </summary>
        public DataRoot DataRoot { get; set; }

        /// <summary>
        /// Dirty flag of the project held here; read and set through BaseDataConnector.IsDirty.
        /// </summary>
        internal Boolean IsDirty { get; set; }

        public DataSource()
        {
            DataRoot = new DataRoot();
        }

        /// <summary>
        /// Created lazily on the first call, like DataConnector.GetInstance; there is no locking.
        /// </summary>
        public static DataSource Instance()
        {
            if (instance == null)
                instance = new DataSource();
            return instance;
        }
    }
}
