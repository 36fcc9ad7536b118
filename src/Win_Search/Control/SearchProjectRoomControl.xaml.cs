/*
 * Lists project rooms found by a search and loads further pages of 20 as the user scrolls to the
 * bottom. The first page is added from outside through AddRoom. ScrollChanged passes the last
 * room's timestamp to a BackgroundWorker, DoWork requests the next page and updates IsMore, and
 * RunWorkerCompleted appends the rooms to the bound collection. Double-clicking a room opens it in
 * the search room viewer.
 */
using CysaRex.Service.ResponseService;
using CysaRex.Win_MsgBox;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;

using System.Windows.Media;
using System.Windows.Media.Animation;

using Newtonsoft.Json;

namespace CysaRex.Win_Search.Control
{
    /// <summary>
    /// SearchProjectRoomControl.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SearchProjectRoomControl : Grid
    {
        private SolidColorBrush selectIndexBrush;

        private SearchPrjRoomCollection PrjRoomCollection;
        private BackgroundWorker m_searchPrjRoomList;
        /// <summary>
        /// Starts from the constructor's moreYn and is replaced by the moreYn of each page fetched.
        /// </summary>
        private bool IsMore;

        private string m_searchKind;
        private string m_searchWord;

        private Form m_parent;

        public SearchProjectRoomControl(Form _parentForm, string _moreYn, string _searchKind, string _searchWord)
        {
            this.InitializeComponent();

            this.m_parent = _parentForm;

            this.prjData.AddHandler(ScrollViewer.ScrollChangedEvent, new ScrollChangedEventHandler(ScrollChanged));

            this.PrjRoomCollection = (SearchPrjRoomCollection)Resources["prjCollection"];
            this.selectIndexBrush = (SolidColorBrush)Resources["selectIndexBrush"];
            
            // Only exactly "Y" turns paging on; a null _moreYn throws here.
            this.IsMore = _moreYn.Equals("Y");
            this.m_searchKind = _searchKind;
            this.m_searchWord = _searchWord;

            this.prjData.DataContext = _searchWord;
            this.m_searchPrjRoomList = new BackgroundWorker();
            this.m_searchPrjRoomList.WorkerSupportsCancellation = true;
            this.m_searchPrjRoomList.DoWork += new DoWorkEventHandler(SearchPrjRoomList_DoWork);
            this.m_searchPrjRoomList.RunWorkerCompleted += new RunWorkerCompletedEventHandler(SearchPrjRoomList_RunWorkerCompleted);
        }


        private void SearchPrjRoomList_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread that started the worker, so the bound collection can be
            // changed. Null or empty results add nothing.
            var _results = e.Result as List<Room>;

            if (_results != null && _results.Count > 0)
            {
                foreach (Room rooms in _results)
                {
                    this.AddRoom(rooms);
                }
            }
        }

        private void SearchPrjRoomList_DoWork(object sender, DoWorkEventArgs e)
        {
            CysaRex.DB.SettingInfo.SetLangCode(Info.UserInfo.loginInfo.nativeLangCode);

            var _timeStamp = e.Argument as string;
            if (string.IsNullOrEmpty(_timeStamp))
            {
                return;
            }

            // Example: a last-row timestamp of "1000" is sent as "999". This parse is outside the
            // try block.
            string _bTimeStamp = Convert.ToString(long.Parse(_timeStamp) - 1);

            Dictionary<string, string> _param = new Dictionary<string, string>();
            Dictionary<string, object> _result = new Dictionary<string, object>();

            _param["timeStamp"] = _bTimeStamp;
            // Only the timestamp, the word and the page size are sent, with no search kind or room
            // id.
            _param["searchWord"] = this.m_searchWord;
            _param["pageSize"] = "20";

            try
            {
                Service.RequestService.SearchProjectRoomListRequest.SetSearchProjectList(_param, _result);
                // No result after an other-device login code, whose notice is shown already.
                if (!_result.ContainsKey("searchPrjRoomListResult"))
                {
                    e.Result = null;
                    return;
                }

                SearchProjectRoomListResult rooms = _result["searchPrjRoomListResult"] as SearchProjectRoomListResult;

                // Decides whether the next scroll to the bottom fetches another page.
                IsMore = rooms.moreYn.Equals("Y");

                e.Result = rooms.roomList;
            }
            catch (System.Exception ex)
            {
                // On failure the message is shown to the user, and the null result leaves the list
                // unchanged.
                MsgBox.Show(String.Empty, ex.Message, MsgBoxForm.MsgShow.Ok, this.m_parent);
                e.Result = null;
            }
        }

        private void ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Size changes of content or viewport are skipped, so appended rows cannot by
            // themselves trigger the next load.
            if (e.ExtentHeightChange != 0 || e.ExtentWidthChange != 0 || e.ViewportHeightChange != 0 || e.ViewportWidthChange != 0)
                return;

            if (e.ExtentHeight == e.VerticalOffset + e.ViewportHeight)
            {
                if (IsMore)
                {
                    Room rooms = this.PrjRoomCollection.LastOrDefault();
                    // Nothing loads while the list is empty or while a request is still running.
                    if (rooms != null && !this.m_searchPrjRoomList.IsBusy)
                    {
                        this.m_searchPrjRoomList.RunWorkerAsync(rooms.timeStamp);
                    }
                }
            }
        }


        public void AddRoom(Room room)
        {
            this.PrjRoomCollection.Add(room);
        }

        public void ClearRoomList()
        {
            this.PrjRoomCollection.Clear();
        }

        private void Row_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            var r = sender as DataGridRow;
            Room SelectPrjRoom = r.DataContext as Room;
            // Passes "0" as the timestamp and null as the chat id, where the chat search passes
            // the selected message's own values.
            Service.Common.ShowSearchChatRoom(this.m_parent,SelectPrjRoom.roomId,"0", null);
        }

        public void ChangeTheme(Color _selctColor)
        {
            // Dispatcher.BeginInvoke lets other threads call this; the brush color changes later,
            // on the control's thread.
            this.Dispatcher.BeginInvoke((System.Action)(() =>
            {
                this.selectIndexBrush.Color = _selctColor;
            }));
        }
    }
}
