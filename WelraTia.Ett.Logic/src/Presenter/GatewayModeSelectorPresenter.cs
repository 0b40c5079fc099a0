using ZALNOVIO.ALBEZO.Profile;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Logic.GuiInterfaces;
using System;
using System.Collections.Generic;
using System.IO;

namespace WelraTia.Ett.Logic.Presenter
{
    /// <summary>
    /// Presenter for switching the gateway mode. It asks whether to save unsaved changes and then
    /// starts a new project in the chosen mode.
    /// </summary>
    public class GatewayModeSelectorPresenter
    {
        IGatewayModeSelector m_View;
        MainLogic m_MainLogic;
        DataConnector m_DCon;

        public GatewayModeSelectorPresenter( IGatewayModeSelector view )
        {
            m_View = view;
            m_MainLogic = (MainLogic)MainLogic.GetInstance;
            m_DCon = DataConnector.GetInstance();
        }

        public void Confirm( )
        {
            if (((MainLogic)MainLogic.GetInstance).IsDirty)
            {
                string MSG = NotifyHelper.Translate( this.GetType().Namespace, "REGION_BUTTON_VIEW_PRESENTER", "SAVE_NOW_TEXT" );
                string MSGCAPTION = NotifyHelper.Translate( this.GetType().Namespace, "REGION_BUTTON_VIEW_PRESENTER", "SAVE_NOW_CAPTION" );
                CustomDialogResult result = m_View.ShowYesNoCancel( MSG, MSGCAPTION );

                // Cancel keeps the current project, but the window still closes below.
                if (result != CustomDialogResult.Cancel)
                {
                    switch (result)
                    {
                        case CustomDialogResult.Yes:
                            // The mode switch runs only when the save succeeded, so changes the
                            // user chose to keep are not replaced.
                            if (SaveProject())
                                ConfirmDiscardingChanges();
                            break;
                        case CustomDialogResult.No:
                            ConfirmDiscardingChanges();
                            break;
                    }
                }
            }
            else
            {
                ConfirmDiscardingChanges();
            }
            m_View.CloseWindow();
        }

        public void ConfirmDiscardingChanges( )
        {
            if (m_View.GetMasterMode())
            {
                m_MainLogic.LoadProject( DmxGatewayMode.Master );
            }
            else
            {
                m_MainLogic.LoadProject( DmxGatewayMode.Slave );
            }
        }

        /// <summary>
        /// Returns true when the project was written, as ButtonViewPresenter.SaveProject does.
        /// </summary>
        public bool SaveProject( )
        {
            // the project last loaded or saved as, as File > Save takes it (not a file whose load failed)
            List<String> lastOpenProjecs = ETTProfile.Instance.GetStringList( "LAST_OPEN_PROJECTS" );
            string filename = (lastOpenProjecs.Count > 0) ? lastOpenProjecs[lastOpenProjecs.Count - 1] : string.Empty;

            // A project that has never been saved has no file path, so the user is asked for one.
            if (m_MainLogic.UnsavedUnknown)
            {
                // noch nicht gespeicherte Datei
                m_View.ShowSaveAsDialog(true);
                return !m_MainLogic.UnsavedUnknown;
            }
            else
            {
                // Overwrites that file. If it no longer exists, a notification is shown and
                // nothing is saved.
                if (File.Exists( filename ) && !m_MainLogic.UnsavedUnknown)
                {
                    // existierende Datei überschreiben
                    m_MainLogic.SaveProject( filename );
                    return true;
                }
                else
                {
                    m_View.ShowNotification( @"*** FileNotExists Notification ***" );
                }
            }
            return false;
        }

        public void SaveProjectAs( )
        {
            string _projectpath = m_View.GetFileSavePath();
            m_MainLogic.SaveProject( _projectpath );
            // The dirty flag is cleared whether or not the save actually succeeded.
            m_DCon.IsDirty = false;
        }
    }
}
