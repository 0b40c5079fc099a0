using System;

namespace ZALNOVIO.ALBEZO.Core.Delegates
{
    /// <summary>
    /// Common usable Delegate handler
    /// </summary>
    public static class ETTDelegates
    {
        /// <summary>
        /// Delegate Void
        /// </summary>
        public delegate void DelegateVoid();

        /// <summary>
        /// Delegate Exception
        /// </summary>
        /// <param name="_ex">Catched exception</param>
        public delegate void DelegateException(Exception _ex);
        
        /// <summary>
        /// Delegate String
        /// </summary>
        /// <param name="_Text">Text</param>
        public delegate void DelegateString(String _Text);

        /// <summary>
        /// Delegate Boolean
        /// </summary>
        /// <param name="_Flag">Flag</param>
        public delegate void DelegateBoolean(Boolean _Flag);

        /// <summary>
        /// Delegate Int64
        /// </summary>
        /// <param name="_value">Value</param>
        public delegate void DelegateInt64(Int64 _value);

        /// <summary>
        /// Delegate Int32
        /// </summary>
        /// <param name="_value">Value</param>
        public delegate void DelegateInt32(Int32 _value);

        /// <summary>
        /// Delegate TimeSpan
        /// </summary>
        /// <param name="_Diff">TimeSpan</param>
        public delegate void DelegateTimeSpan(TimeSpan _Diff);

        /// <summary>
        /// Delegate object
        /// </summary>
        /// <param name="_object">delegte</param>
        public delegate void DelegateObject(object _object);
    }
}
