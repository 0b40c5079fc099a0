namespace WelraTia.Ett.Gui
{
    partial class FormGui
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGui));
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.splitContainerH = new System.Windows.Forms.SplitContainer();
            this.splitContainerV = new System.Windows.Forms.SplitContainer();
            this.dmxView = new WelraTia.Ett.Gui.DmxView();
            this.knxView = new WelraTia.Ett.Gui.KnxView();
            this.mainWindowControl = new WelraTia.Ett.Gui.MainWindow();
            this.buttonViewControl = new WelraTia.Ett.Gui.ButtonView();
            this.infoView1 = new WelraTia.Ett.Gui.InfoView();
            this.tableLayoutPanel.SuspendLayout();
            this.splitContainerH.Panel1.SuspendLayout();
            this.splitContainerH.Panel2.SuspendLayout();
            this.splitContainerH.SuspendLayout();
            this.splitContainerV.Panel1.SuspendLayout();
            this.splitContainerV.Panel2.SuspendLayout();
            this.splitContainerV.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.splitContainerH, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.buttonViewControl, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.infoView1, 0, 2);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(1156, 564);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // splitContainerH
            // 
            this.splitContainerH.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerH.Location = new System.Drawing.Point(4, 59);
            this.splitContainerH.Name = "splitContainerH";
            // 
            // splitContainerH.Panel1
            // 
            this.splitContainerH.Panel1.Controls.Add(this.splitContainerV);
            // 
            // splitContainerH.Panel2
            // 
            this.splitContainerH.Panel2.Controls.Add(this.mainWindowControl);
            this.splitContainerH.Size = new System.Drawing.Size(1148, 472);
            this.splitContainerH.SplitterDistance = 243;
            this.splitContainerH.TabIndex = 0;
            // 
            // splitContainerV
            // 
            this.splitContainerV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerV.Location = new System.Drawing.Point(0, 0);
            this.splitContainerV.Name = "splitContainerV";
            this.splitContainerV.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerV.Panel1
            // 
            this.splitContainerV.Panel1.Controls.Add(this.dmxView);
            // 
            // splitContainerV.Panel2
            // 
            this.splitContainerV.Panel2.Controls.Add(this.knxView);
            this.splitContainerV.Size = new System.Drawing.Size(243, 472);
            this.splitContainerV.SplitterDistance = 321;
            this.splitContainerV.TabIndex = 0;
            // 
            // dmxView
            // 
            this.dmxView.AutoSize = true;
            this.dmxView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dmxView.Location = new System.Drawing.Point(0, 0);
            this.dmxView.MinimumSize = new System.Drawing.Size(50, 50);
            this.dmxView.Name = "dmxView";
            this.dmxView.PresenterCheck = false;
            this.dmxView.Size = new System.Drawing.Size(243, 321);
            this.dmxView.TabIndex = 0;
            // 
            // knxView
            // 
            this.knxView.AutoSize = true;
            this.knxView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.knxView.GrpAddrMode = WelraTia.Ett.Logic.GroupAddressMode.TrippleLayer;
            this.knxView.Location = new System.Drawing.Point(0, 0);
            this.knxView.MinimumSize = new System.Drawing.Size(50, 50);
            this.knxView.Name = "knxView";
            this.knxView.PresenterCheck = false;
            this.knxView.Size = new System.Drawing.Size(243, 147);
            this.knxView.TabIndex = 0;
            // 
            // mainWindowControl
            // 
            this.mainWindowControl.AutoSize = true;
            this.mainWindowControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainWindowControl.Location = new System.Drawing.Point(0, 0);
            this.mainWindowControl.MainWindow_DmxChannel = null;
            this.mainWindowControl.MainWindow_DmxGruppe = null;
            this.mainWindowControl.MainWindow_DmxGruppen = null;
            this.mainWindowControl.MainWindow_Groupaddress = null;
            this.mainWindowControl.MainWindow_knxObj = null;
            this.mainWindowControl.MainWindow_Maingroups = null;
            this.mainWindowControl.MainWindow_Midgroups = null;
            this.mainWindowControl.MainWindow_Subgroups = null;
            this.mainWindowControl.Name = "mainWindowControl";
            this.mainWindowControl.Size = new System.Drawing.Size(901, 472);
            this.mainWindowControl.TabIndex = 0;
            // 
            // buttonViewControl
            // 
            this.buttonViewControl.AutoSize = true;
            this.buttonViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonViewControl.FilterProject = "DMX-Gate4 (*.dmxgw3)|*.dmxgw3";
            this.buttonViewControl.Location = new System.Drawing.Point(4, 4);
            this.buttonViewControl.Name = "buttonViewControl";
            this.buttonViewControl.Size = new System.Drawing.Size(1148, 48);
            this.buttonViewControl.TabIndex = 1;
            // 
            // infoView1
            // 
            this.infoView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infoView1.Location = new System.Drawing.Point(4, 538);
            this.infoView1.Name = "infoView1";
            this.infoView1.Size = new System.Drawing.Size(1148, 22);
            this.infoView1.TabIndex = 2;
            // 
            // FormGui
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1156, 564);
            this.Controls.Add(this.tableLayoutPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "FormGui";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormGui";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormGui_FormClosing);
            this.Load += new System.EventHandler(this.FormGui_Load);
            this.Shown += new System.EventHandler(this.FormGui_Shown);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.splitContainerH.Panel1.ResumeLayout(false);
            this.splitContainerH.Panel2.ResumeLayout(false);
            this.splitContainerH.Panel2.PerformLayout();
            this.splitContainerH.ResumeLayout(false);
            this.splitContainerV.Panel1.ResumeLayout(false);
            this.splitContainerV.Panel1.PerformLayout();
            this.splitContainerV.Panel2.ResumeLayout(false);
            this.splitContainerV.Panel2.PerformLayout();
            this.splitContainerV.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.SplitContainer splitContainerH;
        private System.Windows.Forms.SplitContainer splitContainerV;
        private MainWindow mainWindowControl;
        private ButtonView buttonViewControl;
        private DmxView dmxView;
        private KnxView knxView;
        private InfoView infoView1;
    }
}
