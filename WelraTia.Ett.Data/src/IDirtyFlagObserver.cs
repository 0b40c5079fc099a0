using System;

namespace WelraTia.Ett.Data
{
    // Observer to handle dirty flag, when model changes comes to UI
    public interface IDirtyFlagObserver
    {
        /// <summary>
        /// Called with true when the model changes and false once it has been saved or reloaded.
        /// </summary>
        void SetDirtyFlag( Boolean _DirtyFlag);
    }
}
