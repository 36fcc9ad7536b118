/*
 * Shows a chat room's notices in one control that switches between a list, a detail view and an
 * editor by setting ViewType to "list", "detail" or "write". The list lives in the NoticeList
 * resource. LoadRoomNoticeList fills it page by page from the server, the detail and editor
 * buttons send turn-off, delete, change or add requests, and SetRoomNoticeEvent folds pushed
 * changes into it. DetailNoticeInfo, IsEditable and _actionType are the state these views share,
 * so their buttons act on whichever notice was last opened. The control sits in a Windows Forms
 * window, which it drags and closes, and ChangeTheme copies the app's theme setting into the
 * RoomNoticeData resource.
 */
using CysaRex.DB;
using CysaRex.Info;
using CysaRex.Service.RequestService;
using CysaRex.Service.ResponseService;
using CysaRex.Win_Chat.Control;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RoomNoticeInfo = CysaRex.Service.ResponseService.RoomNoticeInfo;

namespace CysaRex.Win_RoomNotice.Control
{
    /// <summary>
    /// Adds no members to the collection. The control takes its instance from its own resources
    /// under the key NoticeList, and every load, delete and push change edits that one instance in
    /// place.
    /// </summary>
    public class RoomNoticeList : ObservableCollection<RoomNoticeInfo>
    {

    }

    /// <summary>
    /// RoomNoticeControl.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class RoomNoticeControl : UserControl, System.ComponentModel.INotifyPropertyChanged
    {
        private static Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Tells btnUpload_Click whether the editor holds a change to DetailNoticeInfo (EDIT) or a
        /// new notice; WRITE and NONE both lead to an add request.
        /// </summary>
        public enum ActionType
        {
            NONE,
            WRITE,
            EDIT
        }

        /// <summary>
        /// Win32 non-client left-button-down message and title-bar hit-test code; sent together,
        /// they make the window behave as if its caption were being dragged.
        /// </summary>
        private const int WM_NCLBUTTONDOWN = 0xA1;
        private const int HT_CAPTION = 0x2;

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);


        [DllImportAttribute("user32.dll")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// Windows Forms window hosting the control; its handle receives the drag message, and the
        /// close button closes it.
        /// </summary>
        private System.Windows.Forms.Form _parent;

        RoomNoticeList _noticeList;

        /// <summary>
        /// Theme holder taken from the RoomNoticeData resource; ChangeTheme writes to it.
        /// </summary>
        RoomNoticeData _noticeData;

        /// <summary>
        /// Room whose notices are listed and to which add and change requests are sent.
        /// </summary>
        private string _roomId { get; set; }

        /// <summary>
        /// Selects the visible view; the code sets only "list", "detail" and "write".
        /// </summary>
        private string _viewType;
        private string _roomLeader;
        private bool _IsEditable;
        private RoomNoticeInfo _detailNoticeInfo;

        private ActionType _actionType;
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the named property so the bindings made through
        /// brdMain.DataContext refresh; does nothing when no handler is attached.
        /// </summary>
        public void setPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }

        public string ViewType
        {
            set
            {
                _viewType = value;
                setPropertyChanged("ViewType");
            }
            get
            {
                return _viewType;
            }
        }

        /// <summary>
        /// 세션방장
        /// </summary>
        public string RoomLeader
        {
            // Raises no change notification, unlike ViewType and IsEditable; it is read only when
            // IsEditable is worked out.
            set
            {
                _roomLeader = value;
            }
            get
            {
                return _roomLeader;
            }
        }

        /// <summary>
        /// 상세보기 버튼 컨트롤 활성화
        /// </summary>
        public bool IsEditable
        {
            set
            {
                _IsEditable = value;
                setPropertyChanged("IsEditable");
            }
            get
            {
                return _IsEditable;
            }
        }

        /// <summary>
        /// 상세보기 알림 정보
        /// </summary>
        public RoomNoticeInfo DetailNoticeInfo
        {
            set
            {
                _detailNoticeInfo = value;
                setPropertyChanged("DetailNoticeInfo");
            }
            get
            {
                return _detailNoticeInfo;
            }
        }

        public RoomNoticeControl(System.Windows.Forms.Form parent, string roomId, string roomLeader, NoticeInfo noticeInfo = null)
        {
            // InitializeComponent must run first, because the resource lookups and brdMain used
            // below exist only once the XAML is loaded.
            InitializeComponent();
            _actionType = ActionType.NONE;

            ViewType = "list";
            // Binds the main border to this control, which is how ViewType, IsEditable and
            // DetailNoticeInfo reach the XAML.
            brdMain.DataContext = this;
            RoomLeader = roomLeader;

            _noticeList = this.Resources["NoticeList"] as RoomNoticeList;
            _noticeData = this.Resources["RoomNoticeData"] as RoomNoticeData;
            _roomId = roomId;
            _parent = parent;

            // The first page is fetched only once the control is loaded, so it is fetched even
            // when the control opens straight into the detail view.
            Loaded += RoomNoticeControl_Loaded;

            // A notice passed in opens the detail view at once. It is always marked "Y" and is a
            // separate object from any list entry, so changes made to it in the detail view do not
            // reach the list.
            if (noticeInfo != null)
            {
                
                DetailNoticeInfo = new RoomNoticeInfo {
                noticeId = noticeInfo.NoticeId,
                empSeq = noticeInfo.EmpSeq,
                note = noticeInfo.Note,
                timeStamp = noticeInfo.TimeStamp,
                noticeYn = "Y"
                };

                // Edit controls are enabled for the room leader or the notice's author, both
                // compared by empSeq with the logged-in user.
                IsEditable = RoomLeader == UserInfo.loginInfo.empSeq || DetailNoticeInfo.empSeq == UserInfo.loginInfo.empSeq;
                ViewType = "detail";

            }
        }

        private void RoomNoticeControl_Loaded(object sender, RoutedEventArgs e)
        {
            LoadRoomNoticeList();
        }

        /// <summary>
        /// A _timeStamp of "0" asks for the first page and replaces the list; any other value is
        /// the cursor for older notices, and the result is appended. For example, the Loaded
        /// handler and btnBack_Click pass "0" with the default page size "10", while scrolling to
        /// the bottom passes the smallest SortTimeStamp in the list.
        /// </summary>
        private async void LoadRoomNoticeList(string _timeStamp = "0", string _pageSize = "10")
        {
            await CommonUtils.asyncFunc(() =>
            {
                Dictionary<string, string> param = new Dictionary<string, string>()
                    {
                        {"roomId", _roomId},
                        {"timeStamp", _timeStamp},
                        {"pageSize", _pageSize},
                    };
                RoomNoticeListResponse res = new RoomNoticeListRequest().SetRoomNoticeList<RoomNoticeListResponse>(param);
                // A response without a result or without a notice list leaves the list as it is.
                if (res.result != null && res.result.noticeList != null)
                {
                   // The collection is changed only through the list's dispatcher, so the edits
                   // run on the thread that owns the bound items.
                   listNotice.Dispatcher.Invoke(new Action(() =>
                   {
                    if (_timeStamp == "0")
                    {
                        _noticeList.Clear();
                        foreach (RoomNoticeInfo noticeInfo in res.result.noticeList)
                        {
                            // Each note goes through GetAtText before it is stored, the same
                            // conversion SetRoomNoticeEvent applies to pushed notes.
                            noticeInfo.note = CysaRex.Info.CommonUtils.GetAtText(noticeInfo.note);
                            _noticeList.Add(noticeInfo);
                        }
                    }
                    else
                    {
                        foreach (RoomNoticeInfo noticeInfo in res.result.noticeList)
                        {
                            noticeInfo.note = CysaRex.Info.CommonUtils.GetAtText(noticeInfo.note);
                            _noticeList.Add(noticeInfo);
                        }
                    }

                    }));
                }

            });

        }

        private void titleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Releasing the mouse capture lets the caption message take effect, and Windows then
            // drags the hosting form as if its title bar were held.
            ReleaseCapture();
            SendMessage(_parent.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            if (_parent != null)
            {
                _parent.Close();
            }
        }

        /// <summary>
        /// 추가 버튼 이벤트
        /// </summary>
        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            // Opens an empty editor; _actionType WRITE makes btnUpload_Click send an add request.
            ViewType = "write";
            _actionType = ActionType.WRITE;
            tbInput.Clear();
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            _actionType = ActionType.NONE;
            ViewType = "list";
            // Reloads from the first page, which clears the list, so local edits made in other
            // views are replaced by the server's data.
            LoadRoomNoticeList();
        }

        private void btnNoticeDown_Click(object sender, RoutedEventArgs e)
        {
            // The turn-off request is not awaited. Once it returns without throwing, the shown
            // notice is marked "N" on the UI thread; any exception is logged and the notice is
            // left as it was.
            CysaRex.Info.CommonUtils.asyncFunc(() =>
            {
                try
                {
                    Dictionary<string, string> param = new Dictionary<string, string>() {

                        { "noticeId", DetailNoticeInfo.noticeId }
                    };
                    new RoomNoticeDownRequest().SetRoomNoticeDown( param);

                    this.Dispatcher.Invoke(new System.Action(() =>
                    {
                        // When the detail view was opened by double-clicking, DetailNoticeInfo is
                        // the list entry itself, so the list holds the change too. When it came
                        // from the constructor or GoToDetailNotice, it is a separate copy.
                        DetailNoticeInfo.noticeYn = "N";
                    }), null);
                }catch(Exception ex)
                {
                    _logger.Error(ex);
                }
            });

            
        }

        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            // Fills the editor with the current note; _actionType EDIT makes btnUpload_Click send
            // a change request for DetailNoticeInfo.noticeId.
            tbInput.Text = DetailNoticeInfo.note;
            ViewType = "write";
            _actionType = ActionType.EDIT;
        }

        private void btnDel_Click(object sender, RoutedEventArgs e)
        {
            CysaRex.Info.CommonUtils.asyncFunc(() =>
            {
                try
                {
                    Dictionary<string, string> param = new Dictionary<string, string>() {

                        { "noticeId", DetailNoticeInfo.noticeId }
                    };
                    new RoomNoticeDelRequest().SetRoomNoticeDel( param);
                    this.Dispatcher.Invoke(new Action(()=>
                    {
                        // The deleted notice is removed locally by noticeId instead of reloading.
                        // If no entry matches, for example when it sits on a page not yet loaded,
                        // only the view changes back to the list.
                        RoomNoticeInfo deleteInfo = _noticeList.Where(n => n.noticeId == DetailNoticeInfo.noticeId).FirstOrDefault();
                        if (deleteInfo != null)
                        {
                            _noticeList.Remove(deleteInfo);
                        }
                        // Returns to the list without a reload, and resets _actionType so a later
                        // upload is an add.
                        ViewType = "list";
                        _actionType = ActionType.NONE;
                    }), null);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }
            });
        }

        /// <summary>
        /// 알림방 더블 클릭시 상세보기 이벤트
        /// </summary>
        private void bdr_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Only a double click opens the detail view. The clicked border's DataContext is the
            // list entry, which becomes DetailNoticeInfo by reference.
            if(e.ClickCount == 2)
            {
                Border border = sender as Border;
                if(border != null)
                {
                    RoomNoticeInfo noticeInfo = border.DataContext as RoomNoticeInfo;
                    if (noticeInfo != null)
                    {
                        DetailNoticeInfo = noticeInfo;
                        IsEditable = RoomLeader == UserInfo.loginInfo.empSeq || DetailNoticeInfo.empSeq == UserInfo.loginInfo.empSeq;
                        ViewType = "detail";

                    }
                }
            }
        }

        private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Min throws on an empty sequence, so an empty list never asks for older pages.
            if (_noticeList.Count == 0) { return; }

            ScrollViewer item = (System.Windows.Controls.ScrollViewer)sender;
            // Reaching the bottom, where VerticalOffset equals ScrollableHeight, requests the page
            // older than the oldest loaded notice.
            if (item.VerticalOffset == item.ScrollableHeight)
            {
                System.Console.WriteLine("맨 끝이다. #### 1");
                try
                {
                    long min = _noticeList.Min(n=>n.SortTimeStamp);
                    LoadRoomNoticeList(min.ToString());
                }
                catch(Exception exce)
                {
                    Console.WriteLine(exce.Message);   
                }
            }
        }
        /// <summary>
        /// 공지 입력후 완료버튼
        /// </summary>
        private async void btnUpload_Click(object sender, RoutedEventArgs e)
        {
            // The text is read here, on the UI thread, before the request runs inside asyncFunc.
            string uploadText = tbInput.Text;
            
            bool saved = await CommonUtils.asyncFunc(() =>
            {
                try
                {
                    // EDIT sends a change for DetailNoticeInfo; WRITE and NONE both send an add.
                    if (_actionType == ActionType.EDIT)
                    {
                        Dictionary<string, string> param = new Dictionary<string, string>()
                        {
                            { "noticeId", DetailNoticeInfo.noticeId },
                            { "roomId", _roomId },
                            { "note", uploadText },
                        };
                        new RoomNoticeChangeRequest().SetRoomNoticeChange(param);
                        
                    }
                    else
                    {
                        Dictionary<string, string> param = new Dictionary<string, string>()
                        {
                            { "roomId", _roomId },
                            { "note", uploadText },
                        };
                        new RoomNoticeAddRequest().SetRoomNoticeAdd(param);
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                    return false;
                }
            });
            // Once the request is saved, it returns to the list and reloads from the first page. A
            // failed request is logged and the typed notice stays in the editor.
            if (saved)
            {
                btnBack_Click(null, null);
            }
        }

        /// <summary>
        /// 공지 입력시 취소버튼
        /// </summary>
        private void btnCancelUpload_Click(object sender, RoutedEventArgs e)
        {
            // Leaves the editor without sending anything, returning to the list and reloading its
            // first page.
            btnBack_Click(null, null);
        }

        /// <summary>
        /// Applies a pushed notice change to the loaded list, matching entries by noticeId. A push
        /// for a notice not in the list is treated as a new notice.
        /// </summary>
        public void SetRoomNoticeEvent(BizboxA.PushMqtt.PushModel.RoomNoticeInfo noticeInfo)
        {
            try
            {
                // Invoke runs the update on the control's thread and passes any exception back to
                // this method, where it is logged.
                this.Dispatcher.Invoke(new System.Action(() =>
                {

                    RoomNoticeInfo updateNotice = _noticeList.Where(n => n.noticeId == noticeInfo.noticeId).FirstOrDefault();

                    if (updateNotice != null)//수정
                    {
                        // delYn is checked before noticeYn, so a push carrying both "N" and delYn
                        // "Y" removes the notice from the list.
                        if (noticeInfo.delYn == "Y")//삭제
                        {
                            _noticeList.Remove(updateNotice);
                        }
                        else if (noticeInfo.noticeYn == "N")//끄기
                        {
                            // Turning a notice off changes only the existing entry's flag; its
                            // position in the list stays.
                            updateNotice.noticeYn = "N";
                        }
                        else//수정
                        {
                            // A changed notice is rebuilt from the push and moved to the top of
                            // the list, with its timeStamp turned into string form.
                            _noticeList.Remove(updateNotice);
                            _noticeList.Insert(0,new RoomNoticeInfo
                            {
                                noticeId = noticeInfo.noticeId,
                                empSeq = noticeInfo.empSeq,
                                note = CysaRex.Info.CommonUtils.GetAtText(noticeInfo.note),
                                noticeYn = noticeInfo.noticeYn,
                                timeStamp = noticeInfo.timeStamp.ToString()
                            });
                        }
                    }
                    else//추가 + 켜기
                    {
                        // Before a new notice is inserted, the first entry still marked "Y" is set
                        // to "N", whatever noticeYn the push carries. For example, with A ("Y")
                        // and B ("N") loaded, a push for a new C leaves A "N", B "N" and C first
                        // in the list.
                        RoomNoticeInfo noticeInfoOn = _noticeList.Where(n => n.noticeYn == "Y").FirstOrDefault();
                        if(noticeInfoOn != null)
                        {
                            noticeInfoOn.noticeYn = "N";
                        }

                        _noticeList.Insert(0, new RoomNoticeInfo
                        {
                            empSeq = noticeInfo.empSeq,
                            note = CysaRex.Info.CommonUtils.GetAtText(noticeInfo.note),
                            noticeId = noticeInfo.noticeId,
                            noticeYn = noticeInfo.noticeYn,
                            timeStamp = noticeInfo.timeStamp.ToString()
                        });
                    }

                    Console.WriteLine(noticeInfo);
                }), null);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        /// <summary>
        /// 대화방에서 클릭시 상세정보 이벤트
        /// </summary>
        /// <param name="noticeInfo"></param>
        public void GoToDetailNotice(NoticeInfo noticeInfo)
        {
            // Same setup as the constructor's optional notice: a new object marked "Y", with edit
            // rights worked out as in the double-click handler.
            DetailNoticeInfo = new RoomNoticeInfo
            {
                noticeId = noticeInfo.NoticeId,
                empSeq = noticeInfo.EmpSeq,
                note = noticeInfo.Note,
                timeStamp = noticeInfo.TimeStamp,
                noticeYn = "Y"
            };

            IsEditable = RoomLeader == UserInfo.loginInfo.empSeq || DetailNoticeInfo.empSeq == UserInfo.loginInfo.empSeq;
            ViewType = "detail";
        }

        public void ChangeTheme()
        {
            // BeginInvoke queues the change on the control's thread and returns without waiting.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                switch (CysaRex.DB.SettingInfo.AppSettingInfo.SELECT_THEME)
                {
                    case "cust_red":
                        _noticeData.Theme = SELECT_THEME.CustRed;
                        break;
                    case "cust_blue":
                        _noticeData.Theme = SELECT_THEME.CustBlue;
                        break;
                    case "blue":
                        _noticeData.Theme = SELECT_THEME.Blue;
                        break;
                    case "gray":
                        _noticeData.Theme = SELECT_THEME.Gray;
                        break;
                    case "brown":
                        _noticeData.Theme = SELECT_THEME.Brown;
                        break;
                    case "green":
                        _noticeData.Theme = SELECT_THEME.Green;
                        break;
                    case "orange":
                        _noticeData.Theme = SELECT_THEME.Orange;
                        break;
                    // An unknown theme name leaves the current Theme unchanged.
                    default:
                        break;
                }
            }), null);
        }
    }

    /// <summary>
    /// Holds the selected theme for the XAML. The control takes its instance from its resources
    /// under the key RoomNoticeData, and setting Theme raises PropertyChanged so bindings on Theme
    /// refresh.
    /// </summary>
    public class RoomNoticeData : System.ComponentModel.INotifyPropertyChanged
    {
        private SELECT_THEME _theme;
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void SetPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }

        public SELECT_THEME Theme
        {
            get { return _theme; }
            set
            {
                _theme = value;
                SetPropertyChanged("Theme");
            }
        }
    }
}
