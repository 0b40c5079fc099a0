/*
 * Implements a fixed-size dialog for generating DMX entries. It takes a channel count from 0 to
 * 512, a group type picked by index from three entries, and two association check boxes, and
 * exposes these values through the view properties. Ok calls the presenter's Confirm and then
 * closes the form. The assignment button passes the start tag, end tag and separator texts to
 * AssociateGAs and leaves the form open. When shown, the form positions itself relative to its
 * owner and registers with WindowManager, and it unregisters when closed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;

namespace WelraTia.Ett.Gui
{
    public class ProjectGenerator : Form, IProjectGenerator
    {
        private ProjectGeneratorPresenter m_Presenter;

        private NumericUpDown numericUpDownDmxChannelCount;
        private ComboBox comboBoxGroupTyp;
        private Button buttonOk;
        private Button buttonAbbrechen;
        private CheckBox checkBoxAssociate;
        private Label label1;
        private Label label2;
        private Label label3;
        private CheckBox checkBoxMaster;
        private Label label4;
        private Button buttonGaZuweisen;
        private GroupBox groupBox1;
        private Label label7;
        private Label label6;
        private Label label5;
        private TextBox textBoxSeperator;
        private TextBox textBox_EndTag;
        private TextBox textBox_StartTag;
        private GroupBox groupBox2;

        private IContainer components = null;

        /// <summary>
        /// The value is cast between decimal and int. The setter throws ArgumentOutOfRangeException
        /// for values outside the control's range of 0 to 512.
        /// </summary>
        public int DmxChannelCount
        {
            get
            {
                return (int)numericUpDownDmxChannelCount.Value;
            }
            set
            {
                numericUpDownDmxChannelCount.Value = (decimal)value;
            }
        }

        public bool AssocAddre
        {
            get
            {
                return checkBoxAssociate.Checked;
            }
            set
            {
                checkBoxAssociate.Checked = value;
            }
        }

        public bool MasterAssoc
        {
            get
            {
                return checkBoxMaster.Checked;
            }
            set
            {
                checkBoxMaster.Checked = value;
            }
        }

        /// <summary>
        /// Returns 0, 1 or 2 for the three items, or -1 when nothing is selected; setting an index
        /// beyond the item count throws ArgumentOutOfRangeException.
        /// </summary>
        public int GruppenTyp
        {
            get
            {
                return comboBoxGroupTyp.SelectedIndex;
            }
            set
            {
                comboBoxGroupTyp.SelectedIndex = value;
            }
        }

		public ProjectGenerator()
        {
            InitializeComponent();

            m_Presenter = new ProjectGeneratorPresenter(this);

            // Runs after the presenter is built, so GruppenTyp reads 0 instead of -1 from then on.
            comboBoxGroupTyp.SelectedIndex = 0;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Confirm runs before Close, while the control values can still be read through the
            // view properties.
            m_Presenter.Confirm();
            this.Close();
        }

        private void buttonAbbrechen_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        private void checkBoxAssociate_CheckedChanged(object sender, EventArgs e)
        {

        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (this.Owner != null)
            {
                // InitializeComponent sets StartPosition to Manual. The position is computed from
                // the owner's bounds, this form's size and the number of forms the owner currently
                // owns.
                if (this.StartPosition == FormStartPosition.Manual)
                {
                    Location = WindowPositionHelper.CalculatePos(this.Owner.Left, this.Owner.Width, this.Width, this.Owner.Top, this.Owner.Height, this.Height, this.Owner.OwnedForms.Length);
                }
            }
            // Registered on every show; OnClosed removes it again.
            WindowManager.Instance.AddWindow(this);
        }

        protected override void OnClosed(EventArgs e)
        {
            WindowManager.Instance.RemoveWindow(this);
        }

        private void buttonGaZuweisen_Click(object sender, EventArgs e)
        {
            // The texts are passed as typed, without checks. Their defaults are "<ObjNr>",
            // "</ObjNr>" and ",".
            m_Presenter.AssociateGAs(this.textBox_StartTag.Text, this.textBox_EndTag.Text, this.textBoxSeperator.Text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.numericUpDownDmxChannelCount = new NumericUpDown();
            this.comboBoxGroupTyp = new ComboBox();
            this.buttonOk = new Button();
            this.buttonAbbrechen = new Button();
            this.checkBoxAssociate = new CheckBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.checkBoxMaster = new CheckBox();
            this.label4 = new Label();
            this.buttonGaZuweisen = new Button();
            this.groupBox1 = new GroupBox();
            this.groupBox2 = new GroupBox();
            this.textBox_StartTag = new TextBox();
            this.textBox_EndTag = new TextBox();
            this.textBoxSeperator = new TextBox();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            ((ISupportInitialize)(this.numericUpDownDmxChannelCount)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // numericUpDownDmxChannelCount
            // 
            this.numericUpDownDmxChannelCount.Location = new Point(390, 14);
            this.numericUpDownDmxChannelCount.Maximum = new decimal(new int[] { 512, 0, 0, 0 });
            this.numericUpDownDmxChannelCount.Name = "numericUpDownDmxChannelCount";
            this.numericUpDownDmxChannelCount.Size = new Size(120, 20);
            this.numericUpDownDmxChannelCount.TabIndex = 0;
            // 
            // comboBoxGroupTyp
            // 
            this.comboBoxGroupTyp.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxGroupTyp.FormattingEnabled = true;
            this.comboBoxGroupTyp.Items.AddRange(new object[] { "Schalter", "RGB", "RGBW" });
            this.comboBoxGroupTyp.Location = new Point(389, 40);
            this.comboBoxGroupTyp.Name = "comboBoxGroupTyp";
            this.comboBoxGroupTyp.Size = new Size(121, 21);
            this.comboBoxGroupTyp.TabIndex = 1;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new Point(389, 116);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(121, 23);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // buttonAbbrechen
            // 
            this.buttonAbbrechen.Location = new Point(458, 317);
            this.buttonAbbrechen.Name = "buttonAbbrechen";
            this.buttonAbbrechen.Size = new Size(71, 29);
            this.buttonAbbrechen.TabIndex = 3;
            this.buttonAbbrechen.Text = "Schließen";
            this.buttonAbbrechen.UseVisualStyleBackColor = true;
            this.buttonAbbrechen.Click += new EventHandler(this.buttonAbbrechen_Click);
            // 
            // checkBoxAssociate
            // 
            this.checkBoxAssociate.AutoSize = true;
            this.checkBoxAssociate.Location = new Point(389, 67);
            this.checkBoxAssociate.Name = "checkBoxAssociate";
            this.checkBoxAssociate.Size = new Size(137, 17);
            this.checkBoxAssociate.TabIndex = 4;
            this.checkBoxAssociate.Text = "Gr. Adressen verbinden";
            this.checkBoxAssociate.UseVisualStyleBackColor = true;
            this.checkBoxAssociate.CheckedChanged += new EventHandler(this.checkBoxAssociate_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new Size(75, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "DMX Kanaläle";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(6, 43);
            this.label2.Name = "label2";
            this.label2.Size = new Size(96, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "DMX Gruppen Typ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(6, 68);
            this.label3.Name = "label3";
            this.label3.Size = new Size(218, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Zufällig Gruppenadressen an Objekte binden";
            this.label3.Click += new EventHandler(this.label3_Click);
            // 
            // checkBoxMaster
            // 
            this.checkBoxMaster.AutoSize = true;
            this.checkBoxMaster.Location = new Point(406, 93);
            this.checkBoxMaster.Name = "checkBoxMaster";
            this.checkBoxMaster.Size = new Size(86, 17);
            this.checkBoxMaster.TabIndex = 8;
            this.checkBoxMaster.Text = "Auch Master";
            this.checkBoxMaster.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(6, 94);
            this.label4.Name = "label4";
            this.label4.Size = new Size(185, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Auch an Master-Kanal-Objekte heften";
            // 
            // buttonGaZuweisen
            // 
            this.buttonGaZuweisen.Location = new Point(389, 97);
            this.buttonGaZuweisen.Name = "buttonGaZuweisen";
            this.buttonGaZuweisen.Size = new Size(121, 24);
            this.buttonGaZuweisen.TabIndex = 10;
            this.buttonGaZuweisen.Text = "GAs zuweisen";
            this.buttonGaZuweisen.UseVisualStyleBackColor = true;
            this.buttonGaZuweisen.Click += new EventHandler(this.buttonGaZuweisen_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.textBoxSeperator);
            this.groupBox1.Controls.Add(this.textBox_EndTag);
            this.groupBox1.Controls.Add(this.textBox_StartTag);
            this.groupBox1.Controls.Add(this.buttonGaZuweisen);
            this.groupBox1.Location = new Point(13, 172);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(516, 139);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Zuweisung";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.numericUpDownDmxChannelCount);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.buttonOk);
            this.groupBox2.Controls.Add(this.comboBoxGroupTyp);
            this.groupBox2.Controls.Add(this.checkBoxMaster);
            this.groupBox2.Controls.Add(this.checkBoxAssociate);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Location = new Point(12, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(516, 154);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "DMX Generierung";
            // 
            // textBox_StartTag
            // 
            this.textBox_StartTag.Location = new Point(392, 19);
            this.textBox_StartTag.Name = "textBox_StartTag";
            this.textBox_StartTag.Size = new Size(118, 20);
            this.textBox_StartTag.TabIndex = 11;
            this.textBox_StartTag.Text = "<ObjNr>";
            // 
            // textBox_EndTag
            // 
            this.textBox_EndTag.Location = new Point(390, 45);
            this.textBox_EndTag.Name = "textBox_EndTag";
            this.textBox_EndTag.Size = new Size(120, 20);
            this.textBox_EndTag.TabIndex = 12;
            this.textBox_EndTag.Text = "</ObjNr>";
            // 
            // textBoxSeperator
            // 
            this.textBoxSeperator.Location = new Point(390, 71);
            this.textBoxSeperator.Name = "textBoxSeperator";
            this.textBoxSeperator.Size = new Size(120, 20);
            this.textBoxSeperator.TabIndex = 13;
            this.textBoxSeperator.Text = ",";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(6, 22);
            this.label5.Name = "label5";
            this.label5.Size = new Size(48, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "StartTag";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(6, 48);
            this.label6.Name = "label6";
            this.label6.Size = new Size(45, 13);
            this.label6.TabIndex = 14;
            this.label6.Text = "EndTag";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(6, 74);
            this.label7.Name = "label7";
            this.label7.Size = new Size(102, 13);
            this.label7.TabIndex = 15;
            this.label7.Text = "Aufzählungszeichen";
            // 
            // ProjectGenerator
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(541, 358);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonAbbrechen);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProjectGenerator";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "ProjectGenerator";
            ((ISupportInitialize)(this.numericUpDownDmxChannelCount)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
