namespace CysaRex.Win_Post
{
    partial class PostForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                ClearElement();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PostForm));
            this.splitT = new System.Windows.Forms.Splitter();
            this.splitB = new System.Windows.Forms.Splitter();
            this.splitL = new System.Windows.Forms.Splitter();
            this.splitR = new System.Windows.Forms.Splitter();
            this.panelSizeBarR = new CysaRex.Item.CThemePanel();
            this.panelSizeBarL = new CysaRex.Item.CThemePanel();
            this.panelSizeBarT = new CysaRex.Item.CThemePanel();
            this.panelSizeBarB = new System.Windows.Forms.Panel();
            this.panelTopBar = new CysaRex.Item.CThemePanel();
            this.panelTopBarName = new System.Windows.Forms.Panel();
            this.labelRoomTitle = new System.Windows.Forms.Label();
            this.panelTopBarT = new System.Windows.Forms.Panel();
            this.panelTopBarR = new System.Windows.Forms.Panel();
            this.flowWinState = new System.Windows.Forms.Panel();
            this.btnPin = new CysaRex.ButtonControl.ToggleControl();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.btnMin = new CysaRex.ButtonControl.ImgBtnControl();
            this.btnWinState = new CysaRex.ButtonControl.ToggleControl();
            this.btnClose = new CysaRex.ButtonControl.ImgBtnControl();
            this.panelTopBarL = new System.Windows.Forms.Panel();
            this.element = new System.Windows.Forms.Integration.ElementHost();
            this.sysMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItem_Restore = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Move = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Size = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Min = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Max = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_Close = new System.Windows.Forms.ToolStripMenuItem();
            this.panelTopBar.SuspendLayout();
            this.panelTopBarName.SuspendLayout();
            this.panelTopBarR.SuspendLayout();
            this.flowWinState.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.sysMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitT
            // 
            this.splitT.BackColor = System.Drawing.Color.FromArgb(57, 76, 118);
            this.splitT.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitT.Enabled = false;
            this.splitT.Location = new System.Drawing.Point(0, 0);
            this.splitT.Name = "splitT";
            this.splitT.Size = new System.Drawing.Size(580, 1);
            this.splitT.TabIndex = 7;
            this.splitT.TabStop = false;
            // 
            // splitB
            // 
            this.splitB.BackColor = System.Drawing.Color.FromArgb(57, 76, 118);
            this.splitB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitB.Enabled = false;
            this.splitB.Location = new System.Drawing.Point(0, 448);
            this.splitB.Name = "splitB";
            this.splitB.Size = new System.Drawing.Size(580, 1);
            this.splitB.TabIndex = 8;
            this.splitB.TabStop = false;
            // 
            // splitL
            // 
            this.splitL.BackColor = System.Drawing.Color.FromArgb(57, 76, 118);
            this.splitL.Enabled = false;
            this.splitL.Location = new System.Drawing.Point(0, 1);
            this.splitL.Name = "splitL";
            this.splitL.Size = new System.Drawing.Size(1, 447);
            this.splitL.TabIndex = 10;
            this.splitL.TabStop = false;
            // 
            // splitR
            // 
            this.splitR.BackColor = System.Drawing.Color.FromArgb(57, 76, 118);
            this.splitR.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitR.Enabled = false;
            this.splitR.Location = new System.Drawing.Point(579, 1);
            this.splitR.Name = "splitR";
            this.splitR.Size = new System.Drawing.Size(1, 447);
            this.splitR.TabIndex = 11;
            this.splitR.TabStop = false;
            // 
            // panelSizeBarR
            // 
            this.panelSizeBarR.BackColor = System.Drawing.Color.FromArgb(11, 106, 178);
            this.panelSizeBarR.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelSizeBarR.Location = new System.Drawing.Point(576, 1);
            this.panelSizeBarR.MaximumSize = new System.Drawing.Size(3, 33);
            this.panelSizeBarR.MinimumSize = new System.Drawing.Size(3, 33);
            this.panelSizeBarR.Name = "panelSizeBarR";
            this.panelSizeBarR.Size = new System.Drawing.Size(3, 33);
            this.panelSizeBarR.TabIndex = 12;
            // 
            // panelSizeBarL
            // 
            this.panelSizeBarL.BackColor = System.Drawing.Color.FromArgb(11, 106, 178);
            this.panelSizeBarL.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelSizeBarL.Enabled = false;
            this.panelSizeBarL.Location = new System.Drawing.Point(1, 1);
            this.panelSizeBarL.MaximumSize = new System.Drawing.Size(3, 33);
            this.panelSizeBarL.MinimumSize = new System.Drawing.Size(3, 33);
            this.panelSizeBarL.Name = "panelSizeBarL";
            this.panelSizeBarL.Size = new System.Drawing.Size(3, 33);
            this.panelSizeBarL.TabIndex = 13;
            // 
            // panelSizeBarT
            // 
            this.panelSizeBarT.BackColor = System.Drawing.Color.FromArgb(11, 106, 178);
            this.panelSizeBarT.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSizeBarT.Enabled = false;
            this.panelSizeBarT.Location = new System.Drawing.Point(4, 1);
            this.panelSizeBarT.Name = "panelSizeBarT";
            this.panelSizeBarT.Size = new System.Drawing.Size(572, 3);
            this.panelSizeBarT.TabIndex = 14;
            // 
            // panelSizeBarB
            // 
            this.panelSizeBarB.BackColor = System.Drawing.Color.Transparent;
            this.panelSizeBarB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSizeBarB.Enabled = false;
            this.panelSizeBarB.Location = new System.Drawing.Point(4, 445);
            this.panelSizeBarB.Name = "panelSizeBarB";
            this.panelSizeBarB.Size = new System.Drawing.Size(572, 3);
            this.panelSizeBarB.TabIndex = 15;
            // 
            // panelTopBar
            // 
            this.panelTopBar.BackColor = System.Drawing.Color.FromArgb(11, 106, 178);
            this.panelTopBar.Controls.Add(this.panelTopBarName);
            this.panelTopBar.Controls.Add(this.panelTopBarR);
            this.panelTopBar.Controls.Add(this.panelTopBarL);
            this.panelTopBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopBar.Location = new System.Drawing.Point(4, 4);
            this.panelTopBar.Name = "panelTopBar";
            this.panelTopBar.Size = new System.Drawing.Size(572, 30);
            this.panelTopBar.TabIndex = 16;
            this.panelTopBar.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.panelTopBar_MouseDoubleClick);
            this.panelTopBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTopBar_MouseDown);
            // 
            // panelTopBarName
            // 
            this.panelTopBarName.BackColor = System.Drawing.Color.Transparent;
            this.panelTopBarName.Controls.Add(this.labelRoomTitle);
            this.panelTopBarName.Controls.Add(this.panelTopBarT);
            this.panelTopBarName.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelTopBarName.Location = new System.Drawing.Point(11, 0);
            this.panelTopBarName.Name = "panelTopBarName";
            this.panelTopBarName.Size = new System.Drawing.Size(169, 30);
            this.panelTopBarName.TabIndex = 2;
            // 
            // labelRoomTitle
            // 
            this.labelRoomTitle.AutoEllipsis = true;
            this.labelRoomTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelRoomTitle.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelRoomTitle.ForeColor = System.Drawing.Color.White;
            this.labelRoomTitle.Location = new System.Drawing.Point(0, 8);
            this.labelRoomTitle.Name = "labelRoomTitle";
            this.labelRoomTitle.Size = new System.Drawing.Size(169, 22);
            this.labelRoomTitle.TabIndex = 3;
            this.labelRoomTitle.Text = global::CysaRex.Properties.Resources.PostForm_RecvMsg;
            this.labelRoomTitle.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.panelTopBar_MouseDoubleClick);
            this.labelRoomTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTopBar_MouseDown);
            // 
            // panelTopBarT
            // 
            this.panelTopBarT.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopBarT.Enabled = false;
            this.panelTopBarT.Location = new System.Drawing.Point(0, 0);
            this.panelTopBarT.Name = "panelTopBarT";
            this.panelTopBarT.Size = new System.Drawing.Size(169, 8);
            this.panelTopBarT.TabIndex = 0;
            // 
            // panelTopBarR
            // 
            this.panelTopBarR.BackColor = System.Drawing.Color.Transparent;
            this.panelTopBarR.Controls.Add(this.flowWinState);
            this.panelTopBarR.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelTopBarR.Location = new System.Drawing.Point(466, 0);
            this.panelTopBarR.Name = "panelTopBarR";
            this.panelTopBarR.Size = new System.Drawing.Size(106, 30);
            this.panelTopBarR.TabIndex = 1;
            this.panelTopBarR.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.panelTopBar_MouseDoubleClick);
            this.panelTopBarR.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTopBar_MouseDown);
            // 
            // flowWinState
            // 
            this.flowWinState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.flowWinState.Controls.Add(this.btnPin);
            this.flowWinState.Controls.Add(this.pictureBox3);
            this.flowWinState.Controls.Add(this.btnMin);
            this.flowWinState.Controls.Add(this.btnWinState);
            this.flowWinState.Controls.Add(this.btnClose);
            this.flowWinState.Location = new System.Drawing.Point(6, 8);
            this.flowWinState.MaximumSize = new System.Drawing.Size(92, 12);
            this.flowWinState.MinimumSize = new System.Drawing.Size(92, 12);
            this.flowWinState.Name = "flowWinState";
            this.flowWinState.Size = new System.Drawing.Size(92, 12);
            this.flowWinState.TabIndex = 57;
            // 
            // btnPin
            // 
            this.btnPin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPin.BackColor = System.Drawing.Color.Transparent;
            this.btnPin.Checked = false;
            this.btnPin.CheckToolTip = global::CysaRex.Properties.Resources.LoginForm_Tip_UnCheck;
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
            this.btnPin.Location = new System.Drawing.Point(17, 0);
            this.btnPin.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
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
            this.btnPin.UnCheckToolTip = global::CysaRex.Properties.Resources.LoginForm_Tip_AlwaysTop;
            this.btnPin.Click += new System.EventHandler(this.btnPin_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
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
            this.btnMin.Tip = global::CysaRex.Properties.Resources.LoginForm_Tip_Min;
            this.btnMin.Click += new System.EventHandler(this.btnMin_Click);
            // 
            // btnWinState
            // 
            this.btnWinState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWinState.BackColor = System.Drawing.Color.Transparent;
            this.btnWinState.Checked = false;
            this.btnWinState.CheckToolTip = global::CysaRex.Properties.Resources.MainForm_Tip_Restore;
            this.btnWinState.DefImgUri = "Resources\\Img\\Common\\btn_win_max_normal.png";
            this.btnWinState.DefImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_max_normal.png";
            this.btnWinState.DefImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_max_normal.png";
            this.btnWinState.DefImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_max_normal.png";
            this.btnWinState.DefImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_max_normal.png";
            this.btnWinState.DefToggleImgUri = "Resources\\Img\\Common\\btn_win_res_normal.png";
            this.btnWinState.DefToggleImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_res_normal.png";
            this.btnWinState.DefToggleImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_res_normal.png";
            this.btnWinState.DefToggleImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_res_normal.png";
            this.btnWinState.DefToggleImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_res_normal.png";
            this.btnWinState.DownImgUri = "Resources\\Img\\Common\\btn_win_max_down.png";
            this.btnWinState.DownImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_max_down.png";
            this.btnWinState.DownImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_max_down.png";
            this.btnWinState.DownImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_max_down.png";
            this.btnWinState.DownImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_max_down.png";
            this.btnWinState.DownToggleImgUri = "Resources\\Img\\Common\\btn_win_res_down.png";
            this.btnWinState.DownToggleImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_res_down.png";
            this.btnWinState.DownToggleImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_res_down.png";
            this.btnWinState.DownToggleImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_res_down.png";
            this.btnWinState.DownToggleImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_res_down.png";
            this.btnWinState.IsTheme = false;
            this.btnWinState.Location = new System.Drawing.Point(63, 0);
            this.btnWinState.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnWinState.Name = "btnWinState";
            this.btnWinState.OverImgUri = "Resources\\Img\\Common\\btn_win_max_over.png";
            this.btnWinState.OverImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_max_over.png";
            this.btnWinState.OverImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_max_over.png";
            this.btnWinState.OverImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_max_over.png";
            this.btnWinState.OverImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_max_over.png";
            this.btnWinState.OverToggleImgUri = "Resources\\Img\\Common\\btn_win_res_over.png";
            this.btnWinState.OverToggleImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_res_over.png";
            this.btnWinState.OverToggleImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_res_over.png";
            this.btnWinState.OverToggleImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_res_over.png";
            this.btnWinState.OverToggleImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_res_over.png";
            this.btnWinState.Size = new System.Drawing.Size(12, 12);
            this.btnWinState.TabIndex = 45;
            this.btnWinState.UnCheckToolTip = global::CysaRex.Properties.Resources.MainForm_Tip_Max;
            this.btnWinState.Click += new System.EventHandler(this.btnWinState_Click);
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
            this.btnClose.Location = new System.Drawing.Point(80, 0);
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
            this.btnClose.Tip = global::CysaRex.Properties.Resources.LoginForm_Tip_Close;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // panelTopBarL
            // 
            this.panelTopBarL.BackColor = System.Drawing.Color.Transparent;
            this.panelTopBarL.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelTopBarL.Enabled = false;
            this.panelTopBarL.Location = new System.Drawing.Point(0, 0);
            this.panelTopBarL.Name = "panelTopBarL";
            this.panelTopBarL.Size = new System.Drawing.Size(11, 30);
            this.panelTopBarL.TabIndex = 0;
            // 
            // element
            // 
            this.element.AutoSize = true;
            this.element.BackColor = System.Drawing.Color.White;
            this.element.Dock = System.Windows.Forms.DockStyle.Fill;
            this.element.Location = new System.Drawing.Point(4, 34);
            this.element.Name = "element";
            this.element.Size = new System.Drawing.Size(572, 411);
            this.element.TabIndex = 17;
            this.element.Child = null;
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
            this.menuItem_Restore.Text = global::CysaRex.Properties.Resources.LoginForm_MenuItem_Restore;
            this.menuItem_Restore.Click += new System.EventHandler(this.menuItem_Restore_Click);
            // 
            // menuItem_Move
            // 
            this.menuItem_Move.Name = "menuItem_Move";
            this.menuItem_Move.Size = new System.Drawing.Size(153, 22);
            this.menuItem_Move.Text = global::CysaRex.Properties.Resources.LoginForm_MenuItem_Move;
            this.menuItem_Move.Click += new System.EventHandler(this.menuItem_Move_Click);
            // 
            // menuItem_Size
            // 
            this.menuItem_Size.Name = "menuItem_Size";
            this.menuItem_Size.Size = new System.Drawing.Size(153, 22);
            this.menuItem_Size.Text = global::CysaRex.Properties.Resources.LoginForm_MenuItem_Size;
            this.menuItem_Size.Click += new System.EventHandler(this.menuItem_Size_Click);
            // 
            // menuItem_Min
            // 
            this.menuItem_Min.Name = "menuItem_Min";
            this.menuItem_Min.Size = new System.Drawing.Size(153, 22);
            this.menuItem_Min.Text = global::CysaRex.Properties.Resources.LoginForm_MenuItem_Min;
            this.menuItem_Min.Click += new System.EventHandler(this.menuItem_Min_Click);
            // 
            // menuItem_Max
            // 
            this.menuItem_Max.Name = "menuItem_Max";
            this.menuItem_Max.Size = new System.Drawing.Size(153, 22);
            this.menuItem_Max.Text = global::CysaRex.Properties.Resources.LoginForm_MenuItem_Max;
            this.menuItem_Max.Click += new System.EventHandler(this.menuItem_Max_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(150, 6);
            // 
            // menuItem_Close
            // 
            this.menuItem_Close.Image = global::CysaRex.Properties.Resources.close_on;
            this.menuItem_Close.Name = "menuItem_Close";
            this.menuItem_Close.Size = new System.Drawing.Size(153, 22);
            this.menuItem_Close.Text = global::CysaRex.Properties.Resources.LoginForm_MenuItem_Close;
            this.menuItem_Close.Click += new System.EventHandler(this.menuItem_Close_Click);
            // 
            // PostForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(580, 449);
            this.Controls.Add(this.element);
            this.Controls.Add(this.panelTopBar);
            this.Controls.Add(this.panelSizeBarB);
            this.Controls.Add(this.panelSizeBarT);
            this.Controls.Add(this.panelSizeBarL);
            this.Controls.Add(this.panelSizeBarR);
            this.Controls.Add(this.splitR);
            this.Controls.Add(this.splitL);
            this.Controls.Add(this.splitB);
            this.Controls.Add(this.splitT);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(500, 350);
            this.Name = "PostForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = global::CysaRex.Properties.Resources.PostForm_Title;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PostForm_FormClosed_1);
            this.Load += new System.EventHandler(this.PostForm_Load);
            this.panelTopBar.ResumeLayout(false);
            this.panelTopBarName.ResumeLayout(false);
            this.panelTopBarR.ResumeLayout(false);
            this.flowWinState.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.sysMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Splitter splitT;
        private System.Windows.Forms.Splitter splitB;
        private System.Windows.Forms.Splitter splitL;
        private System.Windows.Forms.Splitter splitR;
        private CysaRex.Item.CThemePanel panelSizeBarR;
        private CysaRex.Item.CThemePanel panelSizeBarL;
        private CysaRex.Item.CThemePanel panelSizeBarT;
        private System.Windows.Forms.Panel panelSizeBarB;
        private CysaRex.Item.CThemePanel panelTopBar;
        private System.Windows.Forms.Panel panelTopBarName;
        public System.Windows.Forms.Label labelRoomTitle;
        private System.Windows.Forms.Panel panelTopBarT;
        private System.Windows.Forms.Panel panelTopBarR;
        private System.Windows.Forms.Panel flowWinState;
        private CysaRex.ButtonControl.ToggleControl btnPin;
        private System.Windows.Forms.PictureBox pictureBox3;
        private CysaRex.ButtonControl.ImgBtnControl btnMin;
        public CysaRex.ButtonControl.ToggleControl btnWinState;
        private CysaRex.ButtonControl.ImgBtnControl btnClose;
        private System.Windows.Forms.Panel panelTopBarL;
        private System.Windows.Forms.Integration.ElementHost element;
        private System.Windows.Forms.ContextMenuStrip sysMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Restore;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Move;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Size;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Min;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Max;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Close;
    }
}
