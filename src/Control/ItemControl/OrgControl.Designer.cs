using CysaRex.DB;
using CysaRex.Item;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NLog;
using CysaRex.Info;
using CysaRex.DB.Org;
using static CysaRex.DB.SettingInfo;

namespace CysaRex.Control.ItemControl
{
    public partial class OrgControl : System.Windows.Forms.UserControl
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        private void treeOrg_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The double-click action runs only when ORG_SHOW_TYPE is not 0. It applies to
            // employee nodes, and ORG_MOUSE_DOUBLE_CLICK 0 means a note, any other value means a
            // chat.
            if(SettingInfo.AppSettingInfo.ORG_SHOW_TYPE == 0) return;
            if (e.Button == MouseButtons.Left && treeOrg.SelectedNode.Tag is Emp)
            {
                if (SettingInfo.AppSettingInfo.ORG_MOUSE_DOUBLE_CLICK == 0)
                {
                    SetPost();
                }
                else
                {
                    SetChat();
                }
            }

        }

        public void RefreshOrg()
        {
            try
            {

                // ORG_SHOW_TYPE 1 hides the member list and its splitter, so only the tree shows.
                if(SettingInfo.AppSettingInfo.ORG_SHOW_TYPE == 1)
                {
                    splitCen.Visible = false;
                    panelUser.Visible = false;
                }
                else
                {
                    splitCen.Visible = true;
                    panelUser.Visible = true;
                }

                // Only names are kept because Nodes.Clear() below discards the old TreeNode
                // objects; the open departments are found again by name in the rebuilt tree.
                List<string> expandedNodeNames = m_expandedList.Select(n => n.Name).ToList();
                m_expandedList.Clear();
                // Prefers an Emp node among the selected nodes when the first one is an Emp,
                // otherwise takes the first node. An empty SelectedNodes list yields null.
                TreeNode selectedNode = treeOrg.SelectedNodes != null ? treeOrg.SelectedNodes.FirstOrDefault()?.Tag is Emp ? treeOrg.SelectedNodes.Where(n => n.Tag is Emp).FirstOrDefault() : treeOrg.SelectedNodes.FirstOrDefault() : null;
                TreeNode selectedUserNode = treeUserList.SelectedNodes != null ? treeUserList.SelectedNodes.FirstOrDefault() : null;

                treeOrg.BeginUpdate();
                treeOrg.Nodes.Clear();
                SetOrg();
                ExpandExpandedNode(expandedNodeNames);

                treeOrg.EndUpdate();

                string deptSeq = UserInfo.loginInfo.deptSeq;
                string empSeq = UserInfo.loginInfo.empSeq;

                // Falls back to the logged-in user's department and employee when nothing was
                // selected.
                if (selectedNode != null)
                {
                    if (selectedNode.Tag is Emp && selectedNode.Parent != null)
                    {
                        empSeq = (selectedNode.Tag as Emp).EmpSeq;
                        // An employee node's parent Name is its department key, so that department
                        // is reselected around the employee.
                        deptSeq = selectedNode.Parent.Name;
                    }
                    else if (selectedNode.Tag is string && (selectedNode.Tag as string).Equals("d"))
                    {
                        if (selectedUserNode != null)
                        {
                            // When a department is selected, the member chosen in the lower list
                            // stays selected after the refresh.
                            empSeq = selectedUserNode.Name;
                        }
                        deptSeq = selectedNode.Name;
                    }
                }

                SelectUserDept(deptSeq, empSeq, false);

            }
            catch (System.Exception e)
            {
                logger.Error(e);
            }
        }

        private void ExpandExpandedNode(List<string> expandedNode)
        {
            try
            {
                foreach (string nodeName in expandedNode)
                {
                    // Only department nodes, tagged "d", are matched, so an Emp node that shares a
                    // name with a department is never expanded.
                    TreeNode expandableNode = treeOrg.Nodes.Find(nodeName, true).Where(n => n.Tag is string && (n.Tag as string).Equals("d")).FirstOrDefault();

                    if (expandableNode != null)
                    {
                        // Selecting each node before expanding changes treeOrg.SelectedNode, so
                        // the real selection is restored afterwards by SelectUserDept.
                        treeOrg.SelectedNode = expandableNode;
                        treeOrg.SelectedNode.Expand();
                    }
                }

            }
            catch (System.Exception e)
            {
                logger.Error(e);
            }
        }
        #region Component Designer generated code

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrgControl));
            this.splitL = new System.Windows.Forms.Splitter();
            this.splitR = new System.Windows.Forms.Splitter();
            this.splitB = new System.Windows.Forms.Splitter();
            this.contextOrg = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.itemOrgPost = new System.Windows.Forms.ToolStripMenuItem();
            this.itemOrgChat = new System.Windows.Forms.ToolStripMenuItem();
            this.itemOrgChat2 = new System.Windows.Forms.ToolStripMenuItem();
            this.itemOrgMail = new System.Windows.Forms.ToolStripMenuItem();
            this.itemSMS_Org = new System.Windows.Forms.ToolStripMenuItem();
            this.itemOrgSep = new System.Windows.Forms.ToolStripSeparator();
            this.itemOrgSort = new System.Windows.Forms.ToolStripMenuItem();
            this.itemOrgSortByPosition = new System.Windows.Forms.ToolStripMenuItem();
            this.itemOrgSortByDuty = new System.Windows.Forms.ToolStripMenuItem();
            this.itemOrgSortByName = new System.Windows.Forms.ToolStripMenuItem();
            this.itemOrgMyGrp = new System.Windows.Forms.ToolStripMenuItem();
            this.itemOrgProfile = new System.Windows.Forms.ToolStripMenuItem();
            this.contextUser = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.itemPost = new System.Windows.Forms.ToolStripMenuItem();
            this.itemChat = new System.Windows.Forms.ToolStripMenuItem();
            this.itemMail = new System.Windows.Forms.ToolStripMenuItem();
            this.itemSms = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.itemSort = new System.Windows.Forms.ToolStripMenuItem();
            this.itemGroupDuty = new System.Windows.Forms.ToolStripMenuItem();
            this.itemGroupDutyOrigin = new System.Windows.Forms.ToolStripMenuItem();
            this.itemGroupName = new System.Windows.Forms.ToolStripMenuItem();
            this.itemUserMyGrp = new System.Windows.Forms.ToolStripMenuItem();
            this.itemProfile = new System.Windows.Forms.ToolStripMenuItem();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panelMain = new System.Windows.Forms.Panel();
            this.panelOrg = new System.Windows.Forms.Panel();
            this.panelB = new System.Windows.Forms.Panel();
            this.panel15 = new System.Windows.Forms.Panel();
            this.panelR = new System.Windows.Forms.Panel();
            this.panelL = new System.Windows.Forms.Panel();
            this.splitCen = new System.Windows.Forms.Splitter();
            this.panelUser = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.treeOrg = new CysaRex.Item.CTreeViewEx();
            this.treeUserList = new CysaRex.Item.CTreeViewEx();
            this.panelFind = new System.Windows.Forms.Panel();
            this.hostFind = new System.Windows.Forms.Integration.ElementHost();
            this.contextOrg.SuspendLayout();
            this.contextUser.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.panelOrg.SuspendLayout();
            this.panelUser.SuspendLayout();
            this.panelFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitL
            // 
            this.splitL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.splitL.Enabled = false;
            this.splitL.Location = new System.Drawing.Point(0, 0);
            this.splitL.Name = "splitL";
            this.splitL.Size = new System.Drawing.Size(1, 529);
            this.splitL.TabIndex = 0;
            this.splitL.TabStop = false;
            // 
            // splitR
            // 
            this.splitR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.splitR.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitR.Enabled = false;
            this.splitR.Location = new System.Drawing.Point(506, 0);
            this.splitR.Name = "splitR";
            this.splitR.Size = new System.Drawing.Size(1, 529);
            this.splitR.TabIndex = 1;
            this.splitR.TabStop = false;
            // 
            // splitB
            // 
            this.splitB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.splitB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitB.Enabled = false;
            this.splitB.Location = new System.Drawing.Point(1, 528);
            this.splitB.Name = "splitB";
            this.splitB.Size = new System.Drawing.Size(505, 1);
            this.splitB.TabIndex = 3;
            this.splitB.TabStop = false;
            // 
            // contextOrg
            // 
            this.contextOrg.BackColor = System.Drawing.Color.White;
            this.contextOrg.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.contextOrg.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itemOrgPost,
            this.itemOrgChat,
            this.itemOrgChat2,
            this.itemOrgMail,
            this.itemSMS_Org,
            this.itemOrgSep,
            this.itemOrgSort,
            this.itemOrgMyGrp,
            this.itemOrgProfile});
            this.contextOrg.Name = "contextMenu";
            this.contextOrg.Size = new System.Drawing.Size(188, 186);
            this.contextOrg.Opening += new System.ComponentModel.CancelEventHandler(this.contextOrg_Opening);
            // 
            // itemOrgPost
            // 
            this.itemOrgPost.Name = "itemOrgPost";
            this.itemOrgPost.ShortcutKeys = System.Windows.Forms.Keys.M | System.Windows.Forms.Keys.Alt;
            this.itemOrgPost.Size = new System.Drawing.Size(187, 22);
            this.itemOrgPost.Text = global::CysaRex.Properties.Resources.OrgCtrl_MenuItem_SendMsg;
            this.itemOrgPost.Click += new System.EventHandler(this.itemOrgPost_Click);
            // 
            // itemOrgChat
            // 
            this.itemOrgChat.Name = "itemOrgChat";
            this.itemOrgChat.ShortcutKeys = System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Alt;
            this.itemOrgChat.Size = new System.Drawing.Size(187, 22);
            this.itemOrgChat.Text = global::CysaRex.Properties.Resources.OrgCtrl_MenuItem_SayDept;
            this.itemOrgChat.Click += new System.EventHandler(this.itemOrgChat_Click);
            // 
            // itemOrgChat2
            // 
            this.itemOrgChat2.Name = "itemOrgChat2";
            this.itemOrgChat2.ShortcutKeys = System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Alt;
            this.itemOrgChat2.Size = new System.Drawing.Size(187, 22);
            this.itemOrgChat2.Text = global::CysaRex.Properties.Resources.OrgCtrl_MenuItem_Say;
            this.itemOrgChat2.Visible = false;
            this.itemOrgChat2.Click += new System.EventHandler(this.itemOrgChat2_Click);
            // 
            // itemOrgMail
            // 
            this.itemOrgMail.Name = "itemOrgMail";
            this.itemOrgMail.ShortcutKeys = System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Alt;
            this.itemOrgMail.Size = new System.Drawing.Size(187, 22);
            this.itemOrgMail.Text = global::CysaRex.Properties.Resources.OrgCtrl_MenuItem_SendMail;
            this.itemOrgMail.Click += new System.EventHandler(this.itemOrgMail_Click);
            // 
            // itemSMS_Org
            // 
            this.itemSMS_Org.Name = "itemSMS_Org";
            this.itemSMS_Org.ShortcutKeys = System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Alt;
            this.itemSMS_Org.Size = new System.Drawing.Size(187, 22);
            this.itemSMS_Org.Text = global::CysaRex.Properties.Resources.OrgCtrl_MenuItem_SendSMS;
            this.itemSMS_Org.Click += new System.EventHandler(this.itemSMS_Org_Click);
            // 
            // itemOrgSep
            // 
            this.itemOrgSep.Name = "itemOrgSep";
            this.itemOrgSep.Size = new System.Drawing.Size(184, 6);
            this.itemOrgSep.Visible = false;
            // 
            // itemOrgSort
            // 
            this.itemOrgSort.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itemOrgSortByPosition,
            this.itemOrgSortByDuty,
            this.itemOrgSortByName});
            this.itemOrgSort.Name = "itemOrgSort";
            this.itemOrgSort.ShortcutKeys = System.Windows.Forms.Keys.L | System.Windows.Forms.Keys.Alt;
            this.itemOrgSort.ShowShortcutKeys = false;
            this.itemOrgSort.Size = new System.Drawing.Size(187, 22);
            this.itemOrgSort.Text = global::CysaRex.Properties.Resources.OrgCtrl_MenuItem_SortUser;
            this.itemOrgSort.Visible = false;
            // 
            // itemOrgSortByPosition
            // 
            this.itemOrgSortByPosition.Checked = true;
            this.itemOrgSortByPosition.CheckState = System.Windows.Forms.CheckState.Checked;
            this.itemOrgSortByPosition.Name = "itemOrgSortByPosition";
            this.itemOrgSortByPosition.Size = new System.Drawing.Size(110, 22);
            this.itemOrgSortByPosition.Text = global::CysaRex.Properties.Resources.OrgCtrl_MenuItem_SortByDuty;
            this.itemOrgSortByPosition.Click += new System.EventHandler(this.itemOrgSortByPosition_Click);
            // 
            // itemOrgSortByDuty
            // 
            this.itemOrgSortByDuty.Name = "itemOrgSortByDuty";
            this.itemOrgSortByDuty.Size = new System.Drawing.Size(110, 22);
            this.itemOrgSortByDuty.Text = global::CysaRex.Properties.Resources.OrgCtrl_MenuItem_SortByDutyOrigin;
            this.itemOrgSortByDuty.Click += new System.EventHandler(this.itemOrgSortByDuty_Click);
            // 
            // itemOrgSortByName
            // 
            this.itemOrgSortByName.Name = "itemOrgSortByName";
            this.itemOrgSortByName.Size = new System.Drawing.Size(110, 22);
            this.itemOrgSortByName.Text = global::CysaRex.Properties.Resources.OrgCtrl_MenuItem_SortByName;
            this.itemOrgSortByName.Click += new System.EventHandler(this.itemOrgSortByName_Click);
            // 
            // itemOrgMyGrp
            // 
            this.itemOrgMyGrp.Name = "itemOrgMyGrp";
            this.itemOrgMyGrp.Size = new System.Drawing.Size(187, 22);
            this.itemOrgMyGrp.Text = global::CysaRex.Properties.Resources.OrgCtrl_MenuItem_CreateNewGroup;
            this.itemOrgMyGrp.Click += new System.EventHandler(this.itemOrgMyGrp_Click);
            // 
            // itemOrgProfile
            // 
            this.itemOrgProfile.Name = "itemOrgProfile";
            this.itemOrgProfile.ShortcutKeys = System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Alt;
            this.itemOrgProfile.Size = new System.Drawing.Size(187, 22);
            this.itemOrgProfile.Text = global::CysaRex.Properties.Resources.OrgCtrl_MenuItem_Profile;
            this.itemOrgProfile.Visible = false;
            this.itemOrgProfile.Click += new System.EventHandler(this.itemOrgProfile_Click);
            // 
            // contextUser
            // 
            this.contextUser.BackColor = System.Drawing.Color.White;
            this.contextUser.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.contextUser.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itemPost,
            this.itemChat,
            this.itemMail,
            this.itemSms,
            this.toolStripMenuItem1,
            this.itemSort,
            this.itemUserMyGrp,
            this.itemProfile});
            this.contextUser.Name = "contextMenu";
            this.contextUser.Size = new System.Drawing.Size(180, 164);
            this.contextUser.Opening += new System.ComponentModel.CancelEventHandler(this.contextUser_Opening);
            // 
            // itemPost
            // 
            this.itemPost.Name = "itemPost";
            this.itemPost.ShortcutKeys = System.Windows.Forms.Keys.M | System.Windows.Forms.Keys.Alt;
            this.itemPost.Size = new System.Drawing.Size(179, 22);
            this.itemPost.Text = global::CysaRex.Properties.Resources.OrgCtrl_MenuItem_SendMsg;
            this.itemPost.Click += new System.EventHandler(this.itemPost_Click);
            // 
            // itemChat
            // 
            this.itemChat.Name = "itemChat";
            this.itemChat.ShortcutKeys = System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Alt;
            this.itemChat.Size = new System.Drawing.Size(179, 22);
            this.itemChat.Text = global::CysaRex.Properties.Resources.OrgCtrl_MenuItem_Say;
            this.itemChat.Click += new System.EventHandler(this.itemChat_Click);
            // 
            // itemMail
            // 
            this.itemMail.Name = "itemMail";
            this.itemMail.ShortcutKeys = System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Alt;
            this.itemMail.Size = new System.Drawing.Size(179, 22);
            this.itemMail.Text = global::CysaRex.Properties.Resources.OrgCtrl_MenuItem_SendMail;
            this.itemMail.Click += new System.EventHandler(this.itemMail_Click);
            // 
            // itemSms
            // 
            this.itemSms.Name = "itemSms";
            this.itemSms.ShortcutKeys = System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Alt;
            this.itemSms.Size = new System.Drawing.Size(179, 22);
            this.itemSms.Text = global::CysaRex.Properties.Resources.OrgCtrl_MenuItem_SendSMS;
            this.itemSms.Click += new System.EventHandler(this.itemSms_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(176, 6);
            // 
            // itemSort
            // 
            this.itemSort.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itemGroupDuty,
            this.itemGroupDutyOrigin,
            this.itemGroupName});
            this.itemSort.Name = "itemSort";
            this.itemSort.ShortcutKeys = System.Windows.Forms.Keys.L | System.Windows.Forms.Keys.Alt;
            this.itemSort.ShowShortcutKeys = false;
            this.itemSort.Size = new System.Drawing.Size(179, 22);
            this.itemSort.Text = global::CysaRex.Properties.Resources.OrgCtrl_MenuItem_SortUser;
            // 
            // itemGroupDuty
            // 
            this.itemGroupDuty.Checked = true;
            this.itemGroupDuty.CheckState = System.Windows.Forms.CheckState.Checked;
            this.itemGroupDuty.Name = "itemGroupDuty";
            this.itemGroupDuty.Size = new System.Drawing.Size(110, 22);
            this.itemGroupDuty.Text = global::CysaRex.Properties.Resources.MyGroupCtrl_MenuItem_SortByDuty;
            this.itemGroupDuty.Click += new System.EventHandler(this.itemGroupDuty_Click);
            // 
            // itemGroupDutyOrigin
            // 
            this.itemGroupDutyOrigin.Name = "itemGroupDutyOrigin";
            this.itemGroupDutyOrigin.Size = new System.Drawing.Size(110, 22);
            this.itemGroupDutyOrigin.Text = global::CysaRex.Properties.Resources.OrgCtrl_MenuItem_SortByDutyOrigin;
            this.itemGroupDutyOrigin.Click += new System.EventHandler(this.itemGroupDutyOrigin_Click);
            // 
            // itemGroupName
            // 
            this.itemGroupName.Name = "itemGroupName";
            this.itemGroupName.Size = new System.Drawing.Size(110, 22);
            this.itemGroupName.Text = global::CysaRex.Properties.Resources.OrgCtrl_MenuItem_SortByName;
            this.itemGroupName.Click += new System.EventHandler(this.itemGroupName_Click);
            // 
            // itemUserMyGrp
            // 
            this.itemUserMyGrp.Name = "itemUserMyGrp";
            this.itemUserMyGrp.Size = new System.Drawing.Size(179, 22);
            this.itemUserMyGrp.Text = global::CysaRex.Properties.Resources.OrgCtrl_MenuItem_CreateNewGroup;
            this.itemUserMyGrp.Click += new System.EventHandler(this.ItemUserMyGrp_Click);
            // 
            // itemProfile
            // 
            this.itemProfile.Name = "itemProfile";
            this.itemProfile.ShortcutKeys = System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Alt;
            this.itemProfile.Size = new System.Drawing.Size(179, 22);
            this.itemProfile.Text = global::CysaRex.Properties.Resources.OrgCtrl_MenuItem_Profile;
            this.itemProfile.Click += new System.EventHandler(this.itemProfile_Click);
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Enabled = false;
            this.splitter1.Location = new System.Drawing.Point(0, 529);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(507, 1);
            this.splitter1.TabIndex = 5;
            this.splitter1.TabStop = false;
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.Color.Transparent;
            this.panelMain.Controls.Add(this.panelOrg);
            this.panelMain.Controls.Add(this.splitCen);
            this.panelMain.Controls.Add(this.panelUser);
            this.panelMain.Controls.Add(this.splitB);
            this.panelMain.Controls.Add(this.splitR);
            this.panelMain.Controls.Add(this.splitL);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(507, 529);
            this.panelMain.TabIndex = 6;
            // 
            // panelOrg
            // 
            this.panelOrg.BackColor = System.Drawing.Color.Transparent;
            this.panelOrg.Controls.Add(this.treeOrg);
            this.panelOrg.Controls.Add(this.panelB);
            this.panelOrg.Controls.Add(this.panel15);
            this.panelOrg.Controls.Add(this.panelR);
            this.panelOrg.Controls.Add(this.panelL);
            this.panelOrg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOrg.Location = new System.Drawing.Point(1, 0);
            this.panelOrg.Name = "panelOrg";
            this.panelOrg.Size = new System.Drawing.Size(505, 407);
            this.panelOrg.TabIndex = 2;
            // 
            // panelB
            // 
            this.panelB.BackColor = System.Drawing.Color.Transparent;
            this.panelB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelB.Enabled = false;
            this.panelB.Location = new System.Drawing.Point(10, 402);
            this.panelB.Name = "panelB";
            this.panelB.Size = new System.Drawing.Size(485, 5);
            this.panelB.TabIndex = 8;
            // 
            // panel15
            // 
            this.panel15.BackColor = System.Drawing.Color.Transparent;
            this.panel15.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel15.Enabled = false;
            this.panel15.Location = new System.Drawing.Point(10, 0);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(485, 10);
            this.panel15.TabIndex = 7;
            // 
            // panelR
            // 
            this.panelR.BackColor = System.Drawing.Color.Transparent;
            this.panelR.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelR.Enabled = false;
            this.panelR.Location = new System.Drawing.Point(495, 0);
            this.panelR.Name = "panelR";
            this.panelR.Size = new System.Drawing.Size(10, 407);
            this.panelR.TabIndex = 6;
            // 
            // panelL
            // 
            this.panelL.BackColor = System.Drawing.Color.Transparent;
            this.panelL.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelL.Enabled = false;
            this.panelL.Location = new System.Drawing.Point(0, 0);
            this.panelL.Name = "panelL";
            this.panelL.Size = new System.Drawing.Size(10, 407);
            this.panelL.TabIndex = 5;
            // 
            // splitCen
            // 
            this.splitCen.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(206)))), ((int)(((byte)(206)))));
            this.splitCen.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitCen.Location = new System.Drawing.Point(1, 407);
            this.splitCen.Name = "splitCen";
            this.splitCen.Size = new System.Drawing.Size(505, 1);
            this.splitCen.TabIndex = 1;
            this.splitCen.TabStop = false;
            // 
            // panelUser
            // 
            this.panelUser.AutoScroll = true;
            this.panelUser.BackColor = System.Drawing.Color.Transparent;
            this.panelUser.Controls.Add(this.treeUserList);
            this.panelUser.Controls.Add(this.panel1);
            this.panelUser.Controls.Add(this.panel2);
            this.panelUser.Controls.Add(this.panel3);
            this.panelUser.Controls.Add(this.panel4);
            this.panelUser.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelUser.Location = new System.Drawing.Point(1, 408);
            this.panelUser.MinimumSize = new System.Drawing.Size(0, 60);
            this.panelUser.Name = "panelUser";
            this.panelUser.Size = new System.Drawing.Size(505, 120);
            this.panelUser.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Enabled = false;
            this.panel1.Location = new System.Drawing.Point(10, 115);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(485, 5);
            this.panel1.TabIndex = 12;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Enabled = false;
            this.panel2.Location = new System.Drawing.Point(10, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(485, 5);
            this.panel2.TabIndex = 11;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Enabled = false;
            this.panel3.Location = new System.Drawing.Point(495, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(10, 120);
            this.panel3.TabIndex = 10;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Enabled = false;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(10, 120);
            this.panel4.TabIndex = 9;
            // 
            // treeOrg
            // 
            this.treeOrg.BackColor = System.Drawing.Color.White;
            this.treeOrg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeOrg.ContextMenuStrip = this.contextOrg;
            this.treeOrg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeOrg.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeOrg.HideSelection = false;
            this.treeOrg.Location = new System.Drawing.Point(10, 10);
            this.treeOrg.Margin = new System.Windows.Forms.Padding(0);
            this.treeOrg.Name = "treeOrg";
            this.treeOrg.SelectedNodes = ((System.Collections.Generic.List<System.Windows.Forms.TreeNode>)(resources.GetObject("treeOrg.SelectedNodes")));
            this.treeOrg.ShowNodeToolTips = true;
            this.treeOrg.Size = new System.Drawing.Size(485, 392);
            this.treeOrg.TabIndex = 9;
            this.treeOrg.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeOrg_BeforeCollapse);
            this.treeOrg.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeOrg_BeforeExpand);
            this.treeOrg.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeOrg_BeforeSelect);
            this.treeOrg.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeOrg_MouseDoubleClick);
            // 
            // treeUserList
            // 
            this.treeUserList.BackColor = System.Drawing.Color.White;
            this.treeUserList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeUserList.ContextMenuStrip = this.contextUser;
            this.treeUserList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeUserList.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeUserList.HideSelection = false;
            this.treeUserList.Location = new System.Drawing.Point(10, 5);
            this.treeUserList.Margin = new System.Windows.Forms.Padding(0);
            this.treeUserList.Name = "treeUserList";
            this.treeUserList.SelectedNodes = ((System.Collections.Generic.List<System.Windows.Forms.TreeNode>)(resources.GetObject("treeUserList.SelectedNodes")));
            this.treeUserList.ShowNodeToolTips = true;
            this.treeUserList.Size = new System.Drawing.Size(485, 110);
            this.treeUserList.TabIndex = 13;
            this.treeUserList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeUserList_MouseDoubleClick);
            // 
            // panelFind
            // 
            this.panelFind.BackColor = System.Drawing.Color.Transparent;
            this.panelFind.Controls.Add(this.hostFind);
            this.panelFind.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFind.Location = new System.Drawing.Point(0, 530);
            this.panelFind.Name = "panelFind";
            this.panelFind.Size = new System.Drawing.Size(507, 34);
            this.panelFind.TabIndex = 4;
            // 
            // hostFind
            // 
            this.hostFind.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hostFind.Location = new System.Drawing.Point(0, 0);
            this.hostFind.Name = "hostFind";
            this.hostFind.Size = new System.Drawing.Size(507, 34);
            this.hostFind.TabIndex = 0;
            this.hostFind.Text = "elementHost1";
            this.hostFind.Child = null;
            // 
            // OrgControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panelFind);
            this.Name = "OrgControl";
            this.Size = new System.Drawing.Size(507, 564);
            this.contextOrg.ResumeLayout(false);
            this.contextUser.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.panelOrg.ResumeLayout(false);
            this.panelUser.ResumeLayout(false);
            this.panelFind.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion                           

        #endregion
    }
}
