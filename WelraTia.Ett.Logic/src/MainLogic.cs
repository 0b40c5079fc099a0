/*
 * MainLogic is a hub, reachable as one lazily created instance through GetInstance, that ties two
 * data connectors (KNX and DMX) to a set of view presenters. Presenters hand themselves in through
 * RegisterObject, which stores each in a typed field by its runtime type. Later calls such as mode
 * changes, context menu actions, refreshes, translation and project load, save or FTP fetch are
 * routed to whichever presenters are stored. Project state lives in the connectors, and the
 * properties here only read and write through them. The class also sets up the log and profile on
 * first use and keeps a short list of recently opened paths; NodePropertyDmx is a tree node record
 * for DMX views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZALNOVIO.ALBEZO.Core.Logging;
using System.IO;
using ZALNOVIO.ALBEZO.Core.Events;
using ZALNOVIO.ALBEZO.Profile;
using WelraTia.Ett.Data;
using WelraTia.Ett.Logic.Presenter;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Data.Dmx;
using ZALNOVIO.ALBEZO.XPort;
using ZALNOVIO.ALBEZO.Net.Communicators;



namespace WelraTia.Ett.Logic
{
    /// <summary>
    /// Because the constructor subscribes to both connectors, a dirty-state change in either one
    /// arrives at SetDirtyFlag, which needs the info and button views already registered.
    /// </summary>
    public class MainLogic:IMainLogic, IDirtyFlagObserver
    {
        /// <summary>
        /// Set on the first read of GetInstance. Instances made directly through the public
        /// constructor are not stored here.
        /// </summary>
        private static IMainLogic m_Instance = null;

        /// <summary>
        /// Null until CheckLog runs. RegisterObject, WriteLog, the message handlers, LogShow and
        /// SetLogLevel call CheckLog, but GuiLoad, GuiShown, GuiClosing and SetGroupAdressMode use
        /// the field directly and rely on one of those having run first.
        /// </summary>
        private ETTLog m_Log;
        /// <summary>
        /// Filled lazily by CheckProfile. FillLastLoadedProjects reads it without that check.
        /// </summary>
        private ETTProfile m_Profile;
        /// <summary>
        /// Both connectors are taken from their own GetInstance in the constructor and hold the
        /// project state that the properties below forward to.
        /// </summary>
        private DataConnector m_DataConnector;
        private DataConnectorDmx m_DataConnectorDmx;
        /// <summary>
        /// Each presenter field is null until RegisterObject receives an object of that type, and a
        /// later registration of the same type replaces it.
        /// </summary>
        private FormGuiPresenter m_FormGui;
        private KnxViewPresenter m_KnxView;
        private DmxViewPresenter m_DmxView;
        private InfoViewPresenter m_InfoView;
        private ButtonViewPresenter m_ButtonView;
        private MainWindowPresenter m_MainWindow;
        private AddKnxGroupPresenter m_AddKnxGroup;
        private AddKnxGroupPresenterFree m_AddKnxFree;
        private EditKnxGroupPresenter m_EditKnxGroup;
        private EditKnxGroupPresenterFree m_EditKnxFree;
        private DeleteKnxElementPresenter m_DeleteKnxElement;
        /// <summary>
        /// Holds the last KNX context menu item passed to KnxContextMenuAction, or whatever was
        /// assigned through KnxContextMenuItem.
        /// </summary>
        private ContextMenuItem m_ContextmenuItem;
        private AddDmxGroupPresenter m_AddDmxGroupPresenter;
        private AddDmxChannelPresenter m_AddDmxChannelPresenter;
        private EditDmxGroupPresenter m_EditDmxGroupPresenter;
        private DelDmxGroupPresenter m_DelDmxGroupPresenter;
        private EditDmxChannelPresenter m_EditDmxChannelPresenter;
        private DelDmxChannelPresenter m_DelDmxChannelPresenter;
        private EditDmxObjectPresenter m_EditDmxObjectPresenter;
        private AddDmxGroupAddressPresenter m_AddDmxGroupAddressPresenter;
        private LimitParamsPresenter m_EditLimitsPresenter;
        private DecoupleSubGroupPresenter m_DecoupleSubGroup;
        private EditDmxMasterChPresenter m_EditDmxMasterChannel;
        private Ets4ImportPresenter m_EtsImport;
        private Ets4ExportPresenter m_EtsExport;


        public ContextMenuItem KnxContextMenuItem
        {
            get { return m_ContextmenuItem; }
            set { m_ContextmenuItem = value; }
        }




        /// <summary>
        /// Only a successful LoadProject(String) sets this; SaveProject leaves it as it was.
        /// </summary>
        public string ActualLoadedPath { get; set; }
        public bool Exportable { get; set; }
        /// <summary>
        /// Read-only here. Methods in this class clear or set the flag on the connector directly.
        /// </summary>
        public bool IsDirty { get=> m_DataConnector.IsDirty; }

        /// <summary>
        /// The setter only stores the data on the connector; NewXPortData also pushes the stored
        /// value to the info view.
        /// </summary>
        public XPortData XPortData
        {
            get { return m_DataConnector.GetXPortData(); }
            set { m_DataConnector.SetXPortData(value); }
        }


        /// <summary>
        /// Counted by the connector on every read, so there is no cached value to keep in sync.
        /// </summary>
        public int KNXObjects
        {
            get
            {
                return m_DataConnector.CountKNXObjects();
            }
        }
        
        public int KNXConnections
        {
            get
            {
                return m_DataConnector.CountKNXConnections();
            }
        }

        public int DmxMasterConnections
        {
            get
            {
                return m_DataConnectorDmx.GetDmxMasterConnections();
            }
        }



        /// <summary>
        /// True after a project is fetched from the device or a new one is started, when no file
        /// backs the data yet. False after loading from a file or saving.
        /// </summary>
        public bool UnsavedUnknown
        {
            get;set;
        }

        /// <summary>
        /// Reads the gateway mode from the connector on each call and is true only for Master.
        /// </summary>
        public bool IsMaster
        {
            get
            {
                if(DmxGwMode == DmxGatewayMode.Master)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The connector stores the mode as text, so the getter compares it with the enum names.
        /// DoubleLayer and FreeLayer map to themselves, and any other text falls through to
        /// TrippleLayer.
        /// </summary>
        public GroupAddressMode GrpAddrMode
        {
            get
            {
                String gam = m_DataConnector.GetGroupAddressMode();
                if (gam.Equals(GroupAddressMode.DoubleLayer.ToString()))
                {
                    return GroupAddressMode.DoubleLayer;
                }
                else if (gam.Equals(GroupAddressMode.FreeLayer.ToString()))
                {
                    return GroupAddressMode.FreeLayer;
                }
                else
                {
                    return GroupAddressMode.TrippleLayer;
                }
            }
            // Stores the mode on the connector first, then pushes it to the views through
            // SetGroupAdressMode. That call needs the KNX, button and DMX views registered.
            set
            {
                m_DataConnector.SetGoupAddressMode(value.ToString());
                SetGroupAdressMode(value);         
            }
        }
        /// <summary>
        /// A plain pass-through to the connector. The setter does not touch the views;
        /// SetDmxGatewayMode updates the views and then assigns this property.
        /// </summary>
        public DmxGatewayMode DmxGwMode
        {
            get
            {
                return m_DataConnector.GetDmxGatewayMode();
            }
            set
            {
                m_DataConnector.SetDmxGatewayMode(value);
               
            }
        }

        
        /// <summary>
        /// Creates the instance on the first read and returns the same one afterwards.
        /// </summary>
        public static IMainLogic GetInstance
        {
            get
            {
                if(m_Instance == null)
                {
                    m_Instance = new MainLogic();
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// Registers as observer on both connectors so that edits in either the KNX or the DMX data
        /// are reported back here.
        /// </summary>
        public MainLogic()
        {
            m_DataConnector = DataConnector.GetInstance();
            m_DataConnectorDmx = DataConnectorDmx.GetInstance();
            m_DataConnector.RegisterDirtyFlagObserver(this);
            m_DataConnectorDmx.RegisterDirtyFlagObserver(this);
        }

        /// <summary>
        /// Runs when the main window loads. The profile is ensured first, then both modes and the
        /// XPort data are pushed into the views before the trees and info view are rebuilt, so the
        /// trees are drawn with the current modes.
        /// </summary>
        public void GuiLoad()
        {
            CheckProfile();
            SetGroupAdressMode(GrpAddrMode);
            SetDmxGatewayMode(DmxGwMode);
            SetXPortDataInInfoView(XPortData);
            RefreshDmxTree();
            RefreshKnxTree();
            RefreshInfoView();
            m_Log.WriteLine(ETTLogLevel.Info, "Das Hauptfenster wude geladen. (onLoad)");
        }

        public void GuiShown()
        {
            // The caption is taken from the file path stored in the connector's data root, not
            // from ActualLoadedPath.
            SetFormGuiCaption(m_DataConnector.GetDataRoot().ProjData.Filepath);
            RefreshInfoView();
            m_Log.WriteLine(ETTLogLevel.Info, "Das Hauptfenster wude gezeichnet. (onShown)");
        }

        /// <summary>
        /// The button view decides whether closing is cancelled by writing to _cancel. The log line
        /// is written whatever that decision is.
        /// </summary>
        public void GuiClosing(ref Boolean _cancel)
        {
            m_ButtonView.GuiClosing(ref _cancel);
            m_Log.WriteLine(ETTLogLevel.Info, "Das Hauptfenster wude geschlossen. (onClose)");
        }

        void SetFormGuiCaption(String caption)
        {
             m_FormGui.SetFilename(caption);
        }

        void SetXPortDataInInfoView(XPortData XPortData)
        {
            m_InfoView.SetXPortData(XPortData);
        }

        /// <summary>
        /// Stores the data on the connector and then reads it back through the property, so the
        /// info view shows what the connector returns.
        /// </summary>
        public void NewXPortData(XPortData _XPortData)
        {
            XPortData = _XPortData;
            SetXPortDataInInfoView(this.XPortData);
        }

        
        /// <summary>
        /// Caches the profile singleton on first use so later calls reuse the same reference.
        /// </summary>
        private void CheckProfile()
        {
            if (m_Profile == null)
            { m_Profile = ETTProfile.Instance; }
        }

        /// <summary>
        /// Creates the log link once. The handler is subscribed before the level is assigned from
        /// the profile (section Log, key Level, with Error passed as the default), so that
        /// assignment may already run m_Log_LevelChanged and write the level back.
        /// </summary>
        private void CheckLog()
        {
            if (m_Log == null)
            {
                CheckProfile();
                m_Log = ETTLog.Instance;
                m_Log.LevelChanged += new EventHandler<EventArgs>
                                    (m_Log_LevelChanged);
                m_Log.LogLevel = (ETTLogLevel)m_Profile.GetInt32("Log", "Level",
                                                 (int)ETTLogLevel.Error);
            }
        }

        /// <summary>
        /// Entry point for other classes to log; it makes sure the log exists first.
        /// </summary>
        public void WriteLog(ETTLogLevel _ETTLogLevel,String _Msg)
        {
            CheckLog();
            m_Log.WriteLine(_ETTLogLevel, _Msg);

        }

        /// <summary>
        /// Persists every level change to the profile, so the next start reads the same level in
        /// CheckLog. It also updates the button view when one is registered.
        /// </summary>
        void m_Log_LevelChanged(Object sender, EventArgs e)
        {
            CheckProfile();
            m_Profile.SetInt32("Log", "Level", (int)m_Log.LogLevel);
            if(m_ButtonView != null)
            {
                m_ButtonView.LogLevelShow(m_Log.LogLevel);
            }
        }

        /// <summary>
        /// Logs the exception message with its stack trace at Error level. It flushes at once, like
        /// the Error handler, whereas the Debug and Info handlers leave output buffered.
        /// </summary>
        public void EventHandler_MsgException(object sender, ZALNOVIO.ALBEZO.Core.Events.EventException e)
        {
            CheckLog();
            m_Log.WriteLine(ETTLogLevel.Error, e.Value.Message + System.Environment.NewLine + e.Value.StackTrace);
            m_Log.Flush();
        }


        public void EventHandler_MsgDebug(object sender, ZALNOVIO.ALBEZO.Core.Events.EventString e)
        {
            CheckLog();
            m_Log.WriteLine(ETTLogLevel.Debug, e.Text);
        }


        public void EventHandler_MsgInfo(object sender, ZALNOVIO.ALBEZO.Core.Events.EventString e)
        {
            CheckLog();
            m_Log.WriteLine(ETTLogLevel.Info, e.Text);
        }


        public void EventHandler_MsgError(object sender,ZALNOVIO.ALBEZO.Core.Events.EventString e)
        {
            CheckLog();
            m_Log.WriteLine(ETTLogLevel.Error, e.Text);
            m_Log.Flush();
        }

        
        /// <summary>
        /// Every presenter is null-checked, so this can run before all views are registered. The
        /// main window gets Refresh instead of Translate.
        /// </summary>
        public void Translate()
        {
            if(m_FormGui != null)
            {
                m_FormGui.Translate();
            }
            if(m_KnxView != null)
            {
                m_KnxView.Translate();
            }
            if(m_DmxView != null)
            {
                m_DmxView.Translate();
            }
            if(m_ButtonView != null)
            {
                m_ButtonView.Translate();
            }
            if(m_InfoView != null)
            {
                m_InfoView.Translate();
            }
            if(m_MainWindow != null)
            {
                m_MainWindow.Refresh();
            }
        }


        
        /// <summary>
        /// Sorts an incoming presenter into its field by the first matching type check. Any object
        /// that matches none of the listed types makes the method throw GeneralLogicException with
        /// an empty message. CheckLog runs first because the button view branch reads the log
        /// level.
        /// </summary>
        public void RegisterObject(Object obj)
        {
            CheckLog();
            if(obj is FormGuiPresenter)
            {
                m_FormGui = (FormGuiPresenter)obj;
            }
            else if (obj is KnxViewPresenter)
            {
                m_KnxView = (KnxViewPresenter)obj;
            }
            else if (obj is ButtonViewPresenter)
            {
                m_ButtonView = (ButtonViewPresenter)obj;
                // Shows the current level right away, since later changes only reach the button
                // view through the LevelChanged handler.
                m_ButtonView.LogLevelShow(m_Log.LogLevel);
            }
            else if (obj is AddKnxGroupPresenter)
            {
                m_AddKnxGroup = (AddKnxGroupPresenter)obj;
            }
            else if (obj is AddKnxGroupPresenterFree)
            {
                m_AddKnxFree = (AddKnxGroupPresenterFree)obj;
            }
            else if (obj is EditKnxGroupPresenter)
            {
                m_EditKnxGroup = (EditKnxGroupPresenter)obj;
            }
            else if (obj is EditKnxGroupPresenterFree)
            {
                m_EditKnxFree = (EditKnxGroupPresenterFree)obj;
            }
            else if (obj is DeleteKnxElementPresenter)
            {
                m_DeleteKnxElement = (DeleteKnxElementPresenter)obj;
            }
            else if (obj is AddDmxGroupPresenter)
            {
                m_AddDmxGroupPresenter = (AddDmxGroupPresenter)obj;
            }
            else if (obj is EditDmxGroupPresenter)
            {
                m_EditDmxGroupPresenter = (EditDmxGroupPresenter)obj;
            }
            else if(obj is AddDmxChannelPresenter)
            {
                m_AddDmxChannelPresenter = (AddDmxChannelPresenter)obj;
            }
            else if(obj is DelDmxGroupPresenter)
            {
                m_DelDmxGroupPresenter = (DelDmxGroupPresenter)obj;
            }
            else if (obj is EditDmxChannelPresenter)
            {
                m_EditDmxChannelPresenter =(EditDmxChannelPresenter)obj;
            }
            else if (obj is DelDmxChannelPresenter)
            {
                m_DelDmxChannelPresenter = (DelDmxChannelPresenter)obj;
            }
            else if(obj is EditDmxObjectPresenter)
            {
                m_EditDmxObjectPresenter = (EditDmxObjectPresenter)obj;
            }
            else if (obj is AddDmxGroupAddressPresenter)
            {
                m_AddDmxGroupAddressPresenter = (AddDmxGroupAddressPresenter)obj;
            }
            else if (obj is DecoupleSubGroupPresenter)
            {
                m_DecoupleSubGroup = (DecoupleSubGroupPresenter)obj;
            }
            else if(obj is InfoViewPresenter)
            {
                m_InfoView = (InfoViewPresenter)obj;
            }
            else if(obj is DmxViewPresenter)
            {
                m_DmxView = (DmxViewPresenter)obj;
            }
            else if(obj is EditDmxMasterChPresenter)
            {
                m_EditDmxMasterChannel = (EditDmxMasterChPresenter)obj;
            }
            else if (obj is MainWindowPresenter)
            {
                m_MainWindow = (MainWindowPresenter)obj;
            }
            else if (obj is Ets4ImportPresenter)
            {
                m_EtsImport = (Ets4ImportPresenter)obj;
            }
            else if (obj is Ets4ExportPresenter)
            {
                m_EtsExport = (Ets4ExportPresenter)obj;
            }
            else if (obj is LimitParamsPresenter)
            {
                m_EditLimitsPresenter = (LimitParamsPresenter)obj;
            }
            else
            {
                throw new GeneralLogicException(String.Empty);
            }
        }

        /// <summary>
        /// Pushes the mode to the KNX view, the button view and the DMX view, then rebuilds the DMX
        /// tree and re-translates the labels. None of these presenters is null-checked, and neither
        /// is the log.
        /// </summary>
        public void SetGroupAdressMode(GroupAddressMode _Mode)
        {

            m_KnxView.SetGroupAdressMode(_Mode);
            m_ButtonView.SetGroupAddressMode(_Mode);
            m_DmxView.Gam = _Mode;
            m_DmxView.RefreshTree();
            Translate();
            m_Log.WriteLine(ETTLogLevel.Info, "Gruppenadressmodus geändert auf: "+_Mode.ToString());
        }

        /// <summary>
        /// The views are updated first, then the mode is written to the connector through
        /// DmxGwMode.
        /// </summary>
        public void SetDmxGatewayMode(DmxGatewayMode _Mode)
        {
            m_ButtonView.SetDmxGatewayMode(_Mode);
            m_InfoView.SetDmxGatewayMode(_Mode);
            m_DmxView.GatewayMode = _Mode;
            DmxGwMode = _Mode;
        }

        /// <summary>
        /// Remembers the item, then picks a dialog presenter by item type, giving it the current
        /// group address mode before InitialData. AddRoot uses the free-layer add presenter in
        /// FreeLayer mode and the layered one otherwise. Add always uses the layered one, and
        /// AddRange or AddAdress always use the free one. An unlisted type throws
        /// GeneralLogicException.
        /// </summary>
        public void KnxContextMenuAction(ContextMenuItem contextMenuT)
        {
            m_ContextmenuItem = contextMenuT;

            if(contextMenuT.Typ == ContextMenuItem.TypEnum.AddRoot)
            {
                if(GrpAddrMode == GroupAddressMode.FreeLayer)
                {
                    m_AddKnxFree.GrpAddrMode = GrpAddrMode;
                    m_AddKnxFree.InitialData(contextMenuT);
                }
                else
                {
                    m_AddKnxGroup.Gam = GrpAddrMode;
                    m_AddKnxGroup.InitialData(contextMenuT);
                }
            }
            else if(contextMenuT.Typ == ContextMenuItem.TypEnum.Add)
            {
                m_AddKnxGroup.Gam = GrpAddrMode;
                m_AddKnxGroup.InitialData(contextMenuT);
            }
            else if (contextMenuT.Typ == ContextMenuItem.TypEnum.AddRange
                     || contextMenuT.Typ == ContextMenuItem.TypEnum.AddAdress)
            {
                m_AddKnxFree.GrpAddrMode = GrpAddrMode;
                m_AddKnxFree.InitialData(contextMenuT);
            }
            else if (contextMenuT.Typ == ContextMenuItem.TypEnum.Edit)
            {
                m_EditKnxGroup.GrpAddrMode = GrpAddrMode;
                m_EditKnxGroup.InitialData(contextMenuT);
            }
            else if(contextMenuT.Typ == ContextMenuItem.TypEnum.EditRange)
            {
                m_EditKnxFree.GrpAddrMode = GrpAddrMode;
                m_EditKnxFree.InitialData(contextMenuT);
            }
            else if(contextMenuT.Typ == ContextMenuItem.TypEnum.Delete)
            {
                m_DeleteKnxElement.GrpAddrMode = GrpAddrMode;
                m_DeleteKnxElement.InitialData(contextMenuT);
            }
            else
            {
                throw new GeneralLogicException(String.Empty); 
            }
        }

        /// <summary>
        /// Called by either connector when its dirty state changes. It mirrors the flag into the
        /// info and button views.
        /// </summary>
        public void SetDirtyFlag(Boolean _DirtyFlag)
        {
            m_InfoView.SetDirtyFlag(_DirtyFlag);
            m_ButtonView.SetDirtyFlag(_DirtyFlag);
        }

        /// <summary>
        /// Only the form is disabled. It is skipped when no form presenter is registered.
        /// </summary>
        public void DisableControls()
        {
            if(m_FormGui != null)
            {
                m_FormGui.DisableControls();
            }
        }

        /// <summary>
        /// Besides re-enabling the form, it resyncs the button view with the connector's current
        /// dirty flag.
        /// </summary>
        public void EnableControls()
        {
            if (m_FormGui != null)
            {
                m_FormGui.EnableControls();
            }
            m_ButtonView.SetDirtyFlag(IsDirty);
        }

        /// <summary>
        /// Routes a DMX tree menu action to its presenter by DmxTyp. Any value not listed does
        /// nothing, because there is no default case. Sub-group edit reuses the KNX edit presenter,
        /// and sub-range edit reuses the free-layer KNX edit presenter, both given the current
        /// group address mode first. Limit edit calls InitData rather than InitialData.
        /// </summary>
        internal void DmxContextMenuAction(ContextMenuItem contextMenuT)
        {
            switch (contextMenuT.DmxTyp)
            {
                case ContextMenuItem.CmDmxTyp.CmDmxGroupAdd:
                    m_AddDmxGroupPresenter.InitialData(contextMenuT);
                    break;
                case ContextMenuItem.CmDmxTyp.CmDmxGroupEdit:
                    m_EditDmxGroupPresenter.InitialData(contextMenuT);
                    break;
                case ContextMenuItem.CmDmxTyp.CmDmxChannelAdd:
                    m_AddDmxChannelPresenter.InitialData(contextMenuT);
                    break;
                case ContextMenuItem.CmDmxTyp.CmDmxGroupDel:
                    m_DelDmxGroupPresenter.InitialData(contextMenuT);
                    break;
                case ContextMenuItem.CmDmxTyp.CmDmxChannelEdit:
                    m_EditDmxChannelPresenter.InitialData(contextMenuT);
                    break;
                case ContextMenuItem.CmDmxTyp.CmDmxLimitEdit:
                    m_EditLimitsPresenter.InitData(contextMenuT);
                    break;
                case ContextMenuItem.CmDmxTyp.CmDmxChannelDel:
                    m_DelDmxChannelPresenter.InitialData(contextMenuT);
                    break;
                case ContextMenuItem.CmDmxTyp.CmDmxObjectEdit:
                    m_EditDmxObjectPresenter.InitialData(contextMenuT);
                    break;
                case ContextMenuItem.CmDmxTyp.CmDmxGroupAddressAdd:
                    m_AddDmxGroupAddressPresenter.InitialData(contextMenuT);
                    break;
                case ContextMenuItem.CmDmxTyp.CmTransmitting:
                    m_DmxView.SetTransmitting(contextMenuT);
                    break;
                case ContextMenuItem.CmDmxTyp.CmDmxSubGroupEdit:
                    m_EditKnxGroup.GrpAddrMode = GrpAddrMode;
                    m_EditKnxGroup.InitialData(contextMenuT);
                    break;
                case ContextMenuItem.CmDmxTyp.CmDmxSubGroupDecouple:
                    m_DecoupleSubGroup.GrpAddrMode = GrpAddrMode;
                    m_DecoupleSubGroup.InitialData(contextMenuT);
                    break;
                case ContextMenuItem.CmDmxTyp.CmDmxSubRangeEdit:
                    m_EditKnxFree.GrpAddrMode = GrpAddrMode;
                    m_EditKnxFree.InitialData(contextMenuT);
                    break;
                case ContextMenuItem.CmDmxTyp.CmDmxMasterChEdit:
                    m_EditDmxMasterChannel.InitialData(contextMenuT);
                    break;

            }
        }

        /// <summary>
        /// Closes the program through the form presenter. Nothing happens if no form is registered.
        /// </summary>
        public void ProgramExit()
        {
            if(m_FormGui != null)
            {
                m_FormGui.ProgramClose();
            }
        }

        /// <summary>
        /// Flushes so the file holds every entry, then opens the log file with the program the
        /// shell associates with it. Any failure to open it is swallowed. The level captured
        /// beforehand is assigned back in the finally block whether or not opening worked.
        /// </summary>
        public void LogShow()
        {
           CheckLog();
            ETTLogLevel logLevelTemp = m_Log.LogLevel;
            try
            {
                m_Log.Flush();
                System.Diagnostics.Process.Start(m_Log.FilePath);
            }
            catch
            {
            }
            finally
            {
                m_Log.LogLevel = logLevelTemp;
            }
        }


        /// <summary>
        /// If the log raises LevelChanged for this assignment, the handler saves the new level to
        /// the profile and shows it on the button view.
        /// </summary>
        public void SetLogLevel(ETTLogLevel _LogLevel)
        {
            CheckLog();
            m_Log.LogLevel = _LogLevel;
        }

        /// <summary>
        /// Returns the connector's load result. The group address mode is pushed to the views even
        /// when loading fails. On success the dirty flag is cleared after the gateway mode has been
        /// written back, so a freshly loaded project starts clean and remembers its path.
        /// </summary>
        public Boolean LoadProject(String path)
        {
            Boolean result = m_DataConnector.GetDataFromPersistence(path);
            SetGroupAdressMode(GrpAddrMode);
            if (result)
            {
                UnsavedUnknown = false;
                SetFormGuiCaption(path);
                SetDmxGatewayMode(m_DataConnector.GetDmxGatewayMode());
                m_DataConnector.IsDirty = false;
                RefreshDmxTree();
                RefreshKnxTree();

                ActualLoadedPath = path;
            }

            return result;
        }
        
        /// <summary>
        /// Reads the project file from the device over FTP, using the IP address in the current
        /// XPort data, and deserializes it. The loaded data replaces the current project only when
        /// the stream and the deserialized root are both non-null; otherwise the method returns
        /// false and the project is left as it was.
        /// </summary>
        public Boolean ReconstructProject()
        {
            Boolean result = false;
            ALBEZOFtpRequest test = new ALBEZOFtpRequest();
            XPortData tempXPortData;
            tempXPortData = m_DataConnector.GetXPortData();

            ALBEZOFtpCommunicator ettFtpComm = new ALBEZOFtpCommunicator();

            ettFtpComm.IPAddr = tempXPortData.IPAddr;
            // The communicator's exceptions, errors, info and debug messages are routed into this
            // class's log handlers.
            ettFtpComm.MsgException += new EventHandler<EventException>(EventHandler_MsgException);
            ettFtpComm.MsgError += new EventHandler<EventString>(EventHandler_MsgError);
            ettFtpComm.MsgInfo += new EventHandler<EventString>(EventHandler_MsgInfo);
            ettFtpComm.MsgDebug += new EventHandler<EventString>(EventHandler_MsgDebug);

            ettFtpComm.UseAuthentication = true;
            ettFtpComm.User = "ftp";
            ettFtpComm.Password = "<FTP_PASSWORD>";


            Stream dataStream = ettFtpComm.ReadFile("/ProjectFile.proj");
            Serializer serializer = new Serializer();
            DataRoot dataOut = null;

            if(dataStream != null)
            {
                dataOut = serializer.Deserialize(dataStream);
            }

            if(dataOut != null)
            {
                // The old project is cleared before the fetched root is installed.
                m_DataConnector.ClearProject();
                m_DataConnector.SetDataRoot(dataOut);

                SetGroupAdressMode(GrpAddrMode);

                // The fetched project has no local file, so it is marked both unsaved and dirty
                // and the caption is cleared.
                UnsavedUnknown = true;
                SetFormGuiCaption(String.Empty);

                SetDmxGatewayMode(this.m_DataConnector.GetDmxGatewayMode());
                m_DataConnector.IsDirty = true;

                RefreshDmxTree();
                RefreshKnxTree();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Keeps a most-recent-last list of at most four paths, and an empty path is ignored.
        /// Example: [a,b,c,d] then opening b gives [a,c,d,b]. Opening e then gives [a,c,d,b,e], and
        /// the first entry is dropped to leave [c,d,b,e].
        /// </summary>
        public void FillLastLoadedProjects(String path)
        {
            if(path != String.Empty)
            {
                List<String> profileData = m_Profile.GetStringList("LAST_OPEN_PROJECTS");

                if(!profileData.Contains(path))
                {
                    profileData.Add(path);
                }
                else
                {
                    profileData.Remove(path);
                    profileData.Add(path);
                }

                if (profileData.Count > 4)
                {
                    profileData.RemoveAt(0);
                }

                m_Profile.SetStringList("LAST_OPEN_PROJECTS", "LAST_OPEN_PROJECTS", profileData);
            }
        }

        /// <summary>
        /// Clears the current project and applies the given gateway mode to the data root fetched
        /// before the clear. The result is clean and unsaved, with an empty caption. Any exception
        /// is caught and only its stack trace is logged.
        /// </summary>
        public void LoadProject(DmxGatewayMode dmxGatewayMode)
        {
            try
            {
            DataRoot dataT = m_DataConnector.GetDataRoot();
            UnsavedUnknown = true;
            m_DataConnector.ClearProject();

            dataT.DmxGatewayMode = dmxGatewayMode;
            m_DataConnector.IsDirty = false;
            SetDmxGatewayMode(dmxGatewayMode);
            SetFormGuiCaption(String.Empty);
            RefreshDmxTree();
            RefreshKnxTree();
            }
            catch(Exception ex)
            {
                m_Log.WriteLine(ETTLogLevel.Error, "LoadProject failed: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// The caption and the connector's file path are set before writing, and the data is
        /// persisted to that path. This method does not change the dirty flag or ActualLoadedPath.
        /// </summary>
        public void SaveProject(String filePath)
        {
            UnsavedUnknown = false;
            SetFormGuiCaption(filePath);
            m_DataConnector.FilePath = filePath;
            m_DataConnector.PersistAllData(filePath);
        }

        /// <summary>
        /// Both the ETS import and export presenters get the same mode; either one is skipped if it
        /// is not registered.
        /// </summary>
        public void InitImport(ImportExportMode importExportMode)
        {
            if(m_EtsImport != null)
            {
                m_EtsImport.Init(importExportMode);
            }

            if (m_EtsExport != null)
            {
                m_EtsExport.Init(importExportMode);
            }
        }

        /// <summary>
        /// Rebuilds the DMX tree if that view exists, and always refreshes the info view so its
        /// figures follow the tree.
        /// </summary>
        public void RefreshDmxTree()
        {
            if(m_DmxView != null)
            {
                m_DmxView.RefreshTree();
            }
            RefreshInfoView();
        }


        /// <summary>
        /// Translate runs after the rebuild so that newly created nodes get translated labels.
        /// </summary>
        public void RefreshKnxTree()
        {
            if(m_KnxView != null)
            {
                m_KnxView.RefreshTree(GrpAddrMode);
                m_KnxView.Translate();
            }
            RefreshInfoView();
        }
        

        internal void RefreshInfoView()
        {
            if(m_InfoView != null)
            {
                m_InfoView.RefreshView();
            }
        }


        /// <summary>
        /// A deletion in one view removes the matching sub-group references in the other view. A
        /// sender of any other type is ignored.
        /// </summary>
        internal void DeleteAllSubGrRefs(object sender,KnxAddressData deleteObj)
        {
            if(sender is KnxViewPresenter)
            {
                m_DmxView.DeleteAllSubGrRefs(deleteObj);
            }
            else if(sender is DmxViewPresenter)
            {
                m_KnxView.DeleteAllSubGrRefs(deleteObj);
            }
        }

        internal void EventPCIPAddress()
        {
            if (m_ButtonView != null)
            {
                m_ButtonView.EventPCIPAddress();
            }
        }

        /// <summary>
        /// Adds the observer to the DMX view and returns that presenter so the caller can use it
        /// directly. The DMX view must already be registered.
        /// </summary>
        internal DmxViewPresenter RegisterDmxObserver(IDmxObserver observer)
        {
            m_DmxView.RegisterObserver(observer);
            return m_DmxView;
        }

        internal KnxViewPresenter RegisterKnxObserver(IKnxObserver mainWindowPresenter)
        {
            m_KnxView.RegisterObserver(mainWindowPresenter);
            return m_KnxView;
        }
    }

    /// <summary>
    /// A node record for DMX trees, carrying its kind, display data, expansion state and an
    /// attached data object. The parameterless constructor makes ChildNodes an empty list and the
    /// typed one chains to it. ParentNode is not set by either constructor.
    /// </summary>
    public class NodePropertyDmx : NodeProperty
    {
        public DmxTyp Typ { get; set; }
        public ChannelNodeTyp ChannelNodeTyp { get; set; }
        public Boolean IsExpanded { get; set; }
        public String FullPath { get; set; }
        public String Name { get; set; }
        public Boolean Overlaid { get; set; }
        public ushort Size { get; set; }
        public List<NodePropertyDmx> ChildNodes { get; set; }
        public NodePropertyDmx ParentNode { get; set; }

        public Object DataObject { get; set; }

        public NodePropertyDmx() : base()
        {
           ChildNodes = new List<NodePropertyDmx>();
        }

        public NodePropertyDmx(DmxTyp typ) : this()
        {
            Typ = typ;
        }
    }
}
