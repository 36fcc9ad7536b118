/*
 * Builds and refreshes the employee entries of the organization view, using one of two layouts
 * picked by AppSettingInfo.ORG_SHOW_TYPE. With value 1, employee nodes sit under their department
 * nodes inside treeOrg and are only relabelled here. With any other value, the selected
 * department's employees are rebuilt into the separate treeUserList. The select and expand
 * handlers of treeOrg call DrawMember, while expand and collapse keep m_expandedList current so
 * SetUserDisplay relabels only employees under departments that are open. Search hits are stepped
 * through with the shared nContinue counter, and context-menu handlers act on treeUserList's
 * selected nodes to open chats, compose mail through a link token, re-sort, view profiles or add
 * members to personal groups.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CysaRex.DB;
using CysaRex.DB.Org;
using CysaRex.Info;
using CysaRex.Item;
using CysaRex.PopupWin;
using CysaRex.Properties;
using CysaRex.Service;
using CysaRex.Service.ResponseService;
using DZEncrypt;
using NLog;
using static CysaRex.DB.SettingInfo;

namespace CysaRex.Control.ItemControl {
    public partial class OrgControl : System.Windows.Forms.UserControl {
        /// <summary>
        /// In tree mode this only rewrites the text and icons of employee nodes that already exist
        /// under the department. In list mode it rebuilds treeUserList for deptSeq, and then, if
        /// empSeq is given, selects that employee. Any exception is logged and swallowed, so
        /// callers get no failure signal.
        /// </summary>
        private void DrawMember(string deptSeq, string empSeq = "") {
            try {
                if (AppSettingInfo.ORG_SHOW_TYPE == 1) {
                    // Find with true searches every level by node Name. The Tag "d" filter keeps
                    // only department nodes, so a non-department node with the same key is never
                    // picked.
                    TreeNode deptNode = treeOrg.Nodes.Find(deptSeq, true).Where(n => n.Tag is string && (n.Tag as string).Equals("d")).FirstOrDefault();
                    if (deptNode != null) {
                        IEnumerable<TreeNode> empNodes = deptNode.Nodes.OfType<TreeNode>().Where(n => n.Tag is Emp);
                        treeOrg.BeginUpdate();
                        foreach (TreeNode empNode in empNodes) {
                            Emp emp = empNode.Tag as Emp;

                            string loginIdText = string.Empty;
                            // The prefix shows the login ID, position or duty for modes 0, 1 or 2;
                            // any other mode leaves the prefix empty. Example: mode 1 with
                            // Position "Manager" gives "[Manager]".
                            if(AppSettingInfo.MEMBER_VIEW_MODE_1 == 0) {
                                loginIdText = "["+emp.LoginId+"]";
                            }else if(AppSettingInfo.MEMBER_VIEW_MODE_1 == 1) {
                                loginIdText = "["+emp.Position+"]";
                            }else if(AppSettingInfo.MEMBER_VIEW_MODE_1 == 2) {
                                loginIdText = "["+emp.Duty+"]";
                            }

                            // With MEMBER_VIEW_MODE_2 not 0, the main work is appended in brackets
                            // and "-" stands in when it is empty, e.g. "[Manager]Name[-]".
                            string empName = loginIdText+(AppSettingInfo.MEMBER_VIEW_MODE_2 == 0 ? emp.EmpName : string.Format("{0}[{1}]", emp.EmpName, string.IsNullOrEmpty(emp.MainWork) ? "-" : emp.MainWork));

                            // A non-empty state message becomes a trimmed " (message)" suffix;
                            // otherwise no suffix is added.
                            string state = !string.IsNullOrEmpty(UserInfo.GetUserStateMsg(emp.EmpSeq)) ? " (" + UserInfo.GetUserStateMsg(emp.EmpSeq).Trim() + ")" : "";

                            // The state value is shifted by 3 so employee icons come after indices
                            // 0–2, which the collapse and expand handlers assign to department
                            // nodes.
                            empNode.SelectedImageIndex = (int)UserInfo.GetUserState(emp.EmpSeq) + 3;
                            empNode.ImageIndex = (int)UserInfo.GetUserState(emp.EmpSeq) + 3;
                            empNode.Text = empName + state;
                        }
                        treeOrg.EndUpdate();
                    }
                } else {
                    // treeUserList.Name remembers which department is currently listed. Selecting
                    // the same department again skips the rebuild and only applies the empSeq
                    // selection below. treeOrg_BeforeSelect blanks the name so the next department
                    // is always rebuilt.
                    if (deptSeq != treeUserList.Name) {
                        TreeNode deptNode = treeOrg.Nodes.Find(deptSeq, true).Where(n => n.Tag is string && (n.Tag as string).Equals("d")).FirstOrDefault();

                        treeUserList.BeginUpdate();
                        treeUserList.Nodes.Clear();
                        treeUserList.SelectedNodes.Clear();
                        treeUserList.Name = deptSeq;

                        // ToList never returns null, so only the empty case matters here. At that
                        // point Name already holds deptSeq, so the list stays empty and is not
                        // rebuilt on reselection, and the empSeq selection is skipped by the
                        // return.
                        List<Emp> empList = UserInfo.OrgEmpList.Where(i => i.DeptSeq == deptSeq).OrderBy(i => i.OrderText).ToList();
                        if (empList == null || empList.Count() == 0) {
                            treeUserList.EndUpdate();
                            return;
                        }

                        // The department is recorded as expanded even in list mode, so
                        // SetUserDisplay also visits its node.
                        if (deptNode != null && !m_expandedList.Contains(deptNode)) {
                            m_expandedList.Add(deptNode);
                        }

                        foreach (Emp emp in empList) {

                            string loginIdText = string.Empty;
                            if(AppSettingInfo.MEMBER_VIEW_MODE_1 == 0) {
                                loginIdText = "["+emp.LoginId+"]";
                            }else if(AppSettingInfo.MEMBER_VIEW_MODE_1 == 1) {
                                loginIdText = "["+emp.Position+"]";
                            }else if(AppSettingInfo.MEMBER_VIEW_MODE_1 == 2) {
                                loginIdText = "["+emp.Duty+"]";
                            }

                            string empName = loginIdText+ (AppSettingInfo.MEMBER_VIEW_MODE_2 == 0 ? emp.EmpName : string.Format("{0}[{1}]", emp.EmpName, string.IsNullOrEmpty(emp.MainWork) ? "-" : emp.MainWork));

                            ClientInfoObj state = UserInfo.ClientStateList != null && UserInfo.ClientStateList.ContainsKey(emp.EmpSeq) ? UserInfo.ClientStateList[emp.EmpSeq] : null;
                            // A connected client's State string is parsed as the icon index, so it
                            // must be numeric; a disconnected client or a missing entry uses icon
                            // 6. Example: Connect "Y" with State "2" gives icon 2, and Connect "N"
                            // gives 6. Unlike tree mode, no +3 offset is applied.
                            int iconIndex = state != null ? int.Parse(state.Connect == "Y" ? state.State : "6") : 6;
                            string stateMsg = state != null && !string.IsNullOrEmpty(state.stateMsg) ? " (" + state.stateMsg + ")" : "";

                            // The node Name is the EmpSeq, which lets the Nodes[empSeq] lookups
                            // during selection and search find it.
                            TreeNode node = new TreeNode(empName + stateMsg, iconIndex, iconIndex) { Name = emp.EmpSeq, Tag = emp };
                            // The tooltip has one line per enabled field. When the name is off but
                            // the ID is on, a bare line break ends the ID line. The mobile line
                            // has no trailing break, and the email line also needs
                            // OptionInfo.UseEmail. Example: only ID and TEL enabled gives
                            // "[id]\r\nT. tel\r\n".
                            node.ToolTipText = (AppSettingInfo.TOOLTIP_ID ? "[" + emp.LoginId + "]" : string.Empty) +
                                               (AppSettingInfo.TOOLTIP_NAME ? emp.EmpName + stateMsg + "\r\n" : AppSettingInfo.TOOLTIP_ID ? "\r\n" : string.Empty) +
                                               (AppSettingInfo.TOOLTIP_COMP ? emp.PathName + "\r\n" : string.Empty) +
                                               (OptionInfo.UseEmail && AppSettingInfo.TOOLTIP_EMAIL ? "e-Mail : " + emp.EmailAddr + "\r\n" : string.Empty) +
                                               (AppSettingInfo.TOOLTIP_TEL ? "T. " + emp.TelNum + "\r\n" : string.Empty) +
                                               (AppSettingInfo.TOOLTIP_MOBILE ? "H. " + emp.MobileTelNum : string.Empty);
                            treeUserList.Nodes.Add(node);
                        }
                        treeUserList.EndUpdate();
                    }

                    // Selection changes only when empSeq is not already selected. The control is
                    // focused even when no node with that key exists.
                    if (!string.IsNullOrEmpty(empSeq)) {
                        if (treeUserList.SelectedNode == null || (treeUserList.SelectedNode != null && treeUserList.SelectedNode.Name != empSeq)) {
                            if (treeUserList.Nodes[empSeq] != null) {
                                treeUserList.SelectedNode = treeUserList.Nodes[empSeq];
                                treeUserList.Nodes[empSeq].EnsureVisible();
                            }
                            treeUserList.Focus();
                        }
                    }
                }
            } catch (Exception ex) {
                logger.Error(ex);
            }
        }

        private void TreeUserList_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e) {
        }

        /// <summary>
        /// Rebuilds every listed node's tooltip from the current settings. The state text comes
        /// from UserInfo.GetUserStateMsg, not from ClientStateList as in DrawMember, and the text
        /// is not trimmed. Call this after tooltip options change.
        /// </summary>
        public void SetUserToolTip() {
            try {
                foreach (TreeNode node in treeUserList.Nodes) {
                    Emp emp = node.Tag as Emp;

                    string state = !string.IsNullOrEmpty(UserInfo.GetUserStateMsg(emp.EmpSeq)) ? " (" + UserInfo.GetUserStateMsg(emp.EmpSeq) + ")" : "";

                    node.ToolTipText = (AppSettingInfo.TOOLTIP_ID ? "[" + emp.LoginId + "]" : string.Empty) +
                                          (AppSettingInfo.TOOLTIP_NAME ? emp.EmpName + state + "\r\n" : AppSettingInfo.TOOLTIP_ID ? "\r\n" : string.Empty) +
                                          (AppSettingInfo.TOOLTIP_COMP ? emp.PathName + "\r\n" : string.Empty) +
                                          (OptionInfo.UseEmail && AppSettingInfo.TOOLTIP_EMAIL ? "e-Mail : " + emp.EmailAddr + "\r\n" : string.Empty) +
                                          (AppSettingInfo.TOOLTIP_TEL ? "T. " + emp.TelNum + "\r\n" : string.Empty) +
                                          (AppSettingInfo.TOOLTIP_MOBILE ? "H. " + emp.MobileTelNum : string.Empty);
                }
            } catch (Exception ex) {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Reapplies the current view modes and states to node text, first in treeOrg and then in
        /// treeUserList. In treeOrg, only employee children of departments in m_expandedList are
        /// touched. In treeUserList only Text changes, so icons stay as DrawMember set them.
        /// </summary>
        public void SetUserDisplay() {
            try {
                treeOrg.BeginUpdate();

                foreach (TreeNode deptNode in m_expandedList) {
                    IEnumerable<TreeNode> empNodes = deptNode.Nodes.OfType<TreeNode>().Where(n => n.Tag is Emp);
                    foreach (TreeNode empNode in empNodes) {
                        Emp emp = empNode.Tag as Emp;

                        string loginIdText = string.Empty;
                        if(AppSettingInfo.MEMBER_VIEW_MODE_1 == 0) {
                            loginIdText = "["+emp.LoginId+"]";
                        }else if(AppSettingInfo.MEMBER_VIEW_MODE_1 == 1) {
                            loginIdText = "["+emp.Position+"]";
                        }else if(AppSettingInfo.MEMBER_VIEW_MODE_1 == 2) {
                            loginIdText = "["+emp.Duty+"]";
                        }

                        string empName = loginIdText+(AppSettingInfo.MEMBER_VIEW_MODE_2 == 0 ? emp.EmpName : string.Format("{0}[{1}]", emp.EmpName, string.IsNullOrEmpty(emp.MainWork) ? "-" : emp.MainWork));

                        string state = !string.IsNullOrEmpty(UserInfo.GetUserStateMsg(emp.EmpSeq)) ? " (" + UserInfo.GetUserStateMsg(emp.EmpSeq) + ")" : "";

                        empNode.SelectedImageIndex = (int)UserInfo.GetUserState(emp.EmpSeq) + 3;
                        empNode.ImageIndex = (int)UserInfo.GetUserState(emp.EmpSeq) + 3;
                        empNode.Text = empName + state;
                    }
                }

                treeOrg.EndUpdate();

                foreach (TreeNode node in treeUserList.Nodes) {
                    Emp emp = node.Tag as Emp;

                    string loginIdText = string.Empty;
                    if(AppSettingInfo.MEMBER_VIEW_MODE_1 == 0) {
                        loginIdText = "["+emp.LoginId+"]";
                    }else if(AppSettingInfo.MEMBER_VIEW_MODE_1 == 1) {
                        loginIdText = "["+emp.Position+"]";
                    }else if(AppSettingInfo.MEMBER_VIEW_MODE_1 == 2) {
                        loginIdText = "["+emp.Duty+"]";
                    }

                    string state = !string.IsNullOrEmpty(UserInfo.GetUserStateMsg(emp.EmpSeq)) ? " (" + UserInfo.GetUserStateMsg(emp.EmpSeq) + ")" : "";

                    // Same label as in the tree, with the state suffix placed after the bracketed
                    // main work, e.g. "Name[work] (message)".
                    node.Text = loginIdText+(AppSettingInfo.MEMBER_VIEW_MODE_2 == 0 ? emp.EmpName + state : string.Format("{0}[{1}]{2}", emp.EmpName, string.IsNullOrEmpty(emp.MainWork) ? "-" : emp.MainWork, state));
                }
            } catch (Exception ex) {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Maps the search-type text to an OrgData kind. Any text that matches none of the five
        /// constants falls through to MobileSearch.
        /// </summary>
        private OrgData SearchDataType(string selectItem) {
            if (SEARCH_NAME.Equals(selectItem)) {
                return OrgData.EmpSearch;
            } else if (SEARCH_DEPT.Equals(selectItem)) {
                return OrgData.DeptSearch;
            } else if (SEARCH_ROLE.Equals(selectItem)) {
                return OrgData.RoleSearch;
            } else if (SEARCH_MAIL.Equals(selectItem)) {
                return OrgData.MailSearch;
            } else if (SEARCH_PHONE.Equals(selectItem)) {
                return OrgData.PhoneSearch;
            } else {
                return OrgData.MobileSearch;
            }
        }

        /// <summary>
        /// nContinue is the cursor into the result list. A new search (IsEqual false) restarts at
        /// 0, and running past the end wraps around. Example: with 3 results and IsEqual true,
        /// successive calls visit 0, 1, 2, 0. searchEmpList must hold at least one entry; with
        /// none, the indexing throws and the exception is only logged.
        /// </summary>
        private void SearchContinue(List<Emp> searchEmpList, int selectedIndex, bool IsEqual) {
            try {
                if (!IsEqual) {
                    nContinue = 0;
                }

                if (nContinue >= searchEmpList.Count) {
                    nContinue = 0;
                }

                Emp emp = searchEmpList[nContinue++];
                TreeNode deptNode = treeOrg.Nodes.Find(emp.DeptSeq, true).Where(n => n.Tag != null && n.Tag is string && (n.Tag as string).Equals("d")).FirstOrDefault();
                if (deptNode != null && (deptNode.Tag as string) == "d") {

                    treeOrg.SelectedNode = deptNode;
                    // Only when selectedIndex is 2 and the search returned exactly one result does
                    // focus move to treeOrg.
                    if (selectedIndex == 2 && searchEmpList.Count == 1) {
                        treeOrg.Focus();
                    }

                    // The department's members are drawn first so that the employee node exists
                    // before it is selected below.
                    DrawMember(deptNode.Name, "");

                    // In tree mode, an entry without EmpSeq (a department hit) just expands and
                    // reveals the department. Other entries are passed to SelectUserDept.
                    if (selectedIndex != 2 && AppSettingInfo.ORG_SHOW_TYPE == 1) {
                        if (string.IsNullOrEmpty(emp.EmpSeq)) {
                            treeOrg.SelectedNode = deptNode;
                            deptNode.Expand();
                            deptNode.EnsureVisible();
                        } else {
                            SelectUserDept(deptNode.Name, emp.EmpSeq, false);
                        }
                    }

                    if (selectedIndex != 2 && treeUserList.Nodes.Count > 0) {
                        // Nodes[key] gives null when the employee is not listed, which leaves
                        // treeUserList with no selection.
                        treeUserList.SelectedNode = treeUserList.Nodes[emp.EmpSeq];

                        if (selectedIndex != 2 && searchEmpList.Count == 1)
                        {
                            treeUserList.Focus();
                        }
                    }
                }
            } catch (Exception ex) {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Expands all ancestors first, through ExpendParent walking up to the root, and then p
        /// itself. This makes p visible.
        /// </summary>
        private void Expend(TreeNode p) {
            ExpendParent(p.Parent);
            p.Expand();
        }

        private void ExpendParent(TreeNode p) {
            try {
                p.Expand();
                if (p.Parent != null) {
                    ExpendParent(p.Parent);
                }
            } catch (Exception ex) {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// A collapsing node with a non-zero image gets icon 1. A department is dropped from
        /// m_expandedList so SetUserDisplay skips its hidden employee nodes.
        /// </summary>
        private void treeOrg_BeforeCollapse(object sender, System.Windows.Forms.TreeViewCancelEventArgs e) {
            try {
                if (e.Node.ImageIndex != 0) {
                    e.Node.ImageIndex = 1;
                }

                if ((e.Node.Tag as string).Equals("d") && m_expandedList.Contains(e.Node)) {
                    m_expandedList.Remove(e.Node);
                }
            } catch (Exception ex) {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// On expand, the node gets icon 2. A department with employee children is tracked in
        /// m_expandedList, and DrawMember then relabels those children (tree mode) or lists the
        /// department (list mode).
        /// </summary>
        private void treeOrg_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e) {
            try {
                if (e.Node.Tag is string && e.Node.ImageIndex != 0) {
                    e.Node.ImageIndex = 2;
                    if ((e.Node.Tag as string).Equals("d")) {
                        if (e.Node.Nodes.OfType<TreeNode>().Where(n => n.Tag is Emp).Count() > 0 && !m_expandedList.Contains(e.Node)) {
                            m_expandedList.Add(e.Node);
                        }
                        DrawMember(e.Node.Name);
                    }
                }
            } catch (Exception ex) {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Selecting a department shows its members. Selecting any other node empties the member
        /// list and blanks its Name, so the next department selection always rebuilds.
        /// </summary>
        private void treeOrg_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e) {
            try {
                if (e.Node.Tag is string && (e.Node.Tag as string).Equals("d")) {
                    DrawMember(e.Node.Name);
                } else {
                    treeUserList.BeginUpdate();
                    treeUserList.Nodes.Clear();
                    treeUserList.SelectedNodes.Clear();
                    treeUserList.EndUpdate();
                    treeUserList.Name = string.Empty;
                }
            } catch (Exception ex) {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// The selection is copied on the UI thread before Task.Run, so the background work uses a
        /// fixed list of nodes. One chat window is requested per selected employee. When
        /// BASIC_PROFILE_ACTIVE is off, only a warning is shown.
        /// </summary>
        private async void itemChat_Click(object sender, System.EventArgs e) {
            try {
                List<TreeNode> selected = treeUserList.SelectedNodes.ToList();
                await Task.Run(() => {
                    if (!AppSettingInfo.BASIC_PROFILE_ACTIVE) {
                        MessageBox.Show(Resources.OrgCtrl_Other, Resources.OrgCtrl_Notice, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    } else {
                        foreach (TreeNode item in selected) {
                            ChatWinManager.MakeChatWin(null, item.Tag as Emp);
                        }
                    }
                });
            } catch (Exception ex) {
                logger.Error(ex);
            }
        }

        private void itemMail_Click(object sender, System.EventArgs e) {
            CysaRex.Service.Common.MakeThread(new ThreadStart(() => {
                try {
                    // The email addresses of the selected employees are joined with ", " into the
                    // to= value of the mail-compose path.
                    string urlPath = string.Join(", ", treeUserList.SelectedNodes.OfType<TreeNode>().Where(u => u.Tag is Emp).Select(u => (u.Tag as Emp).EmailAddr));

                    Dictionary<string, string> reqJson = new Dictionary<string, string>();
                    Dictionary<string, object> resObj = new Dictionary<string, object>();
                    reqJson["langCode"] = UserInfo.loginInfo.nativeLangCode;
                    reqJson["linkType"] = "P";
                    reqJson["lSeq"] = "0";
                    reqJson["urlPath"] = UserInfo.loginInfo.emailDomain + "writeMailViewApi.do?kind=to&to=" + urlPath;
                    // SetMsgLinkToken fills resObj and reports success. On failure nothing more
                    // happens here; on success without a result entry, an error is logged.
                    if (Service.RequestService.MsgLinkTokenRequest.SetMsgLinkToken(reqJson, resObj)) {
                        if (resObj.ContainsKey("msgLinkTokenResult")) {
                            MsgLinkTokenResult result = resObj["msgLinkTokenResult"] as MsgLinkTokenResult;

                            // Opens compDomain + "/gw/MsgLogOn.do" with the issued ssoToken and
                            // groupSeq. The compose path sent in the request is not part of this
                            // link.
                            CysaRex.Service.Common.SetLink(string.Format("{0}{1}?linkType=P&ssoToken={2}&groupSeq={3}", UserInfo.loginInfo.compDomain, "/gw/MsgLogOn.do", result.ssoToken, UserInfo.loginInfo.groupSeq), false);
                        } else {
                            Service.Common.WriteErrorLog("itemMail_Click", GetType().Name, "SetMsgLinkToken response 데이터가 올바르지 않습니다.");
                        }
                    }
                } catch (Exception ex) {
                    logger.Error(ex);
                }
            }));
        }

        /// <summary>
        /// The three sort items behave as one radio group: each handler checks itself, unchecks the
        /// other two and sets a NodeSort. Assigning TreeViewNodeSorter re-sorts treeUserList at
        /// once. This item uses OrderType.POSITION.
        /// </summary>
        private void itemGroupDuty_Click(object sender, System.EventArgs e) {
            itemGroupDutyOrigin.Checked = false;
            itemGroupName.Checked = false;
            itemGroupDuty.Checked = true;
            treeUserList.TreeViewNodeSorter = new NodeSort(NodeSort.OrderType.POSITION);
        }

        /// <summary>
        /// Uses OrderType.DUTY.
        /// </summary>
        private void itemGroupDutyOrigin_Click(object sender, System.EventArgs e) {
            itemGroupDutyOrigin.Checked = true;
            itemGroupName.Checked = false;
            itemGroupDuty.Checked = false;
            treeUserList.TreeViewNodeSorter = new NodeSort(NodeSort.OrderType.DUTY);
        }

        /// <summary>
        /// Uses OrderType.NAME.
        /// </summary>
        private void itemGroupName_Click(object sender, System.EventArgs e) {
            itemGroupDutyOrigin.Checked = false;
            itemGroupName.Checked = true;
            itemGroupDuty.Checked = false;
            treeUserList.TreeViewNodeSorter = new NodeSort(NodeSort.OrderType.NAME);
        }

        /// <summary>
        /// Opens the profile of the single SelectedNode only, even when several nodes are selected.
        /// </summary>
        private void itemProfile_Click(object sender, System.EventArgs e) {
            TreeNode item = treeUserList.SelectedNode;
            if (item != null) {
                Profile.SetProfile(item.Tag as Emp, this.ParentForm);
            }
        }

        /// <summary>
        /// The same group list feeds both the member-list menu and the org-tree menu, so both stay
        /// in sync.
        /// </summary>
        public void SetMyGrpLiset(List<MyGroup> myGrpList) {
            SetDetailMyGrpList(myGrpList, itemUserMyGrp);
            SetDetailMyGrpList(myGrpList, itemOrgMyGrp);
        }

        /// <summary>
        /// Old entries are replaced with one item per group, tagged with that group and wired to
        /// MyGroup_Click. The parent's caption depends on the result: "add to group" when groups
        /// exist, "create new group" when the list is empty.
        /// </summary>
        private void SetDetailMyGrpList(List<MyGroup> myGrpList, System.Windows.Forms.ToolStripMenuItem item) {
            try {
                if (item.DropDownItems.Count > 0) {
                    item.DropDownItems.Clear();
                }

                foreach (MyGroup myGrp in myGrpList) {
                    System.Windows.Forms.ToolStripMenuItem myGrpItem = new System.Windows.Forms.ToolStripMenuItem();
                    myGrpItem.Text = myGrp.myGroupName;
                    myGrpItem.Tag = myGrp;
                    myGrpItem.Click += MyGroup_Click;
                    item.DropDownItems.Add(myGrpItem);
                }

                if (item.DropDownItems.Count > 0) {
                    item.Text = Resources.OrgCtrl_AddToGroup;
                } else {
                    item.Text = Resources.OrgCtrl_CreateNewGroup;
                }
            } catch (Exception ex) {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Which menu the clicked item belongs to decides whether the selected users or the org
        /// selection is added to the group in its Tag.
        /// </summary>
        private void MyGroup_Click(object sender, System.EventArgs e) {
            try {
                System.Windows.Forms.ToolStripMenuItem item = sender as System.Windows.Forms.ToolStripMenuItem;

                if (itemUserMyGrp.DropDownItems.Contains(item)) {
                    MyGroup myGrp = item.Tag as MyGroup;
                    MyGrpUserAdd(myGrp);
                } else if (itemOrgMyGrp.DropDownItems.Contains(item)) {
                    MyGroup myGrp = item.Tag as MyGroup;
                    MyGrpOrgAdd(myGrp);
                }
            } catch (Exception ex) {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Returns early when nothing is selected. Each selected employee whose EmpSeq is not
        /// already in the group becomes a Member with its empSeq and deptSeq. SetMyGroupInsert is
        /// called only when at least one new member remains, so a group that already holds everyone
        /// gets no request.
        /// </summary>
        private void MyGrpUserAdd(MyGroup myGrp) {
            try {
                if (treeUserList.SelectedNodes.Count == 0) {
                    return;
                }

                List<Member> members = new List<Member>(myGrp.members);
                IEnumerable<Emp> users = treeUserList.SelectedNodes.Select(m => m.Tag as Emp);
                List<Member> memberList = new List<Member>();
                foreach (Emp user in users) {
                    if (members.Where(m => m.empSeq == user.EmpSeq).Count() <= 0) {
                        memberList.Add(new Member() { empSeq = user.EmpSeq, deptSeq = user.DeptSeq });
                    }
                }

                if (memberList.Count() > 0) {
                    SetMyGroupInsert(myGrp.myGroupId, memberList.Distinct());
                }
            } catch (Exception ex) {
                logger.Error(ex);
            }
        }
    }
}
