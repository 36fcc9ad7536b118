/*
 * Runs the message-compose panel. Recipients come from an org picker, drag and drop, or a typed
 * name search, and attachments come from a file dialog, drops or the clipboard. SetSendMsg checks
 * everything, expands group recipients into employee ids, uploads local files if there are any,
 * and hands a parameter dictionary to a BackgroundWorker that calls the send request. A second
 * BackgroundWorker runs the name search; a lock, a flag and an AutoResetEvent let each new
 * keystroke cancel the running search and restart it. Reply, forward and modify modes preload
 * recipients, text and server-side attachments that have no FilePath.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using CysaRex.Info;
using CysaRex.ObjData;
using System.Data;
using System.Data.SQLite;
using System.ComponentModel;
using System.Threading;
using CysaRex.Win_Add.Control;
using CysaRex.Win_Common;
using CysaRex.Win_PostBox.Control;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Windows.Media.Imaging;
using CysaRex.Win_PostBox;
using CysaRex.Win_MsgBox;
using System.ComponentModel.Design;
using CysaRex.Service.ResponseService;
using CysaRex.Win_FileUpDown;
using CysaRex.Service.RequestService.RequestParam;
using System.IO;
using System.IO.Compression;
using CysaRex.DB;
using CysaRex.Service;
using CysaRex.Service.RequestService;
using CysaRex.Item;
using Emp = CysaRex.DB.Org.Emp;
using Keys = System.Windows.Forms.Keys;
using DialogResult = System.Windows.Forms.DialogResult;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using TreeNode = System.Windows.Forms.TreeNode;
using Graphics = System.Drawing.Graphics;
using Bitmap = System.Drawing.Bitmap;

namespace CysaRex.Win_PostWrite.Control
{
    /// <summary>
    /// PostWriteControl.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class PostWriteControl : UserControl
    {
        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Owning form. Every message box and dialog here uses it as owner, and it is closed after
        /// a successful send or on Esc.
        /// </summary>
        PostWriteForm m_parent;
        /// <summary>
        /// Theme holder set as btnSend's DataContext in the constructor; ChangedTheme updates it,
        /// which is how the send button follows theme changes.
        /// </summary>
        private BtnTheme m_btnTheme;
        /// <summary>
        /// Backing field for SendBg; stays null until the first send.
        /// </summary>
        private BackgroundWorker m_sendBg;
        /// <summary>
        /// Set by SetModifyMode. While true, SendBg_DoWork adds msgId so the existing message is
        /// edited, and the completion handler calls ChangeReservedMsg instead of appending.
        /// SetSendMsg resets it when the user agrees to send immediately.
        /// </summary>
        public bool IsModifyMode = false;
        /// <summary>
        /// Set by RefNameTextBox just before it clears txtRecv, so the TextChanged raised by that
        /// clear is swallowed instead of starting a search for empty text.
        /// </summary>
        bool _isAfterSearch = false;
        /// <summary>
        /// Set when the delete-all-history confirmation is cancelled. UserListBox_MouseDown
        /// consumes it once and ignores that one click.
        /// </summary>
        bool _isAfterCancel = false;
        /// <summary>
        /// Chosen in txtInput_PreviewMouseDown and read in txtInput_MouseUp: 1 and 3 start a
        /// search, 2 closes the popup.
        /// </summary>
        int _case;
        /// <summary>
        /// Offset into _searchList of the last page shown. BG_DoWork resets it to 0 and
        /// Scroll_Changed adds 30 per page, so the second page starts at item 30.
        /// </summary>
        int front;
        /// <summary>
        /// 첨부파일 사용여부에 대한 옵션이 내려간 경우, 보기모드를 수신함보기처럼 보여주기 위해 필요 flag변수
        /// </summary>
        bool IsMsgUploadAlarm = false;

        /// <summary>
        /// Full sorted result of the latest name search before it is cut to the first page;
        /// Scroll_Changed pages through it.
        /// </summary>
        private List<PopupSearchItem> _searchList;

        /// <summary>
        /// Created on first use with its handlers attached once, so every send reuses one worker;
        /// its IsBusy is what SetSendMsg checks to refuse a second send while one runs.
        /// </summary>
        public BackgroundWorker SendBg
        {
            get
            {
                if (m_sendBg == null)
                {
                    m_sendBg = new BackgroundWorker();
                    m_sendBg.WorkerSupportsCancellation = true;
                    m_sendBg.DoWork += SendBg_DoWork;
                    m_sendBg.RunWorkerCompleted += SendBg_RunWorkerCompleted;
                }
                return m_sendBg;
            }
        }
        
        /// <summary>
        /// Server attachment group id used when sending. SetModifyMode and SetForwardMode take it
        /// from the original message. An attach-save replaces it when only part of the original
        /// attachments is kept. It is passed to the upload form, and cleared after a send without
        /// local files. DefaultValue is only metadata; the initializer supplies the empty string.
        /// </summary>
        [DefaultValue("")]
        string m_fileId = string.Empty;

        /// <summary>
        /// 답장, 전달 모드일 때 첨부파일(원본첨부파일 포함) 사용 여부
        /// </summary>
        bool IsFileFwd
        {
            get;
            set;
        }
        
        /// <summary>
        /// Id of the message being modified; set only in SetModifyMode and sent as msgId by the
        /// send worker.
        /// </summary>
        public string MsgID { get; private set; }

        /// <summary>
        /// 답장, 전달 모드일 때 이전메시지조회 정보
        /// </summary>
        MsgDetailInfo OriginDetailInfo
        {
            // Null in new and reply mode (SetReplyMode clears it). SetSendMsg reconciles original
            // attachments only when it is set.
            get;
            set;
        }

        /// <summary>
        /// Flips on every preview mouse down over the input while txtRecv is empty; the first click
        /// sees true and becomes case 1.
        /// </summary>
        bool _txtInputClickToggle = true; 
        /// <summary>
        /// Size of the first page of search results taken by BG_DoWork; later pages come in fixed
        /// steps of 30 from Scroll_Changed.
        /// </summary>
        private int end = 30;
        /// <summary>
        /// Id of the message being replied to, sent as linkMsgId; stays empty outside reply mode.
        /// </summary>
        string replMsgId = "";

        /// <summary>
        /// Wires dispatcher exception handling, binds the send button theme and the search popup
        /// list, restores the receipt checkbox from saved settings, and hides the reserve checkbox
        /// or the attach button when the common option turns those features off. When the attach
        /// button is hidden, btnTxt's margin and border are set afresh.
        /// </summary>
        public PostWriteControl(PostWriteForm _parent)
        {
            InitializeComponent();
            // Exceptions raised on this control's dispatcher are logged and marked handled; the
            // filter handler requests the catch so that the handler gets them.
            this.Dispatcher.UnhandledException += new DispatcherUnhandledExceptionEventHandler(Dispatcher_UnhandledException);
            this.Dispatcher.UnhandledExceptionFilter += new DispatcherUnhandledExceptionFilterEventHandler(Dispatcher_UnhandledExceptionFilter);
            m_parent = _parent;
            btnSend.DataContext = m_btnTheme = new BtnTheme();
            m_parent.Shown += new EventHandler(Parent_Shown);
            // With no saved settings chkRecv keeps its XAML default.
            if (DB.SettingInfo.AppSettingInfo != null) chkRecv.IsChecked = DB.SettingInfo.AppSettingInfo.HAS_RECV_POST;
            // The search popup list shows UserCollection; BG_DoWork and Scroll_Changed fill it
            // through the dispatcher.
            UserListBox.ItemsSource = UserCollection;

            //정보보호 > [예약시간기능사용] 옵션에 따른 예약기능 활성화
            if (Info.OptionInfo.UseCommonOpt && Info.OptionInfo.UseReservationMsg == false) chkReserve.Visibility = Visibility.Collapsed;
            //정보보호 > [첨부파일사용] 옵션에 따른 첨부파일 전송 활성화
            if (Info.OptionInfo.UseCommonOpt && Info.OptionInfo.UseMsgUpload == false)
            {
                btnAddFile.Visibility = Visibility.Collapsed;
                btnTxt.Margin = new Thickness(10, 0, 0, 0);
                btnTxt.BorderThickness = new Thickness(1, 1, 1, 1);
            }
            this.IsVisibleChanged += PostWriteControl_IsVisibleChanged;
        }

        /// <summary>
        /// When the control becomes visible, the focus call is queued at ContextIdle so it runs
        /// after pending layout and input work. The upload-off notice is shown every time the
        /// control turns visible while IsMsgUploadAlarm is set.
        /// </summary>
        private void PostWriteControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if((bool)e.NewValue == true)
            {
                this.Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new Action(() =>
                {
                    txtInput.Focus();

                    if (IsMsgUploadAlarm) MsgBox.Show(string.Empty, CysaRex.Properties.Resources.PostWriteWin_OptMsgUpload_Msg, MsgBoxForm.MsgShow.Ok, m_parent);
                }));
            }
        }

        /// <summary>
        /// Setting RequestCatch asks the dispatcher to catch the exception, so
        /// Dispatcher_UnhandledException receives it.
        /// </summary>
        private void Dispatcher_UnhandledExceptionFilter(object sender, DispatcherUnhandledExceptionFilterEventArgs e)
        {
            e.RequestCatch = true;
        }

        /// <summary>
        /// A ThreadAbortException is marked handled without logging. Anything else is logged under
        /// this type's name and then marked handled, so the dispatcher keeps running.
        /// </summary>
        private void Dispatcher_UnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            if(e.Exception is System.Threading.ThreadAbortException)
            {
                e.Handled = true;
                return;
            }
            Common.WriteErrorLog("PostWriteControl(Unkown exception)", GetType().Name, e.Exception);
            e.Handled = true;
        }

        /// <summary>
        /// Prefilled text, such as a reply quote or copied content, starts with the caret at its
        /// beginning once the form is shown.
        /// </summary>
        private void Parent_Shown(object sender, EventArgs e)
        {
            txtInput.Focus();
            txtInput.CaretIndex = 0;
        }

        /// <summary>
        /// Shortcut table passed in by the host form. Ctrl+S and Alt+S both send, and unlisted keys
        /// are ignored. The handlers are called with null sender and args; they read neither.
        /// txtInput_CustomInCmdKeyEvent maps the same actions for the rich text box and adds Esc.
        /// </summary>
        public void InCmdKey(Keys kData)
        {
             switch (kData)
            {
                case Keys.Control | Keys.S:
                case Keys.Alt | Keys.S:
                    SetSendMsg();
                    break;
                case Keys.Alt | Keys.R:
                    btnReceiver_Click(null, null);
                    break;
                case Keys.Alt | Keys.F:
                    FileAdd_Click(null, null);
                    break;
                case Keys.Alt | Keys.T:
                    btnfont_Click(null, null);
                    break;
                case Keys.Alt | Keys.O:
                    TxtFormat_Click(null, null);
                    break;
            }
        }

        #region 수신자 목록 ContextMenu
        /// <summary>
        /// RemoveUser(false) removes only the selected recipients and does nothing when none are
        /// selected.
        /// </summary>
        private void itemUserDel_Click(object sender, RoutedEventArgs e)
        {
            RemoveUser(false);
        }

        private void itemAllUserDel_Click(object sender, RoutedEventArgs e)
        {
            RemoveUser(true);
        }
        #endregion

        #region 파일첨부 ContextMenu
        /// <summary>
        /// The Delete key in the file list removes the selected attachments and refreshes the byte
        /// total.
        /// </summary>
        private void fileListBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if(e.Key == Key.Delete)
            {
                DeleteFile();
            }
        }

        private void itemFileDel_Click(object sender, RoutedEventArgs e)
        {
            DeleteFile();
        }
        #endregion

        #region SetFile

        /// <summary>
        /// Checks a batch of paths and adds those that pass. Extension filtering comes first: it
        /// drops files and shows one notice, but the rest continue. Then come the count of this
        /// batch, the size of each file, and the batch total plus the files already listed; failing
        /// any of these three rejects the whole batch. Paths already listed are skipped in AddFile.
        /// </summary>
        private void SetFile(string[] files)
        {
            // With IsMsgExtLimit true the list holds blocked extensions; with it false it holds
            // the only allowed ones. Matching is exact against the lowercase extension without its
            // dot, so "Report.PDF" is checked as "pdf".
            if (Info.OptionInfo.UseMsgExtensionRule)
            {
                List<string> orgFilterList = new List<string>();

                foreach (string file in files)
                {
                    try
                    {
                        System.IO.FileInfo fInfo = new System.IO.FileInfo(file);
                        if (fInfo != null)
                        {
                            // A name with no extension gives an empty Extension, and Remove(0, 1)
                            // then throws; the catch logs it and the file is left out of the
                            // filtered list.
                            string ext = fInfo.Extension.Remove(0, 1).ToLower();

                            //제한확장자일 경우 : 제한 목록에 포함된 확장자는 제외
                            if (Info.OptionInfo.IsMsgExtLimit && Info.OptionInfo.MsgExtensionList.Any(f => f == ext))
                            {
                                continue;
                            }

                            //허용확장자일 경우 : 허용 목록에 포함되지 않은 확장자는 제외
                            if (!Info.OptionInfo.IsMsgExtLimit && !Info.OptionInfo.MsgExtensionList.Any(f => f == ext))
                            {
                                continue;
                            }

                            orgFilterList.Add(file);
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex);
                    }
                }

                // One notice covers the whole batch whenever any file was dropped, listing the
                // configured extensions; the surviving files carry on to the size checks.
                if (files.Length != orgFilterList.Count)
                {
                    MsgBox.Show(string.Empty, string.Format("{0}\n[{1}: {2}]"
                                                            , Info.OptionInfo.IsMsgExtLimit == true ? "! " + CysaRex.Properties.Resources.제한된_확장자 : "! " + CysaRex.Properties.Resources.허용되지_않은_확장자
                        , Info.OptionInfo.IsMsgExtLimit == true ? CysaRex.Properties.Resources.제한확장자 : CysaRex.Properties.Resources.허용확장자
                    , string.Join(", ", Info.OptionInfo.MsgExtensionList)),
                                                         MsgBoxForm.MsgShow.Ok, 
                                                         m_parent);
                }

                files = orgFilterList.ToArray();
            }

            // Compares only this batch with MsgLimitedTotalCnt, and 0 turns the check off. The
            // count of the whole list is checked again in SendCondition before sending.
            if (Info.OptionInfo.MsgLimitedTotalCnt > 0 && files.Length > Info.OptionInfo.MsgLimitedTotalCnt)
            {
                MsgBox.Show(string.Empty, string.Format(CysaRex.Properties.Resources.PostWriteWin_FileCntOvereat, Info.OptionInfo.MsgLimitedTotalCnt), MsgBoxForm.MsgShow.Ok, m_parent);
                return;
            }

            //전체 선택된 파일 용량
            IEnumerable<AddFileInfo> listFile = from f in files select new AddFileInfo() { FilePath = f };
            // listFile is a deferred query, so every enumeration builds new AddFileInfo objects
            // from the paths; the sums and the final foreach each work on their own objects. The
            // capacity adds this batch to what is already listed.
            long selectedCapacity = listFile.Sum(f => f.FileSize) + fileListBox.Items.OfType<AddFileInfo>().Sum(f => f.FileSize);

            //최대 첨부파일 업로드 단건/전체 용량 체크
            if (Info.OptionInfo.MsgLimitedSizePerUnit > 0)
            {
                // Sizes are bytes and limits are megabytes. A limit of 10 means 10 × 1048576 =
                // 10,485,760 bytes, so a single file of 10,485,761 bytes rejects the batch.
                if (listFile.Where(f => f.FileSize > Info.OptionInfo.MsgLimitedSizePerUnit * 1048576).Select(f => f.FileNm).Count() > 0)
                {
                    MsgBox.Show(string.Empty, string.Format(CysaRex.Properties.Resources.PostWriteWin_FileSizeOvereatPerUnit, Info.OptionInfo.MsgLimitedSizePerUnit), MsgBoxForm.MsgShow.Ok, m_parent);
                    return;
                }
            }

            // Same conversion for the total: with a limit of 50, listed files of 40 MB plus a new
            // 12 MB file exceed 52,428,800 bytes and nothing is added.
            if (Info.OptionInfo.MsgLimitedTotalSize > 0 && selectedCapacity > Info.OptionInfo.MsgLimitedTotalSize * 1048576)
            {
                MsgBox.Show(string.Empty, string.Format(CysaRex.Properties.Resources.PostWriteWin_FileSizeOvereat, Info.OptionInfo.MsgLimitedTotalSize), MsgBoxForm.MsgShow.Ok, m_parent);
                return;
            }

            foreach (var file in listFile)
                AddFile(file);

            // txtFileSize shows the byte total of all listed files as a plain number.
            txtFileSize.Text = fileListBox.Items.OfType<AddFileInfo>().Sum(f => f.FileSize).ToString();
        }

        /// <summary>
        /// Skips a path already in the list without notice. Original-message attachments are put
        /// into the list directly by the mode setters, not through here.
        /// </summary>
        private void AddFile(AddFileInfo file)
        {
            var file2 = fileListBox.Items.OfType<AddFileInfo>().FirstOrDefault(f => f.FilePath == file.FilePath);
            if (file2 == null)
            {
                fileListBox.Items.Add(file);
            }
        }

        /// <summary>
        /// Adds without any duplicate check; callers filter first. When the source is a lazy query
        /// over RecvListBox.Items, each candidate is tested against the list as it grows.
        /// </summary>
        private void SetRecvList(IEnumerable<PostReceiver> recvList)
        {
            foreach (PostReceiver u in recvList)
            {
                RecvListBox.Items.Add(u);
            }
        }
        #endregion

        /// <summary>
        /// Copies the selection before removing, because removing items while enumerating
        /// SelectedItems would change the collection being enumerated.
        /// </summary>
        private void DeleteFile()
        {
            if (fileListBox.SelectedItems.Count > 0)
            {
                foreach (AddFileInfo item in fileListBox.SelectedItems.OfType<AddFileInfo>().ToList())
                {
                    fileListBox.Items.Remove(item);
                }
                txtFileSize.Text = fileListBox.Items.OfType<AddFileInfo>().Sum(f => f.FileSize).ToString();
            }
        }

        /// <summary>
        /// With bAll true and a non-empty list, every recipient is removed. Otherwise only the
        /// selected ones are removed, and with no selection nothing happens.
        /// </summary>
        private void RemoveUser(bool bAll)
        {
            if (bAll && RecvListBox.Items.Count > 0)
            {
                foreach (PostReceiver item in RecvListBox.Items.OfType<PostReceiver>().ToList())
                {
                    RecvListBox.Items.Remove(item);
                }
            }
            else if (RecvListBox.SelectedItems.Count > 0)
            {
                foreach (PostReceiver item in RecvListBox.SelectedItems.OfType<PostReceiver>().ToList())
                {
                    RecvListBox.Items.Remove(item);
                }
            }
        }

        #region SendBg
        /// <summary>
        /// Refreshes the presence state of every recipient whose InfoSeq matches, whatever its
        /// InfoType.
        /// </summary>
        public void UpdateUserState(string empSeq)
        {
            foreach (PostReceiver item in RecvListBox.Items)
            {
                if (item.InfoSeq == empSeq) item.UserState = UserInfo.GetUserState(empSeq);
            }
        }

        /// <summary>
        /// Runs on the worker thread. It sets the language code for this thread, adds msgId in
        /// modify mode, and calls the send request, which fills objDic. e.Result carries the new
        /// message id to the completion handler.
        /// </summary>
        private void SendBg_DoWork(object sender, DoWorkEventArgs e)
        {
            DB.SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);
            try
            {
                var argDic = e.Argument as Dictionary<string, object>;
                Dictionary<string, string> paramDic = argDic["paramDic"] as Dictionary<string, string>;
                Dictionary<string, object> objDic = argDic["objDic"] as Dictionary<string, object>;

                if (IsModifyMode)
                {
                    paramDic["msgId"] = MsgID;
                }

                Service.RequestService.SendMessageRequest.SetSendMessage(paramDic, objDic);
                // No result after an other-device login code, whose notice is shown already.
                if (!objDic.ContainsKey("SendMessageResult"))
                {
                    return;
                }

                var result = objDic["SendMessageResult"] as Service.ResponseService.SendMessageResult;

                // Throws and lands in the catch if no result object came back; e.Result then stays
                // null and the completion handler gives the inputs back.
                e.Result = result.msgId;
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("SendBg_DoWork", GetType().Name, ex);
                MsgBox.Show(string.Empty, ex.Message, MsgBoxForm.MsgShow.Ok, m_parent);
            }
        }

        /// <summary>
        /// A non-null id means success. The post box is told: a modified reserved message is
        /// updated with the current secure and receipt flags, or a new message is appended. A
        /// reservation confirmation is shown, and the form closes. A null id re-enables the inputs
        /// that a file send had locked.
        /// </summary>
        private void SendBg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            DB.SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);
            string msgId = e.Result as string;
                if (msgId != null)
                {
                    var postBox = Common.GetPostBox();
                    if (postBox != null)
                    {
                        if (IsModifyMode)
                        {
                            postBox.Invoke(new Action(() =>
                            {
                                postBox.ChangeReservedMsg(msgId, chkSecu.IsChecked.Value, chkRecv.IsChecked.Value);
                            }));
                        }
                        else
                        {
                            postBox.Invoke(new Action(() =>
                            {
                                postBox.RecvAppendMsg("1", msgId);
                            }));
                        }
                    }

                    if (chkReserve.IsChecked == true)
                    {
                        // The resource is filled with the year, month, day, hour and minute box
                        // texts in that order.
                        MsgBox.Show(string.Empty, string.Format(CysaRex.Properties.Resources.PostWriteWin_Reservation_Msg, txtYear.Text, txtMonth.Text, txtDay.Text, txtHour.Text, txtMinute.Text), MsgBoxForm.MsgShow.Ok, m_parent);
                    }
                    m_parent.BaseClose();
                }
                else
                {
                    btnSend.IsEnabled = true;
                    txtInput.IsReadOnly = false;
                    btnAddFile.IsEnabled = true;
                    btnReceiver.IsEnabled = true;
                    btnTxt.IsEnabled = true;
                }
        }
        #endregion

        #region 예약
        /// <summary>
        /// Resets the reserve boxes to now plus three minutes. AddMinutes carries over hour and
        /// day, so 23:58 gives 00:01 of the next day with the date boxes moved on too.
        /// </summary>
        void InitReserveTime()
        {
            string[] tempTime;
            DateTime tempDate = DateTime.Now;

            tempDate = tempDate.AddMinutes(3);
            tempTime = tempDate.ToString("yyyy-MM-dd-HH-mm").Split('-');

            txtYear.Text = tempTime[0];
            txtMonth.Text = tempTime[1];
            txtDay.Text = tempTime[2];
            txtHour.Text = tempTime[3];
            txtMinute.Text = tempTime[4];
        }

        #endregion

        #region 보내기
        /// <summary>
        /// Entry point for every send action. It builds paramDic and resolves recipients, then
        /// takes one of three paths: with no files it sends at once; with only original attachments
        /// it sends with m_fileId; with local files it opens the upload form and sends from its
        /// close event. Each path sends through SendBg.
        /// </summary>
        private void SetSendMsg()
        {
            try
            {
                // The button state, SendCondition and SendBg.IsBusy together stop a second send
                // while one is uploading or running; SendCondition shows its own notice when it
                // fails.
                if (btnSend.IsEnabled && SendCondition() && !SendBg.IsBusy)
                {
                    // Modifying without a reservation means sending now. Cancel stops here. OK
                    // clears IsModifyMode, so the worker sends no msgId and the completion handler
                    // appends a new message.
                    if (IsModifyMode && chkReserve.IsChecked == false)
                    {
                        if (MsgBox.Show(string.Empty, CysaRex.Properties.Resources.PostWriteCtrl_Immediately_Sent, MsgBoxForm.MsgShow.OkOrCancel, m_parent) == DialogResult.Cancel)
                            return;
                        else
                            IsModifyMode = false;
                    }

                    // Flags go as "Y" or "N" from the checkboxes; linkMsgId is empty unless
                    // SetReplyMode set it.
                    string txt = txtInput.Text;
                    Dictionary<string, string> paramDic = new Dictionary<string, string>();
                    paramDic["linkMsgId"] = replMsgId;
                    paramDic["content"] = txt;
                    paramDic["secuYn"] = chkSecu.IsChecked == true ? "Y" : "N";
                    paramDic["receiptYn"] = chkRecv.IsChecked == true ? "Y" : "N";

                    // ParseExact needs exactly twelve digits, four for the year and two for each
                    // other box. A malformed value throws into the catch below, which shows the
                    // generic failure notice.
                    if (chkReserve.IsChecked == true)
                    {
                        string tempTime = string.Format("{0}{1}{2}{3}{4}", txtYear.Text, txtMonth.Text, txtDay.Text, txtHour.Text, txtMinute.Text);
                        // The reserve time must be at least three minutes after the current
                        // minute; both are read as times, so an hour or day boundary between them
                        // counts as the minutes it is.
                        if (DateTime.ParseExact(tempTime, "yyyyMMddHHmm", null) < DateTime.ParseExact(DateTime.Now.ToString("yyyyMMddHHmm"), "yyyyMMddHHmm", null).AddMinutes(3))
                        {
                            MsgBox.Show(string.Empty, CysaRex.Properties.Resources.PostWriteWin_TimeLimit, MsgBoxForm.MsgShow.Ok, m_parent);
                            InitReserveTime();
                            return;
                        }

                        // Appends zero seconds, making a 14-digit yyyyMMddHHmmss string; without a
                        // reservation the key is sent empty.
                        paramDic["reserveDate"] = tempTime + "00";
                    }
                    else paramDic["reserveDate"] = string.Empty;

                    //체크해야할 그룹 빈 문자열로 초기화
                    string compSeq = string.Empty;
                    string deptSeq = string.Empty;
                    string posSeq = string.Empty;

                    //받는사람 Seq는 empSeq를 기준으로한다.
                    List<string> list = new List<string>();
                    // Entries of type "u" are used as employee seqs as they are.
                    list.AddRange(RecvListBox.Items.OfType<PostReceiver>().Where(r => r.InfoType == "u").Select(r => r.InfoSeq));

                    // Other types are joined as a quoted list, so two entries give 'A', 'B'. Each
                    // list goes with its type letter to SelDeptPathEmp, and the employees it
                    // returns are added.
                    compSeq = string.Join(", ", RecvListBox.Items.OfType<PostReceiver>().Where(r => r.InfoType == "c").Select(r => "'" + r.InfoSeq + "'"));
                    deptSeq = string.Join(", ", RecvListBox.Items.OfType<PostReceiver>().Where(r => r.InfoType == "b").Select(r => "'" + r.InfoSeq + "'"));
                    posSeq = string.Join(", ", RecvListBox.Items.OfType<PostReceiver>().Where(r => r.InfoType == "d").Select(r => "'" + r.InfoSeq + "'"));
                    if (!string.IsNullOrEmpty(compSeq))
                    {
                        IEnumerable<string> empCollection = CysaRex.DB.Org.Emp.SelDeptPathEmp("c", compSeq).Select(r => r.EmpSeq);
                        if (empCollection != null && empCollection.Count() > 0) list.AddRange(empCollection);
                    }
                    if (!string.IsNullOrEmpty(deptSeq))
                    {
                        IEnumerable<string> empCollection = CysaRex.DB.Org.Emp.SelDeptPathEmp("b", deptSeq).Select(r => r.EmpSeq);
                        if (empCollection != null && empCollection.Count() > 0) list.AddRange(empCollection);
                    }
                    if (!string.IsNullOrEmpty(posSeq))
                    {
                        IEnumerable<string> empCollection = CysaRex.DB.Org.Emp.SelDeptPathEmp("d", posSeq).Select(r => r.EmpSeq);
                        if (empCollection != null && empCollection.Count() > 0) list.AddRange(empCollection);
                    }

                    // If resolving leaves no employee ids, nothing is sent and no notice is shown.
                    if (list.Count > 0)
                    {
                        Dictionary<string, object> agumentDic = new Dictionary<string, object>();
                        Dictionary<string, object> objDic = new Dictionary<string, object>();
                        // Distinct drops employees reached twice, for example one listed directly
                        // and also through a group.
                        objDic["recvEmpSeq"] = list.Distinct();

                        List<AddFileInfo> fileList = null;
                        this.Dispatcher.Invoke(new Action(() => {
                            fileList = fileListBox.Items.OfType<AddFileInfo>().ToList();
                        }));

                        if (fileList != null && fileList.Count > 0)
                        {
                            // Inputs are locked only on the file path, because the upload form
                            // stays open; the completion handler or the upload-failure branch
                            // unlocks them.
                            this.Dispatcher.Invoke(new Action(() =>
                            {
                                btnSend.IsEnabled = false;
                                txtInput.IsReadOnly = true;
                                btnAddFile.IsEnabled = false;
                                btnReceiver.IsEnabled = false;
                                btnTxt.IsEnabled = false;
                            }));

                            #region 전달모드일 때 첨부파일 처리(원본첨부파일 포함)
                            // Original attachments are the items with an empty FilePath. If some
                            // are kept but not all, an attach-save builds a new group holding the
                            // kept ones. If none are kept, m_fileId is cleared. If all are kept,
                            // the original m_fileId stays. Example: with 3 originals and one
                            // removed, fileLinkCnt is 2, which differs from 3, so the save runs
                            // with 2 entries.
                            if (OriginDetailInfo != null)
                            {
                                int fileLinkCnt = fileList.Count(f => string.IsNullOrEmpty(f.FilePath));
                                if (fileLinkCnt != 0 && OriginDetailInfo.fileInfoCollection.Count != fileLinkCnt)
                                {
                                    Dictionary<string, string> paramAttachDic = new Dictionary<string, string>();
                                    Dictionary<string, object> attachObjDic = new Dictionary<string, object>();
                                    paramAttachDic["fromPathSeq"] = "810";
                                    paramAttachDic["toPathSeq"] = "810";
                                    paramAttachDic["roomId"] = string.Empty;
                                    paramAttachDic["contentType"] = "1";
                                    // Each kept file is matched to its original by size string and
                                    // base name to recover fileSn. "report.pdf" with extension
                                    // ".pdf" is cut at the last ".pdf" to give "report"; with no
                                    // match, fileSn is null.
                                    attachObjDic["fileList"] = fileList.Where(f => string.IsNullOrEmpty(f.FilePath)).Select((f, index) => new FileSaveInfo()
                                    {
                                        fileId = m_fileId,
                                        chatId = string.Empty,
                                        fileExtsn = f.FileExtension,
                                        fileSize = f.FileSize.ToString(),
                                        originalFileName = f.FileExtension.Length > 0 ? f.FileNm.Remove(f.FileNm.LastIndexOf(f.FileExtension)) : f.FileNm,
                                        fileSn = OriginDetailInfo.fileInfoCollection.Where(of => of.fileSize == f.FileSize.ToString() && of.originalFileName == (f.FileExtension.Length > 0 ? f.FileNm.Remove(f.FileNm.LastIndexOf(f.FileExtension)) : f.FileNm)).Select(of => of.fileSn).FirstOrDefault()
                                   }).ToArray();
                                    Service.RequestService.AttachFileSaveRequest.SetAttachFile(paramAttachDic, attachObjDic);

                                    // The request puts its result into attachObjDic under this
                                    // key, and its fileId becomes the group used for this send.
                                    var result = attachObjDic["attachFileSaveResult"] as AttachFileSaveResult;

                                    m_fileId = result.fileId;
                                }
                                else if (fileLinkCnt == 0)
                                {
                                    m_fileId = string.Empty;
                                }
                            }
                            #endregion

                            // Only files with a local path go to the upload form, together with
                            // the current m_fileId.
                            if (fileList.Count(f => !string.IsNullOrEmpty(f.FilePath)) > 0)
                            {
                                fileList = fileList.Where(f => !string.IsNullOrEmpty(f.FilePath)).ToList();
                                FileUpDownForm fileForm = new FileUpDownForm(fileList, FileUpDownInfo.UploadPost, m_fileId);
                                fileForm.CloseEvt += delegate
                                {
                                    // A missing UploadFileId or any error code counts as failure.
                                    // OK offers a text-only send: the file list is cleared and
                                    // SendCondition runs again. If that fails, for example because
                                    // there is no text, or the user cancels, the inputs are
                                    // unlocked.
                                    if (string.IsNullOrEmpty(fileForm.UploadFileId) || !string.IsNullOrEmpty(fileForm.UploadErrorCode))
                                    {

                                        if (DialogResult.OK == MsgBox.Show(string.Empty, CysaRex.Properties.Resources.PostWriteCtrl_UploadFail_Msg, MsgBoxForm.MsgShow.OkOrCancel, m_parent))
                                        {
                                            fileListBox.Items.Clear();
                                            if (SendCondition())
                                            {
                                                paramDic["contentType"] = "0";
                                                paramDic["fileId"] = string.Empty;
                                                agumentDic["paramDic"] = paramDic;
                                                agumentDic["objDic"] = objDic;
                                                SendBg.RunWorkerAsync(agumentDic);
                                                return;
                                            }
                                        }

                                        this.Dispatcher.Invoke(new Action(() =>
                                        {
                                            btnSend.IsEnabled = true;
                                            txtInput.IsReadOnly = false;
                                            btnAddFile.IsEnabled = true;
                                            btnReceiver.IsEnabled = true;
                                            btnTxt.IsEnabled = true;
                                        }));

                                        return;
                                    }

                                    // Upload succeeded: contentType "1" with the fileId returned
                                    // by the upload form.
                                    paramDic["contentType"] = "1";
                                    paramDic["fileId"] = fileForm.UploadFileId;
                                    agumentDic["paramDic"] = paramDic;
                                    agumentDic["objDic"] = objDic;
                                    SendBg.RunWorkerAsync(agumentDic);
                                };

                                fileForm.Show(m_parent);
                            }
                            else
                            {
                                // Only original attachments remain: contentType follows whether
                                // m_fileId is set, and m_fileId is cleared once copied so a later
                                // send starts empty.
                                paramDic["contentType"] = string.IsNullOrEmpty(m_fileId) ? "0" : "1";
                                paramDic["fileId"] = m_fileId;
                                m_fileId = string.Empty;
                                agumentDic["paramDic"] = paramDic;
                                agumentDic["objDic"] = objDic;
                                SendBg.RunWorkerAsync(agumentDic);
                            }
                        }
                        else
                        {
                            paramDic["contentType"] = "0";
                            paramDic["fileId"] = string.Empty;
                            agumentDic["paramDic"] = paramDic;
                            agumentDic["objDic"] = objDic;
                            SendBg.RunWorkerAsync(agumentDic);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("SetSendMsg", GetType().Name, ex);
                MsgBox.Show(string.Empty, "Failed send message.", MsgBoxForm.MsgShow.Ok, null);
            }
        }

        /// <summary>
        /// Shows a notice and returns false at the first failing check. Text longer than 6000
        /// characters is cut to 6000 and still fails, so the user sees the cut text before sending
        /// again. The file checks run over the whole list, because SetFile checks one batch at a
        /// time and original attachments never pass through it.
        /// </summary>
        private bool SendCondition()
        {
            if (RecvListBox.Items.Count == 0)
            {
                MsgBox.Show(string.Empty, CysaRex.Properties.Resources.PostWriteWin_Check_RecvUser, MsgBoxForm.MsgShow.Ok, m_parent);
                return false;
            }

            if (fileListBox.Items.Count == 0 && string.IsNullOrWhiteSpace(txtInput.Text))
            {
                MsgBox.Show(string.Empty, CysaRex.Properties.Resources.PostWriteWin_Check_Contents, MsgBoxForm.MsgShow.Ok, m_parent);
                return false;
            }

            // For example, 6,010 characters become the first 6,000, and the send stops here once.
            if (txtInput.Text.Length > 6000)
            {
                MsgBox.Show(string.Empty, CysaRex.Properties.Resources.PostWriteWin_TextLengthLimit, MsgBoxForm.MsgShow.Ok, m_parent);
                txtInput.Text = txtInput.Text.Remove(6000);
                return false;
            }

            //첨부파일 업로드 조건 체크
            if (fileListBox.Items.Count > 0)
            {
                // The count limit applies to the whole list here, so two batches of 3 under a
                // limit of 5 fail at send time.
                if (Info.OptionInfo.MsgLimitedTotalCnt > 0 && fileListBox.Items.Count > Info.OptionInfo.MsgLimitedTotalCnt)
                {
                    MsgBox.Show(string.Empty, string.Format(CysaRex.Properties.Resources.PostWriteWin_FileCntOvereat, Info.OptionInfo.MsgLimitedTotalCnt), MsgBoxForm.MsgShow.Ok, m_parent);
                    return false;
                }

                //전체 첨부파일 업로드 용량 체크
                long selectedCapacity = fileListBox.Items.OfType<AddFileInfo>().Sum(f => f.FileSize);
                // Same megabyte-to-byte conversion as in SetFile, applied to every listed file
                // including original attachments.
                if (Info.OptionInfo.MsgLimitedTotalSize > 0 && selectedCapacity > Info.OptionInfo.MsgLimitedTotalSize * 1048576)
                {
                    MsgBox.Show(string.Empty, string.Format(CysaRex.Properties.Resources.PostWriteWin_FileSizeOvereat, Info.OptionInfo.MsgLimitedTotalSize), MsgBoxForm.MsgShow.Ok, m_parent);
                    return false;
                }

                //최대 첨부파일 업로드 단건 용량 체크
                if (Info.OptionInfo.MsgLimitedSizePerUnit > 0)
                {
                    if (fileListBox.Items.OfType<AddFileInfo>().Where(f => f.FileSize > Info.OptionInfo.MsgLimitedSizePerUnit * 1048576).Select(f => f.FileNm).Count() > 0)
                    {
                        MsgBox.Show(string.Empty, string.Format(CysaRex.Properties.Resources.PostWriteWin_FileSizeOvereatPerUnit, Info.OptionInfo.MsgLimitedSizePerUnit), MsgBoxForm.MsgShow.Ok, m_parent);
                        return false;
                    }
                }

                // Original attachments carry FileExtension "." + fileExtsn, so dropping the first
                // character gives the bare extension for them too.
                if (Info.OptionInfo.UseMsgExtensionRule)
                {
                    //IsMsgExtLimit  : 제한 확장자 여부(TRUE : 제한 확장자, FALSE : 허용 확장자)
                    IEnumerable<string> extList = fileListBox.Items.OfType<AddFileInfo>().Select(f => f.FileExtension.Remove(0, 1).ToLower());
                    // In limit mode the offending files are those whose extension is listed; in
                    // allow mode they are those whose extension is not listed.
                    IEnumerable<string> showList = Info.OptionInfo.IsMsgExtLimit ?
                                                        extList.Where(f => Info.OptionInfo.MsgExtensionList.Any(f2 => f2 == f))
                                                      : extList.Where(f => !Info.OptionInfo.MsgExtensionList.Any(f2 => f2 == f));
                    if (showList != null && showList.Count() > 0)
                    {
                        MsgBox.Show(string.Empty, string.Format( "{0}\n[{1}: {2}]",
                                                                  Info.OptionInfo.IsMsgExtLimit == true ? "! " + CysaRex.Properties.Resources.제한된_확장자 : "! " + CysaRex.Properties.Resources.허용되지_않은_확장자
                                                                , Info.OptionInfo.IsMsgExtLimit == true ? CysaRex.Properties.Resources.제한확장자 : CysaRex.Properties.Resources.허용확장자
                                                                , string.Join(", ", Info.OptionInfo.MsgExtensionList))
                                                                , MsgBoxForm.MsgShow.Ok, m_parent);
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Opens a multi-select file dialog, in the configured fixed folder when that option is on,
        /// and passes the chosen paths to SetFile. Any exception is shown with its message and
        /// stack trace.
        /// </summary>
        private void FileAdd_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Multiselect = true;
                dlg.RestoreDirectory = true;
                //고정폴더경로 옵션이 true면 파일선택창을 오픈했을 시 옵션에서 설정한 고정폴더경로에 해당하는 폴더가 첨부된 채로 창 열림
                if(Info.OptionInfo.UseFixedFolderPath)dlg.InitialDirectory = Info.OptionInfo.FixedFolderPath;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    SetFile(dlg.FileNames);
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(string.Format("{0}\n{1}", ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// Disables btnTxt while the phrase form is open and re-enables it when the form closes,
        /// whatever the result.
        /// </summary>
        private void TxtFormat_Click(object sender, RoutedEventArgs e)
        {
            btnTxt.IsEnabled = false;
            CommonForm form = new CommonForm();
            form.CommonTextClosedEvt += delegate
            {
                if (form.DialogResult == DialogResult.OK)
                {
                    // With no selection, a zero-length selection at the caret makes the assignment
                    // insert the phrase there; with a selection, the phrase replaces it.
                    var caretIdx = txtInput.CaretIndex;
                    
                    if (string.IsNullOrEmpty(txtInput.SelectedText))
                    {
                        txtInput.Select(caretIdx, 0);
                    }

                    txtInput.SelectedText = form.TxtFormatVal;

                    // The phrase form can ask to send right after inserting, which goes through
                    // the same checks as the send button.
                    if (form.IsSend)
                    {
                        SetSendMsg();
                    }
                }

                btnTxt.IsEnabled = true;
            };

            form.Show(m_parent);
        }

        #region Drag Event
        private void Send_Click(object sender, RoutedEventArgs e)
        {
            SetSendMsg();
        }

        #region 파일첨부
        /// <summary>
        /// Offers Copy for file drops and for the Emp, EmpList and SelectedNodes formats. With
        /// uploads turned off by the common option, no effect is set for any format.
        /// </summary>
        private void Drag_Enter(object sender, DragEventArgs e)
        {
            if (Info.OptionInfo.UseCommonOpt && Info.OptionInfo.UseMsgUpload == false) return;

            if (e.Data.GetDataPresent(System.Windows.DataFormats.FileDrop) || e.Data.GetDataPresent("Emp") || e.Data.GetDataPresent("EmpList") || e.Data.GetDataPresent("SelectedNodes"))
            {
                Common.WriteDebugLog("Drag_Enter", "PostWrite");
                e.Effects = System.Windows.DragDropEffects.Copy | System.Windows.DragDropEffects.Scroll;
            }
        }

        /// <summary>
        /// The first matching format wins. A file drop whose paths all fail File.Exists ends
        /// without trying other formats. With uploads turned off, the early return also ignores
        /// recipient drops.
        /// </summary>
        private void Drag_Drop(object sender, DragEventArgs e)
        {
            if (Info.OptionInfo.UseCommonOpt && Info.OptionInfo.UseMsgUpload == false) return;

            e.Handled = true;

            CysaRex.Service.Common.WriteDebugLog("Drag_Drop", "PostWrite");

            if (e.Data.GetDataPresent(System.Windows.DataFormats.FileDrop))
            {
                string[] file = (string[])e.Data.GetData(System.Windows.DataFormats.FileDrop);
                // File.Exists is false for directories, so dropped folders are left out.
                file = file.Where(f => File.Exists(f)).ToArray();

                if (file.Length != 0)
                {
                    SetFile(file);
                    return;
                }
            }

            #region Main 메시지창 드래그
            else if (e.Data.GetDataPresent("MultiList"))
            {
                // Each MultiList element may be an employee list or an org-node list; any other
                // element is ignored.
                var dataList = e.Data.GetData("MultiList") as List<object>;
                if (dataList != null)
                {
                    foreach (var obj in dataList)
                    {
                        if (obj is List<CysaRex.DB.Org.Emp>)
                        {
                            var empList = obj as List<CysaRex.DB.Org.Emp>;
                            if (empList != null)
                            {
                                if (empList.Count == 1)
                                {
                                    var emp = empList.FirstOrDefault();
                                    var item = RecvListBox.Items.OfType<PostReceiver>().FirstOrDefault(r => r.InfoSeq == emp.EmpSeq);
                                    if (item == null)
                                    {
                                        SetRecvList(new List<PostReceiver>() { SetReceiver(emp) });
                                    }
                                }
                                else
                                {
                                    // A single employee is skipped if any recipient has the same
                                    // InfoSeq. A larger list compares "u|" + EmpSeq keys against
                                    // "InfoType|InfoSeq" of the current recipients, re-reading the
                                    // list for each candidate.
                                    var checkRecv = RecvListBox.Items.OfType<PostReceiver>().Select(r => r.InfoType + "|" + r.InfoSeq);
                                    var postReceiverList = empList.Where(r => !checkRecv.Contains("u|" + r.EmpSeq)).Select(i => SetReceiver(i));
                                    SetRecvList(postReceiverList);
                                }
                            }
                        }
                        else
                        {
                            var nodeList = obj as List<CysaRex.Info.TreeOrgNodeInfo>;
                            if (nodeList != null)
                            {
                                var checkRecv = RecvListBox.Items.OfType<PostReceiver>().Select(r => r.InfoType + "|" + r.InfoSeq);
                                // Node keys are built from Tag and Name, the same fields
                                // SetReceiver copies into InfoType and InfoSeq, so nodes already
                                // present, or repeated in this drop, are added once.
                                var postReceiverList = nodeList.Where(r => !checkRecv.Contains(r.Tag + "|" + r.Name)).Select(r => SetReceiver(r));
                                SetRecvList(postReceiverList);
                            }
                        }
                    }
                }
            }
            else if (e.Data.GetDataPresent("Emp"))
            {
                var item = e.Data.GetData("Emp") as CysaRex.DB.Org.Emp;
                if (item != null)
                {
                    var recvItem = RecvListBox.Items.OfType<PostReceiver>().FirstOrDefault(r => r.InfoSeq == item.EmpSeq);
                    if (recvItem == null)
                    {
                        SetRecvList(new List<PostReceiver>() { SetReceiver(item) });
                    }
                }
            }
            else if (e.Data.GetDataPresent("EmpList"))
            {
                var empList = e.Data.GetData("EmpList") as List<CysaRex.DB.Org.Emp>;
                if (empList != null)
                {
                    var checkRecv = RecvListBox.Items.OfType<PostReceiver>().Select(r => r.InfoType + "|" + r.InfoSeq);
                    var postReceiverList = empList.Where(r => !checkRecv.Contains("u|" + r.EmpSeq)).Select(i => SetReceiver(i));
                    SetRecvList(postReceiverList);
                }
            }
            else if (e.Data.GetDataPresent("SelectedNodes"))
            {
                var nodeList = e.Data.GetData("SelectedNodes") as List<CysaRex.Info.TreeOrgNodeInfo>;
                if (nodeList != null)
                {
                    var checkRecv = RecvListBox.Items.OfType<PostReceiver>().Select(r => r.InfoType + "|" + r.InfoSeq);
                    var postReceiverList = nodeList.Where(r => !checkRecv.Contains(r.Tag + "|" + r.Name)).Select(r => SetReceiver(r));
                    SetRecvList(postReceiverList);
                }
            }
            #endregion
        }

        /// <summary>
        /// Leaves InfoType unset and looks up presence by EmpSeq.
        /// </summary>
        private PostReceiver SetReceiver(CysaRex.DB.Org.Emp _emp)
        {
            return new PostReceiver { InfoSeq = _emp.EmpSeq, InfoNm = _emp.EmpName, UserState = Info.UserInfo.GetUserState(_emp.EmpSeq) };
        }

        /// <summary>
        /// Keeps the presence state that came with the message details rather than looking it up
        /// again.
        /// </summary>
        private PostReceiver SetReceiver(RecvEmpInfo _emp)
        {
            return new PostReceiver { InfoSeq = _emp.empSeq, InfoNm = _emp.EmpNm, UserState = _emp.UserState };
        }

        private PostReceiver SetReceiver(TreeNode node)
        {
            return new PostReceiver { InfoType = node.Tag as string, InfoSeq = node.Name, InfoNm = node.StateImageKey, UserState = Info.UserInfo.GetUserState(node.Name) };
        }

        /// <summary>
        /// The node's Tag becomes InfoType, Name becomes InfoSeq, and StateImageKey becomes the
        /// shown name.
        /// </summary>
        private PostReceiver SetReceiver(TreeOrgNodeInfo node)
        {
            return new PostReceiver { InfoType = node.Tag, InfoSeq = node.Name, InfoNm = node.StateImageKey, UserState = Info.UserInfo.GetUserState(node.Name) };
        }

        /// <summary>
        /// Copies a picker member as it is, with presence looked up by InfoSeq.
        /// </summary>
        private PostReceiver SetReceiver(MemberInfo mem)
        {
            return new PostReceiver { InfoType = mem.InfoType, InfoSeq = mem.InfoSeq, InfoNm = mem.InfoNm, UserState = Info.UserInfo.GetUserState(mem.InfoSeq) };
        }

        #endregion

        /// <summary>
        /// Changing Theme on the button theme object restyles btnSend through its DataContext.
        /// </summary>
        internal void ChangedTheme(SELECT_THEME theme)
        {
            m_btnTheme.Theme = theme;
        }

        /// <summary>
        /// Marks drag-over handled in the preview phase, so the text box's own drag handling does
        /// not run; skipped when uploads are off.
        /// </summary>
        private void txtInput_PreviewDragOver(object sender, DragEventArgs e)
        {
            if (Info.OptionInfo.UseCommonOpt && Info.OptionInfo.UseMsgUpload == false) return;

            e.Handled = true;
        }

        #endregion

        #region Receiver Control 영역
        /// <summary>
        /// Opens the picker with the current recipients. On OK with a member list, the whole list
        /// is replaced, even by an empty one. On cancel it is kept. The button is re-enabled in
        /// both cases, through the dispatcher if the close event comes from another thread.
        /// </summary>
        private void btnReceiver_Click(object sender, RoutedEventArgs e)
        {
            btnReceiver.IsEnabled = false;
            Win_Add.AddForm addForm = new Win_Add.AddForm(Win_Add.AddType.Post);
            if (RecvListBox.Items.Count > 0) addForm.MemberList = RecvListBox.Items.OfType<PostReceiver>().Select(r => new MemberInfo { InfoType = r.InfoType, InfoSeq = r.InfoSeq, InfoNm = r.InfoNm, UserState = r.UserState }).ToList();

            addForm.AddFormClosedEvt += delegate(bool secret)
            {
                if (addForm.DialogResult == DialogResult.OK && addForm.MemberList != null)
                {
                    RemoveUser(true);
                    if (addForm.MemberList.Count > 0)
                    {
                        var postReceiverList = addForm.MemberList.Select(u => SetReceiver(u));
                        SetRecvList(postReceiverList);
                    }
                }

                if (!this.Dispatcher.CheckAccess())
                {
                    this.Dispatcher.Invoke(new Action(() => {
                        btnReceiver.IsEnabled = true;
                    }));
                }
                else
                {
                    btnReceiver.IsEnabled = true;
                }
            };

            addForm.Show(m_parent);
        }

        /// <summary>
        /// A left click on the recipient list clears its selection.
        /// </summary>
        private void RecvListBox_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            RecvListBox.SelectedItem = null;
        }
        #endregion

        #region Control 조작
        /// <summary>
        /// Adds members whose "InfoType|InfoSeq" key is not already present. Both queries are lazy,
        /// so a member repeated in memList is added once. Example: with "u|100" listed, incoming
        /// u/100 and b/7 add only b/7.
        /// </summary>
        public void SetFilterRecvList(IEnumerable<MemberInfo> memList)
        {
            var checkRecv = RecvListBox.Items.OfType<PostReceiver>().Select(r => r.InfoType + "|" + r.InfoSeq);
            var postReceiverList = memList.Where(r => !checkRecv.Contains(r.InfoType + "|" + r.InfoSeq)).Select(r => SetReceiver(r));
            SetRecvList(postReceiverList);
        }


        /// <summary>
        /// Loads reply recipients and records the replied message id. Reply-all takes every
        /// recipient except the sender and the current user, then appends the sender last; if the
        /// current user was the sender, they are added back through that append.
        /// </summary>
        public void SetReplyMode(MsgDetailInfo msgInfo, bool bAll)
        {
            OriginDetailInfo = null;

            if (bAll)
            {
                var postReceiverList = msgInfo.recvEmpSeqCollection.Where(r => r.empSeq != msgInfo.sendEmpSeq && r.empSeq != UserInfo.loginInfo.empSeq).Select(r => SetReceiver(r)).ToList();
                postReceiverList.Add(new PostReceiver { InfoNm = msgInfo.SendEmpNm, InfoSeq = msgInfo.sendEmpSeq, UserState = msgInfo.UserState });
                SetRecvList(postReceiverList);
            }
            else
            {
                SetRecvList(new List<PostReceiver>() { new PostReceiver { InfoNm = msgInfo.SendEmpNm, InfoSeq = msgInfo.sendEmpSeq, UserState = msgInfo.UserState } });
            }

            replMsgId = msgInfo.msgId;

            // The original is quoted into the body only when the saved reply-info setting is on.
            if (DB.SettingInfo.AppSettingInfo != null && DB.SettingInfo.AppSettingInfo.HAS_REPLY_INFO == true)
            {
                txtInput.Text = string.Format(CysaRex.Properties.Resources.PostWriteWin_Reply_Contents, msgInfo.SendEmpNm, msgInfo.GetSenderDutyOrPosition(), msgInfo.SenderLoginId, msgInfo.createDate, msgInfo.content);
            }
        }

        /// <summary>
        ///메시지 수정 처리 
        /// </summary>
        /// <param name="info"></param>
        public void SetModifyMode(MsgDetailInfo info)
        {
            // Loads a stored message for editing, keeping a clone as OriginDetailInfo for
            // attachment reconciliation. With uploads turned off, attachments are hidden, none are
            // loaded, and the notice is armed for when the control becomes visible.
            IsModifyMode = true;
            MsgID = info.msgId;
            OriginDetailInfo = info.Clone() as MsgDetailInfo;

            //[첨부파일 사용] 에 대한 정보보호 옵션 false일 경우에 대한 flag변수
            if (Info.OptionInfo.UseMsgUpload == false)
            {
                info.IsFile = Visibility.Collapsed;
                IsMsgUploadAlarm = true;
            }

            IEnumerable<PostReceiver> postReceiverList = info.recvEmpSeqCollection.Select(r => SetReceiver(r));
            SetRecvList(postReceiverList);
            txtInput.Text = info.content;
            chkReserve.IsChecked = info.IsReserveMsg;
            chkSecu.IsChecked = info.IsSecu == Visibility;
            chkRecv.IsChecked = info.IsReceipt == Visibility;
            // The first twelve characters of originCreateDate fill the boxes as yyyyMMddHHmm;
            // characters 8–9 are the hour and 10–11 the minute.
            txtYear.Text = info.originCreateDate.Substring(0, 4);
            txtMonth.Text = info.originCreateDate.Substring(4, 2);
            txtDay.Text = info.originCreateDate.Substring(6, 2);
            txtHour.Text = info.originCreateDate.Substring(8, 2);
            txtMinute.Text = info.originCreateDate.Substring(10, 2);
            if (info.IsFile == Visibility.Visible)
            {
                // Original attachments are added with no FilePath, which is how SetSendMsg tells
                // them from local files. fileSize is parsed as Int64, so a non-numeric size
                // throws.
                foreach (Service.ResponseService.FileInfo fileInfo in info.fileInfoCollection)
                {
                    string ext = "." + fileInfo.fileExtsn;
                    AddFileInfo file = new AddFileInfo();
                    file.FileExtension = ext;
                    file.FileNm = fileInfo.originalFileName + ext;
                    file.FileSize = Int64.Parse(fileInfo.fileSize);
                    file.FileSn = fileInfo.fileSn;
                    file.fileDelYn = fileInfo.fileDelYn;
                    fileListBox.Items.Add(file);
                }
                txtFileSize.Text = fileListBox.Items.OfType<AddFileInfo>().Sum(f => f.FileSize).ToString();
                // The group id is taken from the first attachment and reused when sending.
                m_fileId = info.fileInfoCollection[0].fileId;
            }
        }

        /// <summary>
        /// 포워드 처리
        /// </summary>
        public void SetForwardMode(MsgDetailInfo info, bool bFwd)
        {
            // Loads a message to forward. With bFwd false, recipients and body are copied as they
            // are; with bFwd true, the body becomes a quote and recipients are left to the user.
            // Attachments load unless uploads are turned off.
            OriginDetailInfo = info.Clone() as MsgDetailInfo;

            //[첨부파일 사용] 에 대한 정보보호 옵션 false일 경우에 대한 flag변수
            if (Info.OptionInfo.UseMsgUpload == false && info.fileInfoCollection.Count > 0)
            {
                info.IsFile = Visibility.Collapsed;
                IsMsgUploadAlarm = true;
            }

            if (!bFwd)
            {
                IEnumerable<PostReceiver> postReceiverList = info.recvEmpSeqCollection.Select(r => SetReceiver(r));
                SetRecvList(postReceiverList);
                txtInput.Text = info.content;
            }
            else
            {
                txtInput.Text = string.Format(CysaRex.Properties.Resources.PostWriteWin_Reply_Contents, info.SendEmpNm, info.GetSenderDutyOrPosition(), info.SenderLoginId, info.createDate, info.content);
            }

            if (info.IsFile == Visibility.Visible)
            {
                // Unlike modify mode, FileSn is not copied here; SetSendMsg recovers it by
                // matching size and name.
                foreach (Service.ResponseService.FileInfo fileInfo in info.fileInfoCollection)
                {
                    string ext = "." + fileInfo.fileExtsn;
                    AddFileInfo file = new AddFileInfo();
                    file.FileExtension = ext;
                    file.FileNm = fileInfo.originalFileName + ext;
                    file.FileSize = Int64.Parse(fileInfo.fileSize);
                    file.fileDelYn = fileInfo.fileDelYn;

                    fileListBox.Items.Add(file);
                }
                txtFileSize.Text = fileListBox.Items.OfType<AddFileInfo>().Sum(f => f.FileSize).ToString();
                m_fileId = info.fileInfoCollection[0].fileId;
            }
        }

        /// <summary>
        /// True when anything was written or attached, whether text that is not blank or a listed
        /// file.
        /// </summary>
        public bool GetPostStatus()
        {
            return fileListBox.Items.Count > 0 || string.IsNullOrWhiteSpace(txtInput.Text) == false;
        }
        #endregion

        #region 예약발송
        private void chkReserve_Checked(object sender, RoutedEventArgs e)
        {
            // Fills the boxes with now plus three minutes and sets each box's lower bound: the
            // current year, then the fixed values for the other fields.
            if (chkReserve.IsChecked == true)
            {
                string[] tempTime;
                DateTime tempDate = DateTime.Now;

                tempDate = tempDate.AddMinutes(3);
                tempTime = tempDate.ToString("yyyy-MM-dd-HH-mm").Split('-');
                txtYear.Text = tempTime[0];
                txtMonth.Text = tempTime[1];
                txtDay.Text = tempTime[2];
                txtHour.Text = tempTime[3];
                txtMinute.Text = tempTime[4];

                txtYear.MinVal = int.Parse(tempTime[0]);
                txtMonth.MinVal = 1;
                txtDay.MinVal = 1;
                txtHour.MinVal = 1;
                txtMinute.MinVal = 0;

                // With English as the native language, the year box and its separator are taken
                // out of positions 1–2 and reinserted at 4–5. The year then follows the next date
                // box, with both separators reading "/". The Name check on child 1 keeps the
                // reordering from repeating when the box is checked again.
                var dateDockPanel = dockReserve.Children[1] as Item.NumericTextBox;
                if (dateDockPanel.Name == "txtYear" && UserInfo.loginInfo.nativeLangCode == "en")
                {
                    var tempYear = dockReserve.Children[2] as TextBlock;
                    var tempMonth = dockReserve.Children[4] as TextBlock;
                    tempYear.Text = "/";
                    tempMonth.Text = "/";
                    dockReserve.Children.RemoveRange(1, 2);
                    dockReserve.Children.Insert(4, tempYear);
                    dockReserve.Children.Insert(5, dateDockPanel);
                }
            }
        }

        /// <summary>
        /// Increments the selected box; if none is selected, the first click only selects the year
        /// box.
        /// </summary>
        private void numericUp_Click(object sender, RoutedEventArgs e)
        {
            var item = dockReserve.Children.OfType<NumericTextBox>().FirstOrDefault(t => t.IsSelected);
            if(item != null)
            {
                IncreaseNumeric(item);
            }
            else
            {
                date_PreviewMouseLeftButtonDown(txtYear, null);
            }
        }

        private void numericDown_Click(object sender, RoutedEventArgs e)
        {
            var item = dockReserve.Children.OfType<NumericTextBox>().FirstOrDefault(t => t.IsSelected);
            if (item != null)
            {
                DecreaseNumeric(item);
            }
            else
            {
                date_PreviewMouseLeftButtonDown(txtYear, null);
            }
        }

        /// <summary>
        /// Hands focus back to the selected box after an arrow button click, so arrow keys keep
        /// working on it.
        /// </summary>
        private void numericButton_MouseUp(object sender, MouseButtonEventArgs e)
        {
            var item = dockReserve.Children.OfType<NumericTextBox>().FirstOrDefault(t => t.IsSelected);
            if (item != null)
            {
                item.Focus();
            }
        }

        private void txtYear_LostFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            ReleaseReserveDate(txtYear, e.NewFocus);
        }

        private void txtMonth_LostFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            ReleaseReserveDate(txtMonth, e.NewFocus);
        }

        private void txtDay_LostFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            ReleaseReserveDate(txtDay, e.NewFocus);
        }

        private void txtHour_LostFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            ReleaseReserveDate(txtHour, e.NewFocus);
        }

        private void txtMinute_LostFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            ReleaseReserveDate(txtMinute, e.NewFocus);
        }

        /// <summary>
        /// Focus moving to an arrow button keeps the box selected; anywhere else, the text is
        /// re-parsed, written back through SetText, and the selection cleared.
        /// </summary>
        private void ReleaseReserveDate(NumericTextBox txtBox, IInputElement element)
        {
            //Up, Down 버튼이 아닐 경우
            if(element is ImgRepeatButton == false)
            {
                txtBox.SetText(int.Parse(txtBox.Text));
                txtBox.IsSelected = false;
            }
        }

        /// <summary>
        /// Clears the selection of any other box, so one reserve box is selected at a time.
        /// </summary>
        private void OldSelectedReserveDate(NumericTextBox txtBox)
        {
            var item = dockReserve.Children.OfType<NumericTextBox>().FirstOrDefault(t => t != txtBox && t.IsSelected);
            if(item != null)
            {
                item.SetText(int.Parse(item.Text));
                item.IsSelected = false;
            }
        }

        /// <summary>
        /// 텍스트박스의 넘버값 증가
        /// </summary>
        /// <param name="txt">증가할 TextBox</param>
        private void IncreaseNumeric(NumericTextBox txt)
        {
            // Parses the text, adds one and writes the value back through SetText; DecreaseNumeric
            // does the same with minus one.
            var index = int.Parse(txt.Text) + 1;
            txt.SetText(index);
        }

        /// <summary>
        /// 텍스트박스의 넘버값 감소
        /// </summary>
        /// <param name="txt">감소할 TextBox</param>
        private void DecreaseNumeric(NumericTextBox txt)
        {
            var index = int.Parse(txt.Text) - 1;
            txt.SetText(index);
        }

        /// <summary>
        /// Called with a null event argument by the arrow and key handlers; it only marks the box
        /// and clears the others.
        /// </summary>
        private void date_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var txt = sender as NumericTextBox;
            if (txt != null)
            {
                txt.IsSelected = true;
                OldSelectedReserveDate(txt);
            }
        }

        private void numericText_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            var txt = sender as NumericTextBox;
            if (e.Key == Key.Down)
            {
                DecreaseNumeric(txt);
            }
            else if (e.Key == Key.Up)
            {
                IncreaseNumeric(txt);
            }
        }

        /// <summary>
        /// Right and Left move the selection through TabIndex 0–4 and wrap, so 4 goes to 0 and 0
        /// goes to 4; this relies on the five boxes carrying those tab indexes.
        /// </summary>
        private void dockReserve_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if(e.Key == Key.Right)
            {
                var item = dockReserve.Children.OfType<NumericTextBox>().FirstOrDefault(t => t.IsSelected);
                if(item != null)
                {
                    int tabIndex = item.TabIndex == 4 ? 0 : item.TabIndex + 1;
                    item = dockReserve.Children.OfType<NumericTextBox>().FirstOrDefault(t => t.TabIndex == tabIndex);
                    if(item != null)
                    {
                        item.Focus();
                        date_PreviewMouseLeftButtonDown(item, null);
                    }
                }
            }
            else if(e.Key == Key.Left)
            {
                var item = dockReserve.Children.OfType<NumericTextBox>().FirstOrDefault(t => t.IsSelected);
                if (item != null)
                {
                    int tabIndex = item.TabIndex == 0 ? 4 : item.TabIndex - 1;
                    item = dockReserve.Children.OfType<NumericTextBox>().FirstOrDefault(t => t.TabIndex == tabIndex);
                    if (item != null)
                    {
                        item.Focus();
                        date_PreviewMouseLeftButtonDown(item, null);
                    }
                }
            }
        }
        #endregion

        #region 글자크기하게별
        /// <summary>
        /// Applies the stored font size to the input box; MsgFontSize_Click calls it after changing
        /// the option.
        /// </summary>
        public void ChangeMsgFontSize()
        {
            txtInput.FontSize = Info.OptionInfo.MsgFontSize;
        }
        #endregion

        #region Search
        /// <summary>
        /// Created on first access and bound to the search popup list; it is changed only on the UI
        /// thread through the dispatcher.
        /// </summary>
        public ObservableCollection<PopupSearchItem> UserCollection
        {
            get
            {
                if (m_userCollection == null) m_userCollection = new ObservableCollection<PopupSearchItem>();
                return m_userCollection;
            }
        }
        private ObservableCollection<PopupSearchItem> m_userCollection;
        private AutoResetEvent m_autoReset;
        /// <summary>
        /// Auto-reset, so each Set releases one waiting SetFindList and closes again.
        /// </summary>
        private AutoResetEvent AutoReset
        {
            get
            {
                if (m_autoReset == null)
                    m_autoReset = new AutoResetEvent(false);
                return m_autoReset;
            }
        }

        private BackgroundWorker m_bg;
        /// <summary>
        /// Search worker, created once with cancellation support; SetFindList cancels and restarts
        /// it.
        /// </summary>
        private BackgroundWorker BG
        {
            get
            {
                if (m_bg == null)
                {
                    m_bg = new BackgroundWorker();
                    m_bg.WorkerSupportsCancellation = true;
                    m_bg.DoWork += new DoWorkEventHandler(BG_DoWork);
                    m_bg.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BG_RunWorkerCompleted);
                }
                return m_bg;
            }
        }
        /// <summary>
        /// True while no search is waiting for the worker to finish. SetFindList clears it when it
        /// cancels, and BG_RunWorkerCompleted sets it again.
        /// </summary>
        bool bAuto = true;
        /// <summary>
        /// Makes the busy check and the cancel one step, so only one caller at a time cancels and
        /// waits.
        /// </summary>
        private readonly object findLock = new object();

        #region 검색쿼리
        /// <summary>
        /// 직원의 Name만 기준으로 검색하는 쿼리
        /// </summary>
        /// <param name="search">검색단어</param>
        /// <returns>검색단어에 해당하는 직원 조회 쿼리</returns>
        private string EmpNameQuery(string search)
        {
            return string.Format(
                                    @"select e.[emp_seq], em.[emp_name], Replace(dm.[path_name], '|', '-') as path_name, e.[pic_file_id],
                                   ifnull((select dp_name 
                                   from t_co_comp_duty_position_multi 
                                   where dp_seq = ed.[position_code]
                                   and comp_seq = ed.[comp_seq]
                                   and dp_type = 'POSITION'
                                   and lang_code = 'kr'),
                                   (select dp_name 
                                   from t_co_comp_duty_position_multi 
                                   where dp_seq = ed.[position_code]
                                   and dp_type = 'POSITION'
                                   and comp_seq = '0'
                                   and lang_code = 'kr')) as emp_position                             
                                   from t_co_emp_dept ed, t_co_emp e, t_co_emp_multi em,  t_co_dept_multi dm
                                   where em.[emp_name] like '%{0}%'
                                   and em.[emp_seq] = e.[emp_seq]
                                   and e.[emp_seq] = ed.[emp_seq]
                                   and e.[use_yn] = 'Y' and ed.[messenger_display_yn] = 'Y' and e.[messenger_use_yn] = 'Y'
                                   and ed.[main_dept_yn] = 'Y'
                                   and e.[main_comp_seq] = ed.[comp_seq]
                                   and ed.[dept_seq] = dm.[dept_seq]
                                   and em.[lang_code] = 'kr' and dm.[lang_code] = em.[lang_code] 
                                   order by em.[emp_name] limit 30",
                                (search ?? string.Empty).Replace("'", "''")
                                );
        }
        #endregion

        #region GetInfo
        private IEnumerable<Emp> GetOrgInfo(SQLiteDataAdapter adpt)
        {
            DataSet ds = new DataSet();
            adpt.Fill(ds);
            return GetEmp(ds);
        }

        private IEnumerable<Emp> GetEmp(DataSet ds)
        {
            var item = ds.Tables[0].AsEnumerable().Select(d => new Emp
            {
                EmpSeq = d.Field<string>("emp_seq"),
                EmpName = d.Field<string>("emp_name"),
                PathName = d.Field<string>("path_name"),
                Position = d.Field<string>("emp_position"),
                PicFileId = d.Field<string>("pic_file_id"),
            });
            ds.Dispose();
            return item;
        }
        #endregion

        #region 공통 이벤트
        /// <summary>
        /// Starts a search on each text change, except the one raised when RefNameTextBox clears
        /// the box.
        /// </summary>
        private void txtRecv_TextChanged(object sender, TextChangedEventArgs e)
        {
            //텍스트 변경시 리스트 조회(엔터키를 눌러서 추가한 타이핑값은 검색안함)
            if (_isAfterSearch)
            {
                _isAfterSearch = false;
                return;
            }
            SetFindList();
            if(!string.IsNullOrEmpty(txtRecv.Text))
            {
                SetFindList();
            }
        }

        private void BG_SetCancel(SQLiteDataAdapter adpt, DoWorkEventArgs e)
        {
            adpt.Dispose();
            e.Cancel = true;
        }

        /// <summary>
        /// SetFindList의 cancel을 통해 BG_DoWork에서 e.Cancel이 true 일 때 자동으로 호출되는 이벤트.
        /// </summary>
        /// <param name="sender">이벤트 핸들러 대상 객체</param>
        /// <param name="e">이벤트 핸들러에 전달되는 이벤트 데이터</param>
        private void BG_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled run, or any run while a search is waiting, releases the waiting search;
            // otherwise bAuto and the event are left as they were.
            if (e.Cancelled || !bAuto)
            {
                bAuto = true;
                AutoReset.Set();
            }
        }

        /// <summary>
        /// 검색쿼리 실행결과 반환
        /// </summary>
        /// <param name="sender">이벤트 핸들러 대상 객체</param>
        /// <param name="e">이벤트 핸들러에 전달되는 이벤트 데이터</param>
        private void BG_DoWork(object sender, DoWorkEventArgs e)
        {
            // Searches the org list on the worker thread, optionally merges saved search history,
            // and then adds the items to UserCollection one by one on the UI thread, checking for
            // cancellation between adds. It opens the popup when there are results and closes it
            // when there are none.
            try
            {
                // The argument is the trimmed box text. An empty string matches every employee
                // because Contains("") is true. Rows are kept where MainCompSeq equals CompSeq.
                // For each EmpSeq, the row sorting first by descending MainDeptYn is kept, then
                // results sort by name with OrderText breaking ties.
                var empName = e.Argument as string;

                // TopHistory로 필요한 정보 추출
                List<PopupSearchItem> listSearch = CysaRex.Info.UserInfo.OrgEmpList.Where(u => u.EmpName.ToLower().Contains(empName.ToLower()) && u.MainCompSeq == u.CompSeq)
                                                                                            .OrderByDescending(u => u.MainDeptYn)
                                                                                            .GroupBy(x => x.EmpSeq)
                                                                                            .Select(g => g.FirstOrDefault())
                                                                                            .OrderBy(o => o.EmpName)
                                                                                            .ThenBy(o => o.OrderText)
                                                                                            .Select(u => new PopupSearchItem() { Emp = u, IsSHistory = false, IsFirst = false, Title = string.Empty })
                                                                                            .ToList();
                // The full list is kept for scroll paging and the page offset restarts at 0; only
                // the first `end` (30) items are shown now.
                _searchList = listSearch;
                front = 0;
                if(listSearch != null)
                {
                    listSearch = listSearch.Take(end).ToList();
                }
                
                string currentSeq = string.Empty;
                string resultSeq = string.Empty;
                //<<<<<<<<<<<<<<<<<< 검색 히스토리 미러모드 설정일 경우 >>>>>>>>>>>>>>>>>>
                if(DB.SettingInfo.AppSettingInfo.USE_SEARCH_HISTORY)
                {
                    // History mode merges saved picks with the results. Typed text ranks history
                    // by selection count; an empty box ranks it by date. Any failure is logged and
                    // the plain results are kept.
                    try
                    {
                        //검색된 UI에서 텍스트박스 텍스트 리턴
                        string inputTxt = string.Empty;
                        this.Dispatcher.Invoke(new Action(() => {
                            inputTxt = txtRecv.Text.Trim();
                        }));

                        #region -- 히스토리 정보 추출 및 가공처리 --
                        // Reads saved history rows for this display and search type that match the
                        // search text.
                        var historyList = DataBase.GetSHistoryInfoByValue(System.IO.Path.Combine(DataBase.Dir, "BizboxADbVer1_36.sqlite"), SearchHistoryInfo.DSPType.TSEND_MSG, SearchHistoryInfo.SCHType.TMS, empName, true, "SEL_CNT");

                        IEnumerable<PopupSearchItem> searchList = null;

                        if (inputTxt != "")
                        {
                            searchList = historyList.Select(s => new
                                {
                                    Emp = CysaRex.Info.UserInfo.OrgEmpList.Where(o => o.EmpSeq == s.EmpSeq && o.MainCompSeq == o.CompSeq).OrderByDescending(u => u.MainDeptYn).FirstOrDefault(),
                                    SelCnt = s.SelCnt,
                                    EmpSeq = s.EmpSeq
                                })   //EmpSeq 당 MainDeptYn == "Y"인 값의 Emp가져오기 : 4건 => 2건 
                                .OrderByDescending(h => h.SelCnt)
                                .Select(s => new PopupSearchItem { Emp = s.Emp, IsSHistory = true, IsFirst = false, Title = string.Empty });
                        }
                        else if (CysaRex.DB.SettingInfo.AppSettingInfo.USE_SEARCH_HISTORY)
                        {
                            searchList = historyList.Select(s => new
                                {
                                    Emp = CysaRex.Info.UserInfo.OrgEmpList.Where(o => o.EmpSeq == s.EmpSeq && o.MainCompSeq == o.CompSeq).OrderByDescending(u => u.MainDeptYn).FirstOrDefault(),
                                    Date = s.Date,
                                    EmpSeq = s.EmpSeq
                                })   //EmpSeq 당 MainDeptYn == "Y"인 값의 Emp가져오기 : 4건 => 2건 
                                .OrderByDescending(h => h.Date)
                                .Select(s => new PopupSearchItem { Emp = s.Emp, IsFirst = false, Title = string.Empty }); 
                        }
                        #endregion
                        if (searchList != null)
                        {
                            // Drops history entries whose employee is no longer in the org list.
                            searchList = searchList.Where(u => u.Emp != null);

                            // Intersect uses PopupSearchItem's own equality; the items found are
                            // removed from the results so they are not shown twice.
                            List<PopupSearchItem> orgInfo = listSearch.Intersect(searchList).ToList();
                            foreach (var intersectPopup in orgInfo)
                            {
                                listSearch.Remove(intersectPopup);
                            }
                            // With overlap, currentSeq marks the first history entry and resultSeq
                            // the first remaining result, each heading its section. An empty box
                            // then shows history only; typed text shows history followed by the
                            // rest. With no overlap and an empty box, nothing is shown.
                            if (orgInfo.Count() > 0)
                            {
                                //현재목록(새로 조회된 4건) Emp 얻기
                                if (searchList.FirstOrDefault() != null) currentSeq = searchList.FirstOrDefault().Emp.EmpSeq;

                                //검색결과목록 Emp 얻기
                                if (listSearch.FirstOrDefault() != null) resultSeq = listSearch.FirstOrDefault().Emp.EmpSeq;

                                if (inputTxt == "") listSearch = searchList.ToList();
                                else listSearch = searchList.Union(listSearch).ToList();
                            }
                            else if (inputTxt == "") listSearch = null;
                        }
                        else listSearch = null;
                    }
                    catch (Exception ex)
                    {
                        CysaRex.Service.Common.WriteInfoLog("WritePort_BG", ex.Message);
                    }
                }

                //listSearch에 값이 있으면
                if (listSearch != null && listSearch.Count > 0)
                {
                    // The box text is read again and the popup list scrolled to the top before
                    // filling.
                    string inputTxt = string.Empty;
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        inputTxt = txtRecv.Text.Trim();
                        var queryScroll = CysaRex.Info.CommonUtils.GetVisualChild<ScrollViewer>(UserListBox);
                        if (queryScroll != null)
                        {
                            queryScroll.ScrollToTop();
                        }
                    }));

                    // With typed text of one character, the loop returns on its first item, so
                    // nothing is added and the popup is not opened.
                    bool guideTitleFlag = false;
                    //listSearch의 PopupSearchItem 객체를 UserCollection에 add 해준다.
                    foreach (var item in listSearch)
                    {
                        //검색단어가 입력되어있는 경우
                        if (inputTxt != "")
                        {
                            //검색단어의 글자수가 2글자 미만일 경우
                            if (inputTxt.Length < 2) return;
                            //검색단어가 변경되었는데 첫번째 조회된 문구가 Title이 있는 경우
                            if (!string.IsNullOrEmpty(currentSeq) && currentSeq == item.Emp.EmpSeq)
                            {
                                // The item matching currentSeq gets the current-list heading and
                                // the one matching resultSeq the result heading; with an empty
                                // box, the first history item gets the recent-list heading.
                                item.IsFirst = true;
                                item.FirstItemType = 0; //현재 목록 종류
                                item.Title = CysaRex.Properties.Resources.SearchPopupHistory_CurrentList; //현재 목록
                            }
                            if (guideTitleFlag || (!string.IsNullOrEmpty(resultSeq) && resultSeq == item.Emp.EmpSeq))
                            {
                                item.IsFirst = true;
                                item.FirstItemType = 1; //첫번째 목록 종류
                                item.Title = CysaRex.Properties.Resources.SearchPopupHistoory_ResultList; //검색결과 목록
                                guideTitleFlag = false;
                            }
                        }
                        else if (CysaRex.DB.SettingInfo.AppSettingInfo.USE_SEARCH_HISTORY && !string.IsNullOrEmpty(currentSeq) && currentSeq == item.Emp.EmpSeq)
                        {
                            item.IsFirst = true;
                            item.FirstItemType = 0; //현재 목록 종류
                            item.Title = CysaRex.Properties.Resources.SearchPopupHistory_RecentList; //최근검색분류
                        }

                        // Checking between adds lets a newer search start quickly; items already
                        // added stay until SetBgRun clears the collection.
                        if (BG.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }

                        // Each add goes through the dispatcher because the collection is bound to
                        // the popup list.
                        this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(()=> UserCollection.Add(item)));
                    }

                    //첫 번째 index로 설정후 shadow popup Visible true
                    this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        // The first item is preselected, so Enter in the search box picks it
                        // without any arrow key.
                        UserListBox.SelectedIndex = 0;
                        popup.IsOpen = true;
                    }));

                    if (BG.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                //listSearch가 null이면
                else
                {
                    // No results closes the popup.
                    this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(()=> popup.IsOpen = false));
                    if (BG.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and the run is reported as cancelled, so a search
                // waiting on it is released.
                e.Cancel = true;
                logger.Error(ex);
            }
        }

        /// <summary>
        /// 검색쿼리 실행함수
        /// </summary>
        private void SetFindList()
        {
            // Runs on a thread-pool thread so waiting never blocks the UI. If a search is running
            // and none is waiting, this call cancels it, waits for BG_RunWorkerCompleted to
            // signal, then starts a new one. If one is already waiting and the worker is still
            // busy, this call does nothing; the waiting search reads the latest text when it
            // starts.
            ThreadPool.QueueUserWorkItem(o =>
            {
                try
                {
                    bool wait = false;
                    lock (findLock)
                    {
                        if (BG.IsBusy && bAuto)
                        {
                            bAuto = false;
                            BG.CancelAsync();
                            wait = true;
                        }
                    }
                    if (wait)
                    {
                        // Blocks this thread-pool thread until BG_RunWorkerCompleted sees the
                        // run finish and signals.
                        AutoReset.WaitOne();
                        SetBgRun();
                    }
                    else if (!BG.IsBusy)
                    {
                        SetBgRun();
                    }
                }
                catch (Exception e)
                {
                    logger.Error(e);
                }
            });
        }

        /// <summary>
        /// UserCollection 초기화 및 BG_DoWork 인자값으로 보낼 값 처리해줌
        /// </summary>
        private void SetBgRun()
        {
            // Clears the popup items and reads the text on the UI thread, then starts the worker
            // only if it is idle.
            try
            {
                string find = string.Empty;
                this.Dispatcher.Invoke(new Action(() =>
                {
                    UserCollection.Clear();
                    find = txtRecv.Text.Trim();
                }));

                if (!BG.IsBusy)
                    BG.RunWorkerAsync(find);
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }

        /// <summary>
        /// Adds the picked employee unless a "u" recipient with the same seq exists, records the
        /// pick in history only when it is new, clears the search box without a new search, and
        /// closes the popup.
        /// </summary>
        private void RefNameTextBox(Emp emp)
        {
            _isAfterSearch = true;
            txtRecv.Clear();

            //중복대상 체크
            if (RecvListBox.Items.OfType<PostReceiver>().FirstOrDefault(r => r.InfoType == "u" && r.InfoSeq == emp.EmpSeq) == null)
            {
                SaveSHistory(emp);

                List<PostReceiver> list = new List<PostReceiver> { SetReceiver(emp) };
                SetRecvList(list);
            }

            if (popup.IsOpen)
                popup.IsOpen = false;
        }

        /// <summary>
        /// Counts a pick in search history. The hash is built from the display type number, search
        /// type number, name and seq. An existing row gets SelCnt plus one and keeps its first
        /// Date; a new row starts at 1. Both are written through InsertSHistory.
        /// </summary>
        private void SaveSHistory(Emp emp)
        {
            if (!DB.SettingInfo.AppSettingInfo.USE_SEARCH_HISTORY)
                return;

            if (emp == null)
                return;

            long date = DateTime.Now.Ticks;

            SearchHistoryInfo.SCHType scType = SearchHistoryInfo.SCHType.TMS;

            //데이터 중복 체크
            string hashCode = CommonUtils.MakeMd5Hash(string.Format("{0}{1}{2}{3}", (int)SearchHistoryInfo.DSPType.TSEND_MSG, (int)scType, emp.EmpName, emp.EmpSeq));

            SearchHistoryInfo orgItem = null;


            // A hash lookup finds an earlier pick of the same employee; the first matching row is
            // the one updated.
            var item = DB.DataBase.GetSHistoryInfoByHashCode(System.IO.Path.Combine(DB.DataBase.Dir, "BizboxADbVer1_36.sqlite"), hashCode);

            if (item != null && item.Count() > 0)
            {
                orgItem = item.FirstOrDefault();
                orgItem.SelCnt += 1;
            }

            if (orgItem == null)
            {
                orgItem = new SearchHistoryInfo()
                {
                    DisplayType = (int)SearchHistoryInfo.DSPType.TSEND_MSG,
                    SearchType = (int)scType,
                    Date = date,
                    EmpSeq = emp.EmpSeq,
                    Value = emp.EmpName,
                    HashCode = hashCode,
                    SelCnt = 1
                };
            }

            DB.DataBase.InsertSHistory(new List<SearchHistoryInfo>() { orgItem });
        }
        #endregion

        #region UserCollection
        /// <summary>
        /// 사용자 팝업(shadowpopup)에서 ListBoxItem을 선택했을 때
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserListBox_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Clicking an item adds its employee as a recipient; the one click right after a
            // cancelled delete-all is ignored.
            try
            {
                if (_isAfterCancel)
                {
                    _isAfterCancel = false;
                    return;
                }

                var item = sender as ListBoxItem;
                if (item != null)
                {
                    var ds = item.DataContext as PopupSearchItem;
                    if (ds != null)
                        RefNameTextBox(ds.Emp);
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("UserListBox_MouseDown", GetType().Name, ex);
            }
        }

        /// <summary>
        /// shadowpopup의 enter키 눌렀을 때 정보가 TextBox에 추가 처리
        /// </summary>
        /// <param name="sender">사용자아이템 중 선택된 객체</param>
        /// <param name="e">전달되는 키보드 값</param>
        private void UserListBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter on a popup item adds its employee while the popup is open.
            if (e.Key == Key.Return)
            {
                if (popup.IsOpen)
                {
                    var item = (sender as ListBoxItem).DataContext as PopupSearchItem;
                    RefNameTextBox(item.Emp);
                }
            }
        }

        /// <summary>
        /// Profile images are fetched as each item's image element loads, so only items that get
        /// displayed load their image.
        /// </summary>
        private void prfImg_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                var item = (PopupSearchItem)(sender as Image).DataContext;
                item.Emp.PrfImg = Common.GetOrgPrfImg(item.Emp.EmpSeq, item.Emp.PicFileId);
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("prfImg_Loaded", GetType().Name, ex);
            }
        }
        #endregion

        /// <summary>
        /// 받는사람 검색창의 KeyDown 처리
        /// </summary>
        /// <param name="e"></param>
        private void txtRecv_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Up and Down move the popup selection within bounds and scroll it into view. Enter
            // adds the selected employee. Backspace in an empty box removes the last recipient.
            if (e.Key == Key.Down || e.Key == Key.Up)
            {
                //shadow popup list가 SHOW 인 경우
                if (popup.IsOpen)
                {
                    int selected = UserListBox.SelectedIndex;
                    if (e.Key == Key.Down && selected + 1 < UserListBox.Items.Count)
                    {
                        UserListBox.SelectedIndex = selected + 1;
                    }
                    else if (e.Key == Key.Up && selected - 1 >= 0)
                    {
                        UserListBox.SelectedIndex = selected - 1;
                    }
                    UserListBox.ScrollIntoView(UserListBox.SelectedItem);
                }
            }
            //Enter키 입력한 경우
            else if (e.Key == Key.Return && popup.IsOpen)
            {
                if (UserListBox.SelectedItem is PopupSearchItem pp)
                {
                    RefNameTextBox(pp.Emp);
                }
            }
            else if (e.Key == Key.Back && txtRecv.Text.Length == 0)
            {
                var _deleteItem = RecvListBox.Items.OfType<PostReceiver>().LastOrDefault();
                if (_deleteItem != null) RecvListBox.Items.Remove(_deleteItem);
            }
        }
        #endregion

        #region 메시지창 디자인 설정
        #region 메시지 글씨크기
        /// <summary>
        /// Toggles the font-size popup under the font button.
        /// </summary>
        private void btnfont_Click(object sender, RoutedEventArgs e)
        {
            popText.PlacementTarget = btnfont;
            popText.IsOpen = !popText.IsOpen;
        }

        /// <summary>
        /// The radio buttons set 12, 14 or 16, apply the size and save the settings. The user
        /// option opens the settings form and returns without changing or saving anything.
        /// </summary>
        private void MsgFontSize_Click(object sender, RoutedEventArgs e)
        {
            var item = sender as RadioButton;
            if (item != null)
            {
                if (item.Name == "radioX1")
                {
                    Info.OptionInfo.MsgFontSize = 12;
                }
                else if (item.Name == "radioX2")
                {
                    Info.OptionInfo.MsgFontSize = 14;
                }
                else if (item.Name == "radioX3")
                {
                    Info.OptionInfo.MsgFontSize = 16;
                }
                else if (item.Name == "radioUser")
                {
                    FormsMgr.MainWindow.OpenSettingForm();
                    return;
                }

                ChangeMsgFontSize();
                DataBase.DbInsert("ENVIRONMENT_SETTING", DbSelect.Setting);
            }
        }

        /// <summary>
        /// Checks the radio button matching the stored size; any size other than 12, 14 or 16
        /// checks the user option.
        /// </summary>
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is System.Windows.Controls.Grid)
            {
                switch (CysaRex.Info.OptionInfo.MsgFontSize)
                {
                    case 12:
                        radioX1.IsChecked = true;
                        break;
                    case 14:
                        radioX2.IsChecked = true;
                        break;
                    case 16:
                        radioX3.IsChecked = true;
                        break;
                    default:
                        radioUser.IsChecked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// The user option's tooltip shows the stored size text.
        /// </summary>
        private void radioUser_Loaded(object sender, RoutedEventArgs e)
        {
            radioUser.ToolTip = CysaRex.Info.OptionInfo.MsgFontSizeTooltip;
        }

        #endregion
        #endregion

        #region EN-TXTINPUT: txtInput 영역 Event
        #region Drag & Drop
        //File Drag & Drop Event Process 
        private void txtInput_PreviewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Paste with text on the clipboard that is not empty returns without handling, so the
            // normal text paste runs. With uploads off, nothing else is tried. Otherwise an image
            // is saved as a JPEG, a file drop list adds the files that exist, and a metafile is
            // drawn onto a bitmap and saved as a JPEG; each saved file goes through SetFile.
            try
            {
                if (e.Command == ApplicationCommands.Paste)
                {
                    if (Clipboard.ContainsText())
                    {
                        string text = Clipboard.GetText();
                        logger.Debug("clipboard text: {0}", text);
                        if (!string.IsNullOrEmpty(text))
                        {
                           return;
                        }
                    }

                    if (Info.OptionInfo.UseCommonOpt && Info.OptionInfo.UseMsgUpload == false) return;

                    if (Clipboard.ContainsImage())
                    {
                        e.Handled = true;
                        BitmapSource image = Clipboard.GetImage();
                        string dirTemp = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), Info.Constant.DIR_BIZBOXA_ID, "Temp");
                        if (!System.IO.Directory.Exists(dirTemp)) System.IO.Directory.CreateDirectory(dirTemp);
                        // The temp file name carries a timestamp down to milliseconds, so two
                        // pastes give different files.
                        string filePath = System.IO.Path.Combine(dirTemp, string.Format("clipboardImage_{0}.jpeg", DateTime.Now.ToString("yy_MMdd_HHmmss_fff")));
                        using (var stream = new FileStream(filePath, FileMode.Create))
                        {
                            var encoder = new JpegBitmapEncoder
                            {
                                Frames = { BitmapFrame.Create(image) }
                            };
                            encoder.Save(stream);
                        }
                        SetFile(new string[] { filePath });

                        return;
                    }

                    if (Clipboard.ContainsFileDropList())
                    {
                        e.Handled = true;
                        SetFile(Clipboard.GetFileDropList().OfType<string>().Where(f => File.Exists(f)).ToArray());
                        return;
                    }

                    // Reached only when the clipboard held no text, image or file list.
                    var emf = Info.Win32Utils.GetMetaFile();
                    if (emf != null)
                    {
                        using (Graphics g = Graphics.FromImage(new Bitmap(emf.Width, emf.Height, emf.PixelFormat)))
                        {
                            IntPtr hdc = g.GetHdc();

                            try
                            {
                                Bitmap img = new Bitmap(emf.Width, emf.Height);
                                using (Graphics g2 = Graphics.FromImage(img))
                                {
                                    g2.DrawImage(emf, 0, 0, emf.Width, emf.Height);
                                    g2.Flush();
                                }
                                string dirTemp = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), Info.Constant.DIR_BIZBOXA_ID, "Temp");
                                if (!System.IO.Directory.Exists(dirTemp)) System.IO.Directory.CreateDirectory(dirTemp);
                                string filePath = System.IO.Path.Combine(dirTemp, string.Format("clipboardImage_{0}.jpeg", DateTime.Now.ToString("yy_MMdd_HHmmss_fff")));
                                if (img != null)
                                {
                                    img.Save(filePath, ImageFormat.Jpeg);
                                    SetFile(new string[] { filePath });
                                }
                            }
                            finally
                            {
                                g.ReleaseHdc(hdc);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("txtInput_PreviewExecuted", GetType().Name, ex);
            }
        }

        /// <summary>
        /// Paste is always enabled, so image and file clipboards reach PreviewExecuted even when
        /// there is no text.
        /// </summary>
        private void txtInput_PreviewCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (e.Command == ApplicationCommands.Paste)
            {
                e.CanExecute = true;
                e.Handled = true;
            }
        }

        //WFRichTextBox -> CustomDropEvent
        private void txtInput_CustomDropEvent(string type, object data)
        {
            // Handles drops from the rich text box with the same rules as Drag_Drop, with the
            // format named by a string instead of read from drag data.
            if (type == "FileDrop")
            {
                if (Info.OptionInfo.UseCommonOpt && Info.OptionInfo.UseMsgUpload == false) return;

                string[] file = (string[])data;
                file = file.Where(f => File.Exists(f)).ToArray();

                if (file.Length != 0)
                {
                    SetFile(file);
                    return;
                }
            }
            else if (type == "MultiList")
            {
                var dataList = data as List<object>;
                if (dataList != null)
                {
                    foreach (var obj in dataList)
                    {
                        if (obj is List<CysaRex.DB.Org.Emp>)
                        {
                            var empList = obj as List<CysaRex.DB.Org.Emp>;
                            if (empList != null)
                            {
                                if (empList.Count == 1)
                                {
                                    var emp = empList.FirstOrDefault();
                                    var item = RecvListBox.Items.OfType<PostReceiver>().FirstOrDefault(r => r.InfoSeq == emp.EmpSeq);
                                    if (item == null)
                                    {
                                        SetRecvList(new List<PostReceiver>() { SetReceiver(emp) });
                                    }
                                }
                                else
                                {
                                    var checkRecv = RecvListBox.Items.OfType<PostReceiver>().Select(r => r.InfoType + "|" + r.InfoSeq);
                                    var postReceiverList = empList.Where(r => !checkRecv.Contains("u|" + r.EmpSeq)).Select(i => SetReceiver(i));
                                    SetRecvList(postReceiverList);
                                }
                            }
                        }
                        else
                        {
                            var nodeList = obj as List<CysaRex.Info.TreeOrgNodeInfo>;
                            if (nodeList != null)
                            {
                                var checkRecv = RecvListBox.Items.OfType<PostReceiver>().Select(r => r.InfoType + "|" + r.InfoSeq);
                                var postReceiverList = nodeList.Where(r => !checkRecv.Contains(r.Tag + "|" + r.Name)).Select(r => SetReceiver(r));
                                SetRecvList(postReceiverList);
                            }
                        }
                    }
                }
            }
            else if (type == "Emp")
            {
                var item = data as CysaRex.DB.Org.Emp;
                if (item != null)
                {
                    var recvItem = RecvListBox.Items.OfType<PostReceiver>().FirstOrDefault(r => r.InfoSeq == item.EmpSeq);
                    if (recvItem == null)
                    {
                        SetRecvList(new List<PostReceiver>() { SetReceiver(item) });
                    }
                }
            }
            else if (type == "EmpList")
            {
                var empList = data as List<CysaRex.DB.Org.Emp>;
                if (empList != null)
                {
                    var checkRecv = RecvListBox.Items.OfType<PostReceiver>().Select(r => r.InfoType + "|" + r.InfoSeq);
                    var postReceiverList = empList.Where(r => !checkRecv.Contains("u|" + r.EmpSeq)).Select(i => SetReceiver(i));
                    SetRecvList(postReceiverList);
                }
            }
            else if (type == "SelectedNodes")
            {
                var nodeList = data as List<CysaRex.Info.TreeOrgNodeInfo>;
                if (nodeList != null)
                {
                    var checkRecv = RecvListBox.Items.OfType<PostReceiver>().Select(r => r.InfoType + "|" + r.InfoSeq);
                    var postReceiverList = nodeList.Where(r => !checkRecv.Contains(r.Tag + "|" + r.Name)).Select(r => SetReceiver(r));
                    SetRecvList(postReceiverList);
                }
            }
        }
        #endregion

        #region CtrlKeyEvent : private void txtInput_CustomInCmdKeyEvent(WFRichTextBox.KeyCodeType type)
        /// <summary>
        /// WfRichTextBox_CmdKey
        /// </summary>
        private void txtInput_CustomInCmdKeyEvent(WFRichTextBox.KeyCodeType type)
        {
            // Same actions as InCmdKey for the rich text box, with Esc closing the form.
            switch(type)
            {
                case WFRichTextBox.KeyCodeType.SEND_MSG:
                    //Ctrl+S : 전송, Alt+S 전송
                    SetSendMsg();
                    break;
                case WFRichTextBox.KeyCodeType.CLICK_RECEIVER:
                    //Alt+R : 받는사람
                    btnReceiver_Click(null, null);
                    break;
                case WFRichTextBox.KeyCodeType.CLICK_FILEADD:
                    //Alt+F : 파일첨부
                    FileAdd_Click(null, null);
                    break;
                case WFRichTextBox.KeyCodeType.CLICK_FONT:
                    //Alt+T : 글꼴
                    btnfont_Click(null, null);
                    break;
                case WFRichTextBox.KeyCodeType.CLICK_COMMONTXT:
                    //Alt+O : 일반문구
                    TxtFormat_Click(null, null);
                    break;
                case WFRichTextBox.KeyCodeType.ESC:
                    //Esc : 창닫기
                    m_parent.Close();
                    break;
            }
        }
        #endregion

        #region txtInput_Search_PopUp_EventProcess
        //Search PopUp Clear Img Click -> 한건 처리
        private void imgClear_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The clear icon's Tag holds the employee seq. That one history row is deleted and its
            // item removed, then the first remaining item is given the heading and the last the
            // delete-all button.
            SearchHistoryInfo.SCHType scType = SearchHistoryInfo.SCHType.TMS;
            string empSeq = (sender as System.Windows.Controls.Image).Tag.ToString();

            //테이블 삭제처리
            DataBase.DeleteHistoryInfoByCondition(Path.Combine(DataBase.Dir, "BizboxADbVer1_36.sqlite"), SearchHistoryInfo.DSPType.TSEND_MSG, scType, true, empSeq);

            // Single expects exactly one item with that TextContent.
            UserCollection.Remove(UserCollection.Where(x => x.TextContent == empSeq).Single());

            if (UserCollection.Count > 0)
            {
                UserCollection.First().IsFirst = true; //첫번째 리스트는 제목 Render
                UserCollection.First().Title = CysaRex.Properties.Resources.SearchPopupHistory_RecentList;
                UserCollection.Last().IsLast = true; //마지막 리스트는 Button Render
                UserCollection.Last().ClearTitle = CysaRex.Properties.Resources.SearchPopupHistory_DeleteEntireHistory;
            }
        }

        //Search PopUp Container Clear Click -> 전체처리
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            //Remove 하기전에 한번 더 예스 노 체크 만 필요함
            if (Win_MsgBox.MsgBox.Show(CysaRex.Properties.Resources.AlertForm_Alert, CysaRex.Properties.Resources.SearchPopupHistory_CheckBeforeDeleteEntireHistory, MsgBoxForm.MsgShow.OkOrCancel, null) == DialogResult.OK)
            {
                // Deletes every history row for this display and search type and empties the popup
                // list.
                SearchHistoryInfo.SCHType scType = SearchHistoryInfo.SCHType.TMS;
                //테이블 삭제처리
                DataBase.DeleteHistoryInfoByCondition(Path.Combine(DataBase.Dir, "BizboxADbVer1_36.sqlite"), SearchHistoryInfo.DSPType.TSEND_MSG, scType);
                UserCollection.Clear();
            }
            else _isAfterCancel = true;
        }

        //Search PopUp가 load 했을 때 이벤트 처리~~
        private void popup_Loaded(object sender, RoutedEventArgs e)
        {
            //List Scroll Event 걸어줌
            UserListBox.AddHandler(ScrollViewer.ScrollChangedEvent, new ScrollChangedEventHandler(Scroll_Changed));
        }

        /// <summary>
        /// Only pure scroll events count; a change in extent or viewport returns early, so the
        /// growth caused by adding a page does not add another. Reaching the exact bottom adds the
        /// next 30 items from _searchList.
        /// </summary>
        private void Scroll_Changed(object sender, ScrollChangedEventArgs e)
        {
            //스크롤 바가 활성화 되었을 때
            if (e.ExtentHeightChange != 0 || e.ExtentWidthChange != 0 || e.ViewportHeightChange != 0 || e.ViewportWidthChange != 0)
            {
                return;
            }
            //스크롤 바가 아래에 위치하고 있을 때
            if (e.VerticalChange > 0 && e.ExtentHeight == e.VerticalOffset + e.ViewportHeight
                && (txtRecv.Text.Trim() != "" || !DB.SettingInfo.AppSettingInfo.USE_SEARCH_HISTORY))
            {
                // Loads the next 30 results from the saved full list each time the list is
                // scrolled to the very bottom; front is reset to 0 by every new search. An empty
                // box with history on shows only history, so nothing is added to it.
                front += 30;
                foreach (var item in _searchList.Skip(front).ToList().Take(30))
                {
                    UserCollection.Add(item);
                }
            }
        }
        #endregion

        #region 2019-06-11 수용가 요청사항-선 택(받는사람 리스트)해제 후 선택조건 강화
        /// <summary>
        /// Works only while the search box is empty and swallows the press. The toggle alternates
        /// clicks: a "true" click is case 1, a "false" click is case 2 if the popup is open, else
        /// case 3.
        /// </summary>
        private void txtInput_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (string.IsNullOrEmpty(txtRecv.Text))
            {
                if (_txtInputClickToggle)
                {
                    _case = 1;
                }
                else if (popup.IsOpen)
                {
                    _case = 2;
                }
                else
                {
                    _case = 3;
                }
                _txtInputClickToggle = !_txtInputClickToggle;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Cases 1 and 3 focus the sender and start a search; case 2 closes the popup.
        /// </summary>
        private void txtInput_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (string.IsNullOrEmpty(txtRecv.Text))
            {
                TextBox textBox = sender as TextBox;
                if (_case == 1 || _case == 3)
                {
                    textBox.Focus();
                    SetFindList();
                }
                else if (_case == 2)
                {
                    popup.IsOpen = false;
                }
            }
        }
        #endregion
    }
    #endregion
}
