namespace CysaRex.Login
{
    partial class LoginForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.splitter3 = new System.Windows.Forms.Splitter();
            this.splitter4 = new System.Windows.Forms.Splitter();
            this.sysMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItem_Restore = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Move = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Size = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Min = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Max = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_Close = new System.Windows.Forms.ToolStripMenuItem();
            this.panelMain = new CysaRex.Item.DoubleBufferedPanel();
            this.panelView = new CysaRex.Item.DoubleBufferedPanel();
            this.panelInput = new CysaRex.Item.DoubleBufferedPanel();
            this.panel12 = new CysaRex.Item.DoubleBufferedPanel();
            this.panel14 = new CysaRex.Item.DoubleBufferedPanel();
            this.panel6 = new CysaRex.Item.DoubleBufferedPanel();
            this.panel5 = new CysaRex.Item.DoubleBufferedPanel();
            this.panel4 = new CysaRex.Item.DoubleBufferedPanel();
            this.panel3 = new CysaRex.Item.DoubleBufferedPanel();
            this.btnLogin = new CysaRex.ButtonControl.LoginTxtBtn();
            this.panel11 = new CysaRex.Item.DoubleBufferedPanel();
            this.panel8 = new CysaRex.Item.DoubleBufferedPanel();
            this.panel7 = new CysaRex.Item.DoubleBufferedPanel();
            this.panel13 = new CysaRex.Item.DoubleBufferedPanel();
            this.chkAutoLogin = new CysaRex.ButtonControl.CCheckBox();
            this.panel16 = new CysaRex.Item.DoubleBufferedPanel();
            this.chkPwSav = new CysaRex.ButtonControl.CCheckBox();
            this.panel15 = new CysaRex.Item.DoubleBufferedPanel();
            this.chkIdSav = new CysaRex.ButtonControl.CCheckBox();
            this.panel10 = new CysaRex.Item.DoubleBufferedPanel();
            this.panel1 = new CysaRex.Item.DoubleBufferedPanel();
            this.panel17 = new CysaRex.Item.DoubleBufferedPanel();
            this.panel9 = new CysaRex.Item.DoubleBufferedPanel();
            this.panelUserInfo = new CysaRex.Item.DoubleBufferedPanel();
            this.elementHost2 = new System.Windows.Forms.Integration.ElementHost();
            this.loginPwdBox = new CysaRex.Item.LoginPasswordBox();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.loginTxtBox = new CysaRex.Item.LoginTextBox();
            this.loginGroupIdBox = new CysaRex.Item.LoginGroupIdBox();
            this.panel2 = new CysaRex.Item.DoubleBufferedPanel();
            this.elementHostGroupId = new System.Windows.Forms.Integration.ElementHost();
            this.panel20 = new System.Windows.Forms.Panel();
            this.panel19 = new System.Windows.Forms.Panel();
            this.panel18 = new System.Windows.Forms.Panel();
            this.imgLoad = new System.Windows.Forms.PictureBox();
            this.panelInfo = new CysaRex.Item.DoubleBufferedPanel();
            this.imgLogo = new System.Windows.Forms.PictureBox();
            this.panelT = new CysaRex.Item.DoubleBufferedPanel();
            this.panelTittle = new CysaRex.Item.DoubleBufferedPanel();
            this.flowWindowState = new System.Windows.Forms.FlowLayoutPanel();
            this.btnPin = new CysaRex.ButtonControl.ToggleControl();
            this.btnSetting = new CysaRex.ButtonControl.ImgBtnControl();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.btnMin = new CysaRex.ButtonControl.ImgBtnControl();
            this.btnClose = new CysaRex.ButtonControl.ImgBtnControl();
            this.panelBottomLine = new CysaRex.Item.DoubleBufferedPanel();
            this.sysMenuStrip.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.panelView.SuspendLayout();
            this.panelInput.SuspendLayout();
            this.panel14.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel13.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelUserInfo.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgLoad)).BeginInit();
            this.panelInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgLogo)).BeginInit();
            this.panelTittle.SuspendLayout();
            this.flowWindowState.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.FromArgb(57, 76, 118);
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Enabled = false;
            this.splitter1.Location = new System.Drawing.Point(0, 567);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(326, 1);
            this.splitter1.TabIndex = 49;
            this.splitter1.TabStop = false;
            // 
            // splitter2
            // 
            this.splitter2.BackColor = System.Drawing.Color.FromArgb(57, 76, 118);
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Enabled = false;
            this.splitter2.Location = new System.Drawing.Point(0, 0);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(326, 1);
            this.splitter2.TabIndex = 50;
            this.splitter2.TabStop = false;
            // 
            // splitter3
            // 
            this.splitter3.BackColor = System.Drawing.Color.FromArgb(57, 76, 118);
            this.splitter3.Enabled = false;
            this.splitter3.Location = new System.Drawing.Point(0, 1);
            this.splitter3.Name = "splitter3";
            this.splitter3.Size = new System.Drawing.Size(1, 566);
            this.splitter3.TabIndex = 51;
            this.splitter3.TabStop = false;
            // 
            // splitter4
            // 
            this.splitter4.BackColor = System.Drawing.Color.FromArgb(57, 76, 118);
            this.splitter4.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter4.Enabled = false;
            this.splitter4.Location = new System.Drawing.Point(325, 1);
            this.splitter4.Name = "splitter4";
            this.splitter4.Size = new System.Drawing.Size(1, 566);
            this.splitter4.TabIndex = 52;
            this.splitter4.TabStop = false;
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
            this.sysMenuStrip.Size = new System.Drawing.Size(154, 142);
            // 
            // menuItem_Restore
            // 
            this.menuItem_Restore.Name = "menuItem_Restore";
            this.menuItem_Restore.Size = new System.Drawing.Size(153, 22);
            this.menuItem_Restore.Text = CysaRex.Properties.Resources.LoginForm_MenuItem_Restore;
            this.menuItem_Restore.Click += new System.EventHandler(this.menuItem_Restore_Click);
            // 
            // menuItem_Move
            // 
            this.menuItem_Move.Name = "menuItem_Move";
            this.menuItem_Move.Size = new System.Drawing.Size(153, 22);
            this.menuItem_Move.Text = CysaRex.Properties.Resources.LoginForm_MenuItem_Move;
            this.menuItem_Move.Click += new System.EventHandler(this.menuItem_Move_Click);
            // 
            // menuItem_Size
            // 
            this.menuItem_Size.Name = "menuItem_Size";
            this.menuItem_Size.Size = new System.Drawing.Size(153, 22);
            this.menuItem_Size.Text = CysaRex.Properties.Resources.LoginForm_MenuItem_Size;
            this.menuItem_Size.Click += new System.EventHandler(this.menuItem_Size_Click);
            // 
            // menuItem_Min
            // 
            this.menuItem_Min.Name = "menuItem_Min";
            this.menuItem_Min.Size = new System.Drawing.Size(153, 22);
            this.menuItem_Min.Text = CysaRex.Properties.Resources.LoginForm_MenuItem_Min;
            this.menuItem_Min.Click += new System.EventHandler(this.menuItem_Min_Click);
            // 
            // menuItem_Max
            // 
            this.menuItem_Max.Enabled = false;
            this.menuItem_Max.Name = "menuItem_Max";
            this.menuItem_Max.Size = new System.Drawing.Size(153, 22);
            this.menuItem_Max.Text = CysaRex.Properties.Resources.LoginForm_MenuItem_Max;
            this.menuItem_Max.Click += new System.EventHandler(this.menuItem_Max_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(150, 6);
            // 
            // menuItem_Close
            // 
            this.menuItem_Close.Image = CysaRex.Properties.Resources.close_on;
            this.menuItem_Close.Name = "menuItem_Close";
            this.menuItem_Close.Size = new System.Drawing.Size(153, 22);
            this.menuItem_Close.Text = CysaRex.Properties.Resources.LoginForm_MenuItem_Close;
            this.menuItem_Close.Click += new System.EventHandler(this.menuItem_Close_Click);
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.Color.White;
            this.panelMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelMain.Controls.Add(this.panelView);
            this.panelMain.Controls.Add(this.panelInfo);
            this.panelMain.Controls.Add(this.panelTittle);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(1, 1);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(324, 566);
            this.panelMain.TabIndex = 53;
            // 
            // panelView
            // 
            this.panelView.BackColor = System.Drawing.Color.Transparent;
            this.panelView.Controls.Add(this.panelInput);
            this.panelView.Controls.Add(this.imgLoad);
            this.panelView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelView.Location = new System.Drawing.Point(0, 178);
            this.panelView.Name = "panelView";
            this.panelView.Size = new System.Drawing.Size(324, 388);
            this.panelView.TabIndex = 4;
            // 
            // panelInput
            // 
            this.panelInput.BackColor = System.Drawing.Color.Transparent;
            this.panelInput.Controls.Add(this.panel12);
            this.panelInput.Controls.Add(this.panel14);
            this.panelInput.Controls.Add(this.panel11);
            this.panelInput.Controls.Add(this.panel10);
            this.panelInput.Controls.Add(this.panel1);
            this.panelInput.Controls.Add(this.panel2);
            this.panelInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelInput.Location = new System.Drawing.Point(0, 0);
            this.panelInput.Name = "panelInput";
            this.panelInput.Size = new System.Drawing.Size(324, 388);
            this.panelInput.TabIndex = 12;
            // 
            // panel12
            // 
            this.panel12.BackColor = System.Drawing.Color.Transparent;
            this.panel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel12.Location = new System.Drawing.Point(0, 225);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(324, 40);
            this.panel12.TabIndex = 16;
            // 
            // panel14
            // 
            this.panel14.BackColor = System.Drawing.Color.Transparent;
            this.panel14.Controls.Add(this.panel6);
            this.panel14.Controls.Add(this.panel5);
            this.panel14.Controls.Add(this.panel4);
            this.panel14.Controls.Add(this.panel3);
            this.panel14.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel14.Location = new System.Drawing.Point(0, 265);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(324, 123);
            this.panel14.TabIndex = 15;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.Transparent;
            this.panel6.Location = new System.Drawing.Point(0, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(44, 40);
            this.panel6.TabIndex = 4;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Transparent;
            this.panel5.Location = new System.Drawing.Point(280, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(44, 40);
            this.panel5.TabIndex = 3;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Location = new System.Drawing.Point(0, 40);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(324, 83);
            this.panel4.TabIndex = 2;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.btnLogin);
            this.panel3.Location = new System.Drawing.Point(44, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(236, 40);
            this.panel3.TabIndex = 1;
            // 
            // btnLogin
            // 
            this.btnLogin.BackColor = System.Drawing.Color.White;
            this.btnLogin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnLogin.Content = CysaRex.Properties.Resources.LoginForm_Login;
            this.btnLogin.DisBd = System.Drawing.Color.Transparent;
            this.btnLogin.DisBg = System.Drawing.Color.Transparent;
            this.btnLogin.DisTxt = System.Drawing.Color.White;
            this.btnLogin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnLogin.DownBd = System.Drawing.Color.FromArgb(127, 127, 127);
            this.btnLogin.DownBg = System.Drawing.Color.FromArgb(127, 127, 127);
            this.btnLogin.DownTxt = System.Drawing.Color.White;
            this.btnLogin.Font = new System.Drawing.Font("굴림", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(129)));
            this.btnLogin.ForeColor = System.Drawing.Color.Black;
            this.btnLogin.IsTheme = true;
            this.btnLogin.Location = new System.Drawing.Point(0, 0);
            this.btnLogin.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.NormalBd = System.Drawing.Color.White;
            this.btnLogin.NormalBg = System.Drawing.Color.White;
            this.btnLogin.NormalTxt = System.Drawing.Color.Black;
            this.btnLogin.OverBd = System.Drawing.Color.White;
            this.btnLogin.OverBg = System.Drawing.Color.White;
            this.btnLogin.OverTxt = System.Drawing.Color.Black;
            this.btnLogin.Size = new System.Drawing.Size(236, 40);
            this.btnLogin.TabIndex = 3;
            this.btnLogin.OnBtnClick += new System.EventHandler(this.btnLogin_OnBtnClick);
            // 
            // panel11
            // 
            this.panel11.BackColor = System.Drawing.Color.Transparent;
            this.panel11.Controls.Add(this.panel8);
            this.panel11.Controls.Add(this.panel7);
            this.panel11.Controls.Add(this.panel13);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel11.Location = new System.Drawing.Point(0, 203);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(324, 22);
            this.panel11.TabIndex = 14;
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.Transparent;
            this.panel8.Location = new System.Drawing.Point(0, 0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(38, 22);
            this.panel8.TabIndex = 10;
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.Transparent;
            this.panel7.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel7.Location = new System.Drawing.Point(297, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(27, 22);
            this.panel7.TabIndex = 9;
            // 
            // panel13
            // 
            this.panel13.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel13.BackColor = System.Drawing.Color.Transparent;
            this.panel13.Controls.Add(this.chkAutoLogin);
            this.panel13.Controls.Add(this.panel16);
            this.panel13.Controls.Add(this.chkPwSav);
            this.panel13.Controls.Add(this.panel15);
            this.panel13.Controls.Add(this.chkIdSav);
            this.panel13.Location = new System.Drawing.Point(39, 0);
            this.panel13.MaximumSize = new System.Drawing.Size(260, 22);
            this.panel13.MinimumSize = new System.Drawing.Size(247, 22);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(260, 22);
            this.panel13.TabIndex = 8;
            // 
            // chkAutoLogin
            // 
            this.chkAutoLogin.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkAutoLogin.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkAutoLogin.FlatAppearance.BorderSize = 0;
            this.chkAutoLogin.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.chkAutoLogin.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.chkAutoLogin.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.chkAutoLogin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkAutoLogin.Font = new System.Drawing.Font("굴림", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(129)));
            this.chkAutoLogin.ForeColor = System.Drawing.Color.White;
            this.chkAutoLogin.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkAutoLogin.IsLogin = true;
            this.chkAutoLogin.Location = new System.Drawing.Point(159, 0);
            this.chkAutoLogin.Name = "chkAutoLogin";
            this.chkAutoLogin.Size = new System.Drawing.Size(101, 22);
            this.chkAutoLogin.TabIndex = 54;
            this.chkAutoLogin.TabStop = false;
            this.chkAutoLogin.Text = "    " + CysaRex.Properties.Resources.자동로그인;
            this.chkAutoLogin.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.chkAutoLogin.UseVisualStyleBackColor = true;
            this.chkAutoLogin.CheckedChanged += new System.EventHandler(this.chkAutoLogin_CheckedChanged);
            // 
            // panel16
            // 
            this.panel16.BackColor = System.Drawing.Color.Transparent;
            this.panel16.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel16.Location = new System.Drawing.Point(149, 0);
            this.panel16.Name = "panel16";
            this.panel16.Size = new System.Drawing.Size(10, 22);
            this.panel16.TabIndex = 52;
            // 
            // chkPwSav
            // 
            this.chkPwSav.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkPwSav.AutoSize = true;
            this.chkPwSav.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkPwSav.FlatAppearance.BorderSize = 0;
            this.chkPwSav.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.chkPwSav.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.chkPwSav.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.chkPwSav.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkPwSav.Font = new System.Drawing.Font("굴림", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(129)));
            this.chkPwSav.ForeColor = System.Drawing.Color.White;
            this.chkPwSav.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkPwSav.IsLogin = true;
            this.chkPwSav.Location = new System.Drawing.Point(76, 0);
            this.chkPwSav.Name = "chkPwSav";
            this.chkPwSav.Size = new System.Drawing.Size(73, 22);
            this.chkPwSav.TabIndex = 51;
            this.chkPwSav.TabStop = false;
            this.chkPwSav.Text = "    " + CysaRex.Properties.Resources.PW저장;
            this.chkPwSav.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.chkPwSav.UseVisualStyleBackColor = true;
            this.chkPwSav.CheckedChanged += new System.EventHandler(this.chkPwSav_CheckedChanged);
            // 
            // panel15
            // 
            this.panel15.BackColor = System.Drawing.Color.Transparent;
            this.panel15.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel15.Location = new System.Drawing.Point(66, 0);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(10, 22);
            this.panel15.TabIndex = 50;
            // 
            // chkIdSav
            // 
            this.chkIdSav.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkIdSav.AutoSize = true;
            this.chkIdSav.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkIdSav.FlatAppearance.BorderSize = 0;
            this.chkIdSav.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.chkIdSav.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.chkIdSav.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.chkIdSav.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkIdSav.Font = new System.Drawing.Font("굴림", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(129)));
            this.chkIdSav.ForeColor = System.Drawing.Color.White;
            this.chkIdSav.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkIdSav.IsLogin = true;
            this.chkIdSav.Location = new System.Drawing.Point(0, 0);
            this.chkIdSav.Name = "chkIdSav";
            this.chkIdSav.Size = new System.Drawing.Size(66, 22);
            this.chkIdSav.TabIndex = 0;
            this.chkIdSav.TabStop = false;
            this.chkIdSav.Text = "    " + CysaRex.Properties.Resources.ID저장;
            this.chkIdSav.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.chkIdSav.UseVisualStyleBackColor = false;
            this.chkIdSav.CheckedChanged += new System.EventHandler(this.chkIdSav_CheckedChanged);
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.Transparent;
            this.panel10.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel10.Location = new System.Drawing.Point(0, 173);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(324, 30);
            this.panel10.TabIndex = 13;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.panel17);
            this.panel1.Controls.Add(this.panel9);
            this.panel1.Controls.Add(this.panelUserInfo);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 95);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(324, 78);
            this.panel1.TabIndex = 12;
            // 
            // panel17
            // 
            this.panel17.BackColor = System.Drawing.Color.Transparent;
            this.panel17.Location = new System.Drawing.Point(0, 0);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(44, 78);
            this.panel17.TabIndex = 5;
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.Transparent;
            this.panel9.Location = new System.Drawing.Point(280, 0);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(44, 78);
            this.panel9.TabIndex = 4;
            // 
            // panelUserInfo
            // 
            this.panelUserInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panelUserInfo.BackColor = System.Drawing.Color.Transparent;
            this.panelUserInfo.Controls.Add(this.elementHost2);
            this.panelUserInfo.Controls.Add(this.elementHost1);
            this.panelUserInfo.Location = new System.Drawing.Point(44, 1);
            this.panelUserInfo.MaximumSize = new System.Drawing.Size(236, 77);
            this.panelUserInfo.MinimumSize = new System.Drawing.Size(236, 77);
            this.panelUserInfo.Name = "panelUserInfo";
            this.panelUserInfo.Size = new System.Drawing.Size(236, 77);
            this.panelUserInfo.TabIndex = 3;
            // 
            // elementHost2
            // 
            this.elementHost2.BackColorTransparent = true;
            this.elementHost2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.elementHost2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.elementHost2.Location = new System.Drawing.Point(0, 45);
            this.elementHost2.Name = "elementHost2";
            this.elementHost2.Size = new System.Drawing.Size(236, 32);
            this.elementHost2.TabIndex = 2;
            this.elementHost2.Text = "elementHost2";
            this.elementHost2.Child = this.loginPwdBox;
            // 
            // elementHost1
            // 
            this.elementHost1.BackColorTransparent = true;
            this.elementHost1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.elementHost1.Dock = System.Windows.Forms.DockStyle.Top;
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(236, 32);
            this.elementHost1.TabIndex = 1;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = this.loginTxtBox;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.elementHostGroupId);
            this.panel2.Controls.Add(this.panel20);
            this.panel2.Controls.Add(this.panel19);
            this.panel2.Controls.Add(this.panel18);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(324, 95);
            this.panel2.TabIndex = 11;
            // 
            // elementHostGroupId
            // 
            this.elementHostGroupId.BackColorTransparent = true;
            this.elementHostGroupId.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.elementHostGroupId.Location = new System.Drawing.Point(44, 50);
            this.elementHostGroupId.Name = "elementHostGroupId";
            this.elementHostGroupId.Size = new System.Drawing.Size(236, 32);
            this.elementHostGroupId.TabIndex = 0;
            this.elementHostGroupId.Text = "elementHost3";
            this.elementHostGroupId.Child = this.loginGroupIdBox;
            // 
            // panel20
            // 
            this.panel20.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel20.Location = new System.Drawing.Point(44, 82);
            this.panel20.Name = "panel20";
            this.panel20.Size = new System.Drawing.Size(236, 13);
            this.panel20.TabIndex = 2;
            // 
            // panel19
            // 
            this.panel19.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel19.Location = new System.Drawing.Point(280, 0);
            this.panel19.Name = "panel19";
            this.panel19.Size = new System.Drawing.Size(44, 95);
            this.panel19.TabIndex = 1;
            // 
            // panel18
            // 
            this.panel18.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel18.Location = new System.Drawing.Point(0, 0);
            this.panel18.Name = "panel18";
            this.panel18.Size = new System.Drawing.Size(44, 95);
            this.panel18.TabIndex = 0;
            // 
            // imgLoad
            // 
            this.imgLoad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgLoad.Image = CysaRex.Properties.Resources.loading;
            this.imgLoad.Location = new System.Drawing.Point(0, 0);
            this.imgLoad.Name = "imgLoad";
            this.imgLoad.Size = new System.Drawing.Size(324, 388);
            this.imgLoad.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.imgLoad.TabIndex = 11;
            this.imgLoad.TabStop = false;
            // 
            // panelInfo
            // 
            this.panelInfo.BackColor = System.Drawing.Color.Transparent;
            this.panelInfo.Controls.Add(this.imgLogo);
            this.panelInfo.Controls.Add(this.panelT);
            this.panelInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelInfo.Location = new System.Drawing.Point(0, 35);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(324, 143);
            this.panelInfo.TabIndex = 2;
            // 
            // imgLogo
            // 
            this.imgLogo.BackColor = System.Drawing.Color.Transparent;
            this.imgLogo.Dock = System.Windows.Forms.DockStyle.Top;
            this.imgLogo.Location = new System.Drawing.Point(0, 111);
            this.imgLogo.Name = "imgLogo";
            this.imgLogo.Size = new System.Drawing.Size(324, 30);
            this.imgLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.imgLogo.TabIndex = 1;
            this.imgLogo.TabStop = false;
            // 
            // panelT
            // 
            this.panelT.BackColor = System.Drawing.Color.Transparent;
            this.panelT.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelT.Location = new System.Drawing.Point(0, 0);
            this.panelT.Name = "panelT";
            this.panelT.Size = new System.Drawing.Size(324, 111);
            this.panelT.TabIndex = 0;
            // 
            // panelTittle
            // 
            this.panelTittle.BackColor = System.Drawing.Color.Transparent;
            this.panelTittle.Controls.Add(this.flowWindowState);
            this.panelTittle.Controls.Add(this.panelBottomLine);
            this.panelTittle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTittle.Location = new System.Drawing.Point(0, 0);
            this.panelTittle.Name = "panelTittle";
            this.panelTittle.Size = new System.Drawing.Size(324, 35);
            this.panelTittle.TabIndex = 0;
            this.panelTittle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTittle_MouseDown);
            // 
            // flowWindowState
            // 
            this.flowWindowState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.flowWindowState.BackColor = System.Drawing.Color.Transparent;
            this.flowWindowState.Controls.Add(this.btnPin);
            this.flowWindowState.Controls.Add(this.btnSetting);
            this.flowWindowState.Controls.Add(this.pictureBox3);
            this.flowWindowState.Controls.Add(this.btnMin);
            this.flowWindowState.Controls.Add(this.btnClose);
            this.flowWindowState.Location = new System.Drawing.Point(234, 10);
            this.flowWindowState.MaximumSize = new System.Drawing.Size(80, 12);
            this.flowWindowState.MinimumSize = new System.Drawing.Size(80, 12);
            this.flowWindowState.Name = "flowWindowState";
            this.flowWindowState.Size = new System.Drawing.Size(80, 12);
            this.flowWindowState.TabIndex = 56;
            this.flowWindowState.WrapContents = false;
            // 
            // btnPin
            // 
            this.btnPin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPin.BackColor = System.Drawing.Color.Transparent;
            this.btnPin.Checked = false;
            this.btnPin.CheckToolTip = CysaRex.Properties.Resources.LoginForm_Tip_UnCheck;
            this.btnPin.DefImgUri = "Resources\\Img\\Common\\btn_win_pin_normal.png";
            this.btnPin.DefImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_pin_normal.png";
            this.btnPin.DefImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_pin_normal.png";
            this.btnPin.DefImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_pin_normal.png";
            this.btnPin.DefImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_pin_normal.png";
            this.btnPin.DefToggleImgUri = "Resources\\Img\\Common\\btn_win_pin_tog.png";
            this.btnPin.DefToggleImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_pin_tog.png";
            this.btnPin.DefToggleImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_pin_tog.png";
            this.btnPin.DefToggleImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_pin_tog.png";
            this.btnPin.DefToggleImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_pin_tog.png";
            this.btnPin.DownImgUri = "Resources\\Img\\Common\\btn_win_pin_down.png";
            this.btnPin.DownImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_pin_down.png";
            this.btnPin.DownImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_pin_down.png";
            this.btnPin.DownImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_pin_down.png";
            this.btnPin.DownImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_pin_down.png";
            this.btnPin.DownToggleImgUri = "Resources\\Img\\Common\\btn_win_pin_int.png";
            this.btnPin.DownToggleImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_pin_int.png";
            this.btnPin.DownToggleImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_pin_int.png";
            this.btnPin.DownToggleImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_pin_int.png";
            this.btnPin.DownToggleImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_pin_int.png";
            this.btnPin.IsTheme = false;
            this.btnPin.Location = new System.Drawing.Point(0, 0);
            this.btnPin.Margin = new System.Windows.Forms.Padding(0);
            this.btnPin.Name = "btnPin";
            this.btnPin.OverImgUri = "Resources\\Img\\Common\\btn_win_pin_over.png";
            this.btnPin.OverImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_pin_over.png";
            this.btnPin.OverImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_pin_over.png";
            this.btnPin.OverImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_pin_over.png";
            this.btnPin.OverImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_pin_over.png";
            this.btnPin.OverToggleImgUri = "Resources\\Img\\Common\\btn_win_pin_togint.png";
            this.btnPin.OverToggleImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_pin_togint.png";
            this.btnPin.OverToggleImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_pin_togint.png";
            this.btnPin.OverToggleImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_pin_togint.png";
            this.btnPin.OverToggleImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_pin_togint.png";
            this.btnPin.Size = new System.Drawing.Size(12, 12);
            this.btnPin.TabIndex = 41;
            this.btnPin.UnCheckToolTip = CysaRex.Properties.Resources.LoginForm_Tip_AlwaysTop;
            this.btnPin.Click += new System.EventHandler(this.btnPin_Click);
            // 
            // btnSetting
            // 
            this.btnSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetting.BackColor = System.Drawing.Color.Transparent;
            this.btnSetting.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSetting.BgColorChange = false;
            this.btnSetting.DefaultBg = System.Drawing.Color.Empty;
            this.btnSetting.DefImg = null;
            this.btnSetting.DefImgUri = "Resources\\Img\\Common\\btn_win_set_normal.png";
            this.btnSetting.DefImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_set_normal.png";
            this.btnSetting.DefImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_set_normal.png";
            this.btnSetting.DefImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_set_normal.png";
            this.btnSetting.DefImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_set_normal.png";
            this.btnSetting.DisableBg = System.Drawing.Color.Empty;
            this.btnSetting.DisableImg = null;
            this.btnSetting.DisableImgUri = null;
            this.btnSetting.DownImg = null;
            this.btnSetting.DownImgUri = "Resources\\Img\\Common\\btn_win_set_down.png";
            this.btnSetting.DownImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_set_down.png";
            this.btnSetting.DownImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_set_down.png";
            this.btnSetting.DownImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_set_down.png";
            this.btnSetting.DownImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_set_down.png";
            this.btnSetting.IsImgPadding = false;
            this.btnSetting.IsTheme = false;
            this.btnSetting.Location = new System.Drawing.Point(17, 0);
            this.btnSetting.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnSetting.MouseDownBg = System.Drawing.Color.Empty;
            this.btnSetting.MouseOverBg = System.Drawing.Color.Empty;
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.OverImg = null;
            this.btnSetting.OverImgUri = "Resources\\Img\\Common\\btn_win_set_over.png";
            this.btnSetting.OverImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_set_over.png";
            this.btnSetting.OverImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_set_over.png";
            this.btnSetting.OverImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_set_over.png";
            this.btnSetting.OverImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_set_over.png";
            this.btnSetting.Size = new System.Drawing.Size(12, 12);
            this.btnSetting.TabIndex = 40;
            this.btnSetting.Tip = CysaRex.Properties.Resources.LoginForm_Tip_Settings;
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox3.Image = CysaRex.Properties.Resources.under_line;
            this.pictureBox3.ImageLocation = "";
            this.pictureBox3.Location = new System.Drawing.Point(37, 0);
            this.pictureBox3.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(1, 12);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 43;
            this.pictureBox3.TabStop = false;
            // 
            // btnMin
            // 
            this.btnMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMin.BackColor = System.Drawing.Color.Transparent;
            this.btnMin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnMin.BgColorChange = false;
            this.btnMin.DefaultBg = System.Drawing.Color.Empty;
            this.btnMin.DefImg = null;
            this.btnMin.DefImgUri = "Resources\\Img\\Common\\btn_win_mini_normal.png";
            this.btnMin.DefImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_mini_normal.png";
            this.btnMin.DefImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_mini_normal.png";
            this.btnMin.DefImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_mini_normal.png";
            this.btnMin.DefImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_mini_normal.png";
            this.btnMin.DisableBg = System.Drawing.Color.Empty;
            this.btnMin.DisableImg = null;
            this.btnMin.DisableImgUri = null;
            this.btnMin.DownImg = null;
            this.btnMin.DownImgUri = "Resources\\Img\\Common\\btn_win_mini_down.png";
            this.btnMin.DownImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_mini_down.png";
            this.btnMin.DownImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_mini_down.png";
            this.btnMin.DownImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_mini_down.png";
            this.btnMin.DownImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_mini_down.png";
            this.btnMin.IsImgPadding = false;
            this.btnMin.IsTheme = false;
            this.btnMin.Location = new System.Drawing.Point(46, 0);
            this.btnMin.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.btnMin.MouseDownBg = System.Drawing.Color.Empty;
            this.btnMin.MouseOverBg = System.Drawing.Color.Empty;
            this.btnMin.Name = "btnMin";
            this.btnMin.OverImg = null;
            this.btnMin.OverImgUri = "Resources\\Img\\Common\\btn_win_mini_over.png";
            this.btnMin.OverImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_mini_over.png";
            this.btnMin.OverImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_mini_over.png";
            this.btnMin.OverImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_mini_over.png";
            this.btnMin.OverImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_mini_over.png";
            this.btnMin.Size = new System.Drawing.Size(12, 12);
            this.btnMin.TabIndex = 44;
            this.btnMin.Tip = CysaRex.Properties.Resources.LoginForm_Tip_Min;
            this.btnMin.Click += new System.EventHandler(this.btnMin_Click);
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
            this.btnClose.Location = new System.Drawing.Point(63, 0);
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
            this.btnClose.TabIndex = 46;
            this.btnClose.Tip = CysaRex.Properties.Resources.LoginForm_Tip_Close;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // panelBottomLine
            // 
            this.panelBottomLine.BackColor = System.Drawing.Color.Red;
            this.panelBottomLine.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottomLine.Location = new System.Drawing.Point(0, 34);
            this.panelBottomLine.Name = "panelBottomLine";
            this.panelBottomLine.Size = new System.Drawing.Size(324, 1);
            this.panelBottomLine.TabIndex = 0;
            this.panelBottomLine.Visible = false;
            // 
            // LoginForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(326, 568);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.splitter4);
            this.Controls.Add(this.splitter3);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.splitter1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(326, 568);
            this.Name = "LoginForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = " ";
            this.sysMenuStrip.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.panelView.ResumeLayout(false);
            this.panelInput.ResumeLayout(false);
            this.panel14.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panelUserInfo.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgLoad)).EndInit();
            this.panelInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgLogo)).EndInit();
            this.panelTittle.ResumeLayout(false);
            this.flowWindowState.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.Splitter splitter3;
        private System.Windows.Forms.Splitter splitter4;
        private CysaRex.Item.DoubleBufferedPanel panelMain;
        private System.Windows.Forms.FlowLayoutPanel flowWindowState;
        private CysaRex.ButtonControl.ImgBtnControl btnSetting;
        private CysaRex.ButtonControl.ToggleControl btnPin;
        private System.Windows.Forms.PictureBox pictureBox3;
        private CysaRex.ButtonControl.ImgBtnControl btnMin;
        private CysaRex.ButtonControl.ImgBtnControl btnClose;
        private CysaRex.Item.DoubleBufferedPanel panelView;
        private CysaRex.Item.DoubleBufferedPanel panelInput;
        private CysaRex.Item.DoubleBufferedPanel panel12;
        private CysaRex.Item.DoubleBufferedPanel panel14;
        private CysaRex.ButtonControl.LoginTxtBtn btnLogin;
        private CysaRex.Item.DoubleBufferedPanel panel11;
        private CysaRex.Item.DoubleBufferedPanel panel13;
        private CysaRex.ButtonControl.CCheckBox chkAutoLogin;
        private CysaRex.Item.DoubleBufferedPanel panel16;
        private CysaRex.ButtonControl.CCheckBox chkPwSav;
        private CysaRex.Item.DoubleBufferedPanel panel15;
        private CysaRex.ButtonControl.CCheckBox chkIdSav;
        private CysaRex.Item.DoubleBufferedPanel panel10;
        private CysaRex.Item.DoubleBufferedPanel panel1;
        private CysaRex.Item.DoubleBufferedPanel panelUserInfo;
        private CysaRex.Item.DoubleBufferedPanel panel2;
        private System.Windows.Forms.PictureBox imgLoad;
        private CysaRex.Item.DoubleBufferedPanel panelTittle;
        private CysaRex.Item.DoubleBufferedPanel panelBottomLine;
        private CysaRex.Item.DoubleBufferedPanel panelInfo;
        private System.Windows.Forms.PictureBox imgLogo;
        private CysaRex.Item.DoubleBufferedPanel panelT;
        private System.Windows.Forms.Integration.ElementHost elementHost2;
        private CysaRex.Item.LoginPasswordBox loginPwdBox;
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private CysaRex.Item.LoginTextBox loginTxtBox;
        private CysaRex.Item.LoginGroupIdBox loginGroupIdBox;
        private CysaRex.Item.DoubleBufferedPanel panel3;
        private CysaRex.Item.DoubleBufferedPanel panel6;
        private CysaRex.Item.DoubleBufferedPanel panel5;
        private CysaRex.Item.DoubleBufferedPanel panel4;
        private CysaRex.Item.DoubleBufferedPanel panel8;
        private CysaRex.Item.DoubleBufferedPanel panel7;
        private CysaRex.Item.DoubleBufferedPanel panel17;
        private CysaRex.Item.DoubleBufferedPanel panel9;
        private System.Windows.Forms.ContextMenuStrip sysMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Restore;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Move;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Size;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Min;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Max;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Close;
        private System.Windows.Forms.Panel panel19;
        private System.Windows.Forms.Panel panel18;
        private System.Windows.Forms.Integration.ElementHost elementHostGroupId;
        private System.Windows.Forms.Panel panel20;
    }
}
