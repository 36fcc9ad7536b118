/*
 * Sets up a new group conversation from a member list, leaves a room after the user confirms, and
 * turns typed text or a chosen emoticon into send requests. Outgoing messages and incoming
 * notifications each go into their own queue. A worker thread, started on demand by AddSendEvent
 * or AddRecvEvent, drains each queue until it is empty. When RoomId is empty, sending first
 * creates the room on the server. It then writes a local placeholder chat and fills in that
 * placeholder's id and sort time from the server reply. Update events fetch chats newer than the
 * highest server timestamp already held, or only a last-chat preview while the window is not
 * activated.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Forms;

using CysaRex.Control;
using CysaRex.Info;
using CysaRex.ObjData;
using CysaRex.Service;
using CysaRex.Service.RequestService;
using CysaRex.Service.RequestService.RequestParam;
using CysaRex.Service.ResponseService;
using CysaRex.Theme;
using CysaRex.Win_Add.Control;
using CysaRex.Win_Chat.Control;
using CysaRex.Win_MsgBox;

using NLog;

namespace CysaRex.Win_Chat {
    public partial class ChattingRoom : Form {

        /// <summary>
        /// When the member list has 100 or more entries, a message is shown and setup stops if the
        /// dialog answers OK. Any other result falls through to the normal setup.
        /// </summary>
        private void InitChatType(List<MemberInfo> memList, bool secret = false) {

            if (memList.Count() >= 100) {
                if (MsgBox.Show(string.Empty, Properties.Resources.PostBox_MsgBox_CantSayRoom_Overeat, MsgBoxForm.MsgShow.Ok, this) == DialogResult.OK) {
                    return;
                }
            }

            // Clearing RoomId here is what makes the first send create a new room on the server,
            // because SendChat checks for an empty RoomId.
            InitGroupRoom(secret);
            m_msgMain.InitGroupRoom(secret);
            
            m_msgMain.chatCollection.Clear();
            // Every member, the logged-in user included, becomes a receiver, and each one's state
            // is taken from UserInfo at this moment.
            foreach (Receiver rcv in memList.Select(u => new Service.ResponseService.Receiver() { empSeq = u.InfoSeq, empName = u.InfoNm, positionName = u.PosNm, UserState = UserInfo.GetUserState(u.InfoSeq) })) {
                m_msgMain.RecvCollection.Add(rcv);
            }
            m_msgMain.SetExit();

            // With more than two receivers, the title is the total count in parentheses followed
            // by the other members' names. For example, four receivers including the user gives
            // "(4)A, B, C". Otherwise it is just the names of everyone but the user.
            labelRoomTitle.Text =
                    m_msgMain.RecvCollection.Count > 2 ?
                    string.Format("({0}){1}",
                            m_msgMain.RecvCollection.Count,
                            string.Join(", ",
                                    m_msgMain.RecvCollection.Where(r => r.empSeq != UserInfo.loginInfo.empSeq).Select(u => u.empName))) :
                    string.Join(", ",
                            m_msgMain.RecvCollection.Where(r=>r.empSeq != UserInfo.loginInfo.empSeq).Select(u => u.empName));

            this.SetLabelRoomTitleWidth();
        }

        /// <summary>
        /// RoomStatus is called with the old RoomId before the id is cleared, so the callback
        /// learns which room went inactive.
        /// </summary>
        public void InitGroupRoom(bool secret = false) {
            m_RoomType = secret ? RoomType.SecretGroup : RoomType.Group;
            m_bAlarm = true;
            RoomStatus.Invoke(RoomId, false);
            RoomId = string.Empty;
        }
        /// <summary>
        /// A forced exit only reports the room as inactive and shows a notice; it sends no request.
        /// A normal exit asks for confirmation first, and Cancel aborts it.
        /// </summary>
        private void ExitRoom(bool force = false) {
            if (force) {
                if (RoomStatus != null) {
                    RoomStatus.Invoke(RoomId, false);
                }
                MsgBox.Show(string.Empty, Properties.Resources.강제퇴장_안내, MsgBoxForm.MsgShow.Ok, this);
                return;
            }

            // Only one confirmation is shown. The room-owner message takes priority when owner
            // mode is on and the user is the stored owner; next comes the delete-chat notice when
            // both delete settings are on; otherwise the plain leave message.
            if (OptionInfo.UseRoomOwner && !string.IsNullOrEmpty(this.RoomOwer) && this.RoomOwer == UserInfo.loginInfo.empSeq) {
                if (MsgBox.Show(string.Empty, Properties.Resources.방장퇴장_안내, MsgBoxForm.MsgShow.OkOrCancel, this) == DialogResult.Cancel) {
                    return;
                }
            } else if (OptionInfo.UseDeleteAllChat && DB.SettingInfo.AppSettingInfo.ALARM_CHAT_DELETE_NOTIFY) {
                if (MsgBox.Show(string.Empty, Properties.Resources.MsgBox_OutChatRoom_DeleteMsg, MsgBoxForm.MsgShow.OkOrCancel, this) == DialogResult.Cancel) {
                    return;
                }
            } else {
                if (MsgBox.Show(string.Empty, Properties.Resources.MsgBox_LeaveChatRoom, MsgBoxForm.MsgShow.OkOrCancel, this) == DialogResult.Cancel) {
                    return;
                }
            }

            // ParamType carries the leaving user's name and position, plus "Y" or "N" for whether
            // chats are deleted. outData holds a single room entry with the numeric room type as a
            // string.
            Dictionary<string, string> ParamType = new Dictionary<string, string>();
            Dictionary<string, object> outData = new Dictionary<string, object>();

            ParamType["empName"] = UserInfo.loginInfo.empName;
            ParamType["positionName"] = UserInfo.loginInfo.positionName;
            ParamType["roomtalkDelYn"] = DB.SettingInfo.AppSettingInfo.ALARM_CHAT_DELETE_NOTIFY ? "Y" : "N";
            outData["roomList"] = new List<ExitRoomInfo>() { new ExitRoomInfo() {
                roomId = RoomId, roomType = ((int)m_RoomType).ToString()
            } };

            // A failed request is logged and its message shown to the user. Nothing else here
            // reacts to the failure.
            try {
                RoomOutRequest.SetRoomOut(ParamType, outData);
            } catch (Exception ex) {
                Common.WriteErrorLog("ExitRoom", GetType().Name, ex);
                MsgBox.Show(string.Empty, ex.Message, MsgBoxForm.MsgShow.Ok, this);
            }
        }

        private void btnSend_OnBtnClick(object sender, EventArgs e) {

            // BeginInvoke runs the send after the click handler has returned, still on the UI
            // thread.
            this.BeginInvoke(new Action(() => {
                SendTextContent();
            }));
        }

        private void SendEmoticon() {
            if (string.IsNullOrEmpty(this.EmoticonKey)) return;
        }

        /// <summary>
        /// Text takes precedence over an emoticon-only send. When text is present, an attached
        /// emoticon goes with it as content type "4"; plain text is "0".
        /// </summary>
        public void SendTextContent() {
            try {
                string sendContent = m_wpfRich.GetText();
                if (!string.IsNullOrWhiteSpace(sendContent)) {
                    // The limit counts characters of the extracted text, so 6001 characters are
                    // refused with a notice and the editor keeps its text.
                    if (sendContent.Length > 6000) {
                        MsgBox.Show(string.Empty, CysaRex.Properties.Resources.PostWriteWin_TextLengthLimit, MsgBoxForm.MsgShow.Ok, this);
                        return;
                    }
                    // The editor is cleared only after the message has been queued. When RoomMqtt
                    // is false, the text stays in the editor so it can be sent again.
                    if (RoomMqtt) {
                        ChatSendInfo info = new ChatSendInfo() { ContentType = string.IsNullOrEmpty(EmoticonKey) ? "0" : "4", Content = sendContent, EmoticonId = string.IsNullOrEmpty(EmoticonKey) ? string.Empty : EmoticonKey };
                        this.AddSendEvent(info);
                        m_wpfRich.ClearText();
                    } else if (!RoomMqtt) {
                        MsgBox.Show(string.Empty, Properties.Resources.MsgBox_CantConnectServer, MsgBoxForm.MsgShow.Ok, this);
                    }
                    // The selected emoticon is dropped whether or not the send was queued.
                    if(!string.IsNullOrEmpty(EmoticonKey)) {
                        EmoticonKey = null;
                        m_msgMain.ClearPopupEmoticonArea();
                    }
                    
                } else if (!string.IsNullOrEmpty(EmoticonKey)) {                    
                    // An emoticon-only send is deferred and refused while ChatSendBgWorker is busy
                    // or RoomMqtt is false. The emoticon key is cleared on every branch.
                    this.BeginInvoke(new Action(() => {
                        if (!ChatSendBgWorker.IsBusy && RoomMqtt) {
                            ChatSendInfo info = new ChatSendInfo() { ContentType = "4", EmoticonId = EmoticonKey, Content = string.Empty };
                            this.AddSendEvent(info);
                        } else if (ChatSendBgWorker.IsBusy) {
                            MsgBox.Show(string.Empty, Properties.Resources.MsgBox_NotCompleted, MsgBoxForm.MsgShow.Ok, this);
                        } else if (!RoomMqtt) {
                            MsgBox.Show(string.Empty, Properties.Resources.MsgBox_CantConnectServer, MsgBoxForm.MsgShow.Ok, this);
                        }

                        EmoticonKey = null;
                        m_msgMain.ClearPopupEmoticonArea();
                    }));
                }

            } catch (Exception ex) {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Queues a read-receipt event. The receive worker passes its timestamps and employee seq
        /// to RefUserRead.
        /// </summary>
        public void ReadChatEvent(string toTimeStamp, string fromTimeStamp, string empSeq, string timeStamp) {
            this.AddRecvEvent(new ChatEvent(empSeq, toTimeStamp, fromTimeStamp, timeStamp));
        }

        public void UpdateChatThread() {
            // Queues a ChatEvent built without arguments; the receive worker dispatches it by its
            // Type.
            this.AddRecvEvent(new ChatEvent());
        }

        /// <summary>
        /// The receive worker keeps dequeuing until the queue is empty, so an event added while it
        /// runs is handled by the same loop. The thread is started only when it is not alive, and
        /// any exception here is logged, not rethrown.
        /// </summary>
        private void AddRecvEvent (ChatEvent evt) {
            try {
                this.ChatEventRecvQueue.Enqueue(evt);

                if (!this.ThreadRecvEvent.IsAlive) {
                    this.ThreadRecvEvent.Start();
                }
            } catch (Exception ex) {
                logger.Error(ex);
            }

        }

        /// <summary>
        /// Unlike AddRecvEvent, this has no catch, so a failure to queue or start the thread
        /// reaches the caller.
        /// </summary>
        private void AddSendEvent (ChatSendInfo info) {
            this.ChatEventSendQueue.Enqueue(new ChatEvent(info));

            if (!this.ThreadSendEvent.IsAlive) {
                this.ThreadSendEvent.Start();
            }
        }

        /// <summary>
        /// Runs on the receive worker thread. Every exception, including the bad-response one
        /// thrown below, is logged and not passed back.
        /// </summary>
        private void UpdateChatNew(string timestamp, string pageSize = "1") {
            try {
                Dictionary<string, object> dicOut = new Dictionary<string, object>();
                Dictionary<string, string> dicParam = new Dictionary<string, string>();
                dicParam["roomId"] = this.RoomId;
                dicParam["reqType"] = "1";
                dicParam["reqSubType"] = "N";

                // For a non-system room that is not activated on a newer setup version, only the
                // room's last chat is fetched. When its sender is known, it is shown as a preview
                // and the window flashes instead of loading the chat list.
                if (m_RoomType != RoomType.System && UserInfo.loginInfo.setupVersionSeq > 537 && !this.IsActivated) {
                    Chat chatUpdate = new Chat();
                    Dictionary<string, string> paramChatRoom = new Dictionary<string, string>();
                    Dictionary<string, object> resultChatRoom = new Dictionary<string, object>();
                    paramChatRoom["roomId"] = RoomId;
                    new SearchRoomInfoRequest().SetRoomInfo(paramChatRoom, resultChatRoom);
                    if (resultChatRoom.ContainsKey("searchRoomInfoResult")) {
                        Room cRoom = (resultChatRoom["searchRoomInfoResult"] as SearchRoomInfoResult).roomInfo;
                        try {
                            // An empty collection yields 0, so the comparison below matches only
                            // when the server reports "0".
                            long existChatTimestamp = m_msgMain.chatCollection.Count == 0? 0: m_msgMain.chatCollection.Max(c => c.SortTimeStamp);
                            
                            // Stops when the last chat is already the popup chat or equals the
                            // newest local sort time, so the same chat doesn't flash the window
                            // twice.
                            if(m_msgMain.PopupChat.timeStamp == cRoom.lastChatTimeStamp || cRoom.lastChatTimeStamp == existChatTimestamp.ToString()) {
                                return;
                            }
                        } catch (Exception ex) {
                            logger.Error(ex);
                        }
                        // Room type "3" maps to chat type "2"; every other room type maps to "1".
                        chatUpdate.chatType = (cRoom.roomType == "3") ? "2" : "1";
                        chatUpdate.content = cRoom.lastChat;
                        chatUpdate.contentType = cRoom.contentType;
                        chatUpdate.emoticonId = cRoom.emoticonId;
                        chatUpdate.file = cRoom.file;
                        chatUpdate.timeStamp = cRoom.lastChatTimeStamp;
                        chatUpdate.sendEmpSeq = cRoom.lastChatSendEmpSeq;

                        if (!string.IsNullOrEmpty(cRoom.lastChatSendEmpSeq)) {
                            m_msgMain.IsRefRoom = true;
                            m_msgMain.IsRecentMore = true;
                            m_msgMain.NotifyGrid(chatUpdate);

                            // Invoke is needed because this runs off the UI thread. IsDisposed is
                            // checked again inside because the form can close before the delegate
                            // runs.
                            if(!this.IsDisposed) {
                                this.Invoke(new Action(() => {
                                    try {
                                        if (!this.IsDisposed) {
                                            Win32Utils.FlashWindowEx(this, false);
                                        }
                                    } catch(Exception ex) {
                                        logger.Error(ex);
                                    }
                                }));
                            }
                            // A last chat with an empty sender skips this return and falls through
                            // to the full chat-list request below.
                            return;
                        }
                    } else {
                        return;
                    }
                }

                dicParam["timeStamp"] = timestamp;
                // Pending notifications widen the page. For example, m_nNotifyCnt 3 requests "4"
                // chats; with none, the given pageSize is used (default "1").
                dicParam["pageSize"] = m_msgMain.m_nNotifyCnt > 0 ? (m_msgMain.m_nNotifyCnt + 1).ToString() : pageSize;
                m_msgMain.m_nNotifyCnt = 0;

                // The last argument is true for the two secret room types.
                new ChatListRequest().SetChatList(dicParam, dicOut, this.m_RoomType == RoomType.SecretGroup || this.m_RoomType == RoomType.SecretOne);
                if (dicOut.ContainsKey("chatListResult")) {

                    ChatListResult objResult = dicOut["chatListResult"] as ChatListResult;

                    if (objResult != null) {
                        // IsRecentMore follows the server's moreYn flag, true only for exactly
                        // "Y".
                        m_msgMain.IsRecentMore = "Y".Equals(objResult.moreYn);
                        this.ChatUpdate(objResult);
                    }

                } else {
                    throw new Exception("SetChatList response 데이터가 올바르지 않습니다.");
                }

            } catch (Exception ex) {
                logger.Error(ex);
            }
        }
        /// <summary>
        /// Handles receive events in arrival order until the queue is empty. A failing event is
        /// logged and the loop moves on.
        /// </summary>
        private void ChatRecvEventWorker() {

            while (ChatEventRecvQueue.Count > 0) {

                // Without a message view, the head event is discarded and the loop pauses one
                // second before the next event.
                if (m_msgMain == null) {
                    logger.Info("msg main is null... event dequeue...");
                    ChatEventRecvQueue.Dequeue();
                    Thread.Sleep(1000);
                    continue;
                }

                try {
                    ChatEvent chatEvent = ChatEventRecvQueue.Dequeue();

                    switch (chatEvent.Type) {
                        case ChatEvent.EventType.UpdateChat: 
                            
                            // Placeholders written by WriteContent carry timeStamp "0" and are
                            // left out, so their local sort times can't push the fetch start past
                            // chats the server hasn't delivered yet.
                            IEnumerable<Chat> tmpChatList = from c in m_msgMain.chatCollection where c.timeStamp != "0" select c;
                            
                            if (tmpChatList != null && tmpChatList.Count() > 0) {
                                long maxTimeStamp = tmpChatList.Max(c => c.SortTimeStamp);
                                this.UpdateChatNew(maxTimeStamp.ToString(), chatEvent.PageSize);
                            } else {
                                // With no server-confirmed chats, fetching starts from "0" with
                                // the default page size of one.
                                this.UpdateChatNew("0");
                            }
                            break;

                        case ChatEvent.EventType.ReadChat:
                            m_msgMain.RefUserRead(chatEvent.ToTimestamp, chatEvent.FromTimestamp, chatEvent.EmpSeq, chatEvent.Timestamp);
                            break;
                        default:
                            Common.WriteInfoLog("ChatEventWorker_default", "undefined type..");
                            break;
                    }

                }catch(Exception ex) {
                    logger.Error(ex);
                }

                Application.DoEvents();
            }

        }

        /// <summary>
        /// Sends queued messages one by one in FIFO order. A failure on one event is logged and the
        /// next is still sent.
        /// </summary>
        private void ChatSendEventWorker() {
            while (ChatEventSendQueue.Count > 0) {
                try {
                    ChatEvent sendEvent = ChatEventSendQueue.Dequeue();
                    
                    this.SendChat(sendEvent.SendInfo);
                    
                    Application.DoEvents();
                } catch (Exception ex) {
                    logger.Error(ex);
                }
            }
        }

        private void SendChat(ChatSendInfo sendInfo) {
            try {
                // The first message in a new conversation creates the room. That sets RoomId, so
                // later sends skip this block.
                if (string.IsNullOrEmpty(RoomId)) {
                    string roomTitle = string.Empty;

                    // The title is read from the view on the UI thread, and Invoke blocks until it
                    // is available.
                    this.Invoke(new Action(() =>
                    {
                        roomTitle = m_msgMain.CheckRoomTitleLayout();
                    }));

                    Dictionary<string, string> dicParam = new Dictionary<string, string>();
                    Dictionary<string, object> dicOut = new Dictionary<string, object>();

                    dicParam["roomType"] = ((int)m_RoomType).ToString();
                    dicParam["projectId"] = string.Empty;
                    dicParam["roomTitle"] = string.IsNullOrEmpty(roomTitle) ? string.Empty : roomTitle;

                    // The receiver list is a deferred LINQ query over RecvCollection, enumerated
                    // only when the request consumes it.
                    dicOut["receiver"] = m_msgMain.RecvCollection.Select(u => new InsertRoomReceiver() { empSeq = u.empSeq });

                    // In group rooms the sender becomes the leader. RoomOwer is set too, which
                    // ExitRoom later checks for the owner confirmation.
                    if (m_RoomType == RoomType.Group || m_RoomType == RoomType.SecretGroup) {
                        RoomOwer = dicParam["roomLeaderEmpSeq"] = UserInfo.loginInfo.empSeq;
                        m_msgMain.SetRoomOwner(RoomOwer);
                    }

                    InsertRoomRequest.SetInsertRoom(dicParam, dicOut);

                    var result = dicOut["insertRoomResult"] as InsertRoomResult;

                    // The new id is stored on both the form and the view, and RoomStatus reports
                    // the room as active.
                    RoomId = m_msgMain.RoomId = result.roomId;
                    m_bAlarm = result.roomAlarmYn.Equals("Y");
                    RoomStatus.Invoke(RoomId, true);
                    // A video-talk id is built as "roomId_localTimestamp" only when the room was
                    // created in this call; WriteContent turns it into a link.
                    if ("8".Equals(sendInfo.ContentType)) {
                        sendInfo.VTalkRoomId = string.Format("{0}_{1}", this.RoomId, Common.GetLocalTimeStamp());
                    }
                }


                // Content types "0", "4", "6" and "8" get a local placeholder before the request,
                // so the message appears at once.
                if ("0".Equals(sendInfo.ContentType) || "4".Equals(sendInfo.ContentType) || "6".Equals(sendInfo.ContentType) || "8".Equals(sendInfo.ContentType)) {
                    this.WriteContent(sendInfo);
                }

                if ("0".Equals(sendInfo.ContentType) || "4".Equals(sendInfo.ContentType) || "6".Equals(sendInfo.ContentType) || "8".Equals(sendInfo.ContentType)) {
                    Dictionary<string, object> dicOut = new Dictionary<string, object>();
                    // On success, the server's room id, chat id and timestamp replace the
                    // placeholder's values. An empty timestamp gives a sort time of 0.
                    if (this.ChatSend(sendInfo, dicOut)) {
                        var result = dicOut["chatSendResult"] as ChatSendResult;

                        sendInfo.RoomId = result.roomId;
                        sendInfo.ChatId = sendInfo.SendChat.chatId = result.chatId;

                        sendInfo.SendChat.SortTimeStamp = string.IsNullOrEmpty(result.timestamp) ? 0 : long.Parse(result.timestamp);

                        // When the collection already holds a confirmed chat (IsWrite false) with
                        // the returned chatId, the placeholder is removed on the WPF dispatcher so
                        // the message isn't shown twice.
                        if (m_msgMain.chatCollection.FirstOrDefault(c => c.chatId == result.chatId && !c.IsWrite) != null) {
                            m_msgMain.Dispatcher.Invoke(new Action(() => {
                                m_msgMain.chatCollection.Remove(sendInfo.SendChat);

                            }));
                        }

                        sendInfo.SendChat.IsWrite = false;

                    } else {
                        // On failure, the placeholder stays visible marked SendFail, with its chat
                        // id cleared.
                        sendInfo.ChatId = string.Empty;
                        sendInfo.SendChat.SendFail = true;
                        waitChatUpload = null;
                    }

                }

                // Content type "1" skips the placeholder and request above and goes to FileSend.
                if ("1".Equals(sendInfo.ContentType)) {
                    this.FileSend(sendInfo);
                }
            } catch (DefaultServiceException ex) {

                // SendChat can still be null when the failure happened before WriteContent, for
                // example while creating the room.
                if (sendInfo.SendChat != null) {
                    sendInfo.SendChat.SendFail = true;
                }

                Common.WriteErrorLog("ChatSend", "Error", ex);
                MsgBox.Show(Properties.Resources.MsgBox_Failed_SendSay, ex.Message, MsgBoxForm.MsgShow.Ok, this);
            } catch (Exception ex) {
                if (sendInfo.SendChat != null) {
                    sendInfo.SendChat.SendFail = true;
                }

                Common.WriteErrorLog("ChatSend", "Error", ex);

                // A thread abort is logged without a dialog. Other errors show a dialog only while
                // the form still exists.
                if (ex is ThreadAbortException) return;
                if (!this.IsDisposed) {
                    MsgBox.Show(Properties.Resources.MsgBox_Failed_SendSay, ex.Message, MsgBoxForm.MsgShow.Ok, this);
                }
                
            }
        }
        /// <summary>
        /// Milliseconds since the Unix epoch in UTC. For example, 1.5 seconds after the epoch gives
        /// 1500.
        /// </summary>
        private long GetLocalTimeStamp() {
            return (long)((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds * 1000);
        }
        /// <summary>
        /// Builds the local placeholder with IsWrite true and timeStamp "0"; SendChat later fills
        /// in the server ids.
        /// </summary>
        private void WriteContent(ChatSendInfo sendInfo) {
            // Only the sender's receiver entry gets a read timestamp. The unread count is
            // receivers minus one, so three receivers give "2".
            sendInfo.SendChat = new Chat() {
                IsWrite = true,
                sendEmpSeq = UserInfo.loginInfo.empSeq,
                sendEmpName = UserInfo.loginInfo.empName,
                SenderName = UserInfo.loginInfo.empName,
                chatId = sendInfo.ChatId == null ? string.Empty : sendInfo.ChatId,
                chatType = "1",
                contentType = sendInfo.ContentType,
                content = sendInfo.ContentType == "0" ? sendInfo.Content : sendInfo.Content,
                emoticonId = sendInfo.EmoticonId,
                receiver = new System.Collections.ObjectModel.ObservableCollection<Receiver>(m_msgMain.RecvCollection.Select(r => new Receiver() { empSeq = r.empSeq, readTimeStamp = r.empSeq == UserInfo.loginInfo.empSeq ? Convert.ToString(this.GetLocalTimeStamp()) : string.Empty })),
                unReadUserCount = Convert.ToString(m_msgMain.RecvCollection.Count - 1),
                timeStamp = "0",
                SortTimeStamp = m_msgMain.chatCollection.Count > 0 ? m_msgMain.chatCollection.Max(c => c.SortTimeStamp) + 1 : this.GetLocalTimeStamp(),
                Date = GetLocaleDate(),
                Time = DateTime.Now.ToString("HH:mm"),
                file = new Service.ResponseService.FileInfo()
            };

            if (!string.IsNullOrEmpty(sendInfo.LadderGameResult)) {
                sendInfo.SendChat.link = new LinkInfo() {
                    eventType = string.Empty,
                    data = new Dictionary<string, object> {
                            {"fileName", sendInfo.LadderGameResult },
                            { "gameName", sendInfo.LadderGameName },
                            { "gameType", sendInfo.LadderGameType }
                        }
                };
            }

            // When both ladder and video-talk data are present, the video-talk link overwrites the
            // ladder link.
            if (!string.IsNullOrEmpty(sendInfo.VTalkRoomId)) {
                sendInfo.SendChat.link = new LinkInfo() {
                    eventType = string.Empty,
                    data = new Dictionary<string, object> {
                            { "videoTalkRoomId", sendInfo.VTalkRoomId }
                    }
                };
            }
            // When called from the send worker thread, the write is marshalled through the WPF
            // view's Dispatcher.
            if (InvokeRequired) {
                m_msgMain.Dispatcher.Invoke(new Action(() => {
                    m_msgMain.LocalWriteChat(sendInfo.SendChat, true);
                }));
            } else {
                m_msgMain.LocalWriteChat(sendInfo.SendChat, true);
            }

        }

    }
}
