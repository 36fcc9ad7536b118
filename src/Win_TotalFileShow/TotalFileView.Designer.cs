namespace CysaRex.Win_TotalFileShow
{
    partial class TotalFileView
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Splitter splitterT;

        private System.Windows.Forms.Splitter splitterL;

        private System.Windows.Forms.Splitter splitterR;
        private System.Windows.Forms.Splitter splitterB;
        private System.Windows.Forms.Panel panelTitle;
        private System.Windows.Forms.Panel panelR;
        private System.Windows.Forms.Panel panelL;
        private System.Windows.Forms.Panel panelB;
        private ButtonControl.ImgBtnControl btnClose;


        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TotalFileView));
            this.splitterT = new System.Windows.Forms.Splitter();
            this.splitterL = new System.Windows.Forms.Splitter();
            this.splitterR = new System.Windows.Forms.Splitter();
            this.splitterB = new System.Windows.Forms.Splitter();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panelR = new System.Windows.Forms.Panel();
            this.panelL = new System.Windows.Forms.Panel();
            this.panelB = new System.Windows.Forms.Panel();
            this.elementFileView = new System.Windows.Forms.Integration.ElementHost();
            this.btnClose = new CysaRex.ButtonControl.ImgBtnControl();
            this.panelTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitterT
            // 
            this.splitterT.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(76)))), ((int)(((byte)(118)))));
            this.splitterT.Cursor = System.Windows.Forms.Cursors.SizeNS;
            this.splitterT.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterT.Location = new System.Drawing.Point(0, 0);
            this.splitterT.Name = "splitterT";
            this.splitterT.Size = new System.Drawing.Size(420, 1);
            this.splitterT.TabIndex = 0;
            this.splitterT.TabStop = false;
            // 
            // splitterL
            // 
            this.splitterL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(76)))), ((int)(((byte)(118)))));
            this.splitterL.Cursor = System.Windows.Forms.Cursors.SizeWE;
            this.splitterL.Location = new System.Drawing.Point(0, 1);
            this.splitterL.Name = "splitterL";
            this.splitterL.Size = new System.Drawing.Size(1, 562);
            this.splitterL.TabIndex = 1;
            this.splitterL.TabStop = false;
            // 
            // splitterR
            // 
            this.splitterR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(76)))), ((int)(((byte)(118)))));
            this.splitterR.Cursor = System.Windows.Forms.Cursors.SizeWE;
            this.splitterR.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitterR.Location = new System.Drawing.Point(419, 1);
            this.splitterR.Name = "splitterR";
            this.splitterR.Size = new System.Drawing.Size(1, 562);
            this.splitterR.TabIndex = 2;
            this.splitterR.TabStop = false;
            // 
            // splitterB
            // 
            this.splitterB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(76)))), ((int)(((byte)(118)))));
            this.splitterB.Cursor = System.Windows.Forms.Cursors.SizeNS;
            this.splitterB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitterB.Location = new System.Drawing.Point(1, 562);
            this.splitterB.Name = "splitterB";
            this.splitterB.Size = new System.Drawing.Size(418, 1);
            this.splitterB.TabIndex = 3;
            this.splitterB.TabStop = false;
            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(106)))), ((int)(((byte)(178)))));
            this.panelTitle.Controls.Add(this.label1);
            this.panelTitle.Controls.Add(this.btnClose);
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitle.Location = new System.Drawing.Point(1, 1);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(418, 34);
            this.panelTitle.TabIndex = 4;
            this.panelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTitle_MouseDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(14, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = global::CysaRex.Properties.Resources.ChatRoomForm_MenuItem_FileList;
            // 
            // panelR
            // 
            this.panelR.BackColor = System.Drawing.Color.Transparent;
            this.panelR.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelR.Location = new System.Drawing.Point(417, 35);
            this.panelR.Name = "panelR";
            this.panelR.Size = new System.Drawing.Size(2, 527);
            this.panelR.TabIndex = 5;
            // 
            // panelL
            // 
            this.panelL.BackColor = System.Drawing.Color.Transparent;
            this.panelL.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelL.Location = new System.Drawing.Point(1, 35);
            this.panelL.Name = "panelL";
            this.panelL.Size = new System.Drawing.Size(2, 527);
            this.panelL.TabIndex = 6;
            // 
            // panelB
            // 
            this.panelB.BackColor = System.Drawing.Color.Transparent;
            this.panelB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelB.Location = new System.Drawing.Point(3, 560);
            this.panelB.Name = "panelB";
            this.panelB.Size = new System.Drawing.Size(414, 2);
            this.panelB.TabIndex = 7;
            // 
            // elementFileView
            // 
            this.elementFileView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementFileView.Location = new System.Drawing.Point(3, 35);
            this.elementFileView.Name = "elementFileView";
            this.elementFileView.Size = new System.Drawing.Size(414, 525);
            this.elementFileView.TabIndex = 8;
            this.elementFileView.Text = "elementHost1";
            this.elementFileView.Child = null;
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
            this.btnClose.Location = new System.Drawing.Point(398, 10);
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
            this.btnClose.TabIndex = 0;
            this.btnClose.Tip = global::CysaRex.Properties.Resources.CommonForm_Close;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // TotalFileView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 563);
            this.Controls.Add(this.elementFileView);
            this.Controls.Add(this.panelB);
            this.Controls.Add(this.panelL);
            this.Controls.Add(this.panelR);
            this.Controls.Add(this.panelTitle);
            this.Controls.Add(this.splitterB);
            this.Controls.Add(this.splitterR);
            this.Controls.Add(this.splitterL);
            this.Controls.Add(this.splitterT);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TotalFileView";
            this.Text = global::CysaRex.Properties.Resources.ChatRoomForm_MenuItem_FileList;
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.ResumeLayout(false);

        }



        #endregion
        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.Integration.ElementHost elementFileView;


    }
}
