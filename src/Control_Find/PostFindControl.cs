/*
 * Hosts the post search box: a combo box picks the search kind, a text box takes the query, and a
 * popup lists matching employees or recent searches. The lookup code in the Search part fills that
 * popup. In name kinds, picking an employee swaps the box to a button template that shows the name
 * while Find keeps its seq; Backspace, the close button or a kind change swap it back. Confirmed
 * searches go through SetSearchChatList, which saves history and raises RecvFindPostInfo. Clearing
 * raises PostReset, and SetFindInfo restores the control from a PostFindInfo.
 */
namespace CysaRex.Control_Find
{
    using CysaRex.DB;
    using CysaRex.DB.Org;
    using CysaRex.Info;
    using CysaRex.ObjData;
    using CysaRex.Properties;
    using CysaRex.Service;
    using CysaRex.Win_MsgBox;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Threading;

    public partial class PostFindControl : UserControl, IComponentConnector, IStyleConnector
    {
        private bool m_bUserSelect;
        /// <summary>
        /// When true, the combo box loses its second item on load, so later indexes shift down by
        /// one. HasNm, SetFindInfo and ComboBox_SelectionChanged each map indexes differently in
        /// this mode.
        /// </summary>
        public bool ToPostBox
        {
            get;
            set;
        }

        /// <summary>
        /// Raised with the built request for each search and calendar pick.
        /// </summary>
        public event FindPostInfo RecvFindPostInfo;

        public delegate void FindPostInfo(PostFindInfo info);

        /// <summary>
        /// Raised when the search is cleared, after which IsTextSearched is reset.
        /// </summary>
        public event Reset PostReset;

        public delegate void Reset();

        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// True once a search was sent. btnReset_Click raises PostReset only while it is set.
        /// </summary>
        private bool IsTextSearched
        {
            get;
            set;
        }

        /// <summary>
        /// Set by SetSearchChatList before it writes the text box. The TextChanged event caused by
        /// that write then clears it and returns without starting a lookup.
        /// </summary>
        private bool _isAfterSearch;
        private bool _isAfterCancel;
        /// <summary>
        /// Starts true, so the first click on an empty box is case 1, which focuses the box and
        /// opens the history.
        /// </summary>
        private bool _txtInputClickToggle = true;
        /// <summary>
        /// Action chosen in txtInput_PreviewMouseDown and carried out in txtInput_MouseUp: 1 and 3
        /// open the lookup, 2 closes the popup.
        /// </summary>
        private int _case = 0;

        private ObservableCollection<PopupSearchItem> m_userCollection;
        private AutoResetEvent m_autoReset;
        private BackgroundWorker m_bg;
        /// <summary>
        /// Full result list from the last worker pass, which Scroll_Changed pages from.
        /// </summary>
        private List<PopupSearchItem> _searchList;

        /// <summary>
        /// Created on first use. The constructor binds it as UserListBox's ItemsSource, so the
        /// popup shows whatever is added here.
        /// </summary>
        public ObservableCollection<PopupSearchItem> UserCollection
        {
            get
            {
                if (this.m_userCollection == null)
                {
                    this.m_userCollection = new ObservableCollection<PopupSearchItem>();
                }
                return this.m_userCollection;
            }
        }

        /// <summary>
        /// Starts unsignalled and is only set by BG_RunWorkerCompleted when a run ends while a
        /// request waits, which releases the thread waiting in SetFindList.
        /// </summary>
        private AutoResetEvent AutoReset
        {
            get
            {
                if (this.m_autoReset == null)
                {
                    this.m_autoReset = new AutoResetEvent(false);
                }
                return this.m_autoReset;
            }
        }

        /// <summary>
        /// Created on first access with cancellation enabled and both handlers wired, so each
        /// caller shares one worker.
        /// </summary>
        private BackgroundWorker BG
        {
            get
            {
                if (this.m_bg == null)
                {
                    this.m_bg = new BackgroundWorker();
                    this.m_bg.WorkerSupportsCancellation = true;
                    this.m_bg.DoWork += new DoWorkEventHandler(this.BG_DoWork);
                    this.m_bg.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BG_RunWorkerCompleted);
                }
                return this.m_bg;
            }
        }

        /// <summary>
        /// The text box's own template, captured in the constructor. Comparing txtInput.Template
        /// with btnTemplate is how these methods tell chip mode from plain text.
        /// </summary>
        private ControlTemplate orgTemplate = null;
        private ControlTemplate btnTemplate = null;
        /// <summary>
        /// DataContext of the text box. FindText is the name shown in the chip, and FindSeq is the
        /// employee seq sent as the search word.
        /// </summary>
        private Find find = null;

        public PostFindControl()
        {
            this.InitializeComponent();
            // The calendar column is 24 wide only when the option is on; otherwise it is collapsed
            // to 0.
            this.gridCalendar.Width = OptionInfo.UseCalCtrl ? new GridLength(24) : new GridLength(0);
            this.orgTemplate = this.txtInput.Template;
            this.btnTemplate = this.Resources["ButtonTemplate"] as ControlTemplate;
            this.UserListBox.ItemsSource = this.UserCollection;
            this.find = new Find();
            this.txtInput.DataContext = this.find;
            this.txtInput.TextChanged += new TextChangedEventHandler(this.TxtInput_TextChanged);
            this.Loaded += new RoutedEventHandler(this.PostFindControl_Loaded);
            this.comboBox.SelectionChanged += new SelectionChangedEventHandler(this.ComboBox_SelectionChanged);
        }

        private void TxtInput_TextChanged(object sender, TextChangedEventArgs e)
        {

            // In chip mode, changes to the text don't start a lookup.
            if (this.txtInput.Template == this.btnTemplate)
            {
                return;
            }
            // Swallows the single change caused by SetSearchChatList writing the box.
            if (_isAfterSearch)
            {
                _isAfterSearch = false;
                return;
            }
            this.SetFindList();
            this.ChangeTextInitBtn();
        }

        private void PostFindControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The second combo item is removed in post-box mode. The handler detaches itself, so
            // this runs only on the first load.
            if (ToPostBox)
            {
                this.comboBox.Items.RemoveAt(1);
                this.comboBox.SelectedIndex = 0;
            }
            this.Loaded -= new RoutedEventHandler(this.PostFindControl_Loaded);
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Normal mode: kinds 0, 3 and 4 turn a chip back into plain text with the employee's
            // name. Kinds 1 and 2 keep a chip, or clear and restore plain text. Clearing and
            // restoring raises TextChanged, so the lookup runs again for the new kind.
            if (!this.ToPostBox)
            {
                switch (this.comboBox.SelectedIndex)
                {
                    case 0:
                    case 3:
                    case 4:
                        if (this.txtInput.Template == btnTemplate)
                        {
                            this.ReleaseBtnTemplate();
                        }
                        break;
                    case 1:
                    case 2:
                        string text2 = this.txtInput.Text;
                        this.txtInput.Clear();
                        //버튼 템플릿일 시
                        if (this.txtInput.Template == btnTemplate)
                        {
                            this.txtInput.Clear();
                            //일반시
                        }
                        else
                        {
                            this.txtInput.Text = text2;
                        }
                        break;
                }
            }
            else
            {
                // Post-box mode: every kind except 1 restores the text and releases a chip. Kind 1
                // keeps a chip, or restores plain text.
                switch (this.comboBox.SelectedIndex)
                {
                    case 0:
                    case 3:
                    case 4:
                    case 2:
                        string text = this.txtInput.Text;
                        this.txtInput.Clear();
                        if (this.txtInput.Template == btnTemplate)
                        {
                            this.txtInput.Text = text;
                            this.ReleaseBtnTemplate();
                        }
                        else
                        {
                            this.txtInput.Text = text;
                        }
                        break;
                    case 1:
                        string text2 = this.txtInput.Text;
                        this.txtInput.Clear();
                        //일반 탬플릿일 시
                        if (this.txtInput.Template != btnTemplate)
                        {
                            this.txtInput.Text = text2;
                        }
                        break;
                }
            }
            this.ChangeTextInitBtn();

            if (this.popup.IsOpen)
            {
                this.popup.IsOpen = false;
            }
        }

        /// <summary>
        /// Disposes the wait event and the worker when the control is collected.
        /// </summary>
        ~PostFindControl()
        {
            if (this.m_autoReset != null)
            {
                this.m_autoReset.Dispose();
                this.m_autoReset = null;
            }
            if (this.m_bg != null)
            {
                this.m_bg.Dispose();
                this.m_bg = null;
            }
        }

        /// <summary>
        /// Describes the current search without sending it. In chip mode the word is the employee
        /// seq, otherwise the trimmed text, and TimeStamp is "0".
        /// </summary>
        public PostFindInfo GetFindInfo()
        {
            return new PostFindInfo
            {
                ReqType = "2",
                SearchKind = (this.comboBox.SelectedItem as ComboBoxItem).TabIndex.ToString(),
                SearchWord = (this.txtInput.Template != btnTemplate ? this.txtInput.Text.Trim() : find.FindSeq),
                TimeStamp = "0"
            };
        }

        /// <summary>
        /// 컨트롤 초기화 
        /// </summary>
        /// <param name="info"></param>
        public void SetFindInfo(PostFindInfo info)
        {
            try
            {
                IsTextSearched = true;
                // Kind "1" isn't offered in post-box mode, so the control is reset and PostReset
                // raised instead.
                if (ToPostBox == true && info.SearchKind.Equals("1"))
                {
                    this.ControlReset();

                    if (this.PostReset != null)
                    {
                        this.PostReset();
                        IsTextSearched = false;
                    }
                    return;
                }

                // Maps kind to combo index. In normal mode kinds 2 and 3 swap places (2→3, 3→2).
                // In post-box mode each index for kinds 2–4 is one lower, because item 1 was
                // removed.
                switch (info.SearchKind)
                {
                    case "0":
                        this.comboBox.SelectedIndex = 0;
                        break;
                    case "1":
                        this.comboBox.SelectedIndex = 1;
                        break;
                    case "2":
                        if (!ToPostBox)
                            this.comboBox.SelectedIndex = 3;
                        else
                            this.comboBox.SelectedIndex = 2;
                        break;
                    case "3":
                        if (!ToPostBox)
                            this.comboBox.SelectedIndex = 2;
                        else
                            this.comboBox.SelectedIndex = 1;
                        break;
                    case "4":
                        if (!ToPostBox)
                            this.comboBox.SelectedIndex = 4;
                        else
                            this.comboBox.SelectedIndex = 3;
                        break;
                }

                if (info.IsButtonTemplate())
                {
                    // Looks the employee up by seq. A seq missing from OrgEmpList makes user null,
                    // and the resulting exception is logged by the catch below.
                    var user = CysaRex.Info.UserInfo.OrgEmpList.Where(u => u.EmpSeq == info.SearchWord).GroupBy(x => x.EmpSeq).Select(g => g.FirstOrDefault()).FirstOrDefault();

                    this.find.FindSeq = user.EmpSeq;
                    this.find.FindText = user.EmpName;

                    this.txtInput.Template = btnTemplate;
                }
                else
                {
                    this.txtInput.Template = orgTemplate;
                    this.txtInput.Clear();

                    // Setting the text fires TextChanged and starts a lookup; the caret is then
                    // moved to the end.
                    this.txtInput.Text = info.SearchWord;
                    this.txtInput.Focus();
                    this.txtInput.CaretIndex = this.txtInput.Text.Length;
                }
            }
            catch (Exception ex)
            {
                Service.Common.WriteErrorLog("SetFindInfo", "Error", ex);
            }
        }

        /// <summary>
        /// 초기화
        /// </summary>
        public void ControlReset()
        {
            //이름 눌러서 들어온 경우
            if (this.txtInput.Template == this.btnTemplate)
            {
                // The template is restored before clearing, so the clear raises TextChanged in
                // plain mode and starts a lookup, as the other branch does.
                this.txtInput.Template = this.orgTemplate;
                this.txtInput.Clear();
                this.txtInput.Focus();
                return;
            }
            this.txtInput.Clear();
            this.txtInput.Focus();
        }

        private bool HasNm()
        {
            // True for the name kinds: combo indexes 1 and 2 in normal mode, only 1 in post-box
            // mode.
            if(!ToPostBox)
                return this.comboBox.SelectedIndex == 1 || this.comboBox.SelectedIndex == 2;
            else
                return this.comboBox.SelectedIndex == 1;
        }

        /// <summary>
        /// Enter 키로 조회
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            if (e.Key == Key.Return)
            {
                // With the popup open, Enter on a selected employee starts a chip search and on a
                // text-history item searches its text. With nothing selected, it searches the
                // typed text only for non-name kinds.
                if (this.popup.IsOpen)
                {
                    PopupSearchItem item = this.UserListBox.SelectedItem as PopupSearchItem;
                    if (item != null)
                    {
                        if (item.Emp != null)
                        {
                            this.RefNameTextBox(item.Emp.EmpName, item.Emp.EmpSeq);
                        }
                        else
                        {
                            this.SetSearchChatList(item.TextContent, true);
                        }
                    }
                    else
                    {
                        if (!HasNm())
                            this.SetSearchChatList(this.txtInput.Text, true);
                    }
                }
                else
                {
                    // With the popup closed, a chip searches by its seq. Plain text is searched
                    // with _IsSearchResignEmp true, so history saves it as text.
                    if (this.txtInput.Template == btnTemplate)
                    {
                        this.SetSearchChatList(this.find.FindSeq);
                    }
                    else
                    {
                        this.SetSearchChatList(this.txtInput.Text, true);
                    }
                }
            }
            else if (e.Key == Key.Back && this.txtInput.Template == btnTemplate)
            {
                // Backspace in chip mode returns to plain text without changing the text, caret at
                // the end.
                this.txtInput.Template = this.orgTemplate;
                this.txtInput.Focus();
                this.txtInput.CaretIndex = this.txtInput.Text.Length;
            }
            else if (this.popup.IsOpen && this.txtInput.IsFocused && (e.Key == Key.Down || e.Key == Key.Up))
            {
                int index = this.UserListBox.SelectedIndex;
                // Up and Down move the selection within the list's bounds and scroll it into view.
                if (e.Key == Key.Down && index + 1 < this.UserListBox.Items.Count)
                {
                    this.UserListBox.SelectedIndex = index + 1;
                }
                else if (e.Key == Key.Up && index - 1 >= 0)
                {
                    this.UserListBox.SelectedIndex = index - 1;
                }
                this.UserListBox.ScrollIntoView(this.UserListBox.SelectedItem);
            }
        }

        /// <summary>
        /// 찾기 버튼 클릭 시 확장목록 선택시 
        /// </summary>
        private void UserListBox_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                //최근 검색에서 x 이미지 클릭 후가를 예외처리
                if (_isAfterCancel)
                {
                    _isAfterCancel = false;
                    return;
                }

                // sender is a ListBoxItem for employee rows and another ContentControl for
                // text-history rows. Employee rows become a chip search, and text rows search
                // their text.
                var item = sender as ListBoxItem;
                var content = sender as ContentControl;
                if (item != null)
                {
                    var userData = item.DataContext as PopupSearchItem;
                    if (userData != null)
                    {
                        this.RefNameTextBox(userData.Emp.EmpName, userData.Emp.EmpSeq);
                    }
                }
                else
                {
                    var userData = content.DataContext as PopupSearchItem;
                    if (userData != null)
                    {
                        this.SetSearchChatList(userData.TextContent, true);
                    }
                }
            }
            catch (Exception ex)
            {
                Service.Common.WriteErrorLog("UserListBox_MouseDown", this.GetType().Name, ex);
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            // Leaves chip mode and clears both the text and the chip name. PostReset is raised
            // whether or not a search had been applied.
            this.txtInput.Template = this.orgTemplate;
            this.txtInput.Clear();
            this.txtInput.Focus();
            find.FindText = null;

            if (this.PostReset != null)
            {
                this.PostReset();
                IsTextSearched = false;
            }

            ChangeTextInitBtn();
        }

        private void ReleaseBtnTemplate()
        {
            this.txtInput.Template = this.orgTemplate;
            // Shows the chosen employee's name as plain text. Because the template is already
            // plain, the TextChanged event this raises starts a lookup.
            this.txtInput.Text = find.FindText;
            this.txtInput.Focus();
            this.txtInput.CaretIndex = this.txtInput.Text.Length;
        }


        /// <summary>
        /// 검색하려는 내용에 따라 Close 버튼 hide, show
        /// </summary>
        private void ChangeTextInitBtn()
        {
            //text의 길이가 0일 경우 -> X 버튼을 hide
            if (this.colClose.Width.Value > 0 && string.IsNullOrWhiteSpace(this.txtInput.Text.Trim()))
            {
                this.colClose.Width = new GridLength(0);
            }
            //text에 글이 있을 경우 -> X 버튼을 보여줌
            else if (this.colClose.Width.Value == 0 && !string.IsNullOrWhiteSpace(this.txtInput.Text.Trim()))
            {
                if (!HasNm())
                    this.colClose.Width = new GridLength(14);
            }
        }

        /// <summary>
        /// 찾기버튼 클릭 시 조회
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFind_Click(object sender, RoutedEventArgs e)
        {

            if (this.HasNm())
            {
                // Name kinds send the chip's seq when one is set, otherwise the typed text with
                // _IsSearchResignEmp true. Other kinds send the text as it is.
                if (this.txtInput.Template == btnTemplate && !string.IsNullOrWhiteSpace(find.FindSeq))
                {
                    this.SetSearchChatList(this.find.FindSeq);
                }
                else
                {
                    this.SetSearchChatList(txtInput.Text, true);
                }
            }
            else
            {
                this.SetSearchChatList(txtInput.Text);
            }
        }

        /// <summary>
        /// 텍스트 박스 focus
        /// </summary>
        private void TextBox_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as TextBox).Focus();
        }

        /// <summary>
        /// 이름 LABEL 상태에서 ENTER와 PROGRESS 
        /// </summary>
        private void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Handles keys in the chip template's own box. Enter searches the seq again. Backspace
            // drops the last letter of the name and returns to plain text, so abcd becomes abc.
            if (e.Key == Key.Return)
            {
                this.SetSearchChatList(this.find.FindSeq);
            }
            else if (e.Key == Key.Back)
            {
                e.Handled = true;
                var text = this.find.FindText.Remove(this.find.FindText.Length - 1);
                // If the box already holds that text, no TextChanged fires, so the lookup is
                // started directly.
                if (this.txtInput.Text != text)
                {
                    this.txtInput.Text = text;
                }
                else
                {
                    this.SetFindList();
                }

                this.txtInput.Template = orgTemplate;
                this.txtInput.Focus();
                this.txtInput.CaretIndex = this.txtInput.Text.Length;
                ChangeTextInitBtn();
            }
        }

        /// <summary>
        /// 이름 레이블을 위한 텍스트 변경
        /// </summary>
        private void RefNameTextBox(string _empName, string _empSeq)
        {
            // Switches to chip mode for the picked employee and closes the popup. Clear runs after
            // the template swap, so TextChanged returns early and no lookup starts before the seq
            // search is sent.
            this.m_bUserSelect = true;

            //텍스트 박스의 이름을 선택한 유저 이름으로 변경
            this.find.FindText = _empName;
            this.find.FindSeq = _empSeq;

            //닫기
            this.m_bUserSelect = this.popup.IsOpen = false;

            //버튼 템플릿으로 변경
            this.txtInput.Template = btnTemplate;
            this.txtInput.Clear();

            this.SetSearchChatList(this.find.FindSeq);
            ChangeTextInitBtn();
        }

        //히스토리 패턴 얻어오기
        private SearchHistoryInfo.SCHType GetSearchHistoryType()
        {
            // Reads the selected item's TabIndex through Dispatcher.Invoke, so this can be called
            // from the worker thread. TabIndex 1 gives TMS, 3 gives TMR, 2 gives TMC, 4 gives TMF
            // and 0 gives TMA; any other value gives NONE.
            var selectIndex = 0;
            this.Dispatcher.Invoke(new Action(() => selectIndex = (this.comboBox.SelectedItem as ComboBoxItem).TabIndex));

            var type = SearchHistoryInfo.SCHType.NONE;
            switch (selectIndex)
            {
                case 0:
                    type = SearchHistoryInfo.SCHType.TMA;
                    break;
                case 1:
                    type = SearchHistoryInfo.SCHType.TMS;
                    break;
                case 3:
                    type = SearchHistoryInfo.SCHType.TMR;
                    break;
                case 2:
                    type = SearchHistoryInfo.SCHType.TMC;
                    break;
                case 4:
                    type = SearchHistoryInfo.SCHType.TMF;
                    break;
                default:
                    type = SearchHistoryInfo.SCHType.NONE;
                    break;
            }
            return type;
        }

        //히스토리 초과시 오래된 히스토리 삭제
        private void SaveSHistory(string txt, bool IsEmpSeq)
        {
            // Keys each entry by an MD5 of display type 1, search type, value and employee seq.
            // Repeating the same search therefore finds the same row and raises its SelCnt and
            // Date instead of building a new one. For employee searches the value is the name and
            // seq from OrgEmpList; otherwise it is the raw text with an empty seq.
            try
            {
                var date = DateTime.Now.Ticks;
                var type = GetSearchHistoryType();

                Emp findUser = null;
                if (IsEmpSeq)
                {
                    findUser = CysaRex.Info.UserInfo.OrgEmpList.FirstOrDefault(u => u.EmpSeq == txt);
                }

                var md5 = CommonUtils.MakeMd5Hash(string.Format("{0}{1}{2}{3}", 1, (int)type, findUser != null ? findUser.EmpName : txt, findUser != null ? findUser.EmpSeq : ""));
                SearchHistoryInfo shInfoTmp = null;
                var hasList = DataBase.GetSHistoryInfoByHashCode(Path.Combine(DataBase.Dir, "BizboxADbVer1_36.sqlite"), md5);
                if (hasList != null && hasList.Count() > 0)
                {
                    shInfoTmp = hasList.FirstOrDefault();
                    shInfoTmp.SelCnt += 1;
                    shInfoTmp.Date = date;
                }

                if (shInfoTmp == null)
                {
                    shInfoTmp = new SearchHistoryInfo
                    {
                        DisplayType = 1,
                        SearchType = (int)type,
                        Date = date,
                        EmpSeq = findUser != null ? findUser.EmpSeq : "",
                        Value = findUser != null ? findUser.EmpName : txt,
                        HashCode = md5,
                        SelCnt = 1
                    };
                }

                //예전 히스토리 삭제
                var originList = DataBase.GetAllSHistoryInfo(Path.Combine(DataBase.Dir, "BizboxADbVer1_36.sqlite"), SearchHistoryInfo.DSPType.TMSG, type);

                // When this type already has 10 or more entries, DeleteOldHistoryInfo runs before
                // the new or updated entry is passed to InsertSHistory.
                if (originList.Count() >= 10)
                {
                    DataBase.DeleteOldHistoryInfo(Path.Combine(DataBase.Dir, "BizboxADbVer1_36.sqlite"), SearchHistoryInfo.DSPType.TMSG, type);
                }

                DataBase.InsertSHistory(new List<SearchHistoryInfo> { shInfoTmp } );
            }
            catch(Exception ex)
            {
                // Failures are logged and don't stop the search from being sent.
                logger.Error(ex);
            }
        }

        /// <summary>
        /// 채팅방 리스트를 검색
        /// </summary>
        /// <param name="_findTxt"></param>
        public void SetSearchChatList(string _findTxt, bool _IsSearchResignEmp = false)
        {
            // Set first, so the text write below doesn't start a lookup.
            _isAfterSearch = true;

            //검색어가 없는 경우 목록 원상 복구
            if (String.IsNullOrEmpty(_findTxt) || String.IsNullOrWhiteSpace(_findTxt))
            {
                // Blank text with a PostReset handler resets and returns. Without a handler, the
                // blank search continues and is saved and sent.
                if (this.PostReset != null)
                {
                    this.PostReset();
                    IsTextSearched = false;
                    this.popup.IsOpen = false;
                    return;
                }
            }

            this.txtInput.Text = _findTxt;

            // IsTextSearched is set for non-name kinds or searches with _IsSearchResignEmp true. A
            // chip search by seq leaves it as it was.
            if (!HasNm() || _IsSearchResignEmp)
            {
                IsTextSearched = true;
            }

            // An employee entry is stored only for a name kind without _IsSearchResignEmp, because
            // the word is then an employee seq.
            SaveSHistory(_findTxt, HasNm() && !_IsSearchResignEmp);
            if (this.RecvFindPostInfo != null)
            {
                PostFindInfo info = new PostFindInfo
                {
                    ReqType = "2",
                    SearchKind = (this.comboBox.SelectedItem as ComboBoxItem).TabIndex.ToString(),
                    SearchWord = _findTxt,
                    TimeStamp = "0",
                    IsSearchResignEmp = _IsSearchResignEmp
                };
                this.RecvFindPostInfo(info);
            }

            // Closes the popup once the search has been sent.
            if (this.popup.IsOpen)
            {
                this.popup.IsOpen = false;
            }
        }
    }
}
