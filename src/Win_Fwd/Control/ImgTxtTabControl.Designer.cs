namespace CysaRex.Win_Fwd.Control
{
    partial class ImgTxtTabControl
    {
        /// <summary> 
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            // ClearElement is reached only when components is not null.
            if (disposing && (components != null))
            {
                ClearElement();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 구성 요소 디자이너에서 생성한 코드

        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTop = new System.Windows.Forms.Panel();
            this.tabProject = new CysaRex.TabItems.ImgTxtTabItem();
            this.tabNormalChat = new CysaRex.TabItems.ImgTxtTabItem();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.element = new System.Windows.Forms.Integration.ElementHost();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.panelTop.Controls.Add(this.tabProject);
            this.panelTop.Controls.Add(this.tabNormalChat);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(422, 35);
            this.panelTop.TabIndex = 47;
            // 
            // tabProject
            // 
            this.tabProject.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.tabProject.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabProject.Item = CysaRex.TabItems.ImgTxtTabItems.ProjectRoom;
            this.tabProject.Location = new System.Drawing.Point(211, 0);
            this.tabProject.Name = "tabProject";
            this.tabProject.Size = new System.Drawing.Size(211, 35);
            this.tabProject.TabIndex = 3;
            this.tabProject.Title = CysaRex.Properties.Resources.ImgTxtTabCtrl_Project;
            this.tabProject.TitleWidth = 110;
            this.tabProject.UriDefBlueImg = "Resources\\Img\\Main\\btn_ico_pchet_normal.png";
            this.tabProject.UriDefBrownImg = "Resources\\Img\\Main\\Brown\\btn_ico_pchet_normal.png";
            this.tabProject.UriDefGrayImg = "Resources\\Img\\Main\\Gray\\btn_ico_pchet_normal.png";
            this.tabProject.UriDefGreenImg = "Resources\\Img\\Main\\Green\\btn_ico_pchet_normal.png";
            this.tabProject.UriDefOrangeImg = "Resources\\Img\\Main\\Orange\\btn_ico_pchet_normal.png";
            this.tabProject.UriDownBlueImg = "Resources\\Img\\Main\\btn_ico_pchet_tog.png";
            this.tabProject.UriDownBrownImg = "Resources\\Img\\Main\\Brown\\btn_ico_pchet_tog.png";
            this.tabProject.UriDownGrayImg = "Resources\\Img\\Main\\Gray\\btn_ico_pchet_tog.png";
            this.tabProject.UriDownGreenImg = "Resources\\Img\\Main\\Green\\btn_ico_pchet_tog.png";
            this.tabProject.UriDownOrangeImg = "Resources\\Img\\Main\\Orange\\btn_ico_pchet_tog.png";
            this.tabProject.UriOverBlueImg = "Resources\\Img\\Main\\btn_ico_pchet_over.png";
            this.tabProject.UriOverBrownImg = "Resources\\Img\\Main\\Brown\\btn_ico_pchet_over.png";
            this.tabProject.UriOverGrayImg = "Resources\\Img\\Main\\Gray\\btn_ico_pchet_over.png";
            this.tabProject.UriOverGreenImg = "Resources\\Img\\Main\\Green\\btn_ico_pchet_over.png";
            this.tabProject.UriOverOrangeImg = "Resources\\Img\\Main\\Orange\\btn_ico_pchet_over.png";
            // 
            // tabNormalChat
            // 
            this.tabNormalChat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.tabNormalChat.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabNormalChat.Item = CysaRex.TabItems.ImgTxtTabItems.ChatRoom;
            this.tabNormalChat.Location = new System.Drawing.Point(0, 0);
            this.tabNormalChat.Name = "tabNormalChat";
            this.tabNormalChat.Size = new System.Drawing.Size(211, 35);
            this.tabNormalChat.TabIndex = 2;
            this.tabNormalChat.Title = CysaRex.Properties.Resources.ImgTxtTabCtrl_Normal;
            this.tabNormalChat.TitleWidth = 100;
            this.tabNormalChat.UriDefBlueImg = "Resources\\Img\\Main\\btn_ico_chet_normal.png";
            this.tabNormalChat.UriDefBrownImg = "Resources\\Img\\Main\\Brown\\btn_ico_chet_normal.png";
            this.tabNormalChat.UriDefGrayImg = "Resources\\Img\\Main\\Gray\\btn_ico_chet_normal.png";
            this.tabNormalChat.UriDefGreenImg = "Resources\\Img\\Main\\Green\\btn_ico_chet_normal.png";
            this.tabNormalChat.UriDefOrangeImg = "Resources\\Img\\Main\\Orange\\btn_ico_chet_normal.png";
            this.tabNormalChat.UriDownBlueImg = "Resources\\Img\\Main\\btn_ico_chet_tog.png";
            this.tabNormalChat.UriDownBrownImg = "Resources\\Img\\Main\\Brown\\btn_ico_chet_tog.png";
            this.tabNormalChat.UriDownGrayImg = "Resources\\Img\\Main\\Gray\\btn_ico_chet_tog.png";
            this.tabNormalChat.UriDownGreenImg = "Resources\\Img\\Main\\Green\\btn_ico_chet_tog.png";
            this.tabNormalChat.UriDownOrangeImg = "Resources\\Img\\Main\\Orange\\btn_ico_chet_tog.png";
            this.tabNormalChat.UriOverBlueImg = "Resources\\Img\\Main\\btn_ico_chet_over.png";
            this.tabNormalChat.UriOverBrownImg = "Resources\\Img\\Main\\Brown\\btn_ico_chet_over.png";
            this.tabNormalChat.UriOverGrayImg = "Resources\\Img\\Main\\Gray\\btn_ico_chet_over.png";
            this.tabNormalChat.UriOverGreenImg = "Resources\\Img\\Main\\Green\\btn_ico_chet_over.png";
            this.tabNormalChat.UriOverOrangeImg = "Resources\\Img\\Main\\Orange\\btn_ico_chet_over.png";
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(206)))), ((int)(((byte)(206)))));
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Enabled = false;
            this.splitter1.Location = new System.Drawing.Point(0, 35);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(422, 1);
            this.splitter1.TabIndex = 49;
            this.splitter1.TabStop = false;
            // 
            // element
            // 
            this.element.AutoSize = true;
            this.element.BackColor = System.Drawing.Color.White;
            this.element.Dock = System.Windows.Forms.DockStyle.Fill;
            this.element.Location = new System.Drawing.Point(0, 36);
            this.element.Name = "element";
            this.element.Size = new System.Drawing.Size(422, 558);
            this.element.TabIndex = 50;
            this.element.Child = null;
            // 
            // ImgTxtTabControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.element);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panelTop);
            this.Name = "ImgTxtTabControl";
            this.Size = new System.Drawing.Size(422, 594);
            this.panelTop.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// The two tabs raise ImgTxtTabItem.ChangeItems, which ImgTxtTabControl listens to for
        /// switching lists.
        /// </summary>
        private System.Windows.Forms.Panel panelTop;
        private TabItems.ImgTxtTabItem tabProject;
        private TabItems.ImgTxtTabItem tabNormalChat;
        private System.Windows.Forms.Splitter splitter1;
        /// <summary>
        /// The WinForms host for the WPF Grid that holds both room lists; ClearElement may set it
        /// to null.
        /// </summary>
        private System.Windows.Forms.Integration.ElementHost element;
    }
}
