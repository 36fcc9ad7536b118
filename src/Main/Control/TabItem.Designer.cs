namespace CysaRex.Main.Control
{
    partial class TabItem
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
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.itemPanel = new System.Windows.Forms.Panel();
            this.imgBg = new System.Windows.Forms.PictureBox();
            this.labelCount = new System.Windows.Forms.Label();
            this.selectLine = new System.Windows.Forms.Panel();
            this.overlay = new CysaRex.Control.OverlayControl();
            this.itemPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgBg)).BeginInit();
            this.SuspendLayout();
            // 
            // itemPanel
            // 
            this.itemPanel.BackColor = System.Drawing.Color.Transparent;
            this.itemPanel.Controls.Add(this.imgBg);
            this.itemPanel.Controls.Add(this.labelCount);
            this.itemPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.itemPanel.Location = new System.Drawing.Point(0, 0);
            this.itemPanel.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.itemPanel.MinimumSize = new System.Drawing.Size(64, 32);
            this.itemPanel.Name = "itemPanel";
            this.itemPanel.Size = new System.Drawing.Size(64, 32);
            this.itemPanel.TabIndex = 3;
            // 
            // imgBg
            // 
            this.imgBg.BackColor = System.Drawing.Color.Transparent;
            this.imgBg.Dock = System.Windows.Forms.DockStyle.Left;
            this.imgBg.Enabled = false;
            this.imgBg.Location = new System.Drawing.Point(0, 0);
            this.imgBg.Margin = new System.Windows.Forms.Padding(0);
            this.imgBg.Name = "imgBg";
            this.imgBg.Size = new System.Drawing.Size(24, 32);
            this.imgBg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.imgBg.TabIndex = 1;
            this.imgBg.TabStop = false;
            // 
            // labelCount
            // 
            this.labelCount.BackColor = System.Drawing.Color.Transparent;
            this.labelCount.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelCount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelCount.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelCount.ForeColor = System.Drawing.Color.FromArgb(11, 106, 178);
            this.labelCount.Location = new System.Drawing.Point(24, 0);
            this.labelCount.Margin = new System.Windows.Forms.Padding(0);
            this.labelCount.MaximumSize = new System.Drawing.Size(40, 32);
            this.labelCount.Name = "labelCount";
            this.labelCount.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.labelCount.Size = new System.Drawing.Size(40, 32);
            this.labelCount.TabIndex = 0;
            this.labelCount.Text = "(0)";
            this.labelCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // selectLine
            // 
            this.selectLine.BackColor = System.Drawing.Color.FromArgb(11, 106, 178);
            this.selectLine.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.selectLine.Enabled = false;
            this.selectLine.Location = new System.Drawing.Point(0, 32);
            this.selectLine.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.selectLine.Name = "selectLine";
            this.selectLine.Size = new System.Drawing.Size(64, 3);
            this.selectLine.TabIndex = 2;
            this.selectLine.Visible = false;
            // 
            // overlay
            // 
            this.overlay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.overlay.Location = new System.Drawing.Point(0, 0);
            this.overlay.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.overlay.Name = "overlay";
            this.overlay.Size = new System.Drawing.Size(64, 32);
            this.overlay.TabIndex = 0;
            this.overlay.Click += new System.EventHandler(this.TabITem_Click);
            this.overlay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TabItem_MouseDown);
            this.overlay.MouseEnter += new System.EventHandler(this.TabItem_MouseEnter);
            this.overlay.MouseLeave += new System.EventHandler(this.TabItem_MouseLeave);
            this.overlay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TabItem_MouseUp);
            // 
            // TabItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(247, 247, 247);
            this.Controls.Add(this.overlay);
            this.Controls.Add(this.itemPanel);
            this.Controls.Add(this.selectLine);
            this.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.Name = "TabItem";
            this.Size = new System.Drawing.Size(64, 35);
            this.itemPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgBg)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Panel itemPanel;
        private System.Windows.Forms.PictureBox imgBg;
        private System.Windows.Forms.Label labelCount;
        private System.Windows.Forms.Panel selectLine;
        private CysaRex.Control.OverlayControl overlay;
    }
}
