/*
 * Handles the actions a user takes on single chat messages and participants in the chat view:
 * resending failed texts and files, showing who has read a message, deleting messages on the
 * server and locally, forwarding content or attachments to a room (creating the room if needed),
 * paging history as the list scrolls, and opening a one-on-one chat or mail compose for a selected
 * participant. Most methods share chatCollection, m_parent, RoomId and the m_resetEvent signal.
 * Resends run on a worker task: SetResend calls SetFileSend off the UI thread. For that reason,
 * changes to the bound collection there go through the Dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using CysaRex.DB.Org;
using CysaRex.Info;
using CysaRex.Service;
using CysaRex.Service.Http;
using CysaRex.Service.RequestService;
using CysaRex.Service.RequestService.RequestParam;
using CysaRex.Service.ResponseService;
using CysaRex.Win_MsgBox;
using Newtonsoft.Json.Linq;


using Forms = System.Windows.Forms;
using CysaRex.Properties;

using FileDownInfo = CysaRex.Win_TotalFileShow.FileListView.FileDownInfo;

namespace CysaRex.Win_Chat.Control
{
    /// <summary>
    /// MsgMain.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MsgMain : UserControl
    {
        #region Private Method
        /// <summary>
        /// Uploads the file of a chat through SendFile with the chat path "800" and content type
        /// "1". The chat's own fileId is passed as attachFileUpload. m_nChatIndex records the
        /// chat's position first. The HttpClient progress event is subscribed only for the length
        /// of the upload and removed after both the success and the failure branch. m_resetEvent is
        /// set on both branches, so a waiter is released either way.
        /// </summary>
        private void SetFileSend(Chat chat)
        {
            var resultDic = new Dictionary<string, object>();

            var paramDic = new Dictionary<string, string>
            {
                {"pathSeq", "800" },
                { "empSeq", UserInfo.loginInfo.empSeq },
                { "fileId", string.Empty},
                { "roomId", RoomId},
                { "token", UserInfo.loginInfo.token},
                { "contentType", "1"},
                { "attachFileUpload", chat.file.fileId},
                { "UPLOAD_TYPE", "CHAT"},
            };

            m_nChatIndex = chatCollection.IndexOf(chat);

            HttpClient.FileUpDownStatEvent += HttpClient_FileUpDownStatEvent;

            if (SendFile(chat, paramDic, resultDic))
            {
                //resend를 위한 attachFileUpload하는 부분에서 fileId 업데이트
                AttachFilUploadResult result = resultDic["attachFileUploadResult"] as AttachFilUploadResult;
                // Later resends then pass this fileId as attachFileUpload instead of the original
                // one.
                chat.file.fileId = result.fileId;

                m_resetEvent?.Set();

                //chat을 보낸 시간보다 나중에 받은 pushmessage에서 파일 업로드 시간만큼 걸려서 가져옴
                //값이 있을 경우 현재 전송 데이터는 삭제하고 bg로 다시 가져옴
                if (chatCollection.FirstOrDefault(c => !c.IsWrite && c.IsFile && c.file.fileId == result.fileId) != null)
                {
                    // Invoke is synchronous and runs on the UI thread. This is needed because
                    // SetFileSend can run on the worker task started by SetResend, and
                    // chatCollection is the bound list.
                    this.Dispatcher.Invoke(new Action(() => { chatCollection.Remove(chat); }));
                }
                //bg Worker Busy상태 체크 후 업로드 완료 후 응답이 업로드 시간이 더 오래걸릴 경우 처리 방안
                else if (m_parent.UpdateBgWorker.IsBusy == false && m_parent.UpdateComplete == true)
                {
                    // Runs only when the parent's background updater is idle and its last update
                    // finished. It asks the parent to push the sent file chat itself, since no
                    // server copy of it has been seen yet.
                    m_parent.ReconnectChatUpdate(ChattingRoom.ChatFlag.Send, new ChatSendInfo() { ContentType = "1", SendChat = chat });
                }
            }
            else
            {
                // On a failed upload the progress size is cleared and SendFail is set, so that
                // btnUnreadCnt_Click offers a resend on the next click.
                chat.RefFileSize = 0;
                chat.SendFail = true;
                m_resetEvent?.Set();
            }

            HttpClient.FileUpDownStatEvent -= HttpClient_FileUpDownStatEvent;
        }

        /// <summary>
        /// This is async void, so callers return at once and cannot observe completion or
        /// exceptions. The work runs on a task-pool thread. Content types other than "0" and "1" do
        /// nothing.
        /// </summary>
        private async void SetResend(Chat chat)
        {
            m_nChatIndex = chatCollection.IndexOf(chat);

            await Task.Factory.StartNew(() =>
           {
               // Text messages (content type "0") are resent here; file messages (content type "1")
               // are uploaded again.
               if (chat.contentType.Equals("0"))
               {
                   // When UpdateComplete is false, a text chat is not sent here and m_resetEvent
                   // is not set.
                   if (m_parent.UpdateComplete)
                   {
                       m_parent.ReconnectChatUpdate(ChattingRoom.ChatFlag.Send, new ChatSendInfo() { ContentType = "0", SendChat = chat });
                       m_resetEvent?.Set();
                   }
               }
               else if (chat.contentType.Equals("1"))
               {
                   SetFileSend(chat);
               }
           });
        }

        /// <summary>
        /// One button serves two cases. On the user's own messages it is the resend trigger: a
        /// failed one is resent, and a delivered one ignores the click. On other messages it
        /// fetches the read-user list and shows it in recvPopup under the button.
        /// </summary>
        private void btnUnreadCnt_Click(object sender, RoutedEventArgs e)
        {
            Button item = sender as Button;
            if (item == null)
                return;

            Chat chatItem = item.DataContext as Chat;

            

            //전송 실패 클릭 처리
            if (chatItem.IsWrite == true && chatItem.SendFail == true)
            {
                // SendFail is cleared before resending. Further clicks then fall into the return
                // below until SetFileSend marks the chat failed again.
                chatItem.SendFail = false;
                SetResend(chatItem);
                return;
            }
            else if (chatItem.IsWrite == true && chatItem.SendFail == false)
            {
                return;
            }


            //답장 안 읽음 클릭시 로직
            var paramDic = new Dictionary<string, string>();
            var resultDic = new Dictionary<string, object>();
            paramDic["roomId"] = RoomId;
            paramDic["chatId"] = chatItem.chatId;

            try
            {
                ChatReadUserListRequest request = new ChatReadUserListRequest();
                // On success the request stores its result under "chatReadUserListResult". Without
                // that key no popup opens.
                request.SetReadUserList(paramDic, resultDic);
                if (resultDic.ContainsKey("chatReadUserListResult"))
                {
                    ChatReadUserListResult result = resultDic["chatReadUserListResult"] as ChatReadUserListResult;
                    if (result != null && result.userList != null)
                    {
                        // Distinct receiver empSeqs are used so that each one is looked up only
                        // once.
                        var empSeqList = chatItem.receiver.Select(r => r.empSeq).Distinct();
                        // Builds a quoted, " ,"-joined list with single quotes doubled. For
                        // example, empSeqs A and O'B become 'A' ,'O''B'. Grouping by EmpSeq and
                        // taking the first row keeps ToDictionary from throwing on duplicate rows.
                        var empDic = Emp.GetGhostEmpInfo(string.Join(" ,", empSeqList.Select(u => "'" + (u ?? string.Empty).Replace("'", "''") + "'").ToArray())).GroupBy(x => x.EmpSeq).Select(g => g.FirstOrDefault()).ToDictionary(x => x.EmpSeq, x => x.EmpName);
                        // Fills the receiver objects in place, so the sorted list bound below
                        // shows the updated names, states and read times.
                        SetChatReadUser(chatItem, empDic, result.userList);
                        recvList.ItemsSource = chatItem.receiver.OrderBy(r => r.empName);
                        recvPopup.PlacementTarget = item;
                        // The popup is placed at the clicked button. recvPopup_Closed later copies
                        // its closed state back to the chat.
                        recvPopup.IsOpen = true;
                    }
                }
            }
            catch (DefaultServiceException ex)
            {
                // A service exception shows a fixed resource message, while any other exception
                // shows its own text. Both are logged.
                MsgBox.Show(string.Empty, Properties.Resources.MsgMain_Failed_Search_ReadUser, CysaRex.Win_MsgBox.MsgBoxForm.MsgShow.Ok, m_parent);
                CysaRex.Service.Common.WriteErrorLog("btnUnreadCnt_Click(Default)", this.GetType().Name, ex);
            }
            catch (Exception ex)
            {
                MsgBox.Show(string.Empty, ex.Message, CysaRex.Win_MsgBox.MsgBoxForm.MsgShow.Ok, m_parent);
                CysaRex.Service.Common.WriteErrorLog("btnUnreadCnt_Click", this.GetType().Name, ex);
            }
        }

        /// <summary>
        /// Keeps the chat's IsRecvOpen in step with the popup once it closes. The popup's
        /// DataContext must be a Chat.
        /// </summary>
        private void recvPopup_Closed(object sender, EventArgs e)
        {
            Popup popup = sender as Popup;
            Chat chatItem = popup.DataContext as Chat;
            chatItem.IsRecvOpen = popup.IsOpen;
        }

        /// <summary>
        /// 답장 메시지 가장 최근 다른 사용자에 의해 읽은 사용자 목록 처리
        /// </summary>
        /// <param name="chatItem">대화내용 정보</param>
        /// <param name="empDic">현재 등록된 사원 정보(퇴사직원제외)</param>
        /// <param name="_readUserList">읽은 사용자 목록 처리</param>
        private void SetChatReadUser(Chat chatItem, Dictionary<string, string> empDic, List<ReadUser> _readUserList)
        {
            // Receivers missing from empDic get a name from GetResignedUserList and no state or
            // read time. Listed receivers get their current state and name, and get the read time
            // of the matching read-user entry. If there is no match, the earlier readTime is kept.
            foreach (var user in chatItem.receiver)
            {
                if (empDic.ContainsKey(user.empSeq) == false)
                {
                    user.empName = CysaRex.Service.Common.GetResignedUserList(new List<string>() { user.empSeq});
                }
                else
                {
                    user.UserState = UserInfo.GetUserState(user.empSeq);
                    user.empName = empDic[user.empSeq];
                    var item = _readUserList.FirstOrDefault(r => r.empSeq == user.empSeq);
                    if (item != null)
                    {
                        user.readTime = item.dt;
                    }
                }
            }
        }

        /// <summary>
        /// This overload only copies read times onto receivers found in the read list. Names and
        /// states are left unchanged, and read users that are not receivers are skipped.
        /// </summary>
        private void SetChatReadUser(Chat chatItem, List<ReadUser> _readUserList)
        {
            foreach (ReadUser user in _readUserList)
            {
                var item = chatItem.receiver.FirstOrDefault(r => r.empSeq == user.empSeq);
                if (item != null)
                {
                    item.readTime = user.dt;
                }
            }
        }

        private void imgFile_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Opening a file is allowed only when the UseSayFileDown option is on. Chats whose file is
        /// marked deleted ("Y") show a notice instead of downloading.
        /// </summary>
        private void rectImg_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (OptionInfo.UseSayFileDown == false)
                return;

            Chat chatData = (sender as Rectangle).DataContext as Chat;
            if (chatData != null && chatData.fileDelYn == "Y")
            {
                MsgBox.Show(String.Empty, Properties.Resources.MsgMain_CannotLoadFile, MsgBoxForm.MsgShow.Ok, m_parent);
                return;
            }
            // Open is selected as the download mode in m_fileDnInfo before SetFileDownload is
            // called.
            m_fileDnInfo = FileDownInfo.Open;

            SetFileDownload(chatData);
            // These flags are set after SetFileDownload returns.
            chatData.IsWrite = true;
            chatData.IsFileDn = true;
        }

        /// <summary>
        /// Can be called from any thread. Off the UI thread the removal is queued with BeginInvoke,
        /// so it happens after this call returns. On the UI thread it happens right away.
        /// </summary>
        public void RemoveFlag(List<string> _chatIds)
        {
            if (this.Dispatcher.CheckAccess() == false)
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    DeleteChat(_chatIds);
                }));
            }
            else
            {
                DeleteChat(_chatIds);
            }
        }

        /// <summary>
        /// Removes the given chat ids from the local collection only. No server request is made,
        /// unlike the overload that takes Chat objects.
        /// </summary>
        private void DeleteChat(List<string> _chatIds)
        {
            foreach (var chatId in _chatIds)
            {
                chatCollection.Remove(chatCollection.GetItem(chatId));
            }
        }

        /// <summary>
        /// Asks the server to delete the chats, then removes locally only those the server reports
        /// with delYn "Y" and that are still in the list.
        /// </summary>
        private void DeleteChat(List<Chat> chatList)
        {
            var paramDic = new Dictionary<string, string>();
            var resultDic = new Dictionary<string, object>();
            // Chat ids are joined with commas. For example, ids a and b give "a,b".
            paramDic["delStr"] = string.Join(",", chatList.Select(c => c.chatId).ToArray());
            try
            {
                ChatDeleteRequest request = new ChatDeleteRequest();
                request.SetChatDelList(paramDic, resultDic);
                // No result is stored after an other-device login code, whose notice is shown already.
                var chatDeleteResult = resultDic.ContainsKey("chatDeleteListResult") ? resultDic["chatDeleteListResult"] as ChatDeleteResult : null;
                if (chatDeleteResult != null)
                {
                    foreach (var r in chatDeleteResult.chatList)
                    {
                        var chatItem = chatList.Where(chat => chat.chatId == r.chatId).FirstOrDefault();
                        if (r.delYn.Equals("Y") && chatItem != null)
                        {
                            var nIdx = chatCollection.IndexOf(chatItem);
                            if ( nIdx != -1)
                            {
                                if (chatCollection.Remove(chatItem) == true)
                                {
                                    // After a removal, the next chat slides into index nIdx. If
                                    // that chat has the same Date and the removed one showed the
                                    // date header, the header is moved to it so the day separator
                                    // stays.
                                    if (chatCollection.Count > nIdx)
                                    {
                                        if (chatItem.Date == chatCollection[nIdx].Date && chatItem.DateEnable == true)
                                        {
                                            chatCollection[nIdx].DateEnable = chatItem.DateEnable;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (DefaultServiceException ex)
            {
                // Both failure kinds are logged and their message text is shown. No chat is
                // removed locally.
                CysaRex.Service.Common.WriteErrorLog("DeleteChat(Default)", this.GetType().Name, ex);
                MsgBox.Show(string.Empty, ex.Message, CysaRex.Win_MsgBox.MsgBoxForm.MsgShow.Ok, m_parent);
            }
            catch (Exception ex)
            {
                CysaRex.Service.Common.WriteErrorLog("DeleteChat", this.GetType().Name, ex);
                MsgBox.Show(string.Empty, ex.Message, CysaRex.Win_MsgBox.MsgBoxForm.MsgShow.Ok, m_parent);
            }
        }

        private void itemDel_Click(object sender, RoutedEventArgs e)
        {
            // Only the single selected chat is deleted, and only after the user confirms with OK.
            if (MsgBox.Show(string.Empty, Properties.Resources.MsgMain_WantDelete, CysaRex.Win_MsgBox.MsgBoxForm.MsgShow.OkOrCancel, m_parent) == Forms.DialogResult.OK)
            {
                Chat chat = ListViewChat.SelectedItem as Chat;
                if (chat != null)
                    DeleteChat(new List<Chat>() { chat });
            }
        }

        #region 전달내용 처리
        /// <summary>
        /// Forwards a chat's content to a room. When _roomId is empty, a room is created first and
        /// its id is written back through ref, so a caller can reuse it for further forwards.
        /// _recvList must then be supplied. Returns true only when the send result names the same
        /// room.
        /// </summary>
        private bool FwdContent(Chat _chat, ref string _roomId, List<InsertRoomReceiver> _recvList = null, bool secret = false)
        {
            var paramDic = new Dictionary<string, string>();
            var resultDic = new Dictionary<string, object>();
            try
            {
                if (string.IsNullOrEmpty(_roomId))
                {
                    // More than two receivers give a group room ("2", or "6" when secret),
                    // otherwise "1" (or "5" when secret). For example, three receivers with secret
                    // set give "6", and two without secret give "1".
                    paramDic["roomType"] = _recvList.Count > 2 ? secret ? "6" : "2" : secret ? "5" : "1";
                    paramDic["projectId"] = "";
                    paramDic["roomTitle"] = "";

                    // The receiver list is passed to SetInsertRoom inside resultDic, not paramDic.
                    resultDic["receiver"] = _recvList;

                    if (_recvList.Count > 2)
                        paramDic["roomLeaderEmpSeq"] = UserInfo.loginInfo.empSeq;

                    InsertRoomRequest.SetInsertRoom(paramDic, resultDic);
                    InsertRoomResult insertRoomResult = resultDic["insertRoomResult"] as InsertRoomResult;

                    _roomId = insertRoomResult.roomId;
                }

                // The same paramDic is reused, so the room-creation keys set above are still
                // present in the send request.
                paramDic["roomId"] = _roomId;
                paramDic["empName"] = UserInfo.loginInfo.empName;
                paramDic["content"] = _chat.content;
                paramDic["contentType"] = _chat.contentType;
                paramDic["link"] = null;

                // The secret flag selects the secret form of the send request.
                ChatSendRequest request = new ChatSendRequest(secret);
                request.SetChatSend(paramDic, resultDic);

                ChatSendResult result = resultDic["chatSendResult"] as ChatSendResult;

                return result.roomId == _roomId ? true : false;
            }
            catch (DefaultServiceException ex)
            {
                MsgBox.Show(string.Empty, ex.Message, CysaRex.Win_MsgBox.MsgBoxForm.MsgShow.Ok, m_parent);
                return false;
            }
            catch (Exception ex)
            {
                MsgBox.Show(string.Empty, ex.Message, CysaRex.Win_MsgBox.MsgBoxForm.MsgShow.Ok, m_parent);
                return false;
            }
        }

        /// <summary>
        /// Forwards an attachment by saving a new reference to the source chat's existing uploaded
        /// file in the target room. The file is not uploaded again. The room is created first when
        /// _roomId is empty, with the same type rules and ref write-back as FwdContent.
        /// </summary>
        private bool FwdAttachFile(Chat _chat, ref string _roomId, List<InsertRoomReceiver> _recvList = null, bool secret = false)
        {
            var paramDic = new Dictionary<string, string>();
            var resultDic = new Dictionary<string, object>();
            try
            {
                if (string.IsNullOrEmpty(_roomId))// 파일을 보내기 위해 룸을 만든다
                {
                    paramDic["roomType"] = _recvList.Count > 2 ? secret ? "6" : "2" : secret ? "5" : "1";
                    paramDic["projectId"] = "";
                    paramDic["roomTitle"] = "";

                    resultDic["receiver"] = _recvList;

                    if (_recvList.Count > 2)
                        paramDic["roomLeaderEmpSeq"] = UserInfo.loginInfo.empSeq;

                    InsertRoomRequest.SetInsertRoom(paramDic, resultDic);
                    InsertRoomResult insertRoomResult = resultDic["insertRoomResult"] as InsertRoomResult;

                    _roomId = insertRoomResult.roomId;
                }

                paramDic["fromPathSeq"] = "800";
                paramDic["toPathSeq"] = "800";
                paramDic["roomId"] = _roomId;
                paramDic["contentType"] = _chat.contentType;

                var fileSaveInfo = new FileSaveInfo()
                {
                    fileId = _chat.file.fileId,
                    fileSn = _chat.file.fileSn,
                    originalFileName = _chat.file.originalFileName,
                    fileExtsn = _chat.file.fileExtsn,
                    fileSize = _chat.file.fileSize,
                    chatId = _chat.chatId
                };

                // A single-entry file list is sent, and it carries the source chatId together with
                // the file's id, serial and name data.
                resultDic["fileList"] = new FileSaveInfo[] { fileSaveInfo };

                AttachFileSaveRequest.SetAttachFile(paramDic, resultDic);

                AttachFileSaveResult result = resultDic["attachFileSaveResult"] as AttachFileSaveResult;
                // A non-empty fileId in the result counts as success.
                return string.IsNullOrEmpty(result.fileId) ? false : true;
            }
            catch (DefaultServiceException ex)
            {
                // Errors are logged and shown as a fixed transfer-failed message instead of the
                // exception text.
                CysaRex.Service.Common.WriteErrorLog("FwdAttachFile(Default)", this.GetType().Name, ex);
                MsgBox.Show(string.Empty, Properties.Resources.MsgMain_Failed_TransferFile, CysaRex.Win_MsgBox.MsgBoxForm.MsgShow.Ok, m_parent);
                return false;
            }
            catch (Exception ex)
            {
                CysaRex.Service.Common.WriteErrorLog("FwdAttachFile", this.GetType().Name, ex);
                MsgBox.Show(string.Empty, Properties.Resources.MsgMain_Failed_TransferFile, CysaRex.Win_MsgBox.MsgBoxForm.MsgShow.Ok, m_parent);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Reacts only to pure scrolling, where neither extent nor viewport changed, so that layout
        /// growth from loaded chats does not trigger another load.
        /// </summary>
        private void ScrollChat_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (e.ExtentHeightChange == 0 && e.ExtentWidthChange == 0 && e.ViewportHeightChange == 0 && e.ViewportWidthChange == 0)
            {
                // At the bottom with newer chats pending, it loads from the newest SortTimeStamp.
                // A timestamp of "0" switches reqType from "1" to "2".
                if (e.ExtentHeight == e.VerticalOffset + e.ViewportHeight && IsRecentMore)
                {
                    string timeStamp = chatCollection.Max(c => c.SortTimeStamp).ToString();
                    Dictionary<string, string> paramDic = new Dictionary<string, string>();
                    paramDic["roomId"] = RoomId;
                    paramDic["timeStamp"] = timeStamp;
                    paramDic["reqType"] = timeStamp.Equals("0") ? "2" : "1";
                    paramDic["reqSubType"] = "N";
                    // The page size covers unread notifications when there are more than twenty.
                    // For example, 35 notifications give "35", and 5 give "20".
                    paramDic["pageSize"] = m_nNotifyCnt > 20 ? Convert.ToString(m_nNotifyCnt) : "20";
                    if (ChatUpdateBg.IsBusy == false)
                    {
                        ChatUpdateBg.RunWorkerAsync(paramDic);
                        // The notification count is reset only when a load actually starts. When
                        // the worker is busy the count is kept for the next attempt.
                        m_nNotifyCnt = 0;
                    }
                }
                else if (e.ExtentHeight == e.VerticalOffset + e.ViewportHeight && IsRecentMore == false && PopupChat.IsPopup)
                {
                    // At the bottom with nothing newer to load, the new-message popup is hidden
                    // and the count is cleared.
                    PopupChat.IsPopup = false;
                    m_nNotifyCnt = 0;
                }
                else if (e.VerticalOffset == 0 && IsOldMore)
                {
                    // At the top with older chats pending, it loads twenty chats from the oldest
                    // SortTimeStamp.
                    string timeStamp = chatCollection.Min(c => c.SortTimeStamp).ToString();
                    Dictionary<string, string> paramDic = new Dictionary<string, string>();
                    paramDic["roomId"] = RoomId;
                    paramDic["timeStamp"] = timeStamp;
                    paramDic["reqType"] = "2";
                    paramDic["reqSubType"] = "N";
                    paramDic["pageSize"] = "20";
                    if (ChatUpdateBg.IsBusy == false)
                    {
                        ChatUpdateBg.RunWorkerAsync(paramDic);
                    }
                }
            }
        }

        /// <summary>
        /// Synchronous fetch of a chat page with the loading indicator shown during the request.
        /// The secret variant is used for SecretGroup and SecretOne rooms. Returns null when the
        /// stored result is not a ChatListResult.
        /// </summary>
        private ChatListResult GetChatResult(Dictionary<string, string> paramDic)
        {
            var resultDic = new Dictionary<string, object>();
            ChatListRequest request = new ChatListRequest();
            VisibleLoadingCtrl(true);
            request.SetChatList(paramDic, resultDic, m_roomType == RoomType.SecretGroup || m_roomType == RoomType.SecretOne);
            VisibleLoadingCtrl(false);
            return resultDic["chatListResult"] as ChatListResult;
        }

        /// <summary>
        /// If a one-on-one room with this employee exists and can be shown, that room is used. If
        /// not, an already open one-on-one window is checked for. Only when neither exists is a new
        /// OneOnOne ChattingRoom with an empty room id created, registered with FormsMgr and shown.
        /// </summary>
        private void SetChatFromEmp(string empSeq, string empName, string positionName)
        {
            //1:1 Room 존재여부 체크
            if (Common.ShowOneOnOneChatRoom(m_parent, Common.GetOneOnOneRoomId(new List<InsertRoomReceiver>() {
                        new InsertRoomReceiver() { empSeq = UserInfo.loginInfo.empSeq},
                        new InsertRoomReceiver() { empSeq = empSeq} }, m_parent)) == true)
                return;

            List<Receiver> receiverList = new List<Receiver>();
            receiverList.Add(new Receiver()
            {
                empSeq = UserInfo.loginInfo.empSeq,
                empName = UserInfo.loginInfo.empName,
                positionName = UserInfo.loginInfo.positionName,
                UserState = UserInfo.GetUserState(UserInfo.loginInfo.empSeq)
            });
            receiverList.Add(new Receiver()
            {
                empSeq = empSeq,
                empName = empName,
                positionName = positionName,
                UserState = UserInfo.GetUserState(empSeq)
            });

            //열린 채팅창 체크
            if (FormsMgr.CheckOneOnOneChat(receiverList.Select(r => r.empSeq).ToList(), false))
                return;

            ChattingRoom newRoom = new ChattingRoom(RoomType.OneOnOne, receiverList, string.Empty, true);
            Main.MainForm mainForm = Forms.Application.OpenForms.OfType<Main.MainForm>().FirstOrDefault();
            if (mainForm != null)
            {
                // Room open and close status is reported to the main form only when one is open.
                newRoom.RoomStatus = new Main.MainForm.OpenOrCloseRoom(mainForm.SetChatRoomInfo);
            }
            FormsMgr.AddChatRoom(newRoom);
            newRoom.Show();
        }

        /// <summary>
        /// 채팅하기
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void itemChat_Click(object sender, RoutedEventArgs e)
        {
            // Opens a one-on-one chat with the selected participant. Selecting the current user
            // does nothing.
            Receiver rec = ReceiverListBox.SelectedItem as Receiver;
            if (rec == null)
                return;

            //나일 경우는 리턴.
            if (rec.empSeq == UserInfo.loginInfo.empSeq)
                return;

            SetChatFromEmp(rec.empSeq, rec.empName, rec.positionName);
        }

        private void prfItemMail_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 채팅목록 사람 리스트에서 사람선택후 해당 유저의 메일보내기
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void itemMail_Click(object sender, RoutedEventArgs e)
        {
            // Opens mail compose for the selected participant in the browser.
            Receiver user = ReceiverListBox.SelectedItem as Receiver;
            if (user == null)
            {
                return;
            }

            // Runs on the thread pool so the token request does not block the UI. For that reason
            // errors are only logged and no message box is shown.
            System.Threading.ThreadPool.QueueUserWorkItem(o =>
            {
              try
              {
                Dictionary<string, string> paramDic = new Dictionary<string, string>();
                Dictionary<string, object> resultDic = new Dictionary<string, object>();

                paramDic["langCode"] = UserInfo.loginInfo.nativeLangCode;
                paramDic["linkType"] = "P";
                paramDic["lSeq"] = "0";
                // The compose path with the recipient's email is sent as urlPath when requesting
                // the link token.
                paramDic["urlPath"] = UserInfo.loginInfo.emailDomain + "writeMailViewApi.do?kind=to&to=" + user.email;
                // When the request returns false, nothing further happens and nothing is logged.
                if (MsgLinkTokenRequest.SetMsgLinkToken(paramDic, resultDic))
                {
                    if (resultDic.ContainsKey("msgLinkTokenResult"))
                    {
                        MsgLinkTokenResult msgLinkTokenResult = resultDic["msgLinkTokenResult"] as MsgLinkTokenResult;
                        // Builds the single-sign-on logon URL from the company domain, the
                        // returned ssoToken and the user's groupSeq, then hands it to
                        // Common.SetLink.
                        string logonUrl = string.Format("{0}{1}?linkType=P&ssoToken={2}&groupSeq={3}",
                                                UserInfo.loginInfo.compDomain,
                                                "/gw/MsgLogOn.do",
                                                msgLinkTokenResult.ssoToken,
                                                UserInfo.loginInfo.groupSeq);
                        Common.SetLink(logonUrl);
                    }
                    else
                        Common.WriteErrorLog("itemMail_Click", "MsgMain", "SetMsgLinkToken response 데이터가 올바르지 않습니다.");
                }
              }
              catch (Exception ex)
              {
                  Common.WriteErrorLog("itemMail_Click", GetType().Name, ex);
              }
            });
        }

        private void prfItemSms_Click(object sender, RoutedEventArgs e)
        {
        }
        #endregion
    }
}
