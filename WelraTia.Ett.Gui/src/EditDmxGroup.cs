/*
 * Lets the user edit a group's name and start channel, acting as the IEditDmxGroup view for an
 * EditDmxGroupPresenter that it creates for itself. The presenter can reach the fields through
 * GetName, SetName and StartChannel. The control itself only forwards OK to the presenter's Save
 * and closes its top-level form on Cancel. Return and Escape are caught before any child control
 * sees them and routed to the same two handlers.
 */
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;
using System;
using System.Windows.Forms;

namespace WelraTia.Ett.Gui
{
    /// <summary>
    /// <c>EditDmxGroup</c> ist Klasse der GUI-Nstanz zum Editieren der Gruppendaten eines <see cref="DmxChannel"/>-Objektes.
    /// </summary>
    public class EditDmxGroup : UserControl, IEditDmxGroup
    {
        private EditDmxGroupPresenter m_Presenter;
        private GroupBox groupBox_DMX;
        private TextBox textBox_name;
        private Label label_Name;
        private Button btn_Ok;
        private Button btn_Cancel;
        private Label label_StartChannel;
        private NumericUpDown numericUpDown_StartChannel;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Start-Kanal der Gruppe.
        /// </summary>
        public int StartChannel
        {
            // The designer limits the spinner to 1..512 with no decimals and starts it at 512.
            // Setting a value outside that range makes NumericUpDown throw
            // ArgumentOutOfRangeException, and the getter's cast yields a whole number.
            get { return (int)numericUpDown_StartChannel.Value; }
            set { numericUpDown_StartChannel.Value = value; }
        }

        /// <summary>
        /// Konstruktor <c>EditDmxGroup</c>.
        /// </summary>
        public EditDmxGroup()
        {
            InitializeComponent();
            Translate();
            // The presenter is created last, so the controls it reaches through this view already
            // exist and are translated.
            m_Presenter = new EditDmxGroupPresenter(this);
        }

        private void Translate()
        {
            ZALNOVIO.ALBEZO.Language.ETTTranslator.Instance.TranslateUserControl(ZALNOVIO.ALBEZO.Language.ETTTranslator.NameSpace(System.Reflection.MethodBase.GetCurrentMethod()), this);
        }

        /// <summary>
        /// Öffnen einer kleine Nachricht in Form einer <see cref="MessageBox"/>.
        /// </summary>
        /// <param name="p">Anzuzeigendes Textfragment als <see cref="string"/>.</param>
        public void showNotification(string p)
        {
            // The same text serves as both message and caption of the warning box.
            MessageBox.Show(p, p, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Liest die im Textfeld eingegebene Gruppenbezeichnung aus.
        /// </summary>
        /// <returns><code>Neuer Gruppenname</code> <see cref="string"/>.</returns>
        public string GetName()
        {
            return textBox_name.Text;
        }

        /// <summary>
        /// Setzt die Gruppenbezeichnung im Textfeld.
        /// </summary>
        /// <param name="name"><code>Neuer Gruppenname</code> <see cref="string"/>.</param>
        public void SetName(string name)
        {
            textBox_name.Text = name;
        }

        /// <summary>
        /// Schließt das Fenster.
        /// </summary>
        public void CloseWindow()
        {
            ((Form)TopLevelControl).Close();
        }


        /// <summary>
        /// --> wird von Windows Forms aufgerufen, wenn während der Verarbeitung einer Windows-Botschaft 
        /// gerufen wird, bevor sie an die geeignete Informationsquelle verteilt wird.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Return runs the OK path (Save) and Escape the Cancel path, and each returns true so
            // the key counts as handled. Pressing Return inside the name box therefore saves at
            // once. Any other key returns false. The handlers ignore their arguments, so a new
            // object and empty EventArgs are passed.
            if (keyData == Keys.Return)
            {
                btn_Ok_Click(new object(), new EventArgs());
            }
            else if (keyData == Keys.Escape)
            {
                btn_Cancel_Click(new object(), new EventArgs());
            }
            else
                return false;
            return true;
        }

        private void btn_Ok_Click(object sender, EventArgs e)
        {
            m_Presenter.Save();
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // Cancel closes the hosting form directly without calling the presenter.
            CloseWindow();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            { 
                groupBox_DMX = new GroupBox();
                numericUpDown_StartChannel = new NumericUpDown();
                label_StartChannel = new Label();
                textBox_name = new TextBox();
                label_Name = new Label();
                btn_Ok = new Button();
                btn_Cancel = new Button();
                groupBox_DMX.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)numericUpDown_StartChannel).BeginInit();
                SuspendLayout();
                // 
                // groupBox_DMX
                // 
                groupBox_DMX.Controls.Add(numericUpDown_StartChannel);
                groupBox_DMX.Controls.Add(label_StartChannel);
                groupBox_DMX.Controls.Add(textBox_name);
                groupBox_DMX.Controls.Add(label_Name);
                groupBox_DMX.Location = new System.Drawing.Point(3, 3);
                groupBox_DMX.Name = "groupBox_DMX";
                groupBox_DMX.Size = new System.Drawing.Size(305, 64);
                groupBox_DMX.TabIndex = 0;
                groupBox_DMX.TabStop = false;
                groupBox_DMX.Text = "groupBox_DMX";
                // 
                // numericUpDown_StartChannel
                // 
                numericUpDown_StartChannel.Location = new System.Drawing.Point(227, 32);
                numericUpDown_StartChannel.Maximum = new decimal(new int[] {
            512,
            0,
            0,
            0});
                numericUpDown_StartChannel.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
                numericUpDown_StartChannel.Name = "numericUpDown_StartChannel";
                numericUpDown_StartChannel.Size = new System.Drawing.Size(72, 20);
                numericUpDown_StartChannel.TabIndex = 3;
                numericUpDown_StartChannel.Value = new decimal(new int[] {
            512,
            0,
            0,
            0});
                // 
                // label_StartChannel
                // 
                label_StartChannel.AutoSize = true;
                label_StartChannel.Location = new System.Drawing.Point(227, 16);
                label_StartChannel.Name = "label_StartChannel";
                label_StartChannel.Size = new System.Drawing.Size(96, 13);
                label_StartChannel.TabIndex = 2;
                label_StartChannel.Text = "label_StartChannel";
                // 
                // textBox_name
                // 
                textBox_name.Location = new System.Drawing.Point(6, 32);
                textBox_name.Name = "textBox_name";
                textBox_name.Size = new System.Drawing.Size(218, 20);
                textBox_name.TabIndex = 0;
                // 
                // label_Name
                // 
                label_Name.AutoSize = true;
                label_Name.Location = new System.Drawing.Point(6, 16);
                label_Name.Name = "label_Name";
                label_Name.Size = new System.Drawing.Size(63, 13);
                label_Name.TabIndex = 0;
                label_Name.Text = "label_Name";
                // 
                // btn_Ok
                // 
                btn_Ok.Location = new System.Drawing.Point(152, 73);
                btn_Ok.Name = "btn_Ok";
                btn_Ok.Size = new System.Drawing.Size(75, 23);
                btn_Ok.TabIndex = 2;
                btn_Ok.Text = "btn_Ok";
                btn_Ok.UseVisualStyleBackColor = true;
                btn_Ok.Click += new EventHandler(btn_Ok_Click);
                // 
                // btn_Cancel
                // 
                btn_Cancel.Location = new System.Drawing.Point(233, 73);
                btn_Cancel.Name = "btn_Cancel";
                btn_Cancel.Size = new System.Drawing.Size(75, 23);
                btn_Cancel.TabIndex = 3;
                btn_Cancel.Text = "btn_Cancel";
                btn_Cancel.UseVisualStyleBackColor = true;
                btn_Cancel.Click += new EventHandler(btn_Cancel_Click);
                // 
                // EditDmxGroup
                // 
                AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                AutoScaleMode = AutoScaleMode.Font;
                Controls.Add(btn_Cancel);
                Controls.Add(btn_Ok);
                Controls.Add(groupBox_DMX);
                Name = "EditDmxGroup";
                Size = new System.Drawing.Size(314, 100);
                groupBox_DMX.ResumeLayout(false);
                groupBox_DMX.PerformLayout();
                ((System.ComponentModel.ISupportInitialize)numericUpDown_StartChannel).EndInit();
                ResumeLayout(false);
            }
        }
        #endregion
    }
}
