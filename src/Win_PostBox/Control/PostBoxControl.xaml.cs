/*
 * Runs a post box with six boxes (all, received, sent, unread, favorite, reserved). Each box has a
 * MsgList collection and a MsgDetailInfo, both taken from the control's XAML resources, and a
 * MsgListInfo, created on first use, that loads that collection. A tab change goes through
 * SetSelectedMsgList to SetMsgList. If a search is active (m_lastInfoData, guarded by m_infoLock),
 * SetMsgList applies that search to the new tab through PostBoxFindInfo; otherwise it shows or
 * reloads the list depending on its ListState. List selections are debounced by a 500 ms timer
 * before a detail load, and ReqMessageDetail runs in MsgDetailBg's DoWork, sending its UI updates
 * back through the Dispatcher. Public methods called from elsewhere update the loaded rows and
 * details in place.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using CysaRex.Info;
using CysaRex.Service.ResponseService;
using System.Threading;
using CysaRex.Control_Find;
using NLog;
using System.Windows.Threading;
using System.Collections.Generic;
using System.ComponentModel;
using CysaRex.Service.RequestService;
using CysaRex.Main;

using FormClosingEventArgs = System.Windows.Forms.FormClosingEventArgs;

namespace CysaRex.Win_PostBox.Control
{
    /// <summary>
    /// PostBoxControl.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class PostBoxControl : UserControl
    {
        /// <summary>
        /// Owning form. It is passed to every MsgListInfo, its FormClosing event stops the detail
        /// worker, and it is closed on load if the user has already logged out.
        /// </summary>
        private PostBoxForm m_parent;

        /// <summary>
        /// Brushes taken from resources. ChangedTheme sets their Color in place, so elements that
        /// use these brush instances repaint without being rebound.
        /// </summary>
        private System.Windows.Media.SolidColorBrush m_selectedItemsColor;
        private System.Windows.Media.SolidColorBrush m_selectedTabItemBdrColor;
        private System.Windows.Media.SolidColorBrush m_selectedTabItemBgColor;

        /// <summary>
        /// One collection per box, taken from resources in the constructor. The same instance is
        /// handed to that box's MsgListInfo, so the loader and the XAML bindings share one
        /// collection.
        /// </summary>
        private MsgList m_allMsgList;
        private MsgList m_recvMsgList;
        private MsgList m_sendMsgList;
        private MsgList m_unreadMsgList;
        private MsgList m_favoriteMsgList;
        private MsgList m_reservMsgList;

        /// <summary>
        /// One detail object per box. ResetPostList clears it, and UpdateUserState and
        /// MsgCollectedEvent update it in place.
        /// </summary>
        private MsgDetailInfo m_allMsgDetail;
        private MsgDetailInfo m_recvMsgDetail;
        private MsgDetailInfo m_sendMsgDetail;
        private MsgDetailInfo m_unreadMsgDetail;
        private MsgDetailInfo m_favoriteMsgDetail;
        private MsgDetailInfo m_reservMsgDetail;

        /// <summary>
        /// Each is built by the matching property below on first access and reused after that.
        /// ClearElements sets them back to null.
        /// </summary>
        private MsgListInfo m_allMsgListInfo;
        private MsgListInfo m_recvMsgListInfo;
        private MsgListInfo m_sendMsgListInfo;
        private MsgListInfo m_unreadMsgListInfo;
        private MsgListInfo m_favoriteMsgListInfo;
        private MsgListInfo m_reservMsgListInfo;

        private Logger logger;

        /// <summary>
        /// Debounce timer for list selection. Each selection change restarts it, and the tick loads
        /// the detail once.
        /// </summary>
        private DispatcherTimer _tItemSelection;

        private CancellationTokenSource _msgDetailTokeSource;
        /// <summary>
        /// Active search, or null when none is active. SetMsgList, PostBoxFindInfo and
        /// PostFindCtrl_PostReset read and write it under m_infoLock.
        /// </summary>
        private PostFindInfo m_lastInfoData;
        /// <summary>
        /// The postFindCtrl element. SetMsgList reads the current request type, search kind and
        /// search word from it.
        /// </summary>
        private PostFindControl m_findCtrl;
        private ToggleButton m_btnMore;

        /// <summary>
        /// These are read from each TabItem's TabIndex and compared with tabControl.SelectedIndex,
        /// which is a position. The comparisons hold only while each tab's TabIndex equals its
        /// position in tabControl.
        /// </summary>
        private readonly int TabItemAllIndex;
        private readonly int TabItemRecvIndex;
        private readonly int TabItemSendIndex;
        private readonly int TabItemUnreadIndex;
        private readonly int TabItemFavoriteIndex;
        private readonly int TabItemReservIndex;
        private DataGrid ReceiverDataGrid;

        /// <summary>
        /// The object is built on first access from the parent form, the box's MsgTypeInfo, this
        /// control and the box's collection. Later calls return the same instance.
        /// </summary>
        private MsgListInfo RecvMsgListInfo
        {
            get
            {
                if (m_recvMsgListInfo == null)
                {
                    m_recvMsgListInfo = new MsgListInfo(m_parent, MsgTypeInfo.Recv, this, m_recvMsgList);
                }
                return m_recvMsgListInfo;
            }
        }

        private MsgListInfo SendMsgListInfo
        {
            get
            {
                if (m_sendMsgListInfo == null)
                {
                    m_sendMsgListInfo = new MsgListInfo(m_parent, MsgTypeInfo.Send, this, m_sendMsgList);
                }
                return m_sendMsgListInfo;
            }
        }

        private MsgListInfo UnreadMsgListInfo
        {
            get
            {
                if (m_unreadMsgListInfo == null)
                {
                    m_unreadMsgListInfo = new MsgListInfo(m_parent, MsgTypeInfo.Unread, this, m_unreadMsgList);
                }
                return m_unreadMsgListInfo;
            }
        }

        private MsgListInfo FavoriteMsgListInfo
        {
            get
            {
                if (m_favoriteMsgListInfo == null)
                {
                    m_favoriteMsgListInfo = new MsgListInfo(m_parent, MsgTypeInfo.Favorite, this, m_favoriteMsgList);
                }
                return m_favoriteMsgListInfo;
            }
        }
        /// <summary>
        /// The reserved box uses MsgTypeInfo.Reserv.
        /// </summary>
        private MsgListInfo ReservMsgListInfo
        {
            get
            {
                if (m_reservMsgListInfo == null)
                {
                    m_reservMsgListInfo = new MsgListInfo(m_parent, MsgTypeInfo.Reserv, this, m_reservMsgList);
                }
                return m_reservMsgListInfo;
            }
        }

        /// <summary>
        /// The All box is built with MsgTypeInfo.Total.
        /// </summary>
        private MsgListInfo AllMsgListInfo
        {
            get
            {
                if (m_allMsgListInfo == null)
                {
                    m_allMsgListInfo = new MsgListInfo(m_parent, MsgTypeInfo.Total, this, m_allMsgList);
                }
                return m_allMsgListInfo;
            }
        }

        /// <summary>
        /// Releases the brushes, collections, details and list loaders. The null checks make a
        /// repeated call do nothing. UpdateUserState checks each detail for null, so it still runs
        /// after this.
        /// </summary>
        public void ClearElements()
        {
            if (m_selectedItemsColor != null)
            {
                m_selectedItemsColor = null;
            }

            if (m_selectedTabItemBdrColor != null)
            {
                m_selectedTabItemBdrColor = null;
            }

            if (m_selectedTabItemBgColor != null)
            {
                m_selectedTabItemBgColor = null;
            }


            // Clear comes before the field is set to null. It empties the collection instance
            // itself, which the resource and the bindings also reference, so the views show no
            // rows.
            if (m_allMsgList != null)
            {
                m_allMsgList.Clear();
                m_allMsgList = null;
            }

            if (m_recvMsgList != null)
            {
                m_recvMsgList.Clear();
                m_recvMsgList = null;
            }

            if (m_sendMsgList != null)
            {
                m_sendMsgList.Clear();
                m_sendMsgList = null;
            }

            if (m_unreadMsgList != null)
            {
                m_unreadMsgList.Clear();
                m_unreadMsgList = null;
            }

            if (m_favoriteMsgList != null)
            {
                m_favoriteMsgList.Clear();
                m_favoriteMsgList = null;
            }

            if (m_reservMsgList != null)
            {
                m_reservMsgList.Clear();
                m_reservMsgList = null;
            }


            // ClearVal empties the shared detail object before the reference is dropped, so a
            // bound detail view shows nothing.
            if (m_allMsgDetail != null)
            {
                m_allMsgDetail.ClearVal();
                m_allMsgDetail = null;
            }

            if (m_recvMsgDetail != null)
            {
                m_recvMsgDetail.ClearVal();
                m_recvMsgDetail = null;
            }

            if (m_sendMsgDetail != null)
            {
                m_sendMsgDetail.ClearVal();
                m_sendMsgDetail = null;
            }

            if (m_unreadMsgDetail != null)
            {
                m_unreadMsgDetail.ClearVal();
                m_unreadMsgDetail = null;
            }

            if (m_favoriteMsgDetail != null)
            {
                m_favoriteMsgDetail.ClearVal();
                m_favoriteMsgDetail = null;
            }

            if (m_reservMsgDetail != null)
            {
                m_reservMsgDetail.ClearVal();
                m_reservMsgDetail = null;
            }
            // The loaders have no cleanup call here. Only their references are dropped, and the
            // properties will build new ones on the next access.
            m_allMsgListInfo = null;
            m_recvMsgListInfo = null;
            m_sendMsgListInfo = null;
            m_unreadMsgListInfo = null;
            m_favoriteMsgListInfo = null;
            m_reservMsgListInfo = null;
        }

        public List<string> WaitingMsgIds = new List<string>();
        /// <summary>
        /// Worker for detail requests. It has cancellation enabled so that Parent_FormClosing can
        /// cancel it.
        /// </summary>
        private System.ComponentModel.BackgroundWorker MsgDetailBg;
        /// <summary>
        /// Starts unsignaled. MsgDetailBg_RunWorkerCompleted sets it, and form closing waits on it.
        /// </summary>
        private AutoResetEvent AutoReset;
        /// <summary>
        /// Guards m_lastInfoData. SetMsgList holds this lock while it calls PostBoxFindInfo, which
        /// takes it again. That works because Monitor locks can be re-entered by the same thread.
        /// </summary>
        private object m_infoLock = new object();
        private ThemeInfo m_theme;
        private bool bSelectionChange = false;
        public PostBoxControl(PostBoxForm _parent)
        {
            // Must run first, because the resources and named elements read below (tabItemAll,
            // postFindCtrl and others) come from the XAML.
            InitializeComponent();

            logger = LogManager.GetCurrentClassLogger();
            this._tItemSelection = new DispatcherTimer();
            // TimeSpan(days, hours, minutes, seconds, milliseconds) gives 0.5 seconds.
            this._tItemSelection.Interval = new TimeSpan(0, 0, 0, 0, 500);
            this._tItemSelection.Tick += _tItemSelection_Tick;


            // this.Dispatcher belongs to the UI thread, so these handlers see unhandled exceptions
            // from everything that runs on that thread, not only this control.
            this.Dispatcher.UnhandledException += Dispatcher_UnhandledException;
            this.Dispatcher.UnhandledExceptionFilter += Dispatcher_UnhandledExceptionFilter;


            // The 'as' casts give null when a key is missing or holds another type. Later code
            // uses these fields without checking.
            m_theme = this.Resources["Theme"] as ThemeInfo;
            m_selectedItemsColor = this.Resources["SelectIndexColor"] as System.Windows.Media.SolidColorBrush;
            m_selectedTabItemBdrColor = this.Resources["SelectTabItemColor"] as System.Windows.Media.SolidColorBrush;
            m_selectedTabItemBgColor = this.Resources["SelectTabBgColor"] as System.Windows.Media.SolidColorBrush;


            m_allMsgList = this.Resources["AllMsgCollection"] as MsgList;
            m_recvMsgList = this.Resources["RecvMsgCollection"] as MsgList;
            m_sendMsgList = this.Resources["SendMsgCollection"] as MsgList;
            m_unreadMsgList = this.Resources["UnreadMsgCollection"] as MsgList;
            m_favoriteMsgList = this.Resources["FavoriteMsgCollection"] as MsgList;
            m_reservMsgList = this.Resources["ReservMsgCollection"] as MsgList;

            m_allMsgDetail = this.Resources["AllMsgDetail"] as MsgDetailInfo;
            m_recvMsgDetail = this.Resources["RecvMsgDetail"] as MsgDetailInfo;
            m_sendMsgDetail = this.Resources["SendMsgDetail"] as MsgDetailInfo;
            m_unreadMsgDetail = this.Resources["UnreadMsgDetail"] as MsgDetailInfo;
            m_favoriteMsgDetail = this.Resources["FavoriteMsgDetail"] as MsgDetailInfo;
            m_reservMsgDetail = this.Resources["ReservMsgDetail"] as MsgDetailInfo;
            AutoReset = new AutoResetEvent(false);
            MsgDetailBg = new System.ComponentModel.BackgroundWorker();
            MsgDetailBg.WorkerSupportsCancellation = true;
            MsgDetailBg.DoWork += MsgDetailBg_DoWork;
            MsgDetailBg.RunWorkerCompleted += MsgDetailBg_RunWorkerCompleted;

            m_parent = _parent;
            m_findCtrl = postFindCtrl;

            // FormClosing is a Windows Forms event, so the parent is a WinForms form hosting this
            // control.
            m_parent.FormClosing += Parent_FormClosing;


            // These are read once and kept readonly. Changing tab order at run time would not
            // update them.
            TabItemAllIndex = tabItemAll.TabIndex;
            TabItemRecvIndex = tabItemRecv.TabIndex;
            TabItemSendIndex = tabItemSend.TabIndex;
            TabItemUnreadIndex = tabItemUnread.TabIndex;
            TabItemFavoriteIndex = tabItemFavorite.TabIndex;
            TabItemReservIndex = tabItemReserve.TabIndex;


            // For group ids "gs" or "gsdev" (compared in lower case), the All tab is hidden and
            // selection moves to position 1.
            if (UserInfo.GroupId.ToLower().Equals("gs") || UserInfo.GroupId.ToLower().Equals("gsdev"))
            {
                tabItemAll.Visibility = Visibility.Collapsed;
                tabControl.SelectedIndex = 1;
            }

            // The reserved tab is made visible only when setupVersionSeq is 298 or more. Otherwise
            // it keeps the visibility set in XAML.
            if (UserInfo.loginInfo.setupVersionSeq >= 298)
            {
                tabItemReserve.Visibility = Visibility.Visible;
            }

            this.Loaded += PostBoxControl_Loaded1;
        }

        private void PostBoxControl_Loaded1(object sender, RoutedEventArgs e)
        {
            // If logout has already happened by the time the control loads, the owning form is
            // closed right away.
            if (UserInfo.IsUserLogOut == true)
            {
                m_parent.Close();
            }
        }

        private void Dispatcher_UnhandledExceptionFilter(object sender, DispatcherUnhandledExceptionFilterEventArgs e)
        {
            // RequestCatch true makes the dispatcher raise UnhandledException for this exception,
            // so the handler below can log it and mark it handled.
            e.RequestCatch = true;
        }

        private void Dispatcher_UnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // A ThreadAbortException is swallowed without logging. Every other exception is logged
            // with this class's name and then marked handled, so the UI thread keeps running.
            if (e.Exception is System.Threading.ThreadAbortException)
            {
                e.Handled = true;
                return;
            }

            Service.Common.WriteErrorLog("PostBoxControl(Unkown exception)", this.GetType().Name, e.Exception);
            e.Handled = true;
        }

        private void PostBoxControl_Loaded(object sender, RoutedEventArgs e)
        {
            recvChild.Template.FindName("fileListBox", recvChild);
            sendChild.Template.FindName("fileListBox", sendChild);
        }

        private void Parent_FormClosing(object sender, FormClosingEventArgs e)
        {
            // CancelAsync only sets CancellationPending. The method then waits at most 1000 ms on
            // AutoReset before it disposes the worker and the event.
            if (this.MsgDetailBg != null)
            {
                if (this.MsgDetailBg.IsBusy == true)
                {
                    MsgDetailBg.CancelAsync();
                    this.AutoReset.WaitOne(1000);
                }

                this.MsgDetailBg.Dispose();
            }


            this.AutoReset.Dispose();
        }

        private void tabControl_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from the DataGrids and list boxes inside the tabs. Only
            // events raised by the TabControl itself switch boxes.
            if (e.OriginalSource is System.Windows.Controls.TabControl == false)
            {
                return;
            }
            // Marking the event handled stops it from bubbling further up the tree.
            e.Handled = true;

            SetSelectedMsgList();
        }

        private void SetSelectedMsgList()
        {
            // Maps the selected position to one box and passes that box's loader and collection to
            // SetMsgList.
            if (tabControl.SelectedIndex == TabItemRecvIndex)
            {
                SetMsgList(RecvMsgListInfo, m_recvMsgList);
            }
            else if (tabControl.SelectedIndex == TabItemSendIndex)
            {
                SetMsgList(SendMsgListInfo, m_sendMsgList);
            }
            else if (tabControl.SelectedIndex == TabItemUnreadIndex)
            {
                // Setting Find here means the unread box is never in Done when SetMsgList checks
                // it. With no search active it reloads from its newest post on every visit, unlike
                // the other boxes.
                UnreadMsgListInfo.ListState = MsgListInfo.State.Find;
                SetMsgList(UnreadMsgListInfo, m_unreadMsgList);
            }
            else if (tabControl.SelectedIndex == TabItemFavoriteIndex)
            {
                SetMsgList(FavoriteMsgListInfo, m_favoriteMsgList);
            }
            else if (tabControl.SelectedIndex == TabItemReservIndex)
            {
                SetMsgList(ReservMsgListInfo, m_reservMsgList);
            }
            else if (tabControl.SelectedIndex == TabItemAllIndex)
            {
                SetMsgList(AllMsgListInfo, m_allMsgList);
            }
        }

        private void SetMsgList(MsgListInfo msgListInfo, MsgList msgList)
        {
            // With a search active, the find control's current request type, kind and word are
            // copied into the saved search. An empty word resets TimeStamp to "0". The search is
            // then reapplied to the new tab, and the method returns without touching ListState.
            lock (m_infoLock)
            {
                if (m_lastInfoData != null)
                {
                    var info = m_findCtrl.GetFindInfo();

                    m_lastInfoData.ReqType = info.ReqType;
                    m_lastInfoData.SearchKind = info.SearchKind;
                    m_lastInfoData.SearchWord = info.SearchWord;
                    if (String.IsNullOrEmpty(m_lastInfoData.SearchWord))
                    {
                        m_lastInfoData.TimeStamp = "0";
                    }

                    PostBoxFindInfo(m_lastInfoData);
                    return;
                }
            }


            // Done means the box is already loaded. SetMsg gets true when rows exist and false
            // when the collection is empty. Any other state reloads the selected tab.
            if (msgListInfo.ListState == MsgListInfo.State.Done)
            {
                if (msgList.Count > 0)
                {
                    msgListInfo.SetMsg(true, false);
                }
                else
                {
                    msgListInfo.SetMsg(false, false);
                }
            }
            else
            {
                ResetSeletedPostList();
            }
        }
        private void PostBoxFindInfo(PostFindInfo info)
        {
            // The info is saved as the active search before it is dispatched, so later tab
            // switches reapply it.
            lock (m_infoLock)
            {
                m_lastInfoData = info;
            }
            // SearchType is set per tab: received "2", sent "1", unread "3", favorite "4",
            // reserved "5", all "0". The same PostFindInfo object is changed each time, so it
            // keeps the value of the last tab it was applied to. If no tab matches, the search is
            // saved but nothing loads.
            if (tabControl.SelectedIndex == TabItemRecvIndex)
            {
                info.SearchType = "2";
                RecvMsgListInfo.ChangeMsgList(info);
            }
            else if (tabControl.SelectedIndex == TabItemSendIndex)
            {
                info.SearchType = "1";
                SendMsgListInfo.ChangeMsgList(info);
            }
            else if (tabControl.SelectedIndex == TabItemUnreadIndex)
            {
                info.SearchType = "3";
                UnreadMsgListInfo.ChangeMsgList(info);
            }
            else if (tabControl.SelectedIndex == TabItemFavoriteIndex)
            {
                info.SearchType = "4";
                FavoriteMsgListInfo.ChangeMsgList(info);
            }
            else if (tabControl.SelectedIndex == TabItemReservIndex)
            {
                info.SearchType = "5";
                ReservMsgListInfo.ChangeMsgList(info);
            }
            else if (tabControl.SelectedIndex == TabItemAllIndex)
            {
                info.SearchType = "0";
                AllMsgListInfo.ChangeMsgList(info);
            }
        }

        /// <summary>
        /// For each of the six details that is not null, the sender's state is refreshed if the
        /// sender matches empSeq. So is every recipient entry with that empSeq. GetUserState is
        /// called once per match.
        /// </summary>
        public void UpdateUserState(string empSeq)
        {
            if (m_recvMsgDetail != null)
            {
                if (m_recvMsgDetail.sendEmpSeq == empSeq)
                {
                    m_recvMsgDetail.UserState = UserInfo.GetUserState(empSeq);
                }

                foreach (var em in m_recvMsgDetail.recvEmpSeqCollection.Where(r => r.empSeq == empSeq))
                {
                    em.UserState = UserInfo.GetUserState(empSeq);
                }
            }

            if (m_sendMsgDetail != null)
            {
                if (m_sendMsgDetail.sendEmpSeq == empSeq)
                {
                    m_sendMsgDetail.UserState = UserInfo.GetUserState(empSeq);
                }

                foreach (var em in m_sendMsgDetail.recvEmpSeqCollection.Where(r => r.empSeq == empSeq))
                {
                    em.UserState = UserInfo.GetUserState(empSeq);
                }
            }

            if (m_unreadMsgDetail != null)
            {
                if (m_unreadMsgDetail.sendEmpSeq == empSeq)
                {
                    m_unreadMsgDetail.UserState = UserInfo.GetUserState(empSeq);
                }
                foreach (var em in m_unreadMsgDetail.recvEmpSeqCollection.Where(r => r.empSeq == empSeq))
                {
                    em.UserState = UserInfo.GetUserState(empSeq);
                }
            }

            if (m_favoriteMsgDetail != null)
            {
                if (m_favoriteMsgDetail.sendEmpSeq == empSeq)
                {
                    m_favoriteMsgDetail.UserState = UserInfo.GetUserState(empSeq);
                }
                foreach (var em in m_favoriteMsgDetail.recvEmpSeqCollection.Where(r => r.empSeq == empSeq))
                {
                    em.UserState = UserInfo.GetUserState(empSeq);
                }
            }

            if (m_reservMsgDetail != null)
            {
                if (m_reservMsgDetail.sendEmpSeq == empSeq)
                {
                    m_reservMsgDetail.UserState = UserInfo.GetUserState(empSeq);
                }

                foreach (var em in m_reservMsgDetail.recvEmpSeqCollection.Where(r => r.empSeq == empSeq))
                {
                    em.UserState = UserInfo.GetUserState(empSeq);
                }
            }

            if (m_allMsgDetail != null)
            {
                if (m_allMsgDetail.sendEmpSeq == empSeq)
                {
                    m_allMsgDetail.UserState = UserInfo.GetUserState(empSeq);
                }
                foreach (var em in m_allMsgDetail.recvEmpSeqCollection.Where(r => r.empSeq == empSeq))
                {
                    em.UserState = UserInfo.GetUserState(empSeq);
                }
            }
        }
        public void ChangedTheme(SELECT_THEME _selectedTheme)
        {
            // Theme is set at once on the calling thread. The brush colours are queued with
            // BeginInvoke and change after this call returns.
            m_theme.Theme = _selectedTheme;
            switch (_selectedTheme)
            {
                case SELECT_THEME.CustBlue:
                    {
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            // The chained assignment gives the selected item and the selected tab
                            // background the same colour. The tab border gets its own colour. A
                            // theme with no case here leaves the brushes unchanged.
                            m_selectedItemsColor.Color = m_selectedTabItemBgColor.Color = System.Windows.Media.Color.FromRgb(214, 241, 254);
                            m_selectedTabItemBdrColor.Color = System.Windows.Media.Color.FromRgb(0x00, 0x4C, 0x7E);
                        }));
                        break;
                    }
                case SELECT_THEME.CustRed:
                    {
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            m_selectedItemsColor.Color = m_selectedTabItemBgColor.Color = System.Windows.Media.Color.FromRgb(255, 227, 227);
                            m_selectedTabItemBdrColor.Color = System.Windows.Media.Color.FromRgb(0xC5, 0x10, 0x10);
                        }));
                        break;
                    }
                case SELECT_THEME.Blue:
                    {
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            m_selectedItemsColor.Color = m_selectedTabItemBgColor.Color = System.Windows.Media.Color.FromRgb(208, 232, 251);
                            m_selectedTabItemBdrColor.Color = System.Windows.Media.Color.FromRgb(0x0B, 0x6A, 0xB2);
                        }));
                        break;
                    }
                case SELECT_THEME.Brown:
                    {
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            m_selectedItemsColor.Color = m_selectedTabItemBgColor.Color = System.Windows.Media.Color.FromRgb(239, 226, 216);
                            m_selectedTabItemBdrColor.Color = System.Windows.Media.Color.FromRgb(0x88, 0x66, 0x47);
                        }));
                        break;
                    }
                case SELECT_THEME.Gray:
                    {
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            m_selectedItemsColor.Color = m_selectedTabItemBgColor.Color = System.Windows.Media.Color.FromRgb(220, 220, 220);
                            m_selectedTabItemBdrColor.Color = System.Windows.Media.Color.FromRgb(0x4C, 0x4C, 0x4C);
                        }));
                        break;
                    }
                case SELECT_THEME.Green:
                    {
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {

                            m_selectedItemsColor.Color = m_selectedTabItemBgColor.Color = System.Windows.Media.Color.FromRgb(222, 240, 223);
                            m_selectedTabItemBdrColor.Color = System.Windows.Media.Color.FromRgb(0x43, 0x80, 0x44);
                        }));
                        break;
                    }
                case SELECT_THEME.Orange:
                    {
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            m_selectedItemsColor.Color = m_selectedTabItemBgColor.Color = System.Windows.Media.Color.FromRgb(247, 228, 217);
                            m_selectedTabItemBdrColor.Color = System.Windows.Media.Color.FromRgb(0xD8, 0x61, 0x32);
                        }));
                        break;
                    }
            }
        }
        public void RemoveReserveMsg(string msgId)
        {
            // Rather than removing a single row, the whole reserved box is emptied and reloaded
            // from its newest post.
            ResetPostList(m_reservMsgDetail, m_reservMsgList, ReservMsgListInfo, reservChild);
        }
        public void ChangeReservedMsgStatus(string msgId, bool? bSecu, bool? bReceipt, bool bCancel = false)
        {
            // If the post is not among the loaded reserved rows, nothing happens.
            var r = m_reservMsgList.FirstOrDefault(i => i.msgId == msgId);
            if (r != null)
            {
                // A reload runs only when bCancel is false. The state and flags are then written
                // on the row object found above.
                if (!bCancel)
                {
                    ResetPostList(m_reservMsgDetail, m_reservMsgList, ReservMsgListInfo, reservChild);
                }
                // reserveState becomes "-1" on cancel and "0" otherwise. A null flag leaves that
                // field as it was, true gives "Y" and false gives "N".
                r.reserveState = bCancel ? "-1" : "0";
                if (bReceipt != null)
                    r.receiptYn = bReceipt == true ? "Y" : "N";
                if (bSecu != null)
                    r.secuYn = bSecu == true ? "Y" : "N";
            }
        }
        public void RemovePostList(string msgId, string msgType)
        {
            // A "reserved" post reloads the reserved box if it is loaded. Type "1" is removed from
            // the sent list. Any other type is removed from the received and unread lists.
            if (msgType == "reserved")
            {
                var reserv = m_reservMsgList.FirstOrDefault(r => r.msgId == msgId);
                if (reserv != null)
                {
                    ResetPostList(m_reservMsgDetail, m_reservMsgList, ReservMsgListInfo, reservChild);
                }
            }
            else if (msgType == "1")
            {
                var send = m_sendMsgList.FirstOrDefault(r => r.msgId == msgId && r.msgType == msgType);
                if (send != null)
                {
                    m_sendMsgList.Remove(send);
                }
            }
            else
            {
                var recv = m_recvMsgList.FirstOrDefault(r => r.msgId == msgId && r.msgType == msgType);
                if (recv != null)
                {
                    m_recvMsgList.Remove(recv);
                }

                var unread = m_unreadMsgList.FirstOrDefault(r => r.msgId == msgId && r.msgType == msgType);
                if (unread != null)
                {
                    m_unreadMsgList.Remove(unread);
                }
            }

            // In every case the post is also removed from the All and favorite lists, matching
            // both msgId and msgType. FirstOrDefault means only the first matching row is removed
            // from each list.
            var all = m_allMsgList.FirstOrDefault(r => r.msgId == msgId && r.msgType == msgType);
            if (all != null)
            {
                m_allMsgList.Remove(all);
            }

            var favorite = m_favoriteMsgList.FirstOrDefault(r => r.msgId == msgId && r.msgType == msgType);
            if (favorite != null)
            {
                m_favoriteMsgList.Remove(favorite);
            }
        }
            /// <summary>
        /// Empties a box's detail and list and loads the box again from its newest post.
        /// </summary>
        private void ResetPostList(MsgDetailInfo msgDetail, MsgList msgList, MsgListInfo msgListInfo, Thumb child)
        {
            // The detail is cleared first so it shows nothing, then the rows are dropped. RefInfo
            // runs next, and the state is set to All before SetMsg starts the load.
            msgDetail.ClearVal();
            msgList.Clear();
            msgListInfo.RefInfo();
            msgListInfo.ListState = MsgListInfo.State.All;
            msgListInfo.SetMsg();
        }

        /// <summary>
        /// The search box was cleared: the active search is dropped and the selected box reloads.
        /// </summary>
        private void PostFindCtrl_PostReset()
        {
            // Once the saved search is null, SetMsgList goes back to the normal Done/reload path
            // on later tab switches.
            lock (m_infoLock)
            {
                m_lastInfoData = null;
            }
            ResetSeletedPostList();
        }

        /// <summary>
        /// Reloads the box of the selected tab.
        /// </summary>
        public void ResetSeletedPostList()
        {
            ResetPostList(tabControl.SelectedIndex);
        }

        private void ResetPostList(int tabIndex)
        {
            // If tabIndex matches no tab, nothing is reset.
            if (tabIndex == TabItemRecvIndex)
                ResetPostList(m_recvMsgDetail, m_recvMsgList, RecvMsgListInfo, recvChild);
            else if (tabIndex == TabItemSendIndex)
                ResetPostList(m_sendMsgDetail, m_sendMsgList, SendMsgListInfo, sendChild);
            else if (tabIndex == TabItemUnreadIndex)
                ResetPostList(m_unreadMsgDetail, m_unreadMsgList, UnreadMsgListInfo, unreadChild);
            else if (tabIndex == TabItemFavoriteIndex)
                ResetPostList(m_favoriteMsgDetail, m_favoriteMsgList, FavoriteMsgListInfo, favoriteChild);
            else if (tabIndex == TabItemReservIndex)
                ResetPostList(m_reservMsgDetail, m_reservMsgList, ReservMsgListInfo, reservChild);
            else if (tabIndex == TabItemAllIndex)
                ResetPostList(m_allMsgDetail, m_allMsgList, AllMsgListInfo, allChild);
        }

        /// <summary>
        /// After the server marked every post read: the loaded posts show as read and the tab
        /// that was open reloads.
        /// </summary>
        private void SetAllRead(int tabIndex)
        {
            // Queued onto the UI thread because it changes bound collections. Only loaded rows in
            // the all, received and favorite lists are marked read; sent and reserved rows are
            // left as they were.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                foreach (var msg in m_allMsgList.Concat(m_recvMsgList).Concat(m_favoriteMsgList))
                {
                    msg.readYn = "Y";
                }
                // The unread list is emptied and its state set to All, so it is no longer treated
                // as loaded. The tab passed in then reloads.
                m_unreadMsgList.Clear();
                UnreadMsgListInfo.ListState = MsgListInfo.State.All;
                ResetPostList(tabIndex);
            }));
        }

        /// <summary>
        /// "refreshAll" makes every box load again on its next visit and reloads the selected one.
        /// </summary>
        private void OnRelayCommand(string command, object param)
        {
            // Any other command is ignored. With state All, SetMsgList finds no box in Done, so
            // each box reloads on its next visit.
            if (command == "refreshAll")
            {
                foreach (var listInfo in new[] { AllMsgListInfo, RecvMsgListInfo, SendMsgListInfo, UnreadMsgListInfo, FavoriteMsgListInfo, ReservMsgListInfo })
                {
                    listInfo.ListState = MsgListInfo.State.All;
                }
                ResetSeletedPostList();
            }
        }

        /// <summary>
        /// Shows the selected post's detail again.
        /// </summary>
        private void btnViewMessageDetail_Click(object sender, RoutedEventArgs e)
        {
            // The button click passes null event args, the same as the timer tick.
            PreviewDoubleClick(sender, null);
        }

        /// <summary>
        /// A post was withdrawn (push 008): its rows and the details that show it are marked
        /// withdrawn.
        /// </summary>
        public void MsgCollectedEvent(string msgId)
        {
            // Every matching row is marked, not just the first. The reserved list is excluded
            // here, but the reserved detail below is included.
            foreach (var msg in m_allMsgList.Concat(m_recvMsgList).Concat(m_sendMsgList).Concat(m_unreadMsgList).Concat(m_favoriteMsgList).Where(m => m.msgId == msgId))
            {
                msg.collectCallYn = "N";
                msg.collectYn = "Y";
            }

            foreach (var detail in new[] { m_allMsgDetail, m_recvMsgDetail, m_sendMsgDetail, m_unreadMsgDetail, m_favoriteMsgDetail, m_reservMsgDetail }.Where(d => d.msgId == msgId))
            {
                detail.collectCallYn = "N";
                detail.collectYn = "Y";
            }
        }

        /// <summary>
        /// A new selection in a post list loads its detail once the selection has rested for the
        /// timer's interval.
        /// </summary>
        private void RecvPostList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Each change restarts the countdown, so quick moves load only the last selection. For
            // example, selections at 0, 200 and 400 ms give a single tick at about 900 ms.
            _tItemSelection.Stop();
            _tItemSelection.Start();
        }

        private void _tItemSelection_Tick(object sender, EventArgs e)
        {
            // Stopping the timer makes each tick fire once. If nothing is selected by then, no
            // detail is loaded.
            _tItemSelection.Stop();
            if (GetSelectedMsg() != null)
            {
                PreviewDoubleClick(sender, null);
            }
        }

        /// <summary>
        /// Requests one post's detail (MsgDetailParam); an unread post is read by it, so the
        /// row shows as read and the main window's unread count is refreshed.
        /// </summary>
        private object ReqMessageDetail(object state)
        {
            // Runs on the worker thread through MsgDetailBg_DoWork, so every UI change below goes
            // through Dispatcher.BeginInvoke.
            var param = state as MsgDetailParam;
            DB.SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);

            // The request fills param.ObjDic. If the token is cancelled once it returns, the
            // method gives null, and nothing is marked read and no count is refreshed.
            new MessageDetailRequest().SetMessageDetail(param.ParamDic, param.ObjDic);
            if (param.Token.IsCancellationRequested)
            {
                return null;
            }

            if (param.ReadYN == "N")
            {
                // msgId is read on this thread before the lambda is queued, so ReadMsg gets the
                // value from this request.
                string msgId = param.ParamDic["msgId"];
                this.Dispatcher.BeginInvoke(new Action(() => ReadMsg(msgId)));

                // The unread-count request reuses the same ParamDic and ObjDic. Its result is read
                // from the "msgUnreadCnt" key.
                new MessageUnReadCountRequest().SetMessageUnReadCount(param.ParamDic, param.ObjDic);
                var cntResult = param.ObjDic["msgUnreadCnt"] as MessageUnReadCountResult;
                // The main window is looked up among the open Windows Forms forms. If none is
                // open, the count is not pushed.
                MainForm main = System.Windows.Forms.Application.OpenForms.OfType<MainForm>().FirstOrDefault();
                if (main != null)
                {
                    this.Dispatcher.BeginInvoke(new Action(() => main.infoControl.RefreshUnreadCount(cntResult.count)));
                }
            }
            // Returns the detail result that the first request stored in ObjDic.
            return param.ObjDic["msgDetailResult"];
        }

        private void MsgDetailBg_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = ReqMessageDetail(e.Argument);
            // If cancellation was requested during the request, the worker completes as cancelled.
            // RunWorkerCompletedEventArgs.Result then throws if read.
            e.Cancel = MsgDetailBg.CancellationPending;
        }

        /// <summary>
        /// Signals AutoReset, on which closing waits for a cancelled load.
        /// </summary>
        private void MsgDetailBg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Set on every completion, whether the load succeeded, failed or was cancelled.
            AutoReset.Set();
        }
    }
}
