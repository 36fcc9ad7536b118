namespace CysaRex.Main
{
    partial class MainForm
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitL = new System.Windows.Forms.Splitter();
            this.splitR = new System.Windows.Forms.Splitter();
            this.splitT = new System.Windows.Forms.Splitter();
            this.splitB = new System.Windows.Forms.Splitter();
            this.splitNoticeT = new System.Windows.Forms.Splitter();
            this.splitSideMenu = new System.Windows.Forms.Splitter();
            this.splitSideMenu2 = new System.Windows.Forms.Splitter();
            this.panelL = new CysaRex.Item.DoubleBufferedPanel();
            this.panelR = new CysaRex.Item.DoubleBufferedPanel();
            this.panelT = new CysaRex.Item.DoubleBufferedPanel();
            this.panelB = new CysaRex.Item.DoubleBufferedPanel();
            this.panelTopBar = new CysaRex.Item.DoubleBufferedPanel();
            this.panelNotice = new CysaRex.Item.DoubleBufferedPanel();
            this.panelNtB = new CysaRex.Item.DoubleBufferedPanel();
            this.panelNtT = new CysaRex.Item.DoubleBufferedPanel();
            this.panelNtR = new CysaRex.Item.DoubleBufferedPanel();
            this.panelNtL = new CysaRex.Item.DoubleBufferedPanel();
            this.panelNtGapR = new CysaRex.Item.DoubleBufferedPanel();
            this.panelNtGapL = new CysaRex.Item.DoubleBufferedPanel();
            this.panel1 = new CysaRex.Item.DoubleBufferedPanel();
            this.panel2 = new CysaRex.Item.DoubleBufferedPanel();
            this.panelTopLine = new CysaRex.Item.DoubleBufferedPanel();
            this.panel3 = new CysaRex.Item.DoubleBufferedPanel();
            this.panel4 = new CysaRex.Item.DoubleBufferedPanel();
            this.panel5 = new CysaRex.Item.DoubleBufferedPanel();
            this.panel6 = new CysaRex.Item.DoubleBufferedPanel();
            this.panel7 = new CysaRex.Item.DoubleBufferedPanel();
            this.panel8 = new CysaRex.Item.DoubleBufferedPanel();
            this.panelLSide3 = new CysaRex.Item.DoubleBufferedPanel();
            this.panelLSide2 = new CysaRex.Item.DoubleBufferedPanel();
            this.panelLSide1 = new CysaRex.Item.DoubleBufferedPanel();
            this.imgLogo = new System.Windows.Forms.PictureBox();
            this.flowWinState = new CysaRex.Item.DobleBufferedFlowLayoutPanel();
            this.btnPin = new CysaRex.ButtonControl.ToggleControl();
            this.btnSetting = new CysaRex.ButtonControl.ImgBtnControl();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.btnMin = new CysaRex.ButtonControl.ImgBtnControl();
            this.btnWinState = new CysaRex.ButtonControl.ToggleControl();
            this.btnClose = new CysaRex.ButtonControl.ImgBtnControl();
            this.infoControl = new CysaRex.Control.InfoControl();
            this.mainTab = new CysaRex.Main.Control.MainTab();
            this.imgBtnRight = new CysaRex.ButtonControl.ImgBtnControl();
            this.imgBtnLeft = new CysaRex.ButtonControl.ImgBtnControl();
            this.noticeElement = new System.Windows.Forms.Integration.ElementHost();
            this.linkMenuBar = new CysaRex.Control.MenuControl();
            this.sysMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItem_Restore = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Move = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Size = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Min = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Max = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Close = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.panelTopBar.SuspendLayout();
            this.flowWinState.SuspendLayout();
            this.panelNotice.SuspendLayout();
            this.panel1.SuspendLayout();
            this.sysMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitT
            // 
            this.splitT.BackColor = System.Drawing.Color.FromArgb(57, 76, 118);
            this.splitT.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitT.Enabled = false;
            this.splitT.Name = "splitT";
            this.splitT.Size = new System.Drawing.Size(1, 1);
            this.splitT.TabStop = false;
            // 
            // splitB
            // 
            this.splitB.BackColor = System.Drawing.Color.FromArgb(57, 76, 118);
            this.splitB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitB.Enabled = false;
            this.splitB.Name = "splitB";
            this.splitB.Size = new System.Drawing.Size(1, 1);
            this.splitB.TabStop = false;
            // 
            // splitL
            // 
            this.splitL.BackColor = System.Drawing.Color.FromArgb(57, 76, 118);
            this.splitL.Dock = System.Windows.Forms.DockStyle.Left;
            this.splitL.Enabled = false;
            this.splitL.Name = "splitL";
            this.splitL.Size = new System.Drawing.Size(1, 1);
            this.splitL.TabStop = false;
            // 
            // splitR
            // 
            this.splitR.BackColor = System.Drawing.Color.FromArgb(57, 76, 118);
            this.splitR.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitR.Enabled = false;
            this.splitR.Name = "splitR";
            this.splitR.Size = new System.Drawing.Size(1, 1);
            this.splitR.TabStop = false;
            // 
            // panelT
            // 
            this.panelT.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelT.Name = "panelT";
            this.panelT.Size = new System.Drawing.Size(1, 1);
            // 
            // panelB
            // 
            this.panelB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelB.Name = "panelB";
            this.panelB.Size = new System.Drawing.Size(1, 1);
            // 
            // panelL
            // 
            this.panelL.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelL.Name = "panelL";
            this.panelL.Size = new System.Drawing.Size(1, 1);
            // 
            // panelR
            // 
            this.panelR.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelR.Name = "panelR";
            this.panelR.Size = new System.Drawing.Size(1, 1);
            // 
            // panelTopBar
            // 
            this.panelTopBar.Controls.Add(this.flowWinState);
            this.panelTopBar.Controls.Add(this.imgLogo);
            this.panelTopBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopBar.Name = "panelTopBar";
            this.panelTopBar.Size = new System.Drawing.Size(370, 32);
            this.panelTopBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTopBar_MouseDown);
            // 
            // imgLogo
            // 
            this.imgLogo.BackColor = System.Drawing.Color.Transparent;
            this.imgLogo.Location = new System.Drawing.Point(10, 8);
            this.imgLogo.Name = "imgLogo";
            this.imgLogo.Size = new System.Drawing.Size(120, 18);
            this.imgLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imgLogo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTopBar_MouseDown);
            // 
            // flowWinState
            // 
            this.flowWinState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.flowWinState.BackColor = System.Drawing.Color.Transparent;
            this.flowWinState.Controls.Add(this.btnPin);
            this.flowWinState.Controls.Add(this.btnSetting);
            this.flowWinState.Controls.Add(this.pictureBox3);
            this.flowWinState.Controls.Add(this.btnMin);
            this.flowWinState.Controls.Add(this.btnWinState);
            this.flowWinState.Controls.Add(this.btnClose);
            this.flowWinState.Location = new System.Drawing.Point(262, 10);
            this.flowWinState.Name = "flowWinState";
            this.flowWinState.Size = new System.Drawing.Size(98, 12);
            this.flowWinState.WrapContents = false;
            // 
            // btnPin
            // 
            this.btnPin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPin.BackColor = System.Drawing.Color.Transparent;
            this.btnPin.DefImgUri = "Resources\\Img\\Common\\btn_win_pin_normal.png";
            this.btnPin.OverImgUri = "Resources\\Img\\Common\\btn_win_pin_over.png";
            this.btnPin.DownImgUri = "Resources\\Img\\Common\\btn_win_pin_down.png";
            this.btnPin.DefToggleImgUri = "Resources\\Img\\Common\\btn_win_pin_tog.png";
            this.btnPin.OverToggleImgUri = "Resources\\Img\\Common\\btn_win_pin_togint.png";
            this.btnPin.DownToggleImgUri = "Resources\\Img\\Common\\btn_win_pin_int.png";
            this.btnPin.Checked = false;
            this.btnPin.CheckToolTip = Properties.Resources.LoginForm_Tip_UnCheck;
            this.btnPin.UnCheckToolTip = Properties.Resources.LoginForm_Tip_AlwaysTop;
            this.btnPin.IsTheme = false;
            this.btnPin.Location = new System.Drawing.Point(0, 0);
            this.btnPin.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.btnPin.Name = "btnPin";
            this.btnPin.Size = new System.Drawing.Size(12, 12);
            this.btnPin.Click += new System.EventHandler(this.btnPin_Click);
            // 
            // btnSetting
            // 
            this.btnSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetting.BackColor = System.Drawing.Color.Transparent;
            this.btnSetting.DefImgUri = "Resources\\Img\\Common\\btn_win_set_normal.png";
            this.btnSetting.OverImgUri = "Resources\\Img\\Common\\btn_win_set_over.png";
            this.btnSetting.DownImgUri = "Resources\\Img\\Common\\btn_win_set_down.png";
            this.btnSetting.Tip = Properties.Resources.LoginForm_Tip_Settings;
            this.btnSetting.IsTheme = false;
            this.btnSetting.Location = new System.Drawing.Point(17, 0);
            this.btnSetting.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(12, 12);
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.FromArgb(127, 255, 255, 255);
            this.pictureBox3.Location = new System.Drawing.Point(37, 0);
            this.pictureBox3.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(1, 12);
            // 
            // btnMin
            // 
            this.btnMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMin.BackColor = System.Drawing.Color.Transparent;
            this.btnMin.DefImgUri = "Resources\\Img\\Common\\btn_win_mini_normal.png";
            this.btnMin.OverImgUri = "Resources\\Img\\Common\\btn_win_mini_over.png";
            this.btnMin.DownImgUri = "Resources\\Img\\Common\\btn_win_mini_down.png";
            this.btnMin.Tip = Properties.Resources.LoginForm_Tip_Min;
            this.btnMin.IsTheme = false;
            this.btnMin.Location = new System.Drawing.Point(46, 0);
            this.btnMin.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.btnMin.Name = "btnMin";
            this.btnMin.Size = new System.Drawing.Size(12, 12);
            this.btnMin.Click += new System.EventHandler(this.btnMin_Click);
            // 
            // btnWinState
            // 
            this.btnWinState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWinState.BackColor = System.Drawing.Color.Transparent;
            this.btnWinState.DefImgUri = "Resources\\Img\\Common\\btn_win_max_normal.png";
            this.btnWinState.OverImgUri = "Resources\\Img\\Common\\btn_win_max_over.png";
            this.btnWinState.DownImgUri = "Resources\\Img\\Common\\btn_win_max_down.png";
            this.btnWinState.DefToggleImgUri = "Resources\\Img\\Common\\btn_win_res_normal.png";
            this.btnWinState.OverToggleImgUri = "Resources\\Img\\Common\\btn_win_res_over.png";
            this.btnWinState.DownToggleImgUri = "Resources\\Img\\Common\\btn_win_res_down.png";
            this.btnWinState.Checked = false;
            this.btnWinState.CheckToolTip = Properties.Resources.MainForm_Tip_Restore;
            this.btnWinState.UnCheckToolTip = Properties.Resources.MainForm_Tip_Max;
            this.btnWinState.IsTheme = false;
            this.btnWinState.Location = new System.Drawing.Point(63, 0);
            this.btnWinState.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnWinState.Name = "btnWinState";
            this.btnWinState.Size = new System.Drawing.Size(12, 12);
            this.btnWinState.Click += new System.EventHandler(this.btnWinState_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.DefImgUri = "Resources\\Img\\Common\\btn_win_close_normal.png";
            this.btnClose.OverImgUri = "Resources\\Img\\Common\\btn_win_close_over.png";
            this.btnClose.DownImgUri = "Resources\\Img\\Common\\btn_win_close_down.png";
            this.btnClose.Tip = Properties.Resources.LoginForm_Tip_Close;
            this.btnClose.IsTheme = false;
            this.btnClose.Location = new System.Drawing.Point(80, 0);
            this.btnClose.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(12, 12);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // panelTopLine
            // 
            this.panelTopLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopLine.Name = "panelTopLine";
            this.panelTopLine.Size = new System.Drawing.Size(370, 1);
            // 
            // infoControl
            // 
            this.infoControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.infoControl.Name = "infoControl";
            this.infoControl.Size = new System.Drawing.Size(370, 70);
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(370, 4);
            // 
            // panel5
            // 
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(370, 1);
            // 
            // panelNotice
            // 
            this.panelNotice.Controls.Add(this.noticeElement);
            this.panelNotice.Controls.Add(this.panelNtGapL);
            this.panelNotice.Controls.Add(this.imgBtnLeft);
            this.panelNotice.Controls.Add(this.panelNtGapR);
            this.panelNotice.Controls.Add(this.imgBtnRight);
            this.panelNotice.Controls.Add(this.panelNtL);
            this.panelNotice.Controls.Add(this.panelNtR);
            this.panelNotice.Controls.Add(this.panelNtT);
            this.panelNotice.Controls.Add(this.panelNtB);
            this.panelNotice.Controls.Add(this.splitNoticeT);
            this.panelNotice.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelNotice.Name = "panelNotice";
            this.panelNotice.Size = new System.Drawing.Size(320, 30);
            // 
            // panelNtT
            // 
            this.panelNtT.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelNtT.Name = "panelNtT";
            this.panelNtT.Size = new System.Drawing.Size(320, 5);
            // 
            // panelNtB
            // 
            this.panelNtB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelNtB.Name = "panelNtB";
            this.panelNtB.Size = new System.Drawing.Size(320, 5);
            // 
            // panelNtL
            // 
            this.panelNtL.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelNtL.Name = "panelNtL";
            this.panelNtL.Size = new System.Drawing.Size(10, 20);
            // 
            // panelNtR
            // 
            this.panelNtR.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelNtR.Name = "panelNtR";
            this.panelNtR.Size = new System.Drawing.Size(10, 20);
            // 
            // panelNtGapL
            // 
            this.panelNtGapL.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelNtGapL.Name = "panelNtGapL";
            this.panelNtGapL.Size = new System.Drawing.Size(5, 20);
            // 
            // panelNtGapR
            // 
            this.panelNtGapR.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelNtGapR.Name = "panelNtGapR";
            this.panelNtGapR.Size = new System.Drawing.Size(5, 20);
            // 
            // imgBtnLeft
            // 
            this.imgBtnLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.imgBtnLeft.DefImgUri = "Resources\\Img\\Common\\ico_next_normal.png";
            this.imgBtnLeft.OverImgUri = "Resources\\Img\\Common\\ico_next_over.png";
            this.imgBtnLeft.DownImgUri = "Resources\\Img\\Common\\ico_next_down.png";
            this.imgBtnLeft.IsTheme = false;
            this.imgBtnLeft.Name = "imgBtnLeft";
            this.imgBtnLeft.Size = new System.Drawing.Size(12, 20);
            // 
            // imgBtnRight
            // 
            this.imgBtnRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.imgBtnRight.DefImgUri = "Resources\\Img\\Common\\ico_next_normal.png";
            this.imgBtnRight.OverImgUri = "Resources\\Img\\Common\\ico_next_over.png";
            this.imgBtnRight.DownImgUri = "Resources\\Img\\Common\\ico_next_down.png";
            this.imgBtnRight.IsTheme = false;
            this.imgBtnRight.Name = "imgBtnRight";
            this.imgBtnRight.Size = new System.Drawing.Size(12, 20);
            // 
            // splitNoticeT
            // 
            this.splitNoticeT.BackColor = System.Drawing.Color.FromArgb(206, 206, 206);
            this.splitNoticeT.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitNoticeT.Enabled = false;
            this.splitNoticeT.Name = "splitNoticeT";
            this.splitNoticeT.Size = new System.Drawing.Size(320, 1);
            this.splitNoticeT.TabStop = false;
            // 
            // noticeElement
            // 
            this.noticeElement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.noticeElement.Name = "noticeElement";
            this.noticeElement.Child = null;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.linkMenuBar);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(50, 500);
            // 
            // linkMenuBar
            // 
            this.linkMenuBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linkMenuBar.Name = "linkMenuBar";
            this.linkMenuBar.Size = new System.Drawing.Size(50, 500);
            // 
            // splitSideMenu
            // 
            this.splitSideMenu.BackColor = System.Drawing.Color.FromArgb(206, 206, 206);
            this.splitSideMenu.Dock = System.Windows.Forms.DockStyle.Left;
            this.splitSideMenu.Enabled = false;
            this.splitSideMenu.Name = "splitSideMenu";
            this.splitSideMenu.Size = new System.Drawing.Size(1, 500);
            this.splitSideMenu.TabStop = false;
            // 
            // splitSideMenu2
            // 
            this.splitSideMenu2.BackColor = System.Drawing.Color.FromArgb(206, 206, 206);
            this.splitSideMenu2.Dock = System.Windows.Forms.DockStyle.Left;
            this.splitSideMenu2.Enabled = false;
            this.splitSideMenu2.Name = "splitSideMenu2";
            this.splitSideMenu2.Size = new System.Drawing.Size(1, 500);
            this.splitSideMenu2.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.mainTab);
            this.panel2.Controls.Add(this.panelNotice);
            this.panel2.Controls.Add(this.panel8);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Name = "panel2";
            // 
            // panel8
            // 
            this.panel8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(320, 1);
            // 
            // mainTab
            // 
            this.mainTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTab.Name = "mainTab";
            // 
            // panelLSide1
            // 
            this.panelLSide1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLSide1.Name = "panelLSide1";
            this.panelLSide1.Size = new System.Drawing.Size(3, 500);
            // 
            // panelLSide2
            // 
            this.panelLSide2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLSide2.Name = "panelLSide2";
            this.panelLSide2.Size = new System.Drawing.Size(3, 500);
            // 
            // panelLSide3
            // 
            this.panelLSide3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLSide3.Name = "panelLSide3";
            this.panelLSide3.Size = new System.Drawing.Size(1, 500);
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(4, 500);
            // 
            // panel6
            // 
            this.panel6.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(4, 500);
            // 
            // panel7
            // 
            this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(370, 4);
            // 
            // sysMenuStrip
            // 
            this.sysMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Restore,
            this.menuItem_Move,
            this.menuItem_Size,
            this.menuItem_Min,
            this.menuItem_Max,
            this.toolStripSeparator1,
            this.menuItem_Close});
            this.sysMenuStrip.Name = "sysMenuStrip";
            this.menuItem_Restore.Name = "menuItem_Restore";
            this.menuItem_Restore.Text = Properties.Resources.LoginForm_MenuItem_Restore;
            this.menuItem_Move.Name = "menuItem_Move";
            this.menuItem_Move.Text = Properties.Resources.LoginForm_MenuItem_Move;
            this.menuItem_Size.Name = "menuItem_Size";
            this.menuItem_Size.Text = Properties.Resources.LoginForm_MenuItem_Size;
            this.menuItem_Min.Name = "menuItem_Min";
            this.menuItem_Min.Text = Properties.Resources.LoginForm_MenuItem_Min;
            this.menuItem_Max.Name = "menuItem_Max";
            this.menuItem_Max.Text = Properties.Resources.LoginForm_MenuItem_Max;
            this.menuItem_Close.Name = "menuItem_Close";
            this.menuItem_Close.Text = Properties.Resources.LoginForm_MenuItem_Close;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(422, 720);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitSideMenu2);
            this.Controls.Add(this.panelLSide1);
            this.Controls.Add(this.panelLSide2);
            this.Controls.Add(this.panelLSide3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitSideMenu);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.infoControl);
            this.Controls.Add(this.panelTopLine);
            this.Controls.Add(this.panelTopBar);
            this.Controls.Add(this.panelL);
            this.Controls.Add(this.panelR);
            this.Controls.Add(this.panelB);
            this.Controls.Add(this.panelT);
            this.Controls.Add(this.splitL);
            this.Controls.Add(this.splitR);
            this.Controls.Add(this.splitB);
            this.Controls.Add(this.splitT);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimumSize = new System.Drawing.Size(422, 400);
            this.Name = "MainForm";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "MainForm";
            this.panelTopBar.ResumeLayout(false);
            this.panelTopBar.PerformLayout();
            this.flowWinState.ResumeLayout(false);
            this.panelNotice.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.sysMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
