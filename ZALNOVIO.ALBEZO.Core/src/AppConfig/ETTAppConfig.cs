/*
 * Gives the program one shared source of configuration values, each returning a caller-supplied
 * default when a lookup fails. The single instance is created on first use of Instance, and its
 * private constructor builds one ETTSettingsReader, so the settings file is read only at that
 * moment. Each typed getter asks the reader for the key and casts the result; if the lookup,
 * conversion or cast throws, it raises ExceptionMsg with the exception and then returns the
 * default. GetBool is built on GetString and compares text instead of using the reader's boolean
 * conversion.
 */
using System;
using ZALNOVIO.ALBEZO.Core.Events;

namespace ZALNOVIO.ALBEZO.Core.AppConfig
{
    public class ETTAppConfig
    {
        #region Variables

        /// <summary>
        /// Set once by Instance and never replaced, so every caller shares the same reader and the
        /// same loaded settings.
        /// </summary>
        private static ETTAppConfig m_Instance;
        private ETTSettingsReader m_Reader;

        #endregion Variables

        #region Events

        public event EventHandler<EventException> ExceptionMsg;

        #endregion Events

        #region Var-Get/Set

        /// <summary>
        /// Singleton pattern using property
        /// </summary>
        public static ETTAppConfig Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new ETTAppConfig();
                }
                return m_Instance;
            }
        }

        #endregion Var-Get/Set

        #region Constructor

        /// <summary>
        /// No instances outside, class is singleton
        /// </summary>
        private ETTAppConfig()
        {
            // -- create Controls
            m_Reader = new ETTSettingsReader();
        }

        #endregion Constructor



        #region Methods

        /// <summary>
        /// GETVALUE as String
        /// </summary>
        /// <param name="_sKey"></param>
        /// <param name="_sDefault"></param>
        /// <returns></returns>
        public String GetString(String _sKey, String _sDefault)
        {
            try
            {
                // The reader returns the raw attribute text for typeof(String), so this cast
                // holds; a missing key, or a file that failed to load, makes GetValue throw into
                // the catch below.
                return (String)m_Reader.GetValue(_sKey, typeof(String));
            }
            catch (Exception ex)
            {
                // Subscribers hear about every failed lookup, including an ordinary missing key,
                // before the default is handed back.
                if (ExceptionMsg != null)
                    ExceptionMsg(this, new EventException(ex));

                return _sDefault;
            }
        }

        public String GetString(String _sKey)
        {
            // A missing or unreadable key comes back as an empty string.
            return GetString(_sKey, String.Empty);
        }

        /// <summary>
        /// GETVALUE as Int32
        /// </summary>
        /// <param name="_sKey"></param>
        /// <param name="_nDefault"></param>
        /// <returns></returns>
        public Int32 GetInt32(String _sKey, Int32 _nDefault)
        {
            try
            {
                // The reader's Convert.ToInt32 throws on text such as "abc" or "3000000000", so
                // such values also fall back to the default.
                return (Int32)m_Reader.GetValue(_sKey, typeof(Int32));
            }
            catch (Exception ex)
            {
                if (ExceptionMsg != null)
                    ExceptionMsg(this, new EventException(ex));

                return _nDefault;
            }
        }

        public Int32 GetInt32(String _sKey)
        {
            return GetInt32(_sKey, 0);
        }

        /// <summary>
        /// GETVALUE as BOOL
        /// </summary>
        /// <param name="_sKey"></param>
        /// <param name="_fDefault"></param>
        /// <returns></returns>
        public Boolean GetBool(String _sKey, Boolean _fDefault)
        {
            Boolean bReturn = _fDefault;

            try
            {
                // The default is turned into text so that a missing key goes through the same
                // comparison as a stored value.
                String strDefault = _fDefault ? "true" : "false";
                String strValue = GetString(_sKey, strDefault).ToLower();

                // Only "true" in any letter case gives true; "yes" or "1" gives false even when
                // the default is true.
                bReturn = (strValue == "true");
            }
            catch (Exception ex)
            {
                if (ExceptionMsg != null)
                    ExceptionMsg(this, new EventException(ex));

                bReturn = _fDefault;
            }

            return bReturn;
        }

        public Boolean GetBool(String _sKey)
        {
            return GetBool(_sKey, false);
        }

        #endregion Methods
    }
}
