/*
 * Shows an about dialog with a resource image and the product name, version and build text of the
 * assembly that defines this form's runtime type. Those values are read when the form loads.
 * Escape closes the dialog through the exit handler. Two static helpers turn an icon into a bitmap
 * and list the DLL files in an assembly's folder.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ZALNOVIO.ALBEZO.Core.Helper;
using ZALNOVIO.ALBEZO.Language;
using WelraTia.Ett.Gui.Properties;

#endregion

namespace WelraTia.Ett.Gui
{
    public class FormAbout : Form
    {
        #region ### Member ###

        private readonly Bitmap m_Bitmap = Resources.Gateway2;

        private readonly Assembly m_Assembly;

        private GroupBox groupBoxApp;
        private Label labelVersionValue;
        private Label labelVersion;
        private Label labelProductValue;
        private Label labelProduct;
        private Label labelInfoValue;
        private Label labelInfo;
        private PictureBox pictureBoxDMXGate4;

        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private IContainer components = null;

        #endregion ### Member ###

        #region ### Konstruktoren / Destruktoren ###

        public FormAbout()
        {
            // This is set before InitializeComponent so that FormAbout_Load, which the designer
            // wires to Load, can read it. It uses GetType(), so a subclass defined in another
            // assembly would report that assembly.
            m_Assembly = GetType().Assembly;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            Translate();
        }

        #endregion ### Konstruktoren / Destruktoren ###

        #region ### allgemeine Methoden ###

        /// <summary>
        /// Each value label gets its text from AssemblyInfo for the same assembly, which replaces
        /// the designer placeholder text.
        /// </summary>
        private void FormAbout_Load(object sender, EventArgs e)
        {
            labelProductValue.Text = AssemblyInfo.Product(m_Assembly);
            labelVersionValue.Text = AssemblyInfo.Version(m_Assembly);
            labelInfoValue.Text = AssemblyInfo.Build(m_Assembly);
        }

        private void Translate()
        {
            var Translator = ETTTranslator.Instance;
            // The key is derived from this Translate method, and the whole form is passed so the
            // translator can reach its controls.
            var MethodName = ETTTranslator.NameSpace(System.Reflection.MethodInfo.GetCurrentMethod());
            Translator.Translate(MethodName, this);
        }

        /// <summary>
        /// Returns a new bitmap of the icon's own width and height. The bitmap is first cleared to
        /// transparent, then the icon is drawn stretched over its full rectangle. The caller owns
        /// the returned bitmap.
        /// </summary>
        private static Bitmap ToBMP(Icon _Icon)
        {
            var ReturnBitMap = new Bitmap(_Icon.Width, _Icon.Height);
            var Graphics = System.Drawing.Graphics.FromImage(ReturnBitMap);
            Graphics.Clear(Color.Transparent);
            Graphics.DrawIcon(_Icon, new Rectangle(0, 0, ReturnBitMap.Width, ReturnBitMap.Height));
            return ReturnBitMap;
        }

        /// <summary>
        /// Lists only the *.dll files directly inside the folder that holds the assembly's file,
        /// not those in subfolders. Directory.GetFiles throws if that folder cannot be found.
        /// </summary>
        private static string[] GetDLLs(Assembly _Assembly)
        {
            string[] ReturnArray = null;

            var DllPath = Path.GetDirectoryName(AssemblyInfo.AssemblyPath(_Assembly));

            ReturnArray = Directory.GetFiles(DllPath, "*.dll");

            return ReturnArray;
        }

        #endregion ### allgemeine Methoden ###

        #region ####### Eventhandler / Events #######

        private void buttonExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Escape is routed to the exit handler, and true marks it as handled. Every other key
        /// returns false from this override.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
                buttonExit_Click(new object(), new EventArgs());
            else
                return false;
            return true;
        }

        #endregion ####### Eventhandler / Events #######

        #region ### Von Windows Form Designer generierter Code ###

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAbout));
            this.groupBoxApp = new System.Windows.Forms.GroupBox();
            this.labelInfoValue = new System.Windows.Forms.Label();
            this.labelInfo = new System.Windows.Forms.Label();
            this.labelVersionValue = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelProductValue = new System.Windows.Forms.Label();
            this.labelProduct = new System.Windows.Forms.Label();
            this.pictureBoxDMXGate4 = new System.Windows.Forms.PictureBox();
            this.groupBoxApp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDMXGate4)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxApp
            // 
            this.groupBoxApp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)

            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxApp.Controls.Add(this.labelInfoValue);
            this.groupBoxApp.Controls.Add(this.labelInfo);
            this.groupBoxApp.Controls.Add(this.labelVersionValue);
            this.groupBoxApp.Controls.Add(this.labelVersion);
            this.groupBoxApp.Controls.Add(this.labelProductValue);
            this.groupBoxApp.Controls.Add(this.labelProduct);
            this.groupBoxApp.Location = new System.Drawing.Point(118, 12);
            this.groupBoxApp.Name = "groupBoxApp";
            this.groupBoxApp.Size = new System.Drawing.Size(231, 100);
            this.groupBoxApp.TabIndex = 1;
            this.groupBoxApp.TabStop = false;
            this.groupBoxApp.Text = "Applikation";
            // 
            // labelInfoValue
            // 
            this.labelInfoValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)

            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInfoValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInfoValue.Location = new System.Drawing.Point(112, 74);
            this.labelInfoValue.Name = "labelInfoValue";
            this.labelInfoValue.Size = new System.Drawing.Size(113, 16);
            this.labelInfoValue.TabIndex = 5;
            this.labelInfoValue.Text = "labelInfoValue";
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(6, 74);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(100, 16);
            this.labelInfo.TabIndex = 4;
            this.labelInfo.Text = "Information";
            this.labelInfo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelVersionValue
            // 
            this.labelVersionValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)

            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelVersionValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVersionValue.Location = new System.Drawing.Point(112, 51);
            this.labelVersionValue.Name = "labelVersionValue";
            this.labelVersionValue.Size = new System.Drawing.Size(113, 16);
            this.labelVersionValue.TabIndex = 3;
            this.labelVersionValue.Text = "labelVersionValue";
            // 
            // labelVersion
            // 
            this.labelVersion.Location = new System.Drawing.Point(6, 51);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(100, 16);
            this.labelVersion.TabIndex = 2;
            this.labelVersion.Text = "Version";
            this.labelVersion.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelProductValue
            // 
            this.labelProductValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)

            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelProductValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelProductValue.Location = new System.Drawing.Point(112, 28);
            this.labelProductValue.Name = "labelProductValue";
            this.labelProductValue.Size = new System.Drawing.Size(113, 16);
            this.labelProductValue.TabIndex = 1;
            this.labelProductValue.Text = "labelProductValue";
            // 
            // labelProduct
            // 
            this.labelProduct.Location = new System.Drawing.Point(6, 28);
            this.labelProduct.Name = "labelProduct";
            this.labelProduct.Size = new System.Drawing.Size(100, 16);
            this.labelProduct.TabIndex = 0;
            this.labelProduct.Text = "Produkt";
            this.labelProduct.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pictureBoxDMXGate4
            // 
            this.pictureBoxDMXGate4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDMXGate4.Image")));
            this.pictureBoxDMXGate4.Location = new System.Drawing.Point(12, 12);
            this.pictureBoxDMXGate4.Name = "pictureBoxDMXGate4";
            this.pictureBoxDMXGate4.Size = new System.Drawing.Size(100, 100);
            this.pictureBoxDMXGate4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxDMXGate4.TabIndex = 2;
            this.pictureBoxDMXGate4.TabStop = false;
            // 
            // FormAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(361, 127);
            this.Controls.Add(this.pictureBoxDMXGate4);
            this.Controls.Add(this.groupBoxApp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAbout";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Über...";
            this.Load += new System.EventHandler(this.FormAbout_Load);
            this.groupBoxApp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDMXGate4)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region ### Ressourcen freigeben ###

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        #endregion ### Ressourcen freigeben ###
    }
}
