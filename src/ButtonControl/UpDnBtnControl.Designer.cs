namespace CysaRex.ButtonControl
{
    partial class UpDnBtnControl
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

        private void InitializeComponent()
        {
            this.splitT = new System.Windows.Forms.Splitter();
            this.splitB = new System.Windows.Forms.Splitter();
            this.splitR = new System.Windows.Forms.Splitter();
            this.splitL = new System.Windows.Forms.Splitter();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnDn = new ImgBtnControl();
            this.btnUp = new ImgBtnControl();
            this.panelT = new System.Windows.Forms.Panel();
            this.txtSec = new System.Windows.Forms.TextBox();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitT
            // 
            this.splitT.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.splitT.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitT.Enabled = false;
            this.splitT.Location = new System.Drawing.Point(0, 0);
            this.splitT.Name = "splitT";
            this.splitT.Size = new System.Drawing.Size(57, 1);
            this.splitT.TabIndex = 1;
            this.splitT.TabStop = false;
            // 
            // splitB
            // 
            this.splitB.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.splitB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitB.Enabled = false;
            this.splitB.Location = new System.Drawing.Point(0, 23);
            this.splitB.Name = "splitB";
            this.splitB.Size = new System.Drawing.Size(57, 1);
            this.splitB.TabIndex = 2;
            this.splitB.TabStop = false;
            // 
            // splitR
            // 
            this.splitR.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.splitR.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitR.Enabled = false;
            this.splitR.Location = new System.Drawing.Point(56, 1);
            this.splitR.Name = "splitR";
            this.splitR.Size = new System.Drawing.Size(1, 22);
            this.splitR.TabIndex = 3;
            this.splitR.TabStop = false;
            // 
            // splitL
            // 
            this.splitL.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.splitL.Enabled = false;
            this.splitL.Location = new System.Drawing.Point(0, 1);
            this.splitL.Name = "splitL";
            this.splitL.Size = new System.Drawing.Size(1, 22);
            this.splitL.TabIndex = 4;
            this.splitL.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnDn);
            this.panel2.Controls.Add(this.btnUp);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(35, 1);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(21, 22);
            this.panel2.TabIndex = 5;
            // 
            // btnDn
            // 
            this.btnDn.BackColor = System.Drawing.Color.White;
            this.btnDn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDn.BgColorChange = false;
            this.btnDn.DefaultBg = System.Drawing.Color.Empty;
            this.btnDn.DefImg = null;
            this.btnDn.DefImgUri = "Resources\\Img\\Common\\btn_dn_normal.png";
            this.btnDn.DefImgUriBrown = null;
            this.btnDn.DefImgUriGray = null;
            this.btnDn.DefImgUriGreen = null;
            this.btnDn.DefImgUriOrange = null;
            this.btnDn.DisableBg = System.Drawing.Color.Empty;
            this.btnDn.DisableImg = null;
            this.btnDn.DisableImgUri = "Resources\\Img\\Common\\btn_dn_dis.png";
            this.btnDn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnDn.DownImg = null;
            this.btnDn.DownImgUri = "Resources\\Img\\Common\\btn_dn_down.png";
            this.btnDn.DownImgUriBrown = null;
            this.btnDn.DownImgUriGray = null;
            this.btnDn.DownImgUriGreen = null;
            this.btnDn.DownImgUriOrange = null;
            this.btnDn.IsImgPadding = false;
            this.btnDn.IsTheme = false;
            this.btnDn.Location = new System.Drawing.Point(0, 11);
            this.btnDn.MouseDownBg = System.Drawing.Color.Empty;
            this.btnDn.MouseOverBg = System.Drawing.Color.Empty;
            this.btnDn.Name = "btnDn";
            this.btnDn.OverImg = null;
            this.btnDn.OverImgUri = "Resources\\Img\\Common\\btn_dn_over.png";
            this.btnDn.OverImgUriBrown = null;
            this.btnDn.OverImgUriGray = null;
            this.btnDn.OverImgUriGreen = null;
            this.btnDn.OverImgUriOrange = null;
            this.btnDn.Size = new System.Drawing.Size(21, 11);
            this.btnDn.TabIndex = 1;
            this.btnDn.Tip = null;
            this.btnDn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnDn_MouseDown);
            // 
            // btnUp
            // 
            this.btnUp.BackColor = System.Drawing.Color.White;
            this.btnUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnUp.BgColorChange = false;
            this.btnUp.DefaultBg = System.Drawing.Color.Empty;
            this.btnUp.DefImg = null;
            this.btnUp.DefImgUri = "Resources\\Img\\Common\\btn_up_normal.png";
            this.btnUp.DefImgUriBrown = null;
            this.btnUp.DefImgUriGray = null;
            this.btnUp.DefImgUriGreen = null;
            this.btnUp.DefImgUriOrange = null;
            this.btnUp.DisableBg = System.Drawing.Color.Empty;
            this.btnUp.DisableImg = null;
            this.btnUp.DisableImgUri = "Resources\\Img\\Common\\btn_up_dis.png";
            this.btnUp.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnUp.DownImg = null;
            this.btnUp.DownImgUri = "Resources\\Img\\Common\\btn_up_down.png";
            this.btnUp.DownImgUriBrown = null;
            this.btnUp.DownImgUriGray = null;
            this.btnUp.DownImgUriGreen = null;
            this.btnUp.DownImgUriOrange = null;
            this.btnUp.IsImgPadding = false;
            this.btnUp.IsTheme = false;
            this.btnUp.Location = new System.Drawing.Point(0, 0);
            this.btnUp.MouseDownBg = System.Drawing.Color.Empty;
            this.btnUp.MouseOverBg = System.Drawing.Color.Empty;
            this.btnUp.Name = "btnUp";
            this.btnUp.OverImg = null;
            this.btnUp.OverImgUri = "Resources\\Img\\Common\\btn_up_over.png";
            this.btnUp.OverImgUriBrown = null;
            this.btnUp.OverImgUriGray = null;
            this.btnUp.OverImgUriGreen = null;
            this.btnUp.OverImgUriOrange = null;
            this.btnUp.Size = new System.Drawing.Size(21, 11);
            this.btnUp.TabIndex = 0;
            this.btnUp.Tip = null;
            this.btnUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnUp_MouseDown);
            // 
            // panelT
            // 
            this.panelT.BackColor = System.Drawing.Color.Transparent;
            this.panelT.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelT.Enabled = false;
            this.panelT.Location = new System.Drawing.Point(1, 1);
            this.panelT.Name = "panelT";
            this.panelT.Size = new System.Drawing.Size(34, 5);
            this.panelT.TabIndex = 6;
            // 
            // txtSec
            // 
            this.txtSec.BackColor = System.Drawing.Color.White;
            this.txtSec.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSec.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSec.Location = new System.Drawing.Point(1, 6);
            this.txtSec.Name = "txtSec";
            this.txtSec.Size = new System.Drawing.Size(34, 14);
            this.txtSec.TabIndex = 7;
            this.txtSec.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtSec.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.labelCnt_KeyPress);
            // 
            // UpDnBtnControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.txtSec);
            this.Controls.Add(this.panelT);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitL);
            this.Controls.Add(this.splitR);
            this.Controls.Add(this.splitB);
            this.Controls.Add(this.splitT);
            this.MaximumSize = new System.Drawing.Size(57, 24);
            this.MinimumSize = new System.Drawing.Size(57, 24);
            this.Name = "UpDnBtnControl";
            this.Size = new System.Drawing.Size(57, 24);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Splitter splitT;
        private System.Windows.Forms.Splitter splitB;
        private System.Windows.Forms.Splitter splitR;
        private System.Windows.Forms.Splitter splitL;
        private System.Windows.Forms.Panel panel2;
        private ImgBtnControl btnDn;
        private ImgBtnControl btnUp;
        private System.Windows.Forms.Panel panelT;
        public System.Windows.Forms.TextBox txtSec;
    }
}
