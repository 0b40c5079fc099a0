namespace WelraTia.Ett.Gui
{
    partial class InfoView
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.status_Mode = new System.Windows.Forms.ToolStripStatusLabel();
            this.status_Dirty = new System.Windows.Forms.ToolStripStatusLabel();
            this.status_KNXObjects = new System.Windows.Forms.ToolStripStatusLabel();
            this.status_KNXConnections = new System.Windows.Forms.ToolStripStatusLabel();
            this.status_DmxMasterConnections = new System.Windows.Forms.ToolStripStatusLabel();
            this.status_IPAddr = new System.Windows.Forms.ToolStripStatusLabel();
            this.status_Info = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.status_Mode,
            this.status_Dirty,
            this.status_KNXObjects,
            this.status_KNXConnections,
            this.status_DmxMasterConnections,
            this.status_IPAddr,
            this.status_Info});
            this.statusStrip1.Location = new System.Drawing.Point(0, -2);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(874, 24);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // status_Mode
            // 
            this.status_Mode.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.status_Mode.Name = "status_Mode";
            this.status_Mode.Size = new System.Drawing.Size(78, 19);
            this.status_Mode.Text = "status_Mode";
            // 
            // status_Dirty
            // 
            this.status_Dirty.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.status_Dirty.Name = "status_Dirty";
            this.status_Dirty.Size = new System.Drawing.Size(72, 19);
            this.status_Dirty.Text = "status_Dirty";
            // 
            // status_KNXObjects
            // 
            this.status_KNXObjects.AutoToolTip = true;
            this.status_KNXObjects.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.status_KNXObjects.Name = "status_KNXObjects";
            this.status_KNXObjects.Size = new System.Drawing.Size(110, 19);
            this.status_KNXObjects.Text = "status_KNXObjects";
            this.status_KNXObjects.ToolTipText = "status_KNXObjects";
            // 
            // status_KNXConnections
            // 
            this.status_KNXConnections.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.status_KNXConnections.Name = "status_KNXConnections";
            this.status_KNXConnections.Size = new System.Drawing.Size(137, 19);
            this.status_KNXConnections.Text = "status_KNXConnections";
            // 
            // status_DmxMasterConnections
            // 
            this.status_DmxMasterConnections.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.status_DmxMasterConnections.Name = "status_DmxMasterConnections";
            this.status_DmxMasterConnections.Size = new System.Drawing.Size(174, 19);
            this.status_DmxMasterConnections.Text = "status_DmxMasterConnections";
            // 
            // status_IPAddr
            // 
            this.status_IPAddr.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.status_IPAddr.Name = "status_IPAddr";
            this.status_IPAddr.Size = new System.Drawing.Size(83, 19);
            this.status_IPAddr.Text = "status_IPAddr";
            this.status_IPAddr.MouseUp += new System.Windows.Forms.MouseEventHandler(this.status_IPAddr_Click);
            // 
            // status_Info
            // 
            this.status_Info.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.status_Info.Name = "status_Info";
            this.status_Info.Size = new System.Drawing.Size(174, 19);
            this.status_Info.Spring = true;
            this.status_Info.Text = "status_Info";
            // 
            // InfoView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.statusStrip1);
            this.Name = "InfoView";
            this.Size = new System.Drawing.Size(874, 22);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel status_Mode;
        private System.Windows.Forms.ToolStripStatusLabel status_Dirty;
        private System.Windows.Forms.ToolStripStatusLabel status_KNXObjects;
        private System.Windows.Forms.ToolStripStatusLabel status_KNXConnections;
        private System.Windows.Forms.ToolStripStatusLabel status_IPAddr;
        private System.Windows.Forms.ToolStripStatusLabel status_Info;
        private System.Windows.Forms.ToolStripStatusLabel status_DmxMasterConnections;
    }
}
