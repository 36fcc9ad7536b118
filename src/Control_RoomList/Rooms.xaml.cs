/*
 * Keeps a RoomCollection of chat rooms, taken from parentGrid's resources, that the roomData
 * DataGrid shows, and keeps that collection in step with the server. Callers add rooms through
 * AddRoomList and AddRoom. When the grid is scrolled to its bottom while IsMore is true, a
 * BackgroundWorker fetches older pages. ReconnectRoomList reloads the first page and merges it,
 * and RefreshRoom and RefreshRoomAsync update or drop a single room. Changes to roomCollection
 * move to the control's Dispatcher when made from another thread, and SortRoom repositions an
 * edited room in the sorted view. The constructor fixes the mode: in list mode double-click or
 * Enter opens or activates a chat window, and in forward mode the same gesture hands the room to a
 * FwdRoomListForm.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using NLog;
using CysaRex.Info;
using CysaRex.Service.ResponseService;
using CysaRex.Service.RequestService;
using CysaRex.Service.RequestService.RequestParam;
using CysaRex.Service;
using CysaRex.Win_MsgBox;
using CysaRex.DB;
using CysaRex.Win_Add.Control;
using CysaRex.Win_Fwd;
using CysaRex.Main;
using CysaRex.Win_Add;
using CysaRex.Win_Chat;

namespace CysaRex.Control_RoomList
{
    /// <summary>
    /// Rooms.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Rooms : UserControl, INotifyPropertyChanged
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        public event PropertyChangedEventHandler PropertyChanged;

        #region XAML Property
        /// <summary>
        /// Taken from the control's own resources in both constructors. ChangeTheme changes its
        /// Color in place, so every element using this resource picks up the new selection color
        /// without rebinding.
        /// </summary>
        SolidColorBrush selectIndexBrush;
        #endregion

        #region m_Fields
        /// <summary>
        /// Decides which list code (A, B or C) and which result key the room-list requests use.
        /// Only the list-mode constructor sets it; in forward mode it keeps the enum's default
        /// value.
        /// </summary>
        private RoomListControl.ChatListType m_roomType;
        /// <summary>
        /// Loads the next, older page of rooms. Scroll_Changed checks IsBusy before starting it, so
        /// only one page request runs at a time. RunWorkerCompleted is raised on the thread that
        /// called RunWorkerAsync, which here is the UI thread handling the scroll event.
        /// </summary>
        private BackgroundWorker m_bringRoomList;
        /// <summary>
        /// The collection view declared beside roomCollection in parentGrid's resources. SortRoom
        /// called with no room calls Refresh on it, so the whole view is rebuilt.
        /// </summary>
        private CollectionViewSource ViewSource;
        /// <summary>
        /// Becomes parentGrid's DataContext. Its HasPrjRoom, IsMarkRoom, ExitDisable and Theme
        /// values are set from this class for the XAML bindings to read.
        /// </summary>
        private RoomDataInfo roomsInfo;
        /// <summary>
        /// The owning list control, set only by the list-mode constructor and left null by the
        /// forward constructor. Message boxes, the add-user form, rename popups and the MainForm
        /// cast in ShowChatRoom all use its ParentForm.
        /// </summary>
        private RoomListControl m_parentControl;
        /// <summary>
        /// Chooses what double-click and Enter do. Only the forward constructor assigns it. The
        /// list-mode constructor leaves the default, RoomShow, because RoomShow is the first member
        /// and so has the value zero.
        /// </summary>
        private RoomCallType m_callType;
        /// <summary>
        /// The forward dialog that receives the chosen room. Only the forward constructor sets it;
        /// it is null in list mode.
        /// </summary>
        private FwdRoomListForm m_parentForm;
        /// <summary>
        /// Holds the id of the room ShowChatRoom is opening. While it is set, a second request for
        /// the same room is ignored. It is reset to null once the window is shown or activated, or
        /// when opening fails.
        /// </summary>
        private String m_callRoomId = null;
        #endregion

        #region Property
        /// <summary>
        /// This is the same object as the XAML resource, so additions and removals show up in the
        /// grid. Members that change it from another thread first move onto the Dispatcher, because
        /// WPF collection views do not accept source changes from other threads.
        /// </summary>
        public RoomCollection roomCollection { get; private set; }
        /// <summary>
        /// Starts false, and Scroll_Changed fetches more rooms only while it is true.
        /// BringRoomList_DoWork sets it from each page's bMore flag on the worker thread, and
        /// callers can also set it through the public setter.
        /// </summary>
        public Boolean IsMore { get; set; }
        /// <summary>
        /// Can only be set from outside. GetChatRoom passes it to each chat window it creates as
        /// that window's RoomStatus.
        /// </summary>
        public MainForm.OpenOrCloseRoom ChatStatus { private get; set; }

        /// <summary>
        /// Selects the double-click and Enter behaviour: RoomShow opens a chat window, and
        /// RoomForward hands the room back to the forward dialog.
        /// </summary>
        public enum RoomCallType
        {
            RoomShow,
            RoomForward
        }
        #endregion

        /// <summary>
        /// List-mode constructor: the list belongs to _parentControl and shows the list type given
        /// by _roomType. Project and mark types are flagged on roomsInfo for the bindings.
        /// </summary>
        public Rooms(RoomListControl _parentControl, RoomListControl.ChatListType _roomType)
        {
            this.InitializeComponent();
            // Both handlers are attached to the Dispatcher, which serves the whole UI thread. They
            // therefore receive unhandled exceptions from any element on that thread, and each
            // list-mode instance adds its own pair.
            this.Dispatcher.UnhandledException += new DispatcherUnhandledExceptionEventHandler(Dispatcher_UnhandledException);
            this.Dispatcher.UnhandledExceptionFilter += new DispatcherUnhandledExceptionFilterEventHandler(Dispatcher_UnhandledExceptionFilter);

            m_parentControl = _parentControl;

            roomsInfo = new RoomDataInfo();
            parentGrid.DataContext = roomsInfo;

            m_roomType = _roomType;
            roomsInfo.HasPrjRoom = _roomType == RoomListControl.ChatListType.Project;
            roomsInfo.IsMarkRoom = _roomType == RoomListControl.ChatListType.Mark;
            // ScrollChanged is a routed event raised by the grid's inner ScrollViewer, so it is
            // caught here through AddHandler on the grid.
            roomData.AddHandler(ScrollViewer.ScrollChangedEvent, new ScrollChangedEventHandler(Scroll_Changed));

            roomCollection = (RoomCollection)parentGrid.Resources["roomCollection"];
            ViewSource = (CollectionViewSource)parentGrid.Resources["collectionView"];
            selectIndexBrush = (SolidColorBrush)this.Resources["selectIndexBrush"];

            m_bringRoomList = new BackgroundWorker();
            m_bringRoomList.WorkerSupportsCancellation = true;
            m_bringRoomList.DoWork += new DoWorkEventHandler(BringRoomList_DoWork);
            m_bringRoomList.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BringRoomList_RunWorkerCompleted);

            // Multi-row selection is turned on only when the logged-in setup version sequence is
            // 326 or more; below that the grid keeps the selection mode it already has.
            // GetSelectedRomms and the right-click handler both react when several rows are
            // selected.
            if (UserInfo.loginInfo.setupVersionSeq >= 326)
                roomData.SelectionMode = DataGridSelectionMode.Extended;
        }

        /// <summary>
        /// Runs before the exception is routed. It logs the exception as fatal and sets
        /// RequestCatch, so the UnhandledException handler below is raised and can mark it handled.
        /// </summary>
        private void Dispatcher_UnhandledExceptionFilter(object sender, DispatcherUnhandledExceptionFilterEventArgs e)
        {
            logger.Fatal(e.Exception);
            e.RequestCatch = true;
        }

        /// <summary>
        /// Marks every unhandled dispatcher exception as handled, so the application keeps running.
        /// Thread-abort exceptions are dropped without logging; all others are logged as fatal.
        /// </summary>
        private void Dispatcher_UnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            if (e.Exception is System.Threading.ThreadAbortException)
            {
                e.Handled = true;
                return;
            }

            logger.Fatal(e.Exception);
            e.Handled = true;
        }

        /// <summary>
        /// Forward-mode constructor used by FwdRoomListForm. It adds no dispatcher exception
        /// handlers and leaves m_parentControl and m_roomType unset. It forces HasPrjRoom to true,
        /// which also keeps ContextMenu_Opened from changing ExitDisable. Its worker setup matches
        /// the list-mode constructor.
        /// </summary>
        public Rooms(FwdRoomListForm _parentForm, RoomCallType _type)
        {
            this.InitializeComponent();


            m_parentForm = _parentForm;
            m_callType = _type;

            roomsInfo = new RoomDataInfo();
            parentGrid.DataContext = roomsInfo;

            roomsInfo.HasPrjRoom = true;

            roomData.AddHandler(ScrollViewer.ScrollChangedEvent, new ScrollChangedEventHandler(Scroll_Changed));

            roomCollection = (RoomCollection)parentGrid.Resources["roomCollection"];
            ViewSource = (CollectionViewSource)parentGrid.Resources["collectionView"];
            selectIndexBrush = (SolidColorBrush)this.Resources["selectIndexBrush"];

            m_bringRoomList = new BackgroundWorker();
            m_bringRoomList.WorkerSupportsCancellation = true;
            m_bringRoomList.DoWork += new DoWorkEventHandler(BringRoomList_DoWork);
            m_bringRoomList.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BringRoomList_RunWorkerCompleted);
        }

        #region Context Menu Event

        /// <summary>
        /// Adjusts the context menu for the selected room each time it opens. Room types 3 and 4
        /// disable exit and hide rename. When favorites are enabled and the type is not 3, favorite
        /// is shown, and rename is shown again unless the type is 4. So type 4 with favorites
        /// enabled ends with rename hidden and favorite visible, and type 3 ends with both hidden.
        /// </summary>
        private void ContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            try
            {
                Room row = roomData.SelectedItem as Room;
                if (row is Room && !string.IsNullOrEmpty(row.roomId))
                {
                    if (!roomsInfo.HasPrjRoom)
                        roomsInfo.ExitDisable = (row.roomType == "3" || row.roomType == "4");

                    var cm = sender as System.Windows.Controls.ContextMenu;
                    // Items are found by Name among the menu's direct MenuItem children.
                    // FirstOrDefault yields null when a name is absent, which the alarm and
                    // favorite blocks check for.
                    var itemAlarm = (sender as System.Windows.Controls.ContextMenu).Items.OfType<MenuItem>().FirstOrDefault(m => m.Name == "itemAlarm");
                    var itemMarkRoom = cm.Items.OfType<MenuItem>().FirstOrDefault(m => m.Name == "itemMarkRoom");
                    var itemChangeName = cm.Items.OfType<MenuItem>().FirstOrDefault(m => m.Name == "itemChangeRoomName");

                    if (itemAlarm != null)
                    {
                        // The header names the action a click will perform: a room with alarms on
                        // ("Y") offers to turn them off.
                        if (row.roomAlarmYn.Equals("Y"))
                            itemAlarm.Header = Properties.Resources.Rooms_AlarmOff;
                        else
                            itemAlarm.Header = Properties.Resources.Rooms_AlarmOn;
                    }

                    if (row.roomType == "3" || row.roomType == "4") itemChangeName.Visibility = Visibility.Collapsed;

                    if (row.roomType != "3" &&
                        OptionInfo.UseSayMark)
                    {
                        if (row.roomType != "4")
                            itemChangeName.Visibility = Visibility.Visible;
                        itemMarkRoom.Visibility = Visibility.Visible;

                        if (itemMarkRoom != null)
                        {
                            // The same rule applies to favorites: a room already marked "Y" offers
                            // removal.
                            if (row.markYn.Equals("Y"))
                                itemMarkRoom.Header = Properties.Resources.Rooms_FavoriteOff;
                            else
                                itemMarkRoom.Header = Properties.Resources.Rooms_FavoriteOn;
                        }
                    }
                    else
                    {
                        if (itemMarkRoom != null) itemMarkRoom.Visibility = Visibility.Collapsed;
                        if (itemChangeName != null) itemChangeName.Visibility = Visibility.Collapsed;
                    }



                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Runs on the thread that called RunWorkerAsync. A null result adds nothing; it comes from
        /// a failed or unusable response or from DoWork receiving no Room argument. Otherwise each
        /// room of the page is appended through AddRoom, with no check for rooms already in the
        /// list.
        /// </summary>
        private void BringRoomList_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                List<Room> roomList = e.Result as List<Room>;
                if (roomList == null)
                    return;

                foreach (Room r in roomList)
                {
                    AddRoom(r);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Fetches the page of rooms that follows the room passed as the argument, using its
        /// timeStamp as the cursor and a page size of 20. SetSearchRoomList fills the response
        /// dictionary, and the result is read from the key that matches m_roomType. The page's
        /// bMore flag goes into IsMore and its room list becomes e.Result. On failure, e.Result is
        /// set to null and the error is logged and shown in a message box.
        /// </summary>
        private void BringRoomList_DoWork(object sender, DoWorkEventArgs e)
        {
            // Sets the language code to the user's native one before the request is built on this
            // worker thread.
            DB.SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);
            Room sRoom = e.Argument as Room;
            if (sRoom != null)
            {
                Dictionary<string, object> _resDic = new Dictionary<string, object>();
                try
                {
                    // List code: Normal maps to A, Project to B, and every other value, Mark
                    // included, to C.
                    SearchRoomListRequest.SetSearchRoomList((m_roomType == RoomListControl.ChatListType.Normal ? "A" : (m_roomType == RoomListControl.ChatListType.Project ? "B" : "C")),
                                                            sRoom.timeStamp, "2", "N", 20, _resDic);
                    SearchRoomListResult result = null;
                    if (m_roomType == RoomListControl.ChatListType.Normal && _resDic.ContainsKey("searchRoomChatListResult"))
                    {
                        result = _resDic["searchRoomChatListResult"] as SearchRoomListResult;
                    }
                    else if (m_roomType == RoomListControl.ChatListType.Project && _resDic.ContainsKey("searchRoomProjectListResult"))
                    {
                        result = _resDic["searchRoomProjectListResult"] as SearchRoomListResult;
                    }
                    else if (m_roomType == RoomListControl.ChatListType.Mark && _resDic.ContainsKey("searchRoomMarkListResult"))
                    {
                        result = _resDic["searchRoomMarkListResult"] as SearchRoomListResult;
                    }
                    // If the key for this list type is absent or its value is not a
                    // SearchRoomListResult, IsMore keeps its old value and an error is logged.
                    if (result != null)
                    {
                        IsMore = result.bMore;
                        e.Result = result.roomList;
                    }
                    else
                    {
                        e.Result = null;
                        Common.WriteErrorLog("BringRoomList_DoWork", GetType().Name, "SetSearchRoomList response 데이터가 올바르지 않습니다.");
                    }
                }
                catch (Exception ex)
                {
                    e.Result = null;
                    MsgBox.Show(string.Empty, ex.Message, MsgBoxForm.MsgShow.Ok, m_parentControl.ParentForm);
                    Common.WriteErrorLog("BringRoomList_DoWork", GetType().Name, ex);
                }
            }
        }
        #endregion

        #region Internal Method

        /// <summary>
        /// Loads the next page when the user scrolls to the bottom. Events caused by size changes
        /// of the content or viewport are ignored, so only real scrolling counts. The bottom test
        /// needs exact equality: with an extent of 1000, a viewport of 400 and an offset of 600 a
        /// page is requested, but at an offset of 599.5 it is not.
        /// </summary>
        private void Scroll_Changed(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                // ignore if scroll resizing
                if (e.ExtentHeightChange != 0.0 || e.ExtentWidthChange != 0.0 || e.ViewportHeightChange != 0.0 || e.ViewportWidthChange != 0.0)
                {
                    return;
                }
                if (IsMore && e.ExtentHeight == e.VerticalOffset + e.ViewportHeight)
                {
                    // The cursor is the room with the smallest numeric timeStamp. Min throws when
                    // no room has a timestamp; the exception is caught and logged below. Matching
                    // back to a room compares strings, so a stored "0123" parses to 123 but no
                    // room equals "123". In that case lastRoom is null and no page is requested.
                    string timeStamp = roomCollection.Where(r => r.timeStamp != null).Min(r2 => long.Parse(r2.timeStamp)).ToString();
                    Room lastRoom = roomCollection.FirstOrDefault(r => timeStamp.Equals(r.timeStamp));
                    // IsBusy keeps a second scroll event from starting the worker while a page is
                    // still loading.
                    if (lastRoom != null && !m_bringRoomList.IsBusy)
                    {
                        m_bringRoomList.RunWorkerAsync(lastRoom);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Moves the call onto the UI thread synchronously when needed. It then repositions one
        /// room in the sorted view, or refreshes the whole view when no room is given.
        /// </summary>
        public void SortRoom(Room _room = null)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action<Room>((r) =>
                {
                    this.SortRoom(r);
                }), _room);
                return;
            }

            try
            {
                if (_room != null)
                {
                    ((IEditableCollectionView)roomData.Items).CommitEdit();
                    // Beginning and then committing an edit on the room makes the editable
                    // collection view place that one item again according to its sort, without a
                    // full Refresh.
                    this.EditeRoom(_room);
                    this.CommitRoom(_room);
                }
                else
                {
                    // With no room, Refresh rebuilds the whole view from roomCollection.
                    ViewSource.View.Refresh();
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("SortRoom", "Rooms", ex);
            }
        }

        /// <summary>
        /// Starts an edit on the room only when the view has no edit in progress. Errors are logged
        /// and swallowed.
        /// </summary>
        private void EditeRoom(Room _room)
        {
            try
            {
                IEditableCollectionView editedRoom = roomData.Items;
                if (_room != null && !editedRoom.IsEditingItem)
                {
                    editedRoom.EditItem(_room);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Commits whichever item is currently being edited, as long as a room was given. Errors
        /// are logged and swallowed.
        /// </summary>
        private void CommitRoom(Room _room)
        {
            try
            {
                IEditableCollectionView editedRoom = roomData.Items;
                if (_room != null && editedRoom.IsEditingItem)
                {
                    editedRoom.CommitEdit();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Adds a batch of rooms synchronously on the UI thread, skipping room types 5 and 6. No
        /// duplicate check is made here.
        /// </summary>
        public void AddRoomList(RoomCollection _rooms)
        {
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
            {
                foreach (Room room in _rooms)
                {
                    if (room.roomType != "5" && room.roomType != "6")
                        roomCollection.Add(room);
                }
            }));
        }

        /// <summary>
        /// Looks up the local entry by roomId on the calling thread, so the Room passed in need not
        /// be the instance held in the list. The removal itself runs on the UI thread.
        /// </summary>
        public void RemoveRoom(Room _room)
        {
            Room target = roomCollection.FirstOrDefault(c => c.roomId == _room.roomId);

            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    this.roomCollection.Remove(target);
                }));
                return;
            }

            this.roomCollection.Remove(target);
        }

        /// <summary>
        /// Appends one room, moving synchronously to the UI thread when called from elsewhere. The
        /// worker's completion handler uses it for each paged room.
        /// </summary>
        public void AddRoom(Room _room)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    roomCollection.Add(_room);
                }));
                return;
            }

            roomCollection.Add(_room);
        }

        /// <summary>
        /// Updates the alarm flag of the matching room in place. No dispatcher switch is made, and
        /// an unknown id changes nothing.
        /// </summary>
        public void RefreshRoomAlarm(string _roomId, string _roomAlarmYn)
        {
            Room target = roomCollection.FirstOrDefault(c => c.roomId == _roomId);
            if (target != null)
            {
                target.roomAlarmYn = _roomAlarmYn;
            }
        }

        /// <summary>
        /// Returns "0" for an empty list; otherwise it returns the largest timeStamp compared as
        /// numbers. For example, ["5", "12"] gives "12", where a string comparison would pick "5".
        /// A null or non-numeric timeStamp makes long.Parse throw.
        /// </summary>
        private string GetCurrentTimestamp(List<Room> roomList)
        {
            return roomList.Count() <= 0 ? "0" : Convert.ToString(roomList.Max(c => long.Parse(c.timeStamp)));
        }

        /// <summary>
        /// Merges a fresh server list into roomCollection. The work is handed to
        /// CommonUtils.asyncFunc and not awaited, so this method returns before the merge ends.
        /// Each change to roomCollection checks Dispatcher.CheckAccess and moves to the UI thread
        /// when needed. Example: local A (ts 10) and B (ts 5) against server A (ts 12) and C (ts 7)
        /// removes B, copies A's new fields and re-sorts it, and adds C.
        /// </summary>
        private void RefreshRoomList(List<Room> roomList)
        {
            CommonUtils.asyncFunc(() =>
            {
                try
                {
                    // Rooms the server list no longer contains are first collected into a separate
                    // list, so roomCollection is not changed while it is being enumerated.
                    var _deleted = roomCollection.Where(r => !roomList.Any(r1 => r1.roomId == r.roomId)).ToList();
                    foreach (Room r in _deleted)
                    {
                        if (!this.Dispatcher.CheckAccess())
                        {
                            this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                            {
                                this.roomCollection.Remove(r);
                            }));
                        }
                        else this.roomCollection.Remove(r);
                    }
                    foreach (Room r in roomList)
                    {
                        try
                        {
                            // The unread count is updated as soon as it differs, even when the
                            // timestamp is unchanged and the full copy below is skipped.
                            Room room = roomCollection.FirstOrDefault(c => c.roomId == r.roomId && c.unReadCount != r.unReadCount);
                            if (room != null)
                            {
                                room.unReadCount = r.unReadCount;
                            }
                            // Owner flags are set on the incoming receivers. They reach the local
                            // room only through the receiver copy or the add below.
                            if(!String.IsNullOrEmpty(r.roomLeaderEmpSeq))
                            {
                                foreach (Receiver receiver in r.receiver)
                                {
                                    if (receiver.empSeq == r.roomLeaderEmpSeq) receiver.RoomOwner = true;
                                    else receiver.RoomOwner = false;
                                }
                            }

                            Room roomC = roomCollection.FirstOrDefault(c => c.roomId == r.roomId);
                            // A differing timeStamp string signals that the room changed. Only
                            // then are all fields copied onto the existing object, rather than
                            // replacing it in the collection, and the room is repositioned.
                            if (roomC != null && roomC.timeStamp != r.timeStamp)
                            {
                                roomC.lastChatTimeStamp = r.lastChatTimeStamp;
                                roomC.timeStamp = r.timeStamp;
                                roomC.roomTitle = r.roomTitle;
                                roomC.roomType = r.roomType;
                                roomC.roomAlarmYn = r.roomAlarmYn;
                                roomC.unReadCount = r.unReadCount;
                                roomC.contentType = r.contentType;
                                roomC.lastChat = r.lastChat;
                                roomC.emoticonId = r.emoticonId;
                                roomC.MainPicInfo = r.MainPicInfo;
                                roomC.receiver = r.receiver;
                                roomC.file = r.file;
                                roomC.markYn = r.markYn;
                                roomC.roomLeaderEmpSeq = r.roomLeaderEmpSeq;
                                roomC.lastReadTime = r.lastReadTime;
                                roomC.lastReadChatId = r.lastReadChatId;

                                roomC.SortTimeStamp = r.SortTimeStamp;
                                roomC.SenderPics = r.SenderPics;
                                roomC.SenderEmpSeqs = r.SenderEmpSeqs;

                                this.SortRoom(roomC);
                            }
                            else if (roomC == null)
                            {
                                // Rooms on the server but not in the local list are appended;
                                // SortRoom is not called for them.
                                if (!this.Dispatcher.CheckAccess())
                                {
                                    this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                                    {
                                        this.roomCollection.Add(r);
                                    }));
                                }
                                else this.roomCollection.Add(r);
                            }
                        }
                        catch(Exception ex)
                        {
                            logger.Error(ex);
                        }
                    }
                }
                catch (Exception ex) { logger.Error(ex); }

            });
            
        }

        /// <summary>
        /// Reloads the first page after a reconnect, using timestamp "0" and mode "1" instead of
        /// the worker's room cursor and mode "2". The page size is the current count, or 20 when
        /// the list is empty, so 35 shown rooms ask for 35. The result key is chosen by m_roomType
        /// as in the worker. IsMore is not touched, and an empty server list leaves the local list
        /// unchanged.
        /// </summary>
        public async void ReconnectRoomList()
        {
            var result = await CommonUtils.asyncFunc(() =>
            {
                try
                {
                    Dictionary<string, object> resDic = new Dictionary<string, object>();
                    string timestamp = "0";
                    SearchRoomListRequest.SetSearchRoomList((m_roomType == RoomListControl.ChatListType.Normal ? "A" : (m_roomType == RoomListControl.ChatListType.Project ? "B" : "C")),
                                                            timestamp, "1", "N",
                                                            roomCollection.Count > 0 ? roomCollection.Count : 20, resDic);

                    if (m_roomType == RoomListControl.ChatListType.Normal && resDic.ContainsKey("searchRoomChatListResult"))
                    {
                        return resDic["searchRoomChatListResult"] as SearchRoomListResult;
                    }

                    else if (m_roomType == RoomListControl.ChatListType.Project && resDic.ContainsKey("searchRoomProjectListResult"))
                    {
                        return resDic["searchRoomProjectListResult"] as SearchRoomListResult;
                    }
                    else if (m_roomType == RoomListControl.ChatListType.Mark && resDic.ContainsKey("searchRoomMarkListResult"))
                    {
                        return resDic["searchRoomMarkListResult"] as SearchRoomListResult;
                    }
                    return null;
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                    return null;
                }
            });

            if (result != null)
            {
                if (result.roomList.Count > 0)
                    this.RefreshRoomList(result.roomList);
            }
        }

        /// <summary>
        /// Fetches one room's current server info and applies it. If the returned roomId matches,
        /// every field is copied into the local entry, which is re-sorted only when _bDel is true
        /// and it is not already first. A returned room with a different id removes the local
        /// entry. A failed request gives null and changes nothing. Unlike RefreshRoomList, a room
        /// not already in the list is not added.
        /// </summary>
        public async void RefreshRoomAsync(string _roomId, bool _bDel)
        {
            var result = await CommonUtils.asyncFunc(() =>
            {
                try
                {
                    Dictionary<string, string> param = new Dictionary<string, string>();
                    Dictionary<string, object> resDic = new Dictionary<string, object>();

                    param["roomId"] = _roomId;

                    SearchRoomInfoRequest req = new SearchRoomInfoRequest();
                    req.SetRoomInfo(param, resDic);

                    // If the key is absent, KeyNotFoundException is thrown here and the catch
                    // turns it into a null result.
                    return resDic["searchRoomInfoResult"] as SearchRoomInfoResult;
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                    return null;
                }
            });

            if (result != null)
            {
                Room roomInfo = result.roomInfo;
                if (roomInfo == null) return;

                if(!String.IsNullOrEmpty(roomInfo.roomLeaderEmpSeq))
                {
                    foreach(Receiver r in roomInfo.receiver)
                    {
                        if (r.empSeq == roomInfo.roomLeaderEmpSeq) r.RoomOwner = true;
                        else r.RoomOwner = false;
                    }
                }
                if (roomInfo.roomId == _roomId)
                {
                    Room target = roomCollection.FirstOrDefault(c => c.roomId == _roomId);
                    if (target != null)
                    {
                        target.lastChatTimeStamp = roomInfo.lastChatTimeStamp;
                        target.timeStamp = roomInfo.timeStamp;
                        target.roomTitle = roomInfo.roomTitle;
                        target.roomType = roomInfo.roomType;
                        target.roomAlarmYn = roomInfo.roomAlarmYn;
                        target.unReadCount = roomInfo.unReadCount;
                        target.contentType = roomInfo.contentType;
                        target.lastChat = roomInfo.lastChat;
                        target.emoticonId = roomInfo.emoticonId;
                        target.MainPicInfo = roomInfo.MainPicInfo;
                        target.SenderPics = roomInfo.SenderPics;
                        target.SenderEmpSeqs = roomInfo.SenderEmpSeqs;
                        target.receiver = roomInfo.receiver;
                        target.file = roomInfo.file;
                        target.markYn = roomInfo.markYn;
                        target.roomLeaderEmpSeq = roomInfo.roomLeaderEmpSeq;
                        target.lastReadTime = roomInfo.lastReadTime;
                        target.lastReadChatId = roomInfo.lastReadChatId;
                        target.SortTimeStamp = roomInfo.SortTimeStamp;
                        // First cannot fail here, because target was just found in the collection.
                        Room firTarget = roomCollection.First();
                        if (_bDel && firTarget.roomId != target.roomId)
                        {
                            this.SortRoom(target);
                        }
                    }
                }
                else
                {
                    // A room whose info comes back under a different id is dropped from this list.
                    Room room = roomCollection.FirstOrDefault(c => c.roomId == _roomId);
                    if (room != null)
                    {
                        if (!this.Dispatcher.CheckAccess())
                        {
                            this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                           {
                               this.roomCollection.Remove(room);
                           }));
                        }
                        else
                            this.roomCollection.Remove(room);
                    }
                }
            }
        }

        /// <summary>
        /// Synchronous counterpart of RefreshRoomAsync that blocks the caller during the request.
        /// Returns true only when the server's roomId equals _roomId, even if that room is not in
        /// this list. Returns false when no room info comes back, when the id differs (the local
        /// entry is then removed), or on any exception, which is logged.
        /// </summary>
        public bool RefreshRoom(string _roomId, bool _bDel)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            Dictionary<string, object> resDic = new Dictionary<string, object>();

            try
            {
                param["roomId"] = _roomId;

                SearchRoomInfoRequest req = new SearchRoomInfoRequest();
                req.SetRoomInfo(param, resDic);

                if (resDic.ContainsKey("searchRoomInfoResult"))
                {
                    Room roomInfo = (resDic["searchRoomInfoResult"] as SearchRoomInfoResult).roomInfo;
                    if (roomInfo == null) return false;

                    if (!string.IsNullOrEmpty(roomInfo.roomLeaderEmpSeq))
                    {
                        foreach (Receiver r in roomInfo.receiver)
                        {
                            if (r.empSeq == roomInfo.roomLeaderEmpSeq) r.RoomOwner = true;
                            else r.RoomOwner = false;
                        }
                    }
                    Common.WriteDebugLog("- RefreshRoom(SearchRoomInfo(Upper))", string.Format("- Cout : {0}\r\n- RoomId : {1}\r\n- LastChat : {2}", roomInfo.unReadCount, roomInfo.roomId, roomInfo.lastChat));
                    if (roomInfo.roomId == _roomId)
                    {
                        Room target = roomCollection.FirstOrDefault(c => c.roomId == _roomId);
                        if (target != null)
                        {
                            target.lastChatTimeStamp = roomInfo.lastChatTimeStamp;
                            target.timeStamp = roomInfo.timeStamp;
                            target.roomTitle = roomInfo.roomTitle;
                            target.roomType = roomInfo.roomType;
                            target.roomAlarmYn = roomInfo.roomAlarmYn;
                            target.unReadCount = roomInfo.unReadCount;
                            target.contentType = roomInfo.contentType;
                            target.lastChat = roomInfo.lastChat;
                            target.emoticonId = roomInfo.emoticonId;
                            target.MainPicInfo = roomInfo.MainPicInfo;
                            target.SenderPics = roomInfo.SenderPics;
                            target.SenderEmpSeqs = roomInfo.SenderEmpSeqs;
                            target.receiver = roomInfo.receiver;
                            target.file = roomInfo.file;
                            target.markYn = roomInfo.markYn;
                            target.roomLeaderEmpSeq = roomInfo.roomLeaderEmpSeq;
                            target.lastReadTime = roomInfo.lastReadTime;
                            target.lastReadChatId = roomInfo.lastReadChatId;
                            target.SortTimeStamp = roomInfo.SortTimeStamp;
                            Room firTarget = roomCollection.First();
                            if (_bDel && firTarget.roomId != target.roomId)
                            {
                                this.SortRoom(target);
                            }
                        }
                        return true;
                    }
                    else
                    {
                        Room room = roomCollection.FirstOrDefault(c => c.roomId == _roomId);
                        if (room != null)
                        {
                            if (!this.Dispatcher.CheckAccess())
                            {
                                this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                                {
                                    this.roomCollection.Remove(room);
                                }));
                            }
                            else this.roomCollection.Remove(room);
                        }
                    }
                    return false;
                }
                else
                {
                    // An absent result key is turned into an exception, so the catch below logs it
                    // and returns false.
                    throw new Exception("SetRoomInfo response 데이터가 올바르지 않습니다.");
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// If the logged-in user is the one leaving, the room is removed from this list; for anyone
        /// else only the receiver list is replaced. Returns true when no room with that id is held
        /// here, and false when one was found and handled.
        /// </summary>
        public bool OutReceiver(string _roomId, string _empSeq, List<Receiver> _recvList)
        {
            Room room = roomCollection.FirstOrDefault(r => r.roomId == _roomId);
            if (room != null)
            {
                if (UserInfo.loginInfo.empSeq.Equals(_empSeq))
                {
                    if (!this.Dispatcher.CheckAccess())
                    {
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            roomCollection.Remove(room);
                        }));
                    }
                    else roomCollection.Remove(room);
                }
                else
                {
                    room.receiver = _recvList;
                }
            }
            return room == null;
        }

        /// <summary>
        /// Replaces the member list of a held room. Returns true when the room is not in this list,
        /// and false when it was updated.
        /// </summary>
        public bool AddReceiver(string _roomId, List<Receiver> _recvList)
        {
            Room room = roomCollection.FirstOrDefault(r => r.roomId == _roomId);
            if (room != null)
            {
                room.receiver = _recvList;
            }
            return room == null;
        }

        #endregion

        #region DataGrid Event

        /// <summary>
        /// Opens the chat window for a room, or brings an existing one forward. A new window is
        /// built by GetChatRoom; if the room has unread messages, its info is refreshed without
        /// reordering and the total count on the main tab is recomputed. A minimized existing
        /// window is activated and restored, to maximized when btnWinState is checked and to normal
        /// otherwise. When the window belongs to another thread, this goes through BeginInvoke.
        /// </summary>
        private void ShowChatRoom(Room info)
        {
            // A repeat call for the room being opened returns at once. m_callRoomId is cleared
            // only when the window is shown, activated or fails to open.
            if (m_callRoomId == info.roomId) return;
            m_callRoomId = info.roomId;
            ChattingRoom room = Common.GetChattingRoom(info.roomId);
            if (room == null)
            {
                try
                {
                    room = GetChatRoom(info);

                    // A non-numeric unread count makes int.Parse throw. The catch then closes any
                    // half-built window and clears the guard.
                    if (!string.IsNullOrEmpty(info.unReadCount) && int.Parse(info.unReadCount) > 0)
                    {
                        RefreshRoomAsync(info.roomId, false);

                        (m_parentControl.ParentForm as MainForm).mainTab.RefreshTotalTalkCount();
                    }

                    room.MarkYn = info.markYn;
                    // The guard is cleared on Shown rather than here, so calls made while the
                    // window is still appearing are ignored.
                    room.Shown += (s, e) => { m_callRoomId = null; };
                    room.Show();
                }
                catch (Exception ex)
                {
                    if (room != null)
                    {
                        if (!room.IsDisposed) room.Close();
                        room = null;
                    }
                    m_callRoomId = null;
                    logger.Error(ex);
                }
            }
            else
            {
                if (room.WindowState == System.Windows.Forms.FormWindowState.Minimized)
                {
                    if (room.InvokeRequired)
                    {
                        room.BeginInvoke(new Action(() =>
                        {
                            room.Activate();
                            room.WindowState = (room.btnWinState.Checked ? System.Windows.Forms.FormWindowState.Maximized : System.Windows.Forms.FormWindowState.Normal);
                        }));
                    }
                    else
                    {
                        room.Activate();
                        room.WindowState = (room.btnWinState.Checked ? System.Windows.Forms.FormWindowState.Maximized : System.Windows.Forms.FormWindowState.Normal);
                    }
                    m_callRoomId = null;
                    return;
                }
                else
                {
                    if (room.InvokeRequired)
                        room.BeginInvoke(new Action(room.Activate));
                    else room.Activate();
                    m_callRoomId = null;
                }
            }

        }

        /// <summary>
        /// Asks for confirmation. On OK, the chosen room is stored on the forward dialog before its
        /// DialogResult is set, so the value is in place when the dialog's result is handled.
        /// Cancel changes nothing.
        /// </summary>
        private void FwdChatRoom(Room info)
        {
            SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);
            if (MsgBox.Show(string.Empty, Properties.Resources.Rooms_TransferSay, MsgBoxForm.MsgShow.OkOrCancel, m_parentForm) == System.Windows.Forms.DialogResult.OK)
            {
                m_parentForm.SelectedRoomInfo = info;
                m_parentForm.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        private void RoomData_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            // sender is cast to DataGridRow, so this handler must be attached to row events; the
            // row's DataContext is the Room.
            Room selInfo = (sender as DataGridRow).DataContext as Room;
            if (this.m_callType == RoomCallType.RoomShow)
            {
                this.ShowChatRoom(selInfo);
            }
            // 전달하기
            else if (this.m_callType == RoomCallType.RoomForward)
            {
                this.FwdChatRoom(selInfo);
            }
        }

        private void RoomData_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter on a row does the same as a double-click; other keys pass through untouched.
            if (e.Key == Key.Return)
            {
                Room selInfo = (sender as DataGridRow).DataContext as Room;
                if (this.m_callType == RoomCallType.RoomShow)
                {
                    this.ShowChatRoom(selInfo);
                }
                // 전달하기
                else if (this.m_callType == RoomCallType.RoomForward)
                {
                    this.FwdChatRoom(selInfo);
                }
            }

        }
        #endregion

        #region Public Method

        /// <summary>
        /// Builds and registers a chat window for a room. The title is the room title when set;
        /// otherwise it is ToFrom, prefixed with the member count when there are more than two
        /// members, so four members give "(4)" followed by ToFrom. The room type string is parsed
        /// into RoomType: a numeric string such as "3" becomes the value 3, and an unknown name
        /// throws.
        /// </summary>
        private ChattingRoom GetChatRoom(Room info)
        {
            string title = (info.receiver.Count > 2 ? string.Format("({0}){1}", info.receiver.Count, info.ToFrom) : info.ToFrom);
            if (!string.IsNullOrEmpty(info.roomTitle)) title = info.roomTitle;

            if(!string.IsNullOrEmpty(info.roomLeaderEmpSeq))
            {
                foreach(Receiver r in info.receiver)
                {
                    if (r.empSeq == info.roomLeaderEmpSeq) r.RoomOwner = true;
                    else r.RoomOwner = false;
                }
            }

            ChattingRoom room = null;
            // With more than 10 unread messages, the window opens at the last read position
            // (lastReadChatId is passed twice); otherwise it starts with "0" and no chat id.
            if (info.GetUnreadCount() > 10)
            {
                room = new ChattingRoom((RoomType)Enum.Parse(typeof(RoomType), info.roomType),
                    info.receiver,
                    title,
                    info.roomId,
                    "Y".Equals(info.roomAlarmYn),
                    info.lastReadTime,
                    info.lastReadChatId,
                    info.lastReadChatId);
            }
            else
            {
                room = new ChattingRoom((RoomType)Enum.Parse(typeof(RoomType), info.roomType),
                    info.receiver,
                    title,
                    info.roomId,
                    "Y".Equals(info.roomAlarmYn),
                    "0",
                    null, null);
            }

            // Owner, project, status and favorite flag are all set before FormsMgr.AddChatRoom
            // registers the window.
            room.RoomOwer = info.roomLeaderEmpSeq;
            room.ProjectId = info.projectId;

            room.RoomStatus = this.ChatStatus;
            room.MarkYn = info.markYn;

            FormsMgr.AddChatRoom(room);

            return room;
        }
        #endregion

        #region Check Method
        /// <summary>
        /// True when a room with this id is in the list; a failed lookup is logged and gives false.
        /// </summary>
        public bool HasRoom(string _roomId)
        {
            try
            {
                return roomCollection.FirstOrDefault(r => r.roomId == _roomId) != null;
            }
            catch(Exception ex2)
            {
                Common.WriteErrorLog("HasRoom", "Error", ex2);
            }

            return false;
        }
        #endregion

        #region Add User Button
        /// <summary>
        /// Hides the add button while the member picker is open, and every branch of the close
        /// callback shows it again. With exactly two members, an existing one-on-one room is opened
        /// if Common finds one. With 100 or more members, a limit message appears and creation
        /// stops once it is confirmed. FormsMgr may then report an existing one-on-one chat;
        /// otherwise a new chat window is created, with the callback's secret flag selecting the
        /// secret room types.
        /// </summary>
        private void btnAddUser_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                btnAddUser.Visibility = Visibility.Hidden;

                AddForm AddForm = new AddForm(AddType.Chat, true, m_parentControl.ParentForm, false);

                AddForm.AddFormClosedEvt += (secret) =>
                {
                    // Cancel or an empty selection skips to the last statement, which shows the
                    // button again.
                    if (AddForm.DialogResult == System.Windows.Forms.DialogResult.OK && AddForm.MemberList.Count > 0)
                    {
                        Dictionary<string, string> req = new Dictionary<string, string>();
                        Dictionary<string, object> res = new Dictionary<string, object>();
                        if (AddForm.MemberList.Count == 2)
                        {
                            if (Common.ShowOneOnOneChatRoom(m_parentControl.ParentForm, Common.GetOneOnOneRoomId(AddForm.MemberList.Select(u => new InsertRoomReceiver() { empSeq = u.InfoSeq }).ToList(), m_parentControl.ParentForm, secret)))
                            {
                                this.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    btnAddUser.Visibility = Visibility.Visible;
                                }));
                                return;
                            }
                        }
                        // If the limit message box returns anything other than OK, creation
                        // continues.
                        if (AddForm.MemberList.Count >= 100)
                        {
                            if (MsgBox.Show(string.Empty, Properties.Resources.PostBox_MsgBox_CantSayRoom_Overeat, MsgBoxForm.MsgShow.Ok, m_parentForm) == System.Windows.Forms.DialogResult.OK)
                            {
                                this.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    btnAddUser.Visibility = Visibility.Visible;
                                }));
                                return;
                            }
                        }

                        List<Receiver> iList = AddForm.MemberList.Select(u => new Receiver() { empSeq = u.InfoSeq, empName = u.InfoNm, positionName = u.PosNm }).ToList();
                        // If CheckOneOnOneChat finds a one-to-one chat, the method shows the button
                        // again and returns.
                        if (FormsMgr.CheckOneOnOneChat(iList.Select(r => r.empSeq).ToList(), secret))
                        {
                            this.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                btnAddUser.Visibility = Visibility.Visible;
                            }));
                            return;
                        }

                        // Room type by member count and secret flag: three members with secret set
                        // give MULTI_TO_ONE_SECRET, and two without it give ONE_TO_ONE.
                        ChattingRoom newRoom = new ChattingRoom((iList.Count > 2 ? (secret ? RoomType.MULTI_TO_ONE_SECRET : RoomType.MULTI_TO_ONE) :
                                                                                    (secret ? RoomType.ONE_TO_ONE_SEGRET : RoomType.ONE_TO_ONE)),
                                                                                    iList, string.Empty, true);
                        // The chat window's status callback comes from the first open MainForm.
                        MainForm _parentForm = System.Windows.Forms.Application.OpenForms.OfType<MainForm>().FirstOrDefault();
                        newRoom.RoomStatus = _parentForm.SetChatRoomInfo;

                        // Button updates go through Dispatcher.BeginInvoke, so they run on the
                        // control's thread whichever thread raises the close event. On this path
                        // the button is shown twice, and the second time has no further effect.
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            btnAddUser.Visibility = Visibility.Visible;
                        }));

                        FormsMgr.AddChatRoom(newRoom);
                        newRoom.Show();
                    }
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        btnAddUser.Visibility = Visibility.Visible;
                    }));

                };
                AddForm.Show(m_parentControl.ParentForm);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        #endregion

        #region 우클릭 메뉴

        /// <summary>
        /// Runs before a right-click menu opens. With several rows selected, the grid's context
        /// menu is removed so none appears; otherwise the menu is taken back from parentGrid's
        /// "cmDataGrid" resource if it was removed.
        /// </summary>
        private void roomData_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (roomData.SelectedItems.Count > 1)
            {
                roomData.ContextMenu = null;
                return;
            }

            if (roomData.ContextMenu == null)
            {
                roomData.ContextMenu = (System.Windows.Controls.ContextMenu)parentGrid.Resources["cmDataGrid"];
            }
        }

        /// <summary>
        /// Asks the server to flip the selected room's alarm setting: "Y" is sent as "N", and
        /// anything else as "Y". The local Room is not changed here; its roomAlarmYn changes only
        /// when RefreshRoomAlarm or a refresh copies a new value. Request errors are shown and
        /// logged.
        /// </summary>
        private void itemAlarm_Click(object sender, RoutedEventArgs e)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            Dictionary<string, object> resDic = new Dictionary<string, object>();

            Room selectedRoom = roomData.SelectedItem as Room;
            if (selectedRoom == null) return;
            param["roomId"] = selectedRoom.roomId;
            param["roomAlarmYn"] = selectedRoom.roomAlarmYn.Equals("Y") ? "N" : "Y";

            try
            {
                RoomAlarmRequest.SetAlarm(param, resDic);
            }
            catch (Exception ex)
            {
                MsgBox.Show(string.Empty, ex.Message, MsgBoxForm.MsgShow.Ok, m_parentControl.ParentForm);
                Common.WriteErrorLog("itemAlarm_Click", this.GetType().Name, ex);
            }
        }

        /// <summary>
        /// Leaves the selected room on the server. The confirmation appears only when
        /// delete-all-chat is enabled and the delete notice setting is on, and only Cancel stops
        /// the exit. The room is not removed from roomCollection here. If it had unread messages,
        /// that number is passed to the main tab's RefreshTalkCount together with this list type.
        /// </summary>
        private void itemOut_Click(object sender, RoutedEventArgs e)
        {
            if (OptionInfo.UseDeleteAllChat && SettingInfo.AppSettingInfo.ALARM_CHAT_DELETE_NOTIFY)
            {
                if (MsgBox.Show(string.Empty, Properties.Resources.MsgBox_OutChatRoom_DeleteMsg, MsgBoxForm.MsgShow.OkOrCancel, m_parentControl.ParentForm) == System.Windows.Forms.DialogResult.Cancel) return;
            }

            Dictionary<string, string> param = new Dictionary<string, string>();
            Dictionary<string, object> req = new Dictionary<string, object>();

            Room selectedRoom = roomData.SelectedItem as Room;
            if (selectedRoom == null) return;
            param["empName"] = UserInfo.loginInfo.empName;
            param["positionName"] = UserInfo.loginInfo.positionName;
            // The talk-delete flag follows the same setting that triggers the confirmation.
            param["roomtalkDelYn"] = SettingInfo.AppSettingInfo.ALARM_CHAT_DELETE_NOTIFY ? "Y" : "N";
            req["roomList"] = new List<ExitRoomInfo>() { new ExitRoomInfo() { roomId = selectedRoom.roomId, roomType = selectedRoom.roomType } };

            try
            {
                RoomOutRequest.SetRoomOut(param, req);

                // A null or non-numeric unread count throws here, after the exit request has
                // already been sent; the catch then shows the message.
                int unReadCount = Int32.Parse(selectedRoom.unReadCount);
                if (unReadCount > 0)
                {
                    MainForm _parentForm = System.Windows.Forms.Application.OpenForms.OfType<MainForm>().FirstOrDefault();
                    if (_parentForm != null)
                        _parentForm.mainTab.RefreshTalkCount(m_roomType, unReadCount);
                }
            }
            catch(Exception ex)
            {
                Common.WriteErrorLog("itemOut_Click", this.GetType().Name, ex);
                MsgBox.Show(string.Empty, ex.Message, MsgBoxForm.MsgShow.Ok, m_parentControl.ParentForm);
            }
        }

        #endregion

        #region ClickEvent
        /// <summary>
        /// Changes the shared selection brush and the theme value that the XAML reads through
        /// roomsInfo.
        /// </summary>
        public void ChangeTheme(System.Windows.Media.Color _selctColor, SELECT_THEME _theme)
        {
            selectIndexBrush.Color = _selctColor;
            roomsInfo.Theme = _theme;
        }
        #endregion

        /// <summary>
        /// Prompts for a new title for the selected room and passes it to Common.UpdateRoomTitle
        /// only when the popup returns OK. An empty current title is replaced by a default built
        /// from today's month and day: the resource text is filled with them, and the result is
        /// then used as a DateTime format string.
        /// </summary>
        private void itemChangeRoomName_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Room sRoom = roomData.SelectedItem as Room;
                if (sRoom == null) return;

                string roomTitle = sRoom.roomTitle;
                if (string.IsNullOrEmpty(roomTitle))
                    roomTitle = DateTime.Now.ToString(string.Format(Properties.Resources.Rooms_ChangeRoom_InitDate, DateTime.Now.Month, DateTime.Now.Day));

                PopupWin.PopupRoomName popup = new PopupWin.PopupRoomName();
                popup.RoomTitle = roomTitle;
                if (popup.ShowDialog(m_parentControl.ParentForm) != System.Windows.Forms.DialogResult.OK) return;

                Common.UpdateRoomTitle(sRoom.roomId, popup.RoomTitle, sRoom.roomType);

            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Toggles the favorite flag through Common.SetMarkRoom, passing the room's current markYn.
        /// When an unmarked room has no title, the user is asked for one first.
        /// </summary>
        private void itemMarkRoom_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Room sRoom = roomData.SelectedItem as Room;
                if (sRoom == null) return;
                if (sRoom.markYn == "N")
                {
                    if(string.IsNullOrEmpty(sRoom.roomTitle))
                    {
                        string roomTitle = sRoom.roomTitle;
                        if (string.IsNullOrEmpty(roomTitle))
                            roomTitle = DateTime.Now.ToString(string.Format(Properties.Resources.Rooms_ChangeRoom_InitDate, DateTime.Now.Month, DateTime.Now.Day));

                        PopupWin.PopupRoomName popup = new PopupWin.PopupRoomName();
                        popup.RoomTitle = roomTitle;
                        if (popup.ShowDialog(m_parentControl.ParentForm) == System.Windows.Forms.DialogResult.Cancel)
                        {
                            // Cancel empties the title, so no title is saved, but the favorite
                            // call below is still made.
                            popup.RoomTitle = string.Empty;
                        }

                        if (!string.IsNullOrEmpty(popup.RoomTitle))
                        {
                            Common.UpdateRoomTitle(sRoom.roomId, popup.RoomTitle, sRoom.roomType);
                        }

                        popup.Dispose();
                    }    
                }

                Common.SetMarkRoom(new string[] { sRoom.roomId }, sRoom.markYn);

            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }

        }

        #region SelectedItem
        /// <summary>
        /// Returns the selected rooms except those of type 3; under single selection this is at
        /// most one room.
        /// </summary>
        public List<Room> GetSelectedRomms()
        {
            return roomData.SelectedItems.OfType<Room>().Where(r => r.roomType != "3").ToList();
        }
        #endregion

        #region 로딩 뷰 관리
        /// <summary>
        /// Shows the loading overlay and disables the grid when bShow is true, and does the reverse
        /// when it is false. From another thread the change is queued with BeginInvoke, so it takes
        /// effect after this method returns.
        /// </summary>
        public void VisibleLoadingCtrl(bool bShow)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.LoadingCtrl.Visibility = bShow == true ? Visibility.Visible : Visibility.Collapsed;
                    this.roomData.IsEnabled = bShow == true ? false : true;
                }));
                return;
            }
            this.LoadingCtrl.Visibility = bShow == true ? Visibility.Visible : Visibility.Collapsed;
            this.roomData.IsEnabled = bShow == true ? false : true;
        }
        #endregion
    }
}
