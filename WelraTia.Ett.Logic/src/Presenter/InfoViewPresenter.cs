/*
 * Fills an info panel from the shared MainLogic state: the DMX gateway mode with its translated
 * label, the unsaved-changes flag, the KNX object and connection counts, the DMX master connection
 * count and the gateway IP address. RefreshView pulls every value at once, while the public
 * setters let other code push a single value. Mode labels come from a small text collection built
 * on first use. Translate has the view translate that collection and then refreshes, so the labels
 * follow the language.
 */
using ZALNOVIO.ALBEZO.Core.Logging;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Logic.GuiInterfaces;

namespace WelraTia.Ett.Logic.Presenter
{
    public class InfoViewPresenter
    {
        #region Felder
        /// <summary>
        /// Every setter writes into this view's properties; the presenter keeps no copies of the
        /// values it shows.
        /// </summary>
        private IInfoView m_View;
        private MainLogic m_MainLogic;
        private DataConnector m_DCon;
        private DataConnectorDmx m_DConDmx;
        /// <summary>
        /// Labels for the two gateway modes. CheckTranslatedTexte builds this collection on first
        /// need and reuses it afterwards.
        /// </summary>
        private ZALNOVIO.ALBEZO.Language.ETTTranslatedTextCollection m_Texte;
        #endregion

        #region Kon- und Destruktor
        public InfoViewPresenter(IInfoView view)
        {
            m_View = view;

            // The shared MainLogic instance supplies every value RefreshView shows. The cast gives
            // access to its concrete members such as DmxGwMode and XPortData.
            m_MainLogic = (MainLogic)MainLogic.GetInstance;
            m_MainLogic.RegisterObject(this);

            m_DCon = DataConnector.GetInstance();
            m_DConDmx = DataConnectorDmx.GetInstance();
        }
        #endregion

        #region Konstanten
        const string DMX_MODE_GATEWAY_MASTER = "DMXModeGatewayMaster";
        const string DMX_MODE_GATEWAY_SLAVE = "DMXModeGatewaySlave";
        #endregion

        /// <summary>
        /// Fixed upper bounds exposed to callers. This presenter does not compare the counts
        /// against them itself.
        /// </summary>
        public int FixValues_MAX_KNX_OBJECTS
        {
            get
            {
                return 1024;
            }
        }

        public int FixValues_MAX_KNX_CONNECTIONS
        {
            get
            {
                return 2000;
            }
        }

        public int FixValues_MAX_DMX_MASTER_CONNECTIONS
        {
            get
            {
                return 200;
            }
        }

        /// <summary>
        /// Reads the current state from MainLogic and pushes each value to the view. It ends by
        /// blanking the info line, so an old message does not survive a refresh.
        /// </summary>
        public void RefreshView()
        {
            SetDmxGatewayMode(m_MainLogic.DmxGwMode);
            SetDirtyFlag(m_MainLogic.IsDirty);
            SetKnxObjectStatus(m_MainLogic.KNXObjects);
            SetKnxObjectConnections(m_MainLogic.KNXConnections);
            SetDmxMasterCounter( m_MainLogic.DmxMasterConnections);
            SetGatewayIPStatus(m_MainLogic.XPortData.IPAddr);
            ClearStatusInfo();
        }

        private void SetDmxMasterCounter(int dmxMasterConnections)
        {
            m_View.DmxMasterConnections= dmxMasterConnections;
        }

        private void CheckTranslatedTexte()
        {
            // Runs only once per presenter; later calls find the collection and return. This lets
            // SetDmxGatewayMode work even before Translate has been called.
            if (this.m_Texte == null)
            {
                this.m_Texte = new ZALNOVIO.ALBEZO.Language.ETTTranslatedTextCollection();
                this.m_Texte.Add(DMX_MODE_GATEWAY_MASTER);
                this.m_Texte.Add(DMX_MODE_GATEWAY_SLAVE);
            }
        }

        public void Translate()
        {
            CheckTranslatedTexte();
            // The view translates the collection under the "Texte" key. The refresh afterwards
            // re-reads the mode label from the now translated texts.
            this.m_View.Translate("Texte", this.m_Texte);
            this.RefreshView();
        }

        private void SetGatewayIPStatus(string _IPAddress)
        {
            m_View.IPAddr = _IPAddress;
        }

        public void SetDirtyFlag(bool _DirtyFlag)
        {
            m_View.Dirty = _DirtyFlag;
        }

        public void SetKnxObjectConnections(int _KNXConnections)
        {
            m_View.KNXConnections = _KNXConnections;
        }

        public void SetKnxObjectStatus(int _KNXObjects)
        {
            m_View.KNXObjects = _KNXObjects;
        }

        private void ClearStatusInfo()
        {
            m_View.Info = string.Empty;
        }

        public void SetDmxGatewayMode(DmxGatewayMode _Mode)
        {
            this.CheckTranslatedTexte();

            switch (_Mode)
            {
                case DmxGatewayMode.Master:
                    m_View.StatusMode = this.m_Texte.Value(DMX_MODE_GATEWAY_MASTER);
                    m_View.MasterInfoVisible = true;
                    break;
                case DmxGatewayMode.Slave:
                    m_View.StatusMode = this.m_Texte.Value(DMX_MODE_GATEWAY_SLAVE);
                    m_View.MasterInfoVisible = false;
                    break;
                // Any other mode shows a placeholder and leaves MasterInfoVisible as it was.
                default:
                    m_View.StatusMode = "***";
                    break;
            }
        }

        public void SetXPortData(ZALNOVIO.ALBEZO.XPort.XPortData XPortData)
        {
            m_View.IPAddr = XPortData.IPAddr;
        }

        /// <summary>
        /// Forwards the view's IP address request to MainLogic; nothing is changed here.
        /// </summary>
        public void EventIPAddr()
        {
            m_MainLogic.EventPCIPAddress();
        }
    }
}
