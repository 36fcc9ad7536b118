/*
 * Runs the chat room view's context menu actions and mouse/keyboard handling: deleting messages
 * (whole room, checked items, or one message), handing over the room-owner role or removing a
 * member through a popup, showing and saving the pinned room notice, opening screen-share links,
 * and selecting text messages by click, Shift, Ctrl or drag for copying. Drag selection works by
 * WPF geometry hit testing over ListViewChat. A mouse press records _startPos and sets _IsSecting.
 * Each later move clears the band the drag covered last time (_lastPos) and then selects the band
 * it covers now. Notice display flags live in _roomNoticeInfo and are written to the local
 * database after each change. Delete mode (IsDeleteMode on the chats) blocks every selection path.
 */
using BizboxA.PushMqtt.PushModel;
using CysaRex.DB;
using CysaRex.Info;
using CysaRex.ObjData;
using CysaRex.Properties;
using CysaRex.Service;
using CysaRex.Service.RequestService;
using CysaRex.Service.ResponseService;
using CysaRex.Win_Emoticon;
using CysaRex.Win_MsgBox;
using CysaRex.Win_RoomNotice;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using RoomNoticeInfo = BizboxA.PushMqtt.PushModel.RoomNoticeInfo;

namespace CysaRex.Win_Chat.Control
{
    /// <summary>
    /// MsgMain.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MsgMain : UserControl
    {
        private string GetAtText(string content)
        {
            // Both capture groups are optional, so tokens with empty quoted values such as
            // empseq="" also match and are replaced.
            string PATTERN = @"\|>@empseq=""([^""]+)?"",name=""([^""]+)?""@<\|";
            System.Text.RegularExpressions.Regex REGEX = new System.Text.RegularExpressions.Regex(PATTERN);
            System.Text.RegularExpressions.Match m = REGEX.Match(content);
            if (!m.Success)
            {
                return content;
            }
            AtObj obj = new AtObj(m.Value);
            content = content.Remove(m.Index, m.Length);
            content = content.Insert(m.Index, obj.EmpName);
            return GetAtText(content);
        }

        #region 채팅 삭제 처리
        /// <summary>
        /// Sends one clear request whose roomIdList holds only the current RoomId, then empties the
        /// local list. The list is cleared after the request call, so if SetAllChatClear throws,
        /// the catch is reached first and the local messages stay on screen.
        /// </summary>
        private void AllChatDelete()
        { // 조회된 모든 대화내용 삭제
            try
            {
                Dictionary<string, dynamic> ReqData = new Dictionary<string, dynamic>();
                ReqData.Add("roomIdList", new string[] { RoomId });

                AllChatClearRequest req = new AllChatClearRequest();
                req.SetAllChatClear(ReqData);
                chatCollection.Clear();
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("AllChatDelete", "Error", ex);
            }
        }
        /// <summary>
        /// Enters checkbox delete mode. It shows the gridSelDel bar and sets IsDeleteMode on each
        /// loaded chat. While any chat is in delete mode, SelectListViewItem and
        /// SelectHitTestFilterFunc stop selecting messages.
        /// </summary>
        private void itemSelDel_Click(object sender, RoutedEventArgs e)
        { // 선택 삭제(체크박스출력 선택적현상)
            _IsSelDel = true;
            gridSelDel.Visibility = Visibility.Visible;
            foreach (Chat item in chatCollection)
            {
                item.IsDeleteMode = true;
            }
        }

        private void itemAllDel_Click(object sender, RoutedEventArgs e)
        { // 대화내용 전체 삭제
            try
            {
                // Only Cancel aborts. Any other dialog result goes on to delete the whole room's
                // history.
                if (MsgBox.Show(String.Empty, Properties.Resources.MsgBox_Delete_All, MsgBoxForm.MsgShow.OkOrCancel, m_parent) == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }
                AllChatDelete();
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("itemAllDel_Click", "Error", ex);
            }
        }

        /// <summary>
        /// Collects the chats whose IsSelDel flag was set by the checkbox handlers. With none
        /// checked it shows a notice and stays in delete mode. Otherwise it confirms, deletes
        /// through DeleteChat and leaves delete mode.
        /// </summary>
        private void btnDel_Click(object sender, RoutedEventArgs e)
        { // 선택 삭제컨트롤 - 삭제
            try
            {
                List<Chat> chats = chatCollection.Where(c => c.IsSelDel).ToList();
                if (chats.Count > 0)
                {
                    if (MsgBox.Show(String.Empty, Properties.Resources.MsgBox_SelectedChat_Delete, MsgBoxForm.MsgShow.OkOrCancel, m_parent) == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return;
                    }

                    DeleteChat(chats);

                    // Reuses the cancel handler to leave delete mode. It passes nulls because that
                    // handler never reads its arguments.
                    btnCancel_Click(null, null);
                }
                else
                {
                    MsgBox.Show(string.Empty, Properties.Resources.MsgBox_Select_To_Delete, MsgBoxForm.MsgShow.Ok, m_parent);
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("btnDel_Click", "Error", ex);
            }
        }

        /// <summary>
        /// Leaves delete mode by reversing what itemSelDel_Click set: _IsSelDel, the bar's
        /// visibility, and IsDeleteMode on each chat.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        { // 선택 삭제컨트롤 - 취소
            try
            {
                _IsSelDel = false;
                gridSelDel.Visibility = Visibility.Collapsed;
                foreach (Chat item in chatCollection)
                {
                    item.IsDeleteMode = false;
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("btnCancel_Click", "Error", ex);
            }
        }

        private void chkDelte_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                CheckBox chkbox = sender as CheckBox;
                if (chkbox != null)
                {
                    // The checkbox sits in the item template, so its DataContext is the Chat of
                    // its row. The IsSelDel flag set here is what btnDel_Click filters on.
                    Chat Chat = chkbox.DataContext as Chat;
                    Chat.IsSelDel = true;
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("chkDel_Checked", "Error", ex);
            }
        }

        private void chkDelte_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                CheckBox chkbox = sender as CheckBox;
                if (chkbox != null)
                {
                    // Clears the row's IsSelDel flag so btnDel_Click skips this chat.
                    Chat Chat = chkbox.DataContext as Chat;
                    Chat.IsSelDel = false;
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("chkDelte_Unchecked", "Error", ex);
            }
        }

        #endregion

        public void SetEmoticon(string emoticonKey)
        {
            // Underscores in the key are turned into hyphens before the preview is built.
            emoticonKey = emoticonKey.Replace("_", "-");
            // The preview is sized to the list's current rendered width. Closing it runs
            // ClearPopupEmoticonArea, and its double-action event sends through the parent's
            // SendTextContent.
            EmoticonPreview item = new EmoticonPreview(emoticonKey, ListViewChat.ActualWidth);
            item.CloseEmoticonPreview += ClearPopupEmoticonArea;
            item.Send_EmoKEY_Double += m_parent.SendTextContent;

            popupEmoticonArea.Children.Add(item);
        }

        public void ClearPopupEmoticonArea()
        {
            // Empties the preview area and clears the parent's pending EmoticonKey so that no
            // emoticon stays attached to the next send.
            popupEmoticonArea.Children.Clear();
            m_parent.EmoticonKey = null;
        }

        /// <summary>
        /// 로딩 컨트롤 표시 여부 설정
        /// </summary>
        /// <param name="bShow"></param>
        public void VisibleLoadingCtrl(bool bShow)
        {
            // When called off the UI thread, the change is posted with BeginInvoke and happens
            // after this method returns. On the UI thread it happens at once.
            if (this.Dispatcher.CheckAccess() == false)
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    LoadingCtrl.Visibility = bShow ? Visibility.Visible : Visibility.Collapsed;
                }));
            }
            else
            {
                LoadingCtrl.Visibility = bShow ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        private void itemDelOnlyMe_Click(object sender, RoutedEventArgs e)
        {
            // Deletes only the list's currently selected message, after OK. It goes through the
            // same DeleteChat path as checkbox deletion, wrapped in a one-item list.
            if (MsgBox.Show(String.Empty, Properties.Resources.나만삭제_안내, MsgBoxForm.MsgShow.OkOrCancel, m_parent) == System.Windows.Forms.DialogResult.OK)
            {
                Chat chat = ListViewChat.SelectedItem as Chat;
                if (chat != null)
                {
                    DeleteChat(new List<Chat>() { chat });
                }
            }
        }

        private async void itemDelCollect_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Chat chat = ListViewChat.SelectedItem as Chat;
                // Adds the selected message's htmlMsg to the chat collection through
                // CommonUtils.CollectMessage. The confirmation box appears only when that call
                // returns true. Any exception is caught with no message shown.
                var res = await CommonUtils.CollectMessage(chat.htmlMsg);
                if (res)
                {
                    MsgBox.Show(String.Empty, Properties.Resources.채팅_모음에_추가되었습니다, MsgBoxForm.MsgShow.Ok);
                }
            }
            catch (Exception ex)
            {
               
            }
        }

        private async void itemForceOut_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (MsgBox.Show(String.Empty, Properties.Resources.대화방_멤버_내보내기_안내, MsgBoxForm.MsgShow.OkOrCancel, m_parent) == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }
                Receiver checkedRecv = null;
                List<BizboxAMultiPopupItem> items = new List<BizboxAMultiPopupItem>();
                // The candidate list leaves out the logged-in user and anyone flagged RoomOwner. A
                // Photo value of the text "null" or "undefined" is passed on as a real null.
                foreach (Receiver recv in RecvCollection.ToList().Where(x => x.empSeq != UserInfo.loginInfo.empSeq))
                {
                    if (recv.RoomOwner == false)
                    {
                        items.Add(new BizboxAMultiPopupItem(recv.empSeq, recv.Name, recv.Dept, recv.Position, (recv.Photo != "null" && recv.Photo != "undefined") ? recv.Photo : null, isChangeRoomOwner: false));
                    }
                }

                BizboxAMultiPopup popup = new BizboxAMultiPopup(items, string.Format(Properties.Resources.내보내기대상감지), false, false);
                // Removing the handler before adding it keeps at most one subscription of
                // TakeRightToParentForm on this popup.
                popup.BeforeChangeRoomOwner -= m_parent.TakeRightToParentForm;
                popup.BeforeChangeRoomOwner += m_parent.TakeRightToParentForm;
                popup.Disappeared += m_parent.ReturnRightFromParentFormAfterWarningWindowClosed;
                popup.Owner = m_parent;
                popup.Show();

                Win_MsgBox.MsgBox.Instance(m_parent);

                // Waits for the popup's answer. "Cancel" aborts, "OK" takes popup.CheckedItem, and
                // any other string is treated as an EmpSeq and looked up in items.
                var key = await popup.GetRequestTask(18);

                // The parent form is given back control right after the popup answers, before the
                // answer is checked, so it is restored on every path out.
                m_parent.ReturnRightFromParentFormAfterWarningWindowClosed(sender, new EventArgs());

                if (key == "Cancel")
                    return;

                if (key == "OK")
                    checkedRecv = popup.CheckedItem as Receiver;
                else
                    checkedRecv = items.Where(x => x.EmpSeq == key).FirstOrDefault() as Receiver;

                // When no member resolves from the answer, the MsgBox_Msg43 message is shown and
                // no request is sent.
                if (checkedRecv == null)
                {
                    MsgBox.Show(string.Empty, Properties.Resources.MsgBox_Msg43, MsgBoxForm.MsgShow.OkOrCancel, m_parent);
                    return;
                }

                // The removal request names the room and both the seq and the name of the member
                // being removed.
                Dictionary<string, string> ReqData = new Dictionary<string, string>();
                ReqData.Add("roomId", RoomId);
                ReqData.Add("outToEmpSeq", checkedRecv.empSeq);
                ReqData.Add("outToEmpName", checkedRecv.Name);

                RoomForceOutRequest req = new RoomForceOutRequest();
                req.SetRoomForceOutRequest(ReqData);

            }
            catch (Exception ex)
            {
                Common.WriteLog("ForceOut", Properties.Resources.MsgBox_Msg43, ex);
            }
        }

        /// <summary>
        /// Works the same way as the member-removal flow, except that the logged-in user is not
        /// filtered out (only members flagged RoomOwner are skipped), and the popup uses its
        /// default options. After the request, the parent also updates its own owner state through
        /// ChangeRoomOwner.
        /// </summary>
        private async void itemChangeRoomOwner_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (MsgBox.Show(String.Empty, Properties.Resources.MsgBox_Msg42, MsgBoxForm.MsgShow.OkOrCancel, m_parent) == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }

                Receiver checkedRecv = null;
                List<BizboxAMultiPopupItem> items = new List<BizboxAMultiPopupItem>();
                foreach (Receiver recv in RecvCollection.ToList())
                {
                    if (recv.RoomOwner == false)
                    {
                        items.Add(new BizboxAMultiPopupItem(recv.empSeq, recv.Name, recv.Dept, recv.Position, (recv.Photo != "null" && recv.Photo != "undefined") ? recv.Photo : null));
                    }
                }

                BizboxAMultiPopup popup = new BizboxAMultiPopup(items, string.Format(Properties.Resources.방장권한변경방법));
                popup.BeforeChangeRoomOwner -= m_parent.TakeRightToParentForm;
                popup.BeforeChangeRoomOwner += m_parent.TakeRightToParentForm;
                popup.Disappeared += m_parent.ReturnRightFromParentFormAfterWarningWindowClosed;
                popup.Owner = m_parent;
                popup.Show();

                Win_MsgBox.MsgBox.Instance(m_parent);

                var key = await popup.GetRequestTask(18);

                m_parent.ReturnRightFromParentFormAfterWarningWindowClosed(sender, new EventArgs());

                if (key == "Cancel")
                    return;

                if (key == "OK")
                    checkedRecv = popup.CheckedItem as Receiver;
                else
                    checkedRecv = items.Where(x => x.EmpSeq == key).FirstOrDefault() as Receiver;

                if (checkedRecv == null)
                {
                    MsgBox.Show(string.Empty, Properties.Resources.MsgBox_Msg43, MsgBoxForm.MsgShow.OkOrCancel, m_parent);
                    return;
                }

                // The request carries the new leader's seq and name under roomLeaderEmpSeq and
                // roomLeaderEmpName.
                Dictionary<string, string> ReqData = new Dictionary<string, string>();
                ReqData.Add("roomId", RoomId);
                ReqData.Add("roomLeaderEmpSeq", checkedRecv.empSeq);
                ReqData.Add("roomLeaderEmpName", checkedRecv.Name);

                RoomOwnerChangeRequest req = new RoomOwnerChangeRequest();
                req.SetRoomOwnerChange(ReqData);
                m_parent.ChangeRoomOwner(checkedRecv.empSeq);
            }
            catch (Exception ex)
            {
                Common.WriteLog("itemChangeRoomOwner_Click", "", ex);
            }
        }

        /// <summary>
        /// A null or empty empSeq leaves all flags unchanged. Otherwise every member's RoomOwner
        /// flag is cleared first, so at most one member ends up flagged. If no member has that seq,
        /// nobody is flagged as owner.
        /// </summary>
        public void SetRoomOwner(string empSeq)
        {
            try
            {
                if (string.IsNullOrEmpty(empSeq))
                {
                    return;
                }

                foreach (Receiver recv in RecvCollection)
                {
                    recv.RoomOwner = false;
                }

                Receiver item = RecvCollection.Where(r => r.empSeq == empSeq).FirstOrDefault();
                if (item != null)
                {
                    item.RoomOwner = true;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Toggles the notice bar between expanded and collapsed. Checked gives an auto-height name
        /// row, notice text up to 70 px, a top-aligned arrow and a 40 px bottom row. Unchecked
        /// gives a zero name row, 28 px text, a centred arrow and no bottom row.
        /// </summary>
        private void btnArrow_Click(object sender, RoutedEventArgs e)
        {
            var bt = sender as System.Windows.Controls.Primitives.ToggleButton;
            if (bt != null)
            {
                try
                {
                    if (bt.IsChecked == true)
                    {
                        // A parameterless GridLength is Auto, so the row sizes to its content.
                        rowExpandEmpName.Height = new GridLength();
                        tbNotice.MaxHeight = 70;
                        btnArrow.Margin = new Thickness(0, 8, 0, 0);
                        btnArrow.VerticalAlignment = VerticalAlignment.Top;
                        rowBottom.Height = new GridLength(40);
                    }
                    else
                    {
                        rowExpandEmpName.Height = new GridLength(0);
                        tbNotice.MaxHeight = 28;
                        btnArrow.Margin = new Thickness(0);
                        btnArrow.VerticalAlignment = VerticalAlignment.Center;
                        rowBottom.Height = new GridLength(0);
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                }
            }
        }

        private void lbNeverSee_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marks the notice as never to be shown again and saves the flag locally.
            // LoadLocalRoomNoticeInfo resets it once the notice id or timestamp changes.
            _roomNoticeInfo.NeverSee = true;
            SaveLocalRoomNoticeInfo();
        }

        private void lbFold_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Folds the notice bar and saves the fold state locally.
            _roomNoticeInfo.IsFold = true;
            SaveLocalRoomNoticeInfo();
        }

        /// <summary>
        /// Applies a pushed notice change. If it concerns the notice shown now and that notice was
        /// turned off or deleted, the bar is hidden. Any active notice (noticeYn "Y", delYn not
        /// "Y") replaces the stored fields and resets the display flags, so a new notice reappears
        /// even after NeverSee. An inactive event for a different notice id only triggers the save
        /// and the refresh.
        /// </summary>
        public void SetRoomNoticeEvent(RoomNoticeInfo noticeInfo)
        {
            if (_roomNoticeInfo.NoticeId == noticeInfo.noticeId)
            {
                if (noticeInfo.noticeYn == "N" || noticeInfo.delYn == "Y")
                {
                    _roomNoticeInfo.IsVisible = false;
                }
            }

            if (noticeInfo.delYn != "Y" && noticeInfo.noticeYn == "Y")
            {
                _roomNoticeInfo.TimeStamp = noticeInfo.timeStamp.ToString();
                _roomNoticeInfo.NoticeId = noticeInfo.noticeId;
                // Mention tokens in the note are turned into plain names before storing.
                _roomNoticeInfo.Note = CommonUtils.GetAtText(noticeInfo.note);
                _roomNoticeInfo.EmpSeq = noticeInfo.empSeq;
                _roomNoticeInfo.IsVisible = true;
                _roomNoticeInfo.IsFold = false;
                _roomNoticeInfo.NeverSee = false;
            }

            // Forwards the event to an open notice window for the same room, if there is one, so
            // both views stay in step.
            RoomNoticeForm form = System.Windows.Forms.Application.OpenForms.OfType<RoomNoticeForm>().Where(f => f.RoomId == noticeInfo.roomId).FirstOrDefault();
            if (form != null)
            {
                form.SetRoomNoticeEvent(noticeInfo);
            }

            SaveLocalRoomNoticeInfo();
            CheckTopNotice();
        }

        private void bdrFoldNotice_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Clicking the folded bar unfolds the notice and saves that state.
            _roomNoticeInfo.IsFold = false;
            SaveLocalRoomNoticeInfo();
        }

        private void SaveLocalRoomNoticeInfo()
        {
            // Nothing is written until a notice id is known, so a room with no notice stores no
            // row.
            if(_roomNoticeInfo != null && _roomNoticeInfo.NoticeId != null)
            {
                DataBase.SaveRoomNoticeInfo(RoomId, _roomNoticeInfo);
            }
        }

        /// <summary>
        /// Restores the user's fold, visibility and never-see choices, but only for the same
        /// notice. _roomNoticeInfo must already hold the current NoticeId and TimeStamp. If either
        /// differs from the stored row, the notice counts as new or edited and is shown unfolded. A
        /// missing row leaves the flags as they are.
        /// </summary>
        private void LoadLocalRoomNoticeInfo()
        {
            NoticeInfo info = DataBase.GetNoticeInfo(RoomId);
            if (info != null)
            {
                if (_roomNoticeInfo.NoticeId != info.NoticeId || _roomNoticeInfo.TimeStamp != info.TimeStamp)
                {
                    _roomNoticeInfo.IsFold = false;
                    _roomNoticeInfo.IsVisible = true;
                    _roomNoticeInfo.NeverSee = false;
                    return;
                }

                _roomNoticeInfo.IsFold = info.IsFold;
                _roomNoticeInfo.IsVisible = info.IsVisible;
                _roomNoticeInfo.NeverSee = info.NeverSee;
            }
        }

        private void itemNotice_Click(object sender, RoutedEventArgs e)
        {
            // The selected chat is read here, before the request is handed to
            // CommonUtils.asyncFunc, so the delegate works on a captured Chat.
            Chat chat = ListViewChat.SelectedItem as Chat;
            if (chat == null)
            {
                return;
            }

            CommonUtils.asyncFunc(() =>
            {
                try
                {
                    Dictionary<string, string> ReqData = new Dictionary<string, string>();
                    ReqData.Add("roomId", RoomId);
                    // The raw content is sent as the note, mention tokens included.
                    // SetRoomNoticeEvent later converts them for display.
                    ReqData.Add("note", chat.content);
                    RoomNoticeAddRequest req = new RoomNoticeAddRequest();
                    req.SetRoomNoticeAdd(ReqData);
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                }
            });
        }

        /// <summary>
        /// Reuses an open notice window for this room, focusing it and jumping to the current
        /// notice. Otherwise it opens a new one owned by the parent and passes the parent's
        /// RoomOwer value.
        /// </summary>
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            RoomNoticeForm form = System.Windows.Forms.Application.OpenForms.OfType<RoomNoticeForm>().Where(f => f.RoomId == RoomId).FirstOrDefault();
            if (form != null)
            {
                form.Focus();
                form.GoToDetailNotice(_roomNoticeInfo);
            }
            else
            {
                new RoomNoticeForm(RoomId, m_parent.RoomOwer, _roomNoticeInfo).Show(m_parent);
            }



        }

        private void rSharingClickRgn_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Chat chat = (sender as Rectangle).DataContext as Chat;
                if (chat != null)
                {
                    var rtcKindStr = Properties.Resources.화면공유;
                    // A contentType of "10" labels the session with the RoomList_VTalk text. Any
                    // other type uses the screen-sharing label.
                    if (chat.contentType == "10")
                    {
                        rtcKindStr = Properties.Resources.RoomList_VTalk;
                    }

                    // Chrome is required because the link is opened by starting Chrome with the
                    // URL as its argument.
                    if (string.IsNullOrEmpty(Common.GetChromePath()))
                    {
                        MsgBox.Show(String.Empty, Properties.Resources.크롬_설치_안내, MsgBoxForm.MsgShow.Ok, m_parent);
                        return;
                    }

                    var openUrl = CysaRex.Info.ProtocolInfo.GetProtocolUrl("P664");
                    if(string.IsNullOrEmpty(openUrl))
                    {
                        MsgBox.Show(String.Empty, $"{rtcKindStr} " + Properties.Resources.유효하지_않은_URL, MsgBoxForm.MsgShow.Ok, m_parent);
                        return;
                    }

                    // A missing or non-string rtcRoomId becomes an empty segment. The value is
                    // percent-escaped, so "a b" becomes "a%20b" in openUrl + "/r/a%20b".
                    var rtcRoomId = Uri.EscapeDataString(chat.link.data["rtcRoomId"] as string ?? string.Empty);
                    string url = openUrl + "/r/" + rtcRoomId;
                    Console.WriteLine(url);

                    var message = $"{rtcKindStr} " + Properties.Resources.대화방참여안내;
                    // For English users the sentence order changes: the prompt text comes first,
                    // then the session label and a question mark.
                    if(UserInfo.loginInfo.nativeLangCode == "en")
                    {
                        message = Properties.Resources.대화방참여안내 + $"{rtcKindStr}" + "?";
                    }

                    if (MsgBox.Show(String.Empty, message, MsgBoxForm.MsgShow.OkOrCancel, m_parent) == System.Windows.Forms.DialogResult.OK)
                    {
                        System.Diagnostics.Process.Start(Common.GetChromePath(), url);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        #region 선택/삭제 처리용

        private void ListViewItem_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Releasing the button over an item ends the drag selection.
            _IsSecting = false;
        }

        /// <summary>
        /// Called for each ListViewItem under the pointer when the mouse is pressed. Secret rooms,
        /// delete mode and a null item select nothing. Without left Shift, the item becomes the
        /// anchor _firstItem, and left Ctrl also toggles it if it is a text chat (contentType "0").
        /// With left Shift and an anchor, every text chat between anchor and item, inclusive, is
        /// selected. Shift with no anchor clears both anchors.
        /// </summary>
        private void SelectListViewItem(ListViewItem item)
        {
            try
            {
                if (m_roomType == RoomType.SecretOne || m_roomType == RoomType.SecretGroup)
                {
                    return;
                }

                if (ListViewChat.Items.OfType<Chat>().Any(c => c.IsDeleteMode == true))
                {
                    return;
                }

                if (item == null)
                {
                    return;
                }

                if (!Keyboard.IsKeyDown(Key.LeftShift))
                {
                    _firstItem = item;

                    if (Keyboard.IsKeyDown(Key.LeftCtrl))
                    {
                        Chat chat = item.DataContext as Chat;
                        // Only contentType "0" messages can be selected. The same rule applies to
                        // range, drag and Ctrl+A selection.
                        if (chat.contentType == "0")
                        {
                            chat.IsSelectedChat = !chat.IsSelectedChat;
                        }
                    }
                }
                else if (Keyboard.IsKeyDown(Key.LeftShift) && _firstItem != null)
                {
                    _lastItem = item;
                    if (_firstItem != _lastItem)
                    {
                        var firstIdx = ListViewChat.Items.IndexOf(_firstItem.DataContext);
                        var lastIdx = ListViewChat.Items.IndexOf(_lastItem.DataContext);
                        // The sign of the index difference picks the loop direction. For example,
                        // anchor 5 and Shift-click at 2 gives a difference of 3, so i runs from 2
                        // to 5 inclusive.
                        if (firstIdx - lastIdx < 0)
                        {
                            // first -> last 순으로 선택
                            for (int i = firstIdx; i < lastIdx + 1; i++)
                            {
                                Chat chat = ListViewChat.Items[i] as Chat;
                                if (chat.contentType == "0")
                                {
                                    chat.IsSelectedChat = true;
                                }
                            }
                        }
                        else if (firstIdx - lastIdx > 0)
                        {
                            // last -> first 순으로 선택
                            for (int i = lastIdx; i < firstIdx + 1; i++)
                            {
                                Chat chat = ListViewChat.Items[i] as Chat;
                                if (chat.contentType == "0")
                                {
                                    chat.IsSelectedChat = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    _firstItem = null;
                    _lastItem = null;
                }
            }
            catch (Exception ex)
            {
                // Any failure also drops the anchors, so a later Shift-click cannot use a stale
                // range.
                _firstItem = null;
                _lastItem = null;
                logger.Error(ex);
            }
        }

        /// <summary>
        /// During a drag selection, once the pointer is more than 10 px vertically from the start
        /// point, wheel events are marked handled so the list does not scroll under the band.
        /// Within 10 px the wheel still scrolls.
        /// </summary>
        protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
        {
            try
            {
                Point curPos = Mouse.GetPosition(ListViewChat);

                // Movement of 10 px or less counts as a click, not a drag. For example, a start at
                // Y 100 and a current Y of 108 returns here.
                if (_startPos == curPos || Math.Abs(_startPos.Y - curPos.Y) <= 10)
                {
                    return;
                }

                if (_IsSecting)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            try
            {
                Point curPos = Mouse.GetPosition(ListViewChat);

                if (_startPos == curPos || Math.Abs(_startPos.Y - curPos.Y) <= 10)
                {
                    return;
                }

                // Outside the 10 px dead zone, SetRegion redraws the band only while a selection
                // press is active.
                if (_IsSecting)
                {
                    SetRegion();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);
            try
            {
                // Presses on a Rectangle that is not bound to a Chat and is templated by a Thumb
                // do not start a selection, so the scrollbar can still be dragged.
                if (e.OriginalSource is Rectangle
                    && (e.OriginalSource as Rectangle).DataContext is Chat == false
                    && (e.OriginalSource as Rectangle).TemplatedParent is System.Windows.Controls.Primitives.Thumb)
                {
                    _IsSecting = false;
                    return;
                }

                Point currPos = Mouse.GetPosition(ListViewChat);
                _IsSecting = true;

                // Without left Ctrl, earlier selections are cleared so that the press starts
                // fresh.
                if (!Keyboard.IsKeyDown(Key.LeftCtrl))
                {
                    ListViewChat.Items.OfType<Chat>().Where(c => c.IsSelectedChat).ToList().ForEach(c => c.IsSelectedChat = false);
                }

                // Holding left Shift keeps the previous start point, so a later drag extends from
                // the old anchor.
                if (!Keyboard.IsKeyDown(Key.LeftShift))
                    _lastPos = _startPos = currPos;

                // A 1 px tall strip across the list's full width at the pointer's Y finds the item
                // under the cursor whatever its horizontal position.
                RectangleGeometry regionGeom = new RectangleGeometry(new Rect(
                    0, currPos.Y, ListViewChat.RenderSize.Width, 1));

                // The result callback only continues. The real work is done in
                // TouchHitTestFilterFunc, which runs SelectListViewItem on each ListViewItem it
                // meets.
                HitTestResultCallback myHitTestResult = delegate (HitTestResult result)
                {
                    return HitTestResultBehavior.Continue;
                };

                VisualTreeHelper.HitTest(
                    ListViewChat,
                    new HitTestFilterCallback(TouchHitTestFilterFunc),
                    myHitTestResult,
                    new GeometryHitTestParameters(regionGeom));
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _IsSecting = false;
            }
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            _IsSecting = false;
        }

        /// <summary>
        /// Runs on key release, so left Ctrl must still be held when C or A is released.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);

            try
            {
                // Ctrl + C : 대화내용 복사
                if (Keyboard.IsKeyDown(Key.LeftCtrl) && e.Key == Key.C)
                {
                    // Lines follow the list's item order, not the order of clicks. Each reads as
                    // date, time, sender name and content, with mention tokens converted.
                    IEnumerable<Chat> selectedChats = ListViewChat.Items.OfType<Chat>().Where(c => c.IsSelectedChat);
                    StringBuilder contents = new StringBuilder();
                    foreach (Chat chat in selectedChats)
                    {
                        contents.AppendLine($"{chat.Date} {chat.Time} {chat.sendEmpName} {CommonUtils.GetAtText(chat.content)}");
                    }

                    // An empty selection leaves the clipboard as it was.
                    if (string.IsNullOrEmpty(contents.ToString()))
                    {
                        return;
                    }

                    Clipboard.SetText(contents.ToString());
                }
                // Ctrl + A : 전체 선택
                else if (Keyboard.IsKeyDown(Key.LeftCtrl) && e.Key == Key.A)
                {
                    // Ctrl+A selects every text message (contentType "0") in the list.
                    IEnumerable<Chat> selectedChats = ListViewChat.Items.OfType<Chat>().Where(c => c.contentType == "0");
                    if (selectedChats != null && selectedChats.Count() > 0)
                    {
                        selectedChats.ToList().ForEach(c => c.IsSelectedChat = true);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Only acts while the left button is down. After the hit test, the current position
        /// becomes _lastPos, which the next move uses to clear the old band.
        /// </summary>
        private void SetRegion()
        {
            try
            {
                if (Mouse.LeftButton == MouseButtonState.Pressed)
                {
                    Point curPos = Mouse.GetPosition(ListViewChat);
                    ThumbHitTest(curPos.Y);

                    _lastPos = curPos;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Builds two full-width bands from _startPos: the previous one to _lastPos and the current
        /// one to y. The top edge is the smaller Y and the height is the absolute difference. For
        /// example, start 100 and y 40 gives top 40 and height 60.
        /// </summary>
        private void ThumbHitTest(double y)
        {
            try
            {
                RectangleGeometry currentGeom = new RectangleGeometry(new Rect(
                    0,
                    _startPos.Y > y ? y : _startPos.Y,
                    ListViewChat.RenderSize.Width,
                    Math.Abs(y - _startPos.Y)));

                RectangleGeometry prevGeom = new RectangleGeometry(new Rect(
                    0,
                    _startPos.Y > _lastPos.Y ? _lastPos.Y : _startPos.Y,
                    ListViewChat.RenderSize.Width,
                    Math.Abs(_lastPos.Y - _startPos.Y)));

                HitTestResultCallback myHitTestResult = delegate (HitTestResult result)
                {
                    return HitTestResultBehavior.Continue;
                };

                // Clearing the previous band before selecting the current one lets a shrinking
                // drag deselect what it leaves. For example, start 100, last 300, now 200: 100 to
                // 300 is cleared, then 100 to 200 is selected again. Doing this in the other order
                // would clear the overlap.
                VisualTreeHelper.HitTest(
                   ListViewChat,
                   new HitTestFilterCallback(UnselectHitTestFilterFunc),
                   myHitTestResult,
                   new GeometryHitTestParameters(prevGeom));

                VisualTreeHelper.HitTest(
                    ListViewChat,
                    new HitTestFilterCallback(SelectHitTestFilterFunc),
                    myHitTestResult,
                    new GeometryHitTestParameters(currentGeom));
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Returning ContinueSkipChildren on a ListViewItem visits each item once and skips its
        /// inner visuals. Other elements are descended into so that nested items can be reached.
        /// </summary>
        public HitTestFilterBehavior TouchHitTestFilterFunc(DependencyObject potentialHitTestTarget)
        {
            if (potentialHitTestTarget is ListViewItem)
            {
                ListViewItem item = potentialHitTestTarget as ListViewItem;
                SelectListViewItem(item);
                return HitTestFilterBehavior.ContinueSkipChildren;
            }
            else
            {
                return HitTestFilterBehavior.Continue;
            }
        }

        /// <summary>
        /// Selects text chats in the band, but not in secret rooms or while the chat is in delete
        /// mode.
        /// </summary>
        public HitTestFilterBehavior SelectHitTestFilterFunc(DependencyObject potentialHitTestTarget)
        {
            if (potentialHitTestTarget is ListViewItem)
            {
                Chat chat = (potentialHitTestTarget as ListViewItem).DataContext as Chat;
                if (m_roomType != RoomType.SecretOne && m_roomType != RoomType.SecretGroup)
                {
                    if (!chat.IsDeleteMode)
                    {
                        if (chat.contentType == "0")
                        {
                            chat.IsSelectedChat = true;
                        }
                    }
                }

                return HitTestFilterBehavior.ContinueSkipChildren;
            }
            else
            {
                return HitTestFilterBehavior.Continue;
            }
        }

        /// <summary>
        /// Clears the selection of every item in the band with no type or room checks. This
        /// includes items kept by Ctrl when the band passes over them.
        /// </summary>
        public HitTestFilterBehavior UnselectHitTestFilterFunc(DependencyObject potentialHitTestTarget)
        {
            if (potentialHitTestTarget is ListViewItem)
            {
                Chat item = (potentialHitTestTarget as ListViewItem).DataContext as Chat;
                item.IsSelectedChat = false;
                return HitTestFilterBehavior.ContinueSkipChildren;
            }
            else
            {
                return HitTestFilterBehavior.Continue;
            }
        }

        #endregion
    }
}
