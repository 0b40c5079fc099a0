/*
 * Provides the DMX settings view: numeric fields for channel quantity and delay, a time-base
 * drop-down, and OK and Cancel buttons. The constructor builds the controls and translates them,
 * then hands itself to a DmxSettingsPresenter, which works with the fields through the
 * IDmxSettings properties. OK and Return call the presenter's Confirm. Cancel and Escape close the
 * hosting form without involving the presenter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZALNOVIO.ALBEZO.Language;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;

namespace WelraTia.Ett.Gui.DmxWindows
{
    public class DmxSettings : UserControl, IDmxSettings
    {
        private DmxSettingsPresenter m_Presenter;
        private Button button_Cancel;
        private Button button_Ok;
        private NumericUpDown numericUpDown_Delay;
        private Label label_Zeitbasis;
        private ComboBox comboBox_TimeBase;
        private NumericUpDown numericUpDown_Quantitiy;
        private Label label_Quantitiy;
        private Label label_Delay;
        private System.ComponentModel.IContainer components = null;
      
        public int SendingChannelQuantMin
        {
            // Setting a Minimum above the current Value raises Value to match, so limits can be
            // set at any time without an exception.
            set { numericUpDown_Quantitiy.Minimum = value; }
        }
        public int SendingChannelQuantMax
        {
            set { numericUpDown_Quantitiy.Maximum = value; }
        }

        public int DelayMin
        {
            set { numericUpDown_Delay.Minimum = value; }
        }
        public int DelayMax {
            set { numericUpDown_Delay.Maximum = value; }
        }

		public ushort Delay
		{
            // The decimal-to-ushort cast throws OverflowException if the control's range allows
            // values outside 0..65535.
            get { return (ushort)numericUpDown_Delay.Value; }
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside
            // Minimum..Maximum, so DelayMin and DelayMax must allow the value first.
            set { numericUpDown_Delay.Value = value; }
		}

        public ushort SendingChannelQuant {
            get { return (ushort)numericUpDown_Quantitiy.Value; }
            set { numericUpDown_Quantitiy.Value = value; }
        }

        public string[] RampTimeBaseInit{
            set {
                // AddRange appends, so a second assignment duplicates the entries. Selecting
                // value[0] fails on an empty array.
                this.comboBox_TimeBase.Items.AddRange(value);
                this.comboBox_TimeBase.SelectedItem = value[0];
            }
        }

        public int RampTimeBaseIndex {
            get { return this.comboBox_TimeBase.SelectedIndex; }
            set { this.comboBox_TimeBase.SelectedIndex = value; }
        }

        public DmxSettings()
		{
			InitializeComponent();
            Translate();
			// The presenter is created last so the controls already exist when it uses the view's
			// properties.
			m_Presenter = new DmxSettingsPresenter(this);
		}

		/// <summary>
		/// The control must sit inside a Form, and this closes that whole window.
		/// </summary>
		public void CloseWindow()
		{
			((Form)TopLevelControl).Close();
		}

        public void ShowNotification(string p)
        {
            MessageBoxButtons messageButtons = MessageBoxButtons.OK;
            MessageBoxIcon displayIcon = MessageBoxIcon.Warning;
            // The same text serves as both the caption and the message.
            MessageBox.Show(p, p, messageButtons, displayIcon);
        }

      public ETTTranslatedTextCollection TranslateCollection(ETTTranslatedTextCollection eTTTranslatedTextCollection)
        {
            var translatoer = ETTTranslator.Instance;
            string nameSpace = ETTTranslator.NameSpace(System.Reflection.MethodBase.GetCurrentMethod());
            // GetType() formats as the full type name, giving for example
            // "WelraTia.Ett.Gui.DmxWindows.DmxSettingsCollection".
            string id = string.Format("{0}{1}", GetType(), "Collection");
            translatoer.Translate(nameSpace, id, eTTTranslatedTextCollection);

            return eTTTranslatedTextCollection;
        }

        /// <summary>
        /// keyData includes modifiers, so only plain Return and Escape match. Returning true marks
        /// the key as handled. Other keys return false without calling the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                ok_button_Click(new System.Object(), new EventArgs());
            }
            else if (keyData == Keys.Escape)
            {
                Cancle_button_Click(new System.Object(), new EventArgs());
            }
            else
                return false;

            return true;

        }

        private void Translate()
        {
            ETTTranslator translatoer = ETTTranslator.Instance;
            string nameSpace = ETTTranslator.NameSpace(System.Reflection.MethodBase.GetCurrentMethod());
            translatoer.TranslateUserControl(nameSpace, this);            
        }

        private void Cancle_button_Click(object sender, EventArgs e)
        {
            CloseWindow();
        }

        private void ok_button_Click(object sender, EventArgs e)
        {
            m_Presenter.Confirm();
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
            this.numericUpDown_Delay = new System.Windows.Forms.NumericUpDown();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_Ok = new System.Windows.Forms.Button();
            this.label_Zeitbasis = new System.Windows.Forms.Label();
            this.comboBox_TimeBase = new System.Windows.Forms.ComboBox();
            this.numericUpDown_Quantitiy = new System.Windows.Forms.NumericUpDown();
            this.label_Quantitiy = new System.Windows.Forms.Label();
            this.label_Delay = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Delay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Quantitiy)).BeginInit();
            this.SuspendLayout();
            // 
            // numericUpDown_Delay
            // 
            this.numericUpDown_Delay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_Delay.Location = new System.Drawing.Point(263, 40);
            this.numericUpDown_Delay.Name = "numericUpDown_Delay";
            this.numericUpDown_Delay.Size = new System.Drawing.Size(70, 20);
            this.numericUpDown_Delay.TabIndex = 25;
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Cancel.Location = new System.Drawing.Point(258, 93);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 7;
            this.button_Cancel.Text = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.Cancle_button_Click);
            // 
            // button_Ok
            // 
            this.button_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Ok.Location = new System.Drawing.Point(177, 93);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(75, 23);
            this.button_Ok.TabIndex = 6;
            this.button_Ok.Text = "button_Ok";
            this.button_Ok.UseVisualStyleBackColor = true;
            this.button_Ok.Click += new System.EventHandler(this.ok_button_Click);
            // 
            // label_Zeitbasis
            // 
            this.label_Zeitbasis.AutoSize = true;
            this.label_Zeitbasis.Location = new System.Drawing.Point(4, 69);
            this.label_Zeitbasis.Margin = new System.Windows.Forms.Padding(3);
            this.label_Zeitbasis.Name = "label_Zeitbasis";
            this.label_Zeitbasis.Size = new System.Drawing.Size(77, 13);
            this.label_Zeitbasis.TabIndex = 27;
            this.label_Zeitbasis.Text = "label_Zeitbasis";
            // 
            // comboBox_TimeBase
            // 
            this.comboBox_TimeBase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_TimeBase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_TimeBase.FormattingEnabled = true;
            this.comboBox_TimeBase.Location = new System.Drawing.Point(263, 66);
            this.comboBox_TimeBase.Name = "comboBox_TimeBase";
            this.comboBox_TimeBase.Size = new System.Drawing.Size(70, 21);
            this.comboBox_TimeBase.TabIndex = 28;
            // 
            // numericUpDown_Quantitiy
            // 
            this.numericUpDown_Quantitiy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_Quantitiy.Location = new System.Drawing.Point(263, 14);
            this.numericUpDown_Quantitiy.Name = "numericUpDown_Quantitiy";
            this.numericUpDown_Quantitiy.Size = new System.Drawing.Size(70, 20);
            this.numericUpDown_Quantitiy.TabIndex = 24;
            // 
            // label_Quantitiy
            // 
            this.label_Quantitiy.AutoSize = true;
            this.label_Quantitiy.Location = new System.Drawing.Point(4, 16);
            this.label_Quantitiy.Margin = new System.Windows.Forms.Padding(3);
            this.label_Quantitiy.Name = "label_Quantitiy";
            this.label_Quantitiy.Size = new System.Drawing.Size(76, 13);
            this.label_Quantitiy.TabIndex = 27;
            this.label_Quantitiy.Text = "label_Quantitiy";
            // 
            // label_Delay
            // 
            this.label_Delay.AutoSize = true;
            this.label_Delay.Location = new System.Drawing.Point(4, 42);
            this.label_Delay.Name = "label_Delay";
            this.label_Delay.Size = new System.Drawing.Size(62, 13);
            this.label_Delay.TabIndex = 29;
            this.label_Delay.Text = "label_Delay";
            // 
            // DmxSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label_Zeitbasis);
            this.Controls.Add(this.label_Delay);
            this.Controls.Add(this.label_Quantitiy);
            this.Controls.Add(this.comboBox_TimeBase);
            this.Controls.Add(this.numericUpDown_Delay);
            this.Controls.Add(this.numericUpDown_Quantitiy);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Ok);
            this.Name = "DmxSettings";
            this.Size = new System.Drawing.Size(345, 127);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Delay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Quantitiy)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
