namespace CysaRex.PopupWin
{
    partial class Profile
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Profile));
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.splitter7 = new System.Windows.Forms.Splitter();
            this.splitter8 = new System.Windows.Forms.Splitter();
            this.splitter9 = new System.Windows.Forms.Splitter();
            this.splitEdit3 = new System.Windows.Forms.Splitter();
            this.splitEdit2 = new System.Windows.Forms.Splitter();
            this.splitEdit1 = new System.Windows.Forms.Splitter();
            this.splitter6 = new System.Windows.Forms.Splitter();
            this.splitter20 = new System.Windows.Forms.Splitter();
            this.panelTop = new System.Windows.Forms.Panel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.splitter4 = new System.Windows.Forms.Splitter();
            this.panelL = new System.Windows.Forms.Panel();
            this.panelLeftName = new System.Windows.Forms.Panel();
            this.labelName = new System.Windows.Forms.Label();
            this.UserStatePic = new System.Windows.Forms.PictureBox();
            this.panelPrfImg = new System.Windows.Forms.Panel();
            this.imgPrf = new System.Windows.Forms.PictureBox();
            this.splitter13 = new System.Windows.Forms.Splitter();
            this.splitter12 = new System.Windows.Forms.Splitter();
            this.splitter11 = new System.Windows.Forms.Splitter();
            this.splitter10 = new System.Windows.Forms.Splitter();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panelStatus = new System.Windows.Forms.Panel();
            this.panel31 = new System.Windows.Forms.Panel();
            this.labelState = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel30 = new System.Windows.Forms.Panel();
            this.panelAddr = new System.Windows.Forms.Panel();
            this.panel28 = new System.Windows.Forms.Panel();
            this.labelDetailAddr = new System.Windows.Forms.TextBox();
            this.panel29 = new System.Windows.Forms.Panel();
            this.panel25 = new System.Windows.Forms.Panel();
            this.labelAddr = new System.Windows.Forms.TextBox();
            this.imgAddr = new System.Windows.Forms.PictureBox();
            this.panel27 = new System.Windows.Forms.Panel();
            this.splitter19 = new System.Windows.Forms.Splitter();
            this.panelOutEmailAddr = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tbOutEmail = new System.Windows.Forms.TextBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.panelCompEmail = new System.Windows.Forms.Panel();
            this.panel23 = new System.Windows.Forms.Panel();
            this.labelMail = new System.Windows.Forms.TextBox();
            this.imgMail = new System.Windows.Forms.PictureBox();
            this.panel26 = new System.Windows.Forms.Panel();
            this.splitter18 = new System.Windows.Forms.Splitter();
            this.panel17 = new System.Windows.Forms.Panel();
            this.panel18 = new System.Windows.Forms.Panel();
            this.panel19 = new System.Windows.Forms.Panel();
            this.labelFax = new System.Windows.Forms.TextBox();
            this.imgFax = new System.Windows.Forms.PictureBox();
            this.panel20 = new System.Windows.Forms.Panel();
            this.labelPhone = new System.Windows.Forms.TextBox();
            this.imgPhone = new System.Windows.Forms.PictureBox();
            this.panel21 = new System.Windows.Forms.Panel();
            this.splitter17 = new System.Windows.Forms.Splitter();
            this.panel12 = new System.Windows.Forms.Panel();
            this.panel13 = new System.Windows.Forms.Panel();
            this.panel14 = new System.Windows.Forms.Panel();
            this.labelBirth = new System.Windows.Forms.TextBox();
            this.imgBirth = new System.Windows.Forms.PictureBox();
            this.panel15 = new System.Windows.Forms.Panel();
            this.labelMobile = new System.Windows.Forms.TextBox();
            this.imgMobile = new System.Windows.Forms.PictureBox();
            this.panel16 = new System.Windows.Forms.Panel();
            this.splitter16 = new System.Windows.Forms.Splitter();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.labelWork = new System.Windows.Forms.TextBox();
            this.imgWork = new System.Windows.Forms.PictureBox();
            this.panel9 = new System.Windows.Forms.Panel();
            this.labelId = new System.Windows.Forms.TextBox();
            this.imgId = new System.Windows.Forms.PictureBox();
            this.panel11 = new System.Windows.Forms.Panel();
            this.splitter15 = new System.Windows.Forms.Splitter();
            this.panelCompInfo = new System.Windows.Forms.Panel();
            this.splitter14 = new System.Windows.Forms.Splitter();
            this.panel6 = new System.Windows.Forms.Panel();
            this.labelComp = new System.Windows.Forms.TextBox();
            this.imgComp = new System.Windows.Forms.PictureBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sysMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItem_Restore = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Move = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Size = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Min = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Max = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_Close = new System.Windows.Forms.ToolStripMenuItem();
            this.flowBtnPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.splitter3 = new System.Windows.Forms.Splitter();
            this.elementHostResign = new System.Windows.Forms.Integration.ElementHost();
            this.btnPost = new CysaRex.ButtonControl.ImgBtnControl();
            this.btnChat = new CysaRex.ButtonControl.ImgBtnControl();
            this.btnSendEmail = new CysaRex.ButtonControl.ImgBtnControl();
            this.btnMyGroup = new CysaRex.ButtonControl.ImgBtnControl();
            this.btnPrfEdit = new CysaRex.ButtonControl.ImgBtnControl();
            this.btnPersonalInfo = new CysaRex.ButtonControl.ImgBtnControl();
            this.btnClose = new CysaRex.ButtonControl.ImgBtnControl();
            this.panelTop.SuspendLayout();
            this.panelL.SuspendLayout();
            this.panelLeftName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UserStatePic)).BeginInit();
            this.panelPrfImg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgPrf)).BeginInit();
            this.panel4.SuspendLayout();
            this.panelStatus.SuspendLayout();
            this.panel31.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelAddr.SuspendLayout();
            this.panel28.SuspendLayout();
            this.panel25.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgAddr)).BeginInit();
            this.panelOutEmailAddr.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panelCompEmail.SuspendLayout();
            this.panel23.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgMail)).BeginInit();
            this.panel17.SuspendLayout();
            this.panel18.SuspendLayout();
            this.panel19.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgFax)).BeginInit();
            this.panel20.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgPhone)).BeginInit();
            this.panel12.SuspendLayout();
            this.panel13.SuspendLayout();
            this.panel14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgBirth)).BeginInit();
            this.panel15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgMobile)).BeginInit();
            this.panel7.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgWork)).BeginInit();
            this.panel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgId)).BeginInit();
            this.panelCompInfo.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgComp)).BeginInit();
            this.sysMenuStrip.SuspendLayout();
            this.flowBtnPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(76)))), ((int)(((byte)(118)))));
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Enabled = false;
            this.splitter1.Location = new System.Drawing.Point(0, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(636, 1);
            this.splitter1.TabIndex = 8;
            this.splitter1.TabStop = false;
            // 
            // splitter7
            // 
            this.splitter7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(76)))), ((int)(((byte)(118)))));
            this.splitter7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter7.Enabled = false;
            this.splitter7.Location = new System.Drawing.Point(0, 388);
            this.splitter7.Name = "splitter7";
            this.splitter7.Size = new System.Drawing.Size(636, 1);
            this.splitter7.TabIndex = 11;
            this.splitter7.TabStop = false;
            // 
            // splitter8
            // 
            this.splitter8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(76)))), ((int)(((byte)(118)))));
            this.splitter8.Enabled = false;
            this.splitter8.Location = new System.Drawing.Point(0, 1);
            this.splitter8.Name = "splitter8";
            this.splitter8.Size = new System.Drawing.Size(1, 387);
            this.splitter8.TabIndex = 12;
            this.splitter8.TabStop = false;
            // 
            // splitter9
            // 
            this.splitter9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(76)))), ((int)(((byte)(118)))));
            this.splitter9.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter9.Enabled = false;
            this.splitter9.Location = new System.Drawing.Point(635, 1);
            this.splitter9.Name = "splitter9";
            this.splitter9.Size = new System.Drawing.Size(1, 387);
            this.splitter9.TabIndex = 13;
            this.splitter9.TabStop = false;
            // 
            // splitEdit3
            // 
            this.splitEdit3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(207)))), ((int)(((byte)(216)))));
            this.splitEdit3.Enabled = false;
            this.splitEdit3.Location = new System.Drawing.Point(335, 0);
            this.splitEdit3.Margin = new System.Windows.Forms.Padding(0);
            this.splitEdit3.Name = "splitEdit3";
            this.splitEdit3.Size = new System.Drawing.Size(1, 44);
            this.splitEdit3.TabIndex = 8;
            this.splitEdit3.TabStop = false;
            this.splitEdit3.Visible = false;
            // 
            // splitEdit2
            // 
            this.splitEdit2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(207)))), ((int)(((byte)(216)))));
            this.splitEdit2.Enabled = false;
            this.splitEdit2.Location = new System.Drawing.Point(279, 0);
            this.splitEdit2.Margin = new System.Windows.Forms.Padding(0);
            this.splitEdit2.Name = "splitEdit2";
            this.splitEdit2.Size = new System.Drawing.Size(1, 44);
            this.splitEdit2.TabIndex = 8;
            this.splitEdit2.TabStop = false;
            this.splitEdit2.Visible = false;
            // 
            // splitEdit1
            // 
            this.splitEdit1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(207)))), ((int)(((byte)(216)))));
            this.splitEdit1.Enabled = false;
            this.splitEdit1.Location = new System.Drawing.Point(223, 0);
            this.splitEdit1.Margin = new System.Windows.Forms.Padding(0);
            this.splitEdit1.Name = "splitEdit1";
            this.splitEdit1.Size = new System.Drawing.Size(1, 44);
            this.splitEdit1.TabIndex = 6;
            this.splitEdit1.TabStop = false;
            // 
            // splitter6
            // 
            this.splitter6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(207)))), ((int)(((byte)(216)))));
            this.splitter6.Enabled = false;
            this.splitter6.Location = new System.Drawing.Point(111, 0);
            this.splitter6.Margin = new System.Windows.Forms.Padding(0);
            this.splitter6.Name = "splitter6";
            this.splitter6.Size = new System.Drawing.Size(1, 44);
            this.splitter6.TabIndex = 1;
            this.splitter6.TabStop = false;
            // 
            // splitter20
            // 
            this.splitter20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(207)))), ((int)(((byte)(216)))));
            this.splitter20.Enabled = false;
            this.splitter20.Location = new System.Drawing.Point(55, 0);
            this.splitter20.Margin = new System.Windows.Forms.Padding(0);
            this.splitter20.Name = "splitter20";
            this.splitter20.Size = new System.Drawing.Size(1, 44);
            this.splitter20.TabIndex = 20;
            this.splitter20.TabStop = false;
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(106)))), ((int)(((byte)(178)))));
            this.panelTop.Controls.Add(this.btnClose);
            this.panelTop.Controls.Add(this.labelTitle);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(1, 1);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(634, 34);
            this.panelTop.TabIndex = 16;
            this.panelTop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTop_MouseDown);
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
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = global::CysaRex.Properties.Resources.Popup_Btn_Tooltip_Profile;
            this.labelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTop_MouseDown);
            // 
            // splitter4
            // 
            this.splitter4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(207)))), ((int)(((byte)(216)))));
            this.splitter4.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter4.Location = new System.Drawing.Point(1, 79);
            this.splitter4.Name = "splitter4";
            this.splitter4.Size = new System.Drawing.Size(634, 1);
            this.splitter4.TabIndex = 18;
            this.splitter4.TabStop = false;
            // 
            // panelL
            // 
            this.panelL.BackColor = System.Drawing.Color.Transparent;
            this.panelL.Controls.Add(this.panelLeftName);
            this.panelL.Controls.Add(this.panelPrfImg);
            this.panelL.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelL.Location = new System.Drawing.Point(1, 80);
            this.panelL.Name = "panelL";
            this.panelL.Size = new System.Drawing.Size(194, 308);
            this.panelL.TabIndex = 19;
            // 
            // panelLeftName
            // 
            this.panelLeftName.Controls.Add(this.labelName);
            this.panelLeftName.Controls.Add(this.UserStatePic);
            this.panelLeftName.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLeftName.Location = new System.Drawing.Point(0, 267);
            this.panelLeftName.Name = "panelLeftName";
            this.panelLeftName.Size = new System.Drawing.Size(194, 41);
            this.panelLeftName.TabIndex = 22;
            // 
            // labelName
            // 
            this.labelName.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelName.Location = new System.Drawing.Point(47, 2);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(144, 39);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "-";
            // 
            // UserStatePic
            // 
            this.UserStatePic.Location = new System.Drawing.Point(31, 0);
            this.UserStatePic.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.UserStatePic.MaximumSize = new System.Drawing.Size(16, 14);
            this.UserStatePic.MinimumSize = new System.Drawing.Size(16, 14);
            this.UserStatePic.Name = "UserStatePic";
            this.UserStatePic.Size = new System.Drawing.Size(16, 14);
            this.UserStatePic.TabIndex = 1;
            this.UserStatePic.TabStop = false;
            // 
            // panelPrfImg
            // 
            this.panelPrfImg.BackColor = System.Drawing.Color.Transparent;
            this.panelPrfImg.Controls.Add(this.imgPrf);
            this.panelPrfImg.Controls.Add(this.splitter13);
            this.panelPrfImg.Controls.Add(this.splitter12);
            this.panelPrfImg.Controls.Add(this.splitter11);
            this.panelPrfImg.Controls.Add(this.splitter10);
            this.panelPrfImg.Location = new System.Drawing.Point(31, 27);
            this.panelPrfImg.Name = "panelPrfImg";
            this.panelPrfImg.Size = new System.Drawing.Size(132, 172);
            this.panelPrfImg.TabIndex = 21;
            // 
            // imgPrf
            // 
            this.imgPrf.BackColor = System.Drawing.Color.Transparent;
            this.imgPrf.ImageLocation = "";
            this.imgPrf.Location = new System.Drawing.Point(2, 2);
            this.imgPrf.Name = "imgPrf";
            this.imgPrf.Size = new System.Drawing.Size(128, 168);
            this.imgPrf.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgPrf.TabIndex = 4;
            this.imgPrf.TabStop = false;
            // 
            // splitter13
            // 
            this.splitter13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(207)))), ((int)(((byte)(216)))));
            this.splitter13.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter13.Enabled = false;
            this.splitter13.Location = new System.Drawing.Point(1, 171);
            this.splitter13.Name = "splitter13";
            this.splitter13.Size = new System.Drawing.Size(130, 1);
            this.splitter13.TabIndex = 3;
            this.splitter13.TabStop = false;
            // 
            // splitter12
            // 
            this.splitter12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(207)))), ((int)(((byte)(216)))));
            this.splitter12.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter12.Enabled = false;
            this.splitter12.Location = new System.Drawing.Point(1, 0);
            this.splitter12.Name = "splitter12";
            this.splitter12.Size = new System.Drawing.Size(130, 1);
            this.splitter12.TabIndex = 2;
            this.splitter12.TabStop = false;
            // 
            // splitter11
            // 
            this.splitter11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(207)))), ((int)(((byte)(216)))));
            this.splitter11.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter11.Enabled = false;
            this.splitter11.Location = new System.Drawing.Point(131, 0);
            this.splitter11.Name = "splitter11";
            this.splitter11.Size = new System.Drawing.Size(1, 172);
            this.splitter11.TabIndex = 1;
            this.splitter11.TabStop = false;
            // 
            // splitter10
            // 
            this.splitter10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(207)))), ((int)(((byte)(216)))));
            this.splitter10.Enabled = false;
            this.splitter10.Location = new System.Drawing.Point(0, 0);
            this.splitter10.Name = "splitter10";
            this.splitter10.Size = new System.Drawing.Size(1, 172);
            this.splitter10.TabIndex = 0;
            this.splitter10.TabStop = false;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Controls.Add(this.panelStatus);
            this.panel4.Controls.Add(this.panelAddr);
            this.panel4.Controls.Add(this.panelOutEmailAddr);
            this.panel4.Controls.Add(this.panelCompEmail);
            this.panel4.Controls.Add(this.panel17);
            this.panel4.Controls.Add(this.panel12);
            this.panel4.Controls.Add(this.panel7);
            this.panel4.Controls.Add(this.panelCompInfo);
            this.panel4.Controls.Add(this.panel5);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(195, 80);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(420, 308);
            this.panel4.TabIndex = 20;
            // 
            // panelStatus
            // 
            this.panelStatus.Controls.Add(this.panel31);
            this.panelStatus.Controls.Add(this.panel30);
            this.panelStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelStatus.Location = new System.Drawing.Point(0, 260);
            this.panelStatus.Name = "panelStatus";
            this.panelStatus.Size = new System.Drawing.Size(420, 33);
            this.panelStatus.TabIndex = 7;
            // 
            // panel31
            // 
            this.panel31.Controls.Add(this.labelState);
            this.panel31.Controls.Add(this.pictureBox1);
            this.panel31.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel31.Location = new System.Drawing.Point(0, 8);
            this.panel31.Name = "panel31";
            this.panel31.Size = new System.Drawing.Size(420, 17);
            this.panel31.TabIndex = 1;
            // 
            // labelState
            // 
            this.labelState.BackColor = System.Drawing.Color.White;
            this.labelState.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.labelState.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelState.Location = new System.Drawing.Point(20, 3);
            this.labelState.Margin = new System.Windows.Forms.Padding(100, 3, 200, 3);
            this.labelState.MaxLength = 25;
            this.labelState.Name = "labelState";
            this.labelState.ReadOnly = true;
            this.labelState.Size = new System.Drawing.Size(400, 14);
            this.labelState.TabIndex = 1;
            this.labelState.Text = "-";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = global::CysaRex.Properties.Resources.ico_status;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 17);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // panel30
            // 
            this.panel30.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel30.Location = new System.Drawing.Point(0, 0);
            this.panel30.Name = "panel30";
            this.panel30.Size = new System.Drawing.Size(420, 8);
            this.panel30.TabIndex = 0;
            // 
            // panelAddr
            // 
            this.panelAddr.BackColor = System.Drawing.Color.Transparent;
            this.panelAddr.Controls.Add(this.panel28);
            this.panelAddr.Controls.Add(this.panel25);
            this.panelAddr.Controls.Add(this.panel27);
            this.panelAddr.Controls.Add(this.splitter19);
            this.panelAddr.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAddr.Location = new System.Drawing.Point(0, 210);
            this.panelAddr.Name = "panelAddr";
            this.panelAddr.Size = new System.Drawing.Size(420, 50);
            this.panelAddr.TabIndex = 6;
            // 
            // panel28
            // 
            this.panel28.Controls.Add(this.labelDetailAddr);
            this.panel28.Controls.Add(this.panel29);
            this.panel28.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel28.Location = new System.Drawing.Point(0, 25);
            this.panel28.Name = "panel28";
            this.panel28.Size = new System.Drawing.Size(420, 17);
            this.panel28.TabIndex = 5;
            // 
            // labelDetailAddr
            // 
            this.labelDetailAddr.BackColor = System.Drawing.Color.White;
            this.labelDetailAddr.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.labelDetailAddr.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelDetailAddr.Location = new System.Drawing.Point(20, 3);
            this.labelDetailAddr.Margin = new System.Windows.Forms.Padding(100, 3, 200, 3);
            this.labelDetailAddr.Name = "labelDetailAddr";
            this.labelDetailAddr.ReadOnly = true;
            this.labelDetailAddr.Size = new System.Drawing.Size(400, 14);
            this.labelDetailAddr.TabIndex = 11;
            this.labelDetailAddr.Text = "-";
            // 
            // panel29
            // 
            this.panel29.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel29.Enabled = false;
            this.panel29.Location = new System.Drawing.Point(0, 0);
            this.panel29.Name = "panel29";
            this.panel29.Size = new System.Drawing.Size(20, 17);
            this.panel29.TabIndex = 0;
            // 
            // panel25
            // 
            this.panel25.Controls.Add(this.labelAddr);
            this.panel25.Controls.Add(this.imgAddr);
            this.panel25.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel25.Location = new System.Drawing.Point(0, 8);
            this.panel25.Name = "panel25";
            this.panel25.Size = new System.Drawing.Size(420, 17);
            this.panel25.TabIndex = 4;
            // 
            // labelAddr
            // 
            this.labelAddr.BackColor = System.Drawing.Color.White;
            this.labelAddr.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.labelAddr.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelAddr.Location = new System.Drawing.Point(20, 3);
            this.labelAddr.Margin = new System.Windows.Forms.Padding(100, 3, 200, 3);
            this.labelAddr.Name = "labelAddr";
            this.labelAddr.ReadOnly = true;
            this.labelAddr.Size = new System.Drawing.Size(400, 14);
            this.labelAddr.TabIndex = 10;
            this.labelAddr.Text = "-";
            // 
            // imgAddr
            // 
            this.imgAddr.Dock = System.Windows.Forms.DockStyle.Left;
            this.imgAddr.Image = global::CysaRex.Properties.Resources.ico_book;
            this.imgAddr.ImageLocation = "";
            this.imgAddr.Location = new System.Drawing.Point(0, 0);
            this.imgAddr.Name = "imgAddr";
            this.imgAddr.Size = new System.Drawing.Size(20, 17);
            this.imgAddr.TabIndex = 5;
            this.imgAddr.TabStop = false;
            // 
            // panel27
            // 
            this.panel27.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel27.Enabled = false;
            this.panel27.Location = new System.Drawing.Point(0, 0);
            this.panel27.Name = "panel27";
            this.panel27.Size = new System.Drawing.Size(420, 8);
            this.panel27.TabIndex = 2;
            // 
            // splitter19
            // 
            this.splitter19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.splitter19.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter19.Enabled = false;
            this.splitter19.Location = new System.Drawing.Point(0, 49);
            this.splitter19.Name = "splitter19";
            this.splitter19.Size = new System.Drawing.Size(420, 1);
            this.splitter19.TabIndex = 1;
            this.splitter19.TabStop = false;
            // 
            // panelOutEmailAddr
            // 
            this.panelOutEmailAddr.BackColor = System.Drawing.Color.Transparent;
            this.panelOutEmailAddr.Controls.Add(this.panel2);
            this.panelOutEmailAddr.Controls.Add(this.panel3);
            this.panelOutEmailAddr.Controls.Add(this.splitter2);
            this.panelOutEmailAddr.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOutEmailAddr.Location = new System.Drawing.Point(0, 177);
            this.panelOutEmailAddr.Name = "panelOutEmailAddr";
            this.panelOutEmailAddr.Size = new System.Drawing.Size(420, 33);
            this.panelOutEmailAddr.TabIndex = 6;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tbOutEmail);
            this.panel2.Controls.Add(this.pictureBox2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 8);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(420, 17);
            this.panel2.TabIndex = 4;
            // 
            // tbOutEmail
            // 
            this.tbOutEmail.BackColor = System.Drawing.Color.White;
            this.tbOutEmail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbOutEmail.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tbOutEmail.Location = new System.Drawing.Point(20, 3);
            this.tbOutEmail.Margin = new System.Windows.Forms.Padding(100, 3, 200, 3);
            this.tbOutEmail.Name = "tbOutEmail";
            this.tbOutEmail.ReadOnly = true;
            this.tbOutEmail.Size = new System.Drawing.Size(400, 14);
            this.tbOutEmail.TabIndex = 9;
            this.tbOutEmail.Text = "-";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox2.Image = global::CysaRex.Properties.Resources.ico_mail;
            this.pictureBox2.ImageLocation = "";
            this.pictureBox2.Location = new System.Drawing.Point(0, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(20, 17);
            this.pictureBox2.TabIndex = 5;
            this.pictureBox2.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Enabled = false;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(420, 8);
            this.panel3.TabIndex = 2;
            // 
            // splitter2
            // 
            this.splitter2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter2.Enabled = false;
            this.splitter2.Location = new System.Drawing.Point(0, 32);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(420, 1);
            this.splitter2.TabIndex = 1;
            this.splitter2.TabStop = false;
            // 
            // panelCompEmail
            // 
            this.panelCompEmail.BackColor = System.Drawing.Color.Transparent;
            this.panelCompEmail.Controls.Add(this.panel23);
            this.panelCompEmail.Controls.Add(this.panel26);
            this.panelCompEmail.Controls.Add(this.splitter18);
            this.panelCompEmail.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCompEmail.Location = new System.Drawing.Point(0, 144);
            this.panelCompEmail.Name = "panelCompEmail";
            this.panelCompEmail.Size = new System.Drawing.Size(420, 33);
            this.panelCompEmail.TabIndex = 5;
            // 
            // panel23
            // 
            this.panel23.Controls.Add(this.labelMail);
            this.panel23.Controls.Add(this.imgMail);
            this.panel23.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel23.Location = new System.Drawing.Point(0, 8);
            this.panel23.Name = "panel23";
            this.panel23.Size = new System.Drawing.Size(420, 17);
            this.panel23.TabIndex = 4;
            // 
            // labelMail
            // 
            this.labelMail.BackColor = System.Drawing.Color.White;
            this.labelMail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.labelMail.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelMail.Location = new System.Drawing.Point(20, 3);
            this.labelMail.Margin = new System.Windows.Forms.Padding(100, 3, 200, 3);
            this.labelMail.Name = "labelMail";
            this.labelMail.ReadOnly = true;
            this.labelMail.Size = new System.Drawing.Size(400, 14);
            this.labelMail.TabIndex = 9;
            this.labelMail.Text = "-";
            // 
            // imgMail
            // 
            this.imgMail.Dock = System.Windows.Forms.DockStyle.Left;
            this.imgMail.Image = global::CysaRex.Properties.Resources.ico_mail;
            this.imgMail.ImageLocation = "";
            this.imgMail.Location = new System.Drawing.Point(0, 0);
            this.imgMail.Name = "imgMail";
            this.imgMail.Size = new System.Drawing.Size(20, 17);
            this.imgMail.TabIndex = 5;
            this.imgMail.TabStop = false;
            // 
            // panel26
            // 
            this.panel26.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel26.Enabled = false;
            this.panel26.Location = new System.Drawing.Point(0, 0);
            this.panel26.Name = "panel26";
            this.panel26.Size = new System.Drawing.Size(420, 8);
            this.panel26.TabIndex = 2;
            // 
            // splitter18
            // 
            this.splitter18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.splitter18.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter18.Enabled = false;
            this.splitter18.Location = new System.Drawing.Point(0, 32);
            this.splitter18.Name = "splitter18";
            this.splitter18.Size = new System.Drawing.Size(420, 1);
            this.splitter18.TabIndex = 1;
            this.splitter18.TabStop = false;
            // 
            // panel17
            // 
            this.panel17.BackColor = System.Drawing.Color.Transparent;
            this.panel17.Controls.Add(this.panel18);
            this.panel17.Controls.Add(this.panel21);
            this.panel17.Controls.Add(this.splitter17);
            this.panel17.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel17.Location = new System.Drawing.Point(0, 111);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(420, 33);
            this.panel17.TabIndex = 4;
            // 
            // panel18
            // 
            this.panel18.Controls.Add(this.panel19);
            this.panel18.Controls.Add(this.panel20);
            this.panel18.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel18.Location = new System.Drawing.Point(0, 8);
            this.panel18.Name = "panel18";
            this.panel18.Size = new System.Drawing.Size(420, 17);
            this.panel18.TabIndex = 4;
            // 
            // panel19
            // 
            this.panel19.Controls.Add(this.labelFax);
            this.panel19.Controls.Add(this.imgFax);
            this.panel19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel19.Location = new System.Drawing.Point(230, 0);
            this.panel19.Name = "panel19";
            this.panel19.Size = new System.Drawing.Size(190, 17);
            this.panel19.TabIndex = 1;
            // 
            // labelFax
            // 
            this.labelFax.BackColor = System.Drawing.Color.White;
            this.labelFax.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.labelFax.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelFax.Location = new System.Drawing.Point(20, 3);
            this.labelFax.Margin = new System.Windows.Forms.Padding(100, 3, 200, 3);
            this.labelFax.Name = "labelFax";
            this.labelFax.ReadOnly = true;
            this.labelFax.Size = new System.Drawing.Size(170, 14);
            this.labelFax.TabIndex = 8;
            this.labelFax.Text = "-";
            // 
            // imgFax
            // 
            this.imgFax.Dock = System.Windows.Forms.DockStyle.Left;
            this.imgFax.Image = global::CysaRex.Properties.Resources.ico_fax;
            this.imgFax.ImageLocation = "";
            this.imgFax.Location = new System.Drawing.Point(0, 0);
            this.imgFax.Name = "imgFax";
            this.imgFax.Size = new System.Drawing.Size(20, 17);
            this.imgFax.TabIndex = 5;
            this.imgFax.TabStop = false;
            // 
            // panel20
            // 
            this.panel20.Controls.Add(this.labelPhone);
            this.panel20.Controls.Add(this.imgPhone);
            this.panel20.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel20.Location = new System.Drawing.Point(0, 0);
            this.panel20.Name = "panel20";
            this.panel20.Size = new System.Drawing.Size(230, 17);
            this.panel20.TabIndex = 0;
            // 
            // labelPhone
            // 
            this.labelPhone.BackColor = System.Drawing.Color.White;
            this.labelPhone.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.labelPhone.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelPhone.Location = new System.Drawing.Point(20, 3);
            this.labelPhone.Margin = new System.Windows.Forms.Padding(100, 3, 200, 3);
            this.labelPhone.Name = "labelPhone";
            this.labelPhone.ReadOnly = true;
            this.labelPhone.Size = new System.Drawing.Size(210, 14);
            this.labelPhone.TabIndex = 8;
            this.labelPhone.Text = "-";
            // 
            // imgPhone
            // 
            this.imgPhone.Dock = System.Windows.Forms.DockStyle.Left;
            this.imgPhone.Image = global::CysaRex.Properties.Resources.ico_tele;
            this.imgPhone.ImageLocation = "";
            this.imgPhone.Location = new System.Drawing.Point(0, 0);
            this.imgPhone.Name = "imgPhone";
            this.imgPhone.Size = new System.Drawing.Size(20, 17);
            this.imgPhone.TabIndex = 3;
            this.imgPhone.TabStop = false;
            // 
            // panel21
            // 
            this.panel21.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel21.Enabled = false;
            this.panel21.Location = new System.Drawing.Point(0, 0);
            this.panel21.Name = "panel21";
            this.panel21.Size = new System.Drawing.Size(420, 8);
            this.panel21.TabIndex = 2;
            // 
            // splitter17
            // 
            this.splitter17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.splitter17.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter17.Enabled = false;
            this.splitter17.Location = new System.Drawing.Point(0, 32);
            this.splitter17.Name = "splitter17";
            this.splitter17.Size = new System.Drawing.Size(420, 1);
            this.splitter17.TabIndex = 1;
            this.splitter17.TabStop = false;
            // 
            // panel12
            // 
            this.panel12.BackColor = System.Drawing.Color.Transparent;
            this.panel12.Controls.Add(this.panel13);
            this.panel12.Controls.Add(this.panel16);
            this.panel12.Controls.Add(this.splitter16);
            this.panel12.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel12.Location = new System.Drawing.Point(0, 78);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(420, 33);
            this.panel12.TabIndex = 3;
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.panel14);
            this.panel13.Controls.Add(this.panel15);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel13.Location = new System.Drawing.Point(0, 8);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(420, 17);
            this.panel13.TabIndex = 4;
            // 
            // panel14
            // 
            this.panel14.Controls.Add(this.labelBirth);
            this.panel14.Controls.Add(this.imgBirth);
            this.panel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel14.Location = new System.Drawing.Point(230, 0);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(190, 17);
            this.panel14.TabIndex = 1;
            // 
            // labelBirth
            // 
            this.labelBirth.BackColor = System.Drawing.Color.White;
            this.labelBirth.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.labelBirth.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelBirth.Location = new System.Drawing.Point(20, 3);
            this.labelBirth.Margin = new System.Windows.Forms.Padding(100, 3, 200, 3);
            this.labelBirth.Name = "labelBirth";
            this.labelBirth.ReadOnly = true;
            this.labelBirth.Size = new System.Drawing.Size(170, 14);
            this.labelBirth.TabIndex = 7;
            this.labelBirth.Text = "-";
            // 
            // imgBirth
            // 
            this.imgBirth.Dock = System.Windows.Forms.DockStyle.Left;
            this.imgBirth.Image = global::CysaRex.Properties.Resources.ico_cake;
            this.imgBirth.ImageLocation = "";
            this.imgBirth.Location = new System.Drawing.Point(0, 0);
            this.imgBirth.Name = "imgBirth";
            this.imgBirth.Size = new System.Drawing.Size(20, 17);
            this.imgBirth.TabIndex = 5;
            this.imgBirth.TabStop = false;
            // 
            // panel15
            // 
            this.panel15.Controls.Add(this.labelMobile);
            this.panel15.Controls.Add(this.imgMobile);
            this.panel15.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel15.Location = new System.Drawing.Point(0, 0);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(230, 17);
            this.panel15.TabIndex = 0;
            // 
            // labelMobile
            // 
            this.labelMobile.BackColor = System.Drawing.Color.White;
            this.labelMobile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.labelMobile.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelMobile.Location = new System.Drawing.Point(20, 3);
            this.labelMobile.Margin = new System.Windows.Forms.Padding(100, 3, 200, 3);
            this.labelMobile.Name = "labelMobile";
            this.labelMobile.ReadOnly = true;
            this.labelMobile.Size = new System.Drawing.Size(210, 14);
            this.labelMobile.TabIndex = 7;
            this.labelMobile.Text = "-";
            // 
            // imgMobile
            // 
            this.imgMobile.Dock = System.Windows.Forms.DockStyle.Left;
            this.imgMobile.Image = global::CysaRex.Properties.Resources.ico_phone;
            this.imgMobile.ImageLocation = "";
            this.imgMobile.Location = new System.Drawing.Point(0, 0);
            this.imgMobile.Name = "imgMobile";
            this.imgMobile.Size = new System.Drawing.Size(20, 17);
            this.imgMobile.TabIndex = 3;
            this.imgMobile.TabStop = false;
            // 
            // panel16
            // 
            this.panel16.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel16.Enabled = false;
            this.panel16.Location = new System.Drawing.Point(0, 0);
            this.panel16.Name = "panel16";
            this.panel16.Size = new System.Drawing.Size(420, 8);
            this.panel16.TabIndex = 2;
            // 
            // splitter16
            // 
            this.splitter16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.splitter16.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter16.Enabled = false;
            this.splitter16.Location = new System.Drawing.Point(0, 32);
            this.splitter16.Name = "splitter16";
            this.splitter16.Size = new System.Drawing.Size(420, 1);
            this.splitter16.TabIndex = 1;
            this.splitter16.TabStop = false;
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.Transparent;
            this.panel7.Controls.Add(this.panel8);
            this.panel7.Controls.Add(this.panel11);
            this.panel7.Controls.Add(this.splitter15);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(0, 45);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(420, 33);
            this.panel7.TabIndex = 2;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.panel10);
            this.panel8.Controls.Add(this.panel9);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel8.Location = new System.Drawing.Point(0, 8);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(420, 17);
            this.panel8.TabIndex = 4;
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.labelWork);
            this.panel10.Controls.Add(this.imgWork);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel10.Location = new System.Drawing.Point(230, 0);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(190, 17);
            this.panel10.TabIndex = 1;
            // 
            // labelWork
            // 
            this.labelWork.BackColor = System.Drawing.Color.White;
            this.labelWork.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.labelWork.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelWork.Location = new System.Drawing.Point(20, 3);
            this.labelWork.Margin = new System.Windows.Forms.Padding(100, 3, 200, 3);
            this.labelWork.Name = "labelWork";
            this.labelWork.ReadOnly = true;
            this.labelWork.Size = new System.Drawing.Size(170, 14);
            this.labelWork.TabIndex = 6;
            this.labelWork.Text = "-";
            // 
            // imgWork
            // 
            this.imgWork.Dock = System.Windows.Forms.DockStyle.Left;
            this.imgWork.Image = global::CysaRex.Properties.Resources.ico_com;
            this.imgWork.ImageLocation = "";
            this.imgWork.Location = new System.Drawing.Point(0, 0);
            this.imgWork.Name = "imgWork";
            this.imgWork.Size = new System.Drawing.Size(20, 17);
            this.imgWork.TabIndex = 5;
            this.imgWork.TabStop = false;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.labelId);
            this.panel9.Controls.Add(this.imgId);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel9.Location = new System.Drawing.Point(0, 0);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(230, 17);
            this.panel9.TabIndex = 0;
            // 
            // labelId
            // 
            this.labelId.BackColor = System.Drawing.Color.White;
            this.labelId.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.labelId.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelId.Location = new System.Drawing.Point(20, 3);
            this.labelId.Margin = new System.Windows.Forms.Padding(100, 3, 200, 3);
            this.labelId.Name = "labelId";
            this.labelId.ReadOnly = true;
            this.labelId.Size = new System.Drawing.Size(210, 14);
            this.labelId.TabIndex = 4;
            this.labelId.Text = "-";
            // 
            // imgId
            // 
            this.imgId.Dock = System.Windows.Forms.DockStyle.Left;
            this.imgId.Image = global::CysaRex.Properties.Resources.ico_man;
            this.imgId.ImageLocation = "";
            this.imgId.Location = new System.Drawing.Point(0, 0);
            this.imgId.Name = "imgId";
            this.imgId.Size = new System.Drawing.Size(20, 17);
            this.imgId.TabIndex = 3;
            this.imgId.TabStop = false;
            // 
            // panel11
            // 
            this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel11.Enabled = false;
            this.panel11.Location = new System.Drawing.Point(0, 0);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(420, 8);
            this.panel11.TabIndex = 2;
            // 
            // splitter15
            // 
            this.splitter15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.splitter15.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter15.Enabled = false;
            this.splitter15.Location = new System.Drawing.Point(0, 32);
            this.splitter15.Name = "splitter15";
            this.splitter15.Size = new System.Drawing.Size(420, 1);
            this.splitter15.TabIndex = 1;
            this.splitter15.TabStop = false;
            // 
            // panelCompInfo
            // 
            this.panelCompInfo.BackColor = System.Drawing.Color.Transparent;
            this.panelCompInfo.Controls.Add(this.splitter14);
            this.panelCompInfo.Controls.Add(this.panel6);
            this.panelCompInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCompInfo.Location = new System.Drawing.Point(0, 20);
            this.panelCompInfo.Name = "panelCompInfo";
            this.panelCompInfo.Size = new System.Drawing.Size(420, 25);
            this.panelCompInfo.TabIndex = 1;
            // 
            // splitter14
            // 
            this.splitter14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.splitter14.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter14.Enabled = false;
            this.splitter14.Location = new System.Drawing.Point(0, 24);
            this.splitter14.Name = "splitter14";
            this.splitter14.Size = new System.Drawing.Size(420, 1);
            this.splitter14.TabIndex = 1;
            this.splitter14.TabStop = false;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.labelComp);
            this.panel6.Controls.Add(this.imgComp);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(0, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(420, 17);
            this.panel6.TabIndex = 0;
            // 
            // labelComp
            // 
            this.labelComp.BackColor = System.Drawing.Color.White;
            this.labelComp.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.labelComp.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelComp.Location = new System.Drawing.Point(20, 3);
            this.labelComp.Margin = new System.Windows.Forms.Padding(100, 3, 200, 3);
            this.labelComp.Name = "labelComp";
            this.labelComp.ReadOnly = true;
            this.labelComp.Size = new System.Drawing.Size(400, 14);
            this.labelComp.TabIndex = 1;
            this.labelComp.Text = "-";
            // 
            // imgComp
            // 
            this.imgComp.Dock = System.Windows.Forms.DockStyle.Left;
            this.imgComp.Image = global::CysaRex.Properties.Resources.ico_building;
            this.imgComp.ImageLocation = "";
            this.imgComp.Location = new System.Drawing.Point(0, 0);
            this.imgComp.Name = "imgComp";
            this.imgComp.Size = new System.Drawing.Size(20, 17);
            this.imgComp.TabIndex = 0;
            this.imgComp.TabStop = false;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Transparent;
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Enabled = false;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(420, 20);
            this.panel5.TabIndex = 0;
            // 
            // contextMenu
            // 
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(61, 4);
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
            // flowBtnPanel
            // 
            this.flowBtnPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.flowBtnPanel.Controls.Add(this.btnPost);
            this.flowBtnPanel.Controls.Add(this.splitter20);
            this.flowBtnPanel.Controls.Add(this.btnChat);
            this.flowBtnPanel.Controls.Add(this.splitter6);
            this.flowBtnPanel.Controls.Add(this.btnSendEmail);
            this.flowBtnPanel.Controls.Add(this.splitter3);
            this.flowBtnPanel.Controls.Add(this.btnMyGroup);
            this.flowBtnPanel.Controls.Add(this.splitEdit1);
            this.flowBtnPanel.Controls.Add(this.btnPrfEdit);
            this.flowBtnPanel.Controls.Add(this.splitEdit2);
            this.flowBtnPanel.Controls.Add(this.btnPersonalInfo);
            this.flowBtnPanel.Controls.Add(this.splitEdit3);
            this.flowBtnPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowBtnPanel.Location = new System.Drawing.Point(1, 35);
            this.flowBtnPanel.Name = "flowBtnPanel";
            this.flowBtnPanel.Size = new System.Drawing.Size(634, 44);
            this.flowBtnPanel.TabIndex = 21;
            // 
            // splitter3
            // 
            this.splitter3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(207)))), ((int)(((byte)(216)))));
            this.splitter3.Enabled = false;
            this.splitter3.Location = new System.Drawing.Point(167, 0);
            this.splitter3.Margin = new System.Windows.Forms.Padding(0);
            this.splitter3.Name = "splitter3";
            this.splitter3.Size = new System.Drawing.Size(1, 44);
            this.splitter3.TabIndex = 24;
            this.splitter3.TabStop = false;
            // 
            // elementHostResign
            // 
            this.elementHostResign.Dock = System.Windows.Forms.DockStyle.Left;
            this.elementHostResign.Location = new System.Drawing.Point(615, 80);
            this.elementHostResign.Margin = new System.Windows.Forms.Padding(0);
            this.elementHostResign.Name = "elementHostResign";
            this.elementHostResign.Size = new System.Drawing.Size(420, 308);
            this.elementHostResign.TabIndex = 23;
            this.elementHostResign.Visible = false;
            this.elementHostResign.Child = null;
            // 
            // btnPost
            // 
            this.btnPost.BackColor = System.Drawing.Color.Transparent;
            this.btnPost.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPost.BgColorChange = false;
            this.btnPost.DefaultBg = System.Drawing.Color.Empty;
            this.btnPost.DefImg = null;
            this.btnPost.DefImgUri = "Resources\\Img\\Popup\\ico_mess_normal.png";
            this.btnPost.DefImgUriBrown = "Resources\\Img\\Popup\\Brown\\ico_chet_normal.png";
            this.btnPost.DefImgUriGray = "Resources\\Img\\Popup\\Gray\\ico_chet_normal.png";
            this.btnPost.DefImgUriGreen = "Resources\\Img\\Popup\\Green\\ico_chet_normal.png";
            this.btnPost.DefImgUriOrange = "Resources\\Img\\Popup\\Orange\\ico_chet_normal.png";
            this.btnPost.DisableBg = System.Drawing.Color.Empty;
            this.btnPost.DisableImg = null;
            this.btnPost.DisableImgUri = "Resources\\Img\\Popup\\ico_mess_dis.png";
            this.btnPost.DownImg = null;
            this.btnPost.DownImgUri = "Resources\\Img\\Popup\\ico_mess_down.png";
            this.btnPost.DownImgUriBrown = "Resources\\Img\\Popup\\Brown\\ico_chet_down.png";
            this.btnPost.DownImgUriGray = "Resources\\Img\\Popup\\Gray\\ico_chet_down.png";
            this.btnPost.DownImgUriGreen = "Resources\\Img\\Popup\\Green\\ico_chet_down.png";
            this.btnPost.DownImgUriOrange = "Resources\\Img\\Popup\\Orange\\ico_chet_down.png";
            this.btnPost.IsImgPadding = false;
            this.btnPost.IsTheme = false;
            this.btnPost.Location = new System.Drawing.Point(0, 0);
            this.btnPost.Margin = new System.Windows.Forms.Padding(0);
            this.btnPost.MouseDownBg = System.Drawing.Color.Empty;
            this.btnPost.MouseOverBg = System.Drawing.Color.Empty;
            this.btnPost.Name = "btnPost";
            this.btnPost.OverImg = null;
            this.btnPost.OverImgUri = "Resources\\Img\\Popup\\ico_mess_dis.png";
            this.btnPost.OverImgUriBrown = "Resources\\Img\\Popup\\Brown\\ico_chet_over.png";
            this.btnPost.OverImgUriGray = "Resources\\Img\\Popup\\Gray\\ico_chet_over.png";
            this.btnPost.OverImgUriGreen = "Resources\\Img\\Popup\\Green\\ico_chet_over.png";
            this.btnPost.OverImgUriOrange = "Resources\\Img\\Popup\\Orange\\ico_chet_over.png";
            this.btnPost.Size = new System.Drawing.Size(55, 44);
            this.btnPost.TabIndex = 21;
            this.btnPost.Tip = global::CysaRex.Properties.Resources.ProfileForm_Msg;
            this.btnPost.Click += new System.EventHandler(this.btnPost_Click);
            // 
            // btnChat
            // 
            this.btnChat.BackColor = System.Drawing.Color.Transparent;
            this.btnChat.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnChat.BgColorChange = false;
            this.btnChat.DefaultBg = System.Drawing.Color.Empty;
            this.btnChat.DefImg = null;
            this.btnChat.DefImgUri = "Resources\\Img\\Popup\\ico_chet_normal.png";
            this.btnChat.DefImgUriBrown = "Resources\\Img\\Popup\\Brown\\ico_chet_normal.png";
            this.btnChat.DefImgUriGray = "Resources\\Img\\Popup\\Gray\\ico_chet_normal.png";
            this.btnChat.DefImgUriGreen = "Resources\\Img\\Popup\\Green\\ico_chet_normal.png";
            this.btnChat.DefImgUriOrange = "Resources\\Img\\Popup\\Orange\\ico_chet_normal.png";
            this.btnChat.DisableBg = System.Drawing.Color.Empty;
            this.btnChat.DisableImg = null;
            this.btnChat.DisableImgUri = "Resources\\Img\\Popup\\ico_chet_dis.png";
            this.btnChat.DownImg = null;
            this.btnChat.DownImgUri = "Resources\\Img\\Popup\\ico_chet_down.png";
            this.btnChat.DownImgUriBrown = "Resources\\Img\\Popup\\Brown\\ico_chet_down.png";
            this.btnChat.DownImgUriGray = "Resources\\Img\\Popup\\Gray\\ico_chet_down.png";
            this.btnChat.DownImgUriGreen = "Resources\\Img\\Popup\\Green\\ico_chet_down.png";
            this.btnChat.DownImgUriOrange = "Resources\\Img\\Popup\\Orange\\ico_chet_down.png";
            this.btnChat.IsImgPadding = false;
            this.btnChat.IsTheme = false;
            this.btnChat.Location = new System.Drawing.Point(56, 0);
            this.btnChat.Margin = new System.Windows.Forms.Padding(0);
            this.btnChat.MouseDownBg = System.Drawing.Color.Empty;
            this.btnChat.MouseOverBg = System.Drawing.Color.Empty;
            this.btnChat.Name = "btnChat";
            this.btnChat.OverImg = null;
            this.btnChat.OverImgUri = "Resources\\Img\\Popup\\ico_chet_dis.png";
            this.btnChat.OverImgUriBrown = "Resources\\Img\\Popup\\Brown\\ico_chet_over.png";
            this.btnChat.OverImgUriGray = "Resources\\Img\\Popup\\Gray\\ico_chet_over.png";
            this.btnChat.OverImgUriGreen = "Resources\\Img\\Popup\\Green\\ico_chet_over.png";
            this.btnChat.OverImgUriOrange = "Resources\\Img\\Popup\\Orange\\ico_chet_over.png";
            this.btnChat.Size = new System.Drawing.Size(55, 44);
            this.btnChat.TabIndex = 0;
            this.btnChat.Tip = global::CysaRex.Properties.Resources.ProfileForm_Say;
            this.btnChat.Click += new System.EventHandler(this.btnChat_Click);
            // 
            // btnSendEmail
            // 
            this.btnSendEmail.BackColor = System.Drawing.Color.Transparent;
            this.btnSendEmail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSendEmail.BgColorChange = false;
            this.btnSendEmail.DefaultBg = System.Drawing.Color.Empty;
            this.btnSendEmail.DefImg = null;
            this.btnSendEmail.DefImgUri = "Resources\\Img\\Popup\\ico_mail_normal.png";
            this.btnSendEmail.DefImgUriBrown = "Resources\\Img\\Popup\\ico_mail_normal.png";
            this.btnSendEmail.DefImgUriGray = "Resources\\Img\\Popup\\ico_mail_normal.png";
            this.btnSendEmail.DefImgUriGreen = "Resources\\Img\\Popup\\ico_mail_normal.png";
            this.btnSendEmail.DefImgUriOrange = "Resources\\Img\\Popup\\ico_mail_normal.png";
            this.btnSendEmail.DisableBg = System.Drawing.Color.Empty;
            this.btnSendEmail.DisableImg = null;
            this.btnSendEmail.DisableImgUri = "Resources\\Img\\Popup\\ico_mail_dis.png";
            this.btnSendEmail.DownImg = null;
            this.btnSendEmail.DownImgUri = "Resources\\Img\\Popup\\ico_mail_down.png";
            this.btnSendEmail.DownImgUriBrown = "Resources\\Img\\Popup\\ico_mail_down.png";
            this.btnSendEmail.DownImgUriGray = "Resources\\Img\\Popup\\ico_mail_down.png";
            this.btnSendEmail.DownImgUriGreen = "Resources\\Img\\Popup\\ico_mail_down.png";
            this.btnSendEmail.DownImgUriOrange = "Resources\\Img\\Popup\\ico_mail_down.png";
            this.btnSendEmail.IsImgPadding = false;
            this.btnSendEmail.IsTheme = false;
            this.btnSendEmail.Location = new System.Drawing.Point(112, 0);
            this.btnSendEmail.Margin = new System.Windows.Forms.Padding(0);
            this.btnSendEmail.MouseDownBg = System.Drawing.Color.Empty;
            this.btnSendEmail.MouseOverBg = System.Drawing.Color.Empty;
            this.btnSendEmail.Name = "btnSendEmail";
            this.btnSendEmail.OverImg = null;
            this.btnSendEmail.OverImgUri = "Resources\\Img\\Popup\\ico_mail_dis.png";
            this.btnSendEmail.OverImgUriBrown = "Resources\\Img\\Popup\\ico_mail_dis.png";
            this.btnSendEmail.OverImgUriGray = "Resources\\Img\\Popup\\ico_mail_dis.png";
            this.btnSendEmail.OverImgUriGreen = "Resources\\Img\\Popup\\ico_mail_dis.png";
            this.btnSendEmail.OverImgUriOrange = "Resources\\Img\\Popup\\ico_mail_dis.png";
            this.btnSendEmail.Size = new System.Drawing.Size(55, 44);
            this.btnSendEmail.TabIndex = 23;
            this.btnSendEmail.Tip = global::CysaRex.Properties.Resources.OrgCtrl_MenuItem_SendMail;
            this.btnSendEmail.Click += new System.EventHandler(this.btnSendEmail_Click);
            // 
            // btnMyGroup
            // 
            this.btnMyGroup.BackColor = System.Drawing.Color.Transparent;
            this.btnMyGroup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnMyGroup.BgColorChange = false;
            this.btnMyGroup.DefaultBg = System.Drawing.Color.Empty;
            this.btnMyGroup.DefImg = null;
            this.btnMyGroup.DefImgUri = "Resources\\Img\\Popup\\ico_mygroup_normal.png";
            this.btnMyGroup.DefImgUriBrown = "Resources\\Img\\Popup\\Brown\\ico_join_normal.png";
            this.btnMyGroup.DefImgUriGray = "Resources\\Img\\Popup\\Gray\\ico_join_normal.png";
            this.btnMyGroup.DefImgUriGreen = "Resources\\Img\\Popup\\Green\\ico_join_normal.png";
            this.btnMyGroup.DefImgUriOrange = "Resources\\Img\\Popup\\Orange\\ico_join_normal.png";
            this.btnMyGroup.DisableBg = System.Drawing.Color.Empty;
            this.btnMyGroup.DisableImg = null;
            this.btnMyGroup.DisableImgUri = "Resources\\Img\\Popup\\ico_mygroup_dis.png";
            this.btnMyGroup.DownImg = null;
            this.btnMyGroup.DownImgUri = "Resources\\Img\\Popup\\ico_mygroup_down.png";
            this.btnMyGroup.DownImgUriBrown = "Resources\\Img\\Popup\\Brown\\ico_join_down.png";
            this.btnMyGroup.DownImgUriGray = "Resources\\Img\\Popup\\Gray\\ico_join_down.png";
            this.btnMyGroup.DownImgUriGreen = "Resources\\Img\\Popup\\Green\\ico_join_down.png";
            this.btnMyGroup.DownImgUriOrange = "Resources\\Img\\Popup\\Orange\\ico_join_down.png";
            this.btnMyGroup.IsImgPadding = false;
            this.btnMyGroup.IsTheme = false;
            this.btnMyGroup.Location = new System.Drawing.Point(168, 0);
            this.btnMyGroup.Margin = new System.Windows.Forms.Padding(0);
            this.btnMyGroup.MouseDownBg = System.Drawing.Color.Empty;
            this.btnMyGroup.MouseOverBg = System.Drawing.Color.Empty;
            this.btnMyGroup.Name = "btnMyGroup";
            this.btnMyGroup.OverImg = null;
            this.btnMyGroup.OverImgUri = "Resources\\Img\\Popup\\ico_mygroup_dis.png";
            this.btnMyGroup.OverImgUriBrown = "Resources\\Img\\Popup\\Brown\\ico_join_over.png";
            this.btnMyGroup.OverImgUriGray = "Resources\\Img\\Popup\\Gray\\ico_join_over.png";
            this.btnMyGroup.OverImgUriGreen = "Resources\\Img\\Popup\\Green\\ico_join_over.png";
            this.btnMyGroup.OverImgUriOrange = "Resources\\Img\\Popup\\Orange\\ico_join_over.png";
            this.btnMyGroup.Size = new System.Drawing.Size(55, 44);
            this.btnMyGroup.TabIndex = 3;
            this.btnMyGroup.Tip = global::CysaRex.Properties.Resources.ProfileForm_MyGroup;
            this.btnMyGroup.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnMyGroup_MouseDown);
            // 
            // btnPrfEdit
            // 
            this.btnPrfEdit.BackColor = System.Drawing.Color.Transparent;
            this.btnPrfEdit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPrfEdit.BgColorChange = false;
            this.btnPrfEdit.DefaultBg = System.Drawing.Color.Empty;
            this.btnPrfEdit.DefImg = null;
            this.btnPrfEdit.DefImgUri = "Resources\\Img\\Popup\\ico_setting_normal.png";
            this.btnPrfEdit.DefImgUriBrown = "Resources\\Img\\Popup\\Brown\\ico_profile_normal.png";
            this.btnPrfEdit.DefImgUriGray = "Resources\\Img\\Popup\\Gray\\ico_profile_normal.png";
            this.btnPrfEdit.DefImgUriGreen = "Resources\\Img\\Popup\\Green\\ico_profile_normal.png";
            this.btnPrfEdit.DefImgUriOrange = "Resources\\Img\\Popup\\Orange\\ico_profile_normal.png";
            this.btnPrfEdit.DisableBg = System.Drawing.Color.Empty;
            this.btnPrfEdit.DisableImg = null;
            this.btnPrfEdit.DisableImgUri = "Resources\\Img\\Popup\\ico_setting_dis.png";
            this.btnPrfEdit.DownImg = null;
            this.btnPrfEdit.DownImgUri = "Resources\\Img\\Popup\\ico_setting_down.png";
            this.btnPrfEdit.DownImgUriBrown = "Resources\\Img\\Popup\\Brown\\ico_profile_down.png";
            this.btnPrfEdit.DownImgUriGray = "Resources\\Img\\Popup\\Gray\\ico_profile_down.png";
            this.btnPrfEdit.DownImgUriGreen = "Resources\\Img\\Popup\\Green\\ico_profile_down.png";
            this.btnPrfEdit.DownImgUriOrange = "Resources\\Img\\Popup\\Orange\\ico_profile_down.png";
            this.btnPrfEdit.IsImgPadding = false;
            this.btnPrfEdit.IsTheme = false;
            this.btnPrfEdit.Location = new System.Drawing.Point(224, 0);
            this.btnPrfEdit.Margin = new System.Windows.Forms.Padding(0);
            this.btnPrfEdit.MouseDownBg = System.Drawing.Color.Empty;
            this.btnPrfEdit.MouseOverBg = System.Drawing.Color.Empty;
            this.btnPrfEdit.Name = "btnPrfEdit";
            this.btnPrfEdit.OverImg = null;
            this.btnPrfEdit.OverImgUri = "Resources\\Img\\Popup\\ico_setting_dis.png";
            this.btnPrfEdit.OverImgUriBrown = "Resources\\Img\\Popup\\Brown\\ico_profile_over.png";
            this.btnPrfEdit.OverImgUriGray = "Resources\\Img\\Popup\\Gray\\ico_profile_over.png";
            this.btnPrfEdit.OverImgUriGreen = "Resources\\Img\\Popup\\Green\\ico_profile_over.png";
            this.btnPrfEdit.OverImgUriOrange = "Resources\\Img\\Popup\\Orange\\ico_profile_over.png";
            this.btnPrfEdit.Size = new System.Drawing.Size(55, 44);
            this.btnPrfEdit.TabIndex = 7;
            this.btnPrfEdit.Tip = global::CysaRex.Properties.Resources.ProfileForm_Modify_Profile;
            this.btnPrfEdit.Visible = false;
            this.btnPrfEdit.Click += new System.EventHandler(this.btnPrfEdit_Click);
            // 
            // btnPersonalInfo
            // 
            this.btnPersonalInfo.BackColor = System.Drawing.Color.Transparent;
            this.btnPersonalInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPersonalInfo.BgColorChange = false;
            this.btnPersonalInfo.DefaultBg = System.Drawing.Color.Empty;
            this.btnPersonalInfo.DefImg = null;
            this.btnPersonalInfo.DefImgUri = "Resources\\Img\\Popup\\ico_card_normal.png";
            this.btnPersonalInfo.DefImgUriBrown = "Resources\\Img\\Popup\\ico_card_normal.png";
            this.btnPersonalInfo.DefImgUriGray = "Resources\\Img\\Popup\\ico_card_normal.png";
            this.btnPersonalInfo.DefImgUriGreen = "Resources\\Img\\Popup\\ico_card_normal.png";
            this.btnPersonalInfo.DefImgUriOrange = "Resources\\Img\\Popup\\ico_card_normal.png";
            this.btnPersonalInfo.DisableBg = System.Drawing.Color.Empty;
            this.btnPersonalInfo.DisableImg = null;
            this.btnPersonalInfo.DisableImgUri = "Resources\\Img\\Popup\\ico_card_dis.png";
            this.btnPersonalInfo.DownImg = null;
            this.btnPersonalInfo.DownImgUri = "Resources\\Img\\Popup\\ico_card_down.png";
            this.btnPersonalInfo.DownImgUriBrown = "Resources\\Img\\Popup\\ico_card_down.png";
            this.btnPersonalInfo.DownImgUriGray = "Resources\\Img\\Popup\\ico_card_down.png";
            this.btnPersonalInfo.DownImgUriGreen = "Resources\\Img\\Popup\\ico_card_down.png";
            this.btnPersonalInfo.DownImgUriOrange = "Resources\\Img\\Popup\\ico_card_down.png";
            this.btnPersonalInfo.IsImgPadding = false;
            this.btnPersonalInfo.IsTheme = false;
            this.btnPersonalInfo.Location = new System.Drawing.Point(280, 0);
            this.btnPersonalInfo.Margin = new System.Windows.Forms.Padding(0);
            this.btnPersonalInfo.MouseDownBg = System.Drawing.Color.Empty;
            this.btnPersonalInfo.MouseOverBg = System.Drawing.Color.Empty;
            this.btnPersonalInfo.Name = "btnPersonalInfo";
            this.btnPersonalInfo.OverImg = null;
            this.btnPersonalInfo.OverImgUri = "Resources\\Img\\Popup\\ico_card_dis.png";
            this.btnPersonalInfo.OverImgUriBrown = "Resources\\Img\\Popup\\ico_card_dis.png";
            this.btnPersonalInfo.OverImgUriGray = "Resources\\Img\\Popup\\ico_card_dis.png";
            this.btnPersonalInfo.OverImgUriGreen = "Resources\\Img\\Popup\\ico_card_dis.png";
            this.btnPersonalInfo.OverImgUriOrange = "Resources\\Img\\Popup\\ico_card_dis.png";
            this.btnPersonalInfo.Size = new System.Drawing.Size(55, 44);
            this.btnPersonalInfo.TabIndex = 22;
            this.btnPersonalInfo.Tip = global::CysaRex.Properties.Resources.Profile_CardInfo;
            this.btnPersonalInfo.Visible = false;
            this.btnPersonalInfo.Click += new System.EventHandler(this.btnPersonalInfo_Click);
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
            this.btnClose.Location = new System.Drawing.Point(611, 11);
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
            this.btnClose.Tip = global::CysaRex.Properties.Resources.ProfileForm_Close;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // Profile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(636, 389);
            this.Controls.Add(this.elementHostResign);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panelL);
            this.Controls.Add(this.splitter4);
            this.Controls.Add(this.flowBtnPanel);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.splitter9);
            this.Controls.Add(this.splitter8);
            this.Controls.Add(this.splitter7);
            this.Controls.Add(this.splitter1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Profile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Profile";
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelL.ResumeLayout(false);
            this.panelLeftName.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UserStatePic)).EndInit();
            this.panelPrfImg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgPrf)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panelStatus.ResumeLayout(false);
            this.panel31.ResumeLayout(false);
            this.panel31.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelAddr.ResumeLayout(false);
            this.panel28.ResumeLayout(false);
            this.panel28.PerformLayout();
            this.panel25.ResumeLayout(false);
            this.panel25.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgAddr)).EndInit();
            this.panelOutEmailAddr.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panelCompEmail.ResumeLayout(false);
            this.panel23.ResumeLayout(false);
            this.panel23.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgMail)).EndInit();
            this.panel17.ResumeLayout(false);
            this.panel18.ResumeLayout(false);
            this.panel19.ResumeLayout(false);
            this.panel19.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgFax)).EndInit();
            this.panel20.ResumeLayout(false);
            this.panel20.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgPhone)).EndInit();
            this.panel12.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            this.panel14.ResumeLayout(false);
            this.panel14.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgBirth)).EndInit();
            this.panel15.ResumeLayout(false);
            this.panel15.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgMobile)).EndInit();
            this.panel7.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgWork)).EndInit();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgId)).EndInit();
            this.panelCompInfo.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgComp)).EndInit();
            this.sysMenuStrip.ResumeLayout(false);
            this.flowBtnPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Splitter splitter7;
        private System.Windows.Forms.Splitter splitter8;
        private System.Windows.Forms.Splitter splitter9;
        private System.Windows.Forms.Splitter splitEdit2;
        private System.Windows.Forms.Splitter splitEdit3;
        private CysaRex.ButtonControl.ImgBtnControl btnPrfEdit;
        private System.Windows.Forms.Splitter splitEdit1;
        private CysaRex.ButtonControl.ImgBtnControl btnMyGroup;
        private System.Windows.Forms.Splitter splitter6;
        private CysaRex.ButtonControl.ImgBtnControl btnChat;
        private System.Windows.Forms.Splitter splitter20;
        private CysaRex.ButtonControl.ImgBtnControl btnPost;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Splitter splitter4;
        private System.Windows.Forms.Label labelTitle;
        private CysaRex.ButtonControl.ImgBtnControl btnClose;
        private System.Windows.Forms.Panel panelL;
        private System.Windows.Forms.Panel panelPrfImg;
        private System.Windows.Forms.PictureBox imgPrf;
        private System.Windows.Forms.Splitter splitter13;
        private System.Windows.Forms.Splitter splitter12;
        private System.Windows.Forms.Splitter splitter11;
        private System.Windows.Forms.Splitter splitter10;
        private System.Windows.Forms.Panel panelLeftName;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panelCompInfo;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.PictureBox imgComp;
        private System.Windows.Forms.Panel panelAddr;
        private System.Windows.Forms.Panel panel25;
        private System.Windows.Forms.PictureBox imgAddr;
        private System.Windows.Forms.Panel panel27;
        private System.Windows.Forms.Splitter splitter19;
        private System.Windows.Forms.Panel panelCompEmail;
        private System.Windows.Forms.Panel panel23;
        private System.Windows.Forms.PictureBox imgMail;
        private System.Windows.Forms.Panel panel26;
        private System.Windows.Forms.Splitter splitter18;
        private System.Windows.Forms.Panel panel17;
        private System.Windows.Forms.Panel panel18;
        private System.Windows.Forms.Panel panel19;
        private System.Windows.Forms.PictureBox imgFax;
        private System.Windows.Forms.Panel panel20;
        private System.Windows.Forms.PictureBox imgPhone;
        private System.Windows.Forms.Panel panel21;
        private System.Windows.Forms.Splitter splitter17;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.PictureBox imgBirth;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.PictureBox imgMobile;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.Splitter splitter16;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.PictureBox imgWork;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.PictureBox imgId;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Splitter splitter15;
        private System.Windows.Forms.Splitter splitter14;
        private System.Windows.Forms.Panel panel28;
        private System.Windows.Forms.Panel panel29;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.TextBox labelComp;
        private System.Windows.Forms.TextBox labelDetailAddr;
        private System.Windows.Forms.TextBox labelAddr;
        private System.Windows.Forms.TextBox labelMail;
        private System.Windows.Forms.TextBox labelFax;
        private System.Windows.Forms.TextBox labelPhone;
        private System.Windows.Forms.TextBox labelBirth;
        private System.Windows.Forms.TextBox labelMobile;
        private System.Windows.Forms.TextBox labelWork;
        private System.Windows.Forms.TextBox labelId;
        private System.Windows.Forms.ContextMenuStrip sysMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Restore;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Move;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Size;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Min;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Max;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Close;
        private System.Windows.Forms.PictureBox UserStatePic;
        private System.Windows.Forms.Panel panelStatus;
        private System.Windows.Forms.Panel panel30;
        private System.Windows.Forms.Panel panel31;
        private System.Windows.Forms.TextBox labelState;
        private System.Windows.Forms.PictureBox pictureBox1;
        private CysaRex.ButtonControl.ImgBtnControl btnPersonalInfo;
        private System.Windows.Forms.FlowLayoutPanel flowBtnPanel;
        private System.Windows.Forms.Integration.ElementHost elementHostResign;
        private System.Windows.Forms.Panel panelOutEmailAddr;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox tbOutEmail;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Splitter splitter2;
        private CysaRex.ButtonControl.ImgBtnControl btnSendEmail;
        private System.Windows.Forms.Splitter splitter3;
    }
}
