/*
 * Shows one chat room's message history and the receiver list at the bottom of the room. Pages of
 * chats are loaded from the server on a background worker and merged into the shared chat
 * collection. Both constructors take shared objects from XAML resources, attach the worker's
 * handlers and hook the parent form's closing. Only the first constructor also starts a load once
 * the control is Loaded. DoWork fetches one page, or two pages around a target chat, then hands
 * the list to ChatListUpdate, and RunWorkerCompleted scrolls according to the request type. A
 * one-second timer drains queued chat ids to fill in thumbnails, NotifyGrid fills a popup for
 * incoming chats, and ClearObject and ClearConvert release workers, handlers and cached images.
 */
using CysaRex.DB.Org;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using CysaRex.Win_Chat.Control;
using CysaRex.Service;
using CysaRex.Service.RequestService;
using CysaRex.Service.ResponseService;
using CysaRex.Info;
using CysaRex.ObjData;
using CysaRex.Item;
using CysaRex.Win_MsgBox;
using System.Security.Cryptography;
using System.Windows.Threading;
using System.Windows.Documents;
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;
using System.Windows.Resources;
using System.Windows.Markup;
using CysaRex.Properties;

using FileDownInfo = CysaRex.Win_TotalFileShow.FileListView.FileDownInfo;

namespace CysaRex.Win_Chat.Control
{
	/// <summary>
	/// MsgMain.xaml의 상호 작용 논리
	/// </summary>
	public partial class MsgMain : UserControl
    {
        public event Action<ChatEvent> AddUpdateChateEvent;        
        public event Action<string> SetPublicRoomTitleEvent;
        public event InsertAlphaMension InsertAlphaAt;
        public event FileDrop evtFileDrop;

        /// <summary>
        /// Chat ids whose image thumbnails still need resolving; the timer tick dequeues them until
        /// the queue is empty.
        /// </summary>
        Queue<string> _queueThumbnailChat = new Queue<string>();

        /// <summary>
        /// Its interval is set to one second in the constructors but it is not started there; the
        /// tick handler stops it as soon as it finds queued ids.
        /// </summary>
        DispatcherTimer _thumbNailTimer = new DispatcherTimer();

        string _publicRoomTitle = string.Empty;

        /// <summary>
        /// Decoded bitmaps keyed by string; ClearConvert closes each image's stream source and then
        /// sets this field to null.
        /// </summary>
        private Dictionary<string, BitmapImage> m_ImgList = new Dictionary<string, BitmapImage>();

        /// <summary>
        /// 팝업 받는사람 상세 여는 조건 체킹
        /// </summary>
        [DefaultValue(false)]
        bool IsOpendedRecvListCtrl { get; set; }

        private Point _startPos, _lastPos;
        private bool _IsSecting;
        private ListViewItem _firstItem;
        private ListViewItem _lastItem;
        /// <summary>
        /// 받는사람 리스트
        /// </summary>
        public  ObservableCollection<Receiver> RecvCollection { get; private set; }
        /// <summary>
        /// 상단 다건 프로그레스 바의 이벤트 캡처 프로퍼티
        /// </summary>
        public  AbortableBackgroundWorker ChatUpdateBg
        {  
            // Creates the worker on first read and reuses it after that; the constructors attach
            // DoWork and RunWorkerCompleted through this getter.
            get
            { return m_chatUpdateBg ?? (m_chatUpdateBg = new AbortableBackgroundWorker()); }
        }
        /// <summary>
        /// Taken by key from parentGrid's resources, so it is the same instance the markup
        /// declares.
        /// </summary>
        private CollectionViewSource ViewSource;
        public ChatCollection chatCollection;
        /// <summary>
        /// 최근 채팅이 더 있는 지 채크
        /// </summary>
        public bool IsOldMore { get; set; }
        /// <summary>
        /// 오래된 채팅이 더 있는 지 채크
        /// </summary>
        public bool IsRecentMore { get; set; }
        /// <summary>
        /// 참조방인지 채크
        /// </summary>
        public bool IsRefRoom { private get; set; }
        /// <summary>
        /// Notice data taken from the "roomNoticeInfo" resource; CheckTopNotice reads its Note to
        /// decide whether the notice banners are shown.
        /// </summary>
        NoticeInfo _roomNoticeInfo;
        private AbortableBackgroundWorker m_chatUpdateBg = null;
        private AbortableBackgroundWorker m_fileDownloadBg = null;
        /// <summary>
        /// Counts calls to NotifyGrid; it is reset to zero when the popup is closed, or when the
        /// only newer chat loaded is the one the popup shows.
        /// </summary>
        public int m_nNotifyCnt;
        /// <summary>
        /// Chooses the layout, the secret flag sent with the second history request, and whether
        /// notice mentions are parsed as in a normal room.
        /// </summary>
        private RoomType m_roomType;
        private ChattingRoom m_parent;
        bool _IsSelDel { get; set; }
        public Chat PopupChat { get; private set; }
        RoomDataInfo info;
        /// <summary>
        /// Sent as the roomId parameter with every history request built in this class.
        /// </summary>
        public string RoomId { private get; set; }
        private string LastReadChatID { get; set; }

        private const string atPattern = "\\|>@empseq=\"([^\"]+)?\",name=\"([^\"]+)?\"@<\\|";

        /// <summary>
        /// Disposed in Parent_FormClosing when it is non-null.
        /// </summary>
        private AutoResetEvent m_resetEvent;
        private int m_nChatIndex;
        private FileDownInfo m_fileDnInfo;
        /// <summary>
        /// While set, RunWorkerCompleted skips the scroll for a type "1" load; that handler then
        /// clears it.
        /// </summary>
        private bool bNotifyClick;

        /// <summary>
        /// Builds the room view and defers the first history load to the Loaded event;
        /// searchTimeStamp "0" means open at the latest chats, and any other value means open
        /// around chatId.
        /// </summary>
        public MsgMain(ChattingRoom _parent, List<Receiver> _recvList, RoomType _roomType, string _roomId, string _searchTimeStamp, string chatId, string lastReadChatId = null)
		{
            InitializeComponent();
            // These handlers are removed again in ClearObject.
            this.Dispatcher.UnhandledException += this.Dispatcher_UnhandledException;
            this.Dispatcher.UnhandledExceptionFilter += this.Dispatcher_UnhandledExceptionFilter;

            m_parent = _parent;
            info = new RoomDataInfo();
            // Both receiver grids bind to the same RoomDataInfo instance.
            this.gridRecvBtn.DataContext = this.gridRecvUser.DataContext = info;

            m_roomType = _roomType;
            RoomId = _roomId;
            LastReadChatID = lastReadChatId;

            // System rooms hide the receiver area entirely; every other room type fills the
            // receiver list.
            if (_roomType != RoomType.System)
            {
                if (_roomType == RoomType.Project)
                {
                    // Project rooms collapse the button row to zero height but still load
                    // receivers.
                    this.btnRow.Height = new GridLength(0);
                }
                /* 하단 받는 사람 리스트 세팅 시작*/
                ThreadPool.QueueUserWorkItem((o) => {
                // SetRecvList runs on a thread-pool thread, so the constructor can return before
                // the receivers are filled.
                SetRecvList(_recvList);  });
                /* 하단 받는 사람 리스트 세팅 파트 끝*/
            }
            else
            {
                // Both columns get zero width and both grids are collapsed, so nothing of the
                // receiver area takes up space.
                this.btnCol.Width = this.recvCol.Width = new GridLength(0);
                this.gridRecvBtn.Visibility = this.gridRecvUser.Visibility = System.Windows.Visibility.Collapsed;
            }
            
            // Shared objects declared as XAML resources are fetched by key, so these fields refer
            // to the same instances the markup uses.
            PopupChat= (Chat)this.Resources["popupChat"];        
            chatCollection = (ChatCollection)this.parentGrid.Resources["chatCollection"];
            ViewSource = (CollectionViewSource)this.parentGrid.Resources["collectionView"];
            _roomNoticeInfo = (NoticeInfo)this.Resources["roomNoticeInfo"];
            
            // Enabling cancellation lets CancelAsync in Parent_FormClosing set
            // CancellationPending, which DoWork and RunWorkerCompleted both check.
            ChatUpdateBg.WorkerSupportsCancellation = true;
            ChatUpdateBg.DoWork += ChatUpdateBg_DoWork;
            ChatUpdateBg.RunWorkerCompleted += ChatUpdateBg_RunWorkerCompleted;
            
            // Parent_FormClosing cancels the workers and waits for them before the form goes away.
            _parent.FormClosing += Parent_FormClosing;
            // The first load waits for Loaded and is skipped while the parent form is minimized.
            this.Loaded += (s, e) =>
             {
                    if (_parent.WindowState != System.Windows.Forms.FormWindowState.Minimized)
                    {
                        Dictionary<string, string> _param = new Dictionary<string, string>();
                        _param["timeStamp"] = _searchTimeStamp;
                        _param["reqType"] = "2";
                        _param["reqSubType"] = "Y";
                        // Timestamp "0" asks for the latest 20 chats; a search timestamp asks for
                        // 10, and DoWork then tops up from the newer side, e.g. 10 older chats
                        // returned gives a second pageSize of 20 - 10 = 10.
                        _param["pageSize"] = _searchTimeStamp.Equals("0") ? "20" : "10";
                        _param["roomId"] = RoomId;
                        // The ChatId key switches DoWork to its two-request path; IsRefRoom marks
                        // that the room was opened at a specific chat.
                        if (_searchTimeStamp != "0") { _param["ChatId"] = chatId; IsRefRoom = true; }
                        // If a load is already running, this request is dropped rather than
                        // queued.
                        if (!ChatUpdateBg.IsBusy) ChatUpdateBg.RunWorkerAsync(_param);
                        CheckTopNotice();
                        DrawingRoomNotice();
                    }                 
                 };
            // System rooms get SetExit once the handlers are wired.
            if (m_roomType == RoomType.System)
                SetExit();

            _thumbNailTimer.Interval = new TimeSpan(0, 0, 1);
            _thumbNailTimer.Tick += _thumbNailTimer_Tick;
        }    

        /// <summary>
        /// Task.Yield lets the Loaded handler continue first. The notice UI is then posted at
        /// Background priority, so this try only covers queuing the post, while errors inside the
        /// posted action reach Dispatcher_UnhandledException.
        /// </summary>
        private async void CheckTopNotice()
        {
            await Task.Yield();

            try
            { 
                this.Dispatcher.BeginInvoke(new Action(() => {
                    // The main notice block is emptied first so a repeated call does not append a
                    // second copy.
                    tbNotice.Inlines.Clear();

                    if (!string.IsNullOrEmpty(this._roomNoticeInfo.Note))
                    {
                        bdrNotice.Visibility = Visibility.Visible;
                        bdrFoldNotice.Visibility = Visibility.Visible;
                        // With a note, both rows size to their content, since a default GridLength
                        // is Auto.
                        rowBottom.Height = GridLength.Auto;
                        rowExpandEmpName.Height = new GridLength(); //GridUnitType.Auto

                        MatchCollection matches = Regex.Matches(this._roomNoticeInfo.Note, atPattern);
                        // The first argument is true only for Normal rooms; each text block gets
                        // its own ParsingMessage result because a WPF inline can belong to only
                        // one parent.
                        this.tbNotice.Inlines.AddRange(NoticeInfo.ParsingMessage(m_roomType.Equals(RoomType.Normal), this._roomNoticeInfo.Note, matches));

                        MatchCollection foldMatches = Regex.Matches(this._roomNoticeInfo.Note, atPattern);
                        this.tbNoticeRegister.Inlines.AddRange(NoticeInfo.ParsingMessage(m_roomType.Equals(RoomType.Normal), this._roomNoticeInfo.Note, foldMatches));
                    }
                    else
                    {
                        bdrNotice.Visibility = Visibility.Hidden;
                        bdrFoldNotice.Visibility = Visibility.Hidden;
                        rowBottom.Height = new GridLength();
                        // Without a note, the banners stay hidden but keep their layout slot, and
                        // the employee-name row takes the remaining space as 1*.
                        rowExpandEmpName.Height = new GridLength(1, GridUnitType.Star);
                    }
                }), System.Windows.Threading.DispatcherPriority.Background);
            }
            catch (Exception e) { Common.WriteErrorLog("CheckTopNotice", this.GetType().Name, e); }
        }
        /// <summary>
        /// 클라이언트 방 성질 갱신 시 실행
        /// </summary>
        public void FirstChatListLoad()
        {
            // Repeats the latest-20 request with timestamp "0" and no ChatId; it is ignored if the
            // worker is already busy.
            Dictionary<string, string> _param = new Dictionary<string, string>();
            _param["timeStamp"] = "0";
            _param["reqType"] = "2";
            _param["reqSubType"] = "Y";
            _param["pageSize"] = "20";
            _param["roomId"] = RoomId;
            if (!ChatUpdateBg.IsBusy) ChatUpdateBg.RunWorkerAsync(_param);
        }

        /// <summary>
        /// The empty-queue check returns early without touching the timer; otherwise the timer is
        /// stopped and the whole queue is drained on this tick.
        /// </summary>
        private async void _thumbNailTimer_Tick(object sender, EventArgs e)
        {
            if (await Task.Factory.StartNew(() => _queueThumbnailChat.Count == 0))
                return;

            _thumbNailTimer.Stop();            

            while (_queueThumbnailChat.Count > 0)
            {
                string thumbChatId = _queueThumbnailChat.Dequeue();
                // Looks the id up among the items currently in ListViewChat; ids that match no
                // item are discarded.
                Chat targetChat = this.ListViewChat.Items.Cast<Chat>().FirstOrDefault(s => s.chatId == thumbChatId);

                if (targetChat != null && targetChat.file != null &&
                    (!string.IsNullOrEmpty(targetChat.file.downFilePath) || !string.IsNullOrEmpty(targetChat.file.thumbnailPath200)))
                {
                    // A downloaded file that exists on disk takes priority; otherwise the
                    // thumbnailPath200 value is used.
                    if (!string.IsNullOrEmpty(targetChat.file.downFilePath) && File.Exists(targetChat.file.downFilePath))
                    {
                        targetChat.file.SetThumbImg(targetChat.file.downFilePath);
                        targetChat.ChatImg = Common.ToImage(targetChat.file.ThumbImg);
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(targetChat.file.thumbnailPath200)) continue;
                        Uri fileUri = new Uri(targetChat.file.thumbnailPath200);

                        // For a file URI, the bytes are read once and kept on ImageByteSource,
                        // then used for the thumbnail; if the file is missing, the chat is left
                        // unchanged.
                        if (fileUri.IsFile)
                        {
                            if (File.Exists(fileUri.LocalPath))
                            {
                                targetChat.ImageByteSource = File.ReadAllBytes(fileUri.LocalPath);
                                targetChat.file.SetThumbImg(targetChat.ImageByteSource);

                                targetChat.ChatImg = Common.ToImage(targetChat.file.ThumbImg);
                            }
                        }
                        else
                        {
                            // For a non-file URI, the thumbnail is set from the path string, and
                            // the file data is fetched only when no bytes are held yet. Because it
                            // is awaited inside the loop, remote fetches run one after another.
                            targetChat.file.SetThumbImg(targetChat.file.thumbnailPath200);
                            targetChat.ChatImg = Common.ToImage(targetChat.file.ThumbImg);

                            if (targetChat.ImageByteSource == null)
                                await FileService.GetFileData(targetChat.file);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the other constructor, this one registers no Loaded handler and starts no load;
        /// it also handles group rooms that have no id yet.
        /// </summary>
        public MsgMain(ChattingRoom _parent, List<Receiver> _recvList, RoomType _roomType, string _roomId)
        {
            InitializeComponent();
            this.Dispatcher.UnhandledException += this.Dispatcher_UnhandledException;
            this.Dispatcher.UnhandledExceptionFilter += this.Dispatcher_UnhandledExceptionFilter;

            m_parent = _parent;
            info = new RoomDataInfo();
            this.gridRecvBtn.DataContext = this.gridRecvUser.DataContext = info;

            m_roomType = _roomType;
            RoomId = _roomId;
            /* 하단 받는 사람 리스트 세팅 시작*/
            ThreadPool.QueueUserWorkItem((o) => {
                SetRecvList(_recvList);
            });

            ReceiverListBox.ItemsSource = RecvCollection;
            /* 하단 받는 사람 리스트 세팅 파트 끝*/

            PopupChat = (Chat)this.Resources["popupChat"];
            chatCollection = (ChatCollection)this.parentGrid.Resources["chatCollection"];
            ViewSource = (CollectionViewSource)this.parentGrid.Resources["collectionView"];
            _roomNoticeInfo = (NoticeInfo)this.Resources["roomNoticeInfo"];
            
            ChatUpdateBg.WorkerSupportsCancellation = true;
            ChatUpdateBg.DoWork += ChatUpdateBg_DoWork;
            ChatUpdateBg.RunWorkerCompleted += ChatUpdateBg_RunWorkerCompleted;
            
            _parent.FormClosing += Parent_FormClosing;
            if (m_roomType == RoomType.System)
                SetExit();

            _thumbNailTimer.Interval = new TimeSpan(0, 0, 1);
            _thumbNailTimer.Tick += _thumbNailTimer_Tick;
            
            // Group and secret-group rooms with no room id show a title made from the other
            // participants.
            if (m_roomType == RoomType.Group || m_roomType == RoomType.SecretGroup)
            {
                if (string.IsNullOrEmpty(_roomId))
                {
                    // Both lists use the same filter that excludes the logged-in user, so
                    // positions line up; e.g. receivers A, B and the user give "A,B" and their two
                    // names.
                    var empseqList = string.Join(",", _recvList.Where(r => r.empSeq != UserInfo.loginInfo.empSeq).Select(r => r.empSeq));
                    var empNameList = string.Join(",", _recvList.Where(r => r.empSeq != UserInfo.loginInfo.empSeq).Select(r => r.empName));
                    this.bdrTitle.DataContext = new GrpTitleDataContext { EmpList = empseqList, EmpNames = empNameList };
                    this.bdrTitle.Visibility = Visibility.Visible;
                }
            }
        }
        #region Unload

        /// <summary>
        /// Tears down the control's state: it empties both collections, unhooks the dispatcher
        /// handlers and detaches both workers. Any failure is logged rather than thrown.
        /// </summary>
        public void ClearObject()
        {
            try
            {
                if (chatCollection != null)
                    chatCollection.Clear();
                if (RecvCollection != null)
                    RecvCollection.Clear();

                this.Dispatcher.UnhandledException -= this.Dispatcher_UnhandledException;
                this.Dispatcher.UnhandledExceptionFilter -= this.Dispatcher_UnhandledExceptionFilter;

                if (m_chatUpdateBg != null)
                {
                    // A running worker is aborted and disposed; an idle one is only unhooked and
                    // released.
                    if (m_chatUpdateBg.IsBusy)
                    {
                        m_chatUpdateBg.Abort();
                        m_chatUpdateBg.Dispose();
                    }
                    m_chatUpdateBg.DoWork -= ChatUpdateBg_DoWork;
                    m_chatUpdateBg.RunWorkerCompleted -= ChatUpdateBg_RunWorkerCompleted;
                    m_chatUpdateBg = null;
                }

                if (m_fileDownloadBg != null)
                {
                    if (m_fileDownloadBg.IsBusy)
                    {
                        m_fileDownloadBg.Abort();
                        m_fileDownloadBg.Dispose();
                    }
                    m_fileDownloadBg.DoWork -= FileDownloadBg_DoWork;
                    m_fileDownloadBg.RunWorkerCompleted -= FileDownloadBg_RunWorkerCompleted;
                    m_fileDownloadBg = null;
                }

                // Unhooking here stops Parent_FormClosing from running for a control that has
                // already been cleared.
                m_parent.FormClosing -= Parent_FormClosing;
            }
            catch (Exception e) { logger.Error(e); }
        }
        
        /// <summary>
        /// Runs through the dispatcher because the resources and bitmaps belong to the UI thread.
        /// It empties both converter caches, then closes every cached bitmap stream.
        /// </summary>
        public void ClearConvert()
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    UriToCachedEmoticonConverter emoticon = this.FindResource("uriEmoticonConverter") as UriToCachedEmoticonConverter;
                    UriToCachedImageConverter img = this.FindResource("uriConverter") as UriToCachedImageConverter;

                    if (img != null) img.ClearImgList();
                    if (emoticon != null) emoticon.ClearImgList();

                    if (m_ImgList != null)
                    {
                        foreach (var item in m_ImgList)
                        {
                            if (item.Value.StreamSource != null)
                            {
                                item.Value.StreamSource.Close();
                                item.Value.StreamSource.Dispose();
                            }
                        }
                        m_ImgList.Clear();
                        m_ImgList = null;
                    }
                }
                catch (Exception e) { logger.Error(e); }
            }));
        }
        #endregion

        #region ErrorHandle

        private void Dispatcher_UnhandledExceptionFilter(object sender, DispatcherUnhandledExceptionFilterEventArgs e)
        {
            // Asking to catch makes the dispatcher raise UnhandledException, where the handler
            // below marks each exception handled.
            e.RequestCatch = true;
        }

        private void Dispatcher_UnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // A ThreadAbortException is swallowed without logging; any other exception is logged
            // and then marked handled, so the dispatcher keeps running.
            if (e.Exception is ThreadAbortException)
            {
                e.Handled = true;
                return;
            }
            Service.Common.WriteErrorLog("MsgMain(Unkown exception)", this.GetType().Name, e.Exception);
            e.Handled = true;
        }

        #endregion

        #region UserControlEvent

        /// <summary>
        /// Cancels each worker and pumps Windows Forms messages until IsBusy turns false, which
        /// lets completion callbacks queued to the UI thread run before the worker is disposed.
        /// </summary>
        private void Parent_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (m_fileDownloadBg != null)
            {
                m_fileDownloadBg.CancelAsync();                
                while (m_fileDownloadBg.IsBusy)
                {
                    System.Windows.Forms.Application.DoEvents();
                }
                m_fileDownloadBg.Dispose();
            }

            if (m_resetEvent != null)
            {
                m_resetEvent.Dispose();
            }

            // The ChatUpdateBg getter never returns null, so this block always runs and creates a
            // worker if none exists yet.
            if (ChatUpdateBg != null)
            {
                ChatUpdateBg.CancelAsync();                
                while (ChatUpdateBg.IsBusy)
                {
                    System.Windows.Forms.Application.DoEvents();
                }
                ChatUpdateBg.Dispose();
            }
        }

        #endregion        

        #region BackgroundWorker

        //-------------------------------------------
        //서버에서 채팅이력 가져오기
        //-------------------------------------------
        private void ChatUpdateBg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //cancel당한 경우는 다른 result정보를 가져와야함으로
            if (ChatUpdateBg.CancellationPending) return;

            // The result is null when DoWork failed, was cancelled, or got no newer chats for a
            // type "1" request.
            Dictionary<string, object> result = e.Result as Dictionary<string, object>;

            if (result != null && result.Count > 0)
            {
                // Holds "1", "2" or, on the ChatId path, the ChatId value itself; that last case
                // falls through to MoveSearchChat.
                string contentType = result["reqType"] as string;
                var data = result["chatListResult"] as List<Chat>;

                // An empty page causes no scrolling.
                if (data.Count == 0)
                    return;

                if (contentType == "2")
                {
                    //최근 채팅시 가장 마지막 항목을 제대로 못불러와서 최상단을 호출
                    ListViewChat.ScrollIntoView(data[0]);
                }
                else if (contentType == "1")
                {
                    //채팅창 띄우고 노티에서 갈경우 선택하지 않는 자동 포커싱 때문에 Scroll
                    if (!bNotifyClick)
                        ListViewChat.ScrollIntoView(data[0]);

                    //마지막 대화 이후의 채팅이 한개일때만 예외처리
                    if (!IsRecentMore && PopupChat.IsPopup && data.Count == 1 && PopupChat.chatId == data[0].chatId)
                    {
                        // When the single newer chat is the one the popup shows, the popup is
                        // hidden and the notify count is reset.
                        PopupChat.IsPopup = false;
                        m_nNotifyCnt = 0;
                    }
                    bNotifyClick = false;
                }
                else MoveSearchChat(contentType, RoomId, result["timeStamp"] as string);
            }
        }

        /// <summary>
        /// 채팅이력 가져오는 부분 (업데이트)
        /// AbortableBackgroundWorker
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChatUpdateBg_DoWork(object sender, DoWorkEventArgs e)
        {
            // Sets the language code on the worker thread before any request is made.
            CysaRex.DB.SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);
            var _reqMessage = e.Argument as Dictionary<string, string>;
            
            Dictionary<string, object> responses = new Dictionary<string, object>(); //이부분 트라이 밖으로 나오는 이유는 뒷부분에서 사용하기때문

            try
            {
                // Sends the first request with the caller's parameters unchanged.
                ChatListResult _response = GetChatResult(_reqMessage);

                List<Chat> tmpList = _response.chatList;

                if (_reqMessage.ContainsKey("ChatId")) //chatId가 잇으면 앞뒤로 버전
                {
                    // On the ChatId path, the first page is the older side; the reused parameters
                    // are then switched to a type "1" request for the newer side.
                    IsOldMore = _response.moreYn.Equals("Y");
                    responses.Clear();
                    
                    _reqMessage["reqType"] = "1";
                    _reqMessage["reqSubType"] = "N"; //다른 파라메터는 똑같다. 
                    // Sizes the second page to fill 20 in total, e.g. 7 older chats gives "13".
                    _reqMessage["pageSize"] = Convert.ToString(20 - _response.chatList.Count);

                    ChatListRequest request = new ChatListRequest();
                    // SetChatList stores its answer in responses["chatListResult"]; the secret
                    // flag is true only for SecretGroup and SecretOne rooms.
                    request.SetChatList(_reqMessage, responses, m_roomType == RoomType.SecretGroup || m_roomType == RoomType.SecretOne);

                    ChatListResult more2 = responses["chatListResult"] as ChatListResult;
                    IsRecentMore = more2.moreYn.Equals("Y");
                    // Both pages are merged and re-sorted newest first by SortTimeStamp.
                    tmpList.AddRange(more2.chatList);
                    //최신데이터 다시 SORT
                    tmpList = tmpList.OrderByDescending(c => c.SortTimeStamp).ToList();
                    // Storing ChatId as reqType sends this result to SetChat in ChatListUpdate and
                    // to MoveSearchChat in RunWorkerCompleted.
                    responses["reqType"] = _reqMessage["ChatId"];
                    responses["timeStamp"] = _reqMessage["timeStamp"];
                    responses["chatListResult"] = tmpList;
                    e.Result = responses;
                }
                else
                {
                    if (_reqMessage["reqType"] == "1") //최근 채팅시 endchatlist for문 돌려준 후 반환하게 되므로 for문이 돌아가지 않을 경우 null을 null 노티잡는부분에서 null체크후 에러처리해야한다.
                    {
                        IsRecentMore = _response.moreYn.Equals("Y");
                        // A type "1" request with no new chats returns a null result, so the
                        // completed handler does nothing.
                        if (tmpList.Count == 0) { e.Result = null; return; } //방 갱신할때 리턴처리
                    }
                    else IsOldMore = _response.moreYn.Equals("Y"); // "2" 날짜입력시 향상된 조회 알고리즘 로직의 중복 리퀘스트 방지 옛날채팅 검색
                    responses["reqType"] = _reqMessage["reqType"];
                    responses["chatListResult"] = tmpList;
                    e.Result = responses;
                }
                // Checked before ChatListUpdate so a cancelled load never changes the chat list.
                if (ChatUpdateBg.CancellationPending)
                {
                    e.Result = null;//취소일 경우
                    return; //취소 했을 경우
                }

                // Called on the worker thread with the reqType chosen above.
                ChatListUpdate(responses["reqType"] as string, _reqMessage["timeStamp"], tmpList);
            }
            catch (DefaultServiceException ex)
            {
                // Service errors are shown in a message box owned by the parent window, and the
                // result is set to null.
                MsgBox.Show(string.Empty, ex.Message, MsgBoxForm.MsgShow.Ok, m_parent);
                e.Result = null;
            }
            catch (Exception ex)
            {
                MsgBox.Show(string.Empty, ex.Message, MsgBoxForm.MsgShow.Ok, m_parent);
                e.Result = null;
            }
        }
        
        /// <summary>
        /// Dispatches by request type: "2" goes to BringChat with false, "1" to BringChat with
        /// true, and any other value to SetChat. An empty list returns before anything is marked
        /// read.
        /// </summary>
        private void ChatListUpdate(string contentType, string timeStamp, List<Chat> chatList)
        {
            if (chatList.Count == 0) return;

            
            if (contentType == "2")
            {   //이전 채팅
                BringChat(chatList, m_roomType, false);
            }
            else if (contentType == "1")
            {
                //최근 채팅
                BringChat(chatList, m_roomType, true);
            }
            else SetChat(chatList, m_roomType);
            // The latest chats are in view (the room opened, or scrolled down to the newest).
            if (timeStamp == "0" || contentType == "1")
                m_parent.SetChatRead();
        }

        #endregion

        #region SubControl_Popup

        public void NotifyGrid(Chat _chat)
        {
            // Only chatType "1" chats that arrive while newer chats are still unloaded fill the
            // popup; the count below goes up on every call.
            if (_chat.chatType.Equals("1") && IsRecentMore)
            {
                // Finds the sender by EmpSeq; an unknown sender leaves SenderImg null and IsPrf
                // false.
                var Sender = UserInfo.OrgEmpList.Where(o => o.EmpSeq == _chat.sendEmpSeq).FirstOrDefault();
                var senderImgPath = Sender == null ? null : Common.GetPrfImg(Sender.PicFileId, Sender.EmpSeq);

                PopupChat.IsPrf = !string.IsNullOrEmpty(senderImgPath);
                PopupChat.SenderImg = senderImgPath == null ? null : Common.ToImage(ImgCachedInfo.GetCachedImg(senderImgPath, ImgCachedInfo.Type.Profile));

                PopupChat.IsPopup = true;
                PopupChat.contentType = _chat.contentType;

                PopupChat.IsFile = _chat.IsFile;

                if (_chat.IsFile)
                {
                    // 사진 대신 '사진파일'을 표시
                    PopupChat.content = _chat.IsImgFile ? Properties.Resources.MsgMain_ImageFile : _chat.file.fileExtsn + Properties.Resources.MsgMain_File;
                }
                else
                {
                    // Non-file chats show their text content unchanged.
                    PopupChat.content = _chat.content;
                }
                PopupChat.chatId = _chat.chatId;
                PopupChat.emoticonId = _chat.emoticonId;
                PopupChat.timeStamp = _chat.timeStamp;
            }
            m_nNotifyCnt++;
        }

        /// <summary>
        /// Hides the popup and resets the pending notification count.
        /// </summary>
        private void btnNotifyClose_Click(object sender, RoutedEventArgs e)
        {
            PopupChat.IsPopup = false;
            m_nNotifyCnt = 0;
        }

        #endregion        
	}
}
