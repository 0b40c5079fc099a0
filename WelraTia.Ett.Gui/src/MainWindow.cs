/*
 * Shows a bold caption above a read-only grid and is driven by a presenter that it creates with
 * itself as the view. SetCaption and FillTable can be called from any thread, because each one
 * re-invokes itself on the UI thread when needed. FillTable first reloads the translated header
 * strings into the string properties. It then rebinds the grid to the new table, applies
 * per-column fill weights and alignment, translates the control and finally redraws it. In the
 * layout, the caption sits in a fixed 22-pixel top row and the grid fills the remaining space.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ZALNOVIO.ALBEZO.Language;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;

namespace WelraTia.Ett.Gui
{
    public class MainWindow : UserControl, IMainWindow
    {
        private TranslatedTexte m_Texte = null;

        private string m_DmxGruppe;

        private MainWindowPresenter m_Presenter;

        private Label label_Caption;

        private TableLayoutPanel tableLayoutPanel1;

        private DataGridViewVista dataGridView_Main;

        private IContainer components = null;

        /// <summary>
        /// These string properties hold header texts copied from TranslatedTexte; every call to
        /// CheckTranslatedTexte overwrites them.
        /// </summary>
        public string MainWindow_DmxGruppen
        {
            get;
            set;
        }
        public string MainWindow_DmxGruppe
        {
            get
            {
                return m_DmxGruppe;
            }
            set
            {
                m_DmxGruppe = value;
            }
        }
        public string MainWindow_DmxChannel
        {
            get;
            set;
        }
        public string MainWindow_knxObj
        {
            get;
            set;
        }
        public string MainWindow_Maingroups
        {
            get;
            set;
        }
        public string MainWindow_Midgroups
        {
            get;
            set;
        }
        public string MainWindow_Subgroups
        {
            get;
            set;
        }
        public string MainWindow_Groupaddress
        {
            get;
            set;
        }

		/// <summary>
		/// Constructor.
		/// </summary>
		public MainWindow()
        {
            InitializeComponent();

            // Created after InitializeComponent, so the label and grid already exist if the
            // presenter uses the view straight away.
            m_Presenter = new MainWindowPresenter(this);
        }

		/// <summary>
		/// Set View caption.
		/// </summary>
		public void SetCaption(string text)
		{
			if (this.label_Caption.InvokeRequired)
			{
				// Invoke runs the delegate synchronously on the label's UI thread, where
				// InvokeRequired is false, so the recursive call takes the else branch.
				label_Caption.Invoke((EventHandler)delegate { this.SetCaption(text); });
			}
			else
			{
				this.label_Caption.Text = text;
			}
		}

		/// <summary>
		/// Set View datatable.
		/// </summary>
		public void FillTable(DataTable table, ushort[] widthArray, ushort[] alignArray)
        {
            if (this.dataGridView_Main.InvokeRequired)
            {
                // Invoke blocks the calling thread until the table has been bound and laid out on
                // the UI thread.
                dataGridView_Main.Invoke((EventHandler)delegate { this.FillTable(table, widthArray, alignArray); });
            }
            else
            {
                CheckTranslatedTexte();

                // Clearing the data source first drops the columns generated for the previous
                // table, so that the columns loop only sees columns of the new one.
                this.dataGridView_Main.DataSource = null;
                this.dataGridView_Main.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                this.dataGridView_Main.MultiSelect = false;
                this.dataGridView_Main.DataSource = table;

                DataGridViewColumnCollection columns = dataGridView_Main.Columns;
                dataGridView_Main.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                // widthArray and alignArray are indexed by column position, so each one needs at
                // least as many entries as the table has columns. In Fill mode, widths are shared
                // by weight: widths {10, 30, 60} give the three columns 10%, 30% and 60% of the
                // grid width.
                int index = 0;
                foreach (DataGridViewColumn col in columns)
                {
                    col.FillWeight = widthArray[index];
                    //Align
                    if (alignArray[index] == 1)
                    {
                        // Only the value 1 right-aligns a column; any other value leaves its
                        // default alignment.
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                    ++index;
                }
                // Translation runs last, after the columns have been rebuilt; the grid is drawn
                // after it (Mono does not redraw a header whose text changes).
                Translate();
                this.dataGridView_Main.Refresh();
            }
        }

        private void Translate()
        {
            // The translator receives a namespace derived from this method together with the
            // control, and translates the control's texts in place.
            ETTTranslator.Instance.TranslateUserControl(ETTTranslator.NameSpace(MethodBase.GetCurrentMethod()), this);
        }

        /// <summary>
        /// The singleton is fetched only once, but all eight strings are copied on every call, so
        /// the properties always follow the translator's current texts.
        /// </summary>
        public void CheckTranslatedTexte()
        {
            if (m_Texte == null)
            {
                this.m_Texte = TranslatedTexte.Instance;
            }

            MainWindow_DmxGruppen = m_Texte.MainWindow_DmxGruppen;
            MainWindow_DmxGruppe = m_Texte.MainWindow_DmxGruppe;
            MainWindow_DmxChannel = m_Texte.MainWindow_DmxChannel;
            MainWindow_knxObj = m_Texte.MainWindow_knxObj;
            MainWindow_Maingroups = m_Texte.MainWindow_Maingroups;
            MainWindow_Midgroups = m_Texte.MainWindow_Midgroups;
            MainWindow_Subgroups = m_Texte.MainWindow_Subgroups;
            MainWindow_Groupaddress = m_Texte.MainWindow_Groupaddress;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout panel has one column and two rows: an absolute 22-pixel row for the caption
        /// and a 100% row that the grid fills.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView_Main = new DataGridViewVista();
            this.label_Caption = new Label();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            ((ISupportInitialize)(this.dataGridView_Main)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView_Main
            // 
            this.dataGridView_Main.AllowUserToAddRows = false;
            this.dataGridView_Main.AllowUserToDeleteRows = false;
            this.dataGridView_Main.AllowUserToResizeRows = false;
            this.dataGridView_Main.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_Main.BackgroundColor = SystemColors.Window;
            this.dataGridView_Main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Main.Dock = DockStyle.Fill;
            this.dataGridView_Main.Location = new Point(0, 22);
            this.dataGridView_Main.Margin = new Padding(0);
            this.dataGridView_Main.Name = "dataGridView_Main";
            this.dataGridView_Main.ReadOnly = true;
            this.dataGridView_Main.RowHeadersVisible = false;
            this.dataGridView_Main.Size = new Size(1133, 930);
            this.dataGridView_Main.TabIndex = 0;
            // 
            // label_Caption
            // 
            this.label_Caption.AutoSize = true;
            this.label_Caption.Dock = DockStyle.Fill;
            this.label_Caption.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label_Caption.Location = new Point(0, 0);
            this.label_Caption.Name = "label_Caption";
            this.label_Caption.Size = new Size(84, 13);
            this.label_Caption.TabIndex = 1;
            this.label_Caption.Text = "label_Caption";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.dataGridView_Main, 0, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(1133, 952);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.tableLayoutPanel1.Controls.Add(this.label_Caption, 0, 0);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "MainWindow";
            this.Size = new Size(1133, 952);
            ((ISupportInitialize)(this.dataGridView_Main)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
