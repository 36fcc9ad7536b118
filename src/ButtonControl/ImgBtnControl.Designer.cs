namespace CysaRex.ButtonControl
{
    partial class ImgBtnControl
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imgBg = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.overlay = new CysaRex.Control.OverlayControl();
            ((System.ComponentModel.ISupportInitialize)(this.imgBg)).BeginInit();
            this.SuspendLayout();
            // 
            // imgBg
            // 
            this.imgBg.BackColor = System.Drawing.Color.Transparent;
            this.imgBg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgBg.Enabled = false;
            this.imgBg.ImageLocation = "";
            this.imgBg.Location = new System.Drawing.Point(0, 0);
            this.imgBg.Name = "imgBg";
            this.imgBg.Size = new System.Drawing.Size(67, 54);
            this.imgBg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.imgBg.TabIndex = 0;
            this.imgBg.TabStop = false;
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // overlay
            // 
            this.overlay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.overlay.Location = new System.Drawing.Point(0, 0);
            this.overlay.Name = "overlay";
            this.overlay.Size = new System.Drawing.Size(67, 54);
            this.overlay.TabIndex = 1;
            this.overlay.TabStop = false;
            this.overlay.Click += new System.EventHandler(this.overlay_Click);
            this.overlay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.overlay_MouseDown);
            this.overlay.MouseEnter += new System.EventHandler(this.overlay_MouseEnter);
            this.overlay.MouseLeave += new System.EventHandler(this.overlay_MouseLeave);
            this.overlay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.overlay_MouseUp);
            // 
            // ImgBtnControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.overlay);
            this.Controls.Add(this.imgBg);
            this.Name = "ImgBtnControl";
            this.Size = new System.Drawing.Size(67, 54);
            ((System.ComponentModel.ISupportInitialize)(this.imgBg)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.PictureBox imgBg;
        private System.Windows.Forms.ToolTip toolTip1;
        private CysaRex.Control.OverlayControl overlay;
    }
}
