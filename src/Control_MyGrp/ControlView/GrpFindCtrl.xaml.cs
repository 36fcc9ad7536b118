/*
 * Provides a search box that finds people either among the user's own group members or across the
 * organization lists, and shows a popup of recent search terms while the box is being used.
 * Typing, or clicking the empty box, calls SetFindList, which starts or restarts a
 * BackgroundWorker; its DoWork reads stored history for the current search field from the SQLite
 * database and fills UserCollection through the dispatcher, then opens the popup. Enter, the find
 * button or a history entry calls SearchMyGrp. That method saves the term to history and then,
 * depending on the active tab and add form, either steps through matching group members via WhoIs
 * or hands a sorted organization result list to WhoIs_ORG. The combo box index chooses the matched
 * field and also maps to the history type, so both switches depend on the combo order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.IO;
using NLog;
using CysaRex.Service;
using CysaRex.Properties;
using CysaRex.Win_Add;
using static CysaRex.DB.SettingInfo;
using CysaRex.Info;
using CysaRex.DB;
using CysaRex.ObjData;
using CysaRex.DB.Org;
using CysaRex.Win_MsgBox;

namespace CysaRex.Control_MyGrp.ControlView
{
    /// <summary>
    /// GrpFindCtrl.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class GrpFindCtrl : UserControl
    {
        private static NLog.ILogger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Group members matched by the last group search, already sorted. SearchMyGrp walks it
        /// with LastIndex, so repeated searches for the same term step to the next match.
        /// SetImgBtn(false) sets it to null, which forces a rebuild on the next search.
        /// </summary>
        List<MyGrpUser> m_empList = new List<MyGrpUser>();

        public delegate void SearchWho(string myGrpId, Emp emp);
        /// <summary>
        /// Raised once per group-search step with the group id and the member at the current cursor
        /// position.
        /// </summary>
        public event GrpFindCtrl.SearchWho WhoIs;
        /// <summary>
        /// Raised with the sorted organization results, the combo box index, and whether the term
        /// equals the previous search term.
        /// </summary>
        public event Action<List<Emp>, int, bool> WhoIs_ORG;

        /// <summary>
        /// Term of the previous search; it decides whether a group search continues the old list or
        /// builds a new one.
        /// </summary>
        private string LastSearchWord { get; set; }
        /// <summary>
        /// Position in m_empList of the member to show on the next repeated group search.
        /// </summary>
        private int LastIndex { get; set; }
        /// <summary>
        /// Total member count over all groups when m_empList was built. If groups change size, the
        /// list is rebuilt even for the same term.
        /// </summary>
        private int LastMyGrpCount { get; set; }

        /// <summary>
        /// Set when an organization search returns more than one result. It switches the button to
        /// its next images, and on the organization tab it makes txtFind_PreviewKeyDown skip its
        /// own search.
        /// </summary>
        private bool bContinue = false;
        /// <summary>
        /// Flips on every mouse-down on the empty box, so a first click can be told from a second
        /// one.
        /// </summary>
        private bool _txtInputClickToggle = true;
        /// <summary>
        /// Set by SearchMyGrp so the TextChanged caused by the search itself does not reload the
        /// history popup; the next TextChanged clears it again.
        /// </summary>
        private bool _isAfterSearch = false;

        /// <summary>
        /// Set when the clear-all dialog is cancelled, so the click that reaches the list
        /// afterwards is ignored once.
        /// </summary>
        private bool _isAfterCancel = false;

        private bool m_bUserSelect = false;

        // 선입력에 사용
        private int _case = 0;

        // 주소록 관련 속성
        private List<Emp> searchEmpList;

        /// <summary>
        /// Lazily created collection bound to UserListBox that holds the history entries shown in
        /// the popup. The worker thread changes it only through Dispatcher.Invoke.
        /// </summary>
        public ObservableCollection<PopupSearchItem> UserCollection
        {
            get
            {
                if (m_userCollection == null)
                    m_userCollection = new ObservableCollection<PopupSearchItem>();
                return m_userCollection;
            }
        }
        private ObservableCollection<PopupSearchItem> m_userCollection;

        /// <summary>
        /// True while no cancel-and-restart is pending. SetFindList clears it under findLock when
        /// it cancels a busy worker, and BG_RunWorkerCompleted sets it back, so at most one thread
        /// waits for a restart at a time.
        /// </summary>
        private bool bAuto = true;
        private readonly object findLock = new object();

        /// <summary>
        /// Created on first use and wired once to its handlers. It supports cancellation so a newer
        /// request can stop a run that is still filling the list.
        /// </summary>
        private BackgroundWorker BG
        {
            get
            {
                if (m_bg == null)
                {
                    m_bg = new BackgroundWorker();
                    m_bg.WorkerSupportsCancellation = true;
                    m_bg.DoWork += BG_DoWork;
                    m_bg.RunWorkerCompleted += BG_RunWorkerCompleted;
                }
                return m_bg;
            }
        }
        private BackgroundWorker m_bg;

        /// <summary>
        /// Starts unsignaled; each Set from BG_RunWorkerCompleted releases one waiting thread.
        /// </summary>
        private AutoResetEvent AutoReset
        {
            get
            {
                if (m_autoReset == null)
                {
                    m_autoReset = new AutoResetEvent(false);
                }
                return m_autoReset;
            }
        }
        private AutoResetEvent m_autoReset;

        public GrpFindCtrl() {
            this.InitializeComponent();
            // The list is bound to UserCollection before any handler can fill it.
            UserListBox.ItemsSource = UserCollection;

            m_empList.Clear();
            txtFind.PreviewMouseDown += new MouseButtonEventHandler(txtFind_PreviewMouseDown);
            txtFind.MouseUp += new MouseButtonEventHandler(txtInput_MouseUp);
            txtFind.TextChanged += txtFind_TextChanged;
            this.comboBox.SelectionChanged += comboItem_SelectChanged;
        }

        // 입력 타입 변경
        void comboItem_SelectChanged(object sender, SelectionChangedEventArgs e) {
            SetImgBtn(false);
        }

        // 입력창 누름
        void txtFind_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (string.IsNullOrEmpty(txtFind.Text))
            {
                if (_txtInputClickToggle)
                {
                    _case = 1; // first mouse down
                }
                else if (popup.IsOpen)
                {
                    _case = 2; // second mouse down after list open
                }
                else
                {
                    _case = 3; // second mouse down and list not open
                }

                _txtInputClickToggle = !_txtInputClickToggle;
                // Handling the tunnelling event keeps the TextBox from processing this press
                // itself, which is why txtInput_MouseUp calls Focus explicitly.
                e.Handled = true; // set FALSE > 텍스트박스에 포커스가 잡힐때 MouseUp 이벤트 발생
            }
        }

        // 입력창 선입력
        void txtInput_MouseUp(object sender, RoutedEventArgs e)
        {
            // Cases 1 and 3 focus the box and load history; case 2 closes the open popup. Case 0,
            // meaning no earlier mouse-down on the empty box, does nothing.
            if (string.IsNullOrEmpty(txtFind.Text))
            {
                TextBox ti = sender as TextBox;

                if (_case == 1 || _case == 3)
                {
                    ti.Focus();
                    SetFindList();
                }
                else if (_case == 2)
                {
                    popup.IsOpen = false;
                }
            }
        }

        /// <summary>
        /// Runs the worker control on a thread-pool thread so the UI thread never blocks in
        /// WaitOne. If a run is busy and no restart is pending, it cancels the run, waits for the
        /// completed signal and starts a new run. If a restart is already pending, this request is
        /// dropped, because that restart will read the current text anyway. If the worker is idle,
        /// it starts at once.
        /// </summary>
        private void SetFindList()
        {
            ThreadPool.QueueUserWorkItem(o =>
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
                    // Released only by BG_RunWorkerCompleted, once the current run has finished.
                    AutoReset.WaitOne(); // wait 
                    // The signal comes from the completed handler, after the cancelled run has
                    // ended, so the worker can be started again.
                    SetBgRun();
                }
                else if (!BG.IsBusy)
                {
                    SetBgRun();
                }
            });

            // The popup is closed right away on the calling thread; DoWork reopens it only when
            // history entries are found.
            if (popup.IsOpen)
            {
                m_bUserSelect = popup.IsOpen = false;
            }
        }

        /// <summary>
        /// Called from a thread-pool thread. Invoke blocks until the UI thread has cleared the old
        /// entries and read the trimmed text, and only then does the worker start.
        /// </summary>
        private void SetBgRun()
        {
            try
            {
                string find = string.Empty;
                this.Dispatcher.Invoke(new Action(() =>
                {
                    UserCollection.Clear();
                    find = txtFind.Text.Trim();
                }));

                if (!BG.IsBusy)
                {
                    BG.RunWorkerAsync(find);
                }
            }
            catch (Exception e) {
                logger.Error(e);
            }
        }

        /// <summary>
        /// Runs on the worker thread, so every control access goes through Dispatcher.Invoke. With
        /// history turned off it returns at once, and neither the list nor the popup is touched.
        /// </summary>
        private void BG_DoWork(object sender, DoWorkEventArgs e)
        {
            //검색기록 기능 스위치
            if (!AppSettingInfo.USE_SEARCH_HISTORY)
                return;

            DB.SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);

            // The history type follows the combo box index, so history is kept separately for each
            // search field.
            var schType = GetSearchHistoryType();

            List<PopupSearchItem> items = null;
            try
            {
                // 최근 검색어 목록
                string inputTxt = string.Empty;
                this.Dispatcher.Invoke(new Action(() =>
                {
                    inputTxt = txtFind.Text.Trim();
                }));

                // Loads history rows that match the current input for the organization display
                // type and this search type. Rows are ordered newest first by their stored tick
                // value, which is turned back into a DateTime.
                items = DataBase.GetSHistoryInfoByValue(System.IO.Path.Combine(DataBase.Dir, "BizboxADbVer1_36.sqlite"), SearchHistoryInfo.DSPType.TORG, schType, inputTxt, true, "DATE")
                                .OrderByDescending(h => h.Date)
                                .Select(s => new PopupSearchItem()
                                {
                                    IsRecent = true,
                                    TextContent = s.Value,
                                    Date = new DateTime(s.Date)
                                }).ToList();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }

            if (items != null && items.Count > 0)
            {
                // The first entry carries the list title and the last one carries the delete-all
                // footer; a single entry gets both. Example: with three entries, index 0 is first
                // and index 2 is last. Cancellation is checked before each add so a newer run can
                // take over quickly.
                foreach (var item in items)
                {
                    if (items.IndexOf(item) == 0)
                    {
                        item.IsFirst = true;
                        item.Title = Properties.Resources.SearchPopupHistory_RecentList;
                    }

                    if (items.IndexOf(item) == items.Count - 1)
                    {
                        item.IsLast = true;
                        item.ClearTitle = Properties.Resources.SearchPopupHistory_DeleteEntireHistory;
                    }

                    if (BG.CancellationPending)
                    {
                        BG_SetCancel(e);
                        return;
                    }

                    this.Dispatcher.Invoke(DispatcherPriority.Normal,
                                            new Action(() =>
                                            {
                                                // Entries whose text is empty or whitespace are not
                                                // added to the list.
                                                if (!string.IsNullOrEmpty(item.TextContent) && !string.IsNullOrWhiteSpace(item.TextContent))
                                                {
                                                    UserCollection.Add(item);
                                                }
                                            }));
                }

                // Clearing the selection lets the Down key in OnPreviewKeyDown start at the first
                // entry: index -1 + 1 = 0.
                this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    UserListBox.SelectedIndex = -1;
                    popup.IsOpen = true;
                }));
                if (BG.CancellationPending)
                {
                    BG_SetCancel(e);
                    return;
                }
            }
            else
            {
                // With no matching history, the popup stays closed.
                this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    popup.IsOpen = false;
                }));
                if (BG.CancellationPending)
                {
                    BG_SetCancel(e);
                    return;
                }
            }
        }

        /// <summary>
        /// Marks the run as cancelled, so RunWorkerCompleted sees e.Cancelled and releases any
        /// thread waiting in SetFindList.
        /// </summary>
        private void BG_SetCancel(DoWorkEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// A run that was cancelled, or finished while a restart was pending, releases the thread
        /// waiting in SetFindList and allows the next cancel-and-restart.
        /// </summary>
        private void BG_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A normal completion with no restart pending leaves the event unsignaled.
            if (e.Cancelled || !bAuto)
            {
                bAuto = true;
                AutoReset.Set();
            }
        }
        
        /// <summary>
        /// Same search path as pressing Enter.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e) {
            SearchMyGrp();
        }

        /// <summary>
        /// txt carries the text of a chosen history entry; an empty value means the box text is
        /// used instead.
        /// </summary>
        private void SearchMyGrp(string txt = "") {
            
            try
            { 
                // Set before anything below changes txtFind.Text, so that change does not trigger
                // a history reload.
                _isAfterSearch = true;

                string searchText;
                if (txt == "")
                {
                    searchText = txtFind.Text.Trim();
                }
                else
                {
                    searchText = txt.Trim();
                }

                // A blank term shows a prompt and returns without saving history or searching.
                if (string.IsNullOrEmpty(searchText) || string.IsNullOrWhiteSpace(searchText))
                {
                    DB.SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);
                    MsgBox.Show(string.Empty, Properties.Resources.MsgBox_Enter_SearchTerm, MsgBoxForm.MsgShow.Ok);
                    return;
                }

                // The term is saved before searching, so terms that find nothing are still
                // recorded.
                SaveSHistory(searchText, false);

                bool isMygrpTab = FormsMgr.MainWindow.mainTab.CurrentTabItem == Main.Control.TabItems.MyGroup;
                var addForm = System.Windows.Forms.Application.OpenForms.OfType<AddForm>().FirstOrDefault(f => !f.IsDisposed);
                var isAddForm = (addForm == System.Windows.Forms.Form.ActiveForm && addForm != null);
                var activedAddFormTab = AddForm.selectedTabIndex;

                // Because && binds tighter than ||, this is group mode when the group tab is
                // current and the add form is not the active form, or when the add form is active
                // on tab 2. Every other case falls through to the organization search.
                if (isMygrpTab && !isAddForm || isAddForm && activedAddFormTab == 2)
                {
                    // Repeat path: same term, unchanged member total and an existing list mean the
                    // next match is shown. Example: with 3 matches, the fourth search finds
                    // LastIndex at 3, resets it to 0 and shows the first match again.
                    if (LastMyGrpCount == UserInfo.MyGrpList.Sum(g => g.empList.Count)
                        && LastSearchWord == searchText && m_empList != null)
                    {
                        if (LastIndex >= m_empList.Count)
                        {
                            LastIndex = 0;
                        }

                        MyGrpUser mgu = m_empList[LastIndex++];

                        WhoIs(mgu.myGrpId, mgu.emp);
                    }
                    else
                    {
                        LastMyGrpCount = UserInfo.MyGrpList.Sum(g => g.empList.Count); 
                        LastSearchWord = searchText;
                        LastIndex = 0;

                        if (m_empList != null)
                        {
                            m_empList.Clear();
                        }

                        // The combo index picks the matched field; matching is a case-insensitive
                        // substring test. Case 0 concatenates the name, email, work, department,
                        // phone and mobile matches in that order, so a member that matches several
                        // fields appears once per field.
                        switch (comboBox.SelectedIndex) {
                            case 0:
                                m_empList = UserInfo.MyGrpList.SelectMany(g => g.empList.Where(e => e.EmpName.ToLower().Contains(searchText.ToLower()))
                                    .Select(e => new MyGrpUser{ myGrpId = g.myGrpId, emp = e }))
                                    .Concat(UserInfo.MyGrpList.SelectMany(g => g.empList.Where(e => !string.IsNullOrEmpty(e.EmailAddr) && e.EmailAddr.ToLower().Contains(searchText.ToLower())).Select(e => new MyGrpUser { myGrpId = g.myGrpId, emp = e })))
                                    .Concat(UserInfo.MyGrpList.SelectMany(g => g.empList.Where(e => !string.IsNullOrEmpty(e.MainWork) && e.MainWork.ToLower().Contains(searchText.ToLower())).Select(e => new MyGrpUser { myGrpId = g.myGrpId, emp = e })))
                                    .Concat(UserInfo.MyGrpList.SelectMany(g => g.empList.Where(e => !string.IsNullOrEmpty(e.DeptName) && e.DeptName.ToLower().Contains(searchText.ToLower())).Select(e => new MyGrpUser { myGrpId = g.myGrpId, emp = e })))
                                    .Concat(UserInfo.MyGrpList.SelectMany(g => g.empList.Where(e => !string.IsNullOrEmpty(e.TelNum) && e.TelNum.ToLower().Contains(searchText.ToLower())).Select(e => new MyGrpUser { myGrpId = g.myGrpId, emp = e })))
                                    .Concat(UserInfo.MyGrpList.SelectMany(g => g.empList.Where(e => !string.IsNullOrEmpty(e.MobileTelNum) && e.MobileTelNum.ToLower().Contains(searchText.ToLower())).Select(e => new MyGrpUser { myGrpId = g.myGrpId, emp = e }))).ToList();
                                break;
                            case 1:
                                m_empList = UserInfo.MyGrpList.SelectMany(g => g.empList.Where(e => !string.IsNullOrEmpty(e.EmpName) && e.EmpName.ToLower().Contains(searchText.ToLower())).Select(e => new MyGrpUser { myGrpId = g.myGrpId, emp = e })).ToList();
                                break;
                            case 2:
                                m_empList = UserInfo.MyGrpList.SelectMany(g => g.empList.Where(e => !string.IsNullOrEmpty(e.DeptName) && e.DeptName.ToLower().Contains(searchText.ToLower())).Select(e => new MyGrpUser { myGrpId = g.myGrpId, emp = e })).ToList();
                                break;
                            case 3:
                                m_empList = UserInfo.MyGrpList.SelectMany(g => g.empList.Where(e => !string.IsNullOrEmpty(e.MainWork) && e.MainWork.ToLower().Contains(searchText.ToLower())).Select(e => new MyGrpUser { myGrpId = g.myGrpId, emp = e })).ToList();
                                break;
                            case 4:
                                m_empList = UserInfo.MyGrpList.SelectMany(g => g.empList.Where(e => !string.IsNullOrEmpty(e.EmailAddr) && e.EmailAddr.ToLower().Contains(searchText.ToLower())).Select(e => new MyGrpUser { myGrpId = g.myGrpId, emp = e })).ToList();
                                break;
                            case 5:
                                m_empList = UserInfo.MyGrpList.SelectMany(g => g.empList.Where(e => !string.IsNullOrEmpty(e.TelNum) && e.TelNum.ToLower().Contains(searchText.ToLower())).Select(e => new MyGrpUser { myGrpId = g.myGrpId, emp = e })).ToList();
                                break;
                            case 6:
                                m_empList = UserInfo.MyGrpList.SelectMany(g => g.empList.Where(e => !string.IsNullOrEmpty(e.MobileTelNum) && e.MobileTelNum.ToLower().Contains(searchText.ToLower())).Select(e => new MyGrpUser { myGrpId = g.myGrpId, emp = e })).ToList();
                                break;
                        }

                        // Sorts by company, business and department order numbers, then by
                        // OrderText. The first match is shown and LastIndex becomes 1.
                        if (m_empList.Count > 0)
                        {
                            m_empList = m_empList.OrderBy(u => u.emp.CompOrderNum)
                                            .ThenBy(b => b.emp.BizOrderNum)
                                            .ThenBy(d => d.emp.DeptOrderNum)
                                            .ThenBy(t => t.emp.OrderText)
                                            .ToList();
                            MyGrpUser mgu = m_empList[LastIndex++];

                            WhoIs(mgu.myGrpId, mgu.emp);
                        }
                        else
                        {
                            DB.SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);
                            // With no group match, a message is shown and the box is cleared; the
                            // clearing text change is absorbed by _isAfterSearch.
                            MsgBox.Show(string.Empty, Properties.Resources.MsgBox_NoSearchResults, MsgBoxForm.MsgShow.Ok, FormsMgr.MainWindow);
                            txtFind.Text = "";
                        }
                    }
                }
                else
                {
                    // Organization mode searches OrgEmpList, and for departments it searches
                    // DeptList. Department hits become Emp objects with only DeptSeq and DeptName
                    // set. Phone and mobile numbers are compared as given, without lowercasing.
                    switch (comboBox.SelectedIndex)
                    {
                        case 0:
                            searchEmpList = UserInfo.OrgEmpList.Where(o => o.EmpName.ToLower().Contains(searchText.ToLower()))
                                                          .Concat(UserInfo.DeptList.Where(o => !string.IsNullOrEmpty(o.DeptName) && o.DeptName.ToLower().Contains(searchText.ToLower()))
                                                                                   .Select(d => new Emp
                                                                                   {
                                                                                       DeptSeq = d.DeptSeq,
                                                                                       DeptName = d.DeptName
                                                                                   }))
                                                          .Concat(UserInfo.OrgEmpList.Where(o => !string.IsNullOrEmpty(o.MainWork) && o.MainWork.ToLower().Contains(searchText.ToLower())))
                                                          .Concat(UserInfo.OrgEmpList.Where(o => !string.IsNullOrEmpty(o.EmailAddr) && o.EmailAddr.ToLower().Contains(searchText.ToLower())))
                                                          .Concat(UserInfo.OrgEmpList.Where(o => !string.IsNullOrEmpty(o.TelNum) && o.TelNum.Contains(searchText)))
                                                          .Concat(UserInfo.OrgEmpList.Where(o => !string.IsNullOrEmpty(o.MobileTelNum) && o.MobileTelNum.Contains(searchText))).ToList();
                            break;
                        case 1:
                            searchEmpList = UserInfo.OrgEmpList.Where(o => o.EmpName.ToLower().Contains(searchText.ToLower())).ToList();
                            break;
                        case 2:
                            searchEmpList = UserInfo.DeptList.Where(o => !string.IsNullOrEmpty(o.DeptName) && o.DeptName.ToLower().Contains(searchText.ToLower())) 
                                                        .Select(d => new Emp
                                                        {
                                                            DeptSeq = d.DeptSeq,
                                                            DeptName = d.DeptName
                                                        }).ToList();
                            break;
                        case 3:
                            searchEmpList = UserInfo.OrgEmpList.Where(o => !string.IsNullOrEmpty(o.MainWork) && o.MainWork.ToLower().Contains(searchText.ToLower())).ToList();
                            break;
                        case 4:
                            searchEmpList = UserInfo.OrgEmpList.Where(o => !string.IsNullOrEmpty(o.EmailAddr) && o.EmailAddr.ToLower().Contains(searchText.ToLower())).ToList();
                            break;
                        case 5:
                            searchEmpList = UserInfo.OrgEmpList.Where(o => !string.IsNullOrEmpty(o.TelNum) && o.TelNum.Contains(searchText)).ToList();
                            break;
                        case 6:
                            searchEmpList = UserInfo.OrgEmpList.Where(o => !string.IsNullOrEmpty(o.MobileTelNum) && o.MobileTelNum.Contains(searchText)).ToList();
                            break;
                    }

                    if (searchEmpList == null || searchEmpList.Count() == 0)
                    {
                        DB.SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);
                        MsgBox.Show(string.Empty, Properties.Resources.MsgBox_NoSearchResults, MsgBoxForm.MsgShow.Ok);
                        txtFind.Text = "";
                        return;
                    }
                    else if (searchEmpList.Count > 0)
                    {
                        // Sorted the same way as group results before the reordering below.
                        searchEmpList = searchEmpList.OrderBy(u => u.CompOrderNum)
                                                    .ThenBy(b => b.BizOrderNum)
                                                    .ThenBy(d => d.DeptOrderNum)
                                                    .ThenBy(t => t.OrderText)
                                                    .ToList();

                        // Moves entries of the logged-in user's company to the front and keeps the
                        // sorted order inside each part. Example: [A(comp 2), B(comp 1), C(comp
                        // 1)] with login company 1 becomes [B, C, A].
                        var firstItems = searchEmpList.FindAll(u => u.CompSeq == UserInfo.loginInfo.compSeq).ToList();
                        searchEmpList.RemoveAll(u => u.CompSeq == UserInfo.loginInfo.compSeq);
                        firstItems.AddRange(searchEmpList);
                        searchEmpList = firstItems;

                        // The third argument is true when the term repeats the previous search, so
                        // LastSearchWord is updated only after the event has been raised.
                        WhoIs_ORG(searchEmpList, comboBox.SelectedIndex, LastSearchWord == searchText);

                        LastSearchWord = searchText;

                        // With more than one result, the button switches to its next-person
                        // images.
                        if (searchEmpList.Count > 1)
                        {
                            bContinue = true;
                            if (bContinue)
                            {
                                SetImgBtn(bContinue);
                            }
                        }
                    }
                }
                // Any search that gets this far closes the history popup.
                popup.IsOpen = false;
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }

        /// <summary>
        /// Blank text resets the button and drops both result lists. The one text change that
        /// follows a search is skipped; every other change reloads the history.
        /// </summary>
        private void txtFind_TextChanged(object sender, EventArgs e) {
            if (string.IsNullOrWhiteSpace(this.txtFind.Text))
            {
                SetImgBtn(false);
            }

            if (_isAfterSearch)
            {
                _isAfterSearch = false;
                return;
            }
            SetFindList();
        }

        /// <summary>
        /// True sets the next-person images. False sets the search images and clears both result
        /// lists, so the next search starts over. Changing the combo box calls this with false, so
        /// a new search field always rebuilds its results.
        /// </summary>
        private void SetImgBtn(bool _bContinue) {
            bContinue = _bContinue;
            if (bContinue) {
                //다음 사람 찾기 버튼 변경
                this.btnFind.DefaultImage = new BitmapImage(new System.Uri("pack://application:,,,/CysaRex;component/Resources/Img/Common/ico_next_normal.png"));
                this.btnFind.PressImage = new BitmapImage(new System.Uri("pack://application:,,,/CysaRex;component/Resources/Img/Common/ico_next_down.png"));
                this.btnFind.MouseOverImage = new BitmapImage(new System.Uri("pack://application:,,,/CysaRex;component/Resources/Img/Common/ico_next_over.png"));
            }
            else {
                //찾기 버튼 변경
                this.btnFind.DefaultImage = new BitmapImage(new System.Uri("pack://application:,,,/CysaRex;component/Resources/Img/Common/ico_sch_normal.png"));
                this.btnFind.PressImage = new BitmapImage(new System.Uri("pack://application:,,,/CysaRex;component/Resources/Img/Common/ico_sch_down.png"));
                this.btnFind.MouseOverImage = new BitmapImage(new System.Uri("pack://application:,,,/CysaRex;component/Resources/Img/Common/ico_sch_over.png"));
                searchEmpList = null;
                m_empList = null;
            }
        }

        /// <summary>
        /// 현재 입력 검색 타입 얻기
        /// </summary>
        /// <returns></returns>
        private SearchHistoryInfo.SCHType GetSearchHistoryType()
        {
            var tabIndex = 0;

            this.Dispatcher.Invoke(new Action(() =>
            {
                tabIndex = this.comboBox.SelectedIndex;
            }));

            var type = SearchHistoryInfo.SCHType.NONE;

            switch (tabIndex)
            {
                case 0:
                    type = SearchHistoryInfo.SCHType.TOA;
                    break;
                case 1:
                    type = SearchHistoryInfo.SCHType.TON;
                    break;
                case 3:
                    type = SearchHistoryInfo.SCHType.TOD;
                    break;
                case 2:
                    type = SearchHistoryInfo.SCHType.TOB;
                    break;
                case 4:
                    type = SearchHistoryInfo.SCHType.TOM;
                    break;
                case 5:
                    type = SearchHistoryInfo.SCHType.TOI;
                    break;
                case 6:
                    type = SearchHistoryInfo.SCHType.TOP;
                    break;
                default:
                    type = SearchHistoryInfo.SCHType.NONE;
                    break;
            }
            return type;
        }

        /// <summary>
        /// 검색어 목록 저장
        /// </summary>
        /// <param name="txt"></param>
        /// <param name="IsEmpSeq"></param>
        private void SaveSHistory(string txt, bool IsEmpSeq)
        {
            try
            {
                var dateTime = DateTime.Now.Ticks;
                var schType = GetSearchHistoryType();

                var hashCode = CommonUtils.MakeMd5Hash(string.Format("{0}{1}{2}{3}", (int)SearchHistoryInfo.DSPType.TORG, (int)schType, txt, ""));

                SearchHistoryInfo historyInfo = null;
                var searchHistoryInfos = DataBase.GetSHistoryInfoByHashCode(System.IO.Path.Combine(DataBase.Dir, "BizboxADbVer1_36.sqlite"), hashCode);
                if (searchHistoryInfos != null && searchHistoryInfos.Count() > 0)
                {
                    historyInfo = searchHistoryInfos.FirstOrDefault();
                    historyInfo.SelCnt += 1;
                    historyInfo.Date = dateTime;
                }
                if (historyInfo == null)
                {
                    //현재 검색리스트에서 확인할 수 있는 목록은 최근 검색 10개까지.
                    //검색기록에서 최근 10개보다 오래된 기록을 없앰으로 데이터베이스 정리작업.
                    historyInfo = new SearchHistoryInfo
                    {
                        DisplayType = (int)SearchHistoryInfo.DSPType.TORG,
                        SearchType = (int)schType,
                        Date = dateTime,
                        EmpSeq = "",
                        Value = txt,
                        HashCode = hashCode,
                        SelCnt = 1  //그냥 검색
                    };
                }

                if (DataBase.GetAllSHistoryInfo(System.IO.Path.Combine(DataBase.Dir, "BizboxADbVer1_36.sqlite"), SearchHistoryInfo.DSPType.TORG, schType).Count() >= 10)
                {
                    DataBase.DeleteOldHistoryInfo(System.IO.Path.Combine(DataBase.Dir, "BizboxADbVer1_36.sqlite"), SearchHistoryInfo.DSPType.TORG, schType);
                }
                DataBase.InsertSHistory(new List<SearchHistoryInfo> { historyInfo });

            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }


        private void txtFind_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter with non-blank text searches, except on the organization tab when bContinue is
            // set.
            var isOrgTab = FormsMgr.MainWindow.mainTab.CurrentTabItem == Main.Control.TabItems.Org;
            if (e.Key == Key.Return && !String.IsNullOrWhiteSpace(txtFind.Text))
            {
                if (!isOrgTab || !bContinue)
                {
                    SearchMyGrp();
                }
            }
        }

        /// <summary>
        /// The sender is the list item container, and its DataContext is the clicked history entry.
        /// The first click after a cancelled clear-all dialog is ignored. The search runs before
        /// txtFind.Text is set, so the text change it causes is absorbed by _isAfterSearch.
        /// </summary>
        private void UserListBox_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (_isAfterCancel)
                {
                    _isAfterCancel = false;
                    return;
                }

                if (sender is ContentControl)
                {
                    var item = (sender as ContentControl).DataContext as PopupSearchItem;
                    if (item != null)
                    {
                        SearchMyGrp(item.TextContent);

                        txtFind.Text = item.TextContent;
                        popup.IsOpen = false;
                    }
                }
            }
            catch (Exception ee)
            {
                Common.WriteErrorLog("UserListBox_MouseDown", this.GetType().Name, ee);
            }
        }

        /// <summary>
        /// Enter with the popup open searches with the selected history entry, or with the box text
        /// when nothing is selected. Enter with the popup closed always searches the box text.
        /// While the box has focus and the popup is open, Up and Down move the selection within
        /// bounds. Example: Down at -1 gives 0, Down at the last index stays put, and Up at 0 stays
        /// put.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);

            if (e.Key == Key.Return && popup.IsOpen)
            {
                var item = UserListBox.SelectedItem as PopupSearchItem;
                if (item != null)
                {
                    SearchMyGrp(item.TextContent);
                    txtFind.Text = item.TextContent;
                }
                else
                {
                    SearchMyGrp();
                }
                popup.IsOpen = false;
            }
            else if (e.Key == Key.Return)
            {
                SearchMyGrp();
            }
            else if (popup.IsOpen && this.txtFind.IsFocused)
            {
                // 검색 리스트를 키보드로 움직일 수 있게..
                if (e.Key == Key.Down || e.Key == Key.Up)
                {
                    var index = UserListBox.SelectedIndex;

                    if (e.Key == Key.Down && index + 1 < UserListBox.Items.Count)
                    {
                        UserListBox.SelectedIndex = index + 1;
                    }
                    else if (e.Key == Key.Up && index - 1 >= 0)
                    {
                        UserListBox.SelectedIndex = index - 1;
                    }

                    UserListBox.ScrollIntoView(UserListBox.SelectedItem);
                }
            }
        }
        
        /// <summary>
        /// Removes one history entry whose text is held in the clear icon's Tag. Matching rows are
        /// deleted from the database for the current search type, and the item is removed from the
        /// list. Single needs exactly one list item with that text. The first and last items are
        /// then marked again so the title and footer move to the new ends.
        /// </summary>
        private void imgClear_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var schType = GetSearchHistoryType();

            var textContent = ((Image)sender).Tag.ToString();
            DataBase.DeleteHistoryInfoByCondition(System.IO.Path.Combine(DataBase.Dir, "BizboxADbVer1_36.sqlite"), SearchHistoryInfo.DSPType.TORG, schType, true, textContent);

            UserCollection.Remove(UserCollection.Where(x => x.TextContent == textContent).Single());

            if (UserCollection.Count > 0)
            {
                UserCollection.First().IsFirst = true;
                UserCollection.First().Title = Properties.Resources.SearchPopupHistory_RecentList;
                UserCollection.Last().IsLast = true;
                UserCollection.Last().ClearTitle = Properties.Resources.SearchPopupHistory_DeleteEntireHistory;
            }
        }

        /// <summary>
        /// After confirmation, deletes all history for the current search type and empties the
        /// list. A cancel sets _isAfterCancel so the click does not also pick an entry.
        /// </summary>
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            //최근 검색리스트를 전부 지우기  
            var result = MsgBox.Show(Properties.Resources.AlertForm_Alert, Properties.Resources.SearchPopupHistory_CheckBeforeDeleteEntireHistory, MsgBoxForm.MsgShow.OkOrCancel);

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                var schType = GetSearchHistoryType();
                DataBase.DeleteHistoryInfoByCondition(System.IO.Path.Combine(DataBase.Dir, "BizboxADbVer1_36.sqlite"), SearchHistoryInfo.DSPType.TORG, schType, false, "");
                UserCollection.Clear();
            }
            else
            {
                _isAfterCancel = true;
            }
        }
    }
}
