namespace CysaRex.Win_MakeGrp
{
    partial class MyGrpForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Splitter splitB;
        private System.Windows.Forms.Splitter splitT;
        private System.Windows.Forms.Splitter splitR;
        private System.Windows.Forms.Splitter splitL;
        private Item.CThemePanel panelTitle;
        private ButtonControl.ImgBtnControl btnClose;
        private System.Windows.Forms.Panel panelL;
        private System.Windows.Forms.Panel panelR;
        private System.Windows.Forms.Panel panelT;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem itemRenm;
        private System.Windows.Forms.ToolStripMenuItem itemSort;
        private System.Windows.Forms.ToolStripMenuItem itemPosition;
        private System.Windows.Forms.ToolStripMenuItem itemNm;
        private System.Windows.Forms.Panel panelB;
        private System.Windows.Forms.Panel panelResult;
        private System.Windows.Forms.Panel panel1;
        private CysaRex.Item.TreeView treeGrp;
        private ButtonControl.TextButton btnOk;
        private System.Windows.Forms.Panel panel6;
        private ButtonControl.TextButton btnCancel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyGrpForm));
            this.splitB = new System.Windows.Forms.Splitter();
            this.splitT = new System.Windows.Forms.Splitter();
            this.splitR = new System.Windows.Forms.Splitter();
            this.splitL = new System.Windows.Forms.Splitter();
            this.panelTitle = new CysaRex.Item.CThemePanel();
            this.btnClose = new CysaRex.ButtonControl.ImgBtnControl();
            this.panelL = new System.Windows.Forms.Panel();
            this.panelR = new System.Windows.Forms.Panel();
            this.panelT = new System.Windows.Forms.Panel();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.itemRenm = new System.Windows.Forms.ToolStripMenuItem();
            this.itemSort = new System.Windows.Forms.ToolStripMenuItem();
            this.itemPosition = new System.Windows.Forms.ToolStripMenuItem();
            this.itemNm = new System.Windows.Forms.ToolStripMenuItem();
            this.panelB = new System.Windows.Forms.Panel();
            this.panelResult = new System.Windows.Forms.Panel();
            this.btnOk = new CysaRex.ButtonControl.TextButton();
            this.panel6 = new System.Windows.Forms.Panel();
            this.btnCancel = new CysaRex.ButtonControl.TextButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.treeGrp = new CysaRex.Item.TreeView();
            this.panelTitle.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.panelResult.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitB
            // 
            this.splitB.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (57)))), ((int) (((byte) (76)))), ((int) (((byte) (118)))));
            this.splitB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitB.Enabled = false;
            this.splitB.Location = new System.Drawing.Point(0, 260);
            this.splitB.Name = "splitB";
            this.splitB.Size = new System.Drawing.Size(284, 1);
            this.splitB.TabIndex = 9;
            this.splitB.TabStop = false;
            // 
            // splitT
            // 
            this.splitT.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (57)))), ((int) (((byte) (76)))), ((int) (((byte) (118)))));
            this.splitT.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitT.Enabled = false;
            this.splitT.Location = new System.Drawing.Point(0, 0);
            this.splitT.Name = "splitT";
            this.splitT.Size = new System.Drawing.Size(284, 1);
            this.splitT.TabIndex = 10;
            this.splitT.TabStop = false;
            // 
            // splitR
            // 
            this.splitR.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (57)))), ((int) (((byte) (76)))), ((int) (((byte) (118)))));
            this.splitR.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitR.Enabled = false;
            this.splitR.Location = new System.Drawing.Point(283, 1);
            this.splitR.Name = "splitR";
            this.splitR.Size = new System.Drawing.Size(1, 259);
            this.splitR.TabIndex = 11;
            this.splitR.TabStop = false;
            // 
            // splitL
            // 
            this.splitL.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (57)))), ((int) (((byte) (76)))), ((int) (((byte) (118)))));
            this.splitL.Enabled = false;
            this.splitL.Location = new System.Drawing.Point(0, 1);
            this.splitL.Name = "splitL";
            this.splitL.Size = new System.Drawing.Size(1, 259);
            this.splitL.TabIndex = 12;
            this.splitL.TabStop = false;
            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (11)))), ((int) (((byte) (106)))), ((int) (((byte) (178)))));
            this.panelTitle.Controls.Add(this.btnClose);
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitle.Location = new System.Drawing.Point(1, 1);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(282, 34);
            this.panelTitle.TabIndex = 13;
            this.panelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTittle_MouseDown);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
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
            this.btnClose.Location = new System.Drawing.Point(260, 10);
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
            this.btnClose.Tip = CysaRex.Properties.Resources.MyGrpForm_Close;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // panelL
            // 
            this.panelL.BackColor = System.Drawing.Color.Transparent;
            this.panelL.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelL.Enabled = false;
            this.panelL.Location = new System.Drawing.Point(1, 43);
            this.panelL.Name = "panelL";
            this.panelL.Size = new System.Drawing.Size(8, 217);
            this.panelL.TabIndex = 19;
            // 
            // panelR
            // 
            this.panelR.BackColor = System.Drawing.Color.Transparent;
            this.panelR.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelR.Enabled = false;
            this.panelR.Location = new System.Drawing.Point(275, 43);
            this.panelR.Name = "panelR";
            this.panelR.Size = new System.Drawing.Size(8, 217);
            this.panelR.TabIndex = 18;
            // 
            // panelT
            // 
            this.panelT.BackColor = System.Drawing.Color.Transparent;
            this.panelT.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelT.Enabled = false;
            this.panelT.Location = new System.Drawing.Point(1, 35);
            this.panelT.Name = "panelT";
            this.panelT.Size = new System.Drawing.Size(282, 8);
            this.panelT.TabIndex = 17;
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itemRenm,
            this.itemSort});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(139, 48);
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
            // 
            // itemRenm
            // 
            this.itemRenm.Name = "itemRenm";
            this.itemRenm.Size = new System.Drawing.Size(138, 22);
            this.itemRenm.Text = CysaRex.Properties.Resources.MyGrpForm_ChgGroupName;
            this.itemRenm.Click += new System.EventHandler(this.itemRenm_Click);
            // 
            // itemSort
            // 
            this.itemSort.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itemPosition,
            this.itemNm});
            this.itemSort.Name = "itemSort";
            this.itemSort.Size = new System.Drawing.Size(138, 22);
            this.itemSort.Text = CysaRex.Properties.Resources.MyGrpForm_SortUser;
            // 
            // itemPosition
            // 
            this.itemPosition.Name = "itemPosition";
            this.itemPosition.Size = new System.Drawing.Size(110, 22);
            this.itemPosition.Text = CysaRex.Properties.Resources.MyGrpForm_SortByDuty;
            this.itemPosition.Click += new System.EventHandler(this.itemPosition_Click);
            // 
            // itemNm
            // 
            this.itemNm.Name = "itemNm";
            this.itemNm.Size = new System.Drawing.Size(110, 22);
            this.itemNm.Text = CysaRex.Properties.Resources.MyGrpForm_SortByName;
            this.itemNm.Click += new System.EventHandler(this.itemNm_Click);
            // 
            // panelB
            // 
            this.panelB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelB.Enabled = false;
            this.panelB.Location = new System.Drawing.Point(9, 252);
            this.panelB.Name = "panelB";
            this.panelB.Size = new System.Drawing.Size(266, 8);
            this.panelB.TabIndex = 22;
            // 
            // panelResult
            // 
            this.panelResult.Controls.Add(this.btnOk);
            this.panelResult.Controls.Add(this.panel6);
            this.panelResult.Controls.Add(this.btnCancel);
            this.panelResult.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelResult.Location = new System.Drawing.Point(9, 228);
            this.panelResult.Name = "panelResult";
            this.panelResult.Size = new System.Drawing.Size(266, 24);
            this.panelResult.TabIndex = 23;
            // 
            // btnOk
            // 
            this.btnOk.Content = CysaRex.Properties.Resources.MyGrpForm_OK;
            this.btnOk.DisBd = System.Drawing.Color.FromArgb(((int) (((byte) (235)))), ((int) (((byte) (235)))), ((int) (((byte) (235)))));
            this.btnOk.DisBg = System.Drawing.Color.FromArgb(((int) (((byte) (235)))), ((int) (((byte) (235)))), ((int) (((byte) (235)))));
            this.btnOk.DisTxt = System.Drawing.Color.FromArgb(((int) (((byte) (167)))), ((int) (((byte) (167)))), ((int) (((byte) (167)))));
            this.btnOk.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOk.DownBd = System.Drawing.Color.FromArgb(((int) (((byte) (11)))), ((int) (((byte) (106)))), ((int) (((byte) (178)))));
            this.btnOk.DownBg = System.Drawing.Color.FromArgb(((int) (((byte) (11)))), ((int) (((byte) (106)))), ((int) (((byte) (178)))));
            this.btnOk.DownTxt = System.Drawing.Color.White;
            this.btnOk.ForeColor = System.Drawing.Color.White;
            this.btnOk.IsTheme = true;
            this.btnOk.Location = new System.Drawing.Point(134, 0);
            this.btnOk.Name = "btnOk";
            this.btnOk.NormalBd = System.Drawing.Color.FromArgb(((int) (((byte) (16)))), ((int) (((byte) (136)))), ((int) (((byte) (227)))));
            this.btnOk.NormalBg = System.Drawing.Color.FromArgb(((int) (((byte) (16)))), ((int) (((byte) (136)))), ((int) (((byte) (227)))));
            this.btnOk.NormalTxt = System.Drawing.Color.White;
            this.btnOk.OverBd = System.Drawing.Color.FromArgb(((int) (((byte) (63)))), ((int) (((byte) (143)))), ((int) (((byte) (224)))));
            this.btnOk.OverBg = System.Drawing.Color.FromArgb(((int) (((byte) (63)))), ((int) (((byte) (143)))), ((int) (((byte) (224)))));
            this.btnOk.OverTxt = System.Drawing.Color.White;
            this.btnOk.Size = new System.Drawing.Size(64, 24);
            this.btnOk.TabIndex = 6;
            this.btnOk.OnBtnClick += new System.EventHandler(this.btnOk_OnBtnClick);
            // 
            // panel6
            // 
            this.panel6.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel6.Enabled = false;
            this.panel6.Location = new System.Drawing.Point(198, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(4, 24);
            this.panel6.TabIndex = 5;
            // 
            // btnCancel
            // 
            this.btnCancel.Content = CysaRex.Properties.Resources.MyGrpForm_Cancel;
            this.btnCancel.DisBd = System.Drawing.Color.FromArgb(((int) (((byte) (235)))), ((int) (((byte) (235)))), ((int) (((byte) (235)))));
            this.btnCancel.DisBg = System.Drawing.Color.FromArgb(((int) (((byte) (235)))), ((int) (((byte) (235)))), ((int) (((byte) (235)))));
            this.btnCancel.DisTxt = System.Drawing.Color.FromArgb(((int) (((byte) (167)))), ((int) (((byte) (167)))), ((int) (((byte) (167)))));
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.DownBd = System.Drawing.Color.FromArgb(((int) (((byte) (11)))), ((int) (((byte) (106)))), ((int) (((byte) (178)))));
            this.btnCancel.DownBg = System.Drawing.Color.FromArgb(((int) (((byte) (11)))), ((int) (((byte) (106)))), ((int) (((byte) (178)))));
            this.btnCancel.DownTxt = System.Drawing.Color.White;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.IsTheme = true;
            this.btnCancel.Location = new System.Drawing.Point(202, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalBd = System.Drawing.Color.FromArgb(((int) (((byte) (16)))), ((int) (((byte) (136)))), ((int) (((byte) (227)))));
            this.btnCancel.NormalBg = System.Drawing.Color.FromArgb(((int) (((byte) (16)))), ((int) (((byte) (136)))), ((int) (((byte) (227)))));
            this.btnCancel.NormalTxt = System.Drawing.Color.White;
            this.btnCancel.OverBd = System.Drawing.Color.FromArgb(((int) (((byte) (63)))), ((int) (((byte) (143)))), ((int) (((byte) (224)))));
            this.btnCancel.OverBg = System.Drawing.Color.FromArgb(((int) (((byte) (63)))), ((int) (((byte) (143)))), ((int) (((byte) (224)))));
            this.btnCancel.OverTxt = System.Drawing.Color.White;
            this.btnCancel.Size = new System.Drawing.Size(64, 24);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.OnBtnClick += new System.EventHandler(this.btnCancel_OnBtnClick);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Enabled = false;
            this.panel1.Location = new System.Drawing.Point(9, 220);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(266, 8);
            this.panel1.TabIndex = 24;
            // 
            // treeGrp
            // 
            this.treeGrp.BackColor = System.Drawing.Color.White;
            this.treeGrp.ContextMenuStrip = this.contextMenu;
            this.treeGrp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeGrp.Location = new System.Drawing.Point(9, 43);
            this.treeGrp.Name = "treeGrp";
            this.treeGrp.SelectedNodes = ((System.Collections.Generic.List<System.Windows.Forms.TreeNode>) (resources.GetObject("treeGrp.SelectedNodes")));
            this.treeGrp.Size = new System.Drawing.Size(266, 177);
            this.treeGrp.TabIndex = 25;
            // 
            // MyGrpForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Controls.Add(this.treeGrp);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelResult);
            this.Controls.Add(this.panelB);
            this.Controls.Add(this.panelL);
            this.Controls.Add(this.panelR);
            this.Controls.Add(this.panelT);
            this.Controls.Add(this.panelTitle);
            this.Controls.Add(this.splitL);
            this.Controls.Add(this.splitR);
            this.Controls.Add(this.splitT);
            this.Controls.Add(this.splitB);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
            this.Name = "MyGrpForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = CysaRex.Properties.Resources.MyGrpForm_CreateNewGroup;
            this.panelTitle.ResumeLayout(false);
            this.contextMenu.ResumeLayout(false);
            this.panelResult.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
