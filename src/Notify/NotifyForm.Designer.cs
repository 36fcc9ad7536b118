namespace CysaRex.Notify
{
    partial class NotifyForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotifyForm));
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.splitter3 = new System.Windows.Forms.Splitter();
            this.splitter4 = new System.Windows.Forms.Splitter();
            this.labelAlarm = new System.Windows.Forms.Label();
            this.panelTop = new System.Windows.Forms.Panel();
            this.imgBtnClose = new CysaRex.ButtonControl.ImgBtnControl();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.FromArgb(57, 76, 118);
            this.splitter1.Enabled = false;
            this.splitter1.Location = new System.Drawing.Point(0, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(1, 115);
            this.splitter1.TabIndex = 0;
            this.splitter1.TabStop = false;
            // 
            // splitter2
            // 
            this.splitter2.BackColor = System.Drawing.Color.FromArgb(57, 76, 118);
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter2.Enabled = false;
            this.splitter2.Location = new System.Drawing.Point(189, 0);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(1, 115);
            this.splitter2.TabIndex = 1;
            this.splitter2.TabStop = false;
            // 
            // splitter3
            // 
            this.splitter3.BackColor = System.Drawing.Color.FromArgb(57, 76, 118);
            this.splitter3.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter3.Enabled = false;
            this.splitter3.Location = new System.Drawing.Point(1, 0);
            this.splitter3.Name = "splitter3";
            this.splitter3.Size = new System.Drawing.Size(188, 1);
            this.splitter3.TabIndex = 2;
            this.splitter3.TabStop = false;
            // 
            // splitter4
            // 
            this.splitter4.BackColor = System.Drawing.Color.FromArgb(57, 76, 118);
            this.splitter4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter4.Enabled = false;
            this.splitter4.Location = new System.Drawing.Point(1, 114);
            this.splitter4.Name = "splitter4";
            this.splitter4.Size = new System.Drawing.Size(188, 1);
            this.splitter4.TabIndex = 3;
            this.splitter4.TabStop = false;
            // 
            // labelAlarm
            // 
            this.labelAlarm.AutoEllipsis = true;
            this.labelAlarm.BackColor = System.Drawing.Color.Transparent;
            this.labelAlarm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelAlarm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAlarm.Location = new System.Drawing.Point(1, 34);
            this.labelAlarm.Name = "labelAlarm";
            this.labelAlarm.Size = new System.Drawing.Size(188, 80);
            this.labelAlarm.TabIndex = 9;
            this.labelAlarm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelAlarm.UseMnemonic = false;
            this.labelAlarm.Click += new System.EventHandler(this.labelAlarm_Click);
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.FromArgb(223, 236, 247);
            this.panelTop.Controls.Add(this.imgBtnClose);
            this.panelTop.Controls.Add(this.picLogo);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(1, 1);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(188, 33);
            this.panelTop.TabIndex = 8;
            // 
            // imgBtnClose
            // 
            this.imgBtnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.imgBtnClose.BackColor = System.Drawing.Color.Transparent;
            this.imgBtnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.imgBtnClose.BgColorChange = false;
            this.imgBtnClose.DefaultBg = System.Drawing.Color.Empty;
            this.imgBtnClose.DefImg = null;
            this.imgBtnClose.DefImgUri = "Resources\\Img\\Common\\btn_win_push_close_nomal.png";
            this.imgBtnClose.DefImgUriBrown = "Resources\\Img\\Common\\btn_win_push_close_nomal.png";
            this.imgBtnClose.DefImgUriGray = "Resources\\Img\\Common\\btn_win_push_close_nomal.png";
            this.imgBtnClose.DefImgUriGreen = "Resources\\Img\\Common\\btn_win_push_close_nomal.png";
            this.imgBtnClose.DefImgUriOrange = "Resources\\Img\\Common\\btn_win_push_close_nomal.png";
            this.imgBtnClose.DisableBg = System.Drawing.Color.Empty;
            this.imgBtnClose.DisableImg = null;
            this.imgBtnClose.DisableImgUri = null;
            this.imgBtnClose.DownImg = null;
            this.imgBtnClose.DownImgUri = "Resources\\Img\\Common\\btn_win_push_close_down.png";
            this.imgBtnClose.DownImgUriBrown = "Resources\\Img\\Common\\btn_win_push_close_down.png";
            this.imgBtnClose.DownImgUriGray = "Resources\\Img\\Common\\btn_win_push_close_down.png";
            this.imgBtnClose.DownImgUriGreen = "Resources\\Img\\Common\\btn_win_push_close_down.png";
            this.imgBtnClose.DownImgUriOrange = "Resources\\Img\\Common\\btn_win_push_close_down.png";
            this.imgBtnClose.IsImgPadding = false;
            this.imgBtnClose.IsTheme = false;
            this.imgBtnClose.Location = new System.Drawing.Point(165, 11);
            this.imgBtnClose.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.imgBtnClose.MouseDownBg = System.Drawing.Color.Empty;
            this.imgBtnClose.MouseOverBg = System.Drawing.Color.Empty;
            this.imgBtnClose.Name = "imgBtnClose";
            this.imgBtnClose.OverImg = null;
            this.imgBtnClose.OverImgUri = "Resources\\Img\\Common\\btn_win_push_close_over.png";
            this.imgBtnClose.OverImgUriBrown = "Resources\\Img\\Common\\btn_win_push_close_over.png";
            this.imgBtnClose.OverImgUriGray = "Resources\\Img\\Common\\btn_win_push_close_over.png";
            this.imgBtnClose.OverImgUriGreen = "Resources\\Img\\Common\\btn_win_push_close_over.png";
            this.imgBtnClose.OverImgUriOrange = "Resources\\Img\\Common\\btn_win_push_close_over.png";
            this.imgBtnClose.Size = new System.Drawing.Size(12, 12);
            this.imgBtnClose.TabIndex = 47;
            this.imgBtnClose.TabStop = false;
            this.imgBtnClose.Tip = null;
            this.imgBtnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // picLogo
            // 
            this.picLogo.BackColor = System.Drawing.Color.Transparent;
            this.picLogo.Enabled = false;
            this.picLogo.Image = global::CysaRex.Properties.Resources.main_logo;
            this.picLogo.Location = new System.Drawing.Point(0, 0);
            this.picLogo.Margin = new System.Windows.Forms.Padding(0);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(79, 33);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picLogo.TabIndex = 0;
            this.picLogo.TabStop = false;
            // 
            // NotifyForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(190, 115);
            this.ControlBox = false;
            this.Controls.Add(this.labelAlarm);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.splitter4);
            this.Controls.Add(this.splitter3);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.splitter1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(190, 115);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(184, 115);
            this.Name = "NotifyForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.NotifyForm_Load);
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.Splitter splitter3;
        private System.Windows.Forms.Splitter splitter4;
        private System.Windows.Forms.Label labelAlarm;
        private System.Windows.Forms.Panel panelTop;
        private CysaRex.ButtonControl.ImgBtnControl imgBtnClose;
        private System.Windows.Forms.PictureBox picLogo;
    }
}
