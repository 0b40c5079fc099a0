/*
 * Fills the Text of Windows Forms controls, tool strip items and grid column headers with strings
 * looked up through the internal Translator held in m_Translator. TranslateControl and
 * TranslateUserControl walk the non-public fields of a container by reflection and pass each field
 * value to TranslateObject. TranslateObject picks a handler by runtime type, skips some types and
 * warns about values it cannot handle. Every lookup uses the caller's namespace, the container's
 * Name as region and the item's Name as input. The m_Translator_* handlers re-raise the
 * translator's events from this object, and EditorTranslateItem offers a dialog for entering a
 * missing text.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using ZALNOVIO.ALBEZO.Core.Events;
using ZALNOVIO.ALBEZO.Language.Events;
using ZALNOVIO.ALBEZO.Language.Forms;
using ZALNOVIO.ALBEZO.Language.Translate;


//-----------------------------------------------------------------------------

namespace ZALNOVIO.ALBEZO.Language
{
    public class ETTTranslatorBase
    {
        #region "Protected"
        //+++++++++++++++++++++++++++++++++++++++

        //--- Fields ---------------------------------
        protected static ETTTranslator m_Instance = null;

        //--- Methods --------------------------------

        //-------------------------------------
        protected void fireWarningMsg(string _Text)
        {
            if (this.WarningMsg == null)
                return;

            this.WarningMsg(this, new EventString(_Text));
        }

        //-------------------------------------
        protected void fireExceptionMsg(Exception _Exception)
        {
            if (this.ExceptionMsg == null)
                return;

            this.ExceptionMsg(this, new EventException(_Exception));
        }

        //-------------------------------------
        protected void m_Translator_LanguageChanged(object sender, EventArgs e)
        {
            if (this.LanguageChanged == null)
                return;

            this.LanguageChanged(sender, e);
        }

        //-------------------------------------
        protected void m_Translator_NoTranslationFound(object sender, EventTranslation e)
        {
            if (this.NoTranslationFound == null)
                return;

            this.NoTranslationFound(sender, e);
        }

        //-------------------------------------
        protected void m_Translator_WarningMsg(object sender, EventString e)
        {
            if (this.WarningMsg == null)
                return;

            this.WarningMsg(sender, e);
        }

        //-------------------------------------
        protected void m_Translator_ExceptionMsg(object sender, EventException e)
        {
            if (this.ExceptionMsg == null)
                return;

            this.ExceptionMsg(sender, e);
        }

        //-------------------------------------
        private void Translate(string _NameSpace, string _ParentName,
                              Control _Item)
        {
            if (string.IsNullOrEmpty(_Item.Name))
                throw new Exception("Control without Name");

            _Item.Text = m_Translator.Translate(_NameSpace, _ParentName,
                                                _Item.Name);
        }

        //-------------------------------------
        private void Translate(string _NameSpace, string _ParentName,
                               ToolStripStatusLabel _Item)
        {
            if (string.IsNullOrEmpty(_Item.Name))
                throw new Exception("ToolStripStatusLabel without Name");

            _Item.Text = m_Translator.Translate(_NameSpace, _ParentName,
                                                _Item.Name);
        }

        //-------------------------------------
        private void Translate(string _NameSpace, string _ParentName,
                               ToolStripMenuItem _Item)
        {
            if (string.IsNullOrEmpty(_Item.Name))
                throw new Exception("ToolStripMenuItem without Name");

            _Item.Text = m_Translator.Translate(_NameSpace, _ParentName, _Item.Name);
        }

        //-------------------------------------
        private void Translate(string _NameSpace, string _ParentName,
                               ToolStrip _Item)
        {
            if (string.IsNullOrEmpty(_Item.Name))
                throw new Exception("ToolStrip without Name");

            foreach (ToolStripItem oItem in _Item.Items)
            {
                this.TranslateObject(_NameSpace, _ParentName, oItem);
            }
        }

        //-------------------------------------
        private void Translate(string _NameSpace, string _ParentName,
                               DataGridView _Item)
        {
            if (string.IsNullOrEmpty(_Item.Name))
                throw new Exception("DataGridView without Name");

            foreach (DataGridViewColumn ocol in _Item.Columns)
            {
                ocol.HeaderText = m_Translator.Translate(_NameSpace, _ParentName,
                                                         ocol.Name);
            }
        }

        //-------------------------------------
        protected bool EditorTranslateItem(ref TranslatorItem _Item)
        {
            FormEditTranslateItem Dialog = new FormEditTranslateItem();
            Dialog.Position = _Item.Position;
            Dialog.Input = _Item.Input;
            Dialog.Output = _Item.Output;
            Dialog.Language = m_Translator.Language;

            if (Dialog.ShowDialog() == DialogResult.OK)
            {
                _Item.Output = Dialog.Output;
                return true;
            }

            return false;
        }

        //-------------------------------------
        protected void TranslateObject(string _NameSpace, string _ParentName,
                                       object _Object)
        {
            if (_Object == null)
                return;

            if (_Object is StatusStrip)
                return;

            if (_Object is ContextMenuStrip)
                return;

            if (_Object is MenuStrip)
                return;

            if (_Object is MainMenu)
                return;

            if (_Object is ComboBox)
                return;

            if (_Object is UpDownBase)
                return;

            if (_Object is SplitContainer)
                return;

            if (_Object is TreeView)
                return;

            if (_Object is TableLayoutPanel)
                return;

            if (_Object is ToolStrip)
            {
                this.Translate(_NameSpace, _ParentName, _Object as ToolStrip);
                return;
            }

            if (_Object is ToolStripStatusLabel)
            {
                this.Translate(_NameSpace, _ParentName, 
                               _Object as ToolStripStatusLabel);
                return;
            }

            if (_Object is ToolStripMenuItem)
            {
                this.Translate(_NameSpace, _ParentName, 
                               _Object as ToolStripMenuItem);
                return;
            }

            // ToolStripButton is handled inline under the same rule as the other tool strip items:
            // a Name is required, and that Name is the key.
            if (_Object is ToolStripButton)
            {
                ToolStripButton Button = _Object as ToolStripButton;
                if (string.IsNullOrEmpty(Button.Name))
                    throw new Exception("ToolStripButton without Name");

                Button.Text = m_Translator.Translate(_NameSpace, _ParentName, 
                                                    Button.Name);
                return;
            }

            if (_Object is DataGridView)
            {
                this.Translate(_NameSpace, _ParentName, 
                               _Object as DataGridView);
                return;
            }

            // Any other control, for example a Label or Button, gets its Text from the lookup of
            // its Name.
            if (_Object is Control)
            {
                this.Translate(_NameSpace, _ParentName, _Object as Control);
                return;
            }

            // Values that are neither controls nor tool strip items end here, for example a
            // component container or a string field. A failing WarningMsg handler is swallowed so
            // that the walk goes on with the next field.
            try
            {
                fireWarningMsg("Object '" + _Object.ToString() + "' not translated!");
            }
            catch { }
        }

        //-------------------------------------


        //+++++++++++++++++++++++++++++++++++++++
        #endregion

        //-------------------------------------
        #region "Protected"
        //+++++++++++++++++++++++++++++++++++++++

        //--- Fields ---------------------------------
        internal Translator m_Translator;

        //--- Methods --------------------------------

        //-------------------------------------
        public void TranslateUserControl(string _NameSpace,
                                        UserControl _UserControl)
        {
            if (string.IsNullOrEmpty(_UserControl.Name))
                throw new Exception("UserControl without Name");

            foreach (FieldInfo fiInfo in _UserControl.GetType().
                     GetFields(BindingFlags.NonPublic | BindingFlags.Instance |
                               BindingFlags.Static))
            {
                // Mono's Windows Forms keeps internal fields that .NET keeps private; only the
                // fields of the program's own classes are translated, as on .NET.
                if (fiInfo.DeclaringType.Assembly == typeof(Control).Assembly)
                    continue;
                this.TranslateObject(_NameSpace, 
                                     _UserControl.Name, 
                                     fiInfo.GetValue(_UserControl));
            }
        }

        //-------------------------------------
        public void TranslateControl(string _NameSpace,
                                    Control _Control)
        {
            if (string.IsNullOrEmpty(_Control.Name))
                throw new Exception("Control without Name");

            foreach (FieldInfo fiInfo in _Control.GetType().
                     GetFields(BindingFlags.NonPublic | BindingFlags.Instance |
                               BindingFlags.Static))
            {
                // as in TranslateUserControl
                if (fiInfo.DeclaringType.Assembly == typeof(Control).Assembly)
                    continue;
                this.TranslateObject(_NameSpace,
                                     _Control.Name,
                                     fiInfo.GetValue(_Control));
            }
        }

        //-------------------------------------
        #endregion

        //-------------------------------------
        #region "Public"
        //+++++++++++++++++++++++++++++++++++++++

        //--- Events ---------------------------------
        //- - - - - - - - - - - - -
        public event EventHandler<EventArgs> LanguageChanged;

        //- - - - - - - - - - - - -
        public event EventHandler<EventTranslation> NoTranslationFound;

        //- - - - - - - - - - - - -
        public event EventHandler<EventString> WarningMsg;

        //- - - - - - - - - - - - -
        public event EventHandler<EventException> ExceptionMsg;


        //+++++++++++++++++++++++++++++++++++++++
        #endregion

        //-------------------------------------
    }
}
