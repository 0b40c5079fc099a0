/*
 * Shows and edits the KNX settings of one object. Priority, length and data type are display-only,
 * the six flag checkboxes are editable, and the object number sits in a disabled box. The control
 * is the IEditDmxObject view of an EditDmxObjectPresenter it creates itself. It exposes Set
 * methods and ObjectNumber to fill the display and Get methods to read the flags back. OK asks the
 * presenter to Confirm, while Cancel and Escape close the hosting form directly.
 */
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;
using System;
using System.Windows.Forms;

namespace WelraTia.Ett.Gui
{
    /// <summary>
    /// <c>EditDmxObject</c> ist Klasse der GUI-Nstanz zum Editieren der KNX-Eigenschaften
    /// eines <see cref="DmxChannel"/>-Objektes.
    /// </summary>
    public class EditDmxObject : UserControl, IEditDmxObject
    {
        /// <summary>
        /// Created in the constructor with this control as its view; OK is forwarded to its
        /// Confirm.
        /// </summary>
        private EditDmxObjectPresenter presenter;
        private GroupBox groupBox_Typ;
        /// <summary>
        /// Length, data type and priority controls are disabled in the designer, so they only show
        /// what the Set methods write.
        /// </summary>
        private TextBox textBox_Length;
        private ComboBox comboBox_Datatype;
        private Label label_Datatype;
        private Label label_Length;
        private Label label_Priority;
        private ComboBox comboBox_Priority;
        private GroupBox groupBox_Knx;
        private CheckBox checkBox_ReadOnInit;
        private GroupBox groupBox_Flags;
        /// <summary>
        /// The flag checkboxes have no event handlers wired; their state is only read through the
        /// Get methods.
        /// </summary>
        private CheckBox checkBox_Update;
        private CheckBox checkBox_Transmit;
        private CheckBox checkBox_Write;
        private CheckBox checkBox_Read;
        private CheckBox checkBox_Communication;
        private Button btn_Cancel;
        private Button btn_Ok;
        /// <summary>
        /// Also disabled; it is written only through the ObjectNumber setter.
        /// </summary>
        private TextBox textBox_ObjectNumber;
        private Label label_ObjectNumber;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Setzt den Anzeigewert der Objektnummer des <see cref="DmxChannel"/>-Objeckte im
        /// dazugehörigen Textbereich.
        /// </summary>
        public string ObjectNumber
        {
            // Write-only: there is no getter, so the displayed number cannot be read back through
            // this property.
            set { textBox_ObjectNumber.Text = value; }
        }

        /// <summary>
        /// Konstruktor <c>EditDmxObject</c>.
        /// </summary>
        public EditDmxObject()
        {
            InitializeComponent();
            // Translate must follow InitializeComponent because it works on the created controls,
            // whose designer texts are only their names.
            Translate();

            presenter = new EditDmxObjectPresenter(this);
        }

        /// <summary>
        /// Hands the caller's collection to the translator under the fixed key
        /// "EditDmxObjectCollection" and returns that same instance. The caller's reference and the
        /// return value are therefore one object.
        /// </summary>
        public ZALNOVIO.ALBEZO.Language.ETTTranslatedTextCollection TranslateCollection(ZALNOVIO.ALBEZO.Language.ETTTranslatedTextCollection eTTTranslatedTextCollection)
        {
            ZALNOVIO.ALBEZO.Language.ETTTranslator.Instance.Translate(ZALNOVIO.ALBEZO.Language.ETTTranslator.NameSpace(System.Reflection.MethodBase.GetCurrentMethod()), "EditDmxObjectCollection", eTTTranslatedTextCollection);
            return eTTTranslatedTextCollection;
        }

        /// <summary>
        /// Lesen des iKomunicationsflag aus zugehörigen Checkbox.
        /// </summary>
        /// <returns><code>Wert des iKomunicationsflag</code> <see cref="bool"/>.</returns>
        public bool GetComunicationFlag()
        {
            // Each flag Get/Set pair maps straight onto one checkbox's Checked state with no
            // conversion. No CheckedChanged handler is wired in this class, so setting a flag
            // triggers nothing here.
            return checkBox_Communication.Checked;
        }

        /// <summary>
        /// Setzen des iKomunicationsflag in zugehörige Checkbox.
        /// </summary>
        /// <param name="flag"><code>Wert des iKomunicationsflag</code> <see cref="bool"/>.</param>
        public void SetComunicationFlag(bool flag)
        {
            checkBox_Communication.Checked = flag;
        }

        /// <summary>
        /// Lesen des iReadFlag aus zugehörigen Checkbox.
        /// </summary>
        /// <returns><code>Wert des iReadFlag</code> <see cref="bool"/>.</returns>
        public bool GetReadFlag()
        {
            return checkBox_Read.Checked;
        }

        /// <summary>
        /// Setzen des iReadFlag in zugehörige Checkbox.
        /// </summary>
        /// <param name="flag"><code>Wert des iReadFlag</code> <see cref="bool"/>.</param>
        public void SetReadFlag(bool flag)
        {
            checkBox_Read.Checked = flag;
        }

        /// <summary>
        /// Lesen des iWriteFlag aus zugehörigen Checkbox.
        /// </summary>
        /// <returns><code>Wert des iWriteFlag</code> <see cref="bool"/>.</returns>
        public bool GetWriteFlag()
        {
            return checkBox_Write.Checked;
        }

        /// <summary>
        /// Setzen des iWriteFlag in zugehörige Checkbox.
        /// </summary>
        /// <param name="flag"><code>Wert des iWriteFlag</code> <see cref="bool"/>.</param>
        public void SetWriteFlag(bool flag)
        {
            checkBox_Write.Checked = flag;
        }

        /// <summary>
        /// Lesen des iTransmitFlag aus zugehörigen Checkbox.
        /// </summary>
        /// <returns><code>Wert des iTransmitFlag</code> <see cref="bool"/>.</returns>
        public bool GetTransmitFlag()
        {
            return checkBox_Transmit.Checked;
        }

        /// <summary>
        /// Setzen des iTransmitFlag in zugehörige Checkbox.
        /// </summary>
        /// <param name="flag"><code>Wert des iTransmitFlag</code> <see cref="bool"/>.</param>
        public void SetTransmitFlag(bool flag)
        {
            checkBox_Transmit.Checked = flag;
        }

        /// <summary>
        /// Lesen des iUpdateFlag aus zugehörigen Checkbox.
        /// </summary>
        /// <returns><code>Wert des iUpdateFlag</code> <see cref="bool"/>.</returns>
        public bool GetUpdateFlag()
        {
            return checkBox_Update.Checked;
        }

        /// <summary>
        /// Setzen des iUpdateFlag in zugehörige Checkbox.
        /// </summary>
        /// <param name="flag"><code>Wert des iUpdateFlag</code> <see cref="bool"/>.</param>
        public void SetUpdateFlag(bool flag)
        {
            checkBox_Update.Checked = flag;
        }

        /// <summary>
        /// Lesen des iReadOnInitFlag aus zugehörigen Checkbox.
        /// </summary>
        /// <returns><code>Wert des iReadOnInitFlag</code> <see cref="bool"/>.</returns>
        public bool GetReadOnInitFlag()
        {
            return checkBox_ReadOnInit.Checked;
        }

        /// <summary>
        /// Setzen des iReadOnInitFlag in zugehörige Checkbox.
        /// </summary>
        /// <param name="flag"><code>Wert des iReadOnInitFlag</code> <see cref="bool"/>.</param>
        public void SetReadOnInitFlag(bool flag)
        {
            checkBox_ReadOnInit.Checked = flag;
        }

        /// <summary>
        /// Setzt den Anzeigewert für die Priorität der KNX-Gruppe des <see cref="DmxChannel"/>-Objeckte im
        /// dazugehörigen Textbereich der Combobox.
        /// </summary>
        /// <param name="text">Anzeigewert der Priorität als <see cref="string"/>.</param>
        public void SetPriority(string text)
        {
            // The combo box has no items added here and keeps the default editable style, so any
            // string is shown as it is.
            comboBox_Priority.Text = text;
        }

        /// <summary>
        /// Setzt den Anzeigewert für die Datenlänge der KNX-Gruppe des <see cref="DmxChannel"/>-Objeckte im
        /// dazugehörigen Textfeld.
        /// </summary>
        /// <param name="text">Anzeigewert der Länge als <see cref="string"/>.</param>
        public void SetLenth(string text)
        {
            // The text is shown unchanged; nothing here checks that it is a number.
            textBox_Length.Text = text;
        }

        /// <summary>
        /// Setzt den Anzeigewert für den Datentypen der KNX-Gruppe des <see cref="DmxChannel"/>-Objeckte im
        /// dazugehörigen Textbereich der Combobox.
        /// </summary>
        /// <param name="text">Anzeigewert des Datentypen als <see cref="string"/>.</param>
        public void SetDatatype(string text)
        {
            // Like priority, the data type combo box has no items, so it just displays the given
            // text.
            comboBox_Datatype.Text = text;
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
        /// Schließt das Fenster.
        /// </summary>
        public void CloseWindow()
        {
            ((Form)TopLevelControl).Close();
        }

        /// <summary>
        /// --> wird von Windows Forms aufgerufen, wenn während der Verarbeitung einer Windows-Botschaft 
        /// gerufen wird, bevor sie an die geeignete Informationsquelle verteilt wird
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Return confirms through the presenter and Escape closes the form. Each returns true,
            // so the key is treated as handled before the focused control sees it; other keys
            // return false. The click handlers ignore their arguments, so a new object and empty
            // EventArgs are passed.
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


        private void Translate()
        {
            // User controls go through TranslateUserControl, while the hosting forms use
            // Translate. The key comes from the current method via reflection.
            ZALNOVIO.ALBEZO.Language.ETTTranslator.Instance.TranslateUserControl(ZALNOVIO.ALBEZO.Language.ETTTranslator.NameSpace(System.Reflection.MethodBase.GetCurrentMethod()), this);
        }


        private void btn_Ok_Click(object sender, EventArgs e)
        {
            // The view does no checks of its own; what happens to the entered flags is left to
            // Confirm.
            presenter.Confirm();
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // Closes the hosting form without telling the presenter.
            CloseWindow();
        }

        #region Vom Komponenten-Designer generierter Code

        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only when disposing is true and a container
            // exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            { 
                groupBox_Typ = new GroupBox();
                textBox_Length = new TextBox();
                comboBox_Datatype = new ComboBox();
                label_Datatype = new Label();
                label_Length = new Label();
                label_Priority = new Label();
                comboBox_Priority = new ComboBox();
                groupBox_Knx = new GroupBox();
                checkBox_ReadOnInit = new CheckBox();
                groupBox_Flags = new GroupBox();
                checkBox_Update = new CheckBox();
                checkBox_Transmit = new CheckBox();
                checkBox_Write = new CheckBox();
                checkBox_Read = new CheckBox();
                checkBox_Communication = new CheckBox();
                btn_Cancel = new Button();
                btn_Ok = new Button();
                textBox_ObjectNumber = new TextBox();
                label_ObjectNumber = new Label();
                groupBox_Typ.SuspendLayout();
                groupBox_Knx.SuspendLayout();
                groupBox_Flags.SuspendLayout();
                SuspendLayout();
                // 
                // groupBox_Typ
                // 
                groupBox_Typ.Controls.Add(textBox_Length);
                groupBox_Typ.Controls.Add(comboBox_Datatype);
                groupBox_Typ.Controls.Add(label_Datatype);
                groupBox_Typ.Controls.Add(label_Length);
                groupBox_Typ.Location = new System.Drawing.Point(3, 62);
                groupBox_Typ.Name = "groupBox_Typ";
                groupBox_Typ.Size = new System.Drawing.Size(164, 100);
                groupBox_Typ.TabIndex = 1;
                groupBox_Typ.TabStop = false;
                groupBox_Typ.Text = "groupBox_Typ";
                // 
                // textBox_Length
                // 
                textBox_Length.Enabled = false;
                textBox_Length.Location = new System.Drawing.Point(6, 32);
                textBox_Length.Name = "textBox_Length";
                textBox_Length.Size = new System.Drawing.Size(146, 20);
                textBox_Length.TabIndex = 0;
                // 
                // comboBox_Datatype
                // 
                comboBox_Datatype.Enabled = false;
                comboBox_Datatype.FormattingEnabled = true;
                comboBox_Datatype.Location = new System.Drawing.Point(6, 71);
                comboBox_Datatype.Name = "comboBox_Datatype";
                comboBox_Datatype.Size = new System.Drawing.Size(149, 21);
                comboBox_Datatype.TabIndex = 1;
                // 
                // label_Datatype
                // 
                label_Datatype.AutoSize = true;
                label_Datatype.Location = new System.Drawing.Point(6, 55);
                label_Datatype.Name = "label_Datatype";
                label_Datatype.Size = new System.Drawing.Size(78, 13);
                label_Datatype.TabIndex = 1;
                label_Datatype.Text = "label_Datatype";
                // 
                // label_Length
                // 
                label_Length.AutoSize = true;
                label_Length.Location = new System.Drawing.Point(6, 16);
                label_Length.Name = "label_Length";
                label_Length.Size = new System.Drawing.Size(68, 13);
                label_Length.TabIndex = 1;
                label_Length.Text = "label_Length";
                // 
                // label_Priority
                // 
                label_Priority.AutoSize = true;
                label_Priority.Location = new System.Drawing.Point(6, 16);
                label_Priority.Name = "label_Priority";
                label_Priority.Size = new System.Drawing.Size(66, 13);
                label_Priority.TabIndex = 0;
                label_Priority.Text = "label_Priority";
                // 
                // comboBox_Priority
                // 
                comboBox_Priority.Enabled = false;
                comboBox_Priority.FormattingEnabled = true;
                comboBox_Priority.Location = new System.Drawing.Point(6, 32);
                comboBox_Priority.Name = "comboBox_Priority";
                comboBox_Priority.Size = new System.Drawing.Size(149, 21);
                comboBox_Priority.TabIndex = 0;
                // 
                // groupBox_Knx
                // 
                groupBox_Knx.Controls.Add(comboBox_Priority);
                groupBox_Knx.Controls.Add(label_Priority);
                groupBox_Knx.Location = new System.Drawing.Point(3, 3);
                groupBox_Knx.Name = "groupBox_Knx";
                groupBox_Knx.Size = new System.Drawing.Size(164, 60);
                groupBox_Knx.TabIndex = 0;
                groupBox_Knx.TabStop = false;
                groupBox_Knx.Text = "groupBox_Knx";
                // 
                // checkBox_ReadOnInit
                // 
                checkBox_ReadOnInit.AutoSize = true;
                checkBox_ReadOnInit.Location = new System.Drawing.Point(15, 134);
                checkBox_ReadOnInit.Name = "checkBox_ReadOnInit";
                checkBox_ReadOnInit.Size = new System.Drawing.Size(134, 17);
                checkBox_ReadOnInit.TabIndex = 5;
                checkBox_ReadOnInit.Text = "checkBox_ReadOnInit";
                checkBox_ReadOnInit.UseVisualStyleBackColor = true;
                // 
                // groupBox_Flags
                // 
                groupBox_Flags.Controls.Add(checkBox_ReadOnInit);
                groupBox_Flags.Controls.Add(checkBox_Update);
                groupBox_Flags.Controls.Add(checkBox_Transmit);
                groupBox_Flags.Controls.Add(checkBox_Write);
                groupBox_Flags.Controls.Add(checkBox_Read);
                groupBox_Flags.Controls.Add(checkBox_Communication);
                groupBox_Flags.Location = new System.Drawing.Point(173, 3);
                groupBox_Flags.Name = "groupBox_Flags";
                groupBox_Flags.Size = new System.Drawing.Size(129, 159);
                groupBox_Flags.TabIndex = 2;
                groupBox_Flags.TabStop = false;
                groupBox_Flags.Text = "groupBox_Flags";
                // 
                // checkBox_Update
                // 
                checkBox_Update.AutoSize = true;
                checkBox_Update.Location = new System.Drawing.Point(15, 111);
                checkBox_Update.Name = "checkBox_Update";
                checkBox_Update.Size = new System.Drawing.Size(115, 17);
                checkBox_Update.TabIndex = 4;
                checkBox_Update.Text = "checkBox_Update";
                checkBox_Update.UseVisualStyleBackColor = true;
                // 
                // checkBox_Transmit
                // 
                checkBox_Transmit.AutoSize = true;
                checkBox_Transmit.Location = new System.Drawing.Point(15, 88);
                checkBox_Transmit.Name = "checkBox_Transmit";
                checkBox_Transmit.Size = new System.Drawing.Size(120, 17);
                checkBox_Transmit.TabIndex = 3;
                checkBox_Transmit.Text = "checkBox_Transmit";
                checkBox_Transmit.UseVisualStyleBackColor = true;
                // 
                // checkBox_Write
                // 
                checkBox_Write.AutoSize = true;
                checkBox_Write.Location = new System.Drawing.Point(15, 65);
                checkBox_Write.Name = "checkBox_Write";
                checkBox_Write.Size = new System.Drawing.Size(105, 17);
                checkBox_Write.TabIndex = 2;
                checkBox_Write.Text = "checkBox_Write";
                checkBox_Write.UseVisualStyleBackColor = true;
                // 
                // checkBox_Read
                // 
                checkBox_Read.AutoSize = true;
                checkBox_Read.Location = new System.Drawing.Point(15, 42);
                checkBox_Read.Name = "checkBox_Read";
                checkBox_Read.Size = new System.Drawing.Size(106, 17);
                checkBox_Read.TabIndex = 1;
                checkBox_Read.Text = "checkBox_Read";
                checkBox_Read.UseVisualStyleBackColor = true;
                // 
                // checkBox_Communication
                // 
                checkBox_Communication.AutoSize = true;
                checkBox_Communication.Location = new System.Drawing.Point(15, 19);
                checkBox_Communication.Name = "checkBox_Communication";
                checkBox_Communication.Size = new System.Drawing.Size(152, 17);
                checkBox_Communication.TabIndex = 0;
                checkBox_Communication.Text = "checkBox_Communication";
                checkBox_Communication.UseVisualStyleBackColor = true;
                // 
                // btn_Cancel
                // 
                btn_Cancel.Location = new System.Drawing.Point(227, 212);
                btn_Cancel.Name = "btn_Cancel";
                btn_Cancel.Size = new System.Drawing.Size(75, 23);
                btn_Cancel.TabIndex = 4;
                btn_Cancel.Text = "btn_Cancel";
                btn_Cancel.UseVisualStyleBackColor = true;
                btn_Cancel.Click += new EventHandler(btn_Cancel_Click);
                // 
                // btn_Ok
                // 
                btn_Ok.Location = new System.Drawing.Point(146, 212);
                btn_Ok.Name = "btn_Ok";
                btn_Ok.Size = new System.Drawing.Size(75, 23);
                btn_Ok.TabIndex = 3;
                btn_Ok.Text = "btn_Ok";
                btn_Ok.UseVisualStyleBackColor = true;
                btn_Ok.Click += new EventHandler(btn_Ok_Click);
                // 
                // textBox_ObjectNumber
                // 
                textBox_ObjectNumber.Enabled = false;
                textBox_ObjectNumber.Location = new System.Drawing.Point(9, 181);
                textBox_ObjectNumber.Name = "textBox_ObjectNumber";
                textBox_ObjectNumber.Size = new System.Drawing.Size(146, 20);
                textBox_ObjectNumber.TabIndex = 5;
                // 
                // label_ObjectNumber
                // 
                label_ObjectNumber.AutoSize = true;
                label_ObjectNumber.Location = new System.Drawing.Point(6, 165);
                label_ObjectNumber.Name = "label_ObjectNumber";
                label_ObjectNumber.Size = new System.Drawing.Size(103, 13);
                label_ObjectNumber.TabIndex = 2;
                label_ObjectNumber.Text = "label_ObjectNumber";
                // 
                // EditDmxObject
                // 
                AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                AutoScaleMode = AutoScaleMode.Font;
                Controls.Add(label_ObjectNumber);
                Controls.Add(textBox_ObjectNumber);
                Controls.Add(btn_Cancel);
                Controls.Add(btn_Ok);
                Controls.Add(groupBox_Typ);
                Controls.Add(groupBox_Knx);
                Controls.Add(groupBox_Flags);
                Name = "EditDmxObject";
                Size = new System.Drawing.Size(310, 238);
                groupBox_Typ.ResumeLayout(false);
                groupBox_Typ.PerformLayout();
                groupBox_Knx.ResumeLayout(false);
                groupBox_Knx.PerformLayout();
                groupBox_Flags.ResumeLayout(false);
                groupBox_Flags.PerformLayout();
                ResumeLayout(false);
                PerformLayout();
            }
        }
        #endregion
    }
}
