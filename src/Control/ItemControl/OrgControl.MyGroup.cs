/*
 * Implements the organization tree's context-menu actions: adding the selection to an existing
 * personal group, opening a chat room, composing a mail, creating a new group, and adjusting the
 * user-list menu before it opens. Every action resolves the current multi-selection in treeOrg the
 * same way. Nodes whose Tag is the string "c", "b" or "d" are collected by their Name and expanded
 * into employees through Emp queries, and nodes tagged with an Emp object are added directly. The
 * login user's data in UserInfo.loginInfo is shared across the actions, and MyGrpOrgAdd hands its
 * result to SetMyGroupInsert.
 */
using CysaRex.DB.Org;
using CysaRex.Info;
using CysaRex.Main;
using CysaRex.Service;
using CysaRex.Service.RequestService;
using CysaRex.Service.RequestService.RequestParam;
using CysaRex.Service.ResponseService;
using CysaRex.Win_MakeGrp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace CysaRex.Control.ItemControl
{
    public partial class OrgControl : UserControl
    {
        #region private;

        /// <summary>
        /// Adds every employee covered by the tree selection to myGrp, skipping anyone already in
        /// myGrp.members. Failures are only logged, so the caller gets no signal that the insert
        /// did not happen.
        /// </summary>
        private void MyGrpOrgAdd(MyGroup myGrp)
        {
            try
            {
                if (treeOrg.SelectedNode == null)
                {
                    return;
                }

                // A snapshot of the current members, used only to filter out employees who already
                // belong to the group.
                List<Member> itemMem = new List<Member>(myGrp.members);

                // Each Name is wrapped in single quotes, so selecting companies 10 and 20 yields
                // "'10'" and "'20'". These quoted forms are what get joined into the list passed
                // to SelDeptPathEmp and what the Emp filter below compares against.
                IEnumerable<string> compList = treeOrg.SelectedNodes.Where(n => n.Tag is string && (n.Tag as string) == "c")
                .Select(n => "'" + (n.Name) + "'");
                IEnumerable<string> bizList = treeOrg.SelectedNodes.Where(n => n.Tag is string && ((n.Tag as string) == "b"))
                    .Select(n => "'" + (n.Name) + "'");
                IEnumerable<string> deptList = treeOrg.SelectedNodes.Where(n => n.Tag is string && (n.Tag as string) == "d")
                    .Select(n => "'" + (n.Name) + "'");

                // Keeps a directly selected employee only when their company, business and
                // department are not themselves selected. The comparison quotes the Emp's seq the
                // same way as the lists above, so an employee under a selected department is left
                // to that department's query. The query is lazy, so it re-reads SelectedNodes each
                // time it is enumerated.
                IEnumerable<Emp> empList = treeOrg.SelectedNodes.Where(n => n.Tag is Emp
                                                                    && !compList.Contains("'" + (n.Tag as Emp).CompSeq + "'")
                                                                    && !bizList.Contains("'" + (n.Tag as Emp).BizSeq + "'")
                                                                    && !deptList.Contains("'" + (n.Tag as Emp).DeptSeq + "'"))
                                                                 .Select(n => n.Tag as Emp);

                // Joining gives a comma-and-space list such as "'10', '20'". With no nodes of a
                // kind the string is empty.
                string compSeqList = string.Join(", ", compList);
                string bizSeqList = string.Join(", ", bizList);
                string deptSeqList = string.Join(", ", deptList);
                string empSeqList = string.Join(", ", empList);
                // Each query is keyed by the level code that matches its seq list. A null result
                // is skipped by the checks below, so one level returning nothing does not stop the
                // others.
                IEnumerable<Emp> addList1 = Emp.SelDeptPathEmp("d", deptSeqList);
                IEnumerable<Emp> addList2 = Emp.SelDeptPathEmp("b", bizSeqList);
                IEnumerable<Emp> addList3 = Emp.SelDeptPathEmp("c", compSeqList);
                List<Emp> allDeptPathEmpList = new List<Emp>();
                if (addList1 != null)
                {
                    allDeptPathEmpList.AddRange(addList1);
                }
                if (addList2 != null)
                {
                    allDeptPathEmpList.AddRange(addList2);
                }
                if (addList3 != null)
                {
                    allDeptPathEmpList.AddRange(addList3);
                }
                // Count() forces the lazy filter to run here. The same Emp can still appear more
                // than once in the combined list if it comes back from several queries.
                if (empList.Count() > 0)
                {
                    allDeptPathEmpList.AddRange(empList);
                }


                List<Member> addMember = new List<Member>();
                foreach (Emp addEmp in allDeptPathEmpList)
                {
                    // Only empSeq decides whether someone is already a member; a person in the
                    // group under another department is still skipped.
                    if (itemMem.Where(m => m.empSeq == addEmp.EmpSeq).Count() <= 0)
                    {
                        addMember.Add(new Member() { empSeq = addEmp.EmpSeq, deptSeq = addEmp.DeptSeq });
                    }
                }

                // The request is sent only when there is at least one new member, so a selection
                // made entirely of existing members sends nothing.
                if (addMember.Count() > 0)
                {
                    SetMyGroupInsert(myGrp.myGroupId, addMember.Distinct());
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Sends one insert request for grpId carrying the given members: the group id goes in the
        /// header and the member sequence in the body under "members".
        /// </summary>
        private void SetMyGroupInsert(string grpId, IEnumerable<Member> mem)
        {
            try
            {
                Dictionary<string, string> _header = new Dictionary<string, string>();
                Dictionary<string, object> _body = new Dictionary<string, object>();

                _header["myGroupId"] = grpId;
                _body["members"] = mem;

                MyGroupMemberInsertRequest.SetMyGorupMemberInsert(_header, _body);
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, a failure here is shown to the user with the
                // exception message as well as written to the error log.
                Win_MsgBox.MsgBox.Show(string.Empty, ex.Message, Win_MsgBox.MsgBoxForm.MsgShow.Ok, this.ParentForm);
                Common.WriteErrorLog("SetMyGroupInsert", this.GetType().Name, ex);
            }
        }

        /// <summary>
        /// Opens a chat with everyone covered by the selection plus the login user. It reuses an
        /// existing one-on-one room when exactly two people result, and otherwise creates and
        /// registers a new chat window.
        /// </summary>
        private void itemOrgChat_Click(object sender, EventArgs e)
        {
            try
            {
                // Sets the language code to the login user's native language before any of the
                // lookups below run.
                DB.SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);
                if (treeOrg.SelectedNodes == null)
                {
                    return;
                }

                IEnumerable<string> compList = treeOrg.SelectedNodes.Where(n => n.Tag is string && n.Tag as string == "c")
                                                                    .Select(n => "'" + (n.Name) + "'");

                IEnumerable<string> bizList = treeOrg.SelectedNodes.Where(n => n.Tag is string && (n.Tag as string == "b"))
                                                                    .Select(n => "'" + (n.Name) + "'");
                IEnumerable<string> deptList = treeOrg.SelectedNodes.Where(n => n.Tag is string && n.Tag as string == "d")
                                                                    .Select(n => "'" + (n.Name) + "'");
                // Here the Emp seq values are compared unquoted against the quoted lists built
                // above.
                IEnumerable<Emp> empList = treeOrg.SelectedNodes.Where(n => n.Tag is Emp
                                                                        && !compList.Contains((n.Tag as Emp).CompSeq)
                                                                        && !bizList.Contains((n.Tag as Emp).BizSeq)
                                                                        && !deptList.Contains((n.Tag as Emp).DeptSeq))
                                                                 .Select(n => n.Tag as Emp);

                string compSeqList = string.Join(", ", compList);
                string bizSeqList = string.Join(", ", bizList);
                string deptSeqList = string.Join(", ", deptList);

                IEnumerable<Emp> addList1 = Emp.SelDeptPathEmp("d", deptSeqList);
                IEnumerable<Emp> addList2 = Emp.SelDeptPathEmp("b", bizSeqList);
                IEnumerable<Emp> addList3 = Emp.SelDeptPathEmp("c", compSeqList);

                List<Emp> allDeptPathEmpList = new List<Emp>();

                if (addList1 != null)
                {
                    allDeptPathEmpList.AddRange(addList1);
                }
                if (addList2 != null)
                {
                    allDeptPathEmpList.AddRange(addList2);
                }
                if (addList3 != null)
                {
                    allDeptPathEmpList.AddRange(addList3);
                }
                // A LINQ Where/Select result is never null, so this branch always runs and adds
                // the directly selected employees.
                if (empList != null)
                {
                    allDeptPathEmpList.AddRange(empList);
                }
                // Nothing resolved from the selection means there is nobody to chat with, so no
                // room is opened.
                if (allDeptPathEmpList.Count == 0)
                {
                    return;
                }

                // The login user is always a participant. For example, one other selected employee
                // plus the user gives a count of 2 and leads to the one-on-one path.
                if (allDeptPathEmpList.FirstOrDefault(u => u.EmpSeq == UserInfo.loginInfo.empSeq) == null)
                {
                    allDeptPathEmpList.Add(new Emp() { EmpSeq = UserInfo.loginInfo.empSeq, EmpName = UserInfo.loginInfo.empName, Position = UserInfo.loginInfo.positionName });
                }

                // Duplicates are removed using Emp's own equality before the participant count is
                // checked.
                allDeptPathEmpList = allDeptPathEmpList.Distinct().ToList();

                // A count of 1 after adding the login user means the selection contained only the
                // user, which is rejected with a message.
                if (allDeptPathEmpList.Count == 1)
                {
                    if (allDeptPathEmpList.FirstOrDefault(u => u.EmpSeq == UserInfo.loginInfo.empSeq) != null)
                    {
                        Win_MsgBox.MsgBox.Show(string.Empty, Properties.Resources.MsgBox_Cant_Yourself, Win_MsgBox.MsgBoxForm.MsgShow.Ok, this.ParentForm);
                        return;
                    }
                }

                if (allDeptPathEmpList.Count == 2)
                {

                    // For two participants the one-on-one room id is looked up first. If
                    // ShowOneOnOneChatRoom reports that it showed that room, no new window is
                    // made.
                    string roomId = Common.GetOneOnOneRoomId(allDeptPathEmpList.Select(x => new InsertRoomReceiver { empSeq = x.EmpSeq }).ToList(), this.ParentForm, false);

                    if (Common.ShowOneOnOneChatRoom(this.ParentForm, roomId))
                    {
                        return;
                    }
                }

                // At 100 or more participants a message is shown, and the handler stops only when
                // the box returns OK.
                if (allDeptPathEmpList.Count >= 100
                    && Win_MsgBox.MsgBox.Show(string.Empty, Properties.Resources.PostBox_MsgBox_CantSayRoom_Overeat, Win_MsgBox.MsgBoxForm.MsgShow.Ok, this.ParentForm) == DialogResult.OK)
                {
                    return;
                }

                // A final check on the participant seqs can still stop the handler before a new
                // room is created.
                if (FormsMgr.CheckOneOnOneChat(allDeptPathEmpList.Select(r => r.EmpSeq).ToList(), false))
                {
                    return;
                }

                List<Receiver> user = allDeptPathEmpList.Select(u => new Receiver() { empSeq = u.EmpSeq, empName = u.EmpName, positionName = u.Position }).ToList();
                // The room type follows the participant count. Four people (three selected plus
                // the user) give MultiRoom, and two give OneOnOne.
                Win_Chat.ChattingRoom chattingRoom = new Win_Chat.ChattingRoom((user.Count > 2 ? Win_Chat.RoomType.MultiRoom : Win_Chat.RoomType.OneOnOne), user, string.Empty, true);
                // Links the room's open/close status to the main form. ParentForm must be a
                // MainForm, or the call throws and the exception is only logged.
                chattingRoom.RoomStatus = new MainForm.OpenOrCloseRoom((this.ParentForm as MainForm).SetChatRoomInfo);
                // The room is registered with FormsMgr before it is shown.
                FormsMgr.AddChatRoom(chattingRoom);

                chattingRoom.Show();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Builds a mail-compose link addressed to everyone covered by the selection, obtains a
        /// token for it, and opens the resulting logon URL. All of this runs on a thread started
        /// through Common.MakeThread instead of in the click handler itself.
        /// </summary>
        private void itemOrgMail_Click(object sender, EventArgs e)
        {
            Common.MakeThread(new ThreadStart(() =>
            {
                try
                {
                    // In this handler the names are not quoted, which differs from the chat and
                    // group handlers.
                    IEnumerable<string> compList = treeOrg.SelectedNodes.Where(n => n.Tag is string && (n.Tag as string) == "c")
                                                                        .Select(n => (n.Name));
                    IEnumerable<string> bizList = treeOrg.SelectedNodes.Where(n => n.Tag is string && ((n.Tag as string) == "b"))
                                                                        .Select(n => (n.Name));
                    IEnumerable<string> deptList = treeOrg.SelectedNodes.Where(n => n.Tag is string && (n.Tag as string) == "d")
                                                                        .Select(n => (n.Name));

                    IEnumerable<Emp> empList = treeOrg.SelectedNodes.Where(n => n.Tag is Emp
                                                                        && !compList.Contains((n.Tag as Emp).CompSeq)
                                                                        && !bizList.Contains((n.Tag as Emp).BizSeq)
                                                                        && !deptList.Contains((n.Tag as Emp).DeptSeq))
                                                                 .Select(n => n.Tag as Emp);

                    string compSeqList = string.Join(", ", compList);
                    string bizSeqList = string.Join(", ", bizList);
                    string deptSeqList = string.Join(", ", deptList);
                    // AddDeptEmp is used here instead of SelDeptPathEmp. Its results go straight
                    // into a List constructor and Concat, so a null result throws and ends up in
                    // the catch block.
                    IEnumerable<Emp> addList1 = Emp.AddDeptEmp("d", deptSeqList);
                    IEnumerable<Emp> addList2 = Emp.AddDeptEmp("b", bizSeqList);
                    IEnumerable<Emp> addList3 = Emp.AddDeptEmp("c", compSeqList);

                    List<Emp> empList1 = new List<Emp>(addList1);
                    empList1 = empList1.Concat(addList2).Concat(addList3).Concat(empList).ToList();

                    // Addresses are joined with a bare comma, so two employees give "a@x,b@x".
                    // Duplicate employees are removed first using Emp's own equality.
                    string mailSendList = string.Join(",", empList1.Distinct().Select(u => u.EmailAddr));
                    Dictionary<string, string> _header = new Dictionary<string, string>();
                    Dictionary<string, object> _body = new Dictionary<string, object>();

                    _header["langCode"] = UserInfo.loginInfo.nativeLangCode;
                    _header["linkType"] = "P";
                    _header["lSeq"] = "0";
                    // The compose URL is the login user's mail domain plus the write-mail path,
                    // with every recipient address appended after "to=".
                    _header["urlPath"] = UserInfo.loginInfo.emailDomain + "writeMailViewApi.do?kind=to&to=" + mailSendList;

                    // Only a successful token request with a "msgLinkTokenResult" entry in the
                    // body leads to a link being opened. A missing entry is written to the error
                    // log, and a false return does nothing.
                    if (MsgLinkTokenRequest.SetMsgLinkToken(_header, _body))
                    {
                        if (_body.ContainsKey("msgLinkTokenResult"))
                        {
                            MsgLinkTokenResult res = _body["msgLinkTokenResult"] as MsgLinkTokenResult;
                            // The opened link is the company domain plus "/gw/MsgLogOn.do",
                            // carrying linkType P, the returned ssoToken and the login user's
                            // groupSeq.
                            Common.SetLink(string.Format("{0}{1}?linkType=P&ssoToken={2}&groupSeq={3}", UserInfo.loginInfo.compDomain, "/gw/MsgLogOn.do", res.ssoToken, UserInfo.loginInfo.groupSeq), false);
                        }
                        else
                        {
                            Common.WriteErrorLog("itemOrgMail_Click", this.GetType().Name, "SetMsgLinkToken response 데이터가 올바르지 않습니다.");
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                }
            }));
        }

        /// <summary>
        /// Adjusts the user-list context menu just before it opens, according to feature flags and
        /// the selection.
        /// </summary>
        private void contextUser_Opening(object sender, CancelEventArgs e)
        {
            // Items are only ever hidden here, never made visible again, so once a flag hides an
            // item it stays hidden for later openings.
            if (!MenuLinkInfo.UseSMS)
            {
                itemSms.Visible = false;
            }

            if (!MenuLinkInfo.UseMail)
            {
                itemMail.Visible = false;
            }

            // With exactly one node selected, chat is disabled when that node is the login user.
            // For any other selection count, Enabled keeps its previous value. The node's Tag is
            // assumed to be an Emp.
            if (treeUserList.SelectedNodes.Count == 1)
            {
                itemChat.Enabled = (treeUserList.SelectedNodes[0].Tag as Emp).EmpSeq != UserInfo.loginInfo.empSeq;
            }
            if (!OptionInfo.UseChat)
            {
                itemChat.Visible = false;
            }

            if (!OptionInfo.UseMessage)
            {
                itemPost.Visible = false;
            }
        }

        /// <summary>
        /// Opens the dialog for creating a new group, pre-filled with everyone covered by the
        /// selection.
        /// </summary>
        private void itemOrgMyGrp_Click(object sender, EventArgs e)
        {
            try
            {
                // When the menu item already has drop-down entries, the click does nothing and the
                // dialog is not opened.
                if (itemOrgMyGrp.DropDownItems.Count > 0)
                {
                    return;
                }

                IEnumerable<string> compList = treeOrg.SelectedNodes.Where(n => n.Tag is string && (n.Tag as string) == "c")
                                                                    .Select(n => "'" + (n.Name) + "'");
                IEnumerable<string> bizList = treeOrg.SelectedNodes.Where(n => n.Tag is string && ((n.Tag as string) == "b"))
                                                                    .Select(n => "'" + (n.Name) + "'");
                IEnumerable<string> deptList = treeOrg.SelectedNodes.Where(n => n.Tag is string && (n.Tag as string) == "d")
                                                                    .Select(n => "'" + (n.Name) + "'");

                // As in the chat handler, unquoted Emp seqs are compared against the quoted lists.
                IEnumerable<Emp> empList = treeOrg.SelectedNodes.Where(n => n.Tag is Emp
                                                                        && !compList.Contains((n.Tag as Emp).CompSeq)
                                                                        && !bizList.Contains((n.Tag as Emp).BizSeq)
                                                                        && !deptList.Contains((n.Tag as Emp).DeptSeq))
                                                                 .Select(n => n.Tag as Emp);

                string compSeqList = string.Join(", ", compList);
                string bizSeqList = string.Join(", ", bizList);
                string deptSeqList = string.Join(", ", deptList);
                string empSeqList = string.Join(", ", empList);
                IEnumerable<Emp> addList1 = Emp.SelDeptPathEmp("d", deptSeqList);
                IEnumerable<Emp> addList2 = Emp.SelDeptPathEmp("b", bizSeqList);
                IEnumerable<Emp> addList3 = Emp.SelDeptPathEmp("c", compSeqList);

                List<Emp> allDeptPathEmpList = new List<Emp>();

                if (addList1 != null)
                {
                    allDeptPathEmpList.AddRange(addList1);
                }
                if (addList2 != null)
                {
                    allDeptPathEmpList.AddRange(addList2);
                }
                if (addList3 != null)
                {
                    allDeptPathEmpList.AddRange(addList3);
                }
                if (empList.Count() > 0)
                {
                    allDeptPathEmpList.AddRange(empList);
                }

                // The list is de-duplicated and sorted by PositionOrder before being handed to
                // MyGrpForm. The dialog is modal on the parent form and is disposed once it
                // closes.
                MyGrpForm mgForm = new MyGrpForm(allDeptPathEmpList.Distinct().OrderBy(u => u.PositionOrder).ToList());
                mgForm.ShowDialog(this.ParentForm);
                mgForm.Dispose();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }
        #endregion private;
    }
}
