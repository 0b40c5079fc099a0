using System;
using System.Collections.Generic;

namespace WelraTia.Ett.Data
{
    /// <summary>
    /// Base of the data connectors. Carries the dirty flag of the project in the connector's
    /// DataSource, so all connectors on one source share it, and tells the observers registered
    /// at this connector whenever it is set.
    /// </summary>
    public abstract class BaseDataConnector
    {
        private List<IDirtyFlagObserver> m_DirtyFlagObservers = new List<IDirtyFlagObserver>();

        /// <summary>
        /// The DataSource this connector works on.
        /// </summary>
        protected abstract DataSource Source { get; }

        /// <summary>
        /// True once the project has changed since it was last saved or loaded. Every set informs
        /// all registered observers, also when the value stays the same.
        /// </summary>
        public Boolean IsDirty
        {
            get { return Source.IsDirty; }
            set
            {
                Source.IsDirty = value;
                foreach (IDirtyFlagObserver observer in m_DirtyFlagObservers)
                {
                    observer.SetDirtyFlag(value);
                }
            }
        }

        public void RegisterDirtyFlagObserver(IDirtyFlagObserver observer)
        {
            m_DirtyFlagObservers.Add(observer);
        }
    }
}
