namespace CysaRex.Win_Chat
{
    partial class ChattingRoom
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChattingRoom));
            this.splitBorderL = new System.Windows.Forms.Splitter();
            this.splitBorderR = new System.Windows.Forms.Splitter();
            this.splitBorderB = new System.Windows.Forms.Splitter();
            this.splitBorderT = new System.Windows.Forms.Splitter();
            this.splitT_F = new System.Windows.Forms.Splitter();
            this.panelSizeBarB = new System.Windows.Forms.Panel();
            this.splitF_C = new System.Windows.Forms.Splitter();
            this.panelTextZone = new System.Windows.Forms.Panel();
            this.inputElemHost = new System.Windows.Forms.Integration.ElementHost();
            this.panelTZoneSend = new System.Windows.Forms.Panel();
            this.btnSend = new CysaRex.ButtonControl.TextButton();
            this.panelTZoneR = new System.Windows.Forms.Panel();
            this.splitO_T = new System.Windows.Forms.Splitter();
            this.panelOtherZone = new System.Windows.Forms.Panel();
            this.flpBtns = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAttachFile = new CysaRex.ButtonControl.ImgBtnControl();
            this.btnEmticon = new CysaRex.ButtonControl.ImgBtnControl();
            this.btnUserAdd = new CysaRex.ButtonControl.ImgBtnControl();
            this.btnLadder = new CysaRex.ButtonControl.ImgBtnControl();
            this.btnFileview = new CysaRex.ButtonControl.ImgBtnControl();
            this.btnBusimana = new CysaRex.ButtonControl.ImgBtnControl();
            this.btnVTalk = new CysaRex.ButtonControl.ImgBtnControl();
            this.btnNotice = new CysaRex.ButtonControl.ImgBtnControl();
            this.flpBtnsRight = new System.Windows.Forms.FlowLayoutPanel();
            this.btnChatout2 = new CysaRex.ButtonControl.ImgBtnControl();
            this.btnBookmark = new CysaRex.ButtonControl.ToggleControl();
            this.btnDwFolder = new CysaRex.ButtonControl.ImgBtnControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.splitC_O = new System.Windows.Forms.Splitter();
            this.panelFindZone = new System.Windows.Forms.Panel();
            this.elementFind = new System.Windows.Forms.Integration.ElementHost();
            this.panelFZoneB = new System.Windows.Forms.Panel();
            this.panelFZoneT = new System.Windows.Forms.Panel();
            this.panelFZoneR1 = new System.Windows.Forms.Panel();
            this.panelMenu = new System.Windows.Forms.Panel();
            this.btnChatout = new CysaRex.ButtonControl.ImgBtnControl();
            this.panelFZoneR2 = new System.Windows.Forms.Panel();
            this.panelFZoneL = new System.Windows.Forms.Panel();
            this.panelCombo = new System.Windows.Forms.Panel();
            this.comboItem = new CysaRex.ButtonControl.ComboControl();
            this.panel19 = new System.Windows.Forms.Panel();
            this.panel20 = new System.Windows.Forms.Panel();
            this.panel21 = new System.Windows.Forms.Panel();
            this.panel22 = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panelChatZone = new System.Windows.Forms.Panel();
            this.element = new System.Windows.Forms.Integration.ElementHost();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.sysMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItem_Restore = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Move = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Size = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Min = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Max = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_Close = new System.Windows.Forms.ToolStripMenuItem();
            this.panelTopBar = new CysaRex.Item.CThemePanel();
            this.panelTopBarName = new System.Windows.Forms.Panel();
            this.btnChatnameCancel = new CysaRex.ButtonControl.ImgBtnControl();
            this.btnChatname = new CysaRex.ButtonControl.ToggleControl();
            this.labelRoomTitle = new System.Windows.Forms.Label();
            this.textboxRoomTitle = new System.Windows.Forms.TextBox();
            this.panelSecret = new System.Windows.Forms.Panel();
            this.pbSecret = new System.Windows.Forms.PictureBox();
            this.panelTopBarR = new System.Windows.Forms.Panel();
            this.flowWinState = new System.Windows.Forms.Panel();
            this.btnAlarm = new CysaRex.ButtonControl.ToggleControl();
            this.imgAlarm = new System.Windows.Forms.PictureBox();
            this.btnPin = new CysaRex.ButtonControl.ToggleControl();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.btnMin = new CysaRex.ButtonControl.ImgBtnControl();
            this.btnWinState = new CysaRex.ButtonControl.ToggleControl();
            this.btnClose = new CysaRex.ButtonControl.ImgBtnControl();
            this.panelTopBarL = new System.Windows.Forms.Panel();
            this.panelSizeBarT = new CysaRex.Item.CThemePanel();
            this.panelSizeBarR = new CysaRex.Item.CThemePanel();
            this.panelSizeBarL = new CysaRex.Item.CThemePanel();
            this.panelTextZone.SuspendLayout();
            this.panelTZoneSend.SuspendLayout();
            this.panelOtherZone.SuspendLayout();
            this.flpBtns.SuspendLayout();
            this.flpBtnsRight.SuspendLayout();
            this.panelFindZone.SuspendLayout();
            this.panelMenu.SuspendLayout();
            this.panelFZoneL.SuspendLayout();
            this.panelCombo.SuspendLayout();
            this.panelChatZone.SuspendLayout();
            this.sysMenuStrip.SuspendLayout();
            this.panelTopBar.SuspendLayout();
            this.panelTopBarName.SuspendLayout();
            this.panelSecret.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSecret)).BeginInit();
            this.panelTopBarR.SuspendLayout();
            this.flowWinState.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgAlarm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // splitBorderL
            // 
            this.splitBorderL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(76)))), ((int)(((byte)(118)))));
            this.splitBorderL.Enabled = false;
            this.splitBorderL.Location = new System.Drawing.Point(0, 0);
            this.splitBorderL.Margin = new System.Windows.Forms.Padding(6);
            this.splitBorderL.Name = "splitBorderL";
            this.splitBorderL.Size = new System.Drawing.Size(2, 960);
            this.splitBorderL.TabIndex = 10;
            this.splitBorderL.TabStop = false;
            // 
            // splitBorderR
            // 
            this.splitBorderR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(76)))), ((int)(((byte)(118)))));
            this.splitBorderR.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitBorderR.Enabled = false;
            this.splitBorderR.Location = new System.Drawing.Point(704, 0);
            this.splitBorderR.Margin = new System.Windows.Forms.Padding(6);
            this.splitBorderR.Name = "splitBorderR";
            this.splitBorderR.Size = new System.Drawing.Size(2, 960);
            this.splitBorderR.TabIndex = 1;
            this.splitBorderR.TabStop = false;
            // 
            // splitBorderB
            // 
            this.splitBorderB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(76)))), ((int)(((byte)(118)))));
            this.splitBorderB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitBorderB.Enabled = false;
            this.splitBorderB.Location = new System.Drawing.Point(2, 958);
            this.splitBorderB.Margin = new System.Windows.Forms.Padding(6);
            this.splitBorderB.Name = "splitBorderB";
            this.splitBorderB.Size = new System.Drawing.Size(702, 2);
            this.splitBorderB.TabIndex = 2;
            this.splitBorderB.TabStop = false;
            // 
            // splitBorderT
            // 
            this.splitBorderT.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(76)))), ((int)(((byte)(118)))));
            this.splitBorderT.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitBorderT.Enabled = false;
            this.splitBorderT.Location = new System.Drawing.Point(2, 0);
            this.splitBorderT.Margin = new System.Windows.Forms.Padding(6);
            this.splitBorderT.Name = "splitBorderT";
            this.splitBorderT.Size = new System.Drawing.Size(702, 2);
            this.splitBorderT.TabIndex = 3;
            this.splitBorderT.TabStop = false;
            // 
            // splitT_F
            // 
            this.splitT_F.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(206)))), ((int)(((byte)(206)))));
            this.splitT_F.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitT_F.Enabled = false;
            this.splitT_F.Location = new System.Drawing.Point(8, 68);
            this.splitT_F.Margin = new System.Windows.Forms.Padding(0);
            this.splitT_F.Name = "splitT_F";
            this.splitT_F.Size = new System.Drawing.Size(690, 2);
            this.splitT_F.TabIndex = 8;
            this.splitT_F.TabStop = false;
            // 
            // panelSizeBarB
            // 
            this.panelSizeBarB.BackColor = System.Drawing.Color.Transparent;
            this.panelSizeBarB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSizeBarB.Enabled = false;
            this.panelSizeBarB.Location = new System.Drawing.Point(8, 952);
            this.panelSizeBarB.Margin = new System.Windows.Forms.Padding(6);
            this.panelSizeBarB.Name = "panelSizeBarB";
            this.panelSizeBarB.Size = new System.Drawing.Size(690, 6);
            this.panelSizeBarB.TabIndex = 9;
            // 
            // splitF_C
            // 
            this.splitF_C.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(206)))), ((int)(((byte)(206)))));
            this.splitF_C.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitF_C.Enabled = false;
            this.splitF_C.Location = new System.Drawing.Point(8, 70);
            this.splitF_C.Margin = new System.Windows.Forms.Padding(0);
            this.splitF_C.Name = "splitF_C";
            this.splitF_C.Size = new System.Drawing.Size(690, 2);
            this.splitF_C.TabIndex = 11;
            this.splitF_C.TabStop = false;
            // 
            // panelTextZone
            // 
            this.panelTextZone.BackColor = System.Drawing.Color.Transparent;
            this.panelTextZone.Controls.Add(this.inputElemHost);
            this.panelTextZone.Controls.Add(this.panelTZoneSend);
            this.panelTextZone.Controls.Add(this.panelTZoneR);
            this.panelTextZone.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelTextZone.Location = new System.Drawing.Point(8, 744);
            this.panelTextZone.Margin = new System.Windows.Forms.Padding(6);
            this.panelTextZone.Name = "panelTextZone";
            this.panelTextZone.Size = new System.Drawing.Size(690, 208);
            this.panelTextZone.TabIndex = 16;
            // 
            // inputElemHost
            // 
            this.inputElemHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inputElemHost.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.inputElemHost.Location = new System.Drawing.Point(0, 0);
            this.inputElemHost.Margin = new System.Windows.Forms.Padding(6);
            this.inputElemHost.Name = "inputElemHost";
            this.inputElemHost.Size = new System.Drawing.Size(564, 208);
            this.inputElemHost.TabIndex = 0;
            this.inputElemHost.Text = "elementHost1";
            this.inputElemHost.Child = null;
            // 
            // panelTZoneSend
            // 
            this.panelTZoneSend.Controls.Add(this.btnSend);
            this.panelTZoneSend.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelTZoneSend.Location = new System.Drawing.Point(564, 0);
            this.panelTZoneSend.Margin = new System.Windows.Forms.Padding(6);
            this.panelTZoneSend.Name = "panelTZoneSend";
            this.panelTZoneSend.Size = new System.Drawing.Size(111, 208);
            this.panelTZoneSend.TabIndex = 2;
            // 
            // btnSend
            // 
            this.btnSend.Content = CysaRex.Properties.Resources.ChatRoomForm_Send;
            this.btnSend.DisBd = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btnSend.DisBg = System.Drawing.Color.White;
            this.btnSend.DisTxt = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.btnSend.DownBd = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(169)))), ((int)(((byte)(255)))));
            this.btnSend.DownBg = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(169)))), ((int)(((byte)(255)))));
            this.btnSend.DownTxt = System.Drawing.Color.White;
            this.btnSend.IsTheme = false;
            this.btnSend.Location = new System.Drawing.Point(9, 74);
            this.btnSend.Margin = new System.Windows.Forms.Padding(11, 12, 11, 12);
            this.btnSend.Name = "btnSend";
            this.btnSend.NormalBd = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(191)))), ((int)(((byte)(191)))));
            this.btnSend.NormalBg = System.Drawing.Color.White;
            this.btnSend.NormalTxt = System.Drawing.Color.DimGray;
            this.btnSend.OverBd = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(172)))), ((int)(((byte)(241)))));
            this.btnSend.OverBg = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
            this.btnSend.OverTxt = System.Drawing.Color.DimGray;
            this.btnSend.Size = new System.Drawing.Size(102, 66);
            this.btnSend.TabIndex = 2;
            this.btnSend.OnBtnClick += new System.EventHandler(this.btnSend_OnBtnClick);
            // 
            // panelTZoneR
            // 
            this.panelTZoneR.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelTZoneR.Location = new System.Drawing.Point(675, 0);
            this.panelTZoneR.Margin = new System.Windows.Forms.Padding(6);
            this.panelTZoneR.Name = "panelTZoneR";
            this.panelTZoneR.Size = new System.Drawing.Size(15, 208);
            this.panelTZoneR.TabIndex = 1;
            // 
            // splitO_T
            // 
            this.splitO_T.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(206)))), ((int)(((byte)(206)))));
            this.splitO_T.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitO_T.Enabled = false;
            this.splitO_T.Location = new System.Drawing.Point(8, 742);
            this.splitO_T.Margin = new System.Windows.Forms.Padding(0);
            this.splitO_T.Name = "splitO_T";
            this.splitO_T.Size = new System.Drawing.Size(690, 2);
            this.splitO_T.TabIndex = 17;
            this.splitO_T.TabStop = false;
            // 
            // panelOtherZone
            // 
            this.panelOtherZone.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.panelOtherZone.Controls.Add(this.flpBtns);
            this.panelOtherZone.Controls.Add(this.flpBtnsRight);
            this.panelOtherZone.Controls.Add(this.panel2);
            this.panelOtherZone.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelOtherZone.Location = new System.Drawing.Point(8, 676);
            this.panelOtherZone.Margin = new System.Windows.Forms.Padding(6);
            this.panelOtherZone.Name = "panelOtherZone";
            this.panelOtherZone.Size = new System.Drawing.Size(690, 66);
            this.panelOtherZone.TabIndex = 18;
            // 
            // flpBtns
            // 
            this.flpBtns.Controls.Add(this.btnAttachFile);
            this.flpBtns.Controls.Add(this.btnEmticon);
            this.flpBtns.Controls.Add(this.btnUserAdd);
            this.flpBtns.Controls.Add(this.btnLadder);
            this.flpBtns.Controls.Add(this.btnFileview);
            this.flpBtns.Controls.Add(this.btnBusimana);
            this.flpBtns.Controls.Add(this.btnVTalk);
            this.flpBtns.Controls.Add(this.btnNotice);
            this.flpBtns.Dock = System.Windows.Forms.DockStyle.Left;
            this.flpBtns.Location = new System.Drawing.Point(0, 0);
            this.flpBtns.Margin = new System.Windows.Forms.Padding(6);
            this.flpBtns.Name = "flpBtns";
            this.flpBtns.Size = new System.Drawing.Size(529, 66);
            this.flpBtns.TabIndex = 16;
            // 
            // btnAttachFile
            // 
            this.btnAttachFile.BackColor = System.Drawing.Color.Transparent;
            this.btnAttachFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAttachFile.BgColorChange = false;
            this.btnAttachFile.DefaultBg = System.Drawing.Color.Empty;
            this.btnAttachFile.DefImg = null;
            this.btnAttachFile.DefImgUri = "Resources\\Img\\Chat\\ico_file_normal.png";
            this.btnAttachFile.DefImgUriBrown = "Resources\\Img\\Chat\\Brown\\ico_file_normal.png";
            this.btnAttachFile.DefImgUriGray = "Resources\\Img\\Chat\\Gray\\ico_file_normal.png";
            this.btnAttachFile.DefImgUriGreen = "Resources\\Img\\Chat\\Green\\ico_file_normal.png";
            this.btnAttachFile.DefImgUriOrange = "Resources\\Img\\Chat\\Orange\\ico_file_normal.png";
            this.btnAttachFile.DisableBg = System.Drawing.Color.Empty;
            this.btnAttachFile.DisableImg = null;
            this.btnAttachFile.DisableImgUri = "Resources\\Img\\Chat\\ico_file_dis.png";
            this.btnAttachFile.DownImg = null;
            this.btnAttachFile.DownImgUri = "Resources\\Img\\Chat\\ico_file_down.png";
            this.btnAttachFile.DownImgUriBrown = "Resources\\Img\\Chat\\Brown\\ico_file_down.png";
            this.btnAttachFile.DownImgUriGray = "Resources\\Img\\Chat\\Gray\\ico_file_down.png";
            this.btnAttachFile.DownImgUriGreen = "Resources\\Img\\Chat\\Green\\ico_file_down.png";
            this.btnAttachFile.DownImgUriOrange = "Resources\\Img\\Chat\\Orange\\ico_file_down.png";
            this.btnAttachFile.IsImgPadding = false;
            this.btnAttachFile.IsTheme = true;
            this.btnAttachFile.Location = new System.Drawing.Point(19, 16);
            this.btnAttachFile.Margin = new System.Windows.Forms.Padding(19, 16, 6, 6);
            this.btnAttachFile.MouseDownBg = System.Drawing.Color.Empty;
            this.btnAttachFile.MouseOverBg = System.Drawing.Color.Empty;
            this.btnAttachFile.Name = "btnAttachFile";
            this.btnAttachFile.OverImg = null;
            this.btnAttachFile.OverImgUri = "Resources\\Img\\Chat\\ico_file_over.png";
            this.btnAttachFile.OverImgUriBrown = "Resources\\Img\\Chat\\Brown\\ico_file_over.png";
            this.btnAttachFile.OverImgUriGray = "Resources\\Img\\Chat\\Gray\\ico_file_over.png";
            this.btnAttachFile.OverImgUriGreen = "Resources\\Img\\Chat\\Green\\ico_file_over.png";
            this.btnAttachFile.OverImgUriOrange = "Resources\\Img\\Chat\\Orange\\ico_file_over.png";
            this.btnAttachFile.Size = new System.Drawing.Size(33, 36);
            this.btnAttachFile.TabIndex = 1;
            this.btnAttachFile.TabStop = false;
            this.btnAttachFile.Tip = CysaRex.Properties.Resources.ChatRoomForm_AttachFile;
            this.btnAttachFile.Click += new System.EventHandler(this.btnAttachFile_Click);
            // 
            // btnEmticon
            // 
            this.btnEmticon.BackColor = System.Drawing.Color.Transparent;
            this.btnEmticon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEmticon.BgColorChange = false;
            this.btnEmticon.DefaultBg = System.Drawing.Color.Empty;
            this.btnEmticon.DefImg = null;
            this.btnEmticon.DefImgUri = "Resources\\Img\\Chat\\ico_face_normal.png";
            this.btnEmticon.DefImgUriBrown = "Resources\\Img\\Chat\\Brown\\ico_face_normal.png";
            this.btnEmticon.DefImgUriGray = "Resources\\Img\\Chat\\Gray\\ico_face_normal.png";
            this.btnEmticon.DefImgUriGreen = "Resources\\Img\\Chat\\Green\\ico_face_normal.png";
            this.btnEmticon.DefImgUriOrange = "Resources\\Img\\Chat\\Orange\\ico_face_normal.png";
            this.btnEmticon.DisableBg = System.Drawing.Color.Empty;
            this.btnEmticon.DisableImg = null;
            this.btnEmticon.DisableImgUri = "Resources\\Img\\Chat\\ico_face_dis.png";
            this.btnEmticon.DownImg = null;
            this.btnEmticon.DownImgUri = "Resources\\Img\\Chat\\ico_face_down.png";
            this.btnEmticon.DownImgUriBrown = "Resources\\Img\\Chat\\Brown\\ico_face_down.png";
            this.btnEmticon.DownImgUriGray = "Resources\\Img\\Chat\\Gray\\ico_face_down.png";
            this.btnEmticon.DownImgUriGreen = "Resources\\Img\\Chat\\Green\\ico_face_down.png";
            this.btnEmticon.DownImgUriOrange = "Resources\\Img\\Chat\\Orange\\ico_face_down.png";
            this.btnEmticon.IsImgPadding = false;
            this.btnEmticon.IsTheme = true;
            this.btnEmticon.Location = new System.Drawing.Point(77, 16);
            this.btnEmticon.Margin = new System.Windows.Forms.Padding(19, 16, 6, 6);
            this.btnEmticon.MouseDownBg = System.Drawing.Color.Empty;
            this.btnEmticon.MouseOverBg = System.Drawing.Color.Empty;
            this.btnEmticon.Name = "btnEmticon";
            this.btnEmticon.OverImg = null;
            this.btnEmticon.OverImgUri = "Resources\\Img\\Chat\\ico_face_over.png";
            this.btnEmticon.OverImgUriBrown = "Resources\\Img\\Chat\\Brown\\ico_face_over.png";
            this.btnEmticon.OverImgUriGray = "Resources\\Img\\Chat\\Gray\\ico_face_over.png";
            this.btnEmticon.OverImgUriGreen = "Resources\\Img\\Chat\\Green\\ico_face_over.png";
            this.btnEmticon.OverImgUriOrange = "Resources\\Img\\Chat\\Orange\\ico_face_over.png";
            this.btnEmticon.Size = new System.Drawing.Size(33, 36);
            this.btnEmticon.TabIndex = 2;
            this.btnEmticon.TabStop = false;
            this.btnEmticon.Tip = CysaRex.Properties.Resources.ChatRoomForm_Emoticon;
            this.btnEmticon.Click += new System.EventHandler(this.btnEmticon_Click);
            // 
            // btnUserAdd
            // 
            this.btnUserAdd.BackColor = System.Drawing.Color.Transparent;
            this.btnUserAdd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnUserAdd.BgColorChange = false;
            this.btnUserAdd.DefaultBg = System.Drawing.Color.Empty;
            this.btnUserAdd.DefImg = null;
            this.btnUserAdd.DefImgUri = "Resources\\Img\\Chat\\ico_join_normal.png";
            this.btnUserAdd.DefImgUriBrown = "Resources\\Img\\Chat\\Brown\\ico_join_normal.png";
            this.btnUserAdd.DefImgUriGray = "Resources\\Img\\Chat\\Gray\\ico_join_normal.png";
            this.btnUserAdd.DefImgUriGreen = "Resources\\Img\\Chat\\Green\\ico_join_normal.png";
            this.btnUserAdd.DefImgUriOrange = "Resources\\Img\\Chat\\Orange\\ico_join_normal.png";
            this.btnUserAdd.DisableBg = System.Drawing.Color.Empty;
            this.btnUserAdd.DisableImg = null;
            this.btnUserAdd.DisableImgUri = "Resources\\Img\\Chat\\ico_join_dis.png";
            this.btnUserAdd.DownImg = null;
            this.btnUserAdd.DownImgUri = "Resources\\Img\\Chat\\ico_join_down.png";
            this.btnUserAdd.DownImgUriBrown = "Resources\\Img\\Chat\\Brown\\ico_join_down.png";
            this.btnUserAdd.DownImgUriGray = "Resources\\Img\\Chat\\Gray\\ico_join_down.png";
            this.btnUserAdd.DownImgUriGreen = "Resources\\Img\\Chat\\Green\\ico_join_down.png";
            this.btnUserAdd.DownImgUriOrange = "Resources\\Img\\Chat\\Orange\\ico_join_down.png";
            this.btnUserAdd.IsImgPadding = false;
            this.btnUserAdd.IsTheme = true;
            this.btnUserAdd.Location = new System.Drawing.Point(135, 16);
            this.btnUserAdd.Margin = new System.Windows.Forms.Padding(19, 16, 6, 6);
            this.btnUserAdd.MouseDownBg = System.Drawing.Color.Empty;
            this.btnUserAdd.MouseOverBg = System.Drawing.Color.Empty;
            this.btnUserAdd.Name = "btnUserAdd";
            this.btnUserAdd.OverImg = null;
            this.btnUserAdd.OverImgUri = "Resources\\Img\\Chat\\ico_join_over.png";
            this.btnUserAdd.OverImgUriBrown = "Resources\\Img\\Chat\\Brown\\ico_join_over.png";
            this.btnUserAdd.OverImgUriGray = "Resources\\Img\\Chat\\Gray\\ico_join_over.png";
            this.btnUserAdd.OverImgUriGreen = "Resources\\Img\\Chat\\Green\\ico_join_over.png";
            this.btnUserAdd.OverImgUriOrange = "Resources\\Img\\Chat\\Orange\\ico_join_over.png";
            this.btnUserAdd.Size = new System.Drawing.Size(33, 36);
            this.btnUserAdd.TabIndex = 3;
            this.btnUserAdd.TabStop = false;
            this.btnUserAdd.Tip = CysaRex.Properties.Resources.ChatRoomForm_Invite;
            this.btnUserAdd.Click += new System.EventHandler(this.btnUserAdd_Click);
            // 
            // btnLadder
            // 
            this.btnLadder.BackColor = System.Drawing.Color.Transparent;
            this.btnLadder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnLadder.BgColorChange = false;
            this.btnLadder.DefaultBg = System.Drawing.Color.Empty;
            this.btnLadder.DefImg = null;
            this.btnLadder.DefImgUri = "Resources\\Img\\Chat\\btn_ico_ladder_normal.png";
            this.btnLadder.DefImgUriBrown = "Resources\\Img\\Chat\\btn_ico_ladder_normal.png";
            this.btnLadder.DefImgUriGray = "Resources\\Img\\Chat\\btn_ico_ladder_normal.png";
            this.btnLadder.DefImgUriGreen = "Resources\\Img\\Chat\\btn_ico_ladder_normal.png";
            this.btnLadder.DefImgUriOrange = "Resources\\Img\\Chat\\btn_ico_ladder_normal.png";
            this.btnLadder.DisableBg = System.Drawing.Color.Empty;
            this.btnLadder.DisableImg = null;
            this.btnLadder.DisableImgUri = "Resources\\Img\\Chat\\btn_ico_ladder_dis.png";
            this.btnLadder.DownImg = null;
            this.btnLadder.DownImgUri = "Resources\\Img\\Chat\\btn_ico_ladder_down.png";
            this.btnLadder.DownImgUriBrown = "Resources\\Img\\Chat\\btn_ico_ladder_down.png";
            this.btnLadder.DownImgUriGray = "Resources\\Img\\Chat\\btn_ico_ladder_down.png";
            this.btnLadder.DownImgUriGreen = "Resources\\Img\\Chat\\btn_ico_ladder_down.png";
            this.btnLadder.DownImgUriOrange = "Resources\\Img\\Chat\\btn_ico_ladder_down.png";
            this.btnLadder.IsImgPadding = false;
            this.btnLadder.IsTheme = false;
            this.btnLadder.Location = new System.Drawing.Point(193, 16);
            this.btnLadder.Margin = new System.Windows.Forms.Padding(19, 16, 6, 6);
            this.btnLadder.MouseDownBg = System.Drawing.Color.Empty;
            this.btnLadder.MouseOverBg = System.Drawing.Color.Empty;
            this.btnLadder.Name = "btnLadder";
            this.btnLadder.OverImg = null;
            this.btnLadder.OverImgUri = "Resources\\Img\\Chat\\btn_ico_ladder_over.png";
            this.btnLadder.OverImgUriBrown = "Resources\\Img\\Chat\\btn_ico_ladder_over.png";
            this.btnLadder.OverImgUriGray = "Resources\\Img\\Chat\\btn_ico_ladder_over.png";
            this.btnLadder.OverImgUriGreen = "Resources\\Img\\Chat\\btn_ico_ladder_over.png";
            this.btnLadder.OverImgUriOrange = "Resources\\Img\\Chat\\btn_ico_ladder_over.png";
            this.btnLadder.Size = new System.Drawing.Size(33, 36);
            this.btnLadder.TabIndex = 4;
            this.btnLadder.TabStop = false;
            this.btnLadder.Tip = CysaRex.Properties.Resources.LadderGame;
            this.btnLadder.Visible = false;
            this.btnLadder.Click += new System.EventHandler(this.btnLadder_Click);
            // 
            // btnFileview
            // 
            this.btnFileview.BackColor = System.Drawing.Color.Transparent;
            this.btnFileview.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnFileview.BgColorChange = false;
            this.btnFileview.DefaultBg = System.Drawing.Color.Empty;
            this.btnFileview.DefImg = null;
            this.btnFileview.DefImgUri = "Resources\\Img\\Chat\\btn_ico_fileview_normal.png";
            this.btnFileview.DefImgUriBrown = "Resources\\Img\\Chat\\btn_ico_fileview_normal.png";
            this.btnFileview.DefImgUriGray = "Resources\\Img\\Chat\\btn_ico_fileview_normal.png";
            this.btnFileview.DefImgUriGreen = "Resources\\Img\\Chat\\btn_ico_fileview_normal.png";
            this.btnFileview.DefImgUriOrange = "Resources\\Img\\Chat\\btn_ico_fileview_normal.png";
            this.btnFileview.DisableBg = System.Drawing.Color.Empty;
            this.btnFileview.DisableImg = null;
            this.btnFileview.DisableImgUri = "Resources\\Img\\Chat\\btn_ico_fileview_dis.png";
            this.btnFileview.DownImg = null;
            this.btnFileview.DownImgUri = "Resources\\Img\\Chat\\btn_ico_fileview_down.png";
            this.btnFileview.DownImgUriBrown = "Resources\\Img\\Chat\\btn_ico_fileview_down.png";
            this.btnFileview.DownImgUriGray = "Resources\\Img\\Chat\\btn_ico_fileview_down.png";
            this.btnFileview.DownImgUriGreen = "Resources\\Img\\Chat\\btn_ico_fileview_down.png";
            this.btnFileview.DownImgUriOrange = "Resources\\Img\\Chat\\btn_ico_fileview_down.png";
            this.btnFileview.IsImgPadding = false;
            this.btnFileview.IsTheme = false;
            this.btnFileview.Location = new System.Drawing.Point(251, 16);
            this.btnFileview.Margin = new System.Windows.Forms.Padding(19, 16, 6, 6);
            this.btnFileview.MouseDownBg = System.Drawing.Color.Empty;
            this.btnFileview.MouseOverBg = System.Drawing.Color.Empty;
            this.btnFileview.Name = "btnFileview";
            this.btnFileview.OverImg = null;
            this.btnFileview.OverImgUri = "Resources\\Img\\Chat\\btn_ico_fileview_over.png";
            this.btnFileview.OverImgUriBrown = "Resources\\Img\\Chat\\btn_ico_fileview_over.png";
            this.btnFileview.OverImgUriGray = "Resources\\Img\\Chat\\btn_ico_fileview_over.png";
            this.btnFileview.OverImgUriGreen = "Resources\\Img\\Chat\\btn_ico_fileview_over.png";
            this.btnFileview.OverImgUriOrange = "Resources\\Img\\Chat\\btn_ico_fileview_over.png";
            this.btnFileview.Size = new System.Drawing.Size(33, 36);
            this.btnFileview.TabIndex = 5;
            this.btnFileview.TabStop = false;
            this.btnFileview.Tip = CysaRex.Properties.Resources.ChatRoomForm_MenuItem_FileList;
            this.btnFileview.Click += new System.EventHandler(this.btnFileview_Click);
            // 
            // btnBusimana
            // 
            this.btnBusimana.BackColor = System.Drawing.Color.Transparent;
            this.btnBusimana.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnBusimana.BgColorChange = false;
            this.btnBusimana.DefaultBg = System.Drawing.Color.Empty;
            this.btnBusimana.DefImg = null;
            this.btnBusimana.DefImgUri = "Resources\\Img\\Chat\\btn_ico_kiss_normal.png";
            this.btnBusimana.DefImgUriBrown = "Resources\\Img\\Chat\\btn_ico_kiss_normal.png";
            this.btnBusimana.DefImgUriGray = "Resources\\Img\\Chat\\btn_ico_kiss_normal.png";
            this.btnBusimana.DefImgUriGreen = "Resources\\Img\\Chat\\btn_ico_kiss_normal.png";
            this.btnBusimana.DefImgUriOrange = "Resources\\Img\\Chat\\btn_ico_kiss_normal.png";
            this.btnBusimana.DisableBg = System.Drawing.Color.Empty;
            this.btnBusimana.DisableImg = null;
            this.btnBusimana.DisableImgUri = "Resources\\Img\\Chat\\btn_ico_kiss_dis.png";
            this.btnBusimana.DownImg = null;
            this.btnBusimana.DownImgUri = "Resources\\Img\\Chat\\btn_ico_kiss_down.png";
            this.btnBusimana.DownImgUriBrown = "Resources\\Img\\Chat\\btn_ico_kiss_down.png";
            this.btnBusimana.DownImgUriGray = "Resources\\Img\\Chat\\btn_ico_kiss_down.png";
            this.btnBusimana.DownImgUriGreen = "Resources\\Img\\Chat\\btn_ico_kiss_down.png";
            this.btnBusimana.DownImgUriOrange = "Resources\\Img\\Chat\\btn_ico_kiss_down.png";
            this.btnBusimana.IsImgPadding = false;
            this.btnBusimana.IsTheme = false;
            this.btnBusimana.Location = new System.Drawing.Point(309, 16);
            this.btnBusimana.Margin = new System.Windows.Forms.Padding(19, 16, 6, 6);
            this.btnBusimana.MouseDownBg = System.Drawing.Color.Empty;
            this.btnBusimana.MouseOverBg = System.Drawing.Color.Empty;
            this.btnBusimana.Name = "btnBusimana";
            this.btnBusimana.OverImg = null;
            this.btnBusimana.OverImgUri = "Resources\\Img\\Chat\\btn_ico_kiss_over.png";
            this.btnBusimana.OverImgUriBrown = "Resources\\Img\\Chat\\btn_ico_kiss_over.png";
            this.btnBusimana.OverImgUriGray = "Resources\\Img\\Chat\\btn_ico_kiss_over.png";
            this.btnBusimana.OverImgUriGreen = "Resources\\Img\\Chat\\btn_ico_kiss_over.png";
            this.btnBusimana.OverImgUriOrange = "Resources\\Img\\Chat\\btn_ico_kiss_over.png";
            this.btnBusimana.Size = new System.Drawing.Size(33, 36);
            this.btnBusimana.TabIndex = 6;
            this.btnBusimana.TabStop = false;
            this.btnBusimana.Tip = CysaRex.Properties.Resources.ChatRoomForm_MenuItem_JobReport;
            this.btnBusimana.Click += new System.EventHandler(this.btnBusimana_Click);
            // 
            // btnVTalk
            // 
            this.btnVTalk.BackColor = System.Drawing.Color.Transparent;
            this.btnVTalk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnVTalk.BgColorChange = false;
            this.btnVTalk.DefaultBg = System.Drawing.Color.Empty;
            this.btnVTalk.DefImg = null;
            this.btnVTalk.DefImgUri = "Resources\\Img\\Chat\\btn_ico_videotel_normal.png";
            this.btnVTalk.DefImgUriBrown = "Resources\\Img\\Chat\\btn_ico_videotel_normal.png";
            this.btnVTalk.DefImgUriGray = "Resources\\Img\\Chat\\btn_ico_videotel_normal.png";
            this.btnVTalk.DefImgUriGreen = "Resources\\Img\\Chat\\btn_ico_videotel_normal.png";
            this.btnVTalk.DefImgUriOrange = "Resources\\Img\\Chat\\btn_ico_videotel_normal.png";
            this.btnVTalk.DisableBg = System.Drawing.Color.Empty;
            this.btnVTalk.DisableImg = null;
            this.btnVTalk.DisableImgUri = "Resources\\Img\\Chat\\btn_ico_videotel_dis.png";
            this.btnVTalk.DownImg = null;
            this.btnVTalk.DownImgUri = "Resources\\Img\\Chat\\btn_ico_videotel_down.png";
            this.btnVTalk.DownImgUriBrown = "Resources\\Img\\Chat\\btn_ico_videotel_down.png";
            this.btnVTalk.DownImgUriGray = "Resources\\Img\\Chat\\btn_ico_videotel_down.png";
            this.btnVTalk.DownImgUriGreen = "Resources\\Img\\Chat\\btn_ico_videotel_down.png";
            this.btnVTalk.DownImgUriOrange = "Resources\\Img\\Chat\\btn_ico_videotel_down.png";
            this.btnVTalk.IsImgPadding = false;
            this.btnVTalk.IsTheme = false;
            this.btnVTalk.Location = new System.Drawing.Point(367, 16);
            this.btnVTalk.Margin = new System.Windows.Forms.Padding(19, 16, 6, 6);
            this.btnVTalk.MouseDownBg = System.Drawing.Color.Empty;
            this.btnVTalk.MouseOverBg = System.Drawing.Color.Empty;
            this.btnVTalk.Name = "btnVTalk";
            this.btnVTalk.OverImg = null;
            this.btnVTalk.OverImgUri = "Resources\\Img\\Chat\\btn_ico_videotel_over.png";
            this.btnVTalk.OverImgUriBrown = "Resources\\Img\\Chat\\btn_ico_videotel_over.png";
            this.btnVTalk.OverImgUriGray = "Resources\\Img\\Chat\\btn_ico_videotel_over.png";
            this.btnVTalk.OverImgUriGreen = "Resources\\Img\\Chat\\btn_ico_videotel_over.png";
            this.btnVTalk.OverImgUriOrange = "Resources\\Img\\Chat\\btn_ico_videotel_over.png";
            this.btnVTalk.Size = new System.Drawing.Size(33, 36);
            this.btnVTalk.TabIndex = 6;
            this.btnVTalk.TabStop = false;
            this.btnVTalk.Tip = CysaRex.Properties.Resources.ChatRoomForm_MenuItem_VTalk;
            this.btnVTalk.Click += new System.EventHandler(this.btnVTalk_Click);
            // 
            // btnNotice
            // 
            this.btnNotice.BackColor = System.Drawing.Color.Transparent;
            this.btnNotice.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnNotice.BgColorChange = false;
            this.btnNotice.DefaultBg = System.Drawing.Color.Empty;
            this.btnNotice.DefImg = null;
            this.btnNotice.DefImgUri = "Resources\\Img\\Chat\\btn-chat-notice-normal.png";
            this.btnNotice.DefImgUriBrown = "Resources\\Img\\Chat\\btn-chat-notice-normal.png";
            this.btnNotice.DefImgUriGray = "Resources\\Img\\Chat\\btn-chat-notice-normal.png";
            this.btnNotice.DefImgUriGreen = "Resources\\Img\\Chat\\btn-chat-notice-normal.png";
            this.btnNotice.DefImgUriOrange = "Resources\\Img\\Chat\\btn-chat-notice-normal.png";
            this.btnNotice.DisableBg = System.Drawing.Color.Empty;
            this.btnNotice.DisableImg = null;
            this.btnNotice.DisableImgUri = "Resources\\Img\\Chat\\btn-chat-notice-normal";
            this.btnNotice.DownImg = null;
            this.btnNotice.DownImgUri = "Resources\\Img\\Chat\\btn-chat-notice-click.png";
            this.btnNotice.DownImgUriBrown = "Resources\\Img\\Chat\\btn-chat-notice-click.png";
            this.btnNotice.DownImgUriGray = "Resources\\Img\\Chat\\btn-chat-notice-click.png";
            this.btnNotice.DownImgUriGreen = "Resources\\Img\\Chat\\btn-chat-notice-click.png";
            this.btnNotice.DownImgUriOrange = "Resources\\Img\\Chat\\btn-chat-notice-click.png";
            this.btnNotice.IsImgPadding = false;
            this.btnNotice.IsTheme = false;
            this.btnNotice.Location = new System.Drawing.Point(425, 16);
            this.btnNotice.Margin = new System.Windows.Forms.Padding(19, 16, 6, 6);
            this.btnNotice.MouseDownBg = System.Drawing.Color.Empty;
            this.btnNotice.MouseOverBg = System.Drawing.Color.Empty;
            this.btnNotice.Name = "btnNotice";
            this.btnNotice.OverImg = null;
            this.btnNotice.OverImgUri = "Resources\\Img\\Chat\\btn-chat-notice-hover.png";
            this.btnNotice.OverImgUriBrown = "Resources\\Img\\Chat\\btn-chat-notice-hover.png";
            this.btnNotice.OverImgUriGray = "Resources\\Img\\Chat\\btn-chat-notice-hover.png";
            this.btnNotice.OverImgUriGreen = "Resources\\Img\\Chat\\btn-chat-notice-hover.png";
            this.btnNotice.OverImgUriOrange = "Resources\\Img\\Chat\\btn-chat-notice-hover.png";
            this.btnNotice.Size = new System.Drawing.Size(33, 36);
            this.btnNotice.TabIndex = 7;
            this.btnNotice.TabStop = false;
            this.btnNotice.Tip = CysaRex.Properties.Resources.RoomNotice_ToolTip;
            this.btnNotice.Click += new System.EventHandler(this.btnNotice_Click);
            // 
            // flpBtnsRight
            // 
            this.flpBtnsRight.Controls.Add(this.btnChatout2);
            this.flpBtnsRight.Controls.Add(this.btnBookmark);
            this.flpBtnsRight.Controls.Add(this.btnDwFolder);
            this.flpBtnsRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.flpBtnsRight.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpBtnsRight.Location = new System.Drawing.Point(519, 0);
            this.flpBtnsRight.Margin = new System.Windows.Forms.Padding(6);
            this.flpBtnsRight.Name = "flpBtnsRight";
            this.flpBtnsRight.Size = new System.Drawing.Size(167, 66);
            this.flpBtnsRight.TabIndex = 16;
            // 
            // btnChatout2
            // 
            this.btnChatout2.BackColor = System.Drawing.Color.Transparent;
            this.btnChatout2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnChatout2.BgColorChange = false;
            this.btnChatout2.DefaultBg = System.Drawing.Color.Empty;
            this.btnChatout2.DefImg = null;
            this.btnChatout2.DefImgUri = "Resources\\Img\\Chat\\btn_ico_chatout_normal.png";
            this.btnChatout2.DefImgUriBrown = "Resources\\Img\\Chat\\btn_ico_chatout_normal.png";
            this.btnChatout2.DefImgUriGray = "Resources\\Img\\Chat\\btn_ico_chatout_normal.png";
            this.btnChatout2.DefImgUriGreen = "Resources\\Img\\Chat\\btn_ico_chatout_normal.png";
            this.btnChatout2.DefImgUriOrange = "Resources\\Img\\Chat\\btn_ico_chatout_normal.png";
            this.btnChatout2.DisableBg = System.Drawing.Color.Empty;
            this.btnChatout2.DisableImg = null;
            this.btnChatout2.DisableImgUri = "Resources\\Img\\Chat\\btn_ico_chatout_dis.png";
            this.btnChatout2.DownImg = null;
            this.btnChatout2.DownImgUri = "Resources\\Img\\Chat\\btn_ico_chatout_down.png";
            this.btnChatout2.DownImgUriBrown = "Resources\\Img\\Chat\\btn_ico_chatout_down.png";
            this.btnChatout2.DownImgUriGray = "Resources\\Img\\Chat\\btn_ico_chatout_down.png";
            this.btnChatout2.DownImgUriGreen = "Resources\\Img\\Chat\\btn_ico_chatout_down.png";
            this.btnChatout2.DownImgUriOrange = "Resources\\Img\\Chat\\btn_ico_chatout_down.png";
            this.btnChatout2.IsImgPadding = false;
            this.btnChatout2.IsTheme = false;
            this.btnChatout2.Location = new System.Drawing.Point(119, 16);
            this.btnChatout2.Margin = new System.Windows.Forms.Padding(0, 16, 15, 6);
            this.btnChatout2.MouseDownBg = System.Drawing.Color.Empty;
            this.btnChatout2.MouseOverBg = System.Drawing.Color.Empty;
            this.btnChatout2.Name = "btnChatout2";
            this.btnChatout2.OverImg = null;
            this.btnChatout2.OverImgUri = "Resources\\Img\\Chat\\btn_ico_chatout_over.png";
            this.btnChatout2.OverImgUriBrown = "Resources\\Img\\Chat\\btn_ico_chatout_over.png";
            this.btnChatout2.OverImgUriGray = "Resources\\Img\\Chat\\btn_ico_chatout_over.png";
            this.btnChatout2.OverImgUriGreen = "Resources\\Img\\Chat\\btn_ico_chatout_over.png";
            this.btnChatout2.OverImgUriOrange = "Resources\\Img\\Chat\\btn_ico_chatout_over.png";
            this.btnChatout2.Size = new System.Drawing.Size(33, 36);
            this.btnChatout2.TabIndex = 43;
            this.btnChatout2.TabStop = false;
            this.btnChatout2.Tip = CysaRex.Properties.Resources.Rooms_RoomOut;
            this.btnChatout2.Visible = false;
            this.btnChatout2.Click += new System.EventHandler(this.btnChatout_Click);
            // 
            // btnBookmark
            // 
            this.btnBookmark.BackColor = System.Drawing.Color.Transparent;
            this.btnBookmark.Checked = false;
            this.btnBookmark.CheckToolTip = CysaRex.Properties.Resources.ChatRoomForm_MenuItem_UnSetMarkRoom;
            this.btnBookmark.DefImgUri = "Resources\\Img\\Chat\\btn_ico_bookmarkoff_normal.png";
            this.btnBookmark.DefImgUriBrown = "Resources\\Img\\Chat\\btn_ico_bookmarkoff_normal.png";
            this.btnBookmark.DefImgUriGray = "Resources\\Img\\Chat\\btn_ico_bookmarkoff_normal.png";
            this.btnBookmark.DefImgUriGreen = "Resources\\Img\\Chat\\btn_ico_bookmarkoff_normal.png";
            this.btnBookmark.DefImgUriOrange = "Resources\\Img\\Chat\\btn_ico_bookmarkoff_normal.png";
            this.btnBookmark.DefToggleImgUri = "Resources\\Img\\Chat\\btn_ico_bookmarkon_normal.png";
            this.btnBookmark.DefToggleImgUriBrown = "Resources\\Img\\Chat\\btn_ico_bookmarkon_normal.png";
            this.btnBookmark.DefToggleImgUriGray = "Resources\\Img\\Chat\\btn_ico_bookmarkon_normal.png";
            this.btnBookmark.DefToggleImgUriGreen = "Resources\\Img\\Chat\\btn_ico_bookmarkon_normal.png";
            this.btnBookmark.DefToggleImgUriOrange = "Resources\\Img\\Chat\\btn_ico_bookmarkon_normal.png";
            this.btnBookmark.DownImgUri = "Resources\\Img\\Chat\\btn_ico_bookmarkoff_down.png";
            this.btnBookmark.DownImgUriBrown = "Resources\\Img\\Chat\\btn_ico_bookmarkoff_down.png";
            this.btnBookmark.DownImgUriGray = "Resources\\Img\\Chat\\btn_ico_bookmarkoff_down.png";
            this.btnBookmark.DownImgUriGreen = "Resources\\Img\\Chat\\btn_ico_bookmarkoff_down.png";
            this.btnBookmark.DownImgUriOrange = "Resources\\Img\\Chat\\btn_ico_bookmarkoff_down.png";
            this.btnBookmark.DownToggleImgUri = "Resources\\Img\\Chat\\btn_ico_bookmarkon_down.png";
            this.btnBookmark.DownToggleImgUriBrown = "Resources\\Img\\Chat\\btn_ico_bookmarkon_down.png";
            this.btnBookmark.DownToggleImgUriGray = "Resources\\Img\\Chat\\btn_ico_bookmarkon_down.png";
            this.btnBookmark.DownToggleImgUriGreen = "Resources\\Img\\Chat\\btn_ico_bookmarkon_down.png";
            this.btnBookmark.DownToggleImgUriOrange = "Resources\\Img\\Chat\\btn_ico_bookmarkon_down.png";
            this.btnBookmark.IsTheme = false;
            this.btnBookmark.Location = new System.Drawing.Point(71, 16);
            this.btnBookmark.Margin = new System.Windows.Forms.Padding(0, 16, 15, 6);
            this.btnBookmark.Name = "btnBookmark";
            this.btnBookmark.OverImgUri = "Resources\\Img\\Chat\\btn_ico_bookmarkoff_over.png";
            this.btnBookmark.OverImgUriBrown = "Resources\\Img\\Chat\\btn_ico_bookmarkoff_over.png";
            this.btnBookmark.OverImgUriGray = "Resources\\Img\\Chat\\btn_ico_bookmarkoff_over.png";
            this.btnBookmark.OverImgUriGreen = "Resources\\Img\\Chat\\btn_ico_bookmarkoff_over.png";
            this.btnBookmark.OverImgUriOrange = "Resources\\Img\\Chat\\btn_ico_bookmarkoff_over.png";
            this.btnBookmark.OverToggleImgUri = "Resources\\Img\\Chat\\btn_ico_bookmarkon_over.png";
            this.btnBookmark.OverToggleImgUriBrown = "Resources\\Img\\Chat\\btn_ico_bookmarkon_over.png";
            this.btnBookmark.OverToggleImgUriGray = "Resources\\Img\\Chat\\btn_ico_bookmarkon_over.png";
            this.btnBookmark.OverToggleImgUriGreen = "Resources\\Img\\Chat\\btn_ico_bookmarkon_over.png";
            this.btnBookmark.OverToggleImgUriOrange = "Resources\\Img\\Chat\\btn_ico_bookmarkon_over.png";
            this.btnBookmark.Size = new System.Drawing.Size(33, 36);
            this.btnBookmark.TabIndex = 41;
            this.btnBookmark.TabStop = false;
            this.btnBookmark.UnCheckToolTip = CysaRex.Properties.Resources.ChatRoomForm_MenuItem_SetMarkRoom;
            this.btnBookmark.Click += new System.EventHandler(this.btnBookmark_Click);
            // 
            // btnDwFolder
            // 
            this.btnDwFolder.BackColor = System.Drawing.Color.Transparent;
            this.btnDwFolder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDwFolder.BgColorChange = false;
            this.btnDwFolder.DefaultBg = System.Drawing.Color.Empty;
            this.btnDwFolder.DefImg = null;
            this.btnDwFolder.DefImgUri = "Resources\\Img\\Chat\\btn_ico_dwfolder_normal.png";
            this.btnDwFolder.DefImgUriBrown = "Resources\\Img\\Chat\\btn_ico_dwfolder_normal.png";
            this.btnDwFolder.DefImgUriGray = "Resources\\Img\\Chat\\btn_ico_dwfolder_normal.png";
            this.btnDwFolder.DefImgUriGreen = "Resources\\Img\\Chat\\btn_ico_dwfolder_normal.png";
            this.btnDwFolder.DefImgUriOrange = "Resources\\Img\\Chat\\btn_ico_dwfolder_normal.png";
            this.btnDwFolder.DisableBg = System.Drawing.Color.Empty;
            this.btnDwFolder.DisableImg = null;
            this.btnDwFolder.DisableImgUri = "Resources\\Img\\Chat\\btn_ico_dwfolder_dis.png";
            this.btnDwFolder.DownImg = null;
            this.btnDwFolder.DownImgUri = "Resources\\Img\\Chat\\btn_ico_dwfolder_down.png";
            this.btnDwFolder.DownImgUriBrown = "Resources\\Img\\Chat\\btn_ico_dwfolder_down.png";
            this.btnDwFolder.DownImgUriGray = "Resources\\Img\\Chat\\btn_ico_dwfolder_down.png";
            this.btnDwFolder.DownImgUriGreen = "Resources\\Img\\Chat\\btn_ico_dwfolder_down.png";
            this.btnDwFolder.DownImgUriOrange = "Resources\\Img\\Chat\\btn_ico_dwfolder_down.png";
            this.btnDwFolder.IsImgPadding = false;
            this.btnDwFolder.IsTheme = false;
            this.btnDwFolder.Location = new System.Drawing.Point(23, 16);
            this.btnDwFolder.Margin = new System.Windows.Forms.Padding(19, 16, 15, 6);
            this.btnDwFolder.MouseDownBg = System.Drawing.Color.Empty;
            this.btnDwFolder.MouseOverBg = System.Drawing.Color.Empty;
            this.btnDwFolder.Name = "btnDwFolder";
            this.btnDwFolder.OverImg = null;
            this.btnDwFolder.OverImgUri = "Resources\\Img\\Chat\\btn_ico_dwfolder_over.png";
            this.btnDwFolder.OverImgUriBrown = "Resources\\Img\\Chat\\btn_ico_dwfolder_over.png";
            this.btnDwFolder.OverImgUriGray = "Resources\\Img\\Chat\\btn_ico_dwfolder_over.png";
            this.btnDwFolder.OverImgUriGreen = "Resources\\Img\\Chat\\btn_ico_dwfolder_over.png";
            this.btnDwFolder.OverImgUriOrange = "Resources\\Img\\Chat\\btn_ico_dwfolder_over.png";
            this.btnDwFolder.Size = new System.Drawing.Size(33, 36);
            this.btnDwFolder.TabIndex = 42;
            this.btnDwFolder.TabStop = false;
            this.btnDwFolder.Tip = CysaRex.Properties.Resources.PostBox_Menu_Item_OpenDownloadFolder;
            this.btnDwFolder.Click += new System.EventHandler(this.btnDwFolder_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(686, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(6);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(4, 66);
            this.panel2.TabIndex = 15;
            // 
            // splitC_O
            // 
            this.splitC_O.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(206)))), ((int)(((byte)(206)))));
            this.splitC_O.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitC_O.Enabled = false;
            this.splitC_O.Location = new System.Drawing.Point(8, 674);
            this.splitC_O.Margin = new System.Windows.Forms.Padding(0);
            this.splitC_O.Name = "splitC_O";
            this.splitC_O.Size = new System.Drawing.Size(690, 2);
            this.splitC_O.TabIndex = 19;
            this.splitC_O.TabStop = false;
            // 
            // panelFindZone
            // 
            this.panelFindZone.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.panelFindZone.Controls.Add(this.elementFind);
            this.panelFindZone.Controls.Add(this.panelFZoneB);
            this.panelFindZone.Controls.Add(this.panelFZoneT);
            this.panelFindZone.Controls.Add(this.panelFZoneR1);
            this.panelFindZone.Controls.Add(this.panelMenu);
            this.panelFindZone.Controls.Add(this.panelFZoneR2);
            this.panelFindZone.Controls.Add(this.panelFZoneL);
            this.panelFindZone.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFindZone.Location = new System.Drawing.Point(8, 72);
            this.panelFindZone.Margin = new System.Windows.Forms.Padding(6);
            this.panelFindZone.Name = "panelFindZone";
            this.panelFindZone.Size = new System.Drawing.Size(690, 68);
            this.panelFindZone.TabIndex = 21;
            // 
            // elementFind
            // 
            this.elementFind.AutoSize = true;
            this.elementFind.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementFind.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.elementFind.Location = new System.Drawing.Point(214, 10);
            this.elementFind.Margin = new System.Windows.Forms.Padding(6);
            this.elementFind.Name = "elementFind";
            this.elementFind.Size = new System.Drawing.Size(404, 48);
            this.elementFind.TabIndex = 9;
            this.elementFind.TabStop = false;
            this.elementFind.Text = "element1";
            this.elementFind.Child = null;
            // 
            // panelFZoneB
            // 
            this.panelFZoneB.BackColor = System.Drawing.Color.Transparent;
            this.panelFZoneB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFZoneB.Enabled = false;
            this.panelFZoneB.Location = new System.Drawing.Point(214, 58);
            this.panelFZoneB.Margin = new System.Windows.Forms.Padding(6);
            this.panelFZoneB.Name = "panelFZoneB";
            this.panelFZoneB.Size = new System.Drawing.Size(404, 10);
            this.panelFZoneB.TabIndex = 8;
            // 
            // panelFZoneT
            // 
            this.panelFZoneT.BackColor = System.Drawing.Color.Transparent;
            this.panelFZoneT.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFZoneT.Enabled = false;
            this.panelFZoneT.Location = new System.Drawing.Point(214, 0);
            this.panelFZoneT.Margin = new System.Windows.Forms.Padding(6);
            this.panelFZoneT.Name = "panelFZoneT";
            this.panelFZoneT.Size = new System.Drawing.Size(404, 10);
            this.panelFZoneT.TabIndex = 7;
            // 
            // panelFZoneR1
            // 
            this.panelFZoneR1.BackColor = System.Drawing.Color.Transparent;
            this.panelFZoneR1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelFZoneR1.Enabled = false;
            this.panelFZoneR1.Location = new System.Drawing.Point(618, 0);
            this.panelFZoneR1.Margin = new System.Windows.Forms.Padding(6);
            this.panelFZoneR1.Name = "panelFZoneR1";
            this.panelFZoneR1.Size = new System.Drawing.Size(13, 68);
            this.panelFZoneR1.TabIndex = 4;
            // 
            // panelMenu
            // 
            this.panelMenu.BackColor = System.Drawing.Color.Transparent;
            this.panelMenu.Controls.Add(this.btnChatout);
            this.panelMenu.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelMenu.Location = new System.Drawing.Point(631, 0);
            this.panelMenu.Margin = new System.Windows.Forms.Padding(6);
            this.panelMenu.Name = "panelMenu";
            this.panelMenu.Size = new System.Drawing.Size(35, 68);
            this.panelMenu.TabIndex = 3;
            // 
            // btnChatout
            // 
            this.btnChatout.BackColor = System.Drawing.Color.Transparent;
            this.btnChatout.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnChatout.BgColorChange = false;
            this.btnChatout.DefaultBg = System.Drawing.Color.Empty;
            this.btnChatout.DefImg = null;
            this.btnChatout.DefImgUri = "Resources\\Img\\Chat\\btn_ico_chatout_normal.png";
            this.btnChatout.DefImgUriBrown = "Resources\\Img\\Chat\\btn_ico_chatout_normal.png";
            this.btnChatout.DefImgUriGray = "Resources\\Img\\Chat\\btn_ico_chatout_normal.png";
            this.btnChatout.DefImgUriGreen = "Resources\\Img\\Chat\\btn_ico_chatout_normal.png";
            this.btnChatout.DefImgUriOrange = "Resources\\Img\\Chat\\btn_ico_chatout_normal.png";
            this.btnChatout.DisableBg = System.Drawing.Color.Empty;
            this.btnChatout.DisableImg = null;
            this.btnChatout.DisableImgUri = "Resources\\Img\\Chat\\btn_ico_chatout_dis.png";
            this.btnChatout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnChatout.DownImg = null;
            this.btnChatout.DownImgUri = "Resources\\Img\\Chat\\btn_ico_chatout_down.png";
            this.btnChatout.DownImgUriBrown = "Resources\\Img\\Chat\\btn_ico_chatout_down.png";
            this.btnChatout.DownImgUriGray = "Resources\\Img\\Chat\\btn_ico_chatout_down.png";
            this.btnChatout.DownImgUriGreen = "Resources\\Img\\Chat\\btn_ico_chatout_down.png";
            this.btnChatout.DownImgUriOrange = "Resources\\Img\\Chat\\btn_ico_chatout_down.png";
            this.btnChatout.IsImgPadding = false;
            this.btnChatout.IsTheme = true;
            this.btnChatout.Location = new System.Drawing.Point(0, 0);
            this.btnChatout.Margin = new System.Windows.Forms.Padding(0);
            this.btnChatout.MouseDownBg = System.Drawing.Color.Empty;
            this.btnChatout.MouseOverBg = System.Drawing.Color.Empty;
            this.btnChatout.Name = "btnChatout";
            this.btnChatout.OverImg = null;
            this.btnChatout.OverImgUri = "Resources\\Img\\Chat\\btn_ico_chatout_over.png";
            this.btnChatout.OverImgUriBrown = "Resources\\Img\\Chat\\btn_ico_chatout_over.png";
            this.btnChatout.OverImgUriGray = "Resources\\Img\\Chat\\btn_ico_chatout_over.png";
            this.btnChatout.OverImgUriGreen = "Resources\\Img\\Chat\\btn_ico_chatout_over.png";
            this.btnChatout.OverImgUriOrange = "Resources\\Img\\Chat\\btn_ico_chatout_over.png";
            this.btnChatout.Size = new System.Drawing.Size(35, 68);
            this.btnChatout.TabIndex = 1;
            this.btnChatout.TabStop = false;
            this.btnChatout.Tip = CysaRex.Properties.Resources.Rooms_RoomOut;
            this.btnChatout.Click += new System.EventHandler(this.btnChatout_Click);
            // 
            // panelFZoneR2
            // 
            this.panelFZoneR2.BackColor = System.Drawing.Color.Transparent;
            this.panelFZoneR2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelFZoneR2.Enabled = false;
            this.panelFZoneR2.Location = new System.Drawing.Point(666, 0);
            this.panelFZoneR2.Margin = new System.Windows.Forms.Padding(6);
            this.panelFZoneR2.Name = "panelFZoneR2";
            this.panelFZoneR2.Size = new System.Drawing.Size(24, 68);
            this.panelFZoneR2.TabIndex = 2;
            // 
            // panelFZoneL
            // 
            this.panelFZoneL.BackColor = System.Drawing.Color.Transparent;
            this.panelFZoneL.Controls.Add(this.panelCombo);
            this.panelFZoneL.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFZoneL.Location = new System.Drawing.Point(0, 0);
            this.panelFZoneL.Margin = new System.Windows.Forms.Padding(6);
            this.panelFZoneL.Name = "panelFZoneL";
            this.panelFZoneL.Size = new System.Drawing.Size(214, 68);
            this.panelFZoneL.TabIndex = 1;
            // 
            // panelCombo
            // 
            this.panelCombo.Controls.Add(this.comboItem);
            this.panelCombo.Controls.Add(this.panel19);
            this.panelCombo.Controls.Add(this.panel20);
            this.panelCombo.Controls.Add(this.panel21);
            this.panelCombo.Controls.Add(this.panel22);
            this.panelCombo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCombo.Location = new System.Drawing.Point(0, 0);
            this.panelCombo.Margin = new System.Windows.Forms.Padding(6);
            this.panelCombo.Name = "panelCombo";
            this.panelCombo.Size = new System.Drawing.Size(214, 68);
            this.panelCombo.TabIndex = 1;
            // 
            // comboItem
            // 
            this.comboItem.BackColor = System.Drawing.Color.White;
            this.comboItem.ComboItems.Add(CysaRex.Properties.Resources.ChatRoomForm_ComboItem_Sender);
            this.comboItem.ComboItems.Add(CysaRex.Properties.Resources.ChatRoomForm_ComboItem_Recipient);
            this.comboItem.ComboItems.Add(CysaRex.Properties.Resources.ChatRoomForm_ComboItem_Contents);
            this.comboItem.ComboItems.Add(CysaRex.Properties.Resources.ChatRoomForm_ComboItem_FileName);
            this.comboItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboItem.ForeColor = System.Drawing.Color.Black;
            this.comboItem.Location = new System.Drawing.Point(24, 10);
            this.comboItem.Margin = new System.Windows.Forms.Padding(6);
            this.comboItem.Name = "comboItem";
            this.comboItem.SelectIndex = 1;
            this.comboItem.Size = new System.Drawing.Size(179, 48);
            this.comboItem.TabIndex = 41;
            this.comboItem.TabStop = false;
            // 
            // panel19
            // 
            this.panel19.BackColor = System.Drawing.Color.Transparent;
            this.panel19.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel19.Enabled = false;
            this.panel19.Location = new System.Drawing.Point(24, 58);
            this.panel19.Margin = new System.Windows.Forms.Padding(6);
            this.panel19.Name = "panel19";
            this.panel19.Size = new System.Drawing.Size(179, 10);
            this.panel19.TabIndex = 10;
            // 
            // panel20
            // 
            this.panel20.BackColor = System.Drawing.Color.Transparent;
            this.panel20.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel20.Enabled = false;
            this.panel20.Location = new System.Drawing.Point(24, 0);
            this.panel20.Margin = new System.Windows.Forms.Padding(6);
            this.panel20.Name = "panel20";
            this.panel20.Size = new System.Drawing.Size(179, 10);
            this.panel20.TabIndex = 9;
            // 
            // panel21
            // 
            this.panel21.BackColor = System.Drawing.Color.Transparent;
            this.panel21.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel21.Enabled = false;
            this.panel21.Location = new System.Drawing.Point(0, 0);
            this.panel21.Margin = new System.Windows.Forms.Padding(6);
            this.panel21.Name = "panel21";
            this.panel21.Size = new System.Drawing.Size(24, 68);
            this.panel21.TabIndex = 4;
            // 
            // panel22
            // 
            this.panel22.BackColor = System.Drawing.Color.Transparent;
            this.panel22.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel22.Enabled = false;
            this.panel22.Location = new System.Drawing.Point(203, 0);
            this.panel22.Margin = new System.Windows.Forms.Padding(6);
            this.panel22.Name = "panel22";
            this.panel22.Size = new System.Drawing.Size(11, 68);
            this.panel22.TabIndex = 3;
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(206)))), ((int)(((byte)(206)))));
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Enabled = false;
            this.splitter1.Location = new System.Drawing.Point(8, 140);
            this.splitter1.Margin = new System.Windows.Forms.Padding(0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(690, 2);
            this.splitter1.TabIndex = 22;
            this.splitter1.TabStop = false;
            // 
            // panelChatZone
            // 
            this.panelChatZone.BackColor = System.Drawing.Color.Transparent;
            this.panelChatZone.Controls.Add(this.element);
            this.panelChatZone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelChatZone.Location = new System.Drawing.Point(8, 142);
            this.panelChatZone.Margin = new System.Windows.Forms.Padding(6);
            this.panelChatZone.Name = "panelChatZone";
            this.panelChatZone.Size = new System.Drawing.Size(690, 532);
            this.panelChatZone.TabIndex = 23;
            // 
            // element
            // 
            this.element.AutoSize = true;
            this.element.BackColor = System.Drawing.Color.White;
            this.element.Dock = System.Windows.Forms.DockStyle.Fill;
            this.element.Location = new System.Drawing.Point(0, 0);
            this.element.Margin = new System.Windows.Forms.Padding(6);
            this.element.Name = "element";
            this.element.Size = new System.Drawing.Size(690, 532);
            this.element.TabIndex = 99;
            this.element.TabStop = false;
            this.element.Child = null;
            // 
            // sysMenuStrip
            // 
            this.sysMenuStrip.ImageScalingSize = new System.Drawing.Size(cCaption, cCaption);
            this.sysMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Restore,
            this.menuItem_Move,
            this.menuItem_Size,
            this.menuItem_Min,
            this.menuItem_Max,
            this.toolStripSeparator1,
            this.menuItem_Close});
            this.sysMenuStrip.Name = "sysMenuStrip";
            this.sysMenuStrip.Size = new System.Drawing.Size(264, 250);
            // 
            // menuItem_Restore
            // 
            this.menuItem_Restore.Name = "menuItem_Restore";
            this.menuItem_Restore.Size = new System.Drawing.Size(263, 40);
            this.menuItem_Restore.Text = CysaRex.Properties.Resources.LoginForm_MenuItem_Restore;
            this.menuItem_Restore.Click += new System.EventHandler(this.menuItem_Restore_Click);
            // 
            // menuItem_Move
            // 
            this.menuItem_Move.Name = "menuItem_Move";
            this.menuItem_Move.Size = new System.Drawing.Size(263, 40);
            this.menuItem_Move.Text = CysaRex.Properties.Resources.LoginForm_MenuItem_Move;
            this.menuItem_Move.Click += new System.EventHandler(this.menuItem_Move_Click);
            // 
            // menuItem_Size
            // 
            this.menuItem_Size.Name = "menuItem_Size";
            this.menuItem_Size.Size = new System.Drawing.Size(263, 40);
            this.menuItem_Size.Text = CysaRex.Properties.Resources.LoginForm_MenuItem_Size;
            this.menuItem_Size.Click += new System.EventHandler(this.menuItem_Size_Click);
            // 
            // menuItem_Min
            // 
            this.menuItem_Min.Name = "menuItem_Min";
            this.menuItem_Min.Size = new System.Drawing.Size(263, 40);
            this.menuItem_Min.Text = CysaRex.Properties.Resources.LoginForm_MenuItem_Min;
            this.menuItem_Min.Click += new System.EventHandler(this.menuItem_Min_Click);
            // 
            // menuItem_Max
            // 
            this.menuItem_Max.Name = "menuItem_Max";
            this.menuItem_Max.Size = new System.Drawing.Size(263, 40);
            this.menuItem_Max.Text = CysaRex.Properties.Resources.LoginForm_MenuItem_Max;
            this.menuItem_Max.Click += new System.EventHandler(this.menuItem_Max_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(260, 6);
            // 
            // menuItem_Close
            // 
            this.menuItem_Close.Image = global::CysaRex.Properties.Resources.close_on;
            this.menuItem_Close.Name = "menuItem_Close";
            this.menuItem_Close.Size = new System.Drawing.Size(263, 40);
            this.menuItem_Close.Text = CysaRex.Properties.Resources.LoginForm_MenuItem_Close;
            this.menuItem_Close.Click += new System.EventHandler(this.menuItem_Close_Click);
            // 
            // panelTopBar
            // 
            this.panelTopBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(106)))), ((int)(((byte)(178)))));
            this.panelTopBar.Controls.Add(this.panelTopBarName);
            this.panelTopBar.Controls.Add(this.panelTopBarR);
            this.panelTopBar.Controls.Add(this.panelTopBarL);
            this.panelTopBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopBar.Location = new System.Drawing.Point(8, 8);
            this.panelTopBar.Margin = new System.Windows.Forms.Padding(6);
            this.panelTopBar.Name = "panelTopBar";
            this.panelTopBar.Size = new System.Drawing.Size(690, 60);
            this.panelTopBar.TabIndex = 7;
            this.panelTopBar.SizeChanged += new System.EventHandler(this.PanelTopBar_SizeChanged);
            this.panelTopBar.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.panelTopBar_MouseDoubleClick);
            this.panelTopBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTopBar_MouseDown);
            // 
            // panelTopBarName
            // 
            this.panelTopBarName.BackColor = System.Drawing.Color.Transparent;
            this.panelTopBarName.Controls.Add(this.btnChatnameCancel);
            this.panelTopBarName.Controls.Add(this.btnChatname);
            this.panelTopBarName.Controls.Add(this.labelRoomTitle);
            this.panelTopBarName.Controls.Add(this.textboxRoomTitle);
            this.panelTopBarName.Controls.Add(this.panelSecret);
            this.panelTopBarName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTopBarName.Location = new System.Drawing.Point(20, 0);
            this.panelTopBarName.Margin = new System.Windows.Forms.Padding(6);
            this.panelTopBarName.Name = "panelTopBarName";
            this.panelTopBarName.Padding = new System.Windows.Forms.Padding(0, 8, 0, 8);
            this.panelTopBarName.Size = new System.Drawing.Size(473, 60);
            this.panelTopBarName.TabIndex = 2;
            this.panelTopBarName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTopBar_MouseDown);
            // 
            // btnChatnameCancel
            // 
            this.btnChatnameCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnChatnameCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnChatnameCancel.BgColorChange = false;
            this.btnChatnameCancel.DefaultBg = System.Drawing.Color.Empty;
            this.btnChatnameCancel.DefImg = null;
            this.btnChatnameCancel.DefImgUri = "Resources\\Img\\Common\\btn_win_close_normal.png";
            this.btnChatnameCancel.DefImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_close_normal.png";
            this.btnChatnameCancel.DefImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_close_normal.png";
            this.btnChatnameCancel.DefImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_close_normal.png";
            this.btnChatnameCancel.DefImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_close_normal.png";
            this.btnChatnameCancel.DisableBg = System.Drawing.Color.Empty;
            this.btnChatnameCancel.DisableImg = null;
            this.btnChatnameCancel.DisableImgUri = null;
            this.btnChatnameCancel.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnChatnameCancel.DownImg = null;
            this.btnChatnameCancel.DownImgUri = "Resources\\Img\\Common\\btn_win_close_down.png";
            this.btnChatnameCancel.DownImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_close_down.png";
            this.btnChatnameCancel.DownImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_close_down.png";
            this.btnChatnameCancel.DownImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_close_down.png";
            this.btnChatnameCancel.DownImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_close_down.png";
            this.btnChatnameCancel.IsImgPadding = false;
            this.btnChatnameCancel.IsTheme = false;
            this.btnChatnameCancel.Location = new System.Drawing.Point(248, 8);
            this.btnChatnameCancel.Margin = new System.Windows.Forms.Padding(9, 0, 0, 0);
            this.btnChatnameCancel.MouseDownBg = System.Drawing.Color.Empty;
            this.btnChatnameCancel.MouseOverBg = System.Drawing.Color.Empty;
            this.btnChatnameCancel.Name = "btnChatnameCancel";
            this.btnChatnameCancel.OverImg = null;
            this.btnChatnameCancel.OverImgUri = "Resources\\Img\\Common\\btn_win_close_over.png";
            this.btnChatnameCancel.OverImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_close_over.png";
            this.btnChatnameCancel.OverImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_close_over.png";
            this.btnChatnameCancel.OverImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_close_over.png";
            this.btnChatnameCancel.OverImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_close_over.png";
            this.btnChatnameCancel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.btnChatnameCancel.Size = new System.Drawing.Size(33, 44);
            this.btnChatnameCancel.TabIndex = 46;
            this.btnChatnameCancel.TabStop = false;
            this.btnChatnameCancel.Tip = CysaRex.Properties.Resources.CommonCtrl_Cancel;
            this.btnChatnameCancel.Visible = false;
            this.btnChatnameCancel.Click += new System.EventHandler(this.btnChatnameCancel_Click);
            // 
            // btnChatname
            // 
            this.btnChatname.BackColor = System.Drawing.Color.Transparent;
            this.btnChatname.Checked = false;
            this.btnChatname.CheckToolTip = CysaRex.Properties.Resources.ChatRoomForm_MenuItem_ChgRoomName;
            this.btnChatname.DefImgUri = "Resources\\Img\\Chat\\btn_win_chatname_normal.png";
            this.btnChatname.DefImgUriBrown = "Resources\\Img\\Chat\\btn_win_chatname_normal.png";
            this.btnChatname.DefImgUriGray = "Resources\\Img\\Chat\\btn_win_chatname_normal.png";
            this.btnChatname.DefImgUriGreen = "Resources\\Img\\Chat\\btn_win_chatname_normal.png";
            this.btnChatname.DefImgUriOrange = "Resources\\Img\\Chat\\btn_win_chatname_normal.png";
            this.btnChatname.DefToggleImgUri = "Resources\\Img\\Chat\\btn_win_save_normal.png";
            this.btnChatname.DefToggleImgUriBrown = "Resources\\Img\\Chat\\btn_win_save_normal.png";
            this.btnChatname.DefToggleImgUriGray = "Resources\\Img\\Chat\\btn_win_save_normal.png";
            this.btnChatname.DefToggleImgUriGreen = "Resources\\Img\\Chat\\btn_win_save_normal.png";
            this.btnChatname.DefToggleImgUriOrange = "Resources\\Img\\Chat\\btn_win_save_normal.png";
            this.btnChatname.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnChatname.DownImgUri = "Resources\\Img\\Chat\\btn_win_chatname_down.png";
            this.btnChatname.DownImgUriBrown = "Resources\\Img\\Chat\\btn_win_chatname_down.png";
            this.btnChatname.DownImgUriGray = "Resources\\Img\\Chat\\btn_win_chatname_down.png";
            this.btnChatname.DownImgUriGreen = "Resources\\Img\\Chat\\btn_win_chatname_down.png";
            this.btnChatname.DownImgUriOrange = "Resources\\Img\\Chat\\btn_win_chatname_down.png";
            this.btnChatname.DownToggleImgUri = "Resources\\Img\\Chat\\btn_win_save_down.png";
            this.btnChatname.DownToggleImgUriBrown = "Resources\\Img\\Chat\\btn_win_save_down.png";
            this.btnChatname.DownToggleImgUriGray = "Resources\\Img\\Chat\\btn_win_save_down.png";
            this.btnChatname.DownToggleImgUriGreen = "Resources\\Img\\Chat\\btn_win_save_down.png";
            this.btnChatname.DownToggleImgUriOrange = "Resources\\Img\\Chat\\btn_win_save_down.png";
            this.btnChatname.IsTheme = false;
            this.btnChatname.Location = new System.Drawing.Point(215, 8);
            this.btnChatname.Margin = new System.Windows.Forms.Padding(0, 16, 0, 6);
            this.btnChatname.Name = "btnChatname";
            this.btnChatname.OverImgUri = "Resources\\Img\\Chat\\btn_win_chatname_over.png";
            this.btnChatname.OverImgUriBrown = "Resources\\Img\\Chat\\btn_win_chatname_over.png";
            this.btnChatname.OverImgUriGray = "Resources\\Img\\Chat\\btn_win_chatname_over.png";
            this.btnChatname.OverImgUriGreen = "Resources\\Img\\Chat\\btn_win_chatname_over.png";
            this.btnChatname.OverImgUriOrange = "Resources\\Img\\Chat\\btn_win_chatname_over.png";
            this.btnChatname.OverToggleImgUri = "Resources\\Img\\Chat\\btn_win_save_over.png";
            this.btnChatname.OverToggleImgUriBrown = "Resources\\Img\\Chat\\btn_win_save_over.png";
            this.btnChatname.OverToggleImgUriGray = "Resources\\Img\\Chat\\btn_win_save_over.png";
            this.btnChatname.OverToggleImgUriGreen = "Resources\\Img\\Chat\\btn_win_save_over.png";
            this.btnChatname.OverToggleImgUriOrange = "Resources\\Img\\Chat\\btn_win_save_over.png";
            this.btnChatname.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.btnChatname.Size = new System.Drawing.Size(33, 44);
            this.btnChatname.TabIndex = 41;
            this.btnChatname.TabStop = false;
            this.btnChatname.UnCheckToolTip = CysaRex.Properties.Resources.ChatRoomForm_MenuItem_ChgRoomName;
            this.btnChatname.Click += new System.EventHandler(this.btnChatname_Click);
            // 
            // labelRoomTitle
            // 
            this.labelRoomTitle.AutoEllipsis = true;
            this.labelRoomTitle.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelRoomTitle.ForeColor = System.Drawing.Color.White;
            this.labelRoomTitle.Location = new System.Drawing.Point(215, 8);
            this.labelRoomTitle.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.labelRoomTitle.MaximumSize = new System.Drawing.Size(0, 34);
            this.labelRoomTitle.Name = "labelRoomTitle";
            this.labelRoomTitle.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.labelRoomTitle.Size = new System.Drawing.Size(0, 34);
            this.labelRoomTitle.TabIndex = 3;
            this.labelRoomTitle.Text = "비즈박스A 신제품 개발(13명)";
            this.labelRoomTitle.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelTopBar_MouseDown);
            this.labelRoomTitle.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.panelTopBar_MouseDoubleClick);
            this.labelRoomTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTopBar_MouseDown);
            // 
            // textboxRoomTitle
            // 
            this.textboxRoomTitle.Dock = System.Windows.Forms.DockStyle.Left;
            this.textboxRoomTitle.Location = new System.Drawing.Point(33, 8);
            this.textboxRoomTitle.Margin = new System.Windows.Forms.Padding(6, 16, 6, 6);
            this.textboxRoomTitle.MaximumSize = new System.Drawing.Size(405, 21);
            this.textboxRoomTitle.MaxLength = 15;
            this.textboxRoomTitle.Name = "textboxRoomTitle";
            this.textboxRoomTitle.Size = new System.Drawing.Size(182, 35);
            this.textboxRoomTitle.TabIndex = 42;
            this.textboxRoomTitle.Visible = false;
            this.textboxRoomTitle.TextChanged += new System.EventHandler(this.textboxRoomTitle_TextChanged);
            this.textboxRoomTitle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textboxRoomTitle_KeyPress);
            // 
            // panelSecret
            // 
            this.panelSecret.Controls.Add(this.pbSecret);
            this.panelSecret.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelSecret.Location = new System.Drawing.Point(0, 8);
            this.panelSecret.Margin = new System.Windows.Forms.Padding(6);
            this.panelSecret.Name = "panelSecret";
            this.panelSecret.Size = new System.Drawing.Size(33, 44);
            this.panelSecret.TabIndex = 47;
            this.panelSecret.Visible = false;
            // 
            // pbSecret
            // 
            this.pbSecret.Image = ((System.Drawing.Image)(resources.GetObject("pbSecret.Image")));
            this.pbSecret.Location = new System.Drawing.Point(0, 4);
            this.pbSecret.Margin = new System.Windows.Forms.Padding(6);
            this.pbSecret.Name = "pbSecret";
            this.pbSecret.Size = new System.Drawing.Size(33, 36);
            this.pbSecret.TabIndex = 48;
            this.pbSecret.TabStop = false;
            // 
            // panelTopBarR
            // 
            this.panelTopBarR.BackColor = System.Drawing.Color.Transparent;
            this.panelTopBarR.Controls.Add(this.flowWinState);
            this.panelTopBarR.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelTopBarR.Location = new System.Drawing.Point(493, 0);
            this.panelTopBarR.Margin = new System.Windows.Forms.Padding(6);
            this.panelTopBarR.Name = "panelTopBarR";
            this.panelTopBarR.Size = new System.Drawing.Size(197, 60);
            this.panelTopBarR.TabIndex = 1;
            this.panelTopBarR.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelTopBar_MouseDown);
            this.panelTopBarR.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.panelTopBar_MouseDoubleClick);
            // 
            // flowWinState
            // 
            this.flowWinState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.flowWinState.Controls.Add(this.btnAlarm);
            this.flowWinState.Controls.Add(this.imgAlarm);
            this.flowWinState.Controls.Add(this.btnPin);
            this.flowWinState.Controls.Add(this.pictureBox3);
            this.flowWinState.Controls.Add(this.btnMin);
            this.flowWinState.Controls.Add(this.btnWinState);
            this.flowWinState.Controls.Add(this.btnClose);
            this.flowWinState.Location = new System.Drawing.Point(11, 16);
            this.flowWinState.Margin = new System.Windows.Forms.Padding(6);
            this.flowWinState.MaximumSize = new System.Drawing.Size(171, 24);
            this.flowWinState.MinimumSize = new System.Drawing.Size(171, 24);
            this.flowWinState.Name = "flowWinState";
            this.flowWinState.Size = new System.Drawing.Size(171, 24);
            this.flowWinState.TabIndex = 57;
            // 
            // btnAlarm
            // 
            this.btnAlarm.BackColor = System.Drawing.Color.Transparent;
            this.btnAlarm.Checked = false;
            this.btnAlarm.CheckToolTip = CysaRex.Properties.Resources.ChatRoomForm_MenuItem_AlarmOff;
            this.btnAlarm.DefImgUri = "Resources\\Img\\Chat\\btn_win_alarmoff_normal.png";
            this.btnAlarm.DefImgUriBrown = "Resources\\Img\\Chat\\btn_win_alarmoff_normal.png";
            this.btnAlarm.DefImgUriGray = "Resources\\Img\\Chat\\btn_win_alarmoff_normal.png";
            this.btnAlarm.DefImgUriGreen = "Resources\\Img\\Chat\\btn_win_alarmoff_normal.png";
            this.btnAlarm.DefImgUriOrange = "Resources\\Img\\Chat\\btn_win_alarmoff_normal.png";
            this.btnAlarm.DefToggleImgUri = "Resources\\Img\\Chat\\btn_win_alarmon_normal.png";
            this.btnAlarm.DefToggleImgUriBrown = "Resources\\Img\\Chat\\btn_win_alarmon_normal.png";
            this.btnAlarm.DefToggleImgUriGray = "Resources\\Img\\Chat\\btn_win_alarmon_normal.png";
            this.btnAlarm.DefToggleImgUriGreen = "Resources\\Img\\Chat\\btn_win_alarmon_normal.png";
            this.btnAlarm.DefToggleImgUriOrange = "Resources\\Img\\Chat\\btn_win_alarmon_normal.png";
            this.btnAlarm.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnAlarm.DownImgUri = "Resources\\Img\\Chat\\btn_win_alarmoff_down.png";
            this.btnAlarm.DownImgUriBrown = "Resources\\Img\\Chat\\btn_win_alarmoff_down.png";
            this.btnAlarm.DownImgUriGray = "Resources\\Img\\Chat\\btn_win_alarmoff_down.png";
            this.btnAlarm.DownImgUriGreen = "Resources\\Img\\Chat\\btn_win_alarmoff_down.png";
            this.btnAlarm.DownImgUriOrange = "Resources\\Img\\Chat\\btn_win_alarmoff_down.png";
            this.btnAlarm.DownToggleImgUri = "Resources\\Img\\Chat\\btn_win_alarm_down.png";
            this.btnAlarm.DownToggleImgUriBrown = "Resources\\Img\\Chat\\btn_win_alarm_down.png";
            this.btnAlarm.DownToggleImgUriGray = "Resources\\Img\\Chat\\btn_win_alarm_down.png";
            this.btnAlarm.DownToggleImgUriGreen = "Resources\\Img\\Chat\\btn_win_alarm_down.png";
            this.btnAlarm.DownToggleImgUriOrange = "Resources\\Img\\Chat\\btn_win_alarm_down.png";
            this.btnAlarm.IsTheme = false;
            this.btnAlarm.Location = new System.Drawing.Point(0, 0);
            this.btnAlarm.Margin = new System.Windows.Forms.Padding(9, 0, 0, 0);
            this.btnAlarm.Name = "btnAlarm";
            this.btnAlarm.OverImgUri = "Resources\\Img\\Chat\\btn_win_alarmoff_over.png";
            this.btnAlarm.OverImgUriBrown = "Resources\\Img\\Chat\\btn_win_alarmoff_over.png";
            this.btnAlarm.OverImgUriGray = "Resources\\Img\\Chat\\btn_win_alarmoff_over.png";
            this.btnAlarm.OverImgUriGreen = "Resources\\Img\\Chat\\btn_win_alarmoff_over.png";
            this.btnAlarm.OverImgUriOrange = "Resources\\Img\\Chat\\btn_win_alarmoff_over.png";
            this.btnAlarm.OverToggleImgUri = "Resources\\Img\\Chat\\btn_win_alarm_over.png";
            this.btnAlarm.OverToggleImgUriBrown = "Resources\\Img\\Chat\\btn_win_alarm_over.png";
            this.btnAlarm.OverToggleImgUriGray = "Resources\\Img\\Chat\\btn_win_alarm_over.png";
            this.btnAlarm.OverToggleImgUriGreen = "Resources\\Img\\Chat\\btn_win_alarm_over.png";
            this.btnAlarm.OverToggleImgUriOrange = "Resources\\Img\\Chat\\btn_win_alarm_over.png";
            this.btnAlarm.Size = new System.Drawing.Size(22, 24);
            this.btnAlarm.TabIndex = 48;
            this.btnAlarm.TabStop = false;
            this.btnAlarm.UnCheckToolTip = CysaRex.Properties.Resources.ChatRoomForm_MenuItem_AlarmOn;
            this.btnAlarm.Click += new System.EventHandler(this.btnAlarm_Click);
            // 
            // imgAlarm
            // 
            this.imgAlarm.ImageLocation = "";
            this.imgAlarm.Location = new System.Drawing.Point(0, 0);
            this.imgAlarm.Margin = new System.Windows.Forms.Padding(6);
            this.imgAlarm.Name = "imgAlarm";
            this.imgAlarm.Size = new System.Drawing.Size(22, 24);
            this.imgAlarm.TabIndex = 47;
            this.imgAlarm.TabStop = false;
            this.imgAlarm.UseWaitCursor = true;
            this.imgAlarm.Visible = false;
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
            this.btnPin.Location = new System.Drawing.Point(cCaption, 0);
            this.btnPin.Margin = new System.Windows.Forms.Padding(9, 0, 0, 0);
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
            this.btnPin.Size = new System.Drawing.Size(22, 24);
            this.btnPin.TabIndex = 41;
            this.btnPin.TabStop = false;
            this.btnPin.UnCheckToolTip = CysaRex.Properties.Resources.LoginForm_Tip_AlwaysTop;
            this.btnPin.Click += new System.EventHandler(this.btnPin_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.ImageLocation = "";
            this.pictureBox3.Location = new System.Drawing.Point(69, 0);
            this.pictureBox3.Margin = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(2, 24);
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
            this.btnMin.Location = new System.Drawing.Point(85, 0);
            this.btnMin.Margin = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.btnMin.MouseDownBg = System.Drawing.Color.Empty;
            this.btnMin.MouseOverBg = System.Drawing.Color.Empty;
            this.btnMin.Name = "btnMin";
            this.btnMin.OverImg = null;
            this.btnMin.OverImgUri = "Resources\\Img\\Common\\btn_win_mini_over.png";
            this.btnMin.OverImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_mini_over.png";
            this.btnMin.OverImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_mini_over.png";
            this.btnMin.OverImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_mini_over.png";
            this.btnMin.OverImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_mini_over.png";
            this.btnMin.Size = new System.Drawing.Size(22, 24);
            this.btnMin.TabIndex = 44;
            this.btnMin.TabStop = false;
            this.btnMin.Tip = CysaRex.Properties.Resources.LoginForm_Tip_Min;
            this.btnMin.Click += new System.EventHandler(this.btnMin_Click);
            // 
            // btnWinState
            // 
            this.btnWinState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWinState.BackColor = System.Drawing.Color.Transparent;
            this.btnWinState.Checked = false;
            this.btnWinState.CheckToolTip = CysaRex.Properties.Resources.MainForm_Tip_Restore;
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
            this.btnWinState.Location = new System.Drawing.Point(117, 0);
            this.btnWinState.Margin = new System.Windows.Forms.Padding(9, 0, 0, 0);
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
            this.btnWinState.Size = new System.Drawing.Size(22, 24);
            this.btnWinState.TabIndex = 45;
            this.btnWinState.TabStop = false;
            this.btnWinState.UnCheckToolTip = CysaRex.Properties.Resources.MainForm_Tip_Max;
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
            this.btnClose.Location = new System.Drawing.Point(149, 0);
            this.btnClose.Margin = new System.Windows.Forms.Padding(9, 0, 0, 0);
            this.btnClose.MouseDownBg = System.Drawing.Color.Empty;
            this.btnClose.MouseOverBg = System.Drawing.Color.Empty;
            this.btnClose.Name = "btnClose";
            this.btnClose.OverImg = null;
            this.btnClose.OverImgUri = "Resources\\Img\\Common\\btn_win_close_over.png";
            this.btnClose.OverImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_close_over.png";
            this.btnClose.OverImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_close_over.png";
            this.btnClose.OverImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_close_over.png";
            this.btnClose.OverImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_close_over.png";
            this.btnClose.Size = new System.Drawing.Size(22, 24);
            this.btnClose.TabIndex = 46;
            this.btnClose.TabStop = false;
            this.btnClose.Tip = CysaRex.Properties.Resources.LoginForm_Tip_Close;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // panelTopBarL
            // 
            this.panelTopBarL.BackColor = System.Drawing.Color.Transparent;
            this.panelTopBarL.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelTopBarL.Enabled = false;
            this.panelTopBarL.Location = new System.Drawing.Point(0, 0);
            this.panelTopBarL.Margin = new System.Windows.Forms.Padding(6);
            this.panelTopBarL.Name = "panelTopBarL";
            this.panelTopBarL.Size = new System.Drawing.Size(20, 60);
            this.panelTopBarL.TabIndex = 80;
            this.panelTopBarL.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelTopBar_MouseDown);
            this.panelTopBarL.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.panelTopBar_MouseDoubleClick);
            // 
            // panelSizeBarT
            // 
            this.panelSizeBarT.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(106)))), ((int)(((byte)(178)))));
            this.panelSizeBarT.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSizeBarT.Enabled = false;
            this.panelSizeBarT.Location = new System.Drawing.Point(8, 2);
            this.panelSizeBarT.Margin = new System.Windows.Forms.Padding(6);
            this.panelSizeBarT.Name = "panelSizeBarT";
            this.panelSizeBarT.Size = new System.Drawing.Size(690, 6);
            this.panelSizeBarT.TabIndex = 6;
            // 
            // panelSizeBarR
            // 
            this.panelSizeBarR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(106)))), ((int)(((byte)(178)))));
            this.panelSizeBarR.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelSizeBarR.Location = new System.Drawing.Point(698, 2);
            this.panelSizeBarR.Margin = new System.Windows.Forms.Padding(6);
            this.panelSizeBarR.MaximumSize = new System.Drawing.Size(6, 66);
            this.panelSizeBarR.MinimumSize = new System.Drawing.Size(6, 66);
            this.panelSizeBarR.Name = "panelSizeBarR";
            this.panelSizeBarR.Size = new System.Drawing.Size(6, 66);
            this.panelSizeBarR.TabIndex = 5;
            // 
            // panelSizeBarL
            // 
            this.panelSizeBarL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(106)))), ((int)(((byte)(178)))));
            this.panelSizeBarL.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelSizeBarL.Enabled = false;
            this.panelSizeBarL.Location = new System.Drawing.Point(2, 2);
            this.panelSizeBarL.Margin = new System.Windows.Forms.Padding(6);
            this.panelSizeBarL.MaximumSize = new System.Drawing.Size(6, 66);
            this.panelSizeBarL.MinimumSize = new System.Drawing.Size(6, 66);
            this.panelSizeBarL.Name = "panelSizeBarL";
            this.panelSizeBarL.Size = new System.Drawing.Size(6, 66);
            this.panelSizeBarL.TabIndex = 4;
            // 
            // ChattingRoom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(706, 960);
            this.Controls.Add(this.panelChatZone);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panelFindZone);
            this.Controls.Add(this.splitC_O);
            this.Controls.Add(this.panelOtherZone);
            this.Controls.Add(this.splitO_T);
            this.Controls.Add(this.panelTextZone);
            this.Controls.Add(this.splitF_C);
            this.Controls.Add(this.panelSizeBarB);
            this.Controls.Add(this.splitT_F);
            this.Controls.Add(this.panelTopBar);
            this.Controls.Add(this.panelSizeBarT);
            this.Controls.Add(this.panelSizeBarR);
            this.Controls.Add(this.panelSizeBarL);
            this.Controls.Add(this.splitBorderT);
            this.Controls.Add(this.splitBorderB);
            this.Controls.Add(this.splitBorderR);
            this.Controls.Add(this.splitBorderL);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(6);
            this.MinimumSize = new System.Drawing.Size(706, 960);
            this.Name = "ChattingRoom";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.ChattingRoom_Load);
            this.Shown += new System.EventHandler(this.ChattingRoom_Shown);
            this.panelTextZone.ResumeLayout(false);
            this.panelTZoneSend.ResumeLayout(false);
            this.panelOtherZone.ResumeLayout(false);
            this.flpBtns.ResumeLayout(false);
            this.flpBtnsRight.ResumeLayout(false);
            this.panelFindZone.ResumeLayout(false);
            this.panelFindZone.PerformLayout();
            this.panelMenu.ResumeLayout(false);
            this.panelFZoneL.ResumeLayout(false);
            this.panelCombo.ResumeLayout(false);
            this.panelChatZone.ResumeLayout(false);
            this.panelChatZone.PerformLayout();
            this.sysMenuStrip.ResumeLayout(false);
            this.panelTopBar.ResumeLayout(false);
            this.panelTopBarName.ResumeLayout(false);
            this.panelTopBarName.PerformLayout();
            this.panelSecret.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbSecret)).EndInit();
            this.panelTopBarR.ResumeLayout(false);
            this.flowWinState.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgAlarm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Splitter splitBorderL;

        private System.Windows.Forms.Splitter splitBorderR;
        private System.Windows.Forms.Splitter splitBorderB;
        private System.Windows.Forms.Splitter splitBorderT;
        private System.Windows.Forms.Splitter splitT_F;
        private System.Windows.Forms.Panel panelSizeBarB;
        private System.Windows.Forms.Splitter splitF_C;
        private Item.CThemePanel panelSizeBarT;
        private Item.CThemePanel panelSizeBarR;
        private Item.CThemePanel panelSizeBarL;
        private System.Windows.Forms.Panel panelTextZone;
        private System.Windows.Forms.Splitter splitO_T;
        private System.Windows.Forms.Panel panelOtherZone;
        private System.Windows.Forms.Panel panelFindZone;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Splitter splitC_O;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panelChatZone;
        private Item.CThemePanel panelTopBar;
        private System.Windows.Forms.Panel panelTopBarName;
        private System.Windows.Forms.Panel panelTopBarR;
        private System.Windows.Forms.Panel flowWinState;
        private ButtonControl.ToggleControl btnAlarm;
        private System.Windows.Forms.PictureBox imgAlarm;
        private ButtonControl.ToggleControl btnPin;
        private System.Windows.Forms.PictureBox pictureBox3;
        private ButtonControl.ImgBtnControl btnMin;
        public ButtonControl.ToggleControl btnWinState;
        private ButtonControl.ImgBtnControl btnClose;
        private System.Windows.Forms.Panel panelTopBarL;
        private System.Windows.Forms.Panel panelFZoneL;
        private System.Windows.Forms.Panel panelFZoneT;
        private System.Windows.Forms.Panel panelFZoneB;
        private System.Windows.Forms.Panel panelFZoneR1;
        private System.Windows.Forms.Panel panelFZoneR2;
        private System.Windows.Forms.Panel panelMenu;
        private System.Windows.Forms.Panel panelCombo;
        private System.Windows.Forms.Panel panel19;
        private System.Windows.Forms.Panel panel20;
        private System.Windows.Forms.Panel panel21;
        private System.Windows.Forms.Panel panel22;
        private System.Windows.Forms.Label labelRoomTitle;
        private System.Windows.Forms.Integration.ElementHost element;
        private System.Windows.Forms.Panel panelTZoneR;
        private System.Windows.Forms.Integration.ElementHost elementFind;
        private System.Windows.Forms.Panel panelTZoneSend;
        private System.Windows.Forms.Integration.ElementHost inputElemHost;
        private System.Windows.Forms.Panel panelSecret;
        private System.Windows.Forms.PictureBox pbSecret;
        private System.Windows.Forms.FlowLayoutPanel flpBtns;
        private ButtonControl.ImgBtnControl btnAttachFile;
        private ButtonControl.ImgBtnControl btnEmticon;
        private ButtonControl.ImgBtnControl btnUserAdd;
        private ButtonControl.ImgBtnControl btnLadder;
        private System.Windows.Forms.FlowLayoutPanel flpBtnsRight;
        private ButtonControl.ImgBtnControl btnFileview;
        private ButtonControl.ImgBtnControl btnChatout2;
        private ButtonControl.ToggleControl btnBookmark;
        private ButtonControl.ImgBtnControl btnDwFolder;
        private ButtonControl.ToggleControl btnChatname;
        private ButtonControl.TextButton btnSend;
        private ButtonControl.ImgBtnControl btnEmoji;
        private ButtonControl.ImgBtnControl btnChatnameCancel;
        private ButtonControl.ComboControl comboItem;
        private System.Windows.Forms.TextBox textboxRoomTitle;
        private System.Windows.Forms.Panel panelCheck;
        private ButtonControl.ImgBtnControl btnCheckState;
        private System.Windows.Forms.ContextMenuStrip sysMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Restore;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Move;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Size;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Min;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Max;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Close;
        private ButtonControl.ImgBtnControl btnNotice;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
