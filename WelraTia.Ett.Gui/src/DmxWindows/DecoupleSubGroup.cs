/*
 * A dialog panel that lists elements in a read-only box under a warning and passes the OK decision
 * to a DecoupleSubGroupPresenter, while Cancel only closes the hosting form. The constructor
 * builds the controls, translates them, and only then creates the presenter with this control as
 * its IDecoupleSubGroup view. SetTextBox and CloseWindow are the operations that view interface
 * offers. The Return and Escape keys run the same handlers as the OK and Cancel buttons.
 */
using System;
using System.Windows.Forms;
using ZALNOVIO.ALBEZO.Language;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;

namespace WelraTia.Ett.Gui.DmxWindows
{
    /// <summary>
    /// Gui panel to decouple a subgroup or subfolder.
    /// </summary>
    public class DecoupleSubGroup : UserControl, IDecoupleSubGroup
    {
        /// <summary>
        /// Designer-created controls; they are null until InitializeComponent runs.
        /// </summary>
        private Button button_Cancel;
        private GroupBox grBox_Decouple;
        private Label label_WarningMessage;
        private TextBox textBox_Elements;
        private Button button_Ok;
        #region member variables
        /// <summary>
        /// The presenters
        /// </summary>
        private DecoupleSubGroupPresenter m_Presenter = null;
        #endregion
        /// <summary>
        /// Holds designer components so that Dispose can release them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Creates new instance of <see cref="DecoupleSubGroup"/>.
        /// </summary>
        public DecoupleSubGroup()
        {
            // needed by Windows-Forms.
            this.InitializeComponent();
            // Translation works on the controls InitializeComponent just created, so it must come
            // after it. The presenter is built last, so any view call it makes finds translated
            // controls.
            Translate();

            // create parts of MVP in the right order:
            this.m_Presenter = new DecoupleSubGroupPresenter((IDecoupleSubGroup)this);
        }

        /// <summary>
        /// Translates the controls on form
        /// </summary>
        private void Translate()
        {
            // The translation key is derived by reflection from the current method, and the whole
            // control is passed so that its child controls can be translated too.
            ETTTranslator.Instance.TranslateUserControl(ETTTranslator.NameSpace(System.Reflection.MethodInfo.GetCurrentMethod()), this);
        }

        /// <summary>
        /// Set Textbox elements
        /// </summary>
        /// <param name="name">elements</param>
        public void SetTextBox(string[] name)
        {
            // Each array element becomes one line of the multiline box, replacing earlier content,
            // so {"A","B"} shows A and B on two lines.
            textBox_Elements.Lines = name;
        }

        /// <summary>
        /// Set Textbox elements
        /// </summary>
        /// <param name="name">element</param>
        public void SetTextBox(string name)
        {
            // Replaces the whole box content with one string.
            textBox_Elements.Text = name;
        }

        /// <summary>
        /// Close this window.
        /// </summary>
        public void CloseWindow()
        {
            ((Form)TopLevelControl).Close();
        }

        /// <summary>
        /// Called when key is pressed.
        /// </summary>
        /// <param name="msg">not used</param>
        /// <param name="keyData">Send command.</param>
        /// <returns>Did command execute?</returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Return acts like clicking OK and Escape like clicking Cancel. Returning true marks
            // the key as handled, so it does not reach the focused control.
            if (keyData == Keys.Return)
            {
                ok_button_Click(new object(), new EventArgs());
            }
            else if (keyData == Keys.Escape)
            {
                Cancle_button_Click(new object(), new EventArgs());
            }
            else
            {
                // Other keys are reported as not handled here.
                return false;
            }

            return true;
        }


        /// <summary>
        /// Called when cancle button is clicked.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        private void Cancle_button_Click(object sender, EventArgs e)
        {
            // Cancel only closes the hosting form and never involves the presenter.
            this.CloseWindow();
        }

        /// <summary>
        /// Called when ok button is clicked.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        private void ok_button_Click(object sender, EventArgs e)
        {
            // All OK work is left to the presenter; this handler does not close the window itself.
            this.m_Presenter.Execute();
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Releases the components container when there is one, then lets the base class dispose
        /// the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Die Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.button_Cancel = new System.Windows.Forms.Button();
            this.textBox_Elements = new System.Windows.Forms.TextBox();
            this.button_Ok = new System.Windows.Forms.Button();
            this.label_WarningMessage = new System.Windows.Forms.Label();
            this.grBox_Decouple = new System.Windows.Forms.GroupBox();
            this.grBox_Decouple.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(257, 166);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 1;
            this.button_Cancel.Text = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.Cancle_button_Click);
            // 
            // textBox_Elements
            // 
            this.textBox_Elements.BackColor = System.Drawing.Color.White;
            this.textBox_Elements.Location = new System.Drawing.Point(6, 32);
            this.textBox_Elements.Multiline = true;
            this.textBox_Elements.Name = "textBox_Elements";
            this.textBox_Elements.ReadOnly = true;
            this.textBox_Elements.Size = new System.Drawing.Size(313, 115);
            this.textBox_Elements.TabIndex = 1;
            // 
            // button_Ok
            // 
            this.button_Ok.Location = new System.Drawing.Point(176, 166);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(75, 23);
            this.button_Ok.TabIndex = 0;
            this.button_Ok.Text = "button_Ok";
            this.button_Ok.UseVisualStyleBackColor = true;
            this.button_Ok.Click += new System.EventHandler(this.ok_button_Click);
            // 
            // label_WarningMessage
            // 
            this.label_WarningMessage.AutoSize = true;
            this.label_WarningMessage.Location = new System.Drawing.Point(6, 16);
            this.label_WarningMessage.Name = "label_WarningMessage";
            this.label_WarningMessage.Size = new System.Drawing.Size(118, 13);
            this.label_WarningMessage.TabIndex = 0;
            this.label_WarningMessage.Text = "label_WarningMessage";
            // 
            // grBox_Decouple
            // 
            this.grBox_Decouple.Controls.Add(this.textBox_Elements);
            this.grBox_Decouple.Controls.Add(this.label_WarningMessage);
            this.grBox_Decouple.Location = new System.Drawing.Point(6, 3);
            this.grBox_Decouple.Name = "grBox_Decouple";
            this.grBox_Decouple.Size = new System.Drawing.Size(326, 157);
            this.grBox_Decouple.TabIndex = 35;
            this.grBox_Decouple.TabStop = false;
            this.grBox_Decouple.Text = "grBox_Decouple";
            // 
            // DecoupleSubGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Ok);
            this.Controls.Add(this.grBox_Decouple);
            this.Name = "DecoupleSubGroup";
            this.Size = new System.Drawing.Size(342, 196);
            this.grBox_Decouple.ResumeLayout(false);
            this.grBox_Decouple.PerformLayout();
            this.ResumeLayout(false);

        }




        #endregion
    }
}
