/*
 * Handles the actions on the post box: deleting messages, the key and button handlers, opening
 * chats with senders or recipients, refreshing the visible list when a new message arrives, and
 * filling the receiver grid. Deletion runs on a pool thread and sends up to three requests in
 * order: cancel pending reservations, mark unread items as read, then delete. Only after that does
 * it remove the items from the shared m_*MsgList collections on the UI thread and close any open
 * post windows for them. Several handlers read ReceiverDataGrid, which is only assigned once the
 * receiver list raises Loaded. The active tab index decides which lists get refreshed or deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using CysaRex.Service;
using CysaRex.Win_MsgBox;
using CysaRex.Info;
using System.Collections.ObjectModel;
using System.Threading;
using CysaRex.Win_Chat;
using CysaRex.DB.Org;
using CysaRex.Service.RequestService;
using CysaRex.Service.ResponseService;
using CysaRex.Service.RequestService.RequestParam;
using CysaRex.DB;
using CysaRex.Main;
using CysaRex.Win_Post;
using CysaRex.Win_Search;
using CysaRex.Win_Add.Control;
using CysaRex.Win_PostWrite;
using ListState = CysaRex.Win_PostBox.Control.MsgListInfo.State;

namespace CysaRex.Win_PostBox.Control
{
    /// <summary>
    /// PostBoxControl.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class PostBoxControl : UserControl
    {
        /// <summary>
        /// A null or empty list, or Cancel in the confirmation box, returns before any work is
        /// queued. The requests then run on a ThreadPool thread, so every change to the bound
        /// collections goes through the Dispatcher.
        /// </summary>
        private void DeletePostList(List<MessageInfo> msgList, DataGrid data)
        {
            if (msgList == null || msgList.Count == 0)
                return;

            if (MsgBox.Show(string.Empty, Properties.Resources.PostBox_MsgBox_Delete, MsgBoxForm.MsgShow.OkOrCancel, m_parent) == System.Windows.Forms.DialogResult.Cancel)
                return;

            ThreadPool.QueueUserWorkItem((_) =>
            {
                // Applies the logged-in user's native language code on the pool thread before any
                // request is sent.
                SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);

                try
                {
                    Dictionary<string, string> requestHeader = new Dictionary<string, string>();
                    Dictionary<string, object> requestBodyValue = new Dictionary<string, object>();

                    //2021-11-08 예약상태(0 - 대기상태)는 삭제X취소해야됨
                    // 예약취소
                    if (msgList.Where(m => m.IsReserveMsg && m.reserveStateCode.Equals("0")).Count() > 0)
                    {
                        // Uses its own body dictionary and passes the ids as an array, so the
                        // cancel request stays separate from the read and delete bodies built
                        // below.
                        Dictionary<string, object> cancelBodyValue = new Dictionary<string, object>();
                        cancelBodyValue["msgIds"] = msgList.Where(m => m.IsReserveMsg && m.reserveStateCode.Equals("0")).Select(m => m.msgId).ToArray();
                        new MessageCancelRequest().CancelReserveMessage(cancelBodyValue);
                    }

                    // 읽음&미읽음에서 삭제요청 시, 전체읽음 처리함
                    // 읽음리스트 요청
                    if (msgList.Where(m => m.readYn == "N").Count() > 0)
                    {
                        // This body dictionary is reused for the delete request, so when unread
                        // items were selected, "msgIds" stays in that body too. The "allReadYn"
                        // header entry also stays in the delete request's header.
                        requestBodyValue["msgIds"] = msgList.Where(m => m.readYn == "N").Select(m => m.msgId);
                        requestHeader["allReadYn"] = "N";
                        new MessageReadRequest().SetMessageRead(requestHeader, requestBodyValue);
                    }

                    int tabIndex = 0;
                    // tabControl belongs to the UI thread, so its index is read with a blocking
                    // Invoke before it is used below.
                    this.Dispatcher.Invoke((Action)delegate { tabIndex = tabControl.SelectedIndex; });
                    // On the reserve tab with two reserved messages selected, both ids go to
                    // "reserveMsgIds" and the send and receive lists are sent empty. On any other
                    // tab this filter matches nothing, so the else branch splits ids by msgType:
                    // "1" goes to send and "2" goes to receive.
                    var dic = msgList.Where(m => tabIndex == TabItemReservIndex && m.IsReserveMsg).Select(m => m.msgId);
                    if (dic.Count() > 0)
                    {
                        requestBodyValue["reserveMsgIds"] = dic;
                        requestBodyValue["sendMsgIds"] = new List<string>();
                        requestBodyValue["recvMsgIds"] = new List<string>();
                    }
                    else
                    {
                        // 일반메세지 삭제
                        requestBodyValue["sendMsgIds"] = msgList.Where(m => m.msgType == "1").Select(m => m.msgId);
                        requestBodyValue["recvMsgIds"] = msgList.Where(m => m.msgType == "2").Select(m => m.msgId);
                    }
                    new MessageDeleteRequest().SetMessageDelete(requestHeader, requestBodyValue);

                    // Reached only if every request above returned without throwing, so local
                    // lists are changed only after the server calls succeed. Received items ("2")
                    // leave the receive, unread, favorite and all lists. Every other type leaves
                    // the send, favorite, all and reserve lists.
                    foreach (var msg in msgList)
                    {
                        if (msg.msgType == "2")    // 받은메세지 삭제
                        {
                            this.Dispatcher.BeginInvoke((Action)delegate {
                                var recvmsg = m_recvMsgList.FirstOrDefault(m => m.msgId == msg.msgId);
                                m_recvMsgList.Remove(recvmsg);
                                m_unreadMsgList.Remove(m_unreadMsgList.FirstOrDefault(m => m.msgId == msg.msgId));
                                // In the favorite and all lists, an entry is matched by both id
                                // and msgType, not by id alone.
                                m_favoriteMsgList.Remove(m_favoriteMsgList.FirstOrDefault(m => m.msgId == msg.msgId && m.msgType == msg.msgType));
                                m_allMsgList.Remove(m_allMsgList.FirstOrDefault(m => m.msgId == msg.msgId && m.msgType == msg.msgType));
                            });
                        }
                        else
                        {
                            this.Dispatcher.BeginInvoke((Action)delegate {
                                m_sendMsgList.Remove(m_sendMsgList.FirstOrDefault(m => m.msgId == msg.msgId));
                                m_favoriteMsgList.Remove(m_favoriteMsgList.FirstOrDefault(m => m.msgId == msg.msgId && m.msgType == msg.msgType));
                                m_allMsgList.Remove(m_allMsgList.FirstOrDefault(m => m.msgId == msg.msgId && m.msgType == msg.msgType));
                                m_reservMsgList.Remove(m_reservMsgList.FirstOrDefault(m => m.msgId == msg.msgId && m.IsReserveMsg));
                            });
                        }
                    }

                    if (data != null)
                    {
                        this.Dispatcher.BeginInvoke((Action)delegate { data.Focus(); });
                    }
                    // The completion box is shown from the pool thread, before the open post
                    // windows are closed.
                    MsgBox.Show(string.Empty, Properties.Resources.PostBox_MsgBox_Delete_Done, MsgBoxForm.MsgShow.Ok, m_parent);

                    // Every id is looked up with the first message's msgType. For a selection
                    // holding one sent and one received message, both are searched as the first
                    // item's type.
                    DelPost(msgList.Select(m => m.msgId), msgList.First().msgType);
                }
                catch (Exception ex)
                {
                    // Any exception from the three requests shows its message and is logged. In
                    // that case the local lists are left as they were.
                    MsgBox.Show(string.Empty, ex.Message, MsgBoxForm.MsgShow.Ok, m_parent);
                    Common.WriteErrorLog("DeletePost", this.GetType().Name, ex);
                }
            });
        }

        /// <summary>
        /// For each id, finds an open PostForm for that id and type and closes it through the
        /// Dispatcher, so this can be called from a worker thread.
        /// </summary>
        private void DelPost(IEnumerable<string> msgIds, string msgType)
        {
            foreach (var msgId in msgIds)
            {
                PostForm tmp = PostForm.GetPost(msgId, msgType);

                if (tmp != null)
                {
                    this.Dispatcher.BeginInvoke((Action)delegate { tmp.Close(); });
                }
            }
        }

        private void PostList_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Marking the event handled stops the key from routing further while the detail view
            // is busy. The Delete check below still runs either way.
            if (MsgDetailBg.IsBusy)
            {
                e.Handled = true;
            }

            if (e.Key == Key.Delete)
            {
                DataGrid data = sender as DataGrid;
                // Only the selected rows that are MessageInfo items are passed. The grid is passed
                // too, so it gets focus back after the delete.
                DeletePostList(data.SelectedItems.OfType<MessageInfo>().ToList(), data);
            }
        }

        private void SendPost_Click(object sender, RoutedEventArgs e)
        {
            Common.ShowPost(m_parent);
        }
        
        private void itemProfile_Click(object sender, RoutedEventArgs e)
        {
            // With several rows selected, only SelectedItem, the first one, is used.
            if (ReceiverDataGrid.SelectedItems.Count == 0)
                return;
            SetProfile((ReceiverDataGrid.SelectedItem as RecvEmpInfo).empSeq);
        }

        private void itemPost_Click(object sender, RoutedEventArgs e)
        {

            if (ReceiverDataGrid.SelectedItems.Count == 0)
                return;

            PostWriteForm post = Common.GetCheckPost();
            IEnumerable<RecvEmpInfo> recvEmps = ReceiverDataGrid.SelectedItems.OfType<RecvEmpInfo>();
            // Each selected receiver becomes a MemberInfo of type "u", carrying its seq and name,
            // as a recipient for the post form from GetCheckPost.
            Common.ShowRecvPost(post, m_parent, recvEmps.Select(r => new MemberInfo() { InfoType = "u", InfoSeq = r.empSeq, InfoNm = r.EmpNm }));
        }

        private void itemAllPost_Click(object sender, RoutedEventArgs e)
        {

            // Uses every row in the grid, not only the selected ones.
            if (ReceiverDataGrid.Items.Count == 0)
                return;

            PostWriteForm post = Common.GetCheckPost();
            IEnumerable<RecvEmpInfo> recvEmps = ReceiverDataGrid.Items.OfType<RecvEmpInfo>();
            Common.ShowRecvPost(post, m_parent, recvEmps.Select(r => new MemberInfo() { InfoType = "u", InfoSeq = r.empSeq, InfoNm = r.EmpNm }));
        }

        /// <summary>
        /// Choosing yourself does nothing. An existing one-on-one room found by GetOneOnOneRoomId
        /// is shown and ends the call. Otherwise a new room is built from org data.
        /// </summary>
        private void SetOneOnOneChat(string _empSeq)
        {
            if (_empSeq == UserInfo.loginInfo.empSeq)
                return;

            if (_empSeq == UserInfo.loginInfo.empSeq)
                return;

            List<InsertRoomReceiver> empSeq = new List<InsertRoomReceiver>()
            {
                new InsertRoomReceiver(){ empSeq = UserInfo.loginInfo.empSeq},
                new InsertRoomReceiver(){ empSeq = _empSeq}
            };

            if (Common.ShowOneOnOneChatRoom(m_parent, Common.GetOneOnOneRoomId(empSeq, m_parent, false)))
                return;

            // Builds a quoted, comma-separated id list for the org lookup, for example 'A', 'B'.
            string emp = "'" + UserInfo.loginInfo.empSeq + "', '" + _empSeq + "'";
            IEnumerable<DB.Org.Emp> menuEmps = DB.Org.Emp.EmpSearchInfo(OrgData.RecvList, emp);

            // A room is created only when both the user and the other person are found in the org
            // data. If either is missing, nothing opens.
            if (menuEmps.Count() == 2)
            {
                if (FormsMgr.CheckOneOnOneChat(menuEmps.Select(r => r.EmpSeq).ToList(), false))
                {
                    return;
                }

                List<Receiver> recv = menuEmps.Select(r => new Receiver()
                {
                    empSeq = r.EmpSeq,
                    empName = r.EmpName,
                    positionName = r.Position
                }).ToList();

                ChattingRoom _chatting = new ChattingRoom(RoomType.OneOnOne, recv, string.Empty, true);
                
                MainForm _main = System.Windows.Forms.Application.OpenForms.OfType<MainForm>().FirstOrDefault();

                // RoomStatus is wired to the main form's SetChatRoomInfo only when a MainForm is
                // open.
                if (_main != null)
                    _chatting.RoomStatus = _main.SetChatRoomInfo;

                FormsMgr.AddChatRoom(_chatting);
                
                _chatting.Show();
            }
        }

        private void Chat_Click(object sender, RoutedEventArgs e)
        {
            // A button whose Tag is a MessageInfo opens a chat with that message's sender.
            // Otherwise the receiver grid selection decides: one row opens a one-on-one chat, and
            // several rows open a group chat.
            ImgButton item = sender as ImgButton;

            if (item != null)
            {
                MessageInfo info = item.Tag as MessageInfo;
                if (info != null)
                {
                    SetOneOnOneChat(info.sendEmpSeq);
                    return;
                }
            }

            if (ReceiverDataGrid.SelectedItems.Count == 1)
            {
                RecvEmpInfo recv = ReceiverDataGrid.SelectedItem as RecvEmpInfo;
                if (recv != null)
                {
                    SetOneOnOneChat(recv.empSeq);
                    return;
                }
            }
            else if (ReceiverDataGrid.SelectedItems.Count > 1)
            {
                // The current user is left out here and added back after the size check, so each
                // id appears once and is quoted for the org lookup.
                List<string> empSeq = ReceiverDataGrid.SelectedItems.OfType<RecvEmpInfo>().Where(r => r.empSeq != UserInfo.loginInfo.empSeq).Select(r => "'" + r.empSeq + "'").ToList();
                // The count includes the current user, so 99 other recipients give 100 and show
                // the limit message. The method returns only if that box returns OK.
                if (empSeq.Count + 1 >= 100)
                {
                    if (MsgBox.Show(string.Empty, Properties.Resources.PostBox_MsgBox_CantSayRoom_Overeat, MsgBoxForm.MsgShow.Ok, m_parent) == System.Windows.Forms.DialogResult.OK)
                        return;
                }

                empSeq.Add("'" + UserInfo.loginInfo.empSeq + "'");

                String emp = string.Join(", ", empSeq);
                IEnumerable<DB.Org.Emp> menuEmps = DB.Org.Emp.EmpSearchInfo(OrgData.RecvList, emp);

                List<Receiver> recv = menuEmps.Select(r => new Receiver()
                {
                    empSeq = r.EmpSeq,
                    empName = r.EmpName,
                    positionName = r.Position
                }).ToList();

                // If CheckOneOnOneChat reports true for this member list, no new room is created.
                if (FormsMgr.CheckOneOnOneChat(recv.Select(r => r.empSeq).ToList(), false))
                {
                    return;
                }

                ChattingRoom _chatting = new ChattingRoom(RoomType.Group, recv, string.Empty, true);
                MainForm _main = System.Windows.Forms.Application.OpenForms.OfType<MainForm>().FirstOrDefault();
                _chatting.RoomStatus = _main.SetChatRoomInfo;
                
                FormsMgr.AddChatRoom(_chatting);
                
                _chatting.Show();

            }
        }

        private void Reply_Click(object sender, RoutedEventArgs e)
        {
            ImgButton item = sender as ImgButton;

            MsgDetailInfo info = item.Tag as MsgDetailInfo;

            // Reply and AllReply differ only in the last argument passed to ReplyPost.
            Common.ReplyPost(m_parent, info, false);
        }

        private void AllReply_Click(object sender, RoutedEventArgs e)
        {
            ImgButton item = sender as ImgButton;

            MsgDetailInfo info = item.Tag as MsgDetailInfo;

            Common.ReplyPost(m_parent, info, true);
        }

        private void Forward_Click(object sender, RoutedEventArgs e)
        {
            ImgButton item = sender as ImgButton;

            MsgDetailInfo info = item.Tag as MsgDetailInfo;

            // Forward_Click and Reward_Click both call FwdPost and differ only in the flag passed.
            Common.FwdPost(m_parent, info, true);
        }

        private void Reward_Click(object sender, RoutedEventArgs e)
        {
            ImgButton item = sender as ImgButton;

            MsgDetailInfo info = item.Tag as MsgDetailInfo;

            Common.FwdPost(m_parent, info, false);
        }

        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            ImgButton item = sender as ImgButton;

            // The delete button's Tag holds the message DataGrid, whose selected rows are deleted.
            DataGrid data = item.Tag as DataGrid;

            DeletePostList(data.SelectedItems.OfType<MessageInfo>().ToList(), data);
        }

        private void Print_Click(object sender, RoutedEventArgs e)
        {
            ImgButton item = sender as ImgButton;

            MsgDetailInfo info = item.Tag as MsgDetailInfo;

            // Prints the detail held in the button's Tag.
            Common.Print(info);

        }

        private void recvList_Loaded(object sender, RoutedEventArgs e)
        {
            // Stores the grid that every receiver handler in this file reads. Those handlers
            // depend on Loaded having fired first.
            ReceiverDataGrid = sender as DataGrid;
        }

        private void RefPost_Click(object sender, RoutedEventArgs e)
        {
            // The refresh button only re-runs ResetSeletedPostList.
            ResetSeletedPostList();
        }

        /// <summary>
        /// Called when a new message arrives. It reloads only the list on the tab being shown, and
        /// for most tabs only when that list's state is Done. For example, a type "2" message while
        /// the unread tab is shown with its list Done calls UnreadMsgListInfo.SetMsg with bRecent
        /// and bMqttRecv set to true. Types other than "1" and "2" are ignored.
        /// </summary>
        public void RecvAppendMsg(string _msgType, string _msgId)
        {
            if (_msgType == "1" || _msgType == "2")
            {
                if (AllMsgListInfo.ListState == ListState.Done && tabControl.SelectedIndex == TabItemAllIndex)
                {
                    AllMsgListInfo.SetMsg(bRecent: true, bMqttRecv: true);
                }
            }

            if (_msgType == "1")
            {
                if (SendMsgListInfo.ListState == ListState.Done && tabControl.SelectedIndex == TabItemSendIndex)
                {
                    SendMsgListInfo.SetMsg(bRecent: true, bMqttRecv: true);
                }
                // The reserve tab is reloaded without checking its ListState.
                if (tabControl.SelectedIndex == TabItemReservIndex)
                {
                    ReservMsgListInfo.SetMsg(bRecent: true, bMqttRecv: true);
                }
            }
            if (_msgType == "2")
            {
                if (RecvMsgListInfo.ListState == ListState.Done && tabControl.SelectedIndex == TabItemRecvIndex)
                {
                    RecvMsgListInfo.SetMsg(bRecent: true, bMqttRecv: true);
                }
                if (UnreadMsgListInfo.ListState == ListState.Done && tabControl.SelectedIndex == TabItemUnreadIndex)
                {
                    UnreadMsgListInfo.SetMsg(bRecent: true, bMqttRecv: true);
                }
            }
        }

        private void runPw_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Run run = sender as Run;
            // The Run's Tag is passed as the sender, with null event args, so clicking the text
            // acts like a selection change in the received list.
            RecvPostList_SelectionChanged(run.Tag, null);
        }

        /// <summary>
        /// Binds the detail's recipients to the receiver grid through a queued dispatcher call. For
        /// sent messages ("1") it then asks for the recipient list with read dates and writes each
        /// returned readDate onto the matching entry in msgDetailInfo.recvEmpSeqCollection.
        /// </summary>
        private void SetReceiverList(MessageInfo info, MsgDetailInfo msgDetailInfo)
        {
            // 수신인/수신자 목록 UI생성
            this.Dispatcher.BeginInvoke((Action)delegate
            {
                ReceiverDataGrid.ItemsSource = new ObservableCollection<RecvEmpInfo>(msgDetailInfo.recvEmpSeqCollection);
            });

            if (info.msgType == "1")
            {
                try
                {
                    //보낸쪽지 - "수신인 목록"의 읽음일시를 수신자 리스트 요청 후 반환받은 데이터로 재설정
                    Dictionary<string, string> requestHeader = new Dictionary<string, string>();
                    Dictionary<string, object> requestBodyValue = new Dictionary<string, object>();

                    //메시지아이디
                    requestHeader["msgId"] = info.msgId;

                    //"메시지에 대한 수신자 리스트" 요청
                    (new MessageRecvListRequest()).SetMessageRecvList(requestHeader, requestBodyValue);
                    // SetMessageRecvList returns its result by writing it into the body dictionary
                    // under "msgReadList".
                    var msgReadList = requestBodyValue["msgReadList"] as MessageRecvListResult;

                    if (msgReadList.recvList.Count > 0)
                    {
                        // ToDictionary throws if recvEmpSeqCollection holds the same empSeq twice.
                        // The indexer below throws if the server returns an empSeq that is not in
                        // the detail. Either way the catch only logs, and any dates already set
                        // stay.
                        var recvList = msgDetailInfo.recvEmpSeqCollection.ToDictionary(r => r.empSeq, r => r);

                        //수신자별 쪽지확인일시(readDate, 읽음처리일시) 설정
                        foreach (var receiver in msgReadList.recvList)
                        {
                            recvList[receiver.empSeq].readDate = receiver.readDate;
                        }
                    }
                }
                catch (Exception error)
                {
                    // A failure here is only logged. The grid still shows the recipients, just
                    // without refreshed read dates.
                    Common.WriteErrorLog("SetReceiverList(RecvTime)", this.GetType().Name, error);
                }
            }
        }
    }
}
