/*
 * Runs the as-you-type lookup behind the search box. SetFindList queues a thread-pool request that
 * cancels any running BackgroundWorker pass, waits for it to end and restarts it through SetBgRun
 * with the trimmed box text. BG_DoWork filters the cached employee list by name and merges it with
 * search history read from a local SQLite file, as set by the combo box's history type. It then
 * marks section headers and adds items to UserCollection one at a time on the dispatcher before
 * opening the popup. The bAuto flag, findLock and the AutoReset event coordinate cancel and
 * restart across those threads.
 */
using CysaRex.DB;
using CysaRex.DB.Org;
using CysaRex.Info;
using CysaRex.ObjData;
using CysaRex.Properties;
using CysaRex.Service;
using CysaRex.Win_MsgBox;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;

namespace CysaRex.Control_Find
{
    public partial class PostFindControl : UserControl
    {
        /// <summary>
        /// Releases a request waiting in SetFindList. If the run was cancelled, or a request has
        /// cleared bAuto to cancel it, bAuto is restored and AutoReset is signalled so that request
        /// can restart the worker. A run that ends normally with bAuto still true signals nothing,
        /// and no request is waiting in that case.
        /// </summary>
        private void BG_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled || !this.bAuto)
            {
                this.bAuto = true;
                this.AutoReset.Set();
            }
        }

        /// <summary>
        /// Called at each cancellation checkpoint in BG_DoWork. Setting Cancel makes the completed
        /// event report Cancelled, which is one of the two conditions BG_RunWorkerCompleted checks
        /// before releasing the waiter.
        /// </summary>
        private void BG_SetCancel(DoWorkEventArgs e)
        {
            e.Cancel = true;
        }

        private void BG_DoWork(object sender, DoWorkEventArgs e)
        {
            // Applies the user's native language code on this worker thread before the lookups and
            // resource strings below.
            SettingInfo.SetLangCode(CysaRex.Info.UserInfo.loginInfo.nativeLangCode);
            var txtFind = e.Argument as string;
            txtFind = txtFind.Trim();

            // Matches names case-insensitively and keeps only rows whose MainCompSeq equals
            // CompSeq. Sorting by MainDeptYn descending before grouping by EmpSeq makes the kept
            // row per employee the one with the highest MainDeptYn. For example, rows with "Y" and
            // "N" keep the "Y" row. Results are then sorted by name and then by OrderText. Empty
            // text matches every such employee, because Contains("") is true.
            var list = (from u in CysaRex.Info.UserInfo.OrgEmpList where u.EmpName.ToLower().Contains(txtFind.ToLower()) && u.MainCompSeq == u.CompSeq orderby u.MainDeptYn descending select u).GroupBy(x => x.EmpSeq).Select(g => g.FirstOrDefault()).OrderBy(o => o.EmpName).ThenBy(o => o.OrderText).Select(u => new PopupSearchItem { Emp = u, IsFirst = false, Title = string.Empty }).ToList();
            // The full, unpaged match list is kept so that Scroll_Changed can append later pages
            // from it.
            _searchList = list;

            // Resets the paging offset. Scroll_Changed advances it by 30 for each page it appends.
            this.front = 0;

            if (list != null)
            {
                // Only the first `end` items (30) are shown at first. With 75 matches, 30 appear
                // now, and scrolling to the bottom later adds items 30–59 and then 60–74.
                list = list.Take(this.end).ToList();
            }

            // recentEmpSeq will hold the first history employee and emptySeq the first plain match
            // left after history matches are removed. The header loop below uses them to place its
            // two section titles.
            string recentEmpSeq = string.Empty;
            string emptySeq = string.Empty;
            try
            {                
                var inputTxt = string.Empty;
                // WPF controls may only be read on their own thread, so the text is fetched
                // through the dispatcher.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    inputTxt = this.txtInput.Text.Trim();
                }));
                var type = GetSearchHistoryType();
                // Reads history for the current type and typed text with "DATE". For the employee
                // types with typed text, it is read again below with "SEL_CNT".
                var data = DataBase.GetSHistoryInfoByValue(Path.Combine(DataBase.Dir, "BizboxADbVer1_36.sqlite"),
                    SearchHistoryInfo.DSPType.TMSG, type, inputTxt, true, "DATE");
                // The employee search types (TMS, TMR) mix history employees with name matches.
                // Every other type shows only stored text entries.
                if (type == SearchHistoryInfo.SCHType.TMS || type == SearchHistoryInfo.SCHType.TMR)
                {
                    IEnumerable<PopupSearchItem> histroyList = null;
                    if (inputTxt != "")
                    {
                        data = DataBase.GetSHistoryInfoByValue(Path.Combine(DataBase.Dir, "BizboxADbVer1_36.sqlite"),
                        SearchHistoryInfo.DSPType.TMSG, type, inputTxt, true, "SEL_CNT");

                        // Maps each history row to its employee in OrgEmpList, using the same
                        // company filter and main-department preference as the name query, and
                        // orders by SelCnt, highest first. Rows whose employee isn't found give a
                        // null Emp. The query is deferred, so it is evaluated again each time it
                        // is enumerated below.
                        histroyList = (from s in data
                                       select new { Emp = CysaRex.Info.UserInfo.OrgEmpList.Where(o => o.EmpSeq == s.EmpSeq && o.MainCompSeq == o.CompSeq).OrderByDescending(u => u.MainDeptYn).FirstOrDefault(), s.SelCnt, s.EmpSeq }).OrderByDescending(h => h.SelCnt)
                                       .Select(s => new PopupSearchItem { Emp = s.Emp, IsFirst = false, Title = string.Empty });
                    }
                    else
                    {
                        // With empty text, recent employees are offered only when search history
                        // is enabled, newest first.
                        if (SettingInfo.AppSettingInfo.USE_SEARCH_HISTORY)
                        {
                            histroyList = (from s in data
                                           select new { Emp = CysaRex.Info.UserInfo.OrgEmpList.Where(o => o.EmpSeq == s.EmpSeq && o.MainCompSeq == o.CompSeq).OrderByDescending(u => u.MainDeptYn).FirstOrDefault(), s.Date, s.EmpSeq }).OrderByDescending(h => h.Date)
                                           .Select(s => new PopupSearchItem { Emp = s.Emp, IsFirst = false, Title = string.Empty });
                        }
                    }

                    if (histroyList != null)
                    {
                        // Drops entries whose employee no longer exists, so the .Emp.EmpSeq reads
                        // below don't meet a null.
                        histroyList = histroyList.Where(u => u.Emp != null);
                        // Result items that compare equal to a history item are removed from the
                        // page, so they appear once, in the history section.
                        var tmp = list.Intersect(histroyList).ToList();
                        foreach (var item in tmp)
                        {
                            list.Remove(item);
                        }
                        // Headers and merging happen only when some history employee is also in
                        // the current page. With empty text the name filter matches everyone, so
                        // any remaining history employee qualifies.
                        if (tmp.Count() > 0)
                        {
                            if (histroyList.FirstOrDefault() != null)
                            {
                                recentEmpSeq = histroyList.FirstOrDefault().Emp.EmpSeq;
                            }
                            if (list.FirstOrDefault() != null)
                            {
                                emptySeq = list.FirstOrDefault().Emp.EmpSeq;
                            }
                            if (inputTxt == "")
                            {
                                // Empty text shows only the history employees.
                                list = histroyList.ToList();
                            }
                            else
                            {
                                // Typed text puts history first and the remaining matches after
                                // it. For example, a 30-item page with 3 history matches becomes 3
                                // history items plus 27 results. Union also skips items equal to
                                // one already taken.
                                list = histroyList.Union(list).ToList();
                            }
                        }
                        else
                        {
                            if (inputTxt == "")
                            {
                                // Empty text with no matching history leaves nothing to show, so
                                // the popup is closed further down.
                                list = null;
                            }
                        }
                    }
                    else
                    {
                        // histroyList is null only for empty text with history disabled, which
                        // likewise leads to the popup closing.
                        list = null;
                    }
                }
                else
                {
                    // Text history types: each stored entry becomes a recent-text item, newest
                    // first. Date holds ticks, as written by SaveSHistory, and is turned back into
                    // a DateTime.
                    list = (from h in data orderby h.Date descending select h).Select(s => new PopupSearchItem { IsRecent = true, TextContent = s.Value, Date = new DateTime(s.Date) }).ToList();

                    if (!SettingInfo.AppSettingInfo.USE_SEARCH_HISTORY)
                    {
                        list = null;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged. list keeps the value it had when the exception was
                // thrown, so the code below may still show the plain name matches.
                logger.Error(ex);
            }

            if (list != null && list.Count > 0)
            {
                var inputTxt = string.Empty;

                this.Dispatcher.Invoke(new Action(() =>
                {
                    inputTxt = this.txtInput.Text.Trim();

                    // Scrolls back to the top so a new result set isn't shown at the previous
                    // scroll offset.
                    var scroll = CommonUtils.GetVisualChild<ScrollViewer>(UserListBox);
                    if (scroll != null)
                    {
                        scroll.ScrollToTop();
                    }
                }));

                SearchHistoryInfo.SCHType type = GetSearchHistoryType();
                if (type == SearchHistoryInfo.SCHType.TMS || type == SearchHistoryInfo.SCHType.TMR)
                {
                    // bFlag carries the results header forward. If the first plain match
                    // (emptySeq) is skipped for not being in UserAllList, the header goes on the
                    // next item that is added.
                    bool bFlag = false;
                    foreach (PopupSearchItem item in list)
                    {
                        // Employees missing from UserAllList are not added to the popup.
                        if (!CysaRex.Info.UserInfo.UserAllList.Contains(item.Emp.EmpSeq))
                        {
                            if (item.Emp.EmpSeq == emptySeq)
                            {
                                bFlag = true;
                            }
                            continue;
                        }

                        if (inputTxt != "")
                        {
                            // A one-character query returns here before anything is added. The
                            // collection stays empty as SetBgRun left it, and the popup stays
                            // closed as SetFindList left it.
                            if(inputTxt.Length < 2)
                            {
                                return;
                            }

                            // The first history employee gets the current-list header, with
                            // FirstItemType 0.
                            if (!string.IsNullOrEmpty(recentEmpSeq) && recentEmpSeq == item.Emp.EmpSeq)
                            {
                                item.IsFirst = true;
                                item.FirstItemType = 0;
                                item.Title = Properties.Resources.SearchPopupHistory_CurrentList;
                            }
                            // The first plain match, or the item after it if it was skipped, gets
                            // the results header with FirstItemType 1. bFlag is cleared so only
                            // one item gets that header.
                            if (bFlag || (!string.IsNullOrEmpty(emptySeq) && emptySeq == item.Emp.EmpSeq))
                            {
                                item.IsFirst = true;
                                item.FirstItemType = 1;
                                item.Title = Properties.Resources.SearchPopupHistoory_ResultList;
                                bFlag = false;
                            }
                        }
                        else
                        {
                            // With empty text, only the recent header is applied, and only when
                            // history is enabled.
                            if (SettingInfo.AppSettingInfo.USE_SEARCH_HISTORY)
                            {
                                if (!string.IsNullOrEmpty(recentEmpSeq) && recentEmpSeq == item.Emp.EmpSeq)
                                {
                                    item.IsFirst = true;
                                    item.FirstItemType = 0;
                                    item.Title = Properties.Resources.SearchPopupHistory_RecentList;
                                }
                            }
                        }
                        // Cancellation is checked before each item, so a newer keystroke stops
                        // this pass between additions instead of after the whole list.
                        if (this.BG.CancellationPending)
                        {
                            this.BG_SetCancel(e);
                            return;
                        }
                        else
                        {
                            // UserCollection is the ItemsSource of UserListBox, so it is changed
                            // only on the UI thread. Each item is marshalled there on its own.
                            this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                            {
                                UserCollection.Add(item);
                            }));
                        }
                    }

                    this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        // The first row is preselected, so Enter in OnPreviewKeyDown picks it.
                        UserListBox.SelectedIndex = 0;
                        popup.IsOpen = true;
                    }));
                }
                else
                {
                    // Text history is shown only when history is enabled. Otherwise nothing is
                    // added, and the popup isn't opened here.
                    if (SettingInfo.AppSettingInfo.USE_SEARCH_HISTORY)
                    {
                        foreach (PopupSearchItem item in list)
                        {
                            // IndexOf locates the item by equality. The first item gets the recent
                            // header and the last gets the clear-all link, so a one-item list gets
                            // both.
                            if (list.IndexOf(item) == 0)
                            {
                                item.IsFirst = true;
                                item.Title = Properties.Resources.SearchPopupHistory_RecentList;
                            }
                            if (list.IndexOf(item) == list.Count - 1)
                            {
                                item.IsLast = true;
                                item.ClearTitle = Properties.Resources.SearchPopupHistory_DeleteEntireHistory;
                            }

                            if (this.BG.CancellationPending)
                            {
                                this.BG_SetCancel(e);
                                return;
                            }
                            else
                            {
                                this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                                { 
                                    // Entries whose text is empty or whitespace are not added to
                                    // the popup.
                                    if (!string.IsNullOrEmpty(item.TextContent) && !string.IsNullOrWhiteSpace(item.TextContent))
                                    {
                                        UserCollection.Add(item);
                                    }
                                }));
                            }
                        }
                        this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                        {
                            // No row is preselected for text history, so pressing Enter without
                            // using the arrow keys searches the typed text instead.
                            UserListBox.SelectedIndex = -1;
                            popup.IsOpen = true;
                        }));
                    }
                }

                // Marks the run cancelled if a cancel arrived after the last item was added.
                if (this.BG.CancellationPending)
                {
                    this.BG_SetCancel(e);
                    return;
                }
            }
            else
            {
                this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    // There is nothing to show, so the popup is closed.
                    popup.IsOpen = false;
                }));

                if (this.BG.CancellationPending)
                {
                    this.BG_SetCancel(e);
                    return;
                }
            }
        }

        /// <summary>
        /// Queues a lookup off the UI thread. A running worker with bAuto true is cancelled by this
        /// request, which then waits on AutoReset for BG_RunWorkerCompleted and restarts the
        /// worker. If bAuto is already false, a cancel is pending, so this request does nothing and
        /// leaves the restart to the waiting one; that restart reads the latest text. An idle
        /// worker is started at once.
        /// </summary>
        private void SetFindList()
        {
            ThreadPool.QueueUserWorkItem(o =>
            {
                // Only the check and the cancel are locked, so exactly one request waits and the
                // others are not held behind it.
                bool wait = false;
                lock (this.findLock)
                {
                    if (this.BG.IsBusy && this.bAuto)
                    {
                        this.bAuto = false;
                        this.BG.CancelAsync();
                        wait = true;
                    }
                }
                if (wait)
                {
                    // Blocks this pool thread, not the UI thread, until the cancelled run
                    // completes.
                    this.AutoReset.WaitOne();
                    this.SetBgRun();
                }
                else if (!this.BG.IsBusy)
                {
                    this.SetBgRun();
                }
            });

            // Runs at once on the caller's thread, hiding stale results before the new pass fills
            // the list. It also clears m_bUserSelect.
            if (this.popup.IsOpen)
            {
                this.m_bUserSelect = this.popup.IsOpen = false;
            }
        }

        /// <summary>
        /// Offset of the last page appended by Scroll_Changed. It is reset to 0 at the start of
        /// each worker pass.
        /// </summary>
        int front;
        /// <summary>
        /// Size of the first page shown by BG_DoWork. Later pages also use 30.
        /// </summary>
        int end = 30;
        /// <summary>
        /// False while a cancel is outstanding and a request waits for it. Restored in
        /// BG_RunWorkerCompleted.
        /// </summary>
        bool bAuto = true;
        /// <summary>
        /// Guards the check-and-cancel in SetFindList.
        /// </summary>
        private readonly object findLock = new object();

        private void SetBgRun()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                // Clears the previous items before the new pass adds its own, since BG_DoWork only
                // appends.
                this.UserCollection.Clear();
                // Started on the UI thread, so two requests can't both start the worker.
                if (!this.BG.IsBusy)
                {
                    this.BG.RunWorkerAsync(this.txtInput.Text.Trim());
                }
            }));
        }

        /// <summary>
        /// Builds SQL for active, messenger-visible employees whose name contains search, in their
        /// main department. The department path has its pipes turned into hyphens, and the position
        /// name is for lang_code 'kr', falling back to company '0' when the company has none.
        /// Single quotes are doubled, so an input of ab'c stays inside the literal. A null search
        /// formats as empty, so the like matches all names.
        /// </summary>
        private string EmpNameQuery(string search)
        {
            var query = string.Format(@"select e.[emp_seq], em.[emp_name], Replace(dm.[path_name], '|', '-') as path_name, e.[pic_file_id],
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
                                   and ed.[dept_seq] = dm.[dept_seq]
                                   and em.[lang_code] = 'kr' and dm.[lang_code] = em.[lang_code] 
                                   group by e.emp_seq
                                   order by em.[emp_name]", search != null ? search.Replace("'", "''") : search);

            return query;
        }
        /// <summary>
        /// Fills a DataSet from the adapter and maps its first table to Emp objects through GetEmp.
        /// </summary>
        private IEnumerable<Emp> GetOrgInfo(SQLiteDataAdapter adpt)
        {
            DataSet ds = new DataSet();
            adpt.Fill(ds);
            return this.GetEmp(ds);
        }

        private IEnumerable<Emp> GetEmp(DataSet ds)
        {
            // Maps each row of the first table by column name. The projection is lazy and runs
            // when the caller enumerates the result.
            IEnumerable<Emp> list = ds.Tables[0].AsEnumerable().Select(d => new Emp
                                {
                                    EmpSeq = d.Field<string>("emp_seq"),
                                    EmpName = d.Field<string>("emp_name"),
                                    PathName = d.Field<string>("path_name"),
                                    Position = d.Field<string>("emp_position"),
                                    PicFileId = d.Field<string>("pic_file_id")
                                });
            ds.Dispose();

            return list;
        }

        /// <summary>
        /// When a profile image element loads, assigns its picture from Common.GetOrgPrfImg. This
        /// works for a search item's employee and for a history entry that has a user.
        /// </summary>
        private void prfImg_Loaded(object sender, RoutedEventArgs e)
        {
            if((sender as Image).DataContext is PopupSearchItem)
            {
                var item = (PopupSearchItem)(sender as Image).DataContext;
                item.Emp.PrfImg = Common.GetOrgPrfImg(item.Emp.EmpSeq, item.Emp.PicFileId);
            }
            else if ((sender as Image).DataContext is SearchHistoryData)
            {
                var item = (SearchHistoryData)(sender as Image).DataContext;
                if (item.User != null)
                {
                    item.User.PrfImg = Common.GetOrgPrfImg(item.User.EmpSeq, item.User.PicFileId);
                }
            }
        }

        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
            // Clearing the text also fires TxtInput_TextChanged, which starts a new lookup.
            this.txtInput.Text = string.Empty;

            // PostReset is raised only when a search had been applied, so clearing a box that was
            // never searched doesn't reset the list.
            if (this.IsTextSearched && this.PostReset != null)
            {
                this.PostReset();
                IsTextSearched = false;
            }

            this.txtInput.Focus();
        }

        /// <summary>
        /// Requests posts for the picked date, sending Item2 as TimeStamp. In a name kind with an
        /// employee shown as a chip, the employee seq is sent instead of the text. For non-name
        /// kinds the pick also marks the box as searched.
        /// </summary>
        private void CalendarBtn_evtCalSelected(Tuple<long, long> tupleValue)
        {
            if (!HasNm())
            {
                IsTextSearched = true;
            }
            if (this.RecvFindPostInfo != null)
            {
                PostFindInfo info = new PostFindInfo
                {
                    ReqType = "2",
                    SearchKind = (this.comboBox.SelectedItem as ComboBoxItem).TabIndex.ToString(),
                    SearchWord = (this.HasNm() && (this.txtInput.Template == btnTemplate) ? this.find.FindSeq : this.txtInput.Text.Trim()),
                    TimeStamp = tupleValue.Item2.ToString(),
                    IsCalendarReq = true
                };
                this.RecvFindPostInfo(info);
            }
        }

        /// <summary>
        /// For an empty, plain box, records what the following MouseUp should do. Case 1 applies
        /// when the toggle is set, case 2 when the popup is open, and case 3 otherwise. The toggle
        /// flips on each such press, so repeated clicks alternate. Marking the press handled stops
        /// the box's own mouse-down handling.
        /// </summary>
        private void txtInput_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtInput.Text) && (this.txtInput.Template != btnTemplate))
            {
                if (_txtInputClickToggle)
                {
                    this._case = 1;
                }
                else if (this.popup.IsOpen)
                {
                    this._case = 2;
                }
                else
                {
                    this._case = 3;
                }

                this._txtInputClickToggle = !this._txtInputClickToggle;
                e.Handled = true;
            }
        }

        private void txtInput_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtInput.Text))
            {
                TextBox textBox = sender as TextBox;

                // Cases 1 and 3 focus the box and start a lookup, which for empty text shows
                // history. Case 2 closes the popup.
                if (this._case == 1 || this._case == 3)
                {
                    textBox.Focus();
                    SetFindList();
                }
                else if (this._case == 2)
                {
                    this.popup.IsOpen = false;
                }
            }
        }

        /// <summary>
        /// Deletes one text-history entry, identified by the image's Tag, from the database and
        /// from the popup. The new first and last items are then given the headers again. Single
        /// throws unless exactly one item has that text.
        /// </summary>
        private void imgClear_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var type = GetSearchHistoryType();
            var image = (Image)sender;
            var textContent = image.Tag.ToString();
            DataBase.DeleteHistoryInfoByCondition(Path.Combine(DataBase.Dir, "BizboxADbVer1_36.sqlite"), SearchHistoryInfo.DSPType.TMSG, type, true, textContent);
            UserCollection.Remove(UserCollection.Where(x => x.TextContent == textContent).Single());
            //이전거 속성값 변경, 지워졌으니
            if (UserCollection.Count > 0)
            {
                UserCollection.First().IsFirst = true;
                UserCollection.First().Title = Properties.Resources.SearchPopupHistory_RecentList;

                UserCollection.Last().IsLast = true;
                UserCollection.Last().ClearTitle = Properties.Resources.SearchPopupHistory_DeleteEntireHistory;
            }
        }

        /// <summary>
        /// Asks for confirmation. OK deletes all history of the current type and empties the popup.
        /// Cancel sets _isAfterCancel, so the next UserListBox_MouseDown call returns without
        /// acting.
        /// </summary>
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if(MsgBox.Show(Properties.Resources.AlertForm_Alert, Properties.Resources.SearchPopupHistory_CheckBeforeDeleteEntireHistory, Win_MsgBox.MsgBoxForm.MsgShow.OkOrCancel, null) == System.Windows.Forms.DialogResult.OK)
            {
                var type = GetSearchHistoryType();
                DataBase.DeleteHistoryInfoByCondition(Path.Combine(DataBase.Dir, "BizboxADbVer1_36.sqlite"), SearchHistoryInfo.DSPType.TMSG, type, false, "");
                UserCollection.Clear();
            }            
            else
            {
                _isAfterCancel = true;
            }
        }

        private void popup_Loaded(object sender, RoutedEventArgs e)
        {
            // Hooks the list's scroll events so that more results can be paged in as the user
            // scrolls.
            UserListBox.AddHandler(ScrollViewer.ScrollChangedEvent, new ScrollChangedEventHandler(Scroll_Changed));
        }

        /// <summary>
        /// Ignores events caused by resizing or content growth. Acts only on a downward scroll that
        /// reaches the bottom (ExtentHeight equals offset plus viewport), in an employee search
        /// with typed text. Each time it moves front on by 30 and appends the next 30 items of
        /// _searchList; for example, front 30 adds items 30–59.
        /// </summary>
        private void Scroll_Changed(object sender, ScrollChangedEventArgs e)
        {
            if (e.ExtentHeightChange != 0 || e.ExtentWidthChange != 0 || e.ViewportHeightChange != 0 || e.ViewportWidthChange != 0)
            {
                return;
            }
            if (e.VerticalChange > 0)
            {
                var type = GetSearchHistoryType();
                if ((type == SearchHistoryInfo.SCHType.TMS || type == SearchHistoryInfo.SCHType.TMR) && this.txtInput.Text.Trim() != "" && e.ExtentHeight == e.VerticalOffset + e.ViewportHeight)
                {
                    this.front += 30;
                    var data = this._searchList.Skip(this.front).ToList().Take(30);
                    foreach(var item in data)
                    {
                        UserCollection.Add(item);
                    }
                }
            }
        }        
    }
}
