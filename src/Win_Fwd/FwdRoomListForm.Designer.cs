namespace CysaRex.Win_Fwd
{
    partial class FwdRoomListForm
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// The four disabled 1-pixel splitters only draw a border line around the borderless form.
        /// </summary>
        private System.Windows.Forms.Splitter splitR;
        private System.Windows.Forms.Splitter splitL;
        private System.Windows.Forms.Splitter splitT;
        private System.Windows.Forms.Splitter splitB;
        /// <summary>
        /// Drag handler for the whole dialog; panelTitle.BackColor is replaced by the theme and the
        /// activation handlers.
        /// </summary>
        private Item.CThemePanel panelTitle;
        private System.Windows.Forms.Label labelAdd;
        private ButtonControl.ImgBtnControl btnClose;
        /// <summary>
        /// Built with this form so the room lists can report back to it and load when it is first
        /// shown.
        /// </summary>
        private Control.ImgTxtTabControl imgTxtTabControl1;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            // components is null in this form, so this branch never runs and disposal relies on
            // the base class.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FwdRoomListForm));
            this.splitR = new System.Windows.Forms.Splitter();
            this.splitL = new System.Windows.Forms.Splitter();
            this.splitT = new System.Windows.Forms.Splitter();
            this.splitB = new System.Windows.Forms.Splitter();
            this.panelTitle = new CysaRex.Item.CThemePanel();
            this.labelAdd = new System.Windows.Forms.Label();
            this.btnClose = new CysaRex.ButtonControl.ImgBtnControl();
            this.imgTxtTabControl1 = new CysaRex.Win_Fwd.Control.ImgTxtTabControl(this);
            this.panelTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitR
            // 
            this.splitR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(76)))), ((int)(((byte)(118)))));
            this.splitR.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitR.Enabled = false;
            this.splitR.Location = new System.Drawing.Point(423, 0);
            this.splitR.Name = "splitR";
            this.splitR.Size = new System.Drawing.Size(1, 590);
            this.splitR.TabIndex = 4;
            this.splitR.TabStop = false;
            // 
            // splitL
            // 
            this.splitL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(76)))), ((int)(((byte)(118)))));
            this.splitL.Enabled = false;
            this.splitL.Location = new System.Drawing.Point(0, 0);
            this.splitL.Name = "splitL";
            this.splitL.Size = new System.Drawing.Size(1, 590);
            this.splitL.TabIndex = 5;
            this.splitL.TabStop = false;
            // 
            // splitT
            // 
            this.splitT.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(76)))), ((int)(((byte)(118)))));
            this.splitT.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitT.Enabled = false;
            this.splitT.Location = new System.Drawing.Point(1, 0);
            this.splitT.Name = "splitT";
            this.splitT.Size = new System.Drawing.Size(422, 1);
            this.splitT.TabIndex = 6;
            this.splitT.TabStop = false;
            // 
            // splitB
            // 
            this.splitB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(76)))), ((int)(((byte)(118)))));
            this.splitB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitB.Enabled = false;
            this.splitB.Location = new System.Drawing.Point(1, 589);
            this.splitB.Name = "splitB";
            this.splitB.Size = new System.Drawing.Size(422, 1);
            this.splitB.TabIndex = 7;
            this.splitB.TabStop = false;
            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(106)))), ((int)(((byte)(178)))));
            this.panelTitle.Controls.Add(this.labelAdd);
            this.panelTitle.Controls.Add(this.btnClose);
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitle.Location = new System.Drawing.Point(1, 1);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(422, 34);
            this.panelTitle.TabIndex = 10;
            this.panelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTittle_MouseDown);
            // 
            // labelAdd
            // 
            this.labelAdd.AutoSize = true;
            this.labelAdd.BackColor = System.Drawing.Color.Transparent;
            this.labelAdd.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelAdd.ForeColor = System.Drawing.Color.White;
            this.labelAdd.Location = new System.Drawing.Point(12, 11);
            this.labelAdd.Name = "labelAdd";
            this.labelAdd.Size = new System.Drawing.Size(57, 12);
            this.labelAdd.TabIndex = 48;
            this.labelAdd.Text = Properties.Resources.FwdRoomListForm_SelectChat;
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
            this.btnClose.Location = new System.Drawing.Point(400, 10);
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
            this.btnClose.Tip = Properties.Resources.FwdRoomListForm_Close;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // imgTxtTabControl1
            // 
            this.imgTxtTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgTxtTabControl1.Location = new System.Drawing.Point(1, 35);
            this.imgTxtTabControl1.Name = "imgTxtTabControl1";
            this.imgTxtTabControl1.Size = new System.Drawing.Size(422, 554);
            this.imgTxtTabControl1.TabIndex = 11;
            // 
            // FwdRoomListForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(424, 590);
            this.Controls.Add(this.imgTxtTabControl1);
            this.Controls.Add(this.panelTitle);
            this.Controls.Add(this.splitB);
            this.Controls.Add(this.splitT);
            this.Controls.Add(this.splitL);
            this.Controls.Add(this.splitR);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FwdRoomListForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
            this.Text = Properties.Resources.FwdRoomListForm_SelectChat;
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
