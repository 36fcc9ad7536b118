namespace CysaRex.Win_Add.Control
{
    partial class TextTabControl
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
            if (disposing && (components != null))
            {
                ClearElement();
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
            this.components = new System.ComponentModel.Container();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panelTop = new System.Windows.Forms.Panel();
            this.tabLevel = new CysaRex.TabItems.TextTabItem();
            this.tabMyGroup = new CysaRex.TabItems.TextTabItem();
            this.tabOrg = new CysaRex.TabItems.TextTabItem();
            this.tabUserFind = new CysaRex.TabItems.TextTabItem();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panelResult = new System.Windows.Forms.Panel();
            this.chkSecretChat = new CysaRex.ButtonControl.CCheckBox();
            this.btnOk = new CysaRex.ButtonControl.TextButton();
            this.panel6 = new System.Windows.Forms.Panel();
            this.btnCancel = new CysaRex.ButtonControl.TextButton();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.elementAddList = new System.Windows.Forms.Integration.ElementHost();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panelAddRemove = new System.Windows.Forms.Panel();
            this.btnRemove = new CysaRex.ButtonControl.ImgBtnControl();
            this.btnAdd = new CysaRex.ButtonControl.ImgBtnControl();
            this.panel9 = new System.Windows.Forms.Panel();
            this.panelView = new System.Windows.Forms.Panel();
            this.panelMain = new System.Windows.Forms.Panel();
            this.panelTop.SuspendLayout();
            this.panelResult.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panelAddRemove.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(206)))), ((int)(((byte)(206)))));
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Enabled = false;
            this.splitter1.Location = new System.Drawing.Point(0, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(574, 1);
            this.splitter1.TabIndex = 44;
            this.splitter1.TabStop = false;
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.panelTop.Controls.Add(this.tabLevel);
            this.panelTop.Controls.Add(this.tabMyGroup);
            this.panelTop.Controls.Add(this.tabOrg);
            this.panelTop.Controls.Add(this.tabUserFind);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 1);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(574, 35);
            this.panelTop.TabIndex = 45;
            // 
            // tabLevel
            // 
            this.tabLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.tabLevel.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabLevel.Location = new System.Drawing.Point(360, 0);
            this.tabLevel.Name = "tabLevel";
            this.tabLevel.Size = new System.Drawing.Size(120, 35);
            this.tabLevel.TabIndex = 3;
            this.tabLevel.TabTitle = global::CysaRex.Properties.Resources.TextTabCtrl_Duty_Position;
            this.tabLevel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabItem_MouseDown);
            // 
            // tabMyGroup
            // 
            this.tabMyGroup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.tabMyGroup.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabMyGroup.Location = new System.Drawing.Point(240, 0);
            this.tabMyGroup.Name = "tabMyGroup";
            this.tabMyGroup.Size = new System.Drawing.Size(120, 35);
            this.tabMyGroup.TabIndex = 2;
            this.tabMyGroup.TabTitle = global::CysaRex.Properties.Resources.TextTabCtrl_MyGroup;
            this.tabMyGroup.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabItem_MouseDown);
            // 
            // tabOrg
            // 
            this.tabOrg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.tabOrg.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabOrg.Location = new System.Drawing.Point(120, 0);
            this.tabOrg.Name = "tabOrg";
            this.tabOrg.Size = new System.Drawing.Size(120, 35);
            this.tabOrg.TabIndex = 1;
            this.tabOrg.TabTitle = global::CysaRex.Properties.Resources.TextTabCtrl_OrgChart;
            this.tabOrg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabItem_MouseDown);
            // 
            // tabUserFind
            // 
            this.tabUserFind.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.tabUserFind.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabUserFind.Location = new System.Drawing.Point(0, 0);
            this.tabUserFind.Name = "tabUserFind";
            this.tabUserFind.Size = new System.Drawing.Size(120, 35);
            this.tabUserFind.TabIndex = 0;
            this.tabUserFind.TabTitle = global::CysaRex.Properties.Resources.TextTabCtrl_FindUser;
            this.tabUserFind.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabItem_MouseDown);
            // 
            // splitter2
            // 
            this.splitter2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(206)))), ((int)(((byte)(206)))));
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Enabled = false;
            this.splitter2.Location = new System.Drawing.Point(0, 36);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(574, 1);
            this.splitter2.TabIndex = 46;
            this.splitter2.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Enabled = false;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(574, 14);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Enabled = false;
            this.panel2.Location = new System.Drawing.Point(0, 312);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(574, 14);
            this.panel2.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Enabled = false;
            this.panel3.Location = new System.Drawing.Point(558, 14);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(16, 298);
            this.panel3.TabIndex = 2;
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Enabled = false;
            this.panel4.Location = new System.Drawing.Point(0, 14);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(16, 298);
            this.panel4.TabIndex = 3;
            // 
            // panelResult
            // 
            this.panelResult.Controls.Add(this.chkSecretChat);
            this.panelResult.Controls.Add(this.btnOk);
            this.panelResult.Controls.Add(this.panel6);
            this.panelResult.Controls.Add(this.btnCancel);
            this.panelResult.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelResult.Location = new System.Drawing.Point(16, 288);
            this.panelResult.Name = "panelResult";
            this.panelResult.Size = new System.Drawing.Size(542, 24);
            this.panelResult.TabIndex = 4;
            // 
            // chkSecretChat
            // 
            this.chkSecretChat.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkSecretChat.AutoSize = true;
            this.chkSecretChat.BackColor = System.Drawing.Color.White;
            this.chkSecretChat.Dock = System.Windows.Forms.DockStyle.Right;
            this.chkSecretChat.FlatAppearance.BorderSize = 0;
            this.chkSecretChat.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.chkSecretChat.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.chkSecretChat.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.chkSecretChat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkSecretChat.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkSecretChat.IsLogin = false;
            this.chkSecretChat.Location = new System.Drawing.Point(303, 0);
            this.chkSecretChat.Name = "chkSecretChat";
            this.chkSecretChat.Size = new System.Drawing.Size(107, 24);
            this.chkSecretChat.TabIndex = 3;
            this.chkSecretChat.Text = "    " + global::CysaRex.Properties.Resources.비밀대화_생성;
            this.chkSecretChat.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.chkSecretChat.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Content = global::CysaRex.Properties.Resources.TextTabCtrl_OK;
            this.btnOk.DisBd = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.btnOk.DisBg = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.btnOk.DisTxt = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(167)))), ((int)(((byte)(167)))));
            this.btnOk.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOk.DownBd = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(106)))), ((int)(((byte)(178)))));
            this.btnOk.DownBg = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(106)))), ((int)(((byte)(178)))));
            this.btnOk.DownTxt = System.Drawing.Color.White;
            this.btnOk.ForeColor = System.Drawing.Color.White;
            this.btnOk.IsTheme = true;
            this.btnOk.Location = new System.Drawing.Point(410, 0);
            this.btnOk.Name = "btnOk";
            this.btnOk.NormalBd = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(136)))), ((int)(((byte)(227)))));
            this.btnOk.NormalBg = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(136)))), ((int)(((byte)(227)))));
            this.btnOk.NormalTxt = System.Drawing.Color.White;
            this.btnOk.OverBd = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(143)))), ((int)(((byte)(224)))));
            this.btnOk.OverBg = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(143)))), ((int)(((byte)(224)))));
            this.btnOk.OverTxt = System.Drawing.Color.White;
            this.btnOk.Size = new System.Drawing.Size(64, 24);
            this.btnOk.TabIndex = 2;
            this.btnOk.OnBtnClick += new System.EventHandler(this.btnOk_OnBtnClick);
            // 
            // panel6
            // 
            this.panel6.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel6.Enabled = false;
            this.panel6.Location = new System.Drawing.Point(474, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(4, 24);
            this.panel6.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Content = global::CysaRex.Properties.Resources.TextTabCtrl_Cancel;
            this.btnCancel.DisBd = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.btnCancel.DisBg = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.btnCancel.DisTxt = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(167)))), ((int)(((byte)(167)))));
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.DownBd = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(106)))), ((int)(((byte)(178)))));
            this.btnCancel.DownBg = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(106)))), ((int)(((byte)(178)))));
            this.btnCancel.DownTxt = System.Drawing.Color.White;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.IsTheme = true;
            this.btnCancel.Location = new System.Drawing.Point(478, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalBd = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(136)))), ((int)(((byte)(227)))));
            this.btnCancel.NormalBg = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(136)))), ((int)(((byte)(227)))));
            this.btnCancel.NormalTxt = System.Drawing.Color.White;
            this.btnCancel.OverBd = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(143)))), ((int)(((byte)(224)))));
            this.btnCancel.OverBg = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(143)))), ((int)(((byte)(224)))));
            this.btnCancel.OverTxt = System.Drawing.Color.White;
            this.btnCancel.Size = new System.Drawing.Size(64, 24);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.OnBtnClick += new System.EventHandler(this.btnCancel_OnBtnClick);
            // 
            // panel7
            // 
            this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel7.Enabled = false;
            this.panel7.Location = new System.Drawing.Point(16, 278);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(542, 10);
            this.panel7.TabIndex = 5;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.elementAddList);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel5.Location = new System.Drawing.Point(337, 14);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(221, 264);
            this.panel5.TabIndex = 6;
            // 
            // elementAddList
            // 
            this.elementAddList.AutoSize = true;
            this.elementAddList.BackColor = System.Drawing.Color.White;
            this.elementAddList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementAddList.Location = new System.Drawing.Point(0, 0);
            this.elementAddList.Name = "elementAddList";
            this.elementAddList.Size = new System.Drawing.Size(221, 264);
            this.elementAddList.TabIndex = 17;
            this.elementAddList.Child = null;
            // 
            // panel8
            // 
            this.panel8.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel8.Enabled = false;
            this.panel8.Location = new System.Drawing.Point(326, 14);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(11, 264);
            this.panel8.TabIndex = 17;
            // 
            // panelAddRemove
            // 
            this.panelAddRemove.Controls.Add(this.btnRemove);
            this.panelAddRemove.Controls.Add(this.btnAdd);
            this.panelAddRemove.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelAddRemove.Location = new System.Drawing.Point(293, 14);
            this.panelAddRemove.Name = "panelAddRemove";
            this.panelAddRemove.Size = new System.Drawing.Size(33, 264);
            this.panelAddRemove.TabIndex = 18;
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnRemove.BackColor = System.Drawing.Color.Transparent;
            this.btnRemove.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRemove.BgColorChange = false;
            this.btnRemove.DefaultBg = System.Drawing.Color.Empty;
            this.btnRemove.DefImg = null;
            this.btnRemove.DefImgUri = "Resources\\Img\\Popup\\btn_arr_left_normal.png";
            this.btnRemove.DefImgUriBrown = "Resources\\Img\\Popup\\Brown\\btn_arr_left_normal.png";
            this.btnRemove.DefImgUriGray = "Resources\\Img\\Popup\\Gray\\btn_arr_left_normal.png";
            this.btnRemove.DefImgUriGreen = "Resources\\Img\\Popup\\Green\\btn_arr_left_normal.png";
            this.btnRemove.DefImgUriOrange = "Resources\\Img\\Popup\\Orange\\btn_arr_left_normal.png";
            this.btnRemove.DisableBg = System.Drawing.Color.Empty;
            this.btnRemove.DisableImg = null;
            this.btnRemove.DisableImgUri = "Resources\\Img\\Popup\\btn_arr_left_dis.png";
            this.btnRemove.DownImg = null;
            this.btnRemove.DownImgUri = "Resources\\Img\\Popup\\btn_arr_left_down.png";
            this.btnRemove.DownImgUriBrown = "Resources\\Img\\Popup\\Brown\\btn_arr_left_down.png";
            this.btnRemove.DownImgUriGray = "Resources\\Img\\Popup\\Gray\\btn_arr_left_down.png";
            this.btnRemove.DownImgUriGreen = "Resources\\Img\\Popup\\Green\\btn_arr_left_down.png";
            this.btnRemove.DownImgUriOrange = "Resources\\Img\\Popup\\Orange\\btn_arr_left_down.png";
            this.btnRemove.IsImgPadding = false;
            this.btnRemove.IsTheme = true;
            this.btnRemove.Location = new System.Drawing.Point(0, 137);
            this.btnRemove.MouseDownBg = System.Drawing.Color.Empty;
            this.btnRemove.MouseOverBg = System.Drawing.Color.Empty;
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.OverImg = null;
            this.btnRemove.OverImgUri = "Resources\\Img\\Popup\\btn_arr_left_over.png";
            this.btnRemove.OverImgUriBrown = "Resources\\Img\\Popup\\Brown\\btn_arr_left_over.png";
            this.btnRemove.OverImgUriGray = "Resources\\Img\\Popup\\Gray\\btn_arr_left_over.png";
            this.btnRemove.OverImgUriGreen = "Resources\\Img\\Popup\\Green\\btn_arr_left_over.png";
            this.btnRemove.OverImgUriOrange = "Resources\\Img\\Popup\\Orange\\btn_arr_left_over.png";
            this.btnRemove.Size = new System.Drawing.Size(33, 24);
            this.btnRemove.TabIndex = 4;
            this.btnRemove.Tip = null;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnAdd.BackColor = System.Drawing.Color.Transparent;
            this.btnAdd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAdd.BgColorChange = false;
            this.btnAdd.DefaultBg = System.Drawing.Color.Empty;
            this.btnAdd.DefImg = null;
            this.btnAdd.DefImgUri = "Resources\\Img\\Popup\\btn_arr_right_normal.png";
            this.btnAdd.DefImgUriBrown = "Resources\\Img\\Popup\\Brown\\btn_arr_right_normal.png";
            this.btnAdd.DefImgUriGray = "Resources\\Img\\Popup\\Gray\\btn_arr_right_normal.png";
            this.btnAdd.DefImgUriGreen = "Resources\\Img\\Popup\\Green\\btn_arr_right_normal.png";
            this.btnAdd.DefImgUriOrange = "Resources\\Img\\Popup\\Orange\\btn_arr_right_normal.png";
            this.btnAdd.DisableBg = System.Drawing.Color.Empty;
            this.btnAdd.DisableImg = null;
            this.btnAdd.DisableImgUri = "Resources\\Img\\Popup\\btn_arr_right_dis.png";
            this.btnAdd.DownImg = null;
            this.btnAdd.DownImgUri = "Resources\\Img\\Popup\\btn_arr_right_down.png";
            this.btnAdd.DownImgUriBrown = "Resources\\Img\\Popup\\Brown\\btn_arr_right_down.png";
            this.btnAdd.DownImgUriGray = "Resources\\Img\\Popup\\Gray\\btn_arr_right_down.png";
            this.btnAdd.DownImgUriGreen = "Resources\\Img\\Popup\\Green\\btn_arr_right_down.png";
            this.btnAdd.DownImgUriOrange = "Resources\\Img\\Popup\\Orange\\btn_arr_right_down.png";
            this.btnAdd.IsImgPadding = false;
            this.btnAdd.IsTheme = true;
            this.btnAdd.Location = new System.Drawing.Point(0, 104);
            this.btnAdd.MouseDownBg = System.Drawing.Color.Empty;
            this.btnAdd.MouseOverBg = System.Drawing.Color.Empty;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.OverImg = null;
            this.btnAdd.OverImgUri = "Resources\\Img\\Popup\\btn_arr_right_over.png";
            this.btnAdd.OverImgUriBrown = "Resources\\Img\\Popup\\Brown\\btn_arr_right_over.png";
            this.btnAdd.OverImgUriGray = "Resources\\Img\\Popup\\Gray\\btn_arr_right_over.png";
            this.btnAdd.OverImgUriGreen = "Resources\\Img\\Popup\\Green\\btn_arr_right_over.png";
            this.btnAdd.OverImgUriOrange = "Resources\\Img\\Popup\\Orange\\btn_arr_right_over.png";
            this.btnAdd.Size = new System.Drawing.Size(33, 24);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Tip = null;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // panel9
            // 
            this.panel9.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel9.Enabled = false;
            this.panel9.Location = new System.Drawing.Point(282, 14);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(11, 264);
            this.panel9.TabIndex = 19;
            // 
            // panelView
            // 
            this.panelView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelView.Location = new System.Drawing.Point(16, 14);
            this.panelView.Name = "panelView";
            this.panelView.Size = new System.Drawing.Size(266, 264);
            this.panelView.TabIndex = 20;
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.Color.Transparent;
            this.panelMain.Controls.Add(this.panelView);
            this.panelMain.Controls.Add(this.panel9);
            this.panelMain.Controls.Add(this.panelAddRemove);
            this.panelMain.Controls.Add(this.panel8);
            this.panelMain.Controls.Add(this.panel5);
            this.panelMain.Controls.Add(this.panel7);
            this.panelMain.Controls.Add(this.panelResult);
            this.panelMain.Controls.Add(this.panel4);
            this.panelMain.Controls.Add(this.panel3);
            this.panelMain.Controls.Add(this.panel2);
            this.panelMain.Controls.Add(this.panel1);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 37);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(574, 326);
            this.panelMain.TabIndex = 47;
            // 
            // TextTabControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.splitter1);
            this.Name = "TextTabControl";
            this.Size = new System.Drawing.Size(574, 363);
            this.panelTop.ResumeLayout(false);
            this.panelResult.ResumeLayout(false);
            this.panelResult.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panelAddRemove.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panelTop;
        private CysaRex.TabItems.TextTabItem tabMyGroup;
        private CysaRex.TabItems.TextTabItem tabOrg;
        private CysaRex.TabItems.TextTabItem tabUserFind;
        private System.Windows.Forms.Splitter splitter2;
        private CysaRex.TabItems.TextTabItem tabLevel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panelResult;
        private CysaRex.ButtonControl.TextButton btnOk;
        private System.Windows.Forms.Panel panel6;
        private CysaRex.ButtonControl.TextButton btnCancel;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Integration.ElementHost elementAddList;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panelAddRemove;
        private CysaRex.ButtonControl.ImgBtnControl btnRemove;
        private CysaRex.ButtonControl.ImgBtnControl btnAdd;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panelView;
        private System.Windows.Forms.Panel panelMain;
        public CysaRex.ButtonControl.CCheckBox chkSecretChat;
    }
}
