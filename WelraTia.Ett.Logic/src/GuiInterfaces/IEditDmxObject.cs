/*
 * Declares a view for a communication object's flags (communication, read, write, transmit,
 * update, read on init). Each flag has a getter and setter, beside text setters for object number,
 * priority, length and datatype.
 */
using ZALNOVIO.ALBEZO.Language;

namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IEditDmxObject
    {
        /// <summary>
        /// The object number is write-only, so it is shown but never read back.
        /// </summary>
        string ObjectNumber { set; }

        bool GetComunicationFlag();

        void SetComunicationFlag(bool flag);

        bool GetReadFlag();

        void SetReadFlag(bool flag);

        bool GetWriteFlag();

        void SetWriteFlag(bool flag);

        bool GetTransmitFlag();

        void SetTransmitFlag(bool flag);

        bool GetUpdateFlag();

        void SetUpdateFlag(bool flag);

        bool GetReadOnInitFlag();

        void SetReadOnInitFlag(bool flag);

        /// <summary>
        /// Priority, length and datatype are display-only text, with no getters.
        /// </summary>
        void SetPriority(string text);

        void SetLenth(string text);

        void SetDatatype(string text);

        void CloseWindow();

        void showNotification(string p);

        ETTTranslatedTextCollection TranslateCollection(ETTTranslatedTextCollection m_Texte);
    }
}
