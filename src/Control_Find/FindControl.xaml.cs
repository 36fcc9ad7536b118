/*
 * Drives a chat search bar: a text box with a suggestion popup, a field selector fed by a combo
 * control, a find button and a calendar button. Typing starts the BG worker, which builds
 * suggestions on a background thread and adds them to UserCollection through the Dispatcher. For
 * sender or receiver searches these are matching employees merged with search history; for other
 * fields they are recent searches. Picking a person swaps the text box to btnTemplate, a chip that
 * holds the name and EmpSeq in find. Running a search saves history to the local SQLite file and
 * starts m_searchChatList, whose result opens or refreshes the shared SearchChatForm or shows a
 * no-results message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using System.Windows.Input;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Data.SQLite;
using System.Data;
using CysaRex.ObjData;
using CysaRex.Win_MsgBox;
using CysaRex.Service.RequestService;
using CysaRex.Service.ResponseService;
using CysaRex.Service;
using CysaRex.Info;
using CysaRex.DB;
using CysaRex.DB.Org;
using System.Drawing;
using System.Windows.Threading;
using CysaRex.Win_Search;
using CysaRex.Win_Chat;
using CysaRex.ButtonControl;
using NLog;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using TextBox = System.Windows.Controls.TextBox;

namespace CysaRex.Control_Find
{
    /// <summary>
    /// Interaction logic for FindControl.xaml
    /// </summary>
    public partial class FindControl : Border
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The text box switches between these two templates. Handlers test whether btnTemplate is
        /// active to know whether a person has been picked and find holds that person's name and
        /// EmpSeq.
        /// </summary>
        private ControlTemplate orgTemplate;
        private ControlTemplate btnTemplate;
        /// <summary>
        /// Bound as the text box DataContext. FindText holds the picked person's name and FindSeq
        /// holds the EmpSeq that becomes the search word.
        /// </summary>
        private Find find;

        private bool m_bUserSelect = false;
        /// <summary>
        /// Holds "A", "B" or "C" after the constructor maps "A1" and "B1". It is sent as searchType
        /// and picks the result key in GetSearchRoomListByName.
        /// </summary>
        private string m_searchRoomType;
        /// <summary>
        /// Set by SetSearchChatList before it writes txtInput.Text. The TextChanged that this write
        /// raises is then swallowed once, so running a search does not reopen the suggestion popup.
        /// </summary>
        private bool _isAfterSearch;
        /// <summary>
        /// Set when the delete-all confirmation is cancelled. The next UserListBox_MouseDown clears
        /// it and returns without picking anything.
        /// </summary>
        private bool _isAfterCancel;
        /// <summary>
        /// Flips on every mouse-down in an empty box. Odd clicks give _case 1, which opens the
        /// list. Even clicks give 2 when the popup is open, which closes it, or 3, which opens it.
        /// </summary>
        private bool _txtInputClickToggle = true;
        private int _case;
        /// <summary>
        /// Chooses which field is searched, which history type is used and which request is sent.
        /// Its integer value is sent as searchKind.
        /// </summary>
        private FindItem SelectItem { get; set; }
        private string RoomId
        {
            get
            {
                // Only a ChattingRoom host has a room. Otherwise this is null and the requests
                // omit roomId.
                if (parentForm is ChattingRoom)
                    return (parentForm as ChattingRoom).RoomId;
                return null;
            }
        }

        private ObservableCollection<PopupSearchItem> m_userCollection;
        public ObservableCollection<PopupSearchItem> UserCollection
        {
            // Created lazily and bound to UserListBox in the constructor. Because it is bound,
            // BG_DoWork adds items only through the Dispatcher.
            get
            {
                if (m_userCollection == null)
                {
                    m_userCollection = new ObservableCollection<PopupSearchItem>();
                }
                return m_userCollection;
            }
        }

        /// <summary>
        /// Runs the server search. It is created on the first search and reused after that.
        /// </summary>
        private BackgroundWorker m_searchChatList;

        public Form parentForm { private get; set; }
        private AutoResetEvent m_autoReset;
        /// <summary>
        /// Auto-reset, so each Set releases one waiter. BG_RunWorkerCompleted signals it and the
        /// pool thread in SetFindList waits on it.
        /// </summary>
        private AutoResetEvent AutoReset
        {
            get
            {
                if (m_autoReset == null) m_autoReset = new AutoResetEvent(false);
                return m_autoReset;
            }
        }
        private BackgroundWorker m_bg;
        /// <summary>
        /// The suggestion worker. The getter attaches its handlers once, when the worker is first
        /// created.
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
        /// <summary>
        /// True while no request waits for a cancelled run. It turns false in SetFindList and back
        /// to true in BG_RunWorkerCompleted.
        /// </summary>
        private bool bAuto = true;
        private readonly object findLock = new object();

        /// <summary>
        /// The full name-match list from the last BG run. Scroll_Changed pages through it starting
        /// at front, while end caps how many rows the first page shows.
        /// </summary>
        private List<PopupSearchItem> _searchList = null;
        private int front = 0;
        private int end = 30;

        /// <summary>
        /// Sets SelectItem from the raw room type before "A1" and "B1" are mapped. So "A1" yields
        /// SendUser while m_searchRoomType becomes "A". "B" selects ProjectName, "A" and "C" select
        /// Content, and any other value selects SendUser.
        /// </summary>
        public FindControl(Form _parentForm, ComboControl _comboItems, string _searchRoomType)
        {
            InitializeComponent();
            // The calendar column is 24 wide only when OptionInfo.UseCalCtrl is true. A width of 0
            // hides it.
            gridCalendar.Width = OptionInfo.UseCalCtrl == true ? new GridLength(24) : new GridLength(0);
            if (_searchRoomType == "B")
            {
                SelectItem = FindItem.ProjectName;
                gridCalendar.Width = new GridLength(0);
            }
            else if (_searchRoomType == "A" || _searchRoomType == "C")
            {
                SelectItem = FindItem.Content;
            }
            else
                SelectItem = FindItem.SendUser;

            //- 검색 대상방 구분 A:대화방 B:프로젝트 C:통합대화방
            if ( _searchRoomType == "A1" ) _searchRoomType = "A";
            else if ( _searchRoomType == "B1" ) _searchRoomType = "B";
            m_searchRoomType = _searchRoomType;
            parentForm = _parentForm;

            // Captured before any swap so that every path can restore the plain editor.
            orgTemplate = txtInput.Template;
            btnTemplate = this.Resources["ButtonTemplate"] as ControlTemplate;
            UserListBox.ItemsSource = UserCollection;

            find = new Find();
            txtInput.DataContext = find;
            txtInput.TextChanged += TxtInput_TextChanged;
            txtInput.PreviewMouseDown += txtInput_PreviewMouseDown;
            txtInput.MouseUp += txtInput_MouseUp;

            // Combo changes switch SelectItem through _comboItems_SelectChanged.
            _comboItems.SelectChanged += _comboItems_SelectChanged;
        }

        /// <summary>
        /// Releases the wait handle and the worker, but only if the lazy getters ever created them.
        /// </summary>
        ~FindControl()
        {
            parentForm = null;

            if (m_autoReset != null)
            {
                m_autoReset.Dispose();
                m_autoReset = null;
            }

            if (m_bg != null)
            {
                m_bg.Dispose();
                m_bg = null;
            }
        }

        /// <summary>
        /// Puts the picked name back as editable text with the caret at the end. With orgTemplate
        /// active again, the Text write raises TextChanged, which refreshes the suggestions unless
        /// _isAfterSearch is set.
        /// </summary>
        private void ReleaseBtnTemplate()
        {
            txtInput.Template = orgTemplate;
            txtInput.Text = find.FindText;
            txtInput.Focus();
            txtInput.CaretIndex = txtInput.Text.Length;
        }

        /// <summary>
        /// Matches the combo label in each UI language. A label not listed leaves SelectItem and
        /// the box unchanged.
        /// </summary>
        private void _comboItems_SelectChanged(string selectName)
        {
            string tmp = txtInput.Text;
            switch (selectName)
            {
                // Sender and receiver searches clear the box, then restore the typed text unless a
                // chip is shown. Both writes raise TextChanged and rebuild the suggestions for the
                // new field.
                case "发件人":
                case "発信者":
                case "Sender":
                case "발신자":
                    SelectItem = FindItem.SendUser;
                    txtInput.Focus();
                    txtInput.Clear();
                    if (txtInput.Template != btnTemplate)
                        txtInput.Text = tmp;

                    gridCalendar.Width = OptionInfo.UseCalCtrl == true ? new GridLength(24) : new GridLength(0);
                    break;
                case "宛先":
                case "Receiver":
                case "收件人":
                case "수신자":
                    SelectItem = FindItem.RecvUser;
                    txtInput.Focus();
                    txtInput.Clear();

                    if (txtInput.Template != btnTemplate)
                        txtInput.Text = tmp;
                    gridCalendar.Width = OptionInfo.UseCalCtrl == true ? new GridLength(24) : new GridLength(0);
                    break;
                // Content clears the box and drops any chip. ReleaseBtnTemplate then puts the
                // picked name back as text.
                case "内容":
                case "Contents":
                case "내용":
                    SelectItem = FindItem.Content;
                    txtInput.Focus();
                    txtInput.Clear();

                    if (txtInput.Template == btnTemplate)
                    {
                        ReleaseBtnTemplate();
                    }
                    gridCalendar.Width = OptionInfo.UseCalCtrl == true ? new GridLength(24) : new GridLength(0);
                    break;
                // File, project and room-name searches keep the current text and only drop a chip.
                // Project and room-name searches also hide the calendar.
                case "附件名":
                case "添付ファイル名":
                case "Attachment name":
                case "첨부파일명":
                    SelectItem = FindItem.FileName;
                    if (txtInput.Template == btnTemplate)
                    {
                        ReleaseBtnTemplate();
                    }
                    gridCalendar.Width = OptionInfo.UseCalCtrl == true ? new GridLength(24) : new GridLength(0);
                    break;
                case "项目名":
                case "プロジェクト名":
                case "Project name":
                case "프로젝트명":
                    SelectItem = FindItem.ProjectName;
                    if (txtInput.Template == btnTemplate)
                    {
                        ReleaseBtnTemplate();
                    }
                    gridCalendar.Width = new GridLength(0);
                    break;
                case "收藏夹":
                case "チャットルーム":
                case "Chat room name":
                case "대화방명":
                    SelectItem = FindItem.RoomName;

                    if (txtInput.Template == btnTemplate)
                    {
                        ReleaseBtnTemplate();
                    }
                    gridCalendar.Width = new GridLength(0);
                    break;
            }
        }

        /// <summary>
        /// Runs as the tunnelling key preview passes the Border, ahead of the inner controls. The
        /// branches are tried in order: Enter with the popup open, Enter without a chip, Backspace
        /// on a chip, then arrow keys in the open list.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);

            if (e.Key == Key.Return && popup.IsOpen)
            {
                var _selectItem = UserListBox.SelectedItem as PopupSearchItem;
                // A suggestion with an Emp is a person and is searched by EmpSeq. One without an
                // Emp is a history entry and is searched by its TextContent.
                if (_selectItem != null)
                {
                    if (_selectItem.Emp != null)
                        RefNameTextBox(_selectItem.Emp.EmpName, _selectItem.Emp.EmpSeq);
                    else
                        SetSearchChatList(_selectItem.TextContent);
                }
                else
                {
                    // With no row selected, which is the state the history list opens in, Enter
                    // searches the typed text.
                    SetSearchChatList(txtInput.Text);
                }
            }
            else if (e.Key == Key.Return && txtInput.Template != btnTemplate)
            {
                // Without the popup or the chip no EmpSeq has been chosen, so a sender or receiver search
                // sends the typed name flagged as a resigned-user search.
                if (SelectItem == FindItem.SendUser || SelectItem == FindItem.RecvUser)
                    SearchResignedUser(txtInput.Text);
                else
                    SetSearchChatList(txtInput.Text);
            }
            else if (e.Key == Key.Back && txtInput.Template == btnTemplate)
            {
                // Backspace on a chip returns to the plain editor, keeping whatever text the box
                // already holds.
                txtInput.Template = orgTemplate;
                txtInput.Focus();
                txtInput.CaretIndex = txtInput.Text.Length;
            }
            else if ( popup.IsOpen && txtInput.IsFocused )
            {
                if ( e.Key == Key.Down || e.Key == Key.Up )
                {
                    int index = UserListBox.SelectedIndex;
                    // Selection stays within the list. From -1, Down selects row 0 and Up does
                    // nothing.
                    if ( e.Key == Key.Down && index + 1 < UserListBox.Items.Count ) UserListBox.SelectedIndex = index + 1;
                    else if ( e.Key == Key.Up && index - 1 >= 0 ) UserListBox.SelectedIndex = index - 1;
                    UserListBox.ScrollIntoView( UserListBox.SelectedItem );
                }
            }
        }

        /// <summary>
        /// The template is reset before Clear, so the TextChanged that Clear raises is not ignored
        /// and the history list for an empty box is rebuilt.
        /// </summary>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            txtInput.Template = orgTemplate;
            txtInput.Clear();
            txtInput.Focus();
        }

        private void UserListBox_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The sender's DataContext is taken to be a person entry. Any exception is only
                // logged.
                var listItem = (sender as ListBoxItem).DataContext as PopupSearchItem;
                RefNameTextBox(listItem.Emp.EmpName, listItem.Emp.EmpSeq);
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("UserListBox_DoubleClick", this.GetType().Name, ex);
            }
        }

        private void UserListBox_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (_isAfterCancel)
                {
                    _isAfterCancel = false;
                    return;
                }

                // A ListBoxItem is also a ContentControl, so the ListBoxItem test must come first.
                // Other content controls carry history entries, which are searched by text.
                var listItem = sender as ListBoxItem;
                var searchItem = sender as ContentControl;
                if (listItem != null)
                {
                    var item = listItem.DataContext as PopupSearchItem;
                    RefNameTextBox(item.Emp.EmpName, item.Emp.EmpSeq);
                }
                else
                {
                    var item = searchItem.DataContext as PopupSearchItem;
                    SetSearchChatList(item.TextContent);
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("UserListBox_MouseDown", this.GetType().Name, ex);
            }
        }

        /// <summary>
        /// Same Backspace rule as TextBox_PreviewKeyDown, for keys pressed while the list has
        /// focus.
        /// </summary>
        private void UserListBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return && popup.IsOpen)
            {
                var listItem = (sender as ListBoxItem).DataContext as PopupSearchItem;
                RefNameTextBox(listItem.Emp.EmpName, listItem.Emp.EmpSeq);
            }
            else if (e.Key == Key.Back && txtInput.Template == btnTemplate)
            {
                // Handled stops the box's own Backspace, so exactly one character comes off the
                // picked name.
                e.Handled = true;
                // Drops the last character of the picked name, for example "Han Jiwoo" becomes
                // "Han Jiwo".
                string tmpTxt = find.FindText.Remove(find.FindText.Length - 1);
                if (txtInput.Text != tmpTxt)
                {
                    txtInput.Text = tmpTxt;
                }
                else
                {
                    // If the box already shows the shortened text no TextChanged would fire, so
                    // the suggestions are refreshed directly.
                    SetFindList();
                }
                txtInput.Template = orgTemplate;
                txtInput.Focus();
                txtInput.CaretIndex = txtInput.Text.Length;
            }
        }

        /// <summary>
        /// Edits made while a chip is shown and the single write made by SetSearchChatList do not
        /// trigger suggestions.
        /// </summary>
        private void TxtInput_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (txtInput.Template == btnTemplate)
                return;
            if (_isAfterSearch)
            {
                _isAfterSearch = false;
                return;
            }

            SetFindList();
        }

        /// <summary>
        /// Only an empty box gets this handling. Marking the event handled suppresses the box's
        /// default mouse handling, which is why txtInput_MouseUp focuses it explicitly.
        /// </summary>
        private void txtInput_PreviewMouseDown(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(txtInput.Text))
            {
                if (_txtInputClickToggle)
                    _case = 1;
                else if (popup.IsOpen)
                    _case = 2;
                else
                    _case = 3;
                _txtInputClickToggle = !_txtInputClickToggle;
                e.Handled = true;
            }
        }
        /// <summary>
        /// Acts on the _case chosen in txtInput_PreviewMouseDown for the same click.
        /// </summary>
        private void txtInput_MouseUp(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(txtInput.Text))
            {
                var t = sender as TextBox;
                if (_case == 1 || _case == 3)
                {
                    t.Focus();
                    SetFindList();
                }
                else if (_case == 2)
                {
                    popup.IsOpen = false;
                }
            }
        }

        /// <summary>
        /// SetBgRun starts the worker inside Dispatcher.Invoke, so this handler runs on the UI
        /// thread.
        /// </summary>
        private void BG_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!bAuto)
            {
                // Any run that ends while a request waits in SetFindList releases the waiter and
                // re-arms bAuto, whether or not it saw the cancellation.
                bAuto = true;
                AutoReset.Set();
            }
        }

        /// <summary>
        /// Marking the run cancelled lets RunWorkerCompleted report it as cancelled.
        /// </summary>
        private void BG_SetCancel(DoWorkEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Runs on the worker thread. The text box, the list and the popup are touched only through
        /// the Dispatcher.
        /// </summary>
        private void BG_DoWork(object sender, DoWorkEventArgs e)
        {
            DB.SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);

            var txtFind = e.Argument as string;
            // The argument comes from SetBgRun, already trimmed, so it is not null.
            txtFind = txtFind.Trim();

            // Case-insensitive substring match on names, limited to rows where MainCompSeq equals
            // CompSeq. Sorting main-department rows first before grouping by EmpSeq keeps one row
            // per person, preferring that row. An empty text matches everyone.
            var empList = UserInfo.OrgEmpList.Where(u => u.EmpName.ToLower().Contains(txtFind.ToLower()) && u.MainCompSeq == u.CompSeq).OrderByDescending(u => u.MainDeptYn).GroupBy(x => x.EmpSeq).Select(g => g.FirstOrDefault()).OrderBy(o => o.EmpName).ThenBy(o => o.OrderText).Select(u => new PopupSearchItem() { Emp = u, IsSHistory = false, IsFirst = false, Title = string.Empty }).ToList();

            // The full list is kept for paging, and front is reset so scrolling starts over from
            // the first page.
            _searchList = empList;
            front = 0;

            // Only the first 30 rows, the value of end, go into the popup at first.
            if (empList != null)
                empList = empList.Take(end).ToList();

            string empSeq = string.Empty;
            string resignEmpSeq = string.Empty;

            try
            {
                string inputTxt = string.Empty;
                // Reads the live text on the UI thread and scrolls the list back to the top so the
                // new results start in view.
                Dispatcher.Invoke(new Action(() =>
                {
                    inputTxt = txtInput.Text.Trim();
                    ScrollViewer viewer = Info.CommonUtils.GetVisualChild<ScrollViewer>(UserListBox);
                    if (viewer != null)
                        viewer.ScrollToTop();
                }));

                var SST = GetSearchHistoryType();
                // History for the current field, filtered by the typed text and ordered by date.
                var fsr = DataBase.GetSHistoryInfoByValue(Path.Combine(DataBase.Dir, "BizboxADbVer1_36.sqlite"), SearchHistoryInfo.DSPType.TSAY, SST, inputTxt, true, "DATE");

                // Person fields merge history with the name matches. Other fields show only
                // history.
                if (SST == SearchHistoryInfo.SCHType.TSS || SST == SearchHistoryInfo.SCHType.TSR)
                {
                    IEnumerable<PopupSearchItem> tempEmpList = null;
                    if (inputTxt != "")
                    {
                        fsr = DataBase.GetSHistoryInfoByValue(Path.Combine(DataBase.Dir, "BizboxADbVer1_36.sqlite"), SearchHistoryInfo.DSPType.TSAY, SST, inputTxt, true, "SEL_CNT");
                        // With text, the history is re-read ordered by selection count. Each row
                        // maps to the employee's main-company entry, highest count first.
                        tempEmpList = fsr.Select(s => new { Emp = Info.UserInfo.OrgEmpList.Where(o => o.EmpSeq == s.EmpSeq && o.MainCompSeq == o.CompSeq).OrderByDescending(u => u.MainDeptYn).FirstOrDefault(), SelCnt = s.SelCnt, EmpSeq = s.EmpSeq }).OrderByDescending(h => h.SelCnt).Select(s => new PopupSearchItem() { Emp = s.Emp, IsFirst = false, Title = string.Empty });
                    }
                    else
                    {
                        // With an empty box, history is shown newest first, and only when
                        // USE_SEARCH_HISTORY is on.
                        if (DB.SettingInfo.AppSettingInfo.USE_SEARCH_HISTORY)
                            tempEmpList = fsr.Select(s => new { Emp = Info.UserInfo.OrgEmpList.Where(o => o.EmpSeq == s.EmpSeq && o.MainCompSeq == o.CompSeq).OrderByDescending(u => u.MainDeptYn).FirstOrDefault(), Date = s.Date, EmpSeq = s.EmpSeq }).OrderByDescending(h => h.Date).Select(s => new PopupSearchItem() { Emp = s.Emp, IsFirst = false, Title = string.Empty });
                    }
                    if (tempEmpList != null)
                    {
                        // Drops history rows whose EmpSeq matches no employee in the org list.
                        tempEmpList = tempEmpList.Where(u => u.Emp != null);
                        // Intersect and Remove use PopupSearchItem's equality to find name matches
                        // that also appear in the history.
                        var sames = empList.Intersect(tempEmpList).ToList();
                        foreach (PopupSearchItem same in sames) empList.Remove(same);

                        // Example with text "Lee": matches A, B and C, history B. Then sames is
                        // {B}, empList is [A, C], empSeq is B and resignEmpSeq is A, and the Union
                        // yields [B, A, C]. Without any overlap, typed text shows only the name
                        // matches and an empty box shows nothing.
                        if (sames.Count() > 0)
                        {
                            if (tempEmpList.FirstOrDefault() != null) empSeq = tempEmpList.FirstOrDefault().Emp.EmpSeq;
                            if (empList.FirstOrDefault() != null) resignEmpSeq = empList.FirstOrDefault().Emp.EmpSeq;
                            if (inputTxt == "") empList = tempEmpList.ToList();
                            else empList = tempEmpList.Union(empList).ToList();
                        }
                        else if (inputTxt == "") empList = null;
                    }
                    else
                    {
                        // Reached only with an empty box and history turned off, so no popup
                        // opens.
                        empList = null;
                    }
                }
                else
                {
                    // Non-person fields list history values newest first, with Date rebuilt from
                    // the stored ticks.
                    empList = fsr.OrderByDescending(h => h.Date).Select(s => new PopupSearchItem() { IsRecent = true, TextContent = s.Value, Date = new DateTime(s.Date) }).ToList();
                    if (!DB.SettingInfo.AppSettingInfo.USE_SEARCH_HISTORY)
                        empList = null;
                }
            }catch(Exception ex)
            {
                // On an error the list keeps whatever it held when the exception hit, so name
                // matches can still be shown.
                logger.Error(ex);
            }

            if (empList != null && empList.Count > 0)
            {
                string inputTxt = string.Empty;
                Dispatcher.Invoke(new Action(() =>
                {
                    inputTxt = txtInput.Text.Trim();
                }));

                var SST = GetSearchHistoryType();
                if (SST == SearchHistoryInfo.SCHType.TSS || SST == SearchHistoryInfo.SCHType.TSR)
                {
                    // If the person who should carry the result header is skipped for not being in
                    // UserAllList, this flag moves the header to the next person shown.
                    bool AltEmpSeq = false;
                    foreach (var item in empList)
                    {
                        if (!UserInfo.UserAllList.Contains(item.Emp.EmpSeq))
                        {
                            if (item.Emp.EmpSeq == resignEmpSeq) AltEmpSeq = true;
                            continue;
                        }

                        if (inputTxt != "")
                        {
                            // One-character input stops the run before any row is added. The
                            // collection was already cleared by SetBgRun, so nothing is shown.
                            if (inputTxt.Length < 2) return;
                            if (!string.IsNullOrEmpty(empSeq) && empSeq == item.Emp.EmpSeq)
                            {
                                // The first history person is headed with the current-list title.
                                // The first name match is headed with the result-list title.
                                item.IsFirst = true;
                                item.FirstItemType = 0;
                                item.Title = Properties.Resources.SearchPopupHistory_CurrentList;
                            }
                            if (AltEmpSeq || (!string.IsNullOrEmpty(resignEmpSeq) && resignEmpSeq == item.Emp.EmpSeq))
                            {
                                item.IsFirst = true;
                                item.FirstItemType = 1;
                                item.Title = Properties.Resources.SearchPopupHistoory_ResultList;
                                AltEmpSeq = false;
                            }
                        }
                        else
                        {
                            if (DB.SettingInfo.AppSettingInfo.USE_SEARCH_HISTORY)
                            {
                                if (!string.IsNullOrEmpty(empSeq) && empSeq == item.Emp.EmpSeq)
                                {
                                    item.IsFirst = true;
                                    item.FirstItemType = 0;
                                    item.Title = Properties.Resources.SearchPopupHistory_RecentList;
                                }
                            }
                        }
                        // Cancellation is checked before each row is queued, so a cancelled run
                        // stops part way and the newer run clears the list again.
                        if (BG.CancellationPending)
                        {
                            BG_SetCancel(e);
                            return;
                        }
                        // The rows are queued with BeginInvoke at one priority, so they are added
                        // in order, and the selection and open request queued after them runs
                        // last.
                        Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                        {
                            UserCollection.Add(item);
                        }));
                    }

                    Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        UserListBox.SelectedIndex = 0;
                        popup.IsOpen = true;
                    }));
                }
                else
                {
                    if (DB.SettingInfo.AppSettingInfo.USE_SEARCH_HISTORY)
                    {
                        // Row 0 gets the recent-list header and the last row gets the delete-all
                        // footer. Rows with blank text are not added, even if they carry one of
                        // these marks.
                        foreach (var item in empList)
                        {
                            if (empList.IndexOf(item) == 0)
                            {
                                item.IsFirst = true;
                                item.Title = Properties.Resources.SearchPopupHistory_RecentList;
                            }
                            if (empList.IndexOf(item) == empList.Count - 1)
                            {
                                item.IsLast = true;
                                item.ClearTitle = Properties.Resources.SearchPopupHistory_DeleteEntireHistory;
                            }
                            if (BG.CancellationPending)
                            {
                                BG_SetCancel(e);
                                return;
                            }
                            Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                            {
                                if (!string.IsNullOrEmpty(item.TextContent) && !string.IsNullOrWhiteSpace(item.TextContent))
                                    UserCollection.Add(item);
                            }));
                        }

                        Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                        {
                            // No row is preselected, so Enter searches the typed text unless the
                            // user moves into the list with the arrow keys.
                            UserListBox.SelectedIndex = -1;
                            popup.IsOpen = true;
                        }));
                    }
                }

                if (BG.CancellationPending)
                {
                    BG_SetCancel(e);
                    return;
                }
            }
            else
            {
                // No suggestions means the popup is closed.
                Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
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
        /// Queues the request on a pool thread because it may block. When the worker is busy and no
        /// request is waiting yet, it cancels the run, waits until BG_RunWorkerCompleted sees the
        /// run end, then starts a fresh run. While one request is already waiting (bAuto is
        /// false), further requests are dropped. The waiting one still gets the latest text,
        /// because SetBgRun reads the text box only when it starts.
        /// </summary>
        private void SetFindList()
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback((o) => {
                // The check and the cancel are locked so two requests can't both wait.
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
                    // Blocks this pool thread, not the UI thread, until BG_RunWorkerCompleted
                    // signals that the cancelled run has ended.
                    AutoReset.WaitOne();
                    SetBgRun();
                    return;
                }

                // IsBusy is read again outside the lock. SetBgRun checks it once more on the UI
                // thread before starting.
                if (!BG.IsBusy)
                    SetBgRun();
                return;
            }));
        }

        /// <summary>
        /// Clears the old suggestions on the UI thread, then starts the worker with the text as it
        /// is at that moment. If the worker is still busy, the list is cleared but nothing starts.
        /// </summary>
        private void SetBgRun()
        {
            Dispatcher.Invoke(new Action(() =>
            {
                UserCollection.Clear();
                if (!BG.IsBusy)
                    BG.RunWorkerAsync(txtInput.Text.Trim());
            }));
        }

        /// <summary>
        /// Stores the name and EmpSeq before switching to the chip, so the chip has both. The
        /// search word that follows is the EmpSeq, not the name.
        /// </summary>
        private void RefNameTextBox(string _empName, string _empSeq)
        {
            m_bUserSelect = true;
            find.FindText = _empName;
            find.FindSeq = _empSeq;
            m_bUserSelect = popup.IsOpen = false;
            txtInput.Template = btnTemplate;
            SetSearchChatList(find.FindSeq);
        }

        /// <summary>
        /// Gives keyboard focus to whichever TextBox raises Loaded.
        /// </summary>
        private void TextBox_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as TextBox).Focus();
        }

        /// <summary>
        /// Enter repeats the search for the picked EmpSeq. Backspace shortens the picked name by
        /// one character and returns to the plain editor, like the list-box handler.
        /// </summary>
        private void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                SetSearchChatList(find.FindSeq);
            }
            else if (e.Key == Key.Back)
            {
                e.Handled = true;
                string tmpTxt = find.FindText.Remove(find.FindText.Length - 1);
                if (txtInput.Text != tmpTxt)
                {
                    txtInput.Text = tmpTxt;
                }
                else
                {
                    SetFindList();
                }
                txtInput.Template = orgTemplate;
                txtInput.Focus();
                txtInput.CaretIndex = txtInput.Text.Length;
            }
        }

        /// <summary>
        /// Person fields search the chip's EmpSeq when a chip is shown, and otherwise the typed
        /// name as a resigned-user search. Every other field searches the typed text.
        /// </summary>
        private void btnFind_Click(object sender, RoutedEventArgs e)
        {
            if (SelectItem == FindItem.SendUser || SelectItem == FindItem.RecvUser)
            {
                if (txtInput.Template == btnTemplate)
                {
                    SetSearchChatList(find.FindSeq);
                }
                else
                {
                    SearchResignedUser(txtInput.Text);
                }
            }
            else
            {
                SetSearchChatList(txtInput.Text);
            }
        }

        /// <summary>
        /// Searches from timestamp "0" with the resigned flag, so the worker sends the typed name
        /// without searchEmpSeq and the history is saved by text.
        /// </summary>
        private void SearchResignedUser(string _findTxt)
        {
            SetSearchChatList(_findTxt, "0", true);
        }

        /// <summary>
        /// Maps each search field to the history type used for storage and lookup. Any value not
        /// listed maps to NONE.
        /// </summary>
        private SearchHistoryInfo.SCHType GetSearchHistoryType()
        {
            SearchHistoryInfo.SCHType SchType = SearchHistoryInfo.SCHType.NONE;
            switch (SelectItem)
            {
                case FindItem.Content:
                    SchType = SearchHistoryInfo.SCHType.TSC;
                    break;
                case FindItem.SendUser:
                    SchType = SearchHistoryInfo.SCHType.TSS;
                    break;
                case FindItem.RecvUser:
                    SchType = SearchHistoryInfo.SCHType.TSR;
                    break;
                case FindItem.FileName:
                    SchType = SearchHistoryInfo.SCHType.TSF;
                    break;
                case FindItem.RoomName:
                    SchType = SearchHistoryInfo.SCHType.TSN;
                    break;
                case FindItem.ProjectName:
                    SchType = SearchHistoryInfo.SCHType.TSPN;
                    break;
                default:
                    SchType = SearchHistoryInfo.SCHType.NONE;
                    break;
            }
            return SchType;
        }

        /// <summary>
        /// Runs on the UI thread within SetSearchChatList. Any error is only logged and the search
        /// goes on.
        /// </summary>
        private void SaveSHistory(string txt, bool IsEmpSeq)
        {
            try
            {
                long NowTack = DateTime.Now.Ticks;
                var SchType = GetSearchHistoryType();
                Emp nameItem = null;
                // An EmpSeq that matches no employee leaves nameItem null, so the raw text is used
                // in the key and stored as the value.
                if (IsEmpSeq)
                    nameItem = UserInfo.OrgEmpList.FirstOrDefault(u => u.EmpSeq == txt);
                // The key is "2", the search type number, the name or text, and the EmpSeq when a
                // person was found. Repeating the same search under the same type finds the same
                // row, raises its SelCnt and takes the new date instead of adding another.
                string HashCode = Info.CommonUtils.MakeMd5Hash($"{2}{(int)SchType}{(nameItem != null ? nameItem.EmpName : txt)}{(nameItem != null ? nameItem.EmpSeq : "")}");
                SearchHistoryInfo ish = null;
                var shs = DataBase.GetSHistoryInfoByHashCode(Path.Combine(DataBase.Dir, "BizboxADbVer1_36.sqlite"), HashCode);
                if (shs != null && shs.Count() > 0)
                {
                    ish = shs.FirstOrDefault();
                    ish.SelCnt += 1;
                    ish.Date = NowTack;
                }

                if (ish == null)
                    ish = new SearchHistoryInfo()
                    {
                        DisplayType = 2,
                        SearchType = (int)SchType,
                        Date = NowTack,
                        EmpSeq = nameItem != null ? nameItem.EmpSeq : "",
                        Value = nameItem != null ? nameItem.EmpName : txt,
                        HashCode = HashCode,
                        SelCnt = 1
                    };

                // Once this type holds 10 or more rows, DeleteOldHistoryInfo runs before the row
                // is written. The count is taken even when an existing row is only being updated.
                if (DataBase.GetAllSHistoryInfo(Path.Combine(DataBase.Dir, "BizboxADbVer1_36.sqlite"), SearchHistoryInfo.DSPType.TSAY, SchType).Count() >= 10)
                    DataBase.DeleteOldHistoryInfo(Path.Combine(DataBase.Dir, "BizboxADbVer1_36.sqlite"), SearchHistoryInfo.DSPType.TSAY, SchType);

                DataBase.InsertSHistory(new List<SearchHistoryInfo>() { ish });
            }
            catch(Exception ex)
            {
                logger.Error(ex);
            }
        }
        /// <summary>
        /// async void, so a failure inside it cannot reach the caller. The request runs in the
        /// lambda given to asyncFunc, asking for a page of 10 chats from the timestamp.
        /// </summary>
        private async void MoveSpecialDateChat(string _timestamp)
        {
            var result = await CommonUtils.asyncFunc<ChatListResult>(() =>
            {
                try
                {
                    var paramDic = new Dictionary<string, string>();
                    var objDic = new Dictionary<string, object>();
                    paramDic["roomId"] = RoomId;
                    paramDic["timeStamp"] = _timestamp;
                    paramDic["reqType"] = "1";
                    paramDic["reqSubType"] = "Y";
                    paramDic["pageSize"] = "10";
                    new ChatListRequest().SetChatList(paramDic, objDic, false);
                    // Any exception turns into a null result, which skips the jump.
                    return objDic["chatListResult"] as ChatListResult;
                }
                catch (Exception e)
                {
                    logger.Error(e);
                    return null;
                }
            });

            if (result != null)
            {
                // Jumps the hosting ChattingRoom to the earliest chat in the returned page.
                var firstChat = result.chatList.OrderBy(c => c.timeStamp).FirstOrDefault();
                if (firstChat != null)
                {
                    if (parentForm is ChattingRoom)
                        (parentForm as ChattingRoom).MoveSearchChat(firstChat.chatId, RoomId, firstChat.timeStamp);
                }
            }
        
        }
        /// <summary>
        /// Timestamp "0" marks a plain search, and only then is blank text rejected with a message.
        /// Calendar searches may run with empty text.
        /// </summary>
        private void SetSearchChatList(string _findTxt, string _timestamp = "0", bool _IsSearchResignedUser = false)
        {
            // Set before the text is written, so the resulting TextChanged is swallowed.
            _isAfterSearch = true;

            if (_timestamp.Equals("0"))
            {
                if (string.IsNullOrEmpty(_findTxt) || string.IsNullOrWhiteSpace(_findTxt))
                {
                    DB.SettingInfo.SetLangCode(Info.UserInfo.loginInfo.nativeLangCode);
                    MsgBox.Show(string.Empty, Properties.Resources.MsgBox_Enter_SearchTerm, MsgBoxForm.MsgShow.Ok, parentForm);
                    return;
                }
            }

            txtInput.Text = _findTxt;


            // History is stored by EmpSeq only for person fields without the resigned flag, and
            // otherwise by the text.
            SaveSHistory(_findTxt, (SelectItem == FindItem.SendUser || SelectItem == FindItem.RecvUser) && !_IsSearchResignedUser);

            if (m_searchChatList == null)
            {
                m_searchChatList = new BackgroundWorker();
                m_searchChatList.WorkerSupportsCancellation = true;
                m_searchChatList.DoWork += SearchChatList_DoWork;
                m_searchChatList.RunWorkerCompleted += SearchChatList_RunWorkerCompleted;
            }

            // A search requested while the previous one still runs is not started. Its history is
            // still saved and the popup still closes.
            if (!m_searchChatList.IsBusy)
                m_searchChatList.RunWorkerAsync(new string[]{ _findTxt, _timestamp, _IsSearchResignedUser ? "Y" : "N" });

            popup.IsOpen = false;
        }

        /// <summary>
        /// Runs on the search worker. On an error it logs, shows the message and returns null,
        /// which SearchChatList_RunWorkerCompleted ignores.
        /// </summary>
        private SearchProjectRoomListResult GetSearchPrjRoomList(Dictionary<string, string> paramDic, Dictionary<string, object> objDic)
        {
            try
            {
                SearchProjectRoomListRequest.SetSearchProjectList(paramDic, objDic);
                if (objDic.ContainsKey("searchPrjRoomListResult"))
                {
                    return objDic["searchPrjRoomListResult"] as SearchProjectRoomListResult;
                }
                return null;
            }
            catch (Exception e)
            {
                logger.Error(e);
                MsgBox.Show(string.Empty, e.Message, MsgBoxForm.MsgShow.Ok, parentForm);
                return null;
            }
        }

        private SearchRoomListByNameResult GetSearchRoomListByName(Dictionary<string, string> paramDic, Dictionary<string, object> objDic)
        {
            try
            {
                SearchRoomListByNameRequest.SetSearchRoomListByName(paramDic, objDic);
                // The result key depends on the room type: "A" and "B" each have their own key,
                // and every other value uses the mark-list key.
                string key = m_searchRoomType == "A" ? "searchRoomChatListResult" : m_searchRoomType == "B" ? "searchRoomProjectListResult" : "searchRoomMarkListResult";
                if (!objDic.ContainsKey(key))
                {
                    return null;
                }
                // Wrapped together with the search word, so the form can show what was searched.
                return new SearchRoomListByNameResult(objDic[key] as SearchRoomListResult, paramDic["searchWord"]);
            }
            catch (Exception e)
            {
                logger.Error(e);
                MsgBox.Show(string.Empty, e.Message, MsgBoxForm.MsgShow.Ok, parentForm);
                return null;
            }
        }

        private SearchChatListResult GetSearchChatList(Dictionary<string, string> paramDic, Dictionary<string, object> objDic)
        {
            try
            {
                SearchChatListRequest.SetSearchChatList(paramDic, objDic);
                if (objDic.ContainsKey("searchChatListResult"))
                {
                    var r = objDic["searchChatListResult"] as SearchChatListResult;
                    if (paramDic.ContainsKey("IsSearchResignedUser"))
                    {
                        // Copies the resigned flag onto the result so the search form gets it
                        // through SetDetailSearchChatList.
                        r.IsSearchResignedUser = paramDic["IsSearchResignedUser"].Equals("Y");
                    }
                    return r;
                }
                return null;
            }
            catch (Exception e)
            {
                logger.Error(e);
                MsgBox.Show(string.Empty, e.Message, MsgBoxForm.MsgShow.Ok, parentForm);
                return null;
            }
        }

        /// <summary>
        /// Builds the request from SelectItem. Project and room-name searches always start at
        /// timestamp "0", while chat searches pass the calendar timestamp.
        /// </summary>
        private void SearchChatList_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                DB.SettingInfo.SetLangCode(Info.UserInfo.loginInfo.nativeLangCode);

                var arrSearch = e.Argument as string[];
                var _findTxt = arrSearch[0];
                var _timestamp = arrSearch[1];
                var _IsSearchResignedUser = arrSearch[2].Equals("Y");

                var paramDic = new Dictionary<string, string>();
                var objDic = new Dictionary<string, object>();
                if (SelectItem == FindItem.ProjectName)
                {
                    paramDic["timeStamp"] = "0";
                    paramDic["searchWord"] = _findTxt;
                    paramDic["pageSize"] = "20";
                    e.Result = GetSearchPrjRoomList(paramDic, objDic);
                }
                else if (SelectItem == FindItem.RoomName)
                {
                    paramDic["searchType"] = m_searchRoomType;
                    paramDic["timeStamp"] = "0";
                    paramDic["searchWord"] = _findTxt;
                    paramDic["pageSize"] = "20";
                    e.Result = GetSearchRoomListByName(paramDic, objDic);
                }
                else if (SelectItem == FindItem.SendUser || SelectItem == FindItem.RecvUser)
                {
                    var roomId = RoomId;
                    paramDic["timeStamp"] = _timestamp;
                    paramDic["searchKind"] = ((int)SelectItem).ToString();
                    paramDic["searchType"] = m_searchRoomType;  // 'A':대화방,'B':프로젝트,'C':전체방 (String, Not null)
                    paramDic["pageSize"] = "20";
                    paramDic["searchWord"] = _findTxt;
                    paramDic["IsSearchResignedUser"] = _IsSearchResignedUser ? "Y" : "N";
                    // For a picked person the search word is the EmpSeq, which is also sent as
                    // searchEmpSeq. A resigned search sends only the typed name.
                    if (!_IsSearchResignedUser)
                        objDic["searchEmpSeq"] = new string[] { _findTxt };

                    if (roomId != null) paramDic["roomId"] = roomId;

                    e.Result = GetSearchChatList(paramDic, objDic);
                }
                else
                {
                    var roomId = RoomId;
                    paramDic["timeStamp"] = _timestamp;
                    paramDic["searchKind"] = ((int)SelectItem).ToString();
                    paramDic["searchType"] = m_searchRoomType;  // 'A':대화방,'B':프로젝트,'C':전체방 (String, Not null)
                    paramDic["searchWord"] = _findTxt;
                    paramDic["pageSize"] = "20";
                    if (roomId != null) paramDic["roomId"] = roomId;

                    e.Result = GetSearchChatList(paramDic, objDic);
                }
            }
            catch(Exception ex)
            {
                logger.Error(ex);
                e.Result = null;
            }
        }

        private void SearchChatList_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Dispatches on the runtime type of the result. A null or other result shows
                // nothing.
                if (e.Result is SearchChatListResult)
                {
                    SetDetailSearchChatList(e.Result as SearchChatListResult);
                }
                else if (e.Result is SearchProjectRoomListResult)
                {
                    SetDetailSearchProjectChatList(e.Result as SearchProjectRoomListResult);
                }
                else if (e.Result is SearchRoomListByNameResult)
                {
                    SetDetailSearchMarkChatList(e.Result as SearchRoomListByNameResult);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Reuses the one open SearchChatForm when FindSearchChatForm returns it. Otherwise it
        /// creates a new form owned by parentForm.
        /// </summary>
        private void SetDetailSearchProjectChatList(SearchProjectRoomListResult result)
        {
            //< !--SearchType == A: 대화방, B: 프로젝트, C: 전체방--> 
            if (result != null && result.roomList.Count > 0)
            {
                var searchFrm = SearchChatForm.FindSearchChatForm();
                if (searchFrm == null)
                {
                    searchFrm = new SearchChatForm(parentForm, result.roomList, result.moreYn, ((int)SelectItem).ToString(), result.searchWord);
                    searchFrm.Show(parentForm);
                }
                else
                {
                    searchFrm.RefSearchChatList(parentForm, result.roomList, result.moreYn, ((int)SelectItem).ToString(), result.searchWord);
                    searchFrm.Activate();
                }
            }
            else if (result != null && result.roomList.Count == 0)
            {
                DB.SettingInfo.SetLangCode(Info.UserInfo.loginInfo.nativeLangCode);
                MsgBox.Show(string.Empty, Properties.Resources.MsgBox_NoSearchResults, MsgBoxForm.MsgShow.Ok, parentForm);
                // An empty result shows a message and clears the box. A null result does neither.
                txtInput.Text = "";
            }
        }

        private void SetDetailSearchMarkChatList(SearchRoomListByNameResult result)
        {
            //< !--SearchType == A: 대화방, B: 프로젝트, C: 전체방--> 
            if (result != null && result.roomList != null && result.roomList.Count > 0)
            {
                var searchFrm = SearchChatForm.FindSearchChatForm();
                if (searchFrm == null)
                {
                    searchFrm = new SearchChatForm(parentForm, result.roomList, result.moreYn, ((int)SelectItem).ToString(), result.searchWord);
                    searchFrm.Show(parentForm);
                }
                else
                {
                    searchFrm.RefSearchChatList(parentForm, result.roomList, result.moreYn, ((int)SelectItem).ToString(), result.searchWord);
                    searchFrm.Activate();
                }
            }
            else
            {
                // A null roomList also counts as no results here.
                if (result != null && (result.roomList == null || result.roomList.Count == 0))
                {
                    DB.SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);
                    MsgBox.Show(string.Empty, Properties.Resources.MsgBox_NoSearchResults, MsgBoxForm.MsgShow.Ok, parentForm);
                    txtInput.Text = "";
                }
            }
        }

        /// <summary>
        /// Passes the room type and RoomId, so the form receives the same scope the search was run
        /// with.
        /// </summary>
        private void SetDetailSearchChatList(SearchChatListResult result)
        {
            if (result != null && result.chatList.Count > 0)
            {
                var roomId = RoomId;

                var searchFrm = SearchChatForm.FindSearchChatForm();
                if (searchFrm == null)
                {
                    searchFrm = new SearchChatForm(parentForm, result.chatList, result.moreYn, m_searchRoomType, ((int)SelectItem).ToString(), result.searchWord, roomId, result.IsSearchResignedUser);
                    searchFrm.Show(parentForm);
                }
                else
                {
                    searchFrm.RefSearchChatList(parentForm, result.chatList, result.moreYn, m_searchRoomType, ((int)SelectItem).ToString(), result.searchWord, roomId, result.IsSearchResignedUser);
                    searchFrm.Activate();
                }
            }
            else if (result != null && result.chatList.Count == 0)
            {
                DB.SettingInfo.SetLangCode(Info.UserInfo.loginInfo.nativeLangCode);
                MsgBox.Show(string.Empty, Properties.Resources.MsgBox_NoSearchResults, MsgBoxForm.MsgShow.Ok, parentForm);
                txtInput.Text = "";
            }
        }

        /// <summary>
        /// Single quotes are doubled before formatting, so O'Neil becomes O''Neil in the LIKE
        /// pattern. A null search formats as an empty pattern, '%%', which matches every name.
        /// </summary>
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
               order by em.[emp_name]",
                search?.Replace("'", "''"));
        }

        /// <summary>
        /// Fills a DataSet from the adapter and maps its first table to Emp objects.
        /// </summary>
        private IEnumerable<Emp> GetOrgInfo(SQLiteDataAdapter adpt)
        {
            DataSet ds = new DataSet();
            adpt.Fill(ds);

            return this.GetEmp(ds);
        }

        private IEnumerable<Emp> GetEmp(DataSet ds)
        {
            // The projection is deferred, so Emp objects are built each time the result is
            // enumerated.
            var rr = ds.Tables[0].AsEnumerable().Select(d => new Emp()
            {
                EmpSeq = d.Field<string>("emp_seq"),
                EmpName = d.Field<string>("emp_name"),
                PathName = d.Field<string>("path_name"),
                Position = d.Field<string>("emp_position"),
                PicFileId = d.Field<string>("pic_file_id"),
            });
            ds.Dispose();
            return rr;
        }

        private void prfImg_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// In a room with an empty box, Item1 is the point to jump to. Otherwise Item2 becomes the
        /// search timestamp.
        /// </summary>
        private void CalendarBtn_evtCalSelected(Tuple<long, long> tupleValue)
        {
            //- 대화방에서의 달력 검색
            if(!string.IsNullOrEmpty(RoomId) && string.IsNullOrEmpty(txtInput.Text))
            {
                MoveSpecialDateChat(tupleValue.Item1.ToString());
                return;
            }
            if (SelectItem == FindItem.SendUser || SelectItem == FindItem.RecvUser)
            {
                if (txtInput.Template == btnTemplate)
                {
                    SetSearchChatList(find.FindSeq, tupleValue.Item2.ToString());
                    return;
                }
                // Typed text for a person field is searched as a resigned-user search, as in
                // btnFind_Click.
                SetSearchChatList(txtInput.Text, tupleValue.Item2.ToString(), true);
                return;
            }
            SetSearchChatList(txtInput.Text, tupleValue.Item2.ToString());
        }

        private void imgClear_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var schType = GetSearchHistoryType();
            // The image Tag holds the entry's text. It is used both to delete the row and to find
            // the list item.
            var textContent = ((System.Windows.Controls.Image)sender).Tag.ToString();
            DataBase.DeleteHistoryInfoByCondition(Path.Combine(DataBase.Dir, "BizboxADbVer1_36.sqlite"), SearchHistoryInfo.DSPType.TSAY, schType, true, textContent);
            // Single requires exactly one list entry with that text.
            UserCollection.Remove(UserCollection.Where(x => x.TextContent == textContent).Single());

            // The removed entry may have carried the header or the footer, so both are set again
            // on the new first and last entries.
            if(UserCollection.Count > 0)
            {
                UserCollection.First().IsFirst = true;
                UserCollection.First().Title = Properties.Resources.SearchPopupHistory_RecentList;
                UserCollection.Last().IsLast = true;
                UserCollection.Last().ClearTitle = Properties.Resources.SearchPopupHistory_DeleteEntireHistory;
            }
        }

        /// <summary>
        /// Deletes every history row of the current field after confirmation. Cancelling sets
        /// _isAfterCancel, so the next UserListBox_MouseDown picks nothing.
        /// </summary>
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (MsgBox.Show(Properties.Resources.AlertForm_Alert, Properties.Resources.SearchPopupHistory_CheckBeforeDeleteEntireHistory, MsgBoxForm.MsgShow.OkOrCancel, null) == System.Windows.Forms.DialogResult.OK)
            {
                var schType = GetSearchHistoryType();
                DataBase.DeleteHistoryInfoByCondition(Path.Combine(DataBase.Dir, "BizboxADbVer1_36.sqlite"), SearchHistoryInfo.DSPType.TSAY, schType, false, "");
                UserCollection.Clear();
            }
            else
            {
                _isAfterCancel = true;
            }
        }

        private void popup_Loaded(object sender, RoutedEventArgs e)
        {
            // Handles ScrollChanged from the list's ScrollViewer so further name matches can be
            // paged in.
            UserListBox.AddHandler(ScrollViewer.ScrollChangedEvent, new ScrollChangedEventHandler(Scroll_Changed));
        }

        private void Scroll_Changed(object sender, ScrollChangedEventArgs e)
        {
            // Scroll events caused by size changes, such as rows being appended, are ignored so
            // they cannot trigger another page.
            if (e.ExtentHeightChange != 0 || e.ExtentWidthChange != 0 ||
                e.ViewportHeightChange != 0 || e.ViewportWidthChange != 0)
            {
                return;
            }
            if (e.VerticalChange > 0)
            {
                // At the exact bottom, the next 30 entries of _searchList are appended. For
                // example, the second page adds items 30 to 59. Only a sender or receiver list
                // for typed text shows those name matches; other lists hold history.
                var SST = GetSearchHistoryType();
                if((SST == SearchHistoryInfo.SCHType.TSS || SST == SearchHistoryInfo.SCHType.TSR) && txtInput.Text.Trim() != "" && e.ExtentHeight == e.VerticalOffset + e.ViewportHeight)
                {
                    front += 30;
                    // Once front passes the end of _searchList, Skip yields nothing and no more
                    // rows are added.
                    foreach (var item in _searchList.Skip(front).ToList().Take(30))
                    {
                        UserCollection.Add(item);
                    }
                }
            }
        }
    }
}
