namespace WelraTia.Ett.Gui
{
    partial class DmxView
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
            this.treeViewDmx = new TreeViewVista();
            this.SuspendLayout();
            // 
            // treeViewDmx
            // 
            this.treeViewDmx.AllowDrop = true;
            this.treeViewDmx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewDmx.Location = new System.Drawing.Point(0, 0);
            this.treeViewDmx.Name = "treeViewDmx";
            this.treeViewDmx.Size = new System.Drawing.Size(303, 303);
            this.treeViewDmx.TabIndex = 0;
            this.treeViewDmx.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewDmx_ItemDrag);
            this.treeViewDmx.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeViewDmx.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewDmx_DragDrop);
            this.treeViewDmx.DragOver += new System.Windows.Forms.DragEventHandler(this.treeViewDmx_DragOver);
            this.treeViewDmx.DoubleClick += new System.EventHandler(this.treeViewDmx_DoubleClick);
            this.treeViewDmx.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeView1MouseUp);
            // 
            // DmxView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.treeViewDmx);
            this.MinimumSize = new System.Drawing.Size(50, 50);
            this.Name = "DmxView";
            this.Size = new System.Drawing.Size(303, 303);
            this.ResumeLayout(false);

        }

        #endregion

        private TreeViewVista treeViewDmx;
    }
}
