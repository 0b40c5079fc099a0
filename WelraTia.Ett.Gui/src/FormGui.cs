/*
 * Main application window: it hosts the views laid out in the designer and hands its load, shown
 * and closing events to a FormGuiPresenter, which gets this form through the IFormGui members
 * below. Calls that may arrive from other threads, such as the busy cursor, caption, translation
 * and closing, are run on the UI thread through Invoke before they touch the form. The profile and
 * translator singletons are fetched lazily on the first translation, and the language is read from
 * the profile's Setup/Language entry at that moment.
 */
using ZALNOVIO.ALBEZO.Language;
using ZALNOVIO.ALBEZO.Profile;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace WelraTia.Ett.Gui
{
    public partial class FormGui : Form, IFormGui
    {
        private ETTTranslator m_Translator = null;
        private TranslatedTexte m_Texte = null;
        private WelraTia.Ett.Logic.Presenter.FormGuiPresenter m_Presenter = null;
        private ETTProfile m_Profile = null;
        /// <summary>
        /// Command-line arguments as passed to the constructor, handed back unchanged by GetArgs.
        /// </summary>
        private string[] m_Args = null;

        #region "Konstruktor" 
        /**************************************************/
        public FormGui(string[] args)
        {
            Cursor.Current = Cursors.WaitCursor;
            m_Args = args;
            // The controls are built before the presenter is constructed with this form, so they
            // already exist when the presenter receives it.
            InitializeComponent();
            m_Presenter = new WelraTia.Ett.Logic.Presenter.FormGuiPresenter(this);

            string pathStr = Application.StartupPath;
            // Makes the executable's folder the process working directory, so relative paths used
            // later resolve against it and not against the folder the program was started from.
            Directory.SetCurrentDirectory(pathStr);
        }
        #endregion

        #region Event - Handling
        /**************************************************/
        private void FormGui_Load(object sender, EventArgs e)
        {
            // Event muss im Presenter ausgearbeitet werden
            m_Presenter.GuiLoad();
        }
        /**************************************************/
        public void DisableControls()
        {
            DisableControls(this);
        }
        /**************************************************/
        private void DisableControls(Control con)
        {
            foreach (Control item in con.Controls)
            {
                DisableControls(item);
            }
            Enabled = false;
        }
        /**************************************************/
        public void EnableControls()
        {
            EnableControls(this);
        }
        /**************************************************/
        public void BusyMouse(bool isBusy)
        {
            // When called from a worker thread, the same call is re-run synchronously on the UI
            // thread through Invoke, and the caller waits until the cursor has changed.
            if (InvokeRequired)
            {
                Invoke(new EventHandler(delegate
                {
                    BusyMouse(isBusy);
                }));
            }
            else
            {
                if (isBusy)
                {
                    Cursor = Cursors.WaitCursor;
                }
                else
                {
                    Cursor = Cursors.Default;
                }
            }
        }
        /**************************************************/
        private void EnableControls(Control con)
        {
            // Enables the control and then each ancestor through Parent, stopping at the first
            // null parent; child controls are not visited.
            if (con != null)
            {
                con.Enabled = true;
                EnableControls(con.Parent);
            }
        }
        /**************************************************/
        private void FormGui_Shown(object sender, EventArgs e)
        {
            m_Presenter.GuiShown();
        }

        /**************************************************/
        private void FormGui_FormClosing(object sender, FormClosingEventArgs e)
        {
            // e.Cancel is a property and cannot be passed by ref, so it is copied to a local,
            // handed to the presenter and written back; a true value keeps the form open.
            bool cancel = e.Cancel;
            m_Presenter.GuiClosing(ref cancel);
            e.Cancel = cancel;
        }
        #endregion

        #region Implementation - IFormGui
        /**************************************************/
        public string[] GetArgs()
        {
            return this.m_Args;
        }
        /**************************************************/
        public void ShowNotification(string p)
        {
            // The same string is used as both the message and the title of the exclamation box.
            string text = p;
            string caption = p;
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            MessageBoxIcon icon = MessageBoxIcon.Exclamation;
            MessageBox.Show(text, caption, buttons, icon);
        }
        /**************************************************/
        public void DoProgramClose()
        {
            this.Close();
        }
        /**************************************************/
        private delegate void DelegateVoid();

        /**************************************************/
        private void CheckProfile()
        {
            if (m_Profile == null)
            {
                m_Profile = ETTProfile.Instance;
            }
        }
        /**************************************************/
        private string CheckTranslator()
        {
            if (m_Translator == null)
            {
                CheckProfile();
                m_Translator = ETTTranslator.Instance;
                string language = string.Empty;
                // The language setting is read only when the translator is first created; later
                // calls reuse the already loaded language.
                language = m_Profile.GetString("Setup", "Language");
                m_Translator.Load(language);
            }
            // Returns the namespace computed from this method's own MethodBase, which DoTranslate
            // uses as the key when translating the form.
            return ETTTranslator.NameSpace(MethodBase.GetCurrentMethod());
        }
        /**************************************************/
        private void DoTranslate()
        {
            string name = CheckTranslator();
            m_Translator.Translate(name, (this));
            // The TranslatedTexte singleton is fetched once and refreshed on every call.
            if(m_Texte == null) m_Texte = TranslatedTexte.Instance;
            m_Texte.Translate();
        }
        /**************************************************/
        public void SetCaption(string caption)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler(delegate
                {
                    SetCaption(caption);
                }));
            }
            else
            {
                Text = caption;
            }
        }
        /**************************************************/
        public string GetActualCaption()
        {
            return this.Text;
        }
        /**************************************************/
        public void Translate()
        {
            // Unlike SetCaption, this always goes through Invoke, even on the UI thread, and
            // blocks until DoTranslate has finished.
            this.Invoke(new DelegateVoid(this.DoTranslate), new object[] { });
        }
        /**************************************************/
        public void ProgramClose()
        {
            this.Invoke(new DelegateVoid(this.DoProgramClose), new object[] { });
        }
        #endregion
    }
}
