/*
 * Shows a borderless dialog whose tree holds one renamable root node with the given employees
 * under it, and on OK creates the group from the root's text and adds those employees as members.
 * OnCreateControl builds the image list and nodes, and the context menu's enabled items depend on
 * the node last clicked, which TreeGrp_MouseDown records. Label editing is switched on only while
 * renaming and switched off again in TreeGrp_AfterLabelEdit. The title panel's colour follows the
 * theme and the window's activation, and dragging that panel moves the window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using CysaRex.ButtonControl;
using CysaRex.Control.ItemControl;
using CysaRex.DB;
using CysaRex.DB.Org;
using CysaRex.Info;
using CysaRex.Item;
using CysaRex.Properties;
using CysaRex.Service;
using CysaRex.Service.RequestService;
using CysaRex.Service.ResponseService;
using CysaRex.Theme;
using CysaRex.Win_MsgBox;

namespace CysaRex.Win_MakeGrp
{
    public partial class MyGrpForm : Form, ITheme
    {
        #region variable

        /// <summary>
        /// Sending WM_NCLBUTTONDOWN with HT_CAPTION makes Windows treat a press on panelTitle as a
        /// press on a caption bar, so the borderless form can be dragged.
        /// </summary>
        const int WM_NCLBUTTONDOWN = 0xA1;
        const int HT_CAPTION = 0x2;
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// The employees listed under the root node and later sent as the group's members; the
        /// caller's list is stored, not copied.
        /// </summary>
        private List<Emp> m_empList;
        private const int WS_MINIMIZEBOX = 0x00020000;
        private const int CS_DBLCLKS = 0x8;

        /// <summary>
        /// Adds WS_MINIMIZEBOX to the window style even though the form has no border, and
        /// CS_DBLCLKS to the class style so the window receives double-click messages.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cParams = base.CreateParams;
                cParams.Style = cParams.Style | WS_MINIMIZEBOX;  //Minimize form style                
                cParams.ClassStyle = cParams.ClassStyle | CS_DBLCLKS;
                return cParams;
            }
        }


        #endregion
        /// <summary>
        /// InitializeComponent must run first because it creates treeGrp, which the handlers below
        /// attach to; scaling is then switched from the designer's None to Dpi.
        /// </summary>
        public MyGrpForm(List<Emp> empList)
        {
            InitializeComponent();
            AutoScaleMode = AutoScaleMode.Dpi;
            m_empList = empList;
            treeGrp.AfterLabelEdit += TreeGrp_AfterLabelEdit;

            treeGrp.MouseDown += TreeGrp_MouseDown;

            this.Activated += MyGrpForm_Activated;
            this.Deactivate += MyGrpForm_Deactivate;
        }


        /// <summary>
        /// Escape or Alt+F4 closes the dialog; returning true stops the key from being processed
        /// any further.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape || keyData == (Keys.F4 | Keys.Alt))
            {
                this.Close();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void MyGrpForm_Deactivate(object sender, EventArgs e)
        {
            this.panelTitle.BackColor = Common.GetDeactivateColor(SettingInfo.AppSettingInfo.SELECT_THEME);
        }

        private void MyGrpForm_Activated(object sender, EventArgs e)
        {
            this.panelTitle.BackColor = Common.GetActivateColor(SettingInfo.AppSettingInfo.SELECT_THEME);
        }

        /// <summary>
        /// A null or empty label cancels the edit and keeps the old group name. LabelEdit is turned
        /// off afterwards so that only the rename menu item can start another edit.
        /// </summary>
        private void TreeGrp_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (e.Label != null && e.Label.Length > 0)
            {
                e.Node.EndEdit(false);
            }
            else
            {
                e.CancelEdit = true;
            }
            treeGrp.LabelEdit = false;
        }

        private void panelTittle_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The panel holds the mouse capture after the press, so it must be released before
                // the caption message is sent.
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        protected override void OnCreateControl()
        {
            try
            {
                // A theme failure is only logged, so the tree is still built below.
                ChangeTheme();
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("OnCreateControl", GetType().Name, ex);
            }

            treeGrp.ShowLines = true;
            treeGrp.ShowRootLines = false;
            treeGrp.ItemHeight = 20;
            treeGrp.LabelEdit = false; // 라벨 수정 가능 여부

            // Image indexes 0 and 1 are the folder icons and 2 to 8 are the state icons;
            // SetGrpUser depends on this order when it adds 2 to a state value.
            treeGrp.ImageList = new System.Windows.Forms.ImageList { ImageSize = new Size(14, 12) };
            treeGrp.ImageList.Images.Add(Resources.img_tree_folder);
            treeGrp.ImageList.Images.Add(Resources.img_tree_folder_sele);
            treeGrp.ImageList.Images.Add(Resources.ico_log_on);
            treeGrp.ImageList.Images.Add(Resources.ico_log_busy5);
            treeGrp.ImageList.Images.Add(Resources.ico_log_busy2);
            treeGrp.ImageList.Images.Add(Resources.ico_log_busy1);
            treeGrp.ImageList.Images.Add(Resources.ico_log_busy4);
            treeGrp.ImageList.Images.Add(Resources.ico_log_busy3);
            treeGrp.ImageList.Images.Add(Resources.ico_log_off);

            // m_node is the only root node; its text becomes the group name sent when OK is
            // clicked.
            m_node = new TreeNode(Resources.MyGroupCtrl_MenuItem_NewGroup, 0, 0);
            this.treeGrp.Nodes.Add(m_node);
            this.treeGrp.SelectedNode = m_node;

            SetGrpUser(m_node);

            base.OnCreateControl();
        }

        private void TreeGrp_MouseDown(object sender, MouseEventArgs e)
        {            
            mySelectedNode = treeGrp.GetNodeAt(e.X, e.Y);
        }
        
        private void SetGrpUser(TreeNode node)
        {
            // Each employee's icon comes from the state value in UserInfo.ClientStateList: State
            // is used when the entry exists and Connect is "Y", otherwise "6". Adding 2 skips the
            // folder images, so State "1" gives index 3 and "6" gives index 8 (ico_log_off).
            // int.Parse throws if State is not a number. Tag keeps the Emp so nodes can be told
            // apart from the root.
            node.Nodes.AddRange(m_empList.Select(e => 
            new TreeNode
            { 
                Text = GetName(e),
                ImageIndex = int.Parse(UserInfo.ClientStateList.ContainsKey(e.EmpSeq) 
                ? UserInfo.ClientStateList[e.EmpSeq].Connect == "Y" 
                  ? UserInfo.ClientStateList[e.EmpSeq].State 
                  : "6" 
                : "6") + 2,
                SelectedImageIndex = int.Parse(UserInfo.ClientStateList.ContainsKey(e.EmpSeq) 
                ? UserInfo.ClientStateList[e.EmpSeq].Connect == "Y" 
                  ? UserInfo.ClientStateList[e.EmpSeq].State 
                  : "6" 
                : "6") + 2,
                Tag = e
            }).ToArray());            
        }

        /// <summary>
        /// Builds the node label: MEMBER_VIEW_MODE_1 values 0, 1 and 2 prefix LoginId, Position or
        /// Duty in brackets, and any other value gives no prefix. MEMBER_VIEW_MODE_2 set to 0 shows
        /// only the name; any other value appends MainWork, or "-" when it is empty. For example,
        /// modes 1 and 1 with Position "Manager", name "A" and no MainWork give "[Manager]A[-]".
        /// </summary>
        private string GetName(Emp emp)
        {
            string imgPath = string.Empty;

            if (SettingInfo.AppSettingInfo.MEMBER_VIEW_MODE_1 == 0)
            {
                imgPath = "[" + emp.LoginId + "]";
            }
            else if (SettingInfo.AppSettingInfo.MEMBER_VIEW_MODE_1 == 1)
            {
                imgPath = "[" + emp.Position + "]";
            }
            else if (SettingInfo.AppSettingInfo.MEMBER_VIEW_MODE_1 == 2)
            {
                imgPath = "[" + emp.Duty + "]";
            }

            string msg_mode2 = SettingInfo.AppSettingInfo.MEMBER_VIEW_MODE_2 == 0 ? emp.EmpName : string.Format("{0}[{1}]", emp.EmpName, string.IsNullOrEmpty(emp.MainWork) ? "-" : emp.MainWork);
            imgPath= imgPath + msg_mode2; 
            return imgPath;
        }
        
        private void SetNewGroup(string grpNm)
        {
            // qs carries request parameters and rs carries results between the two requests.
            Dictionary<string, string> qs = new Dictionary<string, string>();
            Dictionary<string, object> rs = new Dictionary<string, object>();

            qs["myGroupName"] = grpNm;

            try
            {
                //그룹 생성
                MyGroupInsertRequest.SetMyGorupInsert(qs, rs);
                // A missing result key or a result of another type throws here, and the catch
                // below shows and logs the error; in that case no member request is sent.
                MyGroupInsertResult obj = rs["myGroupInsertResult"] as MyGroupInsertResult;
                // The new group's id is added to qs so that the member request adds the members to
                // this group.
                qs["myGroupId"] = obj.myGroupId;

                //그룹 생성 후 인원 등록
                rs["members"] = m_empList.Select(e => new Member
                { 
                     empSeq = e.EmpSeq,
                     deptSeq = e.DeptSeq
                });
                MyGroupMemberInsertRequest.SetMyGorupMemberInsert(qs, rs);
            }
            catch (Exception ex)
            {
                MsgBox.Show(string.Empty, ex.Message, MsgBoxForm.MsgShow.Ok, this);
                Common.WriteErrorLog("SetNewGroup", GetType().Name, ex);
            }
        }
        #region contextMenu

        /// <summary>
        /// Called by the title bar's close button, which gives the same Cancel result as the Cancel
        /// button.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
            this.DialogResult = DialogResult.Cancel;
        }

        private void itemRenm_Click(object sender, EventArgs e)
        {
            this.treeGrp.SelectedNode = m_node;

            // LabelEdit has to be true before BeginEdit, or the tree will not start editing.
            this.treeGrp.LabelEdit = true;
            if (!this.m_node.IsEditing)
            {
                this.m_node.BeginEdit();
            }
        }


        private void itemPosition_Click(object sender, EventArgs e)
        {
            // Setting TreeViewNodeSorter makes the tree sort its nodes straight away.
            treeGrp.TreeViewNodeSorter = new NodeSort(NodeSort.OrderType.POSITION);
        }

        private void itemNm_Click(object sender, EventArgs e)
        {
            treeGrp.TreeViewNodeSorter = new NodeSort(NodeSort.OrderType.NAME);
        }
        #endregion contextMenu
        /// <summary>
        /// SetNewGroup handles its own errors, so the dialog result is set to OK even if a request
        /// failed.
        /// </summary>
        private void btnOk_OnBtnClick(object sender, EventArgs e)
        {
            SetNewGroup(m_node.Text);
            this.DialogResult = DialogResult.OK;
        }
        #region VAR

        private TreeNode m_node;
        /// <summary>
        /// Set on every mouse press in the tree, and null when the press is not on a node;
        /// contextMenu_Opening reads it.
        /// </summary>
        private TreeNode mySelectedNode;
        
        #endregion VAR
        private void btnCancel_OnBtnClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }


        private void contextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Renaming is offered for the root node or an empty area, and sorting only when the
            // click was on an employee node.
            if (mySelectedNode == null || !(mySelectedNode.Tag is Emp))
            {
                this.itemSort.Enabled = false;
                this.itemRenm.Enabled = true;
            }
            else
            {
                this.itemSort.Enabled = true;
                this.itemRenm.Enabled = false;
            }
        }
        
        /// <summary>
        /// Sets the title colour for each known theme key; an unknown key leaves the current
        /// colour. Activated and Deactivate later replace it with Common's colours.
        /// </summary>
        public void ChangeTheme()
        {
            if (SettingInfo.AppSettingInfo != null)
            {
                try
                {
                    string theme = SettingInfo.AppSettingInfo.SELECT_THEME;

                    switch (theme)
                    {
                        case "cust_blue":
                            panelTitle.BackColor = ColorTranslator.FromHtml("#00b5e2");

                            break;
                        case "cust_red":
                            panelTitle.BackColor = ColorTranslator.FromHtml("#e61e2b");

                            break;
                        case "blue":
                            panelTitle.BackColor = ColorTranslator.FromHtml("#1ba6ee");

                            break;
                        case "gray":
                            panelTitle.BackColor = ColorTranslator.FromHtml("#6a7983");
                            
                            break;
                        case "brown":
                            panelTitle.BackColor = ColorTranslator.FromHtml("#ac815a");

                            break;
                        case "green":
                            panelTitle.BackColor = ColorTranslator.FromHtml("#5ba55c");

                            break;
                        case "orange":
                            panelTitle.BackColor = ColorTranslator.FromHtml("#dd7d52");

                            break;
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
    }
}
