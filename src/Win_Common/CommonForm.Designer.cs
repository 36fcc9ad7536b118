namespace CysaRex.Win_Common
{
    partial class CommonForm
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitB = new System.Windows.Forms.Splitter();
            this.splitR = new System.Windows.Forms.Splitter();
            this.splitL = new System.Windows.Forms.Splitter();
            this.splitT = new System.Windows.Forms.Splitter();
            this.panelTitle = new CysaRex.Item.CThemePanel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelAdd = new System.Windows.Forms.Label();
            this.btnClose = new CysaRex.ButtonControl.ImgBtnControl();
            this.panelL = new System.Windows.Forms.Panel();
            this.panelR = new System.Windows.Forms.Panel();
            this.panelB = new System.Windows.Forms.Panel();
            this.elementAlert = new System.Windows.Forms.Integration.ElementHost();
            this.panelTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitB
            // 
            this.splitB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(76)))), ((int)(((byte)(118)))));
            this.splitB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitB.Enabled = false;
            this.splitB.Location = new System.Drawing.Point(0, 455);
            this.splitB.Name = "splitB";
            this.splitB.Size = new System.Drawing.Size(340, 1);
            this.splitB.TabIndex = 9;
            this.splitB.TabStop = false;
            // 
            // splitR
            // 
            this.splitR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(76)))), ((int)(((byte)(118)))));
            this.splitR.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitR.Enabled = false;
            this.splitR.Location = new System.Drawing.Point(339, 0);
            this.splitR.Name = "splitR";
            this.splitR.Size = new System.Drawing.Size(1, 455);
            this.splitR.TabIndex = 10;
            this.splitR.TabStop = false;
            // 
            // splitL
            // 
            this.splitL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(76)))), ((int)(((byte)(118)))));
            this.splitL.Enabled = false;
            this.splitL.Location = new System.Drawing.Point(0, 0);
            this.splitL.Name = "splitL";
            this.splitL.Size = new System.Drawing.Size(1, 455);
            this.splitL.TabIndex = 11;
            this.splitL.TabStop = false;
            // 
            // splitT
            // 
            this.splitT.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(76)))), ((int)(((byte)(118)))));
            this.splitT.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitT.Enabled = false;
            this.splitT.Location = new System.Drawing.Point(1, 0);
            this.splitT.Name = "splitT";
            this.splitT.Size = new System.Drawing.Size(338, 1);
            this.splitT.TabIndex = 12;
            this.splitT.TabStop = false;
            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(106)))), ((int)(((byte)(178)))));
            this.panelTitle.Controls.Add(this.labelTitle);
            this.panelTitle.Controls.Add(this.labelAdd);
            this.panelTitle.Controls.Add(this.btnClose);
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitle.Location = new System.Drawing.Point(1, 1);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(338, 34);
            this.panelTitle.TabIndex = 13;
            this.panelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTittle_MouseDown);
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelTitle.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelTitle.ForeColor = System.Drawing.Color.White;
            this.labelTitle.Location = new System.Drawing.Point(14, 11);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(44, 12);
            this.labelTitle.TabIndex = 49;
            this.labelTitle.Text = global::CysaRex.Properties.Resources.CommonForm_CommonText;
            // 
            // labelAdd
            // 
            this.labelAdd.AutoSize = true;
            this.labelAdd.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelAdd.ForeColor = System.Drawing.Color.White;
            this.labelAdd.Location = new System.Drawing.Point(12, 11);
            this.labelAdd.Name = "labelAdd";
            this.labelAdd.Size = new System.Drawing.Size(0, 12);
            this.labelAdd.TabIndex = 48;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClose.BgColorChange = false;
            this.btnClose.DefaultBg = System.Drawing.Color.Empty;
            this.btnClose.DefImg = null;
            this.btnClose.DefImgUri = "Resources\\Img\\Common\\btn_win_close_normal.png";
            this.btnClose.DefImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_close_normal.png";
            this.btnClose.DefImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_close_normal.png";
            this.btnClose.DefImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_close_normal.png";
            this.btnClose.DefImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_close_normal.png";
            this.btnClose.DisableBg = System.Drawing.Color.Empty;
            this.btnClose.DisableImg = null;
            this.btnClose.DisableImgUri = null;
            this.btnClose.DownImg = null;
            this.btnClose.DownImgUri = "Resources\\Img\\Common\\btn_win_close_down.png";
            this.btnClose.DownImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_close_down.png";
            this.btnClose.DownImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_close_down.png";
            this.btnClose.DownImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_close_down.png";
            this.btnClose.DownImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_close_down.png";
            this.btnClose.IsImgPadding = false;
            this.btnClose.IsTheme = false;
            this.btnClose.Location = new System.Drawing.Point(316, 10);
            this.btnClose.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnClose.MouseDownBg = System.Drawing.Color.Empty;
            this.btnClose.MouseOverBg = System.Drawing.Color.Empty;
            this.btnClose.Name = "btnClose";
            this.btnClose.OverImg = null;
            this.btnClose.OverImgUri = "Resources\\Img\\Common\\btn_win_close_over.png";
            this.btnClose.OverImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_close_over.png";
            this.btnClose.OverImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_close_over.png";
            this.btnClose.OverImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_close_over.png";
            this.btnClose.OverImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_close_over.png";
            this.btnClose.Size = new System.Drawing.Size(12, 12);
            this.btnClose.TabIndex = 47;
            this.btnClose.Tip = global::CysaRex.Properties.Resources.CommonForm_Close;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // panelL
            // 
            this.panelL.BackColor = System.Drawing.Color.Transparent;
            this.panelL.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelL.Enabled = false;
            this.panelL.Location = new System.Drawing.Point(1, 35);
            this.panelL.Name = "panelL";
            this.panelL.Size = new System.Drawing.Size(2, 420);
            this.panelL.TabIndex = 15;
            // 
            // panelR
            // 
            this.panelR.BackColor = System.Drawing.Color.Transparent;
            this.panelR.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelR.Enabled = false;
            this.panelR.Location = new System.Drawing.Point(337, 35);
            this.panelR.Name = "panelR";
            this.panelR.Size = new System.Drawing.Size(2, 420);
            this.panelR.TabIndex = 16;
            // 
            // panelB
            // 
            this.panelB.BackColor = System.Drawing.Color.Transparent;
            this.panelB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelB.Enabled = false;
            this.panelB.Location = new System.Drawing.Point(3, 453);
            this.panelB.Name = "panelB";
            this.panelB.Size = new System.Drawing.Size(334, 2);
            this.panelB.TabIndex = 17;
            // 
            // elementAlert
            // 
            this.elementAlert.AutoSize = true;
            this.elementAlert.BackColor = System.Drawing.Color.White;
            this.elementAlert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementAlert.Location = new System.Drawing.Point(3, 35);
            this.elementAlert.Name = "elementAlert";
            this.elementAlert.Size = new System.Drawing.Size(334, 418);
            this.elementAlert.TabIndex = 18;
            this.elementAlert.Child = null;
            // 
            // CommonForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(340, 456);
            this.Controls.Add(this.elementAlert);
            this.Controls.Add(this.panelB);
            this.Controls.Add(this.panelR);
            this.Controls.Add(this.panelL);
            this.Controls.Add(this.panelTitle);
            this.Controls.Add(this.splitT);
            this.Controls.Add(this.splitL);
            this.Controls.Add(this.splitR);
            this.Controls.Add(this.splitB);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimumSize = new System.Drawing.Size(340, 456);
            this.Name = "CommonForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = global::CysaRex.Properties.Resources.CommonForm_CommonText;
            this.TopMost = true;
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Splitter splitB;
        private System.Windows.Forms.Splitter splitR;
        private System.Windows.Forms.Splitter splitL;
        private System.Windows.Forms.Splitter splitT;
        private Item.CThemePanel panelTitle;
        private ButtonControl.ImgBtnControl btnClose;
        private System.Windows.Forms.Label labelAdd;
        private System.Windows.Forms.Panel panelL;
        private System.Windows.Forms.Panel panelR;
        private System.Windows.Forms.Panel panelB;
        private System.Windows.Forms.Integration.ElementHost elementAlert;
        private System.Windows.Forms.Label labelTitle;
    }
}
