namespace CysaRex.ButtonControl
{
    partial class ToggleControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            ClearImage();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imgBg = new System.Windows.Forms.PictureBox();
            this.overlay = new CysaRex.Control.OverlayControl();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.imgBg)).BeginInit();
            this.SuspendLayout();
            // 
            // imgBg
            // 
            this.imgBg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgBg.Enabled = false;
            this.imgBg.Location = new System.Drawing.Point(0, 0);
            this.imgBg.Name = "imgBg";
            this.imgBg.Size = new System.Drawing.Size(150, 150);
            this.imgBg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.imgBg.TabIndex = 0;
            this.imgBg.TabStop = false;
            this.imgBg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imgBg_MouseDown);
            this.imgBg.MouseEnter += new System.EventHandler(this.imgBg_MouseEnter);
            this.imgBg.MouseLeave += new System.EventHandler(this.imgBg_MouseLeave);
            this.imgBg.MouseUp += new System.Windows.Forms.MouseEventHandler(this.imgBg_MouseUp);
            // 
            // overlay
            // 
            this.overlay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.overlay.Location = new System.Drawing.Point(0, 0);
            this.overlay.Name = "overlay";
            this.overlay.Size = new System.Drawing.Size(150, 150);
            this.overlay.TabIndex = 2;
            this.overlay.Click += new System.EventHandler(this.overlay_Click);
            this.overlay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imgBg_MouseDown);
            this.overlay.MouseEnter += new System.EventHandler(this.imgBg_MouseEnter);
            this.overlay.MouseLeave += new System.EventHandler(this.imgBg_MouseLeave);
            this.overlay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.imgBg_MouseUp);
            // 
            // toolTip
            // 
            this.toolTip.ShowAlways = true;
            // 
            // ToggleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.overlay);
            this.Controls.Add(this.imgBg);
            this.Name = "ToggleControl";
            ((System.ComponentModel.ISupportInitialize)(this.imgBg)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox imgBg;
        private CysaRex.Control.OverlayControl overlay;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
