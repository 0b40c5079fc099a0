/*
 * Status bar control showing the mode, an unsaved-changes mark, KNX object and connection counts,
 * DMX master connections, the PC IP address and free info text, each set through the write-only
 * properties of the IInfoView interface. The maximum counts are read from an InfoViewPresenter
 * once at construction, and the count setters show the used value next to the remaining headroom.
 * Label texts come from the TranslatedTexte singleton, which Translate loads lazily, so the
 * setters that read it need Translate, or the KNXObjects setter, to have run first.
 */
using ZALNOVIO.ALBEZO.Language;
using System;
using System.Net;

using Gui2Presenter = WelraTia.Ett.Logic.Presenter.InfoViewPresenter;
using Interfaces = WelraTia.Ett.Logic.GuiInterfaces.IInfoView;

namespace WelraTia.Ett.Gui
{

    public partial class InfoView : System.Windows.Forms.UserControl , Interfaces 
    {
        #region "private Variablen"
        /**************************************************/
        private string m_IPAddr = IPAddress.Any.ToString();
        private Gui2Presenter m_Presenter = null;
        private TranslatedTexte m_Texte = null;
        private int m_MaxKNXObjects = 0;
        private int m_MaxKNXConnections = 0;
        private int m_MaxDmxMasterConnections = 0;
        #endregion

        #region "public Properties"
        /**************************************************/
        public bool Dirty
        {
            set 
            { 
                status_Dirty.Text = value ? "*" : " " ; 
            }
        }
        /**************************************************/
        public int KNXObjects
        {
            set
            {
                Translate();
                // Shows the used and remaining counts: with 3 objects and a maximum of 10, the
                // text reads "label: 3/7". A value above the maximum gives a negative remainder.
                status_KNXObjects.Text = String.Format("{0}: {1}/{2}", m_Texte.StatusToolTips_KNXObjects, value, m_MaxKNXObjects - value);
            }
        }
        /**************************************************/
        public int KNXConnections
        {
            // Relies on m_Texte having been set by an earlier Translate call and uses the same
            // used/remaining format as KNXObjects.
            set { status_KNXConnections.Text = String.Format("{0}: {1}/{2}", m_Texte.StatusToolTips_KNXConnections, value, m_MaxKNXConnections - value); }
        }
        /**************************************************/
        public int DmxMasterConnections
        {
            set { status_DmxMasterConnections.Text = String.Format("{0}: {1}/{2}", m_Texte.StatusToolTips_DmxMasterConnections, value, m_MaxDmxMasterConnections - value); }
        }
        /**************************************************/
        public bool MasterInfoVisible
        {
            set { status_DmxMasterConnections.Visible = value; }
        }

        /**************************************************/
        public string StatusMode
        {
            set { status_Mode.Text = value; }
        }

        /**************************************************/
        public string IPAddr
        {
            // Also stores the raw address, so a right-click on the label can open it in a browser.
            set { m_IPAddr = value; status_IPAddr.Text = String.Format("{0}: {1}", m_Texte.StatusToolTips_PCIPAddress, value); }
        }

        /**************************************************/
        public string Info
        {
            set { status_Info.Text = value; }
        }

        /**************************************************/
        private void status_IPAddr_Click(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                try
                {
                    string url = "http://" + m_IPAddr;
                    System.Diagnostics.Process.Start(url);
                }
                catch { }
                return;
            }


            m_Presenter.EventIPAddr();
        }
        #endregion

        #region "Konstruktor"
        /**************************************************/
        public InfoView()
        {
            InitializeComponent();

            m_Presenter = new Gui2Presenter(this);
            // The maximums are copied once here and used by every count setter to compute the
            // remaining value.
            m_MaxKNXObjects = m_Presenter.FixValues_MAX_KNX_OBJECTS;
            m_MaxKNXConnections = m_Presenter.FixValues_MAX_KNX_CONNECTIONS;
            m_MaxDmxMasterConnections = m_Presenter.FixValues_MAX_DMX_MASTER_CONNECTIONS;
        }
        #endregion
        #region "private Methoten"

        /**************************************************/
        private void CheckTranslatedTexte()
        {
            if (m_Texte == null)
            {
                m_Texte = TranslatedTexte.Instance;
            }

        }
        #endregion

        #region Implements IInfoView
        /**************************************************/
        public void Translate()
        {
            CheckTranslatedTexte();

            // Only the tool tips are set here; the visible label texts are rebuilt the next time
            // the matching property is assigned.
            status_Mode.ToolTipText = m_Texte.StatusToolTips_Mode;
            status_Dirty.ToolTipText = m_Texte.StatusToolTips_Dirty;
            status_KNXObjects.ToolTipText = m_Texte.StatusToolTips_KNXObjects;
            status_KNXConnections.ToolTipText = m_Texte.StatusToolTips_KNXConnections;
            status_DmxMasterConnections.ToolTipText = m_Texte.StatusToolTips_DmxMasterConnections;
            status_IPAddr.ToolTipText = m_Texte.StatusToolTips_PCIPAddress;
            status_Info.ToolTipText = m_Texte.StatusToolTips_Info;
        }
        /**************************************************/
        public void Translate(string _Name, ETTTranslatedTextCollection _Texte)
        {
            this.Translate();

            ETTTranslator __translator = ETTTranslator.Instance;
            // After the tool tips are refreshed, the namespace is derived from this method's own
            // MethodBase and passed, with the caller's name and text collection, to the shared
            // translator.
            string __ns = ETTTranslator.NameSpace(System.Reflection.MethodBase.GetCurrentMethod());
            __translator.Translate(__ns, _Name, _Texte);
        }
        #endregion
    }
}
