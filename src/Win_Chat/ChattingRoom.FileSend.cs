/*
 * Sends messages from a chat room form. Text, emoticon and ladder messages go through
 * ChatSendBgWorker, which first creates the room on the server if RoomId is still empty and then
 * posts the message. File messages (content type "1") are passed from that worker's completion
 * handler to FileBgWorker. FileBgWorker uploads one path per run and restarts through FileSend
 * until the path list is empty. An AutoResetEvent, with its WaitOne stored as waitChatUpload, is
 * signalled when a send or the last upload ends. The chat being uploaded gets byte progress from
 * an HttpClient event. The class also edits the room title, handles window buttons, and on closing
 * cancels, waits out and disposes every worker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Threading;
using NLog;
using CysaRex.Service;
using System.Collections.ObjectModel;
using CysaRex.Theme;
using CysaRex.DB;
using CysaRex.Win_MsgBox;
using CysaRex.Properties;
using CysaRex.Service.Http;
using CysaRex.Service.ResponseService;
using CysaRex.Service.RequestService.RequestParam;
using Newtonsoft.Json;
using System.IO;
using System.Drawing.Imaging;
using CysaRex.Service.RequestService;
using FileInfo = System.IO.FileInfo;
using ResponseService = CysaRex.Service.ResponseService;
using RequestService = CysaRex.Service.RequestService;
using System.Xml.Linq;
using CysaRex.Info;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Interop;

namespace CysaRex.Win_Chat
{
    public partial class ChattingRoom : Form, ITheme
    {
        #region [BGWorker]

        /// <summary>
        /// descripiton : background worker ChatSend, File send 이벤트 핸들러
        /// </summary>
        private void ChatSendBgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            //언어 코드 임시 변경
            SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);

            // The caller passes the pending message as the worker argument. The same object is
            // returned as e.Result, so the completion handler can route file messages to FileSend.
            ResponseService.ChatSendInfo sendInfo = e.Argument as ResponseService.ChatSendInfo;

            try
            {
                // Checked before any network call, so a cancel from ChatRoomCancelWork stops the
                // worker before a room is created or anything is sent.
                if (ChatSendBgWorker.CancellationPending)
                {
                    e.Cancel = (ChatSendBgWorker.CancellationPending);
                    return;
                }

                // Chat, emoticon and ladder bubbles are written to the view before the server
                // round trip. Other types skip this; file bubbles are built later by
                // WriteFileContent.
                if ("0".Equals(sendInfo.ContentType) || "4".Equals(sendInfo.ContentType) || "6".Equals(sendInfo.ContentType))
                {//채팅일때
                    WriteContent(sendInfo);
                }

                //20.04.08 생방 장애 가상방 현상 수정(대화내용이 전송되지 않은 가상방에 파일을 전송해서 TalkMainWindow 리스트에 남아있던 문제)
                if (string.IsNullOrEmpty(RoomId))
                {   // 방 생성 시작
                    // The room is created on the server with the empSeq of every current receiver
                    // before the first message or file is posted into it.
                    Dictionary<string, string> paramString = new Dictionary<string, string>();
                    Dictionary<string, Object> paramObj = new Dictionary<string, Object>();

                    paramString["roomType"] = ((int)m_RoomType).ToString();
                    paramString["projectId"] = string.Empty;
                    paramString["roomTitle"] = string.Empty;
                    // Select is deferred, so RecvCollection is read when the request enumerates
                    // this sequence, not at this line.
                    paramObj["receiver"] = m_msgMain.RecvCollection.Select(u => new RequestService.RequestParam.InsertRoomReceiver() { empSeq = u.empSeq, });

                    if (m_RoomType == RoomType.Group || m_RoomType == RoomType.SecretGroup)
                    {
                        // Group room types make the current user the leader. The value is kept in
                        // RoomOwer, given to the view, and sent as roomLeaderEmpSeq.
                        RoomOwer = paramString["roomLeaderEmpSeq"] = UserInfo.loginInfo.empSeq;
                        m_msgMain.SetRoomOwner(RoomOwer);
                    }
                    RequestService.InsertRoomRequest.SetInsertRoom(paramString, paramObj);

                    // The response is read back from paramObj under insertRoomResult. If the key
                    // is absent, the indexer throws KeyNotFoundException and the general catch
                    // reports a failed send.
                    ResponseService.InsertRoomResult result = paramObj["insertRoomResult"] as InsertRoomResult;
                    // The new id is stored on both the form and the view, so later chat sends and
                    // the file upload's roomId use it.
                    RoomId = m_msgMain.RoomId = result.roomId;
                    // Alarm is on only for the exact string "Y"; any other value turns it off.
                    m_bAlarm = result.roomAlarmYn.Equals("Y") ? true : false;
                    // Reports the room as open. FormClosing sends the matching false for the same
                    // id.
                    RoomStatus(RoomId, true);

                }
                if ("0".Equals(sendInfo.ContentType) || "4".Equals(sendInfo.ContentType) || "6".Equals(sendInfo.ContentType))
                {//채팅일때
                    Dictionary<string, object> paramObj = new Dictionary<string, object>();
                    // ChatSend shows its own message box on failure, so the else branch only marks
                    // the bubble as failed and releases waiters.
                    if (ChatSend(sendInfo, paramObj))
                    {
                        // Server ids replace the local placeholder ids. An empty timestamp sorts
                        // as 0; a non-numeric one makes long.Parse throw, which the general catch
                        // handles.
                        ResponseService.ChatSendResult result = paramObj["chatSendResult"] as ResponseService.ChatSendResult;
                        sendInfo.RoomId = result.roomId;
                        sendInfo.ChatId = sendInfo.SendChat.chatId = result.chatId;
                        sendInfo.SendChat.SortTimeStamp = string.IsNullOrEmpty(result.timestamp) ? 0 : long.Parse(result.timestamp);
                        // If the view already holds a server-delivered copy of this chatId
                        // (IsWrite false), the locally written bubble is removed on the WPF
                        // dispatcher so the message does not appear twice. BeginInvoke queues the
                        // removal and does not wait for it.
                        if (m_msgMain.chatCollection.Where(c => c.chatId == result.chatId).FirstOrDefault(c => c.IsWrite == false) != null)
                        {
                            m_msgMain.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                m_msgMain.chatCollection.Remove(sendInfo.SendChat);
                            }));
                        }
                        // Clearing IsWrite marks the local bubble as confirmed by the server.
                        sendInfo.SendChat.IsWrite = false;
                        // The null-conditional covers sends made before SendFile has created the
                        // event.
                        m_resetEvent?.Set();
                    }
                    else
                    {
                        sendInfo.ChatId = string.Empty;
                        sendInfo.SendChat.SendFail = true;
                        m_resetEvent?.Set();
                        // The wait delegate set by SetFileEvent is dropped after the event is
                        // signalled.
                        waitChatUpload = null;
                    }
                }

                // A cancel during the network work sets e.Cancel. The completion handler then
                // returns early, and no file upload starts.
                if (ChatSendBgWorker.CancellationPending)
                {
                    e.Cancel = (ChatSendBgWorker.CancellationPending);
                    return;
                }

                // Returning sendInfo lets RunWorkerCompleted start FileSend when the content type
                // is "1".
                e.Result = sendInfo;
            }
            catch (DefaultServiceException cex)
            {
                // The bubble is flagged failed only if one exists. Setting e.Result to null makes
                // the completion handler stop without a file send.
                if (sendInfo.SendChat != null)
                {
                    sendInfo.SendChat.SendFail = true;
                }
                Common.WriteErrorLog("ChatSend", "Error", cex);
                MsgBox.Show(Resources.MsgBox_Failed_SendSay, cex.Message, MsgBoxForm.MsgShow.Ok, this);
                e.Result = null;
                return;
            }
            catch (Exception ex)
            {
                if (sendInfo.SendChat != null)
                {
                    sendInfo.SendChat.SendFail = true;
                }
                Common.WriteErrorLog("ChatSend", "Error", ex);
                // A thread abort is logged but not shown to the user.
                if (ex is ThreadAbortException)
                {
                    e.Result = null;
                    return;
                }

                // The box uses this form as owner, so it is skipped once the form is disposed.
                if (!this.IsDisposed)
                {
                    MsgBox.Show(Resources.MsgBox_Failed_SendSay, ex.Message, MsgBoxForm.MsgShow.Ok, this);
                }
                e.Result = null;
                return;
            }
        }

        /// <summary>
        /// descripiton : background worker ChatSend, File send 결과 핸들러
        /// </summary>
        private void ChatSendBgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Reading e.Result on a cancelled run throws InvalidOperationException, so this
                // check must come first.
                if (e.Cancelled)
                    return;

                ResponseService.ChatSendInfo result = e.Result as ResponseService.ChatSendInfo;
                if (result == null)
                    return;

                // Only file messages continue from here. The room exists by now, so the upload has
                // a roomId.
                if ("1".Equals(result.ContentType))
                {
                    FileSend(result);
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("ChatSendBgWorker_RunWorkerCompleted", this.GetType().Name, ex);
            }
        }

        #endregion

        #region [File]

        /// <summary>
        /// Uploads sendInfo.FilePath[0] on FileBgWorker. FileBgWorker_RunWorkerCompleted calls back
        /// here with the same remaining list, so N files take N passes, each removing or clearing
        /// paths. The chain stops when the list is empty or a pass ends with an exception.
        /// </summary>
        private void FileSend(ChatSendInfo sendInfo)
        {
            // An empty list ends the upload chain.
            if (sendInfo.FilePath.Count == 0)
                return;

            SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);

            // Handler wiring is guarded by m_fileBgWorker being null. WorkerSupportsCancellation
            // must be true, or CancelAsync in ChatRoomCancelWork throws InvalidOperationException.
            if (m_fileBgWorker == null)
            {
                FileBgWorker.WorkerSupportsCancellation = true;
                FileBgWorker.DoWork += new DoWorkEventHandler(FileBgWorker_DoWork);
                FileBgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(FileBgWorker_RunWorkerCompleted);
            }
            // An upload starts only when no upload is running and RoomMqtt is true. Otherwise the
            // user is told which condition failed, and the file is not queued for later.
            if (!FileBgWorker.IsBusy && RoomMqtt)
            {
                // If Common.GetFileInfo returns null, the path is not sent and the chain stops
                // without a message.
                FileInfo fi = Common.GetFileInfo(sendInfo.FilePath[0]);
                if (fi != null)
                {
                    SetAttachFileUpload(sendInfo);
                }
            }
            else
            {
                if (FileBgWorker.IsBusy)
                {
                    MsgBox.Show(string.Empty, Resources.MsgBox_NotCompleted, MsgBoxForm.MsgShow.Ok, this);
                }
                else if (!RoomMqtt)
                {
                    MsgBox.Show(string.Empty, Resources.MsgBox_CantConnectServer, MsgBoxForm.MsgShow.Ok, this);
                }
            }
        }        

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The window refuses to close while an upload is running.
            if (FileBgWorker.IsBusy)
            {
                MsgBox.Show(string.Empty, Resources.MsgBox_TransferringFile, MsgBoxForm.MsgShow.Ok, this);
            }
            else
            {
                this.Close();
            }
        }        

        private void btnChatout_Click(object sender, EventArgs e)
        {
            
            ExitRoom(false);
        }

        #endregion [File]

        #region ChatName

        private void btnChatname_Click(object sender, EventArgs e)
        {
            // Unchecked means the title is not being edited: the label is swapped for a text box
            // holding the current title, with the caret at the end. Checked means editing is
            // finishing and the title is saved.
            if (!btnChatname.Checked)
            {
                // 방제목 수정 활성화
                labelRoomTitle.Visible = false;
                textboxRoomTitle.Visible = true;
                textboxRoomTitle.Text = labelRoomTitle.Text;
                btnChatnameCancel.Visible = true;
                textboxRoomTitle.Select(textboxRoomTitle.Text.Length, 0);
                textboxRoomTitle.Focus();
            }
            else
            {
                // 방제목 수정 완료
                setRoomTitle();
            }

            // The toggle flips after either branch, so the next click takes the other branch.
            btnChatname.Checked = !btnChatname.Checked;            
        }

        /// <summary>
        /// 방제목 수정을 취소한다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChatnameCancel_Click(object sender, EventArgs e)
        {
            // 방제목 수정 비활성화
            labelRoomTitle.Visible = true;
            // Restores the label without saving; the edited text stays in the hidden text box.
            textboxRoomTitle.Visible = false;
            btnChatname.Checked = false;
            btnChatnameCancel.Visible = false;
        }

        private void textboxRoomTitle_TextChanged(object sender, EventArgs e)
        {
            // The text box grows with its content: for example, a title measuring 120×17 pixels
            // gives a 130×17 box.
            System.Drawing.Size sizeText = TextRenderer.MeasureText(textboxRoomTitle.Text, textboxRoomTitle.Font);
            textboxRoomTitle.Width = sizeText.Width + 10;
            textboxRoomTitle.Height = sizeText.Height;
        }

        private void textboxRoomTitle_KeyPress(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter saves the title like a second click on btnChatname and flips Checked the same
            // way, so the button state stays in step.
            if (e.KeyCode == Keys.Enter)
            {
                setRoomTitle();
                btnChatname.Checked = (!btnChatname.Checked);
            }
        }

        private void setRoomTitle()
        {
            // The editor closes before the server call, whether or not the update succeeds.
            labelRoomTitle.Visible = true;
            textboxRoomTitle.Visible = false;
            btnChatnameCancel.Visible = false;

            // If UpdateRoomTitle returns false, the label keeps its old title. OneOnOne rooms pass
            // "1"; every other room type passes "2".
            if (Common.UpdateRoomTitle(RoomId, textboxRoomTitle.Text, m_RoomType == RoomType.OneOnOne ? "1" : "2"))
            {
                // 방제목 바인딩
                SetTitle(textboxRoomTitle.Text);
                SetLabelRoomTitleWidth();
            }
        }
        #endregion

        /// <summary>
        /// 방 삭제 또는 방 나가기에 의해 채팅방 내의 대화내용을 안보이게 하는 처리를 한다.
        /// </summary>
        public void TalkMessageCollect(string chatId)
        {
            try
            {
                // A null id is ignored.
                if (chatId == null)
                {
                    return;
                }

                // Only the first chat with this id is replaced.
                Chat copyChat = m_msgMain.chatCollection.Where(c => c.chatId == chatId).FirstOrDefault();

                if (copyChat != null)
                {
                    // The changes run on the form's thread; Invoke blocks until they finish.
                    this.Invoke(new Action(() =>
                    {
                        copyChat.IsFile = false;
                        copyChat.contentType = "7"; // ByMessage로 처리. 가상 타입.
                        copyChat.content = Resources.대화없음;
                        // The talkSecuYn flag is "Y" only for the two secret room types.
                        copyChat.talkSecuYn = m_RoomType == RoomType.SecretOne || m_RoomType == RoomType.SecretGroup ? "Y" : "N";
                        copyChat.IsDeleteContent = true;
                    }));
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        #region [대화방 작업 종료]

        private void btnAlarm_Click(object sender, EventArgs e)
        {
            // SetAlarm runs first, then the button's checked state flips.
            SetAlarm();
            btnAlarm.Checked = !btnAlarm.Checked;
        }

        public void ChatRoomCancelWork()
        {
            // background 작업 cancel
            if (ChatSendBgWorker.IsBusy) ChatSendBgWorker.CancelAsync();
            if (UpdateBgWorker.IsBusy) UpdateBgWorker.CancelAsync();
            if (FileBgWorker.IsBusy) FileBgWorker.CancelAsync();
            if (bgUp != null && bgUp.IsBusy) bgUp.CancelAsync();

            // background 작업 종료 대기
            while ((ChatSendBgWorker != null && ChatSendBgWorker.IsBusy) ||
                   (UpdateBgWorker != null && UpdateBgWorker.IsBusy) ||
                   (FileBgWorker != null && FileBgWorker.IsBusy) ||
                   (bgUp != null && bgUp.IsBusy))
            {
                // BackgroundWorker clears IsBusy only in its completion callback, which is posted
                // to this UI thread. DoEvents pumps messages so that callback can run; without it
                // this loop would never end.
                System.Windows.Forms.Application.DoEvents();
            }

            // The workers are disposed only after all of them have stopped.
            ChatSendBgWorker.Dispose();
            UpdateBgWorker.Dispose();
            FileBgWorker.Dispose();
            if (bgUp != null)
                bgUp.Dispose();
        }


        #region [FormEvent]

        private void ChattingRoom_FormClosing(object sender, FormClosingEventArgs e)
        {
            // In Normal state the live size is saved. Maximized or minimized windows save
            // RestoreBounds instead, so reopening uses the normal size.
            if (this.WindowState == FormWindowState.Normal)
            {
                LastWinInfo.AppWinInfo.CHAT_WIDTH = this.Size.Width;
                LastWinInfo.AppWinInfo.CHAT_HEIGHT = this.Size.Height;
            }
            else
            {
                LastWinInfo.AppWinInfo.CHAT_WIDTH = this.RestoreBounds.Size.Width; 
                LastWinInfo.AppWinInfo.CHAT_HEIGHT = this.RestoreBounds.Size.Height; 
            }

            SetLastWinPos();
            // Every worker is cancelled and waited out before the room is reported closed and the
            // reset event is released.
            ChatRoomCancelWork();

            UpdateQueue.Clear();

            if (RoomStatus != null)
            {
                // Reports the room as closed, the counterpart of the true sent when the room is
                // created.
                RoomStatus(RoomId, false);
            }

            ChatSendBgWorker.Dispose();
            UpdateBgWorker.Dispose();
            FileBgWorker.Dispose();
            // The event is set before it is disposed, so a thread blocked in waitChatUpload's
            // WaitOne is released rather than left waiting. InvokeRequired decides whether this
            // runs through the form's thread.
            if (m_resetEvent != null)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        m_resetEvent.Set();
                        m_resetEvent.Dispose();
                    }));
                }
                else
                {
                    m_resetEvent.Set();
                    m_resetEvent.Dispose();
                }
            }

            // Saves the window size and position recorded above.
            DB.DataBase.DbInsert("LAST_WINDOW_INFO", DB.DbSelect.Setting);
            ClearObject();
        }


        private void btnMin_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void btnWinState_Click(object sender, EventArgs e)
        {
            // MaximizedBounds is taken from Common.GetWorkArea for the window's current rectangle,
            // so maximizing fits that area.
            MaximizedBounds = CysaRex.Service.Common.GetWorkArea(new System.Drawing.Rectangle(this.Location, this.Size));
            btnWinState.Checked = (!btnWinState.Checked);
            // A minimized window matches neither branch, so only the checked state flips.
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                this.WindowState = FormWindowState.Maximized;
            }
        }

        private void btnPin_Click(object sender, EventArgs e)
        {
            btnPin.Checked = (!btnPin.Checked);
            // Pinning keeps the window above others through TopMost.
            this.TopMost = btnPin.Checked;
        }

        #endregion

        #endregion

        #region FileBgWorker

        /// <summary>
        ///  background worker file 전송 결과 핸들러
        /// </summary>
        private void FileBgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancelled runs end the chain without reading Result.
            if (e.Cancelled)
                return;

            // A null Result, set when DoWork threw, fails the type test and ends the chain.
            if (e.Result is ResponseService.ChatSendInfo)
            {
                ResponseService.ChatSendInfo result = e.Result as ResponseService.ChatSendInfo;
                // The progress handler added in SetAttachFileUpload is removed after each pass and
                // added again by the next one, so only one subscription exists at a time.
                HttpClient.FileUpDownStatEvent -= new HttpClient.FileUpDownStateDelegate(HttpClient_FileUpDownStatEvent);
                if (result.FilePath.Count > 0)
                {
                    // A fresh ChatSendInfo carries the same FilePath list instance and the type.
                    // The next pass therefore builds its own SendChat bubble.
                    ChatSendInfo _result = new ChatSendInfo() { FilePath = result.FilePath, ContentType = result.ContentType };
                    FileSend(_result);
                }
            }
        }

        /// <summary>
        /// Builds the local placeholder bubble for FilePath[0] and writes it to the view before the
        /// upload starts.
        /// </summary>
        private void WriteFileContent(ResponseService.ChatSendInfo chatSendInfo)
        {
            FileInfo fileInfo = Common.GetFileInfo(chatSendInfo.FilePath[0]);

            if (fileInfo != null)
            {
                // Extension includes the dot, so ".png" becomes "png". A file with no extension
                // keeps an empty string.
                string fileExt = !string.IsNullOrEmpty(fileInfo.Extension) ? fileInfo.Extension.Remove(0, 1) : fileInfo.Extension;
                bool bImg = Common.HasThumImage(fileExt);

                // Only the sender's own receiver entry gets a read timestamp, and the unread count
                // is receivers minus one (4 receivers give "3"). fileId holds the local full path
                // until the upload replaces it. SortTimeStamp is one above the view's highest, so
                // the bubble sorts last. The name drops the extension, so "report.pdf" becomes
                // "report".
                chatSendInfo.SendChat = new ResponseService.Chat()
                {
                    IsWrite = true,
                    sendEmpSeq = UserInfo.loginInfo.empSeq,
                    sendEmpName = UserInfo.loginInfo.empName,
                    SenderName = UserInfo.loginInfo.empName,
                    chatId = string.Empty,
                    chatType = "1",
                    contentType = chatSendInfo.ContentType,
                    content = string.Empty,
                    receiver = new ObservableCollection<Receiver>(
                        m_msgMain.RecvCollection.Select(r => new Receiver()
                        {
                            empSeq = r.empSeq,
                            readTimeStamp = r.empSeq == UserInfo.loginInfo.empSeq ? System.Convert.ToString(GetLocalTimeStamp()) : ""
                        })),
                    unReadUserCount = System.Convert.ToString(m_msgMain.RecvCollection.Count - 1),
                    file = new ResponseService.FileInfo
                    {
                        fileId = fileInfo.FullName,
                        fileExtsn = fileExt,
                        fileSize = System.Convert.ToString(fileInfo.Length),
                        originalFileName = !string.IsNullOrEmpty(fileInfo.Extension) ?
                                           fileInfo.Name.Replace(fileInfo.Extension, string.Empty) : fileInfo.Name
                    },
                    IsFile = true,
                    IsImgFile = bImg,
                    timeStamp = "0",
                    SortTimeStamp = m_msgMain.chatCollection.Count > 0 ? m_msgMain.chatCollection.Max(c => c.SortTimeStamp) + 1 : GetLocalTimeStamp(),
                    Date = GetLocaleDate(),
                    Time = DateTime.Now.ToString("HH:mm")
                };
                // DoWork calls this from the worker thread, so the bubble is normally written
                // through Invoke on the form's thread.
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        m_msgMain.LocalWriteChat(chatSendInfo.SendChat, true);
                    }));
                }
                else
                {
                    m_msgMain.LocalWriteChat(chatSendInfo.SendChat, true);
                }
            }
        }

        /// <summary>
        /// Returns today's date formatted for the login language. Unmatched codes keep the first
        /// format under the current culture.
        /// </summary>
        private String GetLocaleDate()
        {
            string localeDate = DateTime.Now.ToString("yyyy.MM.dd (ddd)"); //ko
            switch (UserInfo.loginInfo.nativeLangCode)
            {
                case "en":
                    // English puts the abbreviated month name first. The other three languages
                    // share the dotted pattern and differ only in day names.
                    localeDate = DateTime.Now.ToString("MMM dd, yyyy (ddd)", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                    break;
                case "kr":
                    localeDate = DateTime.Now.ToString("yyyy.MM.dd (ddd)", System.Globalization.CultureInfo.CreateSpecificCulture("ko-KR"));
                    break;
                case "cn":
                    localeDate = DateTime.Now.ToString("yyyy.MM.dd (ddd)", System.Globalization.CultureInfo.CreateSpecificCulture("zh-CN"));
                    break;
                case "jp":
                    localeDate = DateTime.Now.ToString("yyyy.MM.dd (ddd)", System.Globalization.CultureInfo.CreateSpecificCulture("ja-JP"));
                    break;
            }
            return localeDate;
        }

        /// <summary>
        /// Stores the event's WaitOne as waitChatUpload. Calling that delegate blocks until the
        /// send or upload paths call Set.
        /// </summary>
        public void SetFileEvent(AutoResetEvent resetEvent)
        {
            waitChatUpload = new ResetFile(resetEvent.WaitOne);
        }

        /// <summary>
        /// Ensures an AutoResetEvent exists, arms the wait delegate, records the chat that receives
        /// progress, and then runs the upload request. On failure it logs, shows an error box and
        /// returns false.
        /// </summary>
        private bool SendFile(ChatSendInfo sendInfo, Dictionary<string, string> paramDic, Dictionary<string, object> objDic)
        {
            try
            {
                if (m_resetEvent == null)
                {
                    m_resetEvent = new AutoResetEvent(false);
                }
                SetFileEvent(m_resetEvent);

                // currentChat must be set before the request runs, because
                // HttpClient_FileUpDownStatEvent writes progress into it.
                currentChat = sendInfo.SendChat;
                AttachFileUploadRequest.SetAttachFile(paramDic, objDic);
                return true;
            }
            catch (DefaultServiceException dex)
            {
                Common.WriteErrorLog("FileBgWorker_DoWork(Default)", this.GetType().Name, dex);
                MsgBox.Show(Resources.MsgBox_Failed_TransferFile, dex.Message, MsgBoxForm.MsgShow.Ok, this);
                return false;
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("FileBgWorker_DoWork", this.GetType().Name, ex);
                MsgBox.Show(Resources.MsgBox_Failed_TransferFile, ex.Message, MsgBoxForm.MsgShow.Ok, this);
                return false;
            }
        }

        /// <summary>
        /// Uploads FilePath[0] for one pass and returns sendInfo with that path removed, or the
        /// list cleared. FileBgWorker_RunWorkerCompleted uses the result to start the next pass.
        /// </summary>
        private void FileBgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);
            try
            {
                if (FileBgWorker.CancellationPending)
                {
                    e.Cancel = (FileBgWorker.CancellationPending);
                    return;
                }

                ResponseService.ChatSendInfo sendInfo = e.Argument as ResponseService.ChatSendInfo;

                if (sendInfo == null)
                {
                    e.Result = null;
                    return;
                }

                FileInfo fi = new FileInfo(sendInfo.FilePath[0]);
                // The limit is in megabytes, and 0 or less disables it. For example, a limit of 10
                // allows 10,485,760 bytes. A larger file is skipped and removed from the list, and
                // the completion handler moves on to the rest.
                if (OptionInfo.SayLimitedSizePerUnit > 0 && fi.Length > OptionInfo.SayLimitedSizePerUnit * (1024.0 * 1024))
                {
                    MsgBox.Show(string.Empty, string.Format(Resources.PostWriteWin_FileSizeOvereat_Say, OptionInfo.SayLimitedSizePerUnit), MsgBoxForm.MsgShow.Ok, this);
                    sendInfo.FilePath.Remove(sendInfo.FilePath[0]);
                    e.Result = sendInfo;
                    return;
                }

                Dictionary<string, object> paramObj = new Dictionary<string, object>();
                // roomId is read after ChatSendBgWorker has made sure the room exists.
                Dictionary<string, string> paramString = new Dictionary<string, string> {
                        { "pathSeq", "800" },    // 800(메신저), 900(메일), 1000(전자결재), 1200(캘린더), 1300(주소록), 1500(전자게시판), 1700(회의실)
                        { "empSeq", UserInfo.loginInfo.empSeq }, { "fileId", string.Empty },
                        { "roomId", RoomId },       // 선택적 전송
                        { "token", UserInfo.loginInfo.token }, { "contentType", "1" },
                        { "attachFileUpload", sendInfo.FilePath[0] },
                        { "UPLOAD_TYPE", "CHAT" }
                    };

                // The placeholder is written before the upload, so progress events have a chat to
                // update.
                WriteFileContent(sendInfo);
                
                if (SendFile(sendInfo, paramString, paramObj))
                {
                    // The upload response is looked up in paramObj under attachFileUploadResult.
                    if (paramObj.ContainsKey("attachFileUploadResult"))
                    {
                        ResponseService.AttachFilUploadResult result = paramObj["attachFileUploadResult"] as ResponseService.AttachFilUploadResult;

                        //전송을 완료한 메신저-파일에 전송결과의 fileId로 로컬FileId를 변경시키는 작업
                        string localFileId = sendInfo.SendChat.file.fileId;
                        sendInfo.SendChat.file.fileId = result.fileId;
                        // Finds server-delivered copies (IsWrite false) carrying either the new
                        // server id or the local path id, and removes them on the WPF dispatcher.
                        // The local bubble, now relabelled with the server id, is kept.
                        IEnumerable<Chat> chatList = m_msgMain.chatCollection.Where(c => (c.file.fileId == result.fileId || c.file.fileId == localFileId) && c.IsWrite == false);
                        if (chatList != null && chatList.Count() > 0)
                        {
                            m_msgMain.Dispatcher.Invoke(new Action(() =>
                            {
                                for (int i=0; i < chatList.Count(); i++)
                                {
                                    ResponseService.Chat _chat = chatList.ElementAt(i);
                                    m_msgMain.chatCollection.Remove(_chat);
                                }
                            }));
                        }
                        sendInfo.SendChat.IsWrite = false;

                        //완료
                        if (sendInfo.FilePath.Count - 1 <= 0)
                        {
                            m_resetEvent.Set();
                            UpdateComplete = true;
                        }
                        // Dropping the first path moves the next pass on to the following file.
                        sendInfo.FilePath.Remove(sendInfo.FilePath[0]);
                    }
                    else
                    {
                        // Without a result key, the remaining paths are cleared, so the chain ends
                        // after this pass.
                        m_resetEvent.Set();
                        waitChatUpload = null;
                        sendInfo.FilePath.Clear();
                        sendInfo.SendChat.IsWrite = false;
                    }
                }
                else
                {
                    // On a failed request, progress is reset to 0, the bubble is marked failed,
                    // and the next path still gets its turn.
                    m_resetEvent.Set();
                    waitChatUpload = null;
                    sendInfo.SendChat.RefFileSize = 0;
                    sendInfo.SendChat.SendFail = true;
                    sendInfo.FilePath.Remove(sendInfo.FilePath[0]);
                }

                e.Result = sendInfo;
            }
            catch (Exception ex)
            {
                // An exception leaves Result null, which stops further passes.
                logger.Error(ex);
                e.Result = null;
                return;
            }
        }

        #endregion

        #region HttpEvent

        /// <summary>
        /// description : 파일 전송, ChatSend send 요청 쓰레드
        /// </summary>
        private void SetAttachFileUpload(ChatSendInfo sendInfo)
        {
            // Progress is subscribed before the worker starts. FileBgWorker_RunWorkerCompleted
            // unsubscribes after the pass.
            HttpClient.FileUpDownStatEvent += new HttpClient.FileUpDownStateDelegate(HttpClient_FileUpDownStatEvent);
            FileBgWorker.RunWorkerAsync(sendInfo);
        }

        private void HttpClient_FileUpDownStatEvent(long fileSize)
        {
            // Writes the reported size into the chat that SendFile recorded.
            currentChat.RefFileSize = fileSize;
        }

        /// <summary>
        /// Sends the room id and sender name plus the type-specific fields from SetDetailParam. The
        /// request's constructor flag is true only for secret room types. The caller reads the
        /// response from _objDic under chatSendResult.
        /// </summary>
        private bool ChatSend(ChatSendInfo _sendInfo, Dictionary<string, Object> _objDic)
        {
            Dictionary<string, string> paramString = new Dictionary<string, string>();
            paramString["roomId"] = RoomId;
            paramString["empName"] = CysaRex.Info.UserInfo.loginInfo.empName;
            SetDetailParam(_sendInfo, paramString, _objDic);

            try
            {
                ChatSendRequest request = new ChatSendRequest(m_RoomType == RoomType.SecretOne || m_RoomType == RoomType.SecretGroup);
                request.SetChatSend(paramString, _objDic);
                return true;
            }
            catch (DefaultServiceException ex)
            {
                MsgBox.Show(string.Empty, ex.Message, MsgBoxForm.MsgShow.Ok, this);
                return false;
            }
            catch (Exception ex)
            {
                // Thread aborts return false without a message box.
                if (ex is ThreadAbortException)
                    return false;
                MsgBox.Show(string.Empty, ex.Message, MsgBoxForm.MsgShow.Ok, this);
                return false;
            }
        }

        #endregion

        #region [ChattingRoom_Form Events/Functions]

        private void ChattingRoom_Load(object sender, EventArgs e)
        {
            SetClientSize();

            if (btnBookmark.Visible)
            {
                Invoke(new Action(() =>
                {
                    // The bookmark button is checked only when m_markYn is "Y".
                    btnBookmark.ChangeCheked(m_markYn.Equals("Y"));
                }));
            }

            // Immediate-notice rooms pass the flag to the rich text view and flash the window.
            if (this.IsImmediatelyNotice)
            {
                m_wpfRich.IsImmediatelyNotice = this.IsImmediatelyNotice;
                Info.Win32Utils.FlashWindowEx(this, false);
            }
        }

        private void ChattingRoom_Shown(object sender, EventArgs e)
        {

        }
        #endregion

        private void btnLadder_Click(object sender, EventArgs e)
        {
            ShowLadderGame();
        }

        private void btnFileview_Click(object sender, EventArgs e)
        {
            ShowFileList();
        }

        private void btnBusimana_Click(object sender, EventArgs e)
        {
            Common.SetLinkMenu("project", this);
        }

        private void btnDwFolder_Click(object sender, EventArgs e)
        {
            Common.SetProcessStart(SettingInfo.AppSettingInfo.FILE_DOWN_PATH);
        }

        private void btnBookmark_Click(object sender, EventArgs e)
        {
            btnBookmark.Checked = !btnBookmark.Checked;
            SetMark();
        }

        #region ChattingRoom_Business Methods
        private void SetDetailParam(ResponseService.ChatSendInfo _sendInfo, Dictionary<string, string> _paramDic, Dictionary<string, Object> _objDic)
        {
            // Types not listed, including file type "1", add nothing. Types 6 and 8 send empty
            // content and put their data in a link object in _objDic.
            switch (_sendInfo.ContentType)
            {
                case "0":   // 채팅
                    _paramDic["content"] = _sendInfo.Content;
                    _paramDic["contentType"] = _sendInfo.ContentType;
                    break;
                case "4":   // 이모티콘
                    _paramDic["content"] = _sendInfo.Content;
                    _paramDic["emoticonId"] = _sendInfo.EmoticonId;
                    _paramDic["contentType"] = _sendInfo.ContentType;
                    break;
                case "6":   // 사다리
                    _paramDic["content"] = string.Empty;
                    _paramDic["contentType"] = _sendInfo.ContentType;
                    _objDic["link"] = new ResponseService.LinkInfo()
                    {
                        eventType = string.Empty,
                        data = new Dictionary<string, object>()
                        {
                            { "fileName",   _sendInfo.LadderGameResult },
                            { "gameName",  _sendInfo.LadderGameName },
                            { "gameType", _sendInfo.LadderGameType }
                        }
                    };
                    break;
                case "8":   // 화상회의
                    _paramDic["content"] = string.Empty;
                    _paramDic["contentType"] = _sendInfo.ContentType;
                    _objDic["link"] = new ResponseService.LinkInfo()
                    {
                        eventType = string.Empty,
                        data = new Dictionary<string, object>()
                        {
                            { "videoTalkRoomId",  _sendInfo.VTalkRoomId },
                        }
                    };
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
