/*
 * Handles drag-and-drop, clipboard copy and message forwarding for the MsgMain chat control.
 * Dropped people data ("Emp", "EmpList", "MultiList", "SelectedNodes") is turned into receivers
 * through SetMember or SetEmpList and passed to AddUser, while files dropped on the chat list go
 * to the parent's SetFile. Forwarding first checks the file size and extension options, then opens
 * an AddForm member picker whose close callback routes the message. A two-member pick goes down
 * the one-on-one path, which gets a room id from Common.GetOneOnOneRoomId; larger picks go down
 * the group path with a null room id passed by reference. Both paths send text (contentType "0")
 * through FwdContent and anything else through FwdAttachFile, and open a ChattingRoom window
 * through CreateChatRoom when needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using CysaRex.Service;
using CysaRex.Main;
using CysaRex.Info;
using CysaRex.DB;
using CysaRex.DB.Org;
using CysaRex.Item;
using System.IO;

using CysaRex.Win_MsgBox;
using CysaRex.Win_Add.Control;
using CysaRex.Win_Add;
using CysaRex.Service.RequestService;
using CysaRex.Service.ResponseService;
using RequestParam = CysaRex.Service.RequestService.RequestParam;

namespace CysaRex.Win_Chat.Control
{
    public partial class MsgMain : UserControl
    {
        /// <summary>
        /// Adds people dropped on the receiver list. The formats are tested in a fixed order
        /// (MultiList, Emp, EmpList, SelectedNodes), so when a drop carries several formats only
        /// the first one present is handled.
        /// </summary>
        private void ReceiverListBox_Drop(object sender, DragEventArgs e)
        {
            // Project and System rooms ignore every people format, so a drop here never changes
            // their receivers.
            if (m_roomType == RoomType.Project || m_roomType == RoomType.System)
                if (e.Data.GetDataPresent("MultiList") ||
                e.Data.GetDataPresent("EmpList") ||
                e.Data.GetDataPresent("Emp") ||
                e.Data.GetDataPresent("SelectedNodes"))
                    return;

            if (e.Data.GetDataPresent("MultiList"))
            {
                // A MultiList payload is a mixed list: each entry may be a List<Emp> or a
                // List<TreeOrgNodeInfo>, and entries of any other type are skipped without notice.
                List<object> target = e.Data.GetData("MultiList") as List<object>;

                if (target != null)
                {
                    foreach (object senderObject in target)
                    {
                        if (senderObject is List<Emp>)
                        {
                            List<Emp> emp = senderObject as List<Emp>;
                            if (emp != null)
                            {

                                // A single employee is passed as a one-element list. For larger
                                // lists the Select projection is lazy, so SetMember runs only when
                                // AddUser enumerates it.
                                if (emp.Count == 1)
                                {
                                    AddUser(new List<Receiver> { SetMember(emp.FirstOrDefault()) });
                                }
                                else
                                {
                                    var senders = emp.Select(i => SetMember(i));
                                    AddUser(senders);
                                }
                            }
                        }
                        else if (senderObject is List<TreeOrgNodeInfo>)
                        {
                            List<TreeOrgNodeInfo> treeOrgNodeInfo = senderObject as List<TreeOrgNodeInfo>;

                            if (treeOrgNodeInfo != null)
                            {
                                // Org-tree nodes are not converted here; SetEmpList works out
                                // which employees they stand for.
                                SetEmpList(treeOrgNodeInfo);
                            }
                        }
                    }
                }
            }
            else if (e.Data.GetDataPresent("Emp"))
            {
                Emp senderObject = e.Data.GetData("Emp") as Emp;

                if (senderObject != null)
                {
                    AddUser(new List<Receiver> { SetMember(senderObject) });
                    return;
                }
            }
            else if (e.Data.GetDataPresent("EmpList"))
            {
                List<Emp> emp = e.Data.GetData("EmpList") as List<Emp>;

                if (emp != null)
                {
                    var senders = emp.Select(i => SetMember(i));
                    AddUser(senders);
                    return;
                }
            }
            else if (e.Data.GetDataPresent("SelectedNodes") && e.Data.GetData("SelectedNodes") is List<TreeOrgNodeInfo>)
            {
                // The type test in the condition means a SelectedNodes payload of any other type
                // falls through and nothing happens.
                List<TreeOrgNodeInfo> treeOrgNodeInfo = e.Data.GetData("SelectedNodes") as List<TreeOrgNodeInfo>;

                if (treeOrgNodeInfo != null)
                {
                    SetEmpList(treeOrgNodeInfo);
                }
            }
        }

        private void btnNotify_Click(object sender, RoutedEventArgs e)
        {
            // The notify button only delegates to SetNotify.
            SetNotify();
        }

        public void ChangeTheme(SELECT_THEME _theme)
        {

            info.Theme = _theme;
        }

        private void itemCopy_Click(object sender, RoutedEventArgs e)
        {
            // Splitting on both "\r\n" and "\n" and rejoining with "\r\n" normalises line endings.
            // For example, "a\nb\r\nc" becomes "a\r\nb\r\nc". "\r\n" is listed first so that it is
            // matched as one separator.
            string[] newLine = new string[] { "\r\n", "\n" };
            MenuItem item = sender as MenuItem;

            if (item == null)
            {
                return;
            }
            try
            {
                Chat chat = item.DataContext as Chat;

                // The message content passes through RichConvertEx.GetAtText before it is split.
                // Any exception, such as a DataContext that is not a Chat or a clipboard error, is
                // swallowed, so the copy then fails silently.
                string[] textArray = RichConvertEx.GetAtText(chat.content).Split(newLine, StringSplitOptions.None);
                System.Windows.Clipboard.SetText(string.Join("\r\n", textArray));
            }
            catch (Exception)
            {
            }
        }

        private void ListViewChat_DragEnter(object sender, DragEventArgs e)
        {
            // When common options are on and uploads are off, the handler returns without setting
            // Effects, so the drag keeps its default effect.
            if (OptionInfo.UseCommonOpt)
                if (!OptionInfo.UseSayUpload)
                    return;
            Common.WriteDebugLog("ListViewChat_DragEnter", "MsgMain(DragEnter upper)");
            if (e.Data.GetDataPresent(DataFormats.FileDrop) || e.Data.GetDataPresent("Emp") || e.Data.GetDataPresent("EmpList") || e.Data.GetDataPresent("SelectedNodes"))
            {
                Common.WriteDebugLog("ListViewChat_DragEnter", "ChattingRoom(DragEnter Files)");
                // Copy|Scroll marks file and people drags as accepted over the chat list.
                e.Effects = DragDropEffects.Copy | DragDropEffects.Scroll;
            }
        }

        private void ListViewChat_Drop(object sender, DragEventArgs e)
        {
            // This is the same upload gate as in DragEnter, so a drop is ignored whenever entering
            // was refused.
            if (OptionInfo.UseCommonOpt)
                if (!OptionInfo.UseSayUpload)
                    return;
            // This repeats the room-type rule from ReceiverListBox_Drop: Project and System rooms
            // refuse people formats here too.
            if (m_roomType == RoomType.Project || m_roomType == RoomType.System)
                if (e.Data.GetDataPresent("MultiList") ||
                e.Data.GetDataPresent("EmpList") ||
                e.Data.GetDataPresent("Emp") ||
                e.Data.GetDataPresent("SelectedNodes"))
                    return;
            Common.WriteDebugLog("ListViewChat_Drop", "MsgMain(DragDrop upper)");
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                Common.WriteDebugLog("ListViewChat_Drop", "MsgMain(DragDrop Files)");
                // File drops take priority over every people format checked below.
                string[] paths = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (paths.Length > 0)
                {
                    // evtFileDrop is raised whenever at least one path was dropped, before the
                    // existence filter runs.
                    this.evtFileDrop();
                    Common.WriteDebugLog("ListViewChat_Drop", "MsgMain(DragDrop Files Length > 0)");
                    // File.Exists is false for directories and missing paths. Dropping one file
                    // and one folder therefore passes only the file to m_parent.SetFile.
                    paths = paths.Where(f => File.Exists(f)).ToArray();
                    m_parent.SetFile(paths);
                }
                // The method returns even when the paths array was empty, so a file drop is never
                // handled as a people drop.
                return;
            }
            else if (e.Data.GetDataPresent("MultiList"))
            {
                // From here on the branches mirror ReceiverListBox_Drop and add the dropped people
                // as receivers.
                List<object> target = e.Data.GetData("MultiList") as List<object>;

                if (target != null)
                {
                    foreach (object senderObject in target)
                    {
                        if (senderObject is List<Emp>)
                        {
                            List<Emp> emp = senderObject as List<Emp>;
                            if (emp != null)
                            {

                                if (emp.Count == 1)
                                {
                                    AddUser(new List<Receiver> { SetMember(emp.FirstOrDefault()) });
                                }
                                else
                                {
                                    var senders = emp.Select(i => SetMember(i));
                                    AddUser(senders);
                                }
                            }
                        }
                        else if (senderObject is List<TreeOrgNodeInfo>)
                        {
                            List<TreeOrgNodeInfo> treeOrgNodeInfo = senderObject as List<TreeOrgNodeInfo>;

                            if (treeOrgNodeInfo != null)
                            {
                                SetEmpList(treeOrgNodeInfo);
                            }
                        }
                    }
                }
            }
            else if (e.Data.GetDataPresent("Emp"))
            {
                Emp senderObject = e.Data.GetData("Emp") as Emp;

                if (senderObject != null)
                {
                    AddUser(new List<Receiver> { SetMember(senderObject) });
                    return;
                }
            }
            else if (e.Data.GetDataPresent("EmpList"))
            {
                List<Emp> emp = e.Data.GetData("EmpList") as List<Emp>;

                if (emp != null)
                {
                    var senders = emp.Select(i => SetMember(i));
                    AddUser(senders);
                    return;
                }
            }
            else if (e.Data.GetDataPresent("SelectedNodes") && e.Data.GetData("SelectedNodes") is List<TreeOrgNodeInfo>)
            {
                List<TreeOrgNodeInfo> treeOrgNodeInfo = e.Data.GetData("SelectedNodes") as List<TreeOrgNodeInfo>;

                if (treeOrgNodeInfo != null)
                {
                    SetEmpList(treeOrgNodeInfo);
                }
            }
        }

        private void imgSender_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Opens the profile of the message's sender, looked up by its sendEmpSeq.
            Chat chat = (sender as Grid).DataContext as Chat;
            SetProfileFromEmp(chat.sendEmpSeq);
        }

        private void FwdChatOneOnOne(Chat _fwdChat, List<MemberInfo> _memberList, bool secret = false)
        {
            // Each picked member becomes an InsertRoomReceiver carrying only its InfoSeq.
            List<RequestParam.InsertRoomReceiver> recv = _memberList.Select(u => new RequestParam.InsertRoomReceiver() { empSeq = u.InfoSeq }).ToList();

            //1:1인경우 사용될 roomId
            string roomId = Common.GetOneOnOneRoomId(recv, m_parent, secret);

            // The message is sent to the one-on-one room id first. The room window is handled only
            // if that send reports success.
            if (_fwdChat.contentType.Equals("0"))   //텍스트
            {
                if (FwdContent(_fwdChat, ref roomId, recv, secret))
                {
                    // An open or existing room for this id is shown. Only when
                    // ShowOneOnOneChatRoom returns false is a new window created from the members'
                    // name, position and state.
                    if (!Common.ShowOneOnOneChatRoom(m_parent, roomId))
                    {
                        //roomId에 해당하는 대화방이 없을 경우 대화방 생성
                        CreateChatRoom(_memberList.Select(u => new Receiver() { empSeq = u.InfoSeq, empName = u.InfoNm, positionName = u.PosNm, UserState = u.UserState }).ToList(), roomId, secret);
                    }
                }
            }
            else                                    //파일
            {
                // File messages follow the same show-or-create sequence, but are sent through
                // FwdAttachFile.
                if (FwdAttachFile(_fwdChat, ref roomId, recv, secret))
                {
                    if (!Common.ShowOneOnOneChatRoom(m_parent, roomId))
                    {
                        //roomId에 해당하는 대화방이 없을 경우 대화방 생성
                        CreateChatRoom(_memberList.Select(u => new Receiver() { empSeq = u.InfoSeq, empName = u.InfoNm, positionName = u.PosNm, UserState = u.UserState }).ToList(), roomId, secret);
                    }
                }
            }
        }

        private void FwdChatGroup(Chat _fwdChat, List<MemberInfo> _memberList, bool secret = false)
        {
            //그룹일 경우 새로운 대화방을 생성
            string roomId = null;
            // roomId starts as null and is passed by reference, so the id that CreateChatRoom
            // receives is whatever FwdContent or FwdAttachFile leaves in it.
            List<RequestParam.InsertRoomReceiver> recv = _memberList.Select(u => new RequestParam.InsertRoomReceiver() { empSeq = u.InfoSeq }).ToList();

            if (_fwdChat.contentType.Equals("0"))   //텍스트
            {
                if (FwdContent(_fwdChat, ref roomId, recv, secret))
                {
                    // Unlike the one-on-one path, a group forward never looks for an existing
                    // room; after a successful send it always goes to CreateChatRoom.
                    CreateChatRoom(_memberList.Select(u => new Receiver() { empSeq = u.InfoSeq, empName = u.InfoNm, positionName = u.PosNm, UserState = u.UserState }).ToList(), roomId, secret);
                }
            }
            else                                    //파일
            {
                if (FwdAttachFile(_fwdChat, ref roomId, recv, secret))
                {
                    CreateChatRoom(_memberList.Select(u => new Receiver() { empSeq = u.InfoSeq, empName = u.InfoNm, positionName = u.PosNm, UserState = u.UserState }).ToList(), roomId, secret);
                }
            }
        }

        /// <summary>
        /// This overload sends into a known room id with existing receivers. It is never secret and
        /// only shows the room, without ever creating one.
        /// </summary>
        private void FwdChatOneOnOne(Chat _fwdChat, string _roomId, List<Receiver> _recv)
        {
            List<RequestParam.InsertRoomReceiver> recv = _recv.Select(u => new RequestParam.InsertRoomReceiver() { empSeq = u.empSeq }).ToList();

            //1:1인경우 사용될 roomId
            string roomId = _roomId;

            if (_fwdChat.contentType.Equals("0"))   //텍스트
            {
                if (FwdContent(_fwdChat, ref roomId, recv, false))
                {
                    Common.ShowOneOnOneChatRoom(m_parent, roomId);
                }
            }
            else                                    //파일
            {
                if (FwdAttachFile(_fwdChat, ref roomId, recv, false))
                {
                    Common.ShowOneOnOneChatRoom(m_parent, roomId);
                }
            }
        }

        /// <summary>
        /// This group overload sends into a given room id and then calls CreateChatRoom with the
        /// original receivers, always as a non-secret room.
        /// </summary>
        private void FwdChatGroup(Chat _fwdChat, string _roomId, List<Receiver> _recv)
        {
            string roomId = _roomId;
            List<RequestParam.InsertRoomReceiver> recv = _recv.Select(u => new RequestParam.InsertRoomReceiver() { empSeq = u.empSeq }).ToList();

            if (_fwdChat.contentType.Equals("0"))   //텍스트
            {
                if (FwdContent(_fwdChat, ref roomId, recv, false))
                {
                    CreateChatRoom(_recv, roomId);
                }
            }
            else                                    //파일
            {
                if (FwdAttachFile(_fwdChat, ref roomId, recv, false))
                {
                    CreateChatRoom(_recv, roomId);
                }
            }
        }

        private void CreateChatRoom(List<Receiver> recv, string roomId, bool secret = false)
        {
            //자기 자신이 있다면 나 자신을 빼고 시작.
            string joinString = string.Join(", ", recv.Where(r => r.empSeq != UserInfo.loginInfo.empSeq).Take(60).Select(r => "'" + r.empSeq + "'"));

            // joinString lists at most 60 quoted ids other than the logged-in user, e.g. "'A',
            // 'B'". The first search result's RecvList becomes the room label, and the label stays
            // empty when nothing matches.
            Emp _emp = Emp.EmpSearchInfo(OrgData.ChatMemberSearch, joinString).FirstOrDefault();
            string recvList = string.Empty;
            if (_emp != null)
            {
                recvList = _emp.RecvList;
            }

            // Every receiver's empSeq, including the user's own, is checked. If FormsMgr reports a
            // matching one-on-one chat, no new window is opened.
            var empList = recv.Select(r => r.empSeq).ToList();
            var existsRoom = FormsMgr.CheckOneOnOneChat(empList, secret);

            if (existsRoom == true)
            {
                return;
            }
            // With more than two receivers the count is prefixed to the label, e.g. five receivers
            // and "A, B" give "(5)A, B". The count includes the user when the user is in recv.
            var recvInfo = recv.Count > 2 ? string.Format("({0}){1}", recv.Count, recvList) : recvList;

            // Exactly two receivers give Single or SecretSingle; any other count gives Multiple or
            // SecretMultiple, chosen by the secret flag.
            ChattingRoom _ChatRoom = new ChattingRoom(recv.Count == 2 ? (secret ? RoomType.SecretSingle : RoomType.Single) : (secret ? RoomType.SecretMultiple : RoomType.Multiple), recv, recvInfo, roomId, true, "0", null, null);


            //메인폼 검색
            MainForm Main = System.Windows.Forms.Application.OpenForms.OfType<MainForm>().FirstOrDefault();
            // When a MainForm is open, the room's RoomStatus delegate is wired to SetChatRoomInfo
            // so that the main form hears about this room's open and close changes.
            if (Main != null)
            {
                _ChatRoom.RoomStatus = new MainForm.OpenOrCloseRoom(Main.SetChatRoomInfo);
            }
            //룸오우너 설정
            _ChatRoom.RoomOwer = UserInfo.loginInfo.empSeq;

            // The room is registered with FormsMgr before it is shown.
            FormsMgr.AddChatRoom(_ChatRoom);

            _ChatRoom.Show();
        }

        private void itemFwdOrg_Click(object sender, RoutedEventArgs e)
        {
            MenuItem item = sender as MenuItem;

            if (item == null)
            {
                return;
            }

            Chat chat = item.DataContext as Chat;

            // The size limit is in megabytes, at 1048576 bytes each, and applies only when
            // positive. With a limit of 10 the cap is 10485760 bytes, so a 12 MB file is refused
            // with a message.
            if (OptionInfo.SayLimitedSizePerUnit > 0)
            {
                if (chat.lFileSize > OptionInfo.SayLimitedSizePerUnit * 1048576d)
                {
                    MsgBox.Show(string.Empty, string.Format(Properties.Resources.MsgBox_Cannot_Forwarding_OvereatFile,OptionInfo.SayLimitedSizePerUnit), MsgBoxForm.MsgShow.Ok, m_parent);
                    return;
                }
            }
            
            // With IsSayExtLimit set, SayExtensionList is a block list; otherwise it is an allow
            // list. The file's extension is lowercased before comparison, so "EXE" matches a
            // block-list entry "exe".
            if (OptionInfo.UseSayExtensionRule && chat.IsFile)
            {
                string ext = chat.fileExtsn.ToLower();

                if (OptionInfo.IsSayExtLimit ? OptionInfo.SayExtensionList.Any(f => f == ext) : !OptionInfo.SayExtensionList.Any(f => f == ext))
                {
                    MsgBox.Show(string.Empty, string.Format("{0}\n[{1}: {2}]",
                        OptionInfo.IsSayExtLimit ? "! " + Properties.Resources.제한된_확장자 : "! " + Properties.Resources.허용되지_않은_확장자,
                        OptionInfo.IsSayExtLimit ? Properties.Resources.제한확장자 : Properties.Resources.허용확장자,
                        string.Join(", ", OptionInfo.SayExtensionList)), MsgBoxForm.MsgShow.Ok, m_parent);
                    return;
                }
            }

            // The menu item is hidden and the parent is marked as inviting while the picker is
            // open. Both are undone in the close callback.
            item.Visibility = Visibility.Collapsed;
            m_parent.InvitingUser(true);            
            AddForm Add = new AddForm(AddType.Chat, true, m_parent);
            Add.AddFormClosedEvt += new AddForm.AddFormClosed((bool secret) =>
            {
                // Two picked members take the one-on-one path; any other positive count takes the
                // group path.
                if (Add.DialogResult == System.Windows.Forms.DialogResult.OK && Add.MemberList.Count > 0)
                {
                    if (Add.MemberList.Count == 2)   //1:1인 경우
                    {
                        FwdChatOneOnOne(chat, Add.MemberList, secret);
                        // Visibility is restored through Dispatcher.BeginInvoke, which queues the
                        // change on the control's dispatcher.
                        this.Dispatcher.BeginInvoke(new Action(delegate {
                            item.Visibility = Visibility.Visible;
                        }));
                    }
                    else
                    {
                        FwdChatGroup(chat, Add.MemberList, secret);
                        this.Dispatcher.BeginInvoke(new Action(delegate {
                            item.Visibility = Visibility.Visible;
                        }));
                    }
                }
                else    // 초대 취소 한 경우
                {
                    this.Dispatcher.BeginInvoke(new Action(delegate {
                        item.Visibility = Visibility.Visible;
                    }));
                }
                // InvitingUser(false) runs on every close, whether the pick was confirmed or
                // cancelled.
                m_parent.InvitingUser(false);
            });
            // Add.Show returns at once, so forwarding happens only later, inside the close
            // callback.
            Add.Show(m_parent);
        }

        /// <summary>
        /// Forwards into a known room with null receivers. The send result is ignored and no room
        /// window is shown or created.
        /// </summary>
        private void FwdRoom(Chat chat, string roomId)
        {
            if (chat.contentType.Equals("0"))   //텍스트
            {
                FwdContent(chat, ref roomId, null, false);
            }
            else                                    //파일
            {
                FwdAttachFile(chat, ref roomId, null, false);
            }
        }
    }
}
