namespace CysaRex.Control
{
    partial class InfoControl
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InfoControl));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panelUser = new System.Windows.Forms.Panel();
            this.labelUserDept = new System.Windows.Forms.Label();
            this.panelInterval = new System.Windows.Forms.Panel();
            this.labelUserInfo = new System.Windows.Forms.Label();
            this.labelUserState = new System.Windows.Forms.Label();
            this.panelTxtBtn = new System.Windows.Forms.Panel();
            this.balloonBtnAlert = new CysaRex.ButtonControl.BalloonButtonControl();
            this.panel11 = new System.Windows.Forms.Panel();
            this.balloonBtnMsgBox = new CysaRex.ButtonControl.BalloonButtonControl();
            this.panel7 = new System.Windows.Forms.Panel();
            this.balloonBtnMail = new CysaRex.ButtonControl.BalloonButtonControl();
            this.panel9 = new System.Windows.Forms.Panel();
            this.balloonBtnApprove = new CysaRex.ButtonControl.BalloonButtonControl();
            this.panel10 = new System.Windows.Forms.Panel();
            this.btnApproveDetail = new CysaRex.ButtonControl.ImgBtnControl();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.userContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.itemState = new System.Windows.Forms.ToolStripMenuItem();
            this.subItemOnline = new System.Windows.Forms.ToolStripMenuItem();
            this.subItemAbsence = new System.Windows.Forms.ToolStripMenuItem();
            this.subItemOther = new System.Windows.Forms.ToolStripMenuItem();
            this.subItemMetting = new System.Windows.Forms.ToolStripMenuItem();
            this.subItemCall = new System.Windows.Forms.ToolStripMenuItem();
            this.subItemOutside = new System.Windows.Forms.ToolStripMenuItem();
            this.itemDept = new System.Windows.Forms.ToolStripMenuItem();
            this.itemMyNickName = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.itemProgInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.itemLock = new System.Windows.Forms.ToolStripMenuItem();
            this.itemLogout = new System.Windows.Forms.ToolStripMenuItem();
            this.itemClose = new System.Windows.Forms.ToolStripMenuItem();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.approveContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.imgMainPrf = new System.Windows.Forms.PictureBox();
            this.panel5.SuspendLayout();
            this.panelUser.SuspendLayout();
            this.panelTxtBtn.SuspendLayout();
            this.userContext.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgMainPrf)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(12, 80);
            this.panel1.TabIndex = 3;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Transparent;
            this.panel5.Controls.Add(this.panelUser);
            this.panel5.Controls.Add(this.panelTxtBtn);
            this.panel5.Controls.Add(this.panel8);
            this.panel5.Controls.Add(this.panel6);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(57, 16);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(272, 48);
            this.panel5.TabIndex = 33;
            // 
            // panelUser
            // 
            this.panelUser.BackColor = System.Drawing.Color.Transparent;
            this.panelUser.Controls.Add(this.labelUserDept);
            this.panelUser.Controls.Add(this.panelInterval);
            this.panelUser.Controls.Add(this.labelUserInfo);
            this.panelUser.Controls.Add(this.labelUserState);
            this.panelUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelUser.Location = new System.Drawing.Point(8, 0);
            this.panelUser.MaximumSize = new System.Drawing.Size(378, 48);
            this.panelUser.Name = "panelUser";
            this.panelUser.Size = new System.Drawing.Size(111, 48);
            this.panelUser.TabIndex = 42;
            // 
            // labelUserDept
            // 
            this.labelUserDept.AutoEllipsis = true;
            this.labelUserDept.BackColor = System.Drawing.Color.Transparent;
            this.labelUserDept.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelUserDept.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelUserDept.Font = new System.Drawing.Font("굴림", 9F);
            this.labelUserDept.ForeColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.labelUserDept.Location = new System.Drawing.Point(0, 32);
            this.labelUserDept.Name = "labelUserDept";
            this.labelUserDept.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.labelUserDept.Size = new System.Drawing.Size(111, 15);
            this.labelUserDept.TabIndex = 37;
            this.labelUserDept.UseMnemonic = false;
            this.labelUserDept.MouseClick += new System.Windows.Forms.MouseEventHandler(this.labelUserDept_MouseClick);
            // 
            // panelInterval
            // 
            this.panelInterval.BackColor = System.Drawing.Color.Transparent;
            this.panelInterval.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelInterval.Location = new System.Drawing.Point(0, 26);
            this.panelInterval.Margin = new System.Windows.Forms.Padding(0);
            this.panelInterval.Name = "panelInterval";
            this.panelInterval.Size = new System.Drawing.Size(111, 6);
            this.panelInterval.TabIndex = 3;
            // 
            // labelUserInfo
            // 
            this.labelUserInfo.AutoSize = true;
            this.labelUserInfo.BackColor = System.Drawing.Color.Transparent;
            this.labelUserInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelUserInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelUserInfo.Font = new System.Drawing.Font("굴림", 9F);
            this.labelUserInfo.ForeColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.labelUserInfo.Image = ((System.Drawing.Image)(resources.GetObject("labelUserInfo.Image")));
            this.labelUserInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelUserInfo.Location = new System.Drawing.Point(0, 11);
            this.labelUserInfo.Name = "labelUserInfo";
            this.labelUserInfo.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.labelUserInfo.Size = new System.Drawing.Size(0, 15);
            this.labelUserInfo.TabIndex = 35;
            this.labelUserInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelUserInfo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelUserInfo_MouseDown);
            // 
            // labelUserState
            // 
            this.labelUserState.AutoSize = true;
            this.labelUserState.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelUserState.Font = new System.Drawing.Font("굴림", 8F);
            this.labelUserState.ForeColor = System.Drawing.Color.White;
            this.labelUserState.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelUserState.Location = new System.Drawing.Point(0, 0);
            this.labelUserState.Name = "labelUserState";
            this.labelUserState.Size = new System.Drawing.Size(46, 11);
            this.labelUserState.TabIndex = 37;
            this.labelUserState.Text = "   state";
            this.labelUserState.Visible = false;
            // 
            // panelTxtBtn
            // 
            this.panelTxtBtn.BackColor = System.Drawing.Color.Transparent;
            this.panelTxtBtn.Controls.Add(this.balloonBtnAlert);
            this.panelTxtBtn.Controls.Add(this.panel11);
            this.panelTxtBtn.Controls.Add(this.balloonBtnMsgBox);
            this.panelTxtBtn.Controls.Add(this.panel7);
            this.panelTxtBtn.Controls.Add(this.balloonBtnMail);
            this.panelTxtBtn.Controls.Add(this.panel9);
            this.panelTxtBtn.Controls.Add(this.balloonBtnApprove);
            this.panelTxtBtn.Controls.Add(this.panel10);
            this.panelTxtBtn.Controls.Add(this.btnApproveDetail);
            this.panelTxtBtn.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelTxtBtn.Location = new System.Drawing.Point(119, 0);
            this.panelTxtBtn.MinimumSize = new System.Drawing.Size(94, 36);
            this.panelTxtBtn.Name = "panelTxtBtn";
            this.panelTxtBtn.Size = new System.Drawing.Size(146, 48);
            this.panelTxtBtn.TabIndex = 41;
            // 
            // balloonBtnAlert
            // 
            this.balloonBtnAlert.BackColor = System.Drawing.Color.Transparent;
            this.balloonBtnAlert.BalloonCount = 0;
            this.balloonBtnAlert.BMewntion = false;
            this.balloonBtnAlert.BNew = false;
            this.balloonBtnAlert.DefImgUri = "Resources\\Img\\Main\\btn_ico_alarm_normal.png";
            this.balloonBtnAlert.DefImgUriBrown = "Resources\\Img\\Main\\btn_ico_alarm_normal.png";
            this.balloonBtnAlert.DefImgUriGray = "Resources\\Img\\Main\\btn_ico_alarm_normal.png";
            this.balloonBtnAlert.DefImgUriGreen = "Resources\\Img\\Main\\btn_ico_alarm_normal.png";
            this.balloonBtnAlert.DefImgUriOrange = "Resources\\Img\\Main\\btn_ico_alarm_normal.png";
            this.balloonBtnAlert.Dock = System.Windows.Forms.DockStyle.Right;
            this.balloonBtnAlert.DownImgUri = "Resources\\Img\\Main\\btn_ico_alarm_down.png";
            this.balloonBtnAlert.DownImgUriBrown = "Resources\\Img\\Main\\btn_ico_alarm_down.png";
            this.balloonBtnAlert.DownImgUriGray = "Resources\\Img\\Main\\btn_ico_alarm_down.png";
            this.balloonBtnAlert.DownImgUriGreen = "Resources\\Img\\Main\\btn_ico_alarm_down.png";
            this.balloonBtnAlert.DownImgUriOrange = "Resources\\Img\\Main\\btn_ico_alarm_down.png";
            this.balloonBtnAlert.HideRightPanel = false;
            this.balloonBtnAlert.IsCount = false;
            this.balloonBtnAlert.Location = new System.Drawing.Point(6, 0);
            this.balloonBtnAlert.MaximumSize = new System.Drawing.Size(0, 48);
            this.balloonBtnAlert.MinimumSize = new System.Drawing.Size(29, 22);
            this.balloonBtnAlert.Name = "balloonBtnAlert";
            this.balloonBtnAlert.OverImgUri = "Resources\\Img\\Main\\btn_ico_alarm_over.png";
            this.balloonBtnAlert.OverImgUriBrown = "Resources\\Img\\Main\\btn_ico_alarm_over.png";
            this.balloonBtnAlert.OverImgUriGray = "Resources\\Img\\Main\\btn_ico_alarm_over.png";
            this.balloonBtnAlert.OverImgUriGreen = "Resources\\Img\\Main\\btn_ico_alarm_over.png";
            this.balloonBtnAlert.OverImgUriOrange = "Resources\\Img\\Main\\btn_ico_alarm_over.png";
            this.balloonBtnAlert.Size = new System.Drawing.Size(29, 48);
            this.balloonBtnAlert.TabIndex = 38;
            this.balloonBtnAlert.Tip = CysaRex.Properties.Resources.InfoCtrl_Tip_AlarmBox;
            this.balloonBtnAlert.Click += new System.EventHandler(this.balloonBtnAlert_Click);
            // 
            // panel11
            // 
            this.panel11.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel11.Location = new System.Drawing.Point(35, 0);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(5, 48);
            this.panel11.TabIndex = 42;
            // 
            // balloonBtnMsgBox
            // 
            this.balloonBtnMsgBox.BackColor = System.Drawing.Color.Transparent;
            this.balloonBtnMsgBox.BalloonCount = 0;
            this.balloonBtnMsgBox.BMewntion = false;
            this.balloonBtnMsgBox.BNew = false;
            this.balloonBtnMsgBox.DefImgUri = "Resources\\Img\\Main\\btn_ico_mess_normal.png";
            this.balloonBtnMsgBox.DefImgUriBrown = "Resources\\Img\\Main\\btn_ico_mess_normal.png";
            this.balloonBtnMsgBox.DefImgUriGray = "Resources\\Img\\Main\\btn_ico_mess_normal.png";
            this.balloonBtnMsgBox.DefImgUriGreen = "Resources\\Img\\Main\\btn_ico_mess_normal.png";
            this.balloonBtnMsgBox.DefImgUriOrange = "Resources\\Img\\Main\\btn_ico_mess_normal.png";
            this.balloonBtnMsgBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.balloonBtnMsgBox.DownImgUri = "Resources\\Img\\Main\\btn_ico_mess_down.png";
            this.balloonBtnMsgBox.DownImgUriBrown = "Resources\\Img\\Main\\btn_ico_mess_down.png";
            this.balloonBtnMsgBox.DownImgUriGray = "Resources\\Img\\Main\\btn_ico_mess_down.png";
            this.balloonBtnMsgBox.DownImgUriGreen = "Resources\\Img\\Main\\btn_ico_mess_down.png";
            this.balloonBtnMsgBox.DownImgUriOrange = "Resources\\Img\\Main\\btn_ico_mess_down.png";
            this.balloonBtnMsgBox.HideRightPanel = false;
            this.balloonBtnMsgBox.IsCount = true;
            this.balloonBtnMsgBox.Location = new System.Drawing.Point(40, 0);
            this.balloonBtnMsgBox.MaximumSize = new System.Drawing.Size(0, 46);
            this.balloonBtnMsgBox.MinimumSize = new System.Drawing.Size(28, 29);
            this.balloonBtnMsgBox.Name = "balloonBtnMsgBox";
            this.balloonBtnMsgBox.OverImgUri = "Resources\\Img\\Main\\btn_ico_mess_over.png";
            this.balloonBtnMsgBox.OverImgUriBrown = "Resources\\Img\\Main\\btn_ico_mess_over.png";
            this.balloonBtnMsgBox.OverImgUriGray = "Resources\\Img\\Main\\btn_ico_mess_over.png";
            this.balloonBtnMsgBox.OverImgUriGreen = "Resources\\Img\\Main\\btn_ico_mess_over.png";
            this.balloonBtnMsgBox.OverImgUriOrange = "Resources\\Img\\Main\\btn_ico_mess_over.png";
            this.balloonBtnMsgBox.Size = new System.Drawing.Size(28, 46);
            this.balloonBtnMsgBox.TabIndex = 41;
            this.balloonBtnMsgBox.Tip = CysaRex.Properties.Resources.InfoCtrl_Tip_MsgBox;
            this.balloonBtnMsgBox.Click += new System.EventHandler(this.balloonBtnMsgBox_Click);
            // 
            // panel7
            // 
            this.panel7.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel7.Enabled = false;
            this.panel7.Location = new System.Drawing.Point(68, 0);
            this.panel7.MaximumSize = new System.Drawing.Size(5, 48);
            this.panel7.MinimumSize = new System.Drawing.Size(5, 20);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(5, 48);
            this.panel7.TabIndex = 39;
            // 
            // balloonBtnMail
            // 
            this.balloonBtnMail.BackColor = System.Drawing.Color.Transparent;
            this.balloonBtnMail.BalloonCount = 0;
            this.balloonBtnMail.BMewntion = false;
            this.balloonBtnMail.BNew = false;
            this.balloonBtnMail.DefImgUri = "Resources\\Img\\Main\\btn_ico_mail_normal.png";
            this.balloonBtnMail.DefImgUriBrown = "Resources\\Img\\Main\\btn_ico_mail_normal.png";
            this.balloonBtnMail.DefImgUriGray = "Resources\\Img\\Main\\btn_ico_mail_normal.png";
            this.balloonBtnMail.DefImgUriGreen = "Resources\\Img\\Main\\btn_ico_mail_normal.png";
            this.balloonBtnMail.DefImgUriOrange = "Resources\\Img\\Main\\btn_ico_mail_normal.png";
            this.balloonBtnMail.Dock = System.Windows.Forms.DockStyle.Right;
            this.balloonBtnMail.DownImgUri = "Resources\\Img\\Main\\btn_ico_mail_down.png";
            this.balloonBtnMail.DownImgUriBrown = "Resources\\Img\\Main\\btn_ico_mail_down.png";
            this.balloonBtnMail.DownImgUriGray = "Resources\\Img\\Main\\btn_ico_mail_down.png";
            this.balloonBtnMail.DownImgUriGreen = "Resources\\Img\\Main\\btn_ico_mail_down.png";
            this.balloonBtnMail.DownImgUriOrange = "Resources\\Img\\Main\\btn_ico_mail_down.png";
            this.balloonBtnMail.HideRightPanel = false;
            this.balloonBtnMail.IsCount = true;
            this.balloonBtnMail.Location = new System.Drawing.Point(73, 0);
            this.balloonBtnMail.MaximumSize = new System.Drawing.Size(0, 48);
            this.balloonBtnMail.MinimumSize = new System.Drawing.Size(29, 22);
            this.balloonBtnMail.Name = "balloonBtnMail";
            this.balloonBtnMail.OverImgUri = "Resources\\Img\\Main\\btn_ico_mail_over.png";
            this.balloonBtnMail.OverImgUriBrown = "Resources\\Img\\Main\\btn_ico_mail_over.png";
            this.balloonBtnMail.OverImgUriGray = "Resources\\Img\\Main\\btn_ico_mail_over.png";
            this.balloonBtnMail.OverImgUriGreen = "Resources\\Img\\Main\\btn_ico_mail_over.png";
            this.balloonBtnMail.OverImgUriOrange = "Resources\\Img\\Main\\btn_ico_mail_over.png";
            this.balloonBtnMail.Size = new System.Drawing.Size(29, 48);
            this.balloonBtnMail.TabIndex = 35;
            this.balloonBtnMail.Tip = CysaRex.Properties.Resources.InfoCtrl_Tip_MailBox;
            this.balloonBtnMail.Click += new System.EventHandler(this.btnMail_Click);
            // 
            // panel9
            // 
            this.panel9.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel9.Enabled = false;
            this.panel9.Location = new System.Drawing.Point(102, 0);
            this.panel9.MaximumSize = new System.Drawing.Size(5, 48);
            this.panel9.MinimumSize = new System.Drawing.Size(5, 20);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(5, 48);
            this.panel9.TabIndex = 34;
            // 
            // balloonBtnApprove
            // 
            this.balloonBtnApprove.BackColor = System.Drawing.Color.Transparent;
            this.balloonBtnApprove.BalloonCount = 0;
            this.balloonBtnApprove.BMewntion = false;
            this.balloonBtnApprove.BNew = false;
            this.balloonBtnApprove.DefImgUri = "Resources\\Img\\Main\\btn_ico_appr_normal.png";
            this.balloonBtnApprove.DefImgUriBrown = "Resources\\Img\\Main\\btn_ico_appr_normal.png";
            this.balloonBtnApprove.DefImgUriGray = "Resources\\Img\\Main\\btn_ico_appr_normal.png";
            this.balloonBtnApprove.DefImgUriGreen = "Resources\\Img\\Main\\btn_ico_appr_normal.png";
            this.balloonBtnApprove.DefImgUriOrange = "Resources\\Img\\Main\\btn_ico_appr_normal.png";
            this.balloonBtnApprove.Dock = System.Windows.Forms.DockStyle.Right;
            this.balloonBtnApprove.DownImgUri = "Resources\\Img\\Main\\btn_ico_appr_down.png";
            this.balloonBtnApprove.DownImgUriBrown = "Resources\\Img\\Main\\btn_ico_appr_down.png";
            this.balloonBtnApprove.DownImgUriGray = "Resources\\Img\\Main\\btn_ico_appr_down.png";
            this.balloonBtnApprove.DownImgUriGreen = "Resources\\Img\\Main\\btn_ico_appr_down.png";
            this.balloonBtnApprove.DownImgUriOrange = "Resources\\Img\\Main\\btn_ico_appr_down.png";
            this.balloonBtnApprove.HideRightPanel = true;
            this.balloonBtnApprove.IsCount = true;
            this.balloonBtnApprove.Location = new System.Drawing.Point(107, 0);
            this.balloonBtnApprove.MaximumSize = new System.Drawing.Size(0, 48);
            this.balloonBtnApprove.MinimumSize = new System.Drawing.Size(29, 22);
            this.balloonBtnApprove.Name = "balloonBtnApprove";
            this.balloonBtnApprove.OverImgUri = "Resources\\Img\\Main\\btn_ico_appr_over.png";
            this.balloonBtnApprove.OverImgUriBrown = "Resources\\Img\\Main\\btn_ico_appr_over.png";
            this.balloonBtnApprove.OverImgUriGray = "Resources\\Img\\Main\\btn_ico_appr_over.png";
            this.balloonBtnApprove.OverImgUriGreen = "Resources\\Img\\Main\\btn_ico_appr_over.png";
            this.balloonBtnApprove.OverImgUriOrange = "Resources\\Img\\Main\\btn_ico_appr_over.png";
            this.balloonBtnApprove.Size = new System.Drawing.Size(29, 48);
            this.balloonBtnApprove.TabIndex = 0;
            this.balloonBtnApprove.Tip = CysaRex.Properties.Resources.InfoCtrl_Tip_ApproveBox;
            this.balloonBtnApprove.Click += new System.EventHandler(this.btnApprove_Click);
            // 
            // panel10
            // 
            this.panel10.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel10.Location = new System.Drawing.Point(136, 0);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(5, 48);
            this.panel10.TabIndex = 40;
            // 
            // btnApproveDetail
            // 
            this.btnApproveDetail.BackColor = System.Drawing.Color.Transparent;
            this.btnApproveDetail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnApproveDetail.BgColorChange = false;
            this.btnApproveDetail.DefaultBg = System.Drawing.Color.Empty;
            this.btnApproveDetail.DefImg = null;
            this.btnApproveDetail.DefImgUri = "Resources\\Img\\Main\\btn_arrs_down_normal.png";
            this.btnApproveDetail.DefImgUriBrown = "Resources\\Img\\Main\\btn_arrs_down_normal.png";
            this.btnApproveDetail.DefImgUriGray = "Resources\\Img\\Main\\btn_arrs_down_normal.png";
            this.btnApproveDetail.DefImgUriGreen = "Resources\\Img\\Main\\btn_arrs_down_normal.png";
            this.btnApproveDetail.DefImgUriOrange = "Resources\\Img\\Main\\btn_arrs_down_normal.png";
            this.btnApproveDetail.DisableBg = System.Drawing.Color.Empty;
            this.btnApproveDetail.DisableImg = null;
            this.btnApproveDetail.DisableImgUri = null;
            this.btnApproveDetail.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnApproveDetail.DownImg = null;
            this.btnApproveDetail.DownImgUri = "Resources\\Img\\Main\\btn_arrs_down_down.png";
            this.btnApproveDetail.DownImgUriBrown = "Resources\\Img\\Main\\btn_arrs_down_down.png";
            this.btnApproveDetail.DownImgUriGray = "Resources\\Img\\Main\\btn_arrs_down_down.png";
            this.btnApproveDetail.DownImgUriGreen = "Resources\\Img\\Main\\btn_arrs_down_down.png";
            this.btnApproveDetail.DownImgUriOrange = "Resources\\Img\\Main\\btn_arrs_down_down.png";
            this.btnApproveDetail.IsImgPadding = false;
            this.btnApproveDetail.IsTheme = true;
            this.btnApproveDetail.Location = new System.Drawing.Point(141, 0);
            this.btnApproveDetail.MaximumSize = new System.Drawing.Size(5, 35);
            this.btnApproveDetail.MinimumSize = new System.Drawing.Size(5, 35);
            this.btnApproveDetail.MouseDownBg = System.Drawing.Color.Empty;
            this.btnApproveDetail.MouseOverBg = System.Drawing.Color.Empty;
            this.btnApproveDetail.Name = "btnApproveDetail";
            this.btnApproveDetail.OverImg = null;
            this.btnApproveDetail.OverImgUri = "Resources\\Img\\Main\\btn_arrs_down_over.png";
            this.btnApproveDetail.OverImgUriBrown = "Resources\\Img\\Main\\btn_arrs_down_over.png";
            this.btnApproveDetail.OverImgUriGray = "Resources\\Img\\Main\\btn_arrs_down_over.png";
            this.btnApproveDetail.OverImgUriGreen = "Resources\\Img\\Main\\btn_arrs_down_over.png";
            this.btnApproveDetail.OverImgUriOrange = "Resources\\Img\\Main\\btn_arrs_down_over.png";
            this.btnApproveDetail.Size = new System.Drawing.Size(5, 35);
            this.btnApproveDetail.TabIndex = 36;
            this.btnApproveDetail.Tip = null;
            this.btnApproveDetail.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnApproveDetail_MouseDown);
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.Transparent;
            this.panel8.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel8.Location = new System.Drawing.Point(265, 0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(7, 48);
            this.panel8.TabIndex = 40;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.Transparent;
            this.panel6.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel6.Location = new System.Drawing.Point(0, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(8, 48);
            this.panel6.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 21);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(111, 15);
            this.panel2.TabIndex = 36;
            // 
            // userContext
            // 
            this.userContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itemState,
            this.itemDept,
            this.itemMyNickName,
            this.toolStripSeparator1,
            this.itemProgInfo,
            this.itemLock,
            this.itemLogout,
            this.itemClose});
            this.userContext.Name = "contextMenuStrip1";
            this.userContext.Size = new System.Drawing.Size(165, 164);
            this.userContext.Opened += new System.EventHandler(this.userContext_Opened);
            // 
            // itemState
            // 
            this.itemState.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.subItemOnline,
            this.subItemAbsence,
            this.subItemOther,
            this.subItemMetting,
            this.subItemCall,
            this.subItemOutside});
            this.itemState.Name = "itemState";
            this.itemState.Size = new System.Drawing.Size(164, 22);
            this.itemState.Text = CysaRex.Properties.Resources.InfoCtrl_MenuItem_SetMyState;
            // 
            // subItemOnline
            // 
            this.subItemOnline.Image = CysaRex.Properties.Resources.ico_log_on_16x14;
            this.subItemOnline.Name = "subItemOnline";
            this.subItemOnline.Size = new System.Drawing.Size(138, 22);
            this.subItemOnline.Tag = "0";
            this.subItemOnline.Text = CysaRex.Properties.Resources.InfoCtrl_MenuItem_Online;
            this.subItemOnline.Click += new System.EventHandler(this.sutItemMyState_Click);
            // 
            // subItemAbsence
            // 
            this.subItemAbsence.Image = CysaRex.Properties.Resources.ico_log_absence_16x14;
            this.subItemAbsence.Name = "subItemAbsence";
            this.subItemAbsence.Size = new System.Drawing.Size(138, 22);
            this.subItemAbsence.Tag = "1";
            this.subItemAbsence.Text = CysaRex.Properties.Resources.InfoCtrl_MenuItem_Absence;
            this.subItemAbsence.Click += new System.EventHandler(this.sutItemMyState_Click);
            // 
            // subItemOther
            // 
            this.subItemOther.Image = CysaRex.Properties.Resources.ico_log_other_16x14;
            this.subItemOther.Name = "subItemOther";
            this.subItemOther.Size = new System.Drawing.Size(138, 22);
            this.subItemOther.Tag = "2";
            this.subItemOther.Text = CysaRex.Properties.Resources.InfoCtrl_MenuItem_AnOther;
            this.subItemOther.Click += new System.EventHandler(this.sutItemMyState_Click);
            // 
            // subItemMetting
            // 
            this.subItemMetting.Image = CysaRex.Properties.Resources.ico_log_metting_16x14;
            this.subItemMetting.Name = "subItemMetting";
            this.subItemMetting.Size = new System.Drawing.Size(138, 22);
            this.subItemMetting.Tag = "3";
            this.subItemMetting.Text = CysaRex.Properties.Resources.InfoCtrl_MenuItem_Metting;
            this.subItemMetting.Click += new System.EventHandler(this.sutItemMyState_Click);
            // 
            // subItemCall
            // 
            this.subItemCall.Image = CysaRex.Properties.Resources.ico_log_call_16x14;
            this.subItemCall.Name = "subItemCall";
            this.subItemCall.Size = new System.Drawing.Size(138, 22);
            this.subItemCall.Tag = "4";
            this.subItemCall.Text = CysaRex.Properties.Resources.InfoCtrl_MenuItem_Call;
            this.subItemCall.Click += new System.EventHandler(this.sutItemMyState_Click);
            // 
            // subItemOutside
            // 
            this.subItemOutside.Image = CysaRex.Properties.Resources.ico_log_outside_16x14;
            this.subItemOutside.Name = "subItemOutside";
            this.subItemOutside.Size = new System.Drawing.Size(138, 22);
            this.subItemOutside.Tag = "5";
            this.subItemOutside.Text = CysaRex.Properties.Resources.InfoCtrl_MenuItem_Outside;
            this.subItemOutside.Click += new System.EventHandler(this.sutItemMyState_Click);
            // 
            // itemDept
            // 
            this.itemDept.Name = "itemDept";
            this.itemDept.Size = new System.Drawing.Size(164, 22);
            this.itemDept.Text = CysaRex.Properties.Resources.InfoCtrl_MenuItem_MyDept;
            // 
            // itemMyNickName
            // 
            this.itemMyNickName.Name = "itemMyNickName";
            this.itemMyNickName.Size = new System.Drawing.Size(164, 22);
            this.itemMyNickName.Text = CysaRex.Properties.Resources.InfoCtrl_MenuItem_SetMyNick;
            this.itemMyNickName.Click += new System.EventHandler(this.itemMyNickName_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(161, 6);
            // 
            // itemProgInfo
            // 
            this.itemProgInfo.Name = "itemProgInfo";
            this.itemProgInfo.Size = new System.Drawing.Size(164, 22);
            this.itemProgInfo.Text = CysaRex.Properties.Resources.InfoCtrl_MenuItem_ProgInfo;
            this.itemProgInfo.Click += new System.EventHandler(this.itemProgInfo_Click);
            // 
            // itemLock
            // 
            this.itemLock.Name = "itemLock";
            this.itemLock.Size = new System.Drawing.Size(164, 22);
            this.itemLock.Text = CysaRex.Properties.Resources.InfoCtrl_MenuItem_Lock;
            this.itemLock.Click += new System.EventHandler(this.itemLock_Click);
            // 
            // itemLogout
            // 
            this.itemLogout.Name = "itemLogout";
            this.itemLogout.Size = new System.Drawing.Size(164, 22);
            this.itemLogout.Text = CysaRex.Properties.Resources.InfoCtrl_MenuItem_Logout;
            this.itemLogout.Click += new System.EventHandler(this.itemLogout_Click);
            // 
            // itemClose
            // 
            this.itemClose.Name = "itemClose";
            this.itemClose.Size = new System.Drawing.Size(164, 22);
            this.itemClose.Text = CysaRex.Properties.Resources.InfoCtrl_MenuItem_Close;
            this.itemClose.Click += new System.EventHandler(this.itemClose_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(12, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(317, 16);
            this.panel3.TabIndex = 5;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(12, 64);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(317, 16);
            this.panel4.TabIndex = 6;
            // 
            // approveContext
            // 
            this.approveContext.Name = "approveContext";
            this.approveContext.Size = new System.Drawing.Size(61, 4);
            // 
            // imgMainPrf
            // 
            this.imgMainPrf.BackColor = System.Drawing.Color.Transparent;
            this.imgMainPrf.Dock = System.Windows.Forms.DockStyle.Left;
            this.imgMainPrf.Location = new System.Drawing.Point(12, 16);
            this.imgMainPrf.Name = "imgMainPrf";
            this.imgMainPrf.Size = new System.Drawing.Size(45, 48);
            this.imgMainPrf.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgMainPrf.TabIndex = 32;
            this.imgMainPrf.TabStop = false;
            // 
            // InfoControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BackColor = System.Drawing.Color.FromArgb(11, 106, 178);
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.imgMainPrf);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.Name = "InfoControl";
            this.Size = new System.Drawing.Size(329, 80);
            this.panel5.ResumeLayout(false);
            this.panelUser.ResumeLayout(false);
            this.panelUser.PerformLayout();
            this.panelTxtBtn.ResumeLayout(false);
            this.userContext.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgMainPrf)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox imgMainPrf;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panelTxtBtn;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.ContextMenuStrip userContext;
        public System.Windows.Forms.ToolStripMenuItem itemDept;
        public System.Windows.Forms.ToolStripMenuItem itemLock;
        private System.Windows.Forms.ToolStripMenuItem itemLogout;
        public System.Windows.Forms.ToolStripMenuItem itemClose;
        private System.Windows.Forms.Panel panelUser;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label labelUserDept;
        private System.Windows.Forms.Label labelUserInfo;
        private System.Windows.Forms.ContextMenuStrip approveContext;
        private CysaRex.ButtonControl.ImgBtnControl btnApproveDetail;
        private System.Windows.Forms.Panel panel9;
        private CysaRex.ButtonControl.BalloonButtonControl balloonBtnAlert;
        private CysaRex.ButtonControl.BalloonButtonControl balloonBtnMail;
        private CysaRex.ButtonControl.BalloonButtonControl balloonBtnApprove;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Panel panel11;
        private CysaRex.ButtonControl.BalloonButtonControl balloonBtnMsgBox;
        private System.Windows.Forms.ToolStripMenuItem itemProgInfo;
        public System.Windows.Forms.Label labelUserState;
        private System.Windows.Forms.Panel panelInterval;
        private System.Windows.Forms.ToolStripMenuItem itemState;
        private System.Windows.Forms.ToolStripMenuItem subItemOnline;
        private System.Windows.Forms.ToolStripMenuItem subItemAbsence;
        private System.Windows.Forms.ToolStripMenuItem subItemOther;
        private System.Windows.Forms.ToolStripMenuItem subItemMetting;
        private System.Windows.Forms.ToolStripMenuItem subItemCall;
        private System.Windows.Forms.ToolStripMenuItem subItemOutside;
        private System.Windows.Forms.ToolStripMenuItem itemMyNickName;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    }
}
