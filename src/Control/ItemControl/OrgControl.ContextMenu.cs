/*
 * Handles the right-click menus and double-clicks of the organization control's two trees,
 * treeUserList and treeOrg. A selected node's Tag is either an Emp or a one-letter string ("c",
 * "b" or "d") that marks a unit; for a unit node, the node's Name holds the unit's seq. The
 * handlers turn a selection into one of three things: recipients for a message (MemberInfo entries
 * passed to Common.ShowRecvPost), a chat room, or an SMS link. A chat room is either an existing
 * one-on-one room or a new ChattingRoom registered with FormsMgr. An SMS link is opened after a
 * token request runs on a thread from Common.MakeThread. contextOrg_Opening decides which menu
 * items are shown, from the view type, the selection and the option flags. Most handlers catch
 * their exceptions and log them.
 */
using CysaRex.DB;
using CysaRex.DB.Org;
using CysaRex.Info;
using CysaRex.Item;
using CysaRex.Main;
using CysaRex.PopupWin;
using CysaRex.Service;
using CysaRex.Service.RequestService;
using CysaRex.Service.RequestService.RequestParam;
using CysaRex.Service.ResponseService;
using CysaRex.Win_Add.Control;
using CysaRex.Win_Chat;
using CysaRex.Win_MakeGrp;
using CysaRex.Win_MsgBox;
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
        /// <summary>
        /// Opens the group dialog with only the selected treeUserList nodes whose Tag is an Emp;
        /// other nodes are filtered out. The handler returns at once if this item already has
        /// drop-down entries.
        /// </summary>
        private void ItemUserMyGrp_Click(object sender, EventArgs e)
        {
            try
            {
                if (itemUserMyGrp.DropDownItems.Count > 0) { return; }
                MyGrpForm form = new MyGrpForm(treeUserList.SelectedNodes.Where(n => n.Tag is Emp).Select(n => n.Tag as Emp).ToList());
                form.ShowDialog(ParentForm);
                // A form shown with ShowDialog is only hidden when it closes, not disposed, so it
                // is disposed here.
                form.Dispose();
            }
            catch (Exception ex) { logger.Error(ex); }
        }

        /// <summary>
        /// Acts only on a left-button double-click. An ORG_MOUSE_DOUBLE_CLICK setting of 0 starts a
        /// message; any other value opens a chat.
        /// </summary>
        private void treeUserList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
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

        /// <summary>
        /// Takes its recipients from treeUserList when ORG_SHOW_TYPE is 0 and from treeOrg
        /// otherwise. Each selected node becomes a MemberInfo of type "u", built from that node's
        /// Emp.
        /// </summary>
        private void SetPost()
        {
            try
            {
                CTreeViewEx treeView = SettingInfo.AppSettingInfo.ORG_SHOW_TYPE == 0 ? treeUserList : treeOrg;
                if (treeView.SelectedNodes.Count == 0) { return; }

                // Unlike itemOrgPost_Click, this path reads every selected node's Tag as an Emp
                // and adds no unit entries.
                Common.ShowRecvPost(Common.GetCheckPost(), ParentForm, treeView.SelectedNodes.Select(m => m.Tag as Emp).Select(m => new MemberInfo
                {
                    InfoType = "u", InfoNm = m.EmpName, InfoSeq = m.EmpSeq, PosNm = m.Position
                }));
            }
            catch (Exception ex) { logger.Error(ex); }
        }

        /// <summary>
        /// Uses only the focused node (SelectedNode), not the multi-selection, and does nothing
        /// when that node is the logged-in user.
        /// </summary>
        private void SetChat()
        {
            try
            {
                CTreeViewEx treeView = SettingInfo.AppSettingInfo.ORG_SHOW_TYPE == 0 ? treeUserList : treeOrg;
                Emp emp = treeView.SelectedNode.Tag as Emp;
                if (emp.EmpSeq == UserInfo.loginInfo.empSeq) { return; }

                // A one-on-one chat is keyed by exactly two members: the target and the logged-in
                // user.
                List<Emp> users = new List<Emp>
                {
                    emp,
                    new Emp { EmpSeq = UserInfo.loginInfo.empSeq, EmpName = UserInfo.loginInfo.empName, Position = UserInfo.loginInfo.positionName }
                };
                // An existing room is reused in two ways. The first is the room id from
                // GetOneOnOneRoomId; the second is an open window found by FormsMgr. A new room is
                // built only when both checks return false.
                if (Common.ShowOneOnOneChatRoom(ParentForm, Common.GetOneOnOneRoomId(users.Select(x => new InsertRoomReceiver() { empSeq = x.EmpSeq }).ToList(), ParentForm, false)))
                { return; }
                if (FormsMgr.CheckOneOnOneChat(users.Select(r => r.EmpSeq).ToList(), false)) { return; }

                List<Receiver> ListReceiver = users.Select(u => new Receiver() { empSeq = u.EmpSeq, empName = u.EmpName, positionName = u.Position }).ToList();
                // RoomStatus is pointed at MainForm.SetChatRoomInfo, and the room is registered
                // with FormsMgr before Show, so later CheckOneOnOneChat calls can find it.
                ChattingRoom room = new ChattingRoom(RoomType.OneOnOne, ListReceiver, string.Empty, true)
                {
                    RoomStatus = (ParentForm as MainForm).SetChatRoomInfo
                };
                FormsMgr.AddChatRoom(room);
                room.Show();
            }
            catch (Exception ex) { logger.Error(ex); }
        }

        /// <summary>
        /// Builds message recipients from a mixed treeOrg selection. Emp nodes become type "u". A
        /// unit node keeps its tag letter as InfoType, its StateImageKey as the name and its Name
        /// as the seq. For example, a node tagged "d" and named "D10" gives InfoType "d" and
        /// InfoSeq "D10".
        /// </summary>
        private void itemOrgPost_Click(object sender, EventArgs e)
        {
            try
            {
                if (treeOrg.SelectedNodes == null) { return; }
                var empList = treeOrg.SelectedNodes.Where(n => n.Tag is Emp);                                                       // 사용자
                var loopList = treeOrg.SelectedNodes.Where(n => n.Tag is string);                                                   // 회사, 본부, 부서

                List<MemberInfo> postMembers = new List<MemberInfo>();
                if (empList.Count() > 0)
                {
                    postMembers.AddRange(empList.Select(n => new MemberInfo()
                    {
                        InfoType = "u",
                        InfoNm = (n.Tag as Emp).EmpName,
                        InfoSeq = (n.Tag as Emp).EmpSeq,
                        PosNm = (n.Tag as Emp).Position,
                    }));
                }

                if (loopList.Count() > 0)
                {
                    postMembers.AddRange(loopList.Select(n => new MemberInfo()
                    {
                        InfoType = n.Tag as string,
                        InfoNm = n.StateImageKey,
                        InfoSeq = n.Name,
                    }));
                }

                // With nothing usable selected, no dialog is shown.
                if (postMembers.Count() > 0)
                    Common.ShowRecvPost(Common.GetCheckPost(), ParentForm, postMembers);
            }
            catch (Exception ex) { logger.Error(ex); }
        }

        /// <summary>
        /// Same path as a double-click with ORG_MOUSE_DOUBLE_CLICK set to 0.
        /// </summary>
        private void itemPost_Click(object sender, EventArgs e)
        {            
            SetPost();

        }

        /// <summary>
        /// Returns when SMS is turned off. Otherwise the tree selection is read and the token is
        /// requested inside the thread body, not on the click itself.
        /// </summary>
        private void itemSMS_Org_Click(object sender, EventArgs e)
        {
            if (!MenuLinkInfo.UseSMS) { return; }
            Common.MakeThread(new ThreadStart(() =>
            {
                try
                {
                    var compList = treeOrg.SelectedNodes.Where(n => n.Tag is string && (n.Tag as string) == "c").Select(n => n.Name);
                    var bizList = treeOrg.SelectedNodes.Where(n => n.Tag is string && (n.Tag as string) == "b").Select(n => n.Name);
                    var deptList = treeOrg.SelectedNodes.Where(n => n.Tag is string && (n.Tag as string) == "d").Select(n => n.Name);
                    // Employees covered by a selected unit are dropped, since the unit already
                    // includes them. Selecting department D10 together with an employee whose
                    // DeptSeq is D10 leaves only "D10" in the department slot and nothing in the
                    // employee slot.
                    var empList = treeOrg.SelectedNodes.Where(n => n.Tag is Emp && ((!compList.Contains((n.Tag as Emp).CompSeq)) && (!bizList.Contains((n.Tag as Emp).BizSeq)) && !(deptList.Contains((n.Tag as Emp).DeptSeq)))).Select(n => (n.Tag as Emp).EmpSeq);

                    // The LINQ queries are deferred and only run here. empList re-runs the three
                    // unit queries each time it tests an employee.
                    string companies = string.Join(", ", compList);
                    string headquarters = string.Join(", ", bizList);
                    string departments = string.Join(", ", deptList);
                    string employees = string.Join(", ", empList);

                    Dictionary<string, string> header = new Dictionary<string, string>();
                    Dictionary<string, object> param = new Dictionary<string, object>();

                    header["langCode"] = UserInfo.loginInfo.nativeLangCode;
                    header["linkType"] = "S";
                    header["lSeq"] = "12";
                    // The four lists go into fixed pipe-separated slots, in the order company,
                    // headquarters, department, employee, with a trailing pipe. Empty groups leave
                    // empty slots. For example, company C1 plus department D10 gives "C1||D10||".
                    header["urlPath"] = $"{companies}|{headquarters}|{departments}|{employees}|";

                    // SetMsgLinkToken fills param. When it returns false, nothing is opened and
                    // nothing is logged. When it returns true but the result key is missing, an
                    // error is written to the log.
                    if (MsgLinkTokenRequest.SetMsgLinkToken(header, param))
                    {
                        if (param.ContainsKey("msgLinkTokenResult"))
                        {
                            MsgLinkTokenResult msgLink = param["msgLinkTokenResult"] as MsgLinkTokenResult;
                            // The SSO token from the response and the user's groupSeq are placed
                            // into the logon URL under the company domain, and that URL is then
                            // opened.
                            Common.SetLink($"{ UserInfo.loginInfo.compDomain}/gw/MsgLogOn.do?linkType=S&ssoToken={msgLink.ssoToken}&groupSeq={UserInfo.loginInfo.groupSeq}", false);
                        }
                        else
                        { Common.WriteErrorLog(nameof(itemSMS_Org_Click), GetType().Name, "SetMsgLinkToken response 데이터가 올바르지 않습니다."); }
                    }
                }
                catch (Exception ex) { logger.Error(ex); }
            }));
        }

        /// <summary>
        /// treeUserList holds only employees, so the first three slots stay empty. Two selected
        /// employees E1 and E2 give "|||E1, E2|".
        /// </summary>
        private void itemSms_Click(object sender, EventArgs e)
        {
            if (!MenuLinkInfo.UseSMS) { return; }
            Common.MakeThread(new ThreadStart(() =>
            {
                try
                {
                    var empList = treeUserList.SelectedNodes.Where(u => u.Tag is Emp).Select(u => (u.Tag as Emp).EmpSeq);
                    var sEmpList = string.Join(", ", empList);

                    Dictionary<string, string> header = new Dictionary<string, string>();
                    Dictionary<string, object> param = new Dictionary<string, object>();
                    header["langCode"] = UserInfo.loginInfo.nativeLangCode;
                    header["linkType"] = "S";
                    header["lSeq"] = "12";
                    header["urlPath"] = $"|||{sEmpList}|";

                    if (MsgLinkTokenRequest.SetMsgLinkToken(header, param))
                    {
                        if (param.ContainsKey("msgLinkTokenResult"))
                        {
                            MsgLinkTokenResult msgLink = param["msgLinkTokenResult"] as MsgLinkTokenResult;
                            Common.SetLink($"{ UserInfo.loginInfo.compDomain}/gw/MsgLogOn.do?linkType=S&ssoToken={msgLink.ssoToken}&groupSeq={UserInfo.loginInfo.groupSeq}", false);
                        }
                        else
                        { Common.WriteErrorLog(nameof(itemSms_Click), GetType().Name, "SetMsgLinkToken response 데이터가 올바르지 않습니다."); }
                    }
                }
                catch (Exception ex) { logger.Error(ex); }
            }));
        }

        /// <summary>
        /// Runs each time the treeOrg menu is about to open. The SMS and mail items are only ever
        /// hidden here.
        /// </summary>
        private void contextOrg_Opening(object sender, CancelEventArgs e)
        {

            if (!MenuLinkInfo.UseSMS)
            {
                itemSMS_Org.Visible = false;
            }

            if (!MenuLinkInfo.UseMail)
            {
                itemOrgMail.Visible = false;
            }

            // With no focused node, the handler returns before the chat, sort and option rules
            // below run, so those items keep whatever state they had from the last opening.
            if (treeOrg.SelectedNode == null) { return; }
            // 사원 정렬기준
            if (SettingInfo.AppSettingInfo.ORG_SHOW_TYPE == 1 && treeOrg.SelectedNode.Tag is Emp)
            {
                // When employees are sorted (ORG_SHOW_TYPE 1) and the focused node is an Emp, the
                // multi-member chat, sort, profile and separator items are shown instead of the
                // plain chat item.
                itemOrgChat.Visible = false;
                itemOrgChat2.Visible = true;
                itemOrgSort.Visible = true;
                itemOrgProfile.Visible = true;
                itemOrgSep.Visible = true;
                // Chat is disabled only when the sole selected node is the logged-in user. With
                // two or more nodes selected it stays enabled.
                if ((treeOrg.SelectedNodes.Count == 1)
                    && ((treeOrg.SelectedNode.Tag as Emp).EmpSeq == UserInfo.loginInfo.empSeq))
                {
                    itemOrgChat2.Enabled = false;
                }
                else
                {
                    itemOrgChat2.Enabled = true;
                }
            }
            else
            {
                itemOrgChat.Visible = true;
                itemOrgChat2.Visible = false;
                itemOrgSort.Visible = false;
                itemOrgProfile.Visible = false;
                itemOrgSep.Visible = false;
            }

            // 옵션에 따른 컨텍스트메뉴 설정            
            if (!OptionInfo.UseChat)
            {
                // These option checks run last, so they override the visibility chosen above.
                itemOrgChat.Visible = false;
                itemOrgChat2.Visible = false;
            }

            if (!OptionInfo.UseMessage)
            {
                itemOrgPost.Visible = false;
            }
        }

        /// <summary>
        /// Expands each selected unit into its employees from UserInfo.OrgEmpList. An employee
        /// matches when its CompSeq, BizSeq or DeptSeq equals a selected node's Name, and employees
        /// with empty seqs are skipped. Directly selected Emp nodes are added after that.
        /// </summary>
        private void itemOrgChat2_Click(object sender, EventArgs e)
        {
            try
            {
                var empList = UserInfo.OrgEmpList;
                if (treeOrg.SelectedNodes == null) { return; }
                List<Emp> members = new List<Emp>();

                // For an Emp node, "as string" yields null, so the comparison is simply false
                // rather than an error.
                var compList = treeOrg.SelectedNodes.Where(n => n.Tag as string == "c").Select(n => n.Name);
                if (compList.Count() > 0)
                {
                    members.AddRange(empList.Where(u => (!string.IsNullOrEmpty(u.CompSeq) && compList.Contains(u.CompSeq))));
                }

                var bizList = treeOrg.SelectedNodes.Where(n => n.Tag as string == "b").Select(n => n.Name);
                if (bizList.Count() > 0)
                {
                    members.AddRange(empList.Where(u => (!string.IsNullOrEmpty(u.BizSeq) && bizList.Contains(u.BizSeq))));
                }

                var deptList = treeOrg.SelectedNodes.Where(n => n.Tag as string == "d").Select(n => n.Name);
                if (deptList.Count() > 0)
                {
                    members.AddRange(empList.Where(u => (!string.IsNullOrEmpty(u.DeptSeq) && deptList.Contains(u.DeptSeq))));
                }

                members.AddRange(treeOrg.SelectedNodes.Where(u => u.Tag is Emp).Select(u => u.Tag as Emp));

                if (members.Count == 0) { return; }

                // The logged-in user is added only if no member already has the same EmpSeq.
                if (members.FirstOrDefault(u => u.EmpSeq == UserInfo.loginInfo.empSeq) == null)
                {
                    members.Add(new Emp()
                    {
                        EmpSeq = UserInfo.loginInfo.empSeq,
                        EmpName = UserInfo.loginInfo.empName,
                        Position = UserInfo.loginInfo.positionName
                    });
                }

                // Distinct relies on Emp's own equality, which is reference equality unless Emp
                // overrides Equals.
                members = members.Distinct().ToList();

                // One member left after the self-add means only the user is involved, so a message
                // is shown and no room is opened.
                if (members.Count == 1)
                {
                    if (members.FirstOrDefault(u => u.EmpSeq == UserInfo.loginInfo.empSeq) != null)
                    {
                        MsgBox.Show(string.Empty, Properties.Resources.MsgBox_Cant_Yourself, MsgBoxForm.MsgShow.Ok, ParentForm);
                        return;
                    }
                }

                // With exactly two members, an existing one-on-one room is tried first.
                if (members.Count == 2)
                {
                    if (Common.ShowOneOnOneChatRoom(ParentForm, Common.GetOneOnOneRoomId(members.Select(x => new InsertRoomReceiver() { empSeq = x.EmpSeq }).ToList(), ParentForm, false))) { return; }
                }

                // At 100 members or more, a message box is shown. The handler stops when it
                // returns OK and goes on for any other result.
                if (members.Count >= 100)
                {
                    if (MsgBox.Show(string.Empty, Properties.Resources.PostBox_MsgBox_CantSayRoom_Overeat, MsgBoxForm.MsgShow.Ok, ParentForm) == DialogResult.OK)
                    {
                        return;
                    }
                }
                if (FormsMgr.CheckOneOnOneChat(members.Select(r => r.EmpSeq).ToList(), false)) { return; }

                List<Receiver> ListReceiver = members.Select(u => new Receiver() { empSeq = u.EmpSeq, empName = u.EmpName, positionName = u.Position }).ToList();
                // More than two receivers gives a Provisional room; otherwise the room is
                // OneOnOne. For example, two colleagues plus the user make 3, which gives
                // Provisional.
                ChattingRoom room = new ChattingRoom((ListReceiver.Count > 2) ? RoomType.Provisional : RoomType.OneOnOne, ListReceiver, string.Empty, true)
                {
                    RoomStatus = (ParentForm as MainForm).SetChatRoomInfo
                };
                FormsMgr.AddChatRoom(room);
                room.Show();
            }
            catch (Exception ex) { logger.Error(ex); }
        }

        /// <summary>
        /// Each sort handler sets its own check mark, clears the other two, and then calls
        /// RefreshOrg. This keeps exactly one sort option checked.
        /// </summary>
        private void itemOrgSortByPosition_Click(object sender, EventArgs e)
        {
            try
            {
                itemOrgSortByPosition.Checked = true;
                itemOrgSortByDuty.Checked = false;
                itemOrgSortByName.Checked = false;
                RefreshOrg();
            }
            catch (Exception ex) { logger.Error(ex); }
        }

        private void itemOrgSortByDuty_Click(object sender, EventArgs e)
        {
            try
            {
                itemOrgSortByPosition.Checked = false;
                itemOrgSortByDuty.Checked = true;
                itemOrgSortByName.Checked = false;
                RefreshOrg();
            }
            catch (Exception ex) { logger.Error(ex); }
        }

        private void itemOrgSortByName_Click(object sender, EventArgs e)
        {
            try
            {
                itemOrgSortByPosition.Checked = false;
                itemOrgSortByDuty.Checked = false;
                itemOrgSortByName.Checked = true;
                RefreshOrg();
            }
            catch (Exception ex) { logger.Error(ex); }
        }

        /// <summary>
        /// Shows a profile only when the focused node is an employee; unit nodes are ignored.
        /// </summary>
        private void itemOrgProfile_Click(object sender, EventArgs e)
        {
            try
            {
                if (treeOrg.SelectedNode == null) { return; }
                if (treeOrg.SelectedNode.Tag is Emp)
                    Profile.SetProfile(treeOrg.SelectedNode.Tag as Emp, ParentForm);
            }
            catch (Exception ex) { logger.Error(ex); }
        }
    }
}
