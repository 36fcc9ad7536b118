/*
 * Lists chat messages found by a search and loads further pages of 20 when the user scrolls to the
 * bottom of the grid. The first page is added from outside through AddChat, and the constructor's
 * moreYn flag says whether a next page exists. ScrollChanged starts a BackgroundWorker with the
 * last row's timestamp. DoWork builds the request on the worker thread and updates IsMore from the
 * reply, and RunWorkerCompleted appends the returned rows to the bound collection. Double-clicking
 * a row either opens the result in the search room viewer or jumps inside an already open chat
 * room, depending on whether a room id was given.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using System.Windows.Media.Animation;

using Newtonsoft.Json;
using System.Windows.Forms;
using CysaRex.Win_MsgBox;
using CysaRex.Service.ResponseService;

namespace CysaRex.Win_Search.Control
{
    /// <summary>
    /// SearchChatControl.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SearchChatControl : Grid
    {
        private SolidColorBrush selectIndexBrush;

        private BackgroundWorker m_searchChatList;

        /// <summary>
        /// The collection instance is a XAML resource, so adding to it updates the bound grid.
        /// </summary>
        private SearchChatCollection ChatCollection;
        /// <summary>
        /// Starts from the constructor's moreYn and is then replaced by the moreYn of each page
        /// fetched.
        /// </summary>
        private bool IsMore;

        private string m_roomId;
        private string m_roomType;
        private string m_searchKind;
        private string m_searchWord;

        private bool IsSearchResignedUser { get; set; }

        private Form m_parent;



        /// <summary>
        /// _moreYn must not be null, since Equals is called on it, and only exactly "Y" turns
        /// paging on. A null _roomId leaves roomId out of the request and changes what a
        /// double-click does.
        /// </summary>
        public SearchChatControl(Form _parentForm, string _moreYn, string _roomType, string _searchKind, string _searchWord , string _roomId = null , bool _IsSearchResignedUser = false)
        {
            this.InitializeComponent();

            this.m_parent = _parentForm;

            this.chatData.AddHandler(ScrollViewer.ScrollChangedEvent, new ScrollChangedEventHandler(ScrollChanged));

            this.ChatCollection = (SearchChatCollection)Resources["chatCollection"];
            this.selectIndexBrush = (SolidColorBrush)Resources["selectIndexBrush"];

            // The grid's DataContext is the search word itself; the rows come from the collection
            // resource.
            this.chatData.DataContext = _searchWord;
            this.IsSearchResignedUser = _IsSearchResignedUser;
            this.IsMore = _moreYn.Equals("Y");

            this.m_roomId = _roomId;
            this.m_roomType = _roomType;
            this.m_searchKind = _searchKind;
            this.m_searchWord = _searchWord;

            this.m_searchChatList = new BackgroundWorker();
            this.m_searchChatList.WorkerSupportsCancellation = true;
            this.m_searchChatList.DoWork += new DoWorkEventHandler(SearchChatList_DoWork);
            this.m_searchChatList.RunWorkerCompleted += new RunWorkerCompletedEventHandler(SearchChatList_RunWorkerCompleted);
        }

        private void ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Events caused by content or viewport size changes are ignored, so appended rows
            // cannot trigger paging by themselves; only a real scroll can.
            if (e.ExtentHeightChange != 0 || e.ExtentWidthChange != 0 || e.ViewportHeightChange != 0 || e.ViewportWidthChange != 0)
                return;

            // Exact equality means the view is scrolled fully to the bottom.
            if (e.ExtentHeight == e.VerticalOffset + e.ViewportHeight)
            {
                if (IsMore)
                {
                    SearchChat searchChat = this.ChatCollection.LastOrDefault();
                    // An empty list never pages, and IsBusy blocks a second request while one is
                    // running.
                    if (searchChat != null && !this.m_searchChatList.IsBusy)
                    {
                        this.m_searchChatList.RunWorkerAsync(searchChat.timeStamp);
                    }
                }
            }
        }

        private void SearchChatList_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the thread that started the worker, here the UI thread of the scroll event,
            // so changing the bound collection is allowed. A null result from a failed or skipped
            // request adds nothing.
            var _results = e.Result as List<SearchChat>;
            if (_results != null && _results.Count > 0)
            {
                
                foreach (SearchChat SearchChat in _results)
                {
                    this.AddChat(SearchChat);
                }
            }
        }

        private void SearchChatList_DoWork(object sender, DoWorkEventArgs e)
        {
            CysaRex.DB.SettingInfo.SetLangCode(Info.UserInfo.loginInfo.nativeLangCode);
            
            var _timeStamp = e.Argument as string;
            if(string.IsNullOrEmpty(_timeStamp))
            {
                return;
            }

            // This parse is outside the try block. The request uses one below the last row's
            // timestamp; for example, "1000" is sent as "999".
            string _bTimeStamp = Convert.ToString(long.Parse(_timeStamp) - 1);

            Dictionary<string, string> _param = new Dictionary<string, string>();
            Dictionary<string, object> _result = new Dictionary<string, object>();

            _param["timeStamp"] = _bTimeStamp;
            _param["searchKind"] = this.m_searchKind;
            _param["searchType"] = this.m_roomType;
            _param["searchWord"] = this.m_searchWord;
            _param["pageSize"] = "20";

            if(!string.IsNullOrEmpty(this.m_roomId))
            {
                _param["roomId"] = this.m_roomId;
            }

            // For search kinds "2" and "3" (sender and receiver, as FindControl asks for the first
            // page), the search word is passed as an employee sequence. When searching resigned
            // users, an empty array is passed instead.
            if(this.m_searchKind == "2" || this.m_searchKind == "3")
            {
                
                _result["searchEmpSeq"] = IsSearchResignedUser ? new string[] {} : new string[] { m_searchWord};
            }

            try
            {
               

                // The request helper fills _result, which also carries searchEmpSeq into the call.
                Service.RequestService.SearchChatListRequest.SetSearchChatList(_param, _result);

                SearchChatListResult chatList = _result["searchChatListResult"] as SearchChatListResult;

                // Decides whether the next scroll to the bottom requests another page.
                IsMore = chatList.moreYn.Equals("Y");

                e.Result = chatList.chatList;
            }
            catch (System.Exception ex)
            {

                Service.Common.WriteErrorLog("SearchChatList_DoWork", this.GetType().Name, ex);
                // The error is logged and shown, and the null result makes the completed handler
                // add nothing.
                MsgBox.Show(String.Empty, ex.Message, MsgBoxForm.MsgShow.Ok, this.m_parent);
                e.Result = null;
            }
        }

        public void AddChat(SearchChat _chat)
        {
            this.ChatCollection.Add(_chat);
        }

        public void ClearChatList()
        {
            this.ChatCollection.Clear();
        }

        private void Row_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            var r = sender as DataGridRow;
            var SelectChat = r.DataContext as SearchChat;

            // With no room id the message opens through the search room viewer; with one, it is
            // shown in the open chat room.
            if(this.m_roomId == null)
            {
                Service.Common.ShowSearchChatRoom(this.m_parent, SelectChat.roomId, SelectChat.timeStamp, SelectChat.chatId);
            }
            else
            {
                Win_Chat.ChattingRoom chatRoom = Service.Common.GetChattingRoom(SelectChat.roomId);

                // If no chat room with that id is open, the double-click does nothing.
                if (chatRoom != null)
                {
                    // ChattingRoom is a WinForms control, so MoveSearchChat is marshaled onto its
                    // thread when called from another one.
                    if (chatRoom.InvokeRequired)
                    {
                        chatRoom.BeginInvoke((System.Action)(() =>
                        {
                            chatRoom.MoveSearchChat(SelectChat.chatId, SelectChat.roomId, SelectChat.timeStamp);
                        }));
                    }
                    else
                    {
                        chatRoom.MoveSearchChat(SelectChat.chatId, SelectChat.roomId, SelectChat.timeStamp);
                    }
                }
            }
        }

        public void ChangeTheme(Color _selctColor)
        {
            // BeginInvoke makes this callable from any thread; the color is applied later and the
            // call returns at once.
            this.Dispatcher.BeginInvoke((System.Action)(() =>
            {
                this.selectIndexBrush.Color = _selctColor;
            }));
        }
    }
}
