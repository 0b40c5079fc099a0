/*
 * Connects the main form to the main logic singleton; most public methods forward straight to the
 * form interface or to MainLogic. When the form is shown, a background thread chooses a project to
 * load: the first command-line argument, else the last entry of the recent-project list in the
 * profile, else a new slave-mode project. SetFilename rebuilds the window caption from its first
 * word and the current project's file name.
 */
using ZALNOVIO.ALBEZO.Core.Logging;
using ZALNOVIO.ALBEZO.Profile;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Logic.GuiInterfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

namespace WelraTia.Ett.Logic.Presenter
{
    /// <summary>
    /// Regionship PresenterView GUI
    /// </summary>
    public class FormGuiPresenter
    {
        IFormGui m_FormGui;
        /// <summary>
        /// Held through the interface; the constructor registers this presenter with it.
        /// </summary>
        IMainLogic m_MainLogic;
        DataConnector m_DCon;
        ETTProfile m_Profile;

        public FormGuiPresenter( IFormGui _FormGui )
        {
            m_FormGui = _FormGui;
            m_MainLogic = MainLogic.GetInstance;
            m_MainLogic.RegisterObject( this );
            m_DCon = DataConnector.GetInstance();
            m_Profile = ETTProfile.Instance;
        }

        public void ProgramClose( )
        {
            m_FormGui.ProgramClose();
        }

        public void Translate( )
        {
            m_FormGui.Translate();
            // After translating, the caption is rebuilt from the current project's file path.
            SetFilename( m_DCon.GetDataRoot().ProjData.Filepath );
        }

        public void EnableControls( )
        {
            m_FormGui.EnableControls();
        }

        public void DisableControls( )
        {
            m_FormGui.DisableControls();
        }

        public void GuiLoad( )
        {
            m_MainLogic.GuiLoad();
        }

        /// <summary>
        /// Manantory with asynchronous project load to prevent blocking form creation: use Form.Load instead of Form.Shown
        /// </summary>
        public void GuiShown( )
        {
            m_MainLogic.GuiShown( );
            // Loading starts on a background thread after MainLogic.GuiShown returns, so the form
            // can appear before the project is read.
            ThreadStart MyThreadStart = new ThreadStart( () =>
            {
                LoadProject();
            } );

            Thread MyThread = new Thread( MyThreadStart );
            MyThread.IsBackground = true;
            MyThread.Start();
        }

        /// <summary>
        /// load project on startup
        /// - check if the args contain a project file specified by user, if not load
        /// - check the profile for the last open project, if not load
        /// - if nothing from above works: standard Projekt laden
        /// </summary>
        private void LoadProject( )
        {
            m_FormGui.BusyMouse( true );
            string[] args = m_FormGui.GetArgs();

            // Only the first argument is used, and an empty string counts as no argument.
            if (args.Length > 0 && !string.IsNullOrEmpty( args[0] ))
            {
                // On success the path is recorded in the recent-project list. On failure a
                // slave-mode project is loaded instead and a translated notification is shown.
                if (m_MainLogic.LoadProject( args[0] ))
                {
                    m_MainLogic.FillLastLoadedProjects( args[0] );
                }
                else
                {
                    m_MainLogic.LoadProject( DmxGatewayMode.Slave );
                    m_FormGui.ShowNotification( NotifyHelper.Translate( this.GetType().Namespace, "REGION_FORM_GUI_PRESENTER", "PROJECT_LOAD_FAIL" ) );
                }
            }
            else
            {
                // The last entry of the stored list is taken as the project to reopen; an empty
                // list goes straight to the slave-mode project.
                List<string> MyLastProjects = m_Profile.GetStringList( "LAST_OPEN_PROJECTS" );
                if (MyLastProjects.Count >= 1)
                {
                    string lastProject = MyLastProjects[MyLastProjects.Count - 1];
                    // A stale recent entry that fails to load falls back to the standalone
                    // project.
                    if (!m_MainLogic.LoadProject( lastProject ))
                    {
                        m_MainLogic.LoadProject( DmxGatewayMode.Slave );
                    }
                }
                else
                {
                    m_MainLogic.LoadProject( DmxGatewayMode.Slave );
                }
            }
            // The busy cursor is cleared after whichever branch ran.
            m_FormGui.BusyMouse( false );
        }

        public void GuiClosing( ref bool _cancel )
        {
            m_MainLogic.GuiClosing( ref _cancel );
        }

        internal void SetFilename( string filePath )
        {
            // Only the caption's first space-separated word is kept. For example, caption "App -
            // Old" with path "C:\p\Demo.ett" becomes "App - Demo", and an empty file name gives
            // just "App".
            string[] formCaption = m_FormGui.GetActualCaption().Split( new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries );
            string projektName = Path.GetFileNameWithoutExtension( filePath );
            StringBuilder newFormCaption = new StringBuilder();
            newFormCaption.Append( formCaption[0] );
            if (projektName != string.Empty)
            {
                newFormCaption.Append( " - " );
            }
            newFormCaption.Append( projektName );
            m_FormGui.SetCaption( newFormCaption.ToString() );
        }

    }
}
