/*
 * Builds and refreshes the organisation tree shown by OrgControl. OnCreateControl sets up the
 * image lists of treeOrg and treeUserList, loads the button images, fills the tree when m_bCreat
 * is set, and then selects the logged-in user's department. DrawComp, DrawBiz, DrawDept and
 * DrawTUser recurse to build company, business, department and employee nodes. Each node's Name
 * holds its seq, which lets Nodes.Find locate it later, and its Tag holds "c", "b", "d" or the Emp
 * object. ORG_SHOW_TYPE decides where employees appear: with 1 they are drawn inside treeOrg, and
 * with 0 they go to treeUserList, so UpdateUserState and SelectUserDept branch on the same
 * setting.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CysaRex.DB;
using CysaRex.DB.Org;
using CysaRex.Info;
using CysaRex.Item;
using CysaRex.Main;
using CysaRex.Properties;
using CysaRex.Service.ResponseService;
using NLog;

namespace CysaRex.Control.ItemControl
{
    public partial class OrgControl : UserControl
    {
        /// <summary>
        /// Runs when the control is first created. The tree setup comes before SetOrg and
        /// SelectUserDept, which need the image lists and the populated nodes.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            //treeOrg
            treeOrg.ShowLines = true;
            treeOrg.ShowRootLines = false;
            treeOrg.ItemHeight = 20;
            treeOrg.LabelEdit = false;
            // The order of these images fixes the indexes: 0 is the company, 1 the folder, 2 the
            // selected folder, and 3 to 9 are the seven states in the order documented on
            // UpdateUserState. So state n uses index n + 3, and state 6 uses index 9.
            treeOrg.ImageList = new ImageList() { ImageSize = new Size(14, 12) };
            treeOrg.ImageList.Images.Add(Resources.img_tree_company);
            treeOrg.ImageList.Images.Add(Resources.img_tree_folder);
            treeOrg.ImageList.Images.Add(Resources.img_tree_folder_sele);
            treeOrg.ImageList.Images.Add(Resources.ico_log_on);
            treeOrg.ImageList.Images.Add(Resources.ico_log_busy5);
            treeOrg.ImageList.Images.Add(Resources.ico_log_busy2);
            treeOrg.ImageList.Images.Add(Resources.ico_log_busy1);
            treeOrg.ImageList.Images.Add(Resources.ico_log_busy4);
            treeOrg.ImageList.Images.Add(Resources.ico_log_busy3);
            treeOrg.ImageList.Images.Add(Resources.ico_log_off);

            // treeUserList
            treeUserList.ShowLines = true;
            treeUserList.ShowRootLines = false;
            treeUserList.ItemHeight = 20;
            treeUserList.LabelEdit = false;
            // This list holds only the seven state icons, so here a state value is used directly
            // as its image index.
            treeUserList.ImageList = new ImageList() { ImageSize = new Size(14, 12) };
            treeUserList.ImageList.Images.Add(Resources.ico_log_on);
            treeUserList.ImageList.Images.Add(Resources.ico_log_busy5);
            treeUserList.ImageList.Images.Add(Resources.ico_log_busy2);
            treeUserList.ImageList.Images.Add(Resources.ico_log_busy1);
            treeUserList.ImageList.Images.Add(Resources.ico_log_busy4);
            treeUserList.ImageList.Images.Add(Resources.ico_log_busy3);
            treeUserList.ImageList.Images.Add(Resources.ico_log_off);

            // Assumes ParentForm is already set when the control is created; otherwise this line
            // throws.
            this.ParentForm.Activated += ParentForm_Activated;
            this.ParentForm.Deactivate += ParentForm_Deactivate;

            // Image Load
            if (!string.IsNullOrEmpty(Program.Dir))
            {
                // The button images load only when Program.Dir is set; otherwise these fields are
                // not assigned here.
                nextDfImg = Image.FromFile(Path.Combine(Program.Dir, DEF_IMG_NEXT));
                nextDnImg = Image.FromFile(Path.Combine(Program.Dir, DN_IMG_NEXT));
                nextOverImg = Image.FromFile(Path.Combine(Program.Dir, OVR_IMG_NEXT));
                nextDisImg = Image.FromFile(Path.Combine(Program.Dir, DIS_IMG_NEXT));
            }

            // SetOrg runs only when m_bCreat is true; otherwise the tree keeps whatever nodes it
            // already has.
            if (m_bCreat)
            {
                SetOrg();
            }

            // Runs after the tree is filled, so the department node can be found by its key.
            if (UserInfo.loginInfo != null)
            {
                SelectUserDept(UserInfo.loginInfo.deptSeq);
            }

            // Context menus are kept only when the control is hosted in MainForm.
            if (!(this.ParentForm is MainForm))
            {
                treeOrg.ContextMenuStrip = null;
                treeUserList.ContextMenuStrip = null;
            }

            // With ORG_SHOW_TYPE 1, employees appear as children of department nodes in treeOrg,
            // so the separate user panel and its splitter are hidden.
            if (DB.SettingInfo.AppSettingInfo.ORG_SHOW_TYPE == 1)
            {
                splitCen.Visible = false;
                panelUser.Visible = false;
            }
            else
            {
                splitCen.Visible = true;
                panelUser.Visible = true;
            }
        }

        #region Method
        /// <summary>
        /// 사용자 상태값 변경
        /// </summary>
        /// <param name="empSeq">EmpSeq</param>
        /// <param name="nState">0:온라인/1:통화중/2:회의중/3:부재중/4:식사중/5:출장중/6:퇴근후</param>
        public void UpdateUserState(string empSeq, int nState)
        {
            try
            {
                // Mode 0: employee nodes live in treeUserList, whose image list has no folder
                // icons, so no offset is added. Find with searchAllChildren matches node Name,
                // which DrawTUser sets to EmpSeq. The Tag filter keeps only employee nodes.
                if (DB.SettingInfo.AppSettingInfo.ORG_SHOW_TYPE == 0)
                {
                    TreeNode[] nodes = treeUserList.Nodes.Find(empSeq, true).Where(n => n.Tag is DB.Org.Emp).ToArray();
                    foreach (TreeNode node in nodes)
                    {
                        node.ImageIndex = nState;
                        node.SelectedImageIndex = nState;

                        DB.Org.Emp user = node.Tag as DB.Org.Emp;
                        if (user != null)
                        {
                            string memberLabelStr = string.Empty;
                            // The label prefix is chosen by MEMBER_VIEW_MODE_1: 0 gives the login
                            // id, 1 the position, 2 the duty, and any other value gives no prefix.
                            // For example, mode 1 with Position "Manager" gives "[Manager]".
                            if (DB.SettingInfo.AppSettingInfo.MEMBER_VIEW_MODE_1 == 0)
                            {
                                memberLabelStr = "[" + user.LoginId + "]";
                            }
                            else if (DB.SettingInfo.AppSettingInfo.MEMBER_VIEW_MODE_1 == 1)
                            {
                                memberLabelStr = "[" + user.Position + "]";
                            }
                            else if (DB.SettingInfo.AppSettingInfo.MEMBER_VIEW_MODE_1 == 2)
                            {
                                memberLabelStr = "[" + user.Duty + "]";
                            }
                            // Unlike DrawTUser, this message is not trimmed. An empty or null
                            // message adds nothing.
                            string stateMsg = !string.IsNullOrEmpty(UserInfo.GetUserStateMsg(user.EmpSeq)) ? (" (" + UserInfo.GetUserStateMsg(user.EmpSeq) + ")") : "";
                            // With MEMBER_VIEW_MODE_2 non-zero, the main work is added in
                            // brackets, with "-" when it is empty, e.g. "[Manager]Name[Sales]
                            // (away)".
                            node.Text = memberLabelStr + (DB.SettingInfo.AppSettingInfo.MEMBER_VIEW_MODE_2 == 0 ? user.EmpName + stateMsg : string.Format("{0}[{1}]{2}", user.EmpName, string.IsNullOrEmpty(user.MainWork) ? "-" : user.MainWork, stateMsg));
                        }
                    }
                }
                else
                {
                    // Mode 1: only the subtrees of the nodes held in m_expandedList are searched.
                    // Matching employee nodes outside them keep their old icon and text.
                    TreeNode[] nodes = m_expandedList.SelectMany(t => t.Nodes.Find(empSeq, true)).Where(n => n.Tag is DB.Org.Emp).ToArray();
                    foreach (TreeNode node in nodes)
                    {
                        // The offset of 3 skips the company and folder images, so state 6 shows
                        // image 9.
                        node.ImageIndex = nState + 3;
                        node.SelectedImageIndex = nState + 3;

                        DB.Org.Emp user = node.Tag as DB.Org.Emp;
                        if (user != null)
                        {
                            string memberLabelStr = string.Empty;
                            if (DB.SettingInfo.AppSettingInfo.MEMBER_VIEW_MODE_1 == 0)
                            {
                                memberLabelStr = "[" + user.LoginId + "]";
                            }
                            else if (DB.SettingInfo.AppSettingInfo.MEMBER_VIEW_MODE_1 == 1)
                            {
                                memberLabelStr = "[" + user.Position + "]";
                            }
                            else if (DB.SettingInfo.AppSettingInfo.MEMBER_VIEW_MODE_1 == 2)
                            {
                                memberLabelStr = "[" + user.Duty + "]";
                            }
                            string stateMsg = !string.IsNullOrEmpty(UserInfo.GetUserStateMsg(user.EmpSeq)) ? (" (" + UserInfo.GetUserStateMsg(user.EmpSeq) + ")") : "";
                            node.Text = memberLabelStr + (DB.SettingInfo.AppSettingInfo.MEMBER_VIEW_MODE_2 == 0 ? user.EmpName + stateMsg : string.Format("{0}[{1}]{2}", user.EmpName, string.IsNullOrEmpty(user.MainWork) ? "-" : user.MainWork, stateMsg));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown. Nodes already updated before the failure
                // keep their changes.
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Returns a new control, created with false, whose treeOrg holds clones of every root
        /// node. TreeNode.Clone copies each whole subtree, but the clones still point to the same
        /// Tag objects.
        /// </summary>
        public OrgControl OrgShallowCopy()
        {
            OrgControl copy = new OrgControl(false)
            {
                Dock = DockStyle.Fill
            };

            foreach (TreeNode n in treeOrg.Nodes)
            {
                TreeNode cloned = (TreeNode)n.Clone();
                copy.treeOrg.Nodes.Add(cloned);
            }
            // Leaves the copy with no selected node, so no selection is carried over from the
            // source tree.
            copy.treeOrg.SelectedNode = null;

            return copy;
        }

        public void SelectUserDept(string _deptSeq, string _empSeq = "", bool _onlyOnce = false)
        {
            try
            {
                // An empty _empSeq falls back to the logged-in user. If loginInfo is null, this
                // throws, and the catch below logs it.
                if (string.IsNullOrEmpty(_empSeq))
                {
                    _empSeq = UserInfo.loginInfo.empSeq;
                }
                // One employee can have several rows in OrgEmpList, one per department, so rows
                // are matched on both EmpSeq and DeptSeq.
                IEnumerable<DB.Org.Emp> result = UserInfo.OrgEmpList.Where(u => u.EmpSeq == _empSeq);
                if (result.FirstOrDefault(e => e.DeptSeq == _deptSeq) == null)
                {
                    // Used when the employee has no row in the requested department.
                    // OrderByDescending becomes the main sort key, and because LINQ ordering is
                    // stable, rows with equal MainDeptYn stay in ascending CompOrderNum order. So
                    // the row with the greatest MainDeptYn wins, and ties go to the smallest
                    // CompOrderNum.
                    DB.Org.Emp minCompOrderNumUser = result.OrderBy(e => e.CompOrderNum).OrderByDescending(u => u.MainDeptYn).FirstOrDefault();
                    if (minCompOrderNumUser != null)
                    {
                        _deptSeq = minCompOrderNumUser.DeptSeq;
                        _empSeq = minCompOrderNumUser.EmpSeq;
                    }
                }

                // The Tag "d" filter keeps only department nodes, so a company or business node
                // with the same key is never chosen.
                TreeNode deptNode = treeOrg.Nodes.Find(_deptSeq, true).Where(n => n.Tag != null && (n.Tag is string) && (n.Tag as string).Equals("d")).FirstOrDefault();
                if (deptNode != null)
                {
                    treeOrg.Focus();
                    // This search looks only under the department. It can find an employee only
                    // when employees are drawn into treeOrg (ORG_SHOW_TYPE 1).
                    TreeNode empNode = deptNode.Nodes.Find(_empSeq, true).Where(n => n.Tag is DB.Org.Emp).FirstOrDefault();
                    if (DB.SettingInfo.AppSettingInfo.ORG_SHOW_TYPE == 1 && empNode != null)
                    {
                        // BeginUpdate holds off repainting while the selection and scroll position
                        // change several times.
                        treeOrg.BeginUpdate();

                        // The department is selected and expanded first, so the employee node is
                        // visible before it is selected.
                        treeOrg.SelectedNode = deptNode;
                        treeOrg.SelectedNode.Expand();
                        treeOrg.SelectedNode = empNode;
                        // 그리드 중간
                        if (treeOrg.PreferredSize.Height / 2 > empNode.Bounds.Y)
                        {
                            // If the employee is in the upper half of the tree's preferred height,
                            // up to five earlier visible nodes are walked and the last one reached
                            // is scrolled into view, leaving rows above the employee. The start is
                            // never null, since the expanded department is visible above the
                            // employee. For example, with Y 40 and half-height 200, this walk
                            // runs, stopping early at the first visible node.
                            TreeNode prevVisibleDeptNode = empNode.PrevVisibleNode;
                            for (int i = 0; i < 5; i++)
                            {
                                if (prevVisibleDeptNode.PrevVisibleNode == null)
                                    break;
                                prevVisibleDeptNode = prevVisibleDeptNode.PrevVisibleNode;
                            }

                            prevVisibleDeptNode.EnsureVisible();
                        }
                        else
                        {
                            // If the employee is in the lower half, up to five later visible nodes
                            // are walked instead. When nothing follows, the employee itself is
                            // scrolled into view.
                            TreeNode nextVisibleNode = empNode.NextVisibleNode;
                            if (nextVisibleNode != null)
                            {
                                for (int j = 0; j < 5; j++)
                                {
                                    if (nextVisibleNode.NextVisibleNode == null)
                                        break;
                                    nextVisibleNode = nextVisibleNode.NextVisibleNode;
                                }

                                nextVisibleNode.EnsureVisible();
                            }
                            else
                            {
                                empNode.EnsureVisible();
                            }
                        }

                        treeOrg.EndUpdate();
                    }
                    else
                    {
                        // In mode 0, or when the employee is not under this department, only the
                        // department is selected and scrolled into view.
                        treeOrg.SelectedNode = deptNode;
                        treeOrg.SelectedNode.EnsureVisible();
                    }
                    // Hands the resolved department and employee, possibly replaced by the
                    // fallback row above, to DrawMember.
                    DrawMember(_deptSeq, _empSeq);
                }
                else
                {
                    // When the department is not in the tree, this retries once with the
                    // employee's main-department row. It does so only if that department exists in
                    // Dept.AllDeptInfo for the company. Passing true as _onlyOnce ends the
                    // recursion after one retry.
                    if (!_onlyOnce)
                    {
                        DB.Org.Emp userInfo = UserInfo.OrgEmpList.Where(u => u.EmpSeq == _empSeq).OrderByDescending(u => u.MainDeptYn).FirstOrDefault();
                        if (userInfo != null && Dept.AllDeptInfo(userInfo.CompSeq).Where(d => d.DeptSeq == userInfo.DeptSeq).FirstOrDefault() != null)
                        {
                            logger.Info(string.Format("Not found org user : [{0} - {1}] {2} ({3})", userInfo.DeptSeq, userInfo.DeptName, userInfo.EmpName, userInfo.EmpSeq));
                            SelectUserDept(userInfo.DeptSeq, userInfo.EmpSeq, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        #endregion

        #region DrawOrg

        /// <summary>
        /// Recursively adds the companies whose ParentCompSeq equals pCompSeq, where "0" marks
        /// top-level companies. Each node's subtree is built before the node is attached: child
        /// companies first, then businesses. Tooltips chain the names from the root, e.g.
        /// "Group-Child".
        /// </summary>
        private void DrawComp(IEnumerable<Comp> compList, IEnumerable<Biz> bizList, IEnumerable<Dept> deptList, TreeNode parentNode = null, string pCompSeq = "0")
        {
            try
            {
                IEnumerable<Comp> filteredList = compList.Where(c => c.ParentCompSeq == pCompSeq);
                foreach (Comp c in filteredList)
                {
                    if (parentNode == null)
                    {
                        TreeNode comNode = new TreeNode(c.CompName, 0, 0) { StateImageKey = c.CompName, Name = c.CompSeq, Tag = "c" };
                        comNode.ToolTipText = c.CompName;
                        // Recurses before DrawBiz, so child companies come before the company's
                        // businesses.
                        DrawComp(compList, bizList, deptList, comNode, c.CompSeq);
                        DrawBiz(bizList, deptList, comNode, c.CompSeq);
                        treeOrg.Nodes.Add(comNode);
                    }
                    else
                    {
                        TreeNode comNode = new TreeNode(c.CompName, 0, 0) { StateImageKey = c.CompName, Name = c.CompSeq, Tag = "c" };
                        comNode.ToolTipText = parentNode.ToolTipText + "-" + c.CompName;
                        DrawComp(compList, bizList, deptList, comNode, c.CompSeq);
                        DrawBiz(bizList, deptList, comNode, c.CompSeq);
                        parentNode.Nodes.Add(comNode);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Adds each business of the company. When BizDisplay is false, no business node is made
        /// and its departments attach straight to the company node.
        /// </summary>
        private void DrawBiz(IEnumerable<Biz> bizList, IEnumerable<Dept> deptList, TreeNode compNode, string compSeq)
        {
            try
            {
                IEnumerable<Biz> filteredList = bizList.Where(b => b.CompSeq == compSeq);
                foreach (Biz c in filteredList)
                {
                    if (c.BizDisplay == true)
                    {
                        // The member count is shown only when it is non-zero: 12 gives "Name(12)",
                        // and zero gives just "Name". The folder icon is at index 1.
                        TreeNode bizNode = new TreeNode(string.Format("{0}{1}", c.BizName, c.MemberDisplay == Decimal.Zero ? string.Empty : string.Format("({0})", c.MemberDisplay)), 1, 1) { StateImageKey = c.BizName, Name = c.BizSeq, Tag = "b" };
                        bizNode.ToolTipText = compNode.ToolTipText + "-" + c.BizName;
                        DrawDept(deptList, bizNode, c.BizSeq);
                        compNode.Nodes.Add(bizNode);
                    }
                    else
                    {
                        DrawDept(deptList, compNode, c.BizSeq);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Adds the departments of the business whose ParentDeptSeq equals parentDeptSeq, where "0"
        /// marks top-level departments. The count is always shown, even when it is zero, as in
        /// "Name(0)".
        /// </summary>
        private void DrawDept(IEnumerable<Dept> deptList, TreeNode parentNode, string bizSeq, string parentDeptSeq = "0")
        {
            try
            {
                IEnumerable<Dept> filteredList = deptList.Where(d => d.BizSeq == bizSeq && d.ParentDeptSeq == parentDeptSeq);
                foreach (Dept c in filteredList)
                {
                    TreeNode deptNode = new TreeNode(string.Format("{0}({1})", c.DeptName, c.MemberDisplay), 1, 1) { StateImageKey = c.DeptName, Name = c.DeptSeq, Tag = "d" };
                    deptNode.ToolTipText = parentNode.ToolTipText + "-" + c.DeptName;
                    parentNode.Nodes.Add(deptNode);
                    // Employees are added before the sub-departments, so under a department node
                    // its employees are listed first.
                    DrawTUser(deptNode, c.DeptSeq);
                    DrawDept(deptList, deptNode, c.BizSeq, c.DeptSeq);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }


        /// <summary>
        /// Adds employee nodes under a department only in mode 1. In mode 0, employees are not
        /// drawn into treeOrg.
        /// </summary>
        private void DrawTUser(TreeNode pNode, string dept_seq)
        {
            try
            {
                if (DB.SettingInfo.AppSettingInfo.ORG_SHOW_TYPE == 0)
                {
                    return;
                }

                IEnumerable<DB.Org.Emp> userList = UserInfo.OrgEmpList.Where(u => u.DeptSeq == dept_seq);

                if (userList != null && userList.Count() > 0)
                {
                    // Sorting follows the first checked menu item: position, then duty, then name.
                    // If none is checked, the order of OrgEmpList is kept. OrderBy is deferred, so
                    // the sort runs when the foreach below enumerates the list.
                    if (itemOrgSortByPosition.Checked)
                    {
                        userList = userList.OrderBy(u => u, new OrgComparer(OrgComparer.OrderType.POSITION));
                    }
                    else if (itemOrgSortByDuty.Checked)
                    {
                        userList = userList.OrderBy(u => u, new OrgComparer(OrgComparer.OrderType.DUTY));
                    }
                    else if (itemOrgSortByName.Checked)
                    {
                        userList = userList.OrderBy(u => u, new OrgComparer(OrgComparer.OrderType.NAME));
                    }

                    foreach (DB.Org.Emp user in userList)
                    {
                        string memberLabelStr = string.Empty;
                        if (DB.SettingInfo.AppSettingInfo.MEMBER_VIEW_MODE_1 == 0)
                        {
                            memberLabelStr = "[" + user.LoginId + "]";
                        }
                        else if (DB.SettingInfo.AppSettingInfo.MEMBER_VIEW_MODE_1 == 1)
                        {
                            memberLabelStr = "[" + user.Position + "]";
                        }
                        else if (DB.SettingInfo.AppSettingInfo.MEMBER_VIEW_MODE_1 == 2)
                        {
                            memberLabelStr = "[" + user.Duty + "]";
                        }
                        // The label rules match UpdateUserState, except that the state message is
                        // appended separately here.
                        string value = memberLabelStr + (DB.SettingInfo.AppSettingInfo.MEMBER_VIEW_MODE_2 == 0 ? user.EmpName : string.Format("{0}[{1}]", user.EmpName, string.IsNullOrEmpty(user.MainWork) ? "-" : user.MainWork));


                        // A user with no client state, or whose Connect is not "Y", is shown as
                        // state 6. Otherwise State is parsed, so Connect "Y" with State "2" gives
                        // image 5. A non-numeric State throws a FormatException, which the catch
                        // below logs, and the remaining users of that department are not added.
                        ClientInfoObj clientInfo = UserInfo.ClientStateList.ContainsKey(user.EmpSeq) ? UserInfo.ClientStateList[user.EmpSeq] : null;
                        int nState = clientInfo != null ? int.Parse(clientInfo.Connect == "Y" ? clientInfo.State : "6") : 6;
                        string stateMsg = clientInfo != null && !string.IsNullOrEmpty(clientInfo.stateMsg) ? (" (" + clientInfo.stateMsg.Trim() + ")") : "";
                        // Setting Name to EmpSeq is what lets UpdateUserState and SelectUserDept
                        // find this node with Nodes.Find.
                        TreeNode tn = new TreeNode(value + stateMsg, nState + 3, nState + 3) { Name = user.EmpSeq, Tag = user };
                        // Each tooltip part is toggled by its own setting. When the name is off
                        // but the id is on, a line break still follows the id. The e-mail also
                        // needs OptionInfo.UseEmail. For example, with only ID and TEL on, the
                        // tooltip is "[id]", a line break, then "T. " and the number followed by a
                        // line break.
                        tn.ToolTipText = (DB.SettingInfo.AppSettingInfo.TOOLTIP_ID ? "[" + user.LoginId + "]" : string.Empty) +
                            (DB.SettingInfo.AppSettingInfo.TOOLTIP_NAME ? user.EmpName + stateMsg + "\r\n" : DB.SettingInfo.AppSettingInfo.TOOLTIP_ID ? "\r\n" : string.Empty) +
                            (DB.SettingInfo.AppSettingInfo.TOOLTIP_COMP ? user.PathName + "\r\n" : string.Empty) +
                            ((OptionInfo.UseEmail && DB.SettingInfo.AppSettingInfo.TOOLTIP_EMAIL) ? "e-Mail : " + user.EmailAddr + "\r\n" : string.Empty) +
                            (DB.SettingInfo.AppSettingInfo.TOOLTIP_TEL ? "T. " + user.TelNum + "\r\n" : string.Empty) +
                            (DB.SettingInfo.AppSettingInfo.TOOLTIP_MOBILE ? "H. " + user.MobileTelNum : string.Empty);

                        pNode.Nodes.Add(tn);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception here is logged, and any employees already added to pNode stay in
                // the tree.
                logger.Error(ex);
            }
        }


        #endregion
    }

}
