/*
 * Keeps a chat room form's message view in step with the server and runs the form's borderless
 * window frame. A request to update goes through UpdateChat. If UpdateComplete is set, UpdateChat
 * starts UpdateBgWorker with ChatFlag.Update; otherwise it queues itself in UpdateQueue, and
 * BgUpdate drains that queue on a second worker. The worker's DoWork fetches chats through
 * SetChatUpdate or SetChatReconnect into the shared m_updateParam and updateResult dictionaries,
 * then hands the response to ChatUpdate. ChatUpdate stamps read times, marks the room read and
 * feeds m_msgMain. RunWorkerCompleted clears the results, sets UpdateComplete again and restarts
 * the queue. The rest picks theme alarm images, syncs the alarm and title, and handles dragging,
 * the system menu and edge hit-testing.
 */
using CysaRex.DB;
using CysaRex.DB.Org;
using CysaRex.Info;
using CysaRex.ObjData;
using CysaRex.Properties;
using CysaRex.Service;
using CysaRex.Service.RequestService;
using CysaRex.Service.ResponseService;
using CysaRex.Theme;
using CysaRex.Win_Chat.Control;

using CysaRex.Win_MsgBox;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;

using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

using Application = System.Windows.Forms.Application;
using Control = System.Windows.Forms.Control;
using Cursor = System.Windows.Forms.Cursor;
using Image = System.Drawing.Image;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using Point = System.Drawing.Point;
using System.Windows.Interop;

namespace CysaRex.Win_Chat
{
    public partial class ChattingRoom : Form, ITheme
    {
        #region 방정보 그리기
        /// <summary>
        /// Loads an image from the given path. Any load failure is logged and returns null instead
        /// of throwing, so callers must accept null.
        /// </summary>
        private Image GetAlarmDetailImg(string url)
        {
            try
            {
                return Image.FromFile(url);
            }
            catch (Exception e)
            {
                Common.WriteErrorLog("GetAlarmImg", GetType().Name, e);
                return null;
            }
        }
        /// <summary>
        /// Maps the selected theme name to one of the preloaded alarm images. It returns null when
        /// settings aren't loaded or the name isn't listed; callers then keep whatever image is
        /// already set. "cust_blue", "cust_red" and "blue" all give imgAlarmBlue.
        /// </summary>
        private Image GetAlarmImage()
        {
            if (SettingInfo.AppSettingInfo != null)
            {
                switch (SettingInfo.AppSettingInfo.SELECT_THEME)
                {
                    case "cust_blue":
                        return imgAlarmBlue;
                    case "cust_red":
                        return imgAlarmBlue;
                    case "blue":
                        return imgAlarmBlue;
                    case "gray":
                        return imgAlarmGray;
                    case "brown":
                        return imgAlarmBrown;
                    case "green":
                        return imgAlarmGreen;
                    case "orange":
                        return imgAlarmOrange;
                    default:
                        return null;
                }
            }
            else
                return null;
        }
        #endregion

        #region 채팅 업데이트
        /// <summary>
        /// Runs on the update worker's thread with one fetched batch. It returns early if the form
        /// is disposed, the message view isn't created, or the batch is null or empty.
        /// </summary>
        private void ChatUpdate(ChatListResult result)
        {
            try
            {
                if (IsDisposed) return;
                if (m_msgMain == null) return;
                if (result == null) return;
                if (result.chatList == null) return;
                if (result.chatList.Count == 0) return;

                // The newest chat by SortTimeStamp drives the notify bar and the receiver refresh
                // below. For example, stamps 100, 300 and 200 pick the chat stamped 300.
                Chat last = result.chatList.OrderBy(c => c.SortTimeStamp).Last(); // notify용 Chat임

                if (last == null) return;

                // MQTT Arrive 처리
                try
                {
                    foreach (var c in result.chatList)
                    {
                        // Every chat in the batch gets the current local time as the read stamp
                        // for the logged-in user and for the chat's sender, so both count as
                        // having read it.
                        string ts = Convert.ToString(GetLocalTimeStamp()); // ReadStamp는 그냥 읽은 시간으로 해야함 -> 읽지 않았을 시에는 Recv 패킷이 null로 옴 그래서 MQTT Ack 데이터만 업데이트 하면 됨.
                        c.receiver.FirstOrDefault(r => r.empSeq == UserInfo.loginInfo.empSeq).readTimeStamp = ts;
                        c.receiver.FirstOrDefault(r => r.empSeq == c.sendEmpSeq).readTimeStamp = ts;
                        // Recounts unread receivers as those whose stamp is "0" or empty. For
                        // example, 4 receivers with 2 stamped give "2".
                        c.unReadUserCount = c.receiver.Count(r => r.readTimeStamp == "0" || string.IsNullOrEmpty(r.readTimeStamp)).ToString();
                    }
                }
                catch (Exception ERR)
                {
                    // An exception while stamping is only logged. The code still goes on to
                    // SetChatRead and the view update.
                    logger.Error(ERR);
                }
                SetChatRead();

                // The batch is merged into the list in any of these cases: the scroll sits at the
                // bottom, the list is empty, or an IsWrite chat is present. Otherwise only the
                // newest chat is shown in the notify bar and the scroll position is left alone.
                // At-bottom example: extent 1000 with offset 600 and viewport 400 gives 1000 ==
                // 1000.
                if (m_msgMain.ScrollChat.ExtentHeight == m_msgMain.ScrollChat.VerticalOffset + m_msgMain.ScrollChat.ViewportHeight ||
                    m_msgMain.ScrollChat.ActualHeight == m_msgMain.ScrollChat.VerticalOffset + m_msgMain.ScrollChat.ViewportHeight ||
                    m_msgMain.chatCollection.Count == 0 ||
                    m_msgMain.chatCollection.FirstOrDefault(c => c.IsWrite) != null)
                {
                    // When merging, the server's moreYn decides whether newer chats remain to
                    // load.
                    m_msgMain.IsRecentMore = "Y".Equals(result.moreYn);
                    m_msgMain.UpdateChat(result.chatList, m_RoomType);
                }
                else
                {
                    // On the notify path, newer chats are always flagged as still pending.
                    m_msgMain.IsRecentMore = true;
                    m_msgMain.NotifyGrid(last);
                }

                // The receiver list is refreshed from the newest chat on both paths.
                m_msgMain.RefRecvList(last.receiver);
            }
            catch(Exception ERR)
            {
                logger.Error(ERR);
            }
        }

        /// <summary>
        /// Runs on the UI side after each update pass. Cancelled or not, it sets UpdateComplete and
        /// restarts BgUpdate when the update worker is idle, so queued UpdateChat calls get their
        /// turn. If the flag stayed false, UpdateChat would only keep queuing.
        /// </summary>
        private void UpdateBgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // 방 나감 -> UpdateComplete = true; 인 상태로 Exit 시키셈
            try
            {
                if (e.Cancelled)
                {
                    // Clearing updateResult drops its "chatListResult" entry, which DoWork checks
                    // before calling ChatUpdate.
                    if (updateResult != null) updateResult.Clear();
                    UpdateComplete = true; //Emergency Exit
                    if (!UpdateBgWorker.IsBusy)
                        BgUpdate();
                    return;
                }

                ChatListResult result = e.Result as ChatListResult;

                // Only a non-empty batch clears updateResult; a null or empty result leaves it as
                // it is.
                if (result != null && result.chatList != null && result.chatList.Count > 0)
                {
                    CheckSendComplete();
                    if (updateResult != null)
                        updateResult.Clear();
                }
                UpdateComplete = true; // 업데이트 끝난 후 유무 체크

                if (!UpdateBgWorker.IsBusy)
                    BgUpdate();
            }
            catch (Exception MSG)
            {
                Common.WriteErrorLog("UpdateBgWorker_RunWorkerCompleted", GetType().Name, MSG);
            }
        }

        private void CheckSendComplete()
        {
        }

        /// <summary>
        /// The chats now in the window are read: the server marks the room read (P342) and tells
        /// the members (push 003 subType 4) and my lists and counts (002, 005).
        /// </summary>
        internal void SetChatRead()
        {
            // Without a room id no request is sent.
            if (string.IsNullOrEmpty(RoomId)) return;
            try
            {
                // searchType is "B" for project rooms and "A" for all others. The single RoomId
                // goes in the roomIds array. A request failure is only logged.
                new ChatReadRequest().SetChatRead(new Dictionary<string, string> { { "searchType", m_RoomType == RoomType.Project ? "B" : "A" }, { "allReadYn", "N" } },
                    new Dictionary<string, object> { { "roomIds", new[] { RoomId } } });
            }
            catch (Exception ERR)
            {
                logger.Error(ERR);
            }
        }

        /// <summary>
        /// Returns the largest SortTimeStamp as a string, or "0" for an empty list. The value is
        /// used as the next page's timeStamp cursor.
        /// </summary>
        private string GetCurrentTimestamp(List<Chat> chatList)
        {
            if (chatList.Count() <= 0)
                return "0";
            return Convert.ToString(chatList.Max(c => c.SortTimeStamp));
        }

        #endregion

        #region 업데이트/공지 방식 업데이트
        #region 업데이트 방식 업테이트
        /// <summary>
        /// Pages forward from the newest stamped chat already shown, 20 at a time, until moreYn
        /// isn't "Y". All pages are gathered into one result, which is placed in e.Result.
        /// </summary>
        private void SetChatReconnect(DoWorkEventArgs e, Dictionary<string, string> paramDic, Dictionary<string, object> objDic)
        {
            List<Chat> tempList = new List<Chat>();
            // Chats whose timeStamp is "0" are left out of the cursor. If none remain, the cursor
            // is "0".
            List<Chat> readCheckChats = m_msgMain.chatCollection.Where(c => c.timeStamp != "0").ToList();
            string currentTimestamp = readCheckChats.Count > 0 ? Convert.ToString(readCheckChats.Max(c => c.SortTimeStamp)) : "0";

            paramDic["timeStamp"] = currentTimestamp;
            paramDic["pageSize"] = "20";
            // Secret group and secret one-to-one rooms pass true as the last argument. The
            // response lands in objDic["chatListResult"], which the loop reads.
            new ChatListRequest().SetChatList(paramDic, objDic, m_RoomType == RoomType.SecretGroup || m_RoomType == RoomType.SecretOne);

            while (true)
            {
                // Re-reads the response that the latest SetChatList call stored in objDic.
                ChatListResult result = objDic["chatListResult"] as ChatListResult;
                bool isMore = "Y".Equals(result.moreYn);

                // Cancellation is checked after every page. It returns with e.Cancel set, and the
                // pages gathered so far never reach e.Result.
                if (UpdateBgWorker.CancellationPending)
                {
                    e.Cancel = UpdateBgWorker.CancellationPending;
                    return;
                }

                if (isMore)
                {
                    tempList.AddRange(result.chatList);
                    // The next cursor is this page's largest SortTimeStamp; a page ending at 5000
                    // sends timeStamp "5000" next.
                    paramDic["timeStamp"] = GetCurrentTimestamp(result.chatList);
                    new ChatListRequest().SetChatList(paramDic, objDic, m_RoomType == RoomType.SecretGroup || m_RoomType == RoomType.SecretOne);
                }
                else
                {
                    tempList.AddRange(result.chatList);
                    // The last response object is reused to carry every page. For example, pages
                    // of 20, 20 and 7 give 47 chats.
                    result.chatList = tempList;
                    e.Result = result;
                }

                m_msgMain.IsRecentMore = isMore;

                if (!isMore)
                    break;
            }
            // pageSize is removed so the shared m_updateParam doesn't carry "20" into later
            // passes, which set their own size.
            paramDic.Remove("pageSize");

            // With nothing collected, e.Result is null. DoWork still passes updateResult's entry
            // to ChatUpdate, which returns early on an empty list.
            if (tempList.Count == 0)
                e.Result = null;
        }
        /// <summary>
        /// 데이터 업데이트 방식동기화
        /// </summary>
        private void SetChatUpdate(DoWorkEventArgs e, Dictionary<string, string> paramDic, Dictionary<string, object> objDic)
        {
            // Applies when setupVersionSeq is above 537 and the window isn't active. A room-info
            // lookup then stands in for the chat fetch: the room's last chat is copied into a Chat
            // that is only shown in the notify bar, and the window flashes.
            if(UserInfo.loginInfo.setupVersionSeq > 537 && !IsActivated)
            {
                Chat last = new Chat();

                Dictionary<string, string> param = new Dictionary<string, string>();
                Dictionary<string, object> obj = new Dictionary<string, object>();

                param["roomId"] = RoomId;
                new SearchRoomInfoRequest().SetRoomInfo(param, obj);

                if(obj.ContainsKey("searchRoomInfoResult"))
                {
                    Room room = (obj["searchRoomInfoResult"] as SearchRoomInfoResult).roomInfo;

                    // Room type "3" gives chatType "2"; every other room type gives "1".
                    last.chatType = room.roomType == "3" ? "2" : "1";
                    last.content = room.lastChat;
                    last.contentType = room.contentType;
                    last.emoticonId = room.emoticonId;
                    last.file = room.file;
                    last.timeStamp = room.lastChatTimeStamp;
                    last.sendEmpSeq = room.lastChatSendEmpSeq;

                    // Only when the room reports a last sender. Otherwise control falls through to
                    // the normal fetch below.
                    if (!string.IsNullOrEmpty(room.lastChatSendEmpSeq))
                    {
                        m_msgMain.IsRefRoom = true;
                        m_msgMain.IsRecentMore = true;
                        m_msgMain.NotifyGrid(last);

                        if (!IsDisposed)
                        {
                            // The flash runs through Invoke because this code is on the worker
                            // thread. Invoke blocks the worker until the UI thread has run it.
                            this.Invoke(new Action(()=> {
                                try
                                {
                                    if (!IsDisposed) Win32Utils.FlashWindowEx(this, false);
                                }
                                catch (Exception ERR)
                                {
                                    logger.Error(ERR);
                                }
                            }));
                        }

                        // No chat fetch follows and no result is reported for this pass.
                        e.Result = null;
                        return;
                    }
                }
                else
                {
                    // A room-info response without its result key ends the pass with no result.
                    e.Result = null;
                    return;
                }
            }

            // 실제 스크롤이 움직이지 않는 경우에 timeStamp 0
            bool InitChat = m_msgMain.ScrollChat.ExtentHeight == m_msgMain.ScrollChat.VerticalOffset + m_msgMain.ScrollChat.ViewportHeight || 
                            m_msgMain.ScrollChat.ActualHeight == m_msgMain.ScrollChat.VerticalOffset + m_msgMain.ScrollChat.ViewportHeight || 
                            m_msgMain.chatCollection.Count == 0;

            // 업데이트 하기 전에 시간이 유효한 채팅
            List<Chat> readCheckChats = m_msgMain.chatCollection.Where(c => c.timeStamp != "0").ToList();
            // If the view isn't at the bottom and has chats, the cursor sent is "0" instead of the
            // newest stamp.
            string currentTimestamp = readCheckChats.Count > 0 && InitChat ? Convert.ToString(readCheckChats.Max(c => c.SortTimeStamp)) : "0";

            paramDic["timeStamp"] = currentTimestamp;
            // The page size is the notify count plus one; 3 notified chats request "4", and none
            // requests "1". The counter is reset before the request goes out.
            paramDic["pageSize"] = m_msgMain.m_nNotifyCnt > 0 ? (m_msgMain.m_nNotifyCnt + 1).ToString() : "1";
            m_msgMain.m_nNotifyCnt = 0;
            new ChatListRequest().SetChatList(paramDic, objDic, m_RoomType == RoomType.SecretGroup || m_RoomType == RoomType.SecretOne);
            
            // A response without "chatListResult" throws. DoWork catches and logs it and sets
            // e.Result to null.
            if (objDic.ContainsKey("chatListResult"))
            {
                ChatListResult result = objDic["chatListResult"] as ChatListResult;
                if (result != null)
                {
                    m_msgMain.IsRecentMore = "Y".Equals(result.moreYn);
                    // Cancellation is checked only after the response has arrived. It sets
                    // e.Cancel and leaves e.Result unset.
                    if (UpdateBgWorker.CancellationPending)
                    {
                        e.Cancel = UpdateBgWorker.CancellationPending;
                        return;
                    }
                    e.Result = result;
                }
                else
                    e.Result = null;
            }
            else
                throw new Exception("SetChatList response 데이터가 올바르지 않습니다.");
        }
        #endregion
        #region 업데이트에 필요한 필드 셋팅
        /// <summary>
        /// Builds the shared request parameters and the result dictionary once, on first use. Later
        /// passes reuse and change them (timeStamp, pageSize), and the RoomId captured here stays
        /// in them.
        /// </summary>
        private void SetUpdateFiled()
        {
            if (m_updateParam == null)
            {
                m_updateParam = new Dictionary<string, string>()
                {
                    {"roomId", RoomId},
                    {"reqType", "1"},
                    {"reqSubType", "N"}
                };
                updateResult = new Dictionary<string, object>();
            }
        }
        #endregion
        #region 데이터 업데이트
        /// <summary>
        /// Worker entry point. It sets the language code on this thread first. Only a ChatFlag
        /// argument leads to a fetch.
        /// </summary>
        private void UpdateBgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);
            if (UpdateBgWorker.CancellationPending)
            {
                e.Cancel = UpdateBgWorker.CancellationPending;
                return;
            }
            try
            {
                SetUpdateFiled();
                if (e.Argument is ChatFlag)
                {
                    // A pending waitChatUpload callback runs only when the list holds an IsWrite
                    // chat that hasn't failed. Either way it is cleared, so it runs at most once.
                    if (m_msgMain.chatCollection.FirstOrDefault(c => c.IsWrite && !c.SendFail) != null && waitChatUpload != null)
                    {
                        waitChatUpload();
                        waitChatUpload = null;
                    }
                    else if (waitChatUpload != null)
                    {
                        waitChatUpload = null;
                    }

                    // ChatFlag.Update takes the incremental fetch and ChatFlag.Reconnect the paged
                    // catch-up; any other flag fetches nothing.
                    if ((e.Argument as ChatFlag?) == ChatFlag.Update)
                    {
                        SetChatUpdate(e, m_updateParam, updateResult);
                    }
                    else if ((e.Argument as ChatFlag?) == ChatFlag.Reconnect)
                    {
                        SetChatReconnect(e, m_updateParam, updateResult);
                    }

                    // Whatever response is left in updateResult is applied on this worker thread,
                    // even after a cancelled pass.
                    if (updateResult.ContainsKey("chatListResult"))
                    {
                        ChatUpdate(updateResult["chatListResult"] as ChatListResult);
                    }
                }
            }
            catch (DefaultServiceException MSG)
            {
                // Service and general failures are both logged with e.Result set to null.
                // RunWorkerCompleted still runs and sets UpdateComplete.
                Common.WriteErrorLog("UpdateBgWorker_DoWork(Default)", GetType().Name, MSG);
                e.Result = null;
            }
            catch (Exception MSG)
            {
                Common.WriteErrorLog("UpdateBgWorker_DoWork", GetType().Name, MSG);
                e.Result = null;
            }
        }
        #endregion
        #endregion

        #region 채팅방 Control
        /// <summary>
        /// Adds WS_MINIMIZEBOX to the window style and CS_DBLCLKS to the class style in the form's
        /// creation parameters.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.Style |= WS_MINIMIZEBOX;
                cp.ClassStyle |= CS_DBLCLKS;
                return cp;
            }
        }
        /// <summary>
        /// Runs once the control is created. It applies the theme, sets up the alarm button and
        /// image from m_bAlarm, and hosts the WPF input box and message view. It also wires their
        /// events and the send worker.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            try
            {
                ChangeTheme();
            }
            catch (Exception MSG)
            {
                Common.WriteErrorLog("OnCreateControl", GetType().Name, MSG);
            }
            // With alarms off, the button is unchecked and the muted image shows in the theme's
            // color. The tooltip is set either way.
            if (!m_bAlarm)
            {
                btnAlarm.Checked = false;
                imgAlarm.Visible = true;
                Image img = GetAlarmImage();
                if (img != null)
                    imgAlarm.Image = img;
            }
            else
            {
                btnAlarm.Checked = true;
            }
            toolTip.SetToolTip(imgAlarm, Resources.ChatRoomForm_AlarmOff);
            inputElemHost.Child = m_wpfRich;

            m_wpfRich.DropFile += M_wpfRich_DropFile;
            m_wpfRich.SendMessage += M_wpfRich_SendMessage;
            m_wpfRich.GetRecvEmpList += M_wpfRich_GetRecvEmpList;
            // 채팅 UI 생성
            element.Child = m_msgMain;
            ChatSendBgWorker.WorkerSupportsCancellation = true;
            ChatSendBgWorker.DoWork += ChatSendBgWorker_DoWork;
            ChatSendBgWorker.RunWorkerCompleted += ChatSendBgWorker_RunWorkerCompleted;

            m_msgMain.InsertAlphaAt += M_msgMain_InsertAlphaAt;
            // Reports the room as open through RoomStatus only when it has an id.
            if (!string.IsNullOrEmpty(RoomId))
                RoomStatus.Invoke(RoomId, true);
        }

        private List<CysaRex.DB.Org.Emp> M_wpfRich_GetRecvEmpList()
        {
            return this.m_msgMain.GetRecvEmpList();
        }

        private void M_msgMain_InsertAlphaAt(string empSeq)
        {
            if (m_wpfRich != null)
                m_wpfRich.InsertAlphaMension(empSeq);
        }

        private void M_wpfRich_SendMessage()
        {
            SendTextContent();
        }

        private void M_wpfRich_DropFile(string[] fileList)
        {
            Focus();
            SetFile(fileList);
        }

        /// <summary>
        /// Creates the queue-draining worker on first call. Its loop runs the next queued action
        /// only when three things hold: UpdateBgWorker is idle, the last pass has completed, and
        /// RoomMqtt is true. Until then it keeps looping with Application.DoEvents.
        /// </summary>
        private void BgUpdate()
        {
            if (bgUp == null)
            {
                bgUp = new AbortableBackgroundWorker();
                bgUp.DoWork += (o, d) =>
                {
                    SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);
                    while (UpdateQueue.Count > 0)
                    {
                        if (!UpdateBgWorker.IsBusy && UpdateComplete && RoomMqtt)
                        {
                            SetUpdateFiled();
                            // pageSize "1" is set before each dequeued action; SetChatUpdate
                            // replaces it with its own value.
                            m_updateParam["pageSize"] = "1";
                            UpdateQueue.Dequeue()();
                        }
                        else if (!RoomMqtt)
                        {
                            // When RoomMqtt is false, the user sees a message box, the queue is
                            // emptied and UpdateComplete is set, so later updates can start fresh.
                            MsgBox.Show(string.Empty, Resources.MsgBox_CantConnectServer, MsgBoxForm.MsgShow.Ok, this);
                            UpdateComplete = true;
                            UpdateQueue.Clear();
                            return;
                        }
                        Application.DoEvents();
                    }
                };
            }
            // Starts the worker only when it isn't running and work is waiting. A loop that is
            // already running picks up newly queued items itself.
            if (!bgUp.IsBusy && UpdateQueue.Count > 0)
            {
                bgUp.RunWorkerAsync();
            }
        }
        /// <summary>
        /// 채팅 업데이트 방식 정의
        /// </summary>
        public void ReconnectChatUpdate(ChatFlag flag, ChatSendInfo send = null)
        {
            // Clears UpdateComplete before posting ChatEvent("30") through AddRecvEvent.
            // UpdateChat calls queue until a completion handler sets the flag again. Exceptions
            // here are swallowed.
            try
            {
                UpdateComplete = false;
                AddRecvEvent(new ChatEvent("30"));
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Counts ChatRoomMqttRecv calls for the debug log only.
        /// </summary>
        private int nMqttRecv = 0;
        public void ChatRoomMqttRecv()
        {
            Common.WriteDebugLog("ChatRoomMqttRecv", $"1. RoomID : {RoomId}" + "\r\n" + $"2. RecvCount : {++nMqttRecv}");
        }

        /// <summary>
        /// Starts one update pass when none is running. Otherwise it queues itself so BgUpdate
        /// retries once the current pass completes.
        /// </summary>
        public void UpdateChat()
        {
            if (UpdateComplete)
            {
                UpdateComplete = false;
                UpdateBgWorker.RunWorkerAsync(ChatFlag.Update);
            }
            else
                UpdateQueue.Enqueue(UpdateChat);
        }


        /// <summary>
        /// Only System rooms change: the text input and the other zone panels are hidden.
        /// </summary>
        private void SettingRoom(RoomType _room)
        {
            switch (_room)
            {
                case RoomType.System:
                    panelOtherZone.Visible = panelTextZone.Visible = false;
                    break;
            }
        }
        #endregion

        #region 방 설정
        /// <summary>
        /// Asks the server for the opposite of the current alarm state: "N" when on, "Y" when off.
        /// m_bAlarm isn't changed here; SetRecvAlarm is what updates it. A failure is shown to the
        /// user and logged.
        /// </summary>
        public void SetAlarm()
        {
            Dictionary<string, string> paramDic = new Dictionary<string, string>();
            Dictionary<string, object> objDic = new Dictionary<string, object>();

            paramDic["roomId"] = RoomId;
            paramDic["roomAlarmYn"] = m_bAlarm ? "N" : "Y";

            try
            {
                RoomAlarmRequest.SetAlarm(paramDic, objDic);
            }
            catch (Exception MSG)
            {
                MsgBox.Show(string.Empty, MSG.Message, MsgBoxForm.MsgShow.Ok, this);
                Common.WriteErrorLog("itemAlarm_Click", GetType().Name, MSG);
            }
        }

        /// <summary>
        /// "Y" turns the alarm on: the muted image is hidden and the button checked. Any other
        /// value, null included, turns it off and shows the theme image.
        /// </summary>
        public void SetRecvAlarm(string _alarmYn)
        {
            m_bAlarm = "Y".Equals(_alarmYn);
            imgAlarm.Visible = !m_bAlarm;
            btnAlarm.Checked = m_bAlarm;

            if (imgAlarm.Visible)
            {
                Image img = GetAlarmImage();
                if (img != null)
                    imgAlarm.Image = img;
            }
        }
        /// <summary>
        /// After removing the member from the view, the title is rebuilt through SetTitle with an
        /// empty argument.
        /// </summary>
        public void ForceExitMember(string empSeq)
        {
            m_msgMain.ForceExitMember(empSeq);
            SetTitle("");
        }

        /// <summary>
        /// An empty argument uses the cached _roomTitle if one exists. Otherwise it asks
        /// m_msgMain.GetTitle to produce the title.
        /// </summary>
        public void SetTitle(string sTitle = "")
        {
            if (string.IsNullOrEmpty(sTitle))
            {
                if (!string.IsNullOrEmpty(_roomTitle))
                {
                    labelRoomTitle.Text = _roomTitle;
                    return;
                }
                m_msgMain.GetTitle();
            }
            else
                labelRoomTitle.Text = sTitle;
        }
        #endregion

        #region 드래그 이동

        /// <summary>
        /// On a single left click, mouse capture is released and a caption button-down is sent, so
        /// Windows drags the borderless window.
        /// </summary>
        private void panelTopBar_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Clicks == 1 && e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        private void PanelTopBar_SizeChanged(object sender, EventArgs e)
        {
            SetLabelRoomTitleWidth();
        }

        /// <summary>
        /// The title label is sized to its text but capped at the panel width minus both chat-name
        /// buttons. For example, text 300 wide with 220 remaining gives 220.
        /// </summary>
        private void SetLabelRoomTitleWidth()
        {
            int labelWidth = TextRenderer.MeasureText(labelRoomTitle.Text, labelRoomTitle.Font).Width;
            int remainWidth = this.panelTopBarName.Width - btnChatname.Width - btnChatnameCancel.Width;

            if (remainWidth < labelWidth)
                labelRoomTitle.Width = remainWidth;
            else
                labelRoomTitle.Width = labelWidth;
        }

        /// <summary>
        /// On a left double click, a caption message built with HT_CAPTION goes straight to the
        /// base WndProc, skipping this form's override. btnWinState is then synced to whether the
        /// window is no longer normal.
        /// </summary>
        private void panelTopBar_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ((System.Windows.Forms.Control) sender).Capture = false;
                Message msg = Message.Create(Handle, 163, new IntPtr(HT_CAPTION), IntPtr.Zero);
                base.WndProc(ref msg);
                btnWinState.ChangeCheked(WindowState != FormWindowState.Normal);
            }
        }
        #endregion


        #region SystemMenu 처리

        /// <summary>
        /// Called by WndProc for every message, but only message 787 acts. It sets each system-menu
        /// item's enabled state and image from the window state, then shows the menu at the cursor.
        /// </summary>
        private void SysMenuControl(int msgID, int dw)
        {
            if (msgID == 787)
            {
                if (WindowState == FormWindowState.Minimized || WindowState == FormWindowState.Maximized)
                {
                    menuItem_Restore.Enabled = true;
                    menuItem_Restore.Image = Resources.restore_on;

                    if (WindowState == FormWindowState.Maximized)
                    {
                        menuItem_Max.Enabled = false;
                        menuItem_Move.Enabled = false;
                        menuItem_Size.Enabled = false;
                        menuItem_Min.Enabled = true;
                        menuItem_Max.Image = Resources.max;
                        menuItem_Min.Image = Resources.min_on;
                    }
                    else
                    {
                        menuItem_Max.Enabled = true;
                        menuItem_Move.Enabled = false;
                        menuItem_Size.Enabled = false;
                        menuItem_Min.Enabled = false;
                        menuItem_Max.Image = Resources.max_on;
                        menuItem_Min.Image = Resources.min;
                    }
                }
                else
                {
                    menuItem_Restore.Enabled = false;
                    menuItem_Restore.Image = Resources.restore;
                    menuItem_Max.Enabled = true;
                    menuItem_Move.Enabled = true;
                    menuItem_Size.Enabled = true;
                    menuItem_Min.Enabled = true;
                    menuItem_Max.Image = Resources.max_on;
                    menuItem_Min.Image = Resources.min_on;
                }
                sysMenuStrip.Show(this, PointToClient(Cursor.Position));
            }
        }

        private void menuItem_Restore_Click(object sender, EventArgs e)
        {
            SendMessage(Handle, WM_SYSCOMMAND, SC_RESTORE, 0);
        }

        private void menuItem_Move_Click(object sender, EventArgs e)
        {
            SendMessage(Handle, WM_SYSCOMMAND, SC_MOVE, 0);
        }

        private void menuItem_Size_Click(object sender, EventArgs e)
        {
            SendMessage(Handle, WM_SYSCOMMAND, SC_SIZE, 0);
        }

        private void menuItem_Min_Click(object sender, EventArgs e)
        {
            SendMessage(Handle, WM_SYSCOMMAND, SC_MINIMIZE, 0);
        }

        /// <summary>
        /// MaximizedBounds is set from Common.GetWorkArea for the current bounds before the
        /// maximize command is sent.
        /// </summary>
        private void menuItem_Max_Click(object sender, EventArgs e)
        {
            MaximizedBounds = Common.GetWorkArea(new System.Drawing.Rectangle(Location, Size));
            SendMessage(Handle, WM_SYSCOMMAND, SC_MAXIMIZE, 0);
        }

        private void menuItem_Close_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region WndProc
        protected override void WndProc(ref Message m)
        {
            // Screen coordinates come from LParam's low and high words, cast to short so that
            // positions left of or above the primary screen stay negative.
            var x = (short) (m.LParam.ToInt64() & 0xffff);
            var y = (short) ((m.LParam.ToInt64() & 0xffff0000) >> 16);
            var clientPoint = PointToClient(new Point(x, y));

            SysMenuControl(m.Msg, (int) m.LParam.ToInt64());
            if (m.Msg == WM_SYSCOMMAND)
            {
                // A system close command is routed to Close, and returning stops the default
                // handling from also acting on it.
                if ((m.WParam.ToInt32() & 0xFFF0) == SC_CLOSE)
                {
                    Close();
                    return;
                }
            }
            if (m.Msg == WM_NCHITTEST)
            {

                // Resize zones apply only in the normal state. Each zone code from
                // GetMosuePosition returns its edge or corner hit-test value, so Windows resizes
                // the borderless frame. Any other code falls through to the default handling.
                if (WindowState == FormWindowState.Normal)
                {
                    switch (GetMosuePosition(clientPoint, ClientRectangle))
                    {
                        case "l":
                            m.Result = new IntPtr(HTLEFT);
                            return;
                        case "r":
                            m.Result = new IntPtr(HTRIGHT);
                            return;
                        case "a":
                            m.Result = new IntPtr(12);
                            return;
                        case "la":
                            m.Result = new IntPtr(13);
                            return;
                        case "ra":
                            m.Result = new IntPtr(14);
                            return;
                        case "u":
                            m.Result = new IntPtr(15);
                            return;
                        case "lu":
                            m.Result = new IntPtr(16);
                            return;
                        case "ru":
                            m.Result = new IntPtr(17);
                            return;
                    }
                }
            }

            // Message 70 goes through Win32Utils.SetDockWindows with 25 before the default
            // handling below.
            if (m.Msg == 70)
            {
                Win32Utils.SetDockWindows(this, 25, ref m);
            }
            base.WndProc(ref m);
        }

        #endregion
    }
}
