/*
 * Handles the post box control's keyboard shortcuts, list popups, message font size,
 * reserved-message editing and the withdrawal of sent messages. Most members first find the
 * current tab's Thumb (allChild, recvChild, sendChild, unreadChild, favoriteChild or reservChild,
 * for tabs 0 to 5). They then look up a named part in that Thumb's template, such as "PostList",
 * "contentText" or a button. InCmdKey turns key combinations into a tab change or a click on the
 * button that FindItem returns. m_btnMore is set by PostList_Loaded and read by
 * txtRecvUser_MouseLeftButtonDown, ReadMsg adds to WaitingMsgIds, and the font handlers read and
 * write OptionInfo.MsgFontSize. Network calls run off the UI thread, and VisibleLoadingCtrl passes
 * overlay changes back to the dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Markup;
using CysaRex.DB;
using CysaRex.DB.Org;
using CysaRex.PopupWin;
using CysaRex.Properties;
using CysaRex.Service;
using CysaRex.Service.Http;
using CysaRex.Service.RequestService;
using CysaRex.Service.ResponseService;
using CysaRex.Win_MsgBox;
using CysaRex.Info;
using System.IO;
using System.Windows.Shapes;
using System.Windows.Forms;
using Newtonsoft.Json;
using NLog;

namespace CysaRex.Win_PostBox.Control
{
    public partial class PostBoxControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Returns at once when MenuLinkInfo.UseSMS is false. Otherwise the token request and link
        /// opening are queued on the thread pool, so the calling thread does not wait for the
        /// server round trip.
        /// </summary>
        private void SendSMS(string empSeq)
        {
            if (MenuLinkInfo.UseSMS == false)
                return;

            ThreadPool.QueueUserWorkItem(o =>
            {
              try
              {
                // Picks the first entry in UserInfo.OrgEmpList whose EmpSeq matches, so duplicate
                // entries give one result. When nothing matches, orgEmpL is null and the method
                // ends without sending a request.
                var orgEmpL = UserInfo.OrgEmpList.Where(u => u.EmpSeq == empSeq).GroupBy(x => x.EmpSeq).Select(g => g.FirstOrDefault()).FirstOrDefault();
                if (orgEmpL != null)
                {
                    // mapRequest carries the request fields and mapResponse is filled by
                    // SetMsgLinkToken. Both are local to this work item, so concurrent calls do
                    // not share them.
                    Dictionary<string, string> mapRequest = new Dictionary<string, string>();
                    Dictionary<string, object> mapResponse = new Dictionary<string, object>();
                    mapRequest["langCode"] = UserInfo.loginInfo.nativeLangCode;
                    // linkType "S" here matches the linkType=S query parameter that is put into
                    // the link built below.
                    mapRequest["linkType"] = "S";
                    mapRequest["lSeq"] = "12";
                    // The employee sequence is placed inside a fixed pipe-separated pattern. For
                    // example, EmpSeq "100" gives "|||100|".
                    mapRequest["urlPath"] = string.Format("|||{0}|", orgEmpL.EmpSeq);
                    // When SetMsgLinkToken returns false, no link is opened and nothing is logged
                    // at this point.
                    if (Service.RequestService.MsgLinkTokenRequest.SetMsgLinkToken(mapRequest, mapResponse))
                    {
                        if (mapResponse.ContainsKey("msgLinkTokenResult"))
                        {
                            // The response value is read with an "as" cast. If it is not a
                            // MsgLinkTokenResult, reading ssoToken throws, and the catch below
                            // logs it.
                            var linkResult = mapResponse["msgLinkTokenResult"] as MsgLinkTokenResult;
                            // The link is compDomain followed by "/gw/MsgLogOn.do", with the
                            // ssoToken from the response and the login's groupSeq as query values.
                            Common.SetLink(string.Format("{0}{1}?linkType=S&ssoToken={2}&groupSeq={3}", UserInfo.loginInfo.compDomain, "/gw/MsgLogOn.do", linkResult.ssoToken, UserInfo.loginInfo.groupSeq), false);
                        }
                        else
                            Common.WriteErrorLog("SendSMS", "PostBoxControl", "SetMsgLinkToken response 데이터가 올바르지 않습니다.");
                    }
                }
              }
              catch (Exception ex)
              {
                  // Every exception inside the work item is logged and not rethrown. An unhandled
                  // exception on a thread-pool thread would end the process.
                  Common.WriteErrorLog("SendSMS", GetType().Name, ex);
              }
            });
        }

        /// <summary>
        /// Opens the popup stored in ReceiverDataGrid.Tag next to the selected row. This happens
        /// only when the Tag holds a Popup and exactly one row is selected.
        /// </summary>
        private void RecvList_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var popup = ReceiverDataGrid.Tag as System.Windows.Controls.Primitives.Popup;
            if (popup != null && ReceiverDataGrid.SelectedItems.Count == 1 && ReceiverDataGrid.SelectedIndex > -1)
            {
                // ContainerFromIndex can return null when the row's container has not been
                // generated, for example when the row is virtualized out of view.
                System.Windows.Controls.DataGridRow row = ReceiverDataGrid.ItemContainerGenerator.ContainerFromIndex(ReceiverDataGrid.SelectedIndex) as System.Windows.Controls.DataGridRow;
                popup.PlacementTarget = row;
                // The fixed offsets shift the popup left by 22 and down by 9 from the row it is
                // placed on.
                popup.HorizontalOffset = -22;
                popup.VerticalOffset = 9;
                popup.IsOpen = true;
            }
        }

        /// <summary>
        /// Any key press in the grid closes the popup kept in the grid's Tag, so the popup does not
        /// stay open while the user keeps working in the list. The sender must be a DataGrid, or
        /// reading Tag throws.
        /// </summary>
        private void recvList_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            var popup = (sender as System.Windows.Controls.DataGrid).Tag as System.Windows.Controls.Primitives.Popup;
            if (popup != null && popup.IsOpen)
            {
                popup.IsOpen = false;
            }
        }

        private void recvChild_DragDelta(object sender, DragDeltaEventArgs e)
        {

        }

        private void DockPanel_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void itemHtmlView_Loaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// The menu item's parent ContextMenu is opened on a file ListBox. The selected FileInfo
        /// from that list is passed to ShowDocViewer with "810" and an empty string. Cast failures
        /// throw inside the try and are logged.
        /// </summary>
        private void itemHtmlView_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var parent = (sender as System.Windows.Controls.MenuItem).Parent as System.Windows.Controls.ContextMenu;
                var item = (parent.PlacementTarget as System.Windows.Controls.ListBox).SelectedItem as CysaRex.Service.ResponseService.FileInfo;
                // When nothing is selected in the list, no viewer is opened.
                if (item != null)
                {
                    CysaRex.Service.Common.ShowDocViewer(item, "810", "");
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("itemHtmlView_Click", this.GetType().Name, ex);
            }
        }

        /// <summary>
        /// Saves the grid's Tag ToggleButton in m_btnMore for txtRecvUser_MouseLeftButtonDown. Each
        /// PostList that loads overwrites the field, so it refers to the most recently loaded grid.
        /// </summary>
        private void PostList_Loaded(object sender, RoutedEventArgs e)
        {
            var element = sender as System.Windows.Controls.DataGrid;
            if (element != null)
            {
                m_btnMore = element.Tag as System.Windows.Controls.Primitives.ToggleButton;
            }

            // 통합일정 : 예약발송 보기 컬럼 추가
            if (UserInfo.loginInfo.setupVersionSeq >= 611)
            {
                // Template.FindName only finds parts once the Thumb's template has been applied.
                // If it has not, null comes back and that grid is skipped.
                System.Windows.Controls.DataGrid ReservePostList = this.reservChild.Template.FindName("PostList", reservChild) as System.Windows.Controls.DataGrid;
                if (ReservePostList != null)
                {
                    foreach (System.Windows.Controls.DataGridColumn item in ReservePostList.Columns)
                    {
                        // Columns are matched by SortMemberPath, not by header text, so renaming a
                        // header does not affect this check.
                        if (item.SortMemberPath == "reserveState")
                        {
                            item.Visibility = System.Windows.Visibility.Visible;
                        }
                    }
                }
                ReservePostList = this.sendChild.Template.FindName("PostList", sendChild) as System.Windows.Controls.DataGrid;
                if (ReservePostList != null)
                {
                    foreach (System.Windows.Controls.DataGridColumn item in ReservePostList.Columns)
                    {
                        if (item.SortMemberPath == "reserveYn")
                        {
                            item.Visibility = System.Windows.Visibility.Visible;
                        }
                    }
                }
                ReservePostList = this.allChild.Template.FindName("PostList", allChild) as System.Windows.Controls.DataGrid;
                if (ReservePostList != null)
                {
                    foreach (System.Windows.Controls.DataGridColumn item in ReservePostList.Columns)
                    {
                        if (item.SortMemberPath == "reserveYn")
                        {
                            item.Visibility = System.Windows.Visibility.Visible;
                        }
                    }
                }
            }
        }

        private void txtRecvUser_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Does nothing if no PostList has loaded yet. IsChecked is a nullable bool, so
            // negating a null value leaves it null.
            if (m_btnMore != null)
            {
                m_btnMore.IsChecked = !m_btnMore.IsChecked;
            }
        }

        /// <summary>
        /// Returns the selected MessageInfo of the current tab's PostList. When several rows are
        /// selected, it returns the last MessageInfo in SelectedItems. It returns null when the
        /// tab's TabIndex is not 0 to 5, when nothing is selected, or when an exception is logged.
        /// </summary>
        public CysaRex.Service.ResponseService.MessageInfo GetSelectedMsg()
        {
            try
            {
                System.Windows.Controls.DataGrid ctrlMsgList = null;
                var tabItem = tabControl.SelectedItem as System.Windows.Controls.TabItem;

                System.Windows.Controls.Primitives.Thumb child = null;
                // The switch uses the TabItem's TabIndex property, not its position in tabControl.
                // Each tab's TabIndex must therefore match the Thumb listed for it.
                switch (tabItem.TabIndex)
                {
                    case 0: child = tabItem.FindName("allChild") as System.Windows.Controls.Primitives.Thumb; break;
                    case 1: child = tabItem.FindName("recvChild") as System.Windows.Controls.Primitives.Thumb; break;
                    case 2: child = tabItem.FindName("sendChild") as System.Windows.Controls.Primitives.Thumb; break;
                    case 3: child = tabItem.FindName("unreadChild") as System.Windows.Controls.Primitives.Thumb; break;
                    case 4: child = tabItem.FindName("favoriteChild") as System.Windows.Controls.Primitives.Thumb; break;
                    case 5: child = tabItem.FindName("reservChild") as System.Windows.Controls.Primitives.Thumb; break;
                }
                if(child != null)
                {
                    MessageInfo msg = null;
                    ctrlMsgList = child.Template.FindName("PostList", child) as System.Windows.Controls.DataGrid;
                    // OfType skips any selected item that is not a MessageInfo before Last is
                    // taken.
                    if (ctrlMsgList.SelectedItems.Count > 1)
                    {
                        msg = ctrlMsgList.SelectedItems.OfType<MessageInfo>().Last();
                    }
                    else
                        msg = ctrlMsgList.SelectedItem as MessageInfo;
                    return msg;
                }
            }
            catch (Exception ex)
            {
                this.logger.Error(ex);
            }
            return null;
        }

        /// <summary>
        /// Searches all items of the current tab's PostList, not just the selection, and returns
        /// the first one whose msgId matches. A message shown only in another tab gives null.
        /// </summary>
        public CysaRex.Service.ResponseService.MessageInfo GetMsg(string msgId)
        {
            try
            {
                var tabItem = tabControl.SelectedItem as System.Windows.Controls.TabItem;
                System.Windows.Controls.Primitives.Thumb child = null;
                switch (tabItem.TabIndex)
                {
                    case 0: child = tabItem.FindName("allChild") as System.Windows.Controls.Primitives.Thumb; break;
                    case 1: child = tabItem.FindName("recvChild") as System.Windows.Controls.Primitives.Thumb; break;
                    case 2: child = tabItem.FindName("sendChild") as System.Windows.Controls.Primitives.Thumb; break;
                    case 3: child = tabItem.FindName("unreadChild") as System.Windows.Controls.Primitives.Thumb; break;
                    case 4: child = tabItem.FindName("favoriteChild") as System.Windows.Controls.Primitives.Thumb; break;
                    case 5: child = tabItem.FindName("reservChild") as System.Windows.Controls.Primitives.Thumb; break;
                }
                if(child != null)
                {
                    var ctrlMsgList = child.Template.FindName("PostList", child) as System.Windows.Controls.DataGrid;
                    // This compares msgId with ==, so the match is exact and case-sensitive. A
                    // null msgId matches only items whose msgId is also null.
                    return ctrlMsgList.Items.OfType<MessageInfo>().FirstOrDefault(m => m.msgId == msgId);
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("SelectedMessage", "Error", ex);
            }
            return null;
        }

        /// <summary>
        /// Does nothing for a null or empty id. Otherwise it records the id in WaitingMsgIds, even
        /// when the message is not shown in the current tab. It then marks the message as read only
        /// if GetMsg finds it there.
        /// </summary>
        public void ReadMsg(string msgId)
        {
            if (string.IsNullOrEmpty(msgId))
                return;

            // The Contains check keeps each id in WaitingMsgIds at most once, however often
            // ReadMsg is called with it.
            if (!this.WaitingMsgIds.Contains(msgId))
                this.WaitingMsgIds.Add(msgId);
            
            var msg = GetMsg(msgId);
            if (msg != null)
                msg.readYn = "Y";            
        }

        /// <summary>
        /// 예약메시지 수정(예약취소후 재예약)
        /// 1. 예약취소 - recvDt,updateType=U
        /// 2. recvDt,receiverList를 세팅해서 수정화면을 띄운다.
        /// 3. 완료 버튼을 누르면 서버에 수정해서 전송한다.
        /// 4. 리시버 리스트에서 예외 사용자를 빼내어 보낸다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void itemModify_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Nothing is changed unless the user confirms the prompt with OK.
                if (MsgBox.Show(string.Empty, Properties.Resources.PostBox_MsgBox_Modify_ReservedMsg, MsgBoxForm.MsgShow.OkOrCancel, m_parent) == DialogResult.OK)
                {
                    // When several messages are selected, only the first one in SelectedItems is
                    // modified.
                    MessageInfo selMsg = SelectedMessage().FirstOrDefault();
                    if (selMsg != null)
                    {
                        // When the detail view for the current tab is visible, the user must
                        // re-enter a password. Cancelling the dialog returns silently, and a PW
                        // value different from UserInfo.ENCRYPTED_PWD shows an error and returns
                        // before any request is sent.
                        if (GetMsgDetail(tabControl.SelectedIndex).IsMsgDetail == Visibility.Visible)
                        {
                            var dlg = new CysaRex.PopupWin.PopupPw();
                            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
                            if (!dlg.PW.Equals(UserInfo.ENCRYPTED_PWD))
                            {
                                MsgBox.Show(string.Empty, Properties.Resources.ErrorMsg_ErrorInputPassword, MsgBoxForm.MsgShow.Ok, m_parent);
                                return;
                            }
                        }

                        Dictionary<string, string> mapParams = new Dictionary<string, string>();
                        Dictionary<string, object> mapResult = new Dictionary<string, object>();

                        mapParams["msgId"] = selMsg.msgId;
                        // Status "-1" is sent with the cancel request, and the same value is then
                        // written into the local reserveState.
                        mapParams["status"] = "-1";
                        ReserveMessageStatusRequest req = new ReserveMessageStatusRequest();
                        req.SetReservedMsgCancel(mapParams);
                        selMsg.reserveState = "-1";     // 자신에게 보낸 예약메세지는 실제로 보내지지 않고 서버에서 바로 삭제하고 끝내야하는데
                                                        // 그렇지 않으므로 클라이언트에서 상태코드를 강제로 '예약취소'로 고쳐줌
                        Common.ModifyReservePost(m_parent, Common.GetMsgDetailInfo(selMsg, "5"));
                    }
                }
            }
            catch (DefaultServiceException ex)
            {
                // Service errors show their message and reset the list selection. The two
                // LOGIN_OTHER_DEVICE result codes are the exception: for those, nothing is shown.
                if (ex.ResultCode != ERROR.LOGIN_OTHER_DEVICE && ex.ResultCode != ERROR.LOGIN_OTHER_DEVICE_OLD)
                {
                    MsgBox.Show(string.Empty, ex.Message, MsgBoxForm.MsgShow.Ok, m_parent);
                    ResetSeletedPostList();
                }
            }
            catch (Exception ex)
            {
                // Any other failure shows a fixed English message and resets the list selection as
                // well.
                MsgBox.Show(string.Empty, "Failed to modify message.", MsgBoxForm.MsgShow.Ok, m_parent);
                ResetSeletedPostList();
            }
        }

        /// <summary>
        /// Uses the same TabIndex-to-Thumb mapping as GetSelectedMsg but returns every selected
        /// MessageInfo as a list. The list is empty when nothing is selected. It returns null when
        /// no tab matched or when an exception is logged.
        /// </summary>
        private List<MessageInfo> SelectedMessage()
        {
            try
            {
                System.Windows.Controls.DataGrid ctrlMsgList = null;
                var tabItem = tabControl.SelectedItem as System.Windows.Controls.TabItem;

                System.Windows.Controls.Primitives.Thumb child = null;
                switch (tabItem.TabIndex)
                {
                    case 0: child = tabItem.FindName("allChild") as System.Windows.Controls.Primitives.Thumb; break;
                    case 1: child = tabItem.FindName("recvChild") as System.Windows.Controls.Primitives.Thumb; break;
                    case 2: child = tabItem.FindName("sendChild") as System.Windows.Controls.Primitives.Thumb; break;
                    case 3: child = tabItem.FindName("unreadChild") as System.Windows.Controls.Primitives.Thumb; break;
                    case 4: child = tabItem.FindName("favoriteChild") as System.Windows.Controls.Primitives.Thumb; break;
                    case 5: child = tabItem.FindName("reservChild") as System.Windows.Controls.Primitives.Thumb; break;
                }
                if (child != null)
                {
                    ctrlMsgList = child.Template.FindName("PostList", child) as System.Windows.Controls.DataGrid;
                    return ctrlMsgList.SelectedItems.OfType<MessageInfo>().ToList();
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("SelectedMessage", "Error", ex);
            }
            return null;
        }

        /// <summary>
        /// Opens or closes the font popup placed at the clicked button, so a second click on the
        /// same button closes it.
        /// </summary>
        private void btnFont_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.popText.PlacementTarget = sender as System.Windows.Controls.Button;
            this.popText.IsOpen = !this.popText.IsOpen;
        }

        /// <summary>
        /// radioX1, radioX2 and radioX3 set sizes 12, 14 and 16. radioUser opens the settings form
        /// and returns without applying or saving anything here. For any other name, the size stays
        /// the same, but it is still applied and saved.
        /// </summary>
        private void MsgFontSize_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var selectedButton = sender as System.Windows.Controls.RadioButton;
            if (selectedButton != null)
            {
                if (selectedButton.Name == "radioX1")
                    OptionInfo.MsgFontSize = 12;
                else if (selectedButton.Name == "radioX2")
                    OptionInfo.MsgFontSize = 14;
                else if (selectedButton.Name == "radioX3")
                    OptionInfo.MsgFontSize = 16;
                else if (selectedButton.Name == "radioUser")
                {
                    FormsMgr.MainWindow.OpenSettingForm();
                    return;
                }

                // Applies the new size to every tab's content box first, then stores the settings
                // through DbInsert so the choice persists.
                ChangeMsgFontSize();
                DataBase.DbInsert("ENVIRONMENT_SETTING", DbSelect.Setting);
            }
        }

        /// <summary>
        /// Does the reverse mapping when the popup grid loads. 12, 14 and 16 check the matching
        /// preset, and any other value checks radioUser. For example, a stored size of 13 shows as
        /// the user setting.
        /// </summary>
        private void Grid_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (sender is Grid)
            {
                switch (OptionInfo.MsgFontSize)
                {
                    case 12:
                        this.radioX1.IsChecked = true;
                        break;
                    case 14:
                        this.radioX2.IsChecked = true;
                        break;
                    case 16:
                        this.radioX3.IsChecked = true;
                        break;
                    default:
                        this.radioUser.IsChecked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Copies OptionInfo.MsgFontSize into the "contentText" RichTextBox of each of the six
        /// Thumbs. A Thumb whose template has no such part, or has not been applied yet, is
        /// skipped.
        /// </summary>
        public void ChangeMsgFontSize()
        {
            System.Windows.Controls.RichTextBox contentText = this.reservChild.Template.FindName("contentText", reservChild) as System.Windows.Controls.RichTextBox;
            if (contentText != null)
            {
                contentText.FontSize = OptionInfo.MsgFontSize;
                contentText = null;
            }
            contentText = this.sendChild.Template.FindName("contentText", sendChild) as System.Windows.Controls.RichTextBox;
            if (contentText != null)
            {
                contentText.FontSize = OptionInfo.MsgFontSize;
                contentText = null;
            }
            contentText = this.allChild.Template.FindName("contentText", allChild) as System.Windows.Controls.RichTextBox;
            if (contentText != null)
            {
                contentText.FontSize = OptionInfo.MsgFontSize;
                contentText = null;
            }
            contentText = this.recvChild.Template.FindName("contentText", recvChild) as System.Windows.Controls.RichTextBox;
            if (contentText != null)
            {
                contentText.FontSize = OptionInfo.MsgFontSize;
                contentText = null;
            }
            contentText = this.unreadChild.Template.FindName("contentText", unreadChild) as System.Windows.Controls.RichTextBox;
            if (contentText != null)
            {
                contentText.FontSize = OptionInfo.MsgFontSize;
                contentText = null;
            }
            contentText = this.favoriteChild.Template.FindName("contentText", favoriteChild) as System.Windows.Controls.RichTextBox;
            if (contentText != null)
            {
                contentText.FontSize = OptionInfo.MsgFontSize;
                contentText = null;
            }
        }

        /// <summary>
        /// The tooltip is read from OptionInfo.MsgFontSizeTooltip only when the button loads. A
        /// later change appears only after the button loads again.
        /// </summary>
        private void radioUser_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            this.radioUser.ToolTip = OptionInfo.MsgFontSizeTooltip;
        }

        /// <summary>
        /// Ctrl+F1 to Ctrl+F6 select tabs 0 to 5. Alt+letter clicks a named button in the current
        /// tab, but only when FindItem finds it and it is enabled and visible, so a shortcut cannot
        /// trigger an action the UI hides or disables. Each case is an exact flag combination, so
        /// Ctrl+Shift+F1 matches nothing.
        /// </summary>
        public void InCmdKey(System.Windows.Forms.Keys kData)
        {
            switch (kData)
            {
                case System.Windows.Forms.Keys.F1 | System.Windows.Forms.Keys.Control:
                    tabControl.SelectedIndex = 0;
                    break;
                case System.Windows.Forms.Keys.F2 | System.Windows.Forms.Keys.Control:
                    tabControl.SelectedIndex = 1;
                    break;
                case System.Windows.Forms.Keys.F3 | System.Windows.Forms.Keys.Control:
                    tabControl.SelectedIndex = 2;
                    break;
                case System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Control:
                    tabControl.SelectedIndex = 3;
                    break;
                case System.Windows.Forms.Keys.F5 | System.Windows.Forms.Keys.Control:
                    tabControl.SelectedIndex = 4;
                    break;
                case System.Windows.Forms.Keys.F6 | System.Windows.Forms.Keys.Control:
                    tabControl.SelectedIndex = 5;
                    break;
                case System.Windows.Forms.Keys.H | System.Windows.Forms.Keys.Alt:
                    // The buttons are looked up for each key press, because each tab's Thumb
                    // template has its own instance of the button.
                    ImgButton btnRefPost = this.FindItem("btnRefPost") as ImgButton;
                    if (btnRefPost != null && btnRefPost.IsEnabled && btnRefPost.IsVisible)
                    {
                        Common.InvokeButton(btnRefPost);
                    }
                    break;
                case System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Alt:
                    ImgButton btnSendPost = this.FindItem("btnSendPost") as ImgButton;
                    if (btnSendPost != null && btnSendPost.IsEnabled && btnSendPost.IsVisible)
                    {
                        Common.InvokeButton(btnSendPost);
                    }
                    break;
                // Alt+C depends on the tab. On tab 5 it clicks the cancel-reservation button, on
                // tab 2 it does nothing, and on every other tab it clicks the chat button.
                case System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Alt:
                    if (tabControl.SelectedIndex == 5)
                    {
                        ImgButton btnCancelReserv = this.FindItem("btnCancelReserv") as ImgButton;
                        if (btnCancelReserv != null && btnCancelReserv.IsEnabled && btnCancelReserv.IsVisible)
                        {
                            Common.InvokeButton(btnCancelReserv);
                        }
                    }
                    else if (tabControl.SelectedIndex == 2)
                    {
                        //내가 보낸 메시지함에서는 채팅을 띄우지 않는다
                        return;
                    }
                    else
                    {
                        ImgButton btnChat = this.FindItem("btnChat") as ImgButton;
                        if (btnChat != null && btnChat.IsEnabled && btnChat.IsVisible)
                        {
                            CysaRex.Service.Common.InvokeButton(btnChat);
                        }
                    }
                    
                    break;
                case System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Alt:
                    ImgButton btnReply = this.FindItem("btnReply") as ImgButton;
                    if (btnReply != null && btnReply.IsEnabled && btnReply.IsVisible)
                    {
                        Common.InvokeButton(btnReply);
                    }
                    break;
                case System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Alt:
                    ImgButton btnAllReply = this.FindItem("btnAllReply") as ImgButton;
                    if (btnAllReply != null && btnAllReply.IsEnabled && btnAllReply.IsVisible)
                    {
                        Common.InvokeButton(btnAllReply);
                    }
                    break;
                case System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Alt:
                    ImgButton btnRedsendPost = this.FindItem("btnRedsendPost") as ImgButton;
                    if (btnRedsendPost != null && btnRedsendPost.IsEnabled && btnRedsendPost.IsVisible)
                    {
                        Common.InvokeButton(btnRedsendPost);
                    }
                    break;
                case System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Alt:
                    ImgButton btnFwd = this.FindItem("btnFwd") as ImgButton;
                    if (btnFwd != null && btnFwd.IsEnabled && btnFwd.IsVisible)
                    {
                        Common.InvokeButton(btnFwd);
                    }
                    break;
                case System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Alt:
                    ImgButton btnDel = this.FindItem("btnDel") as ImgButton;
                    if (btnDel != null && btnDel.IsEnabled && btnDel.IsVisible)
                    {
                        Common.InvokeButton(btnDel);
                    }
                    break;
                case System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Alt:
                    ImgButton btnFont = this.FindItem("btnFont") as ImgButton;
                    if (btnFont != null && btnFont.IsEnabled && btnFont.IsVisible)
                    {
                        Common.InvokeButton(btnFont);
                    }
                    break;
                case System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Alt:
                    ImgButton btnPrint = this.FindItem("btnPrint") as ImgButton;
                    if (btnPrint != null && btnPrint.IsEnabled && btnPrint.IsVisible)
                    {
                        Common.InvokeButton(btnPrint);
                    }
                    break;
                case System.Windows.Forms.Keys.M | System.Windows.Forms.Keys.Alt:
                    // Alt+M looks for a ToggleButton and uses InvokeToggleButton, because the
                    // favorite control is typed as a toggle and not as an ImgButton.
                    ToggleButton btnFavoritePost = this.FindItem("btnFavoritePost") as ToggleButton;
                    if (btnFavoritePost != null && btnFavoritePost.IsEnabled && btnFavoritePost.IsVisible)
                    {
                        Common.InvokeToggleButton(btnFavoritePost);
                    }
                    break;
            }
        }

        /// <summary>
        /// Unlike GetSelectedMsg, this switches on tabControl.SelectedIndex, the tab's position. It
        /// returns the named element from that tab's Thumb template. An index outside 0 to 5, or a
        /// name the template lacks, gives null, so callers cast with "as" and check for null.
        /// </summary>
        private object FindItem(string name)
        {
            object child = null;
            switch (tabControl.SelectedIndex)
            {
                case 0:
                    child = allChild.Template.FindName(name, allChild);
                    break;
                case 1:
                    child = recvChild.Template.FindName(name, recvChild);
                    break;
                case 2:
                    child = sendChild.Template.FindName(name, sendChild);
                    break;
                case 3:
                    child = unreadChild.Template.FindName(name, unreadChild);
                    break;
                case 4:
                    child = favoriteChild.Template.FindName(name, favoriteChild);
                    break;
                case 5:
                    child = reservChild.Template.FindName(name, reservChild);
                    break;
                default:
                    child = null;
                    break;
            }
            return child;
        }

        /// <summary>
        /// When the single selected file has fileDelYn "Y", the menu is made transparent and a
        /// notice is shown instead. Otherwise the document-viewer item is set up for the current
        /// selection.
        /// </summary>
        private void ContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            try {
                var element = (sender as System.Windows.Controls.ContextMenu).PlacementTarget as System.Windows.Controls.ListBox;
                var fileInfoList = element.SelectedItems.OfType<CysaRex.Service.ResponseService.FileInfo>();
                // Count is evaluated for the OfType sequence. Only a selection of exactly one
                // FileInfo reaches the deleted-file check.
                if (fileInfoList != null && fileInfoList.Count() == 1)
                {
                    var fileInfo = fileInfoList.FirstOrDefault();
                    if (fileInfo != null)
                    {
                        var context = sender as System.Windows.Controls.ContextMenu;
                        if (fileInfo.fileDelYn == "Y")
                        {
                            // Opacity 0 hides the menu that is already opening without closing it.
                            // The early return leaves the viewer item as it was.
                            context.Opacity = 0;
                            MsgBox.Show(string.Empty, Properties.Resources.삭제된_파일_안내, MsgBoxForm.MsgShow.Ok, m_parent);
                            return;
                        }
                        else
                        {
                            // The opacity is set back to 1 so that a menu hidden for a deleted
                            // file shows again for the next file.
                            context.Opacity = 1;
                        }
                    }
                }

                var listContextMenu = sender as System.Windows.Controls.ContextMenu;
                if(listContextMenu != null)
                {
                    var itemHtmlview = listContextMenu.Items.Cast<System.Windows.Controls.MenuItem>().Where(m => m.Name == "itemHtmlView").FirstOrDefault();
                    // With one item selected, the viewer item is enabled only when
                    // UseMsgFileViewer is on. If the option is off, IsEnabled keeps whatever state
                    // it had. With more or fewer items selected, it is always disabled.
                    if(element.SelectedItems.Count == 1) // 문서뷰어는 단일선택의 경우만
                    {
                        if (OptionInfo.UseMsgFileViewer)
                        {
                            itemHtmlview.IsEnabled = true;
                        }

                        var selFile = element.SelectedItem as CysaRex.Service.ResponseService.FileInfo;
                        // The extension must exactly match one of these lowercase strings. For
                        // example, "docx" shows the viewer item, while "DOCX" or "pdf" collapses
                        // it.
                        var supportFormat = new string[] { "hwp", "doc", "docx", "ppt", "pptx", "xls", "xlsx" };
                        if (!supportFormat.Contains(selFile.fileExtsn))
                        {
                            itemHtmlview.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            itemHtmlview.Visibility = Visibility.Visible;
                        }
                    }
                    else
                    {
                        itemHtmlview.IsEnabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("ContextMenu_Opened", this.GetType().Name, ex);
            }
        }

        #region LoadingCtrl
        /// <summary>
        /// Can be called from any thread. Off the UI thread, the change is posted with BeginInvoke
        /// and the method returns before the overlay has actually changed.
        /// </summary>
        public void VisibleLoadingCtrl(bool bShow)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        this.LoadingCtrl.Visibility = bShow ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                    }));
                return;
            }
            this.LoadingCtrl.Visibility = bShow ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }
        #endregion

        /// <summary>
        /// Plays a 1500 ms animation on the button and then checks the selected message. The
        /// message is then withdrawn through SetWithDrawn. On success, a copy carrying the current
        /// user's sender details is sent through Send2Request with pageUrl "withDrawn", and the
        /// detail view is reopened and all lists are refreshed.
        /// </summary>
        private async void btnMsgWithDraw_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ImgButton btnMsgWithDraw = this.FindItem("btnMsgWithDraw") as ImgButton;
                // Turning off hit testing blocks repeat clicks during the animation. If the button
                // is not found in the current tab, this throws, and the catch below does the
                // cleanup.
                btnMsgWithDraw.IsHitTestVisible = false;
                string originalImage = "/CysaRex;component/Images/pop_mail_icon26_ov.png";
                string loadingImageName = "OutboxWithDrawl";
                string loadingImage = "/CysaRex;component/Images/" + loadingImageName + ".gif";

                btnMsgWithDraw.Img.Source = new BitmapImage(new Uri(loadingImage, UriKind.Relative));
                await Task.Delay(1500);                
                btnMsgWithDraw.Img.Source = new BitmapImage(new Uri(originalImage, UriKind.Relative));
                btnMsgWithDraw.IsHitTestVisible = true;
                MessageInfo selectedMessage = this.GetSelectedMsg();
                if (selectedMessage != null && selectedMessage.msgId != null)
                {
                    // 불완전한 멀티캐스트 회수 기능 여부 확인 
                    if (selectedMessage.sendRetreat == "-1" && selectedMessage.receiverBox == "3" && (selectedMessage.retractType == "2"))
                    {
                        var result = MsgBox.Show("", MessageBoxButtons.OK, Properties.Resources.ErrorMsg_Incomplete_Recall, MsgBoxForm.MessageBoxIcon.Error);
                        return;
                    }
                    // 대량메일 sms 발송시 회수처리확인후 회수처리
                    if (selectedMessage.smsRetractYn == "Y")
                    {
                        string content = String.Format(Properties.Resources.Recall_Sms_alert, selectedMessage.sendUserName, selectedMessage.sendRetreatDt);
                        var resultDialog = MsgBox.Show("", MessageBoxButtons.OKCancel, content, MsgBoxForm.MessageBoxIcon.Error);
                        if (resultDialog != DialogResult.OK)
                        {
                            return;
                        }
                    }
                    CysaRex.Service.RequestService.MessagesRequest req = new CysaRex.Service.RequestService.MessagesRequest();
                    // Only when SetWithDrawn returns true is the local state changed and the
                    // follow-up message sent. If it returns false, the handler simply ends.
                    if (req.SetWithDrawn(selectedMessage))
                    {
                        selectedMessage.contentYn = "Y";
                        // Setting sendRetreat to "-1" means a later click on the same message is
                        // stopped by the earlier check whenever receiverBox and retractType also
                        // match.
                        selectedMessage.sendRetreat = "-1";

                        // The sender fields below are written to the object returned by Clone and
                        // not to selectedMessage.
                        var sendMsgInfo = selectedMessage.Clone() as MessageInfo;

                        // The clone's receiver field is replaced by its receiverName value.
                        sendMsgInfo.receiver = sendMsgInfo.receiverName;
                        sendMsgInfo.lastDate = Service.Common.GetDateTimeString(DateTime.Now);
                        sendMsgInfo.senderName = UserInfo.loginInfo.userName;
                        sendMsgInfo.senderNameEng = UserInfo.loginInfo.userNameEng;
                        sendMsgInfo.senderJobTitleCode = UserInfo.loginInfo.jobTitleCode;
                        sendMsgInfo.senderJobTitleName = UserInfo.loginInfo.jobTitleName;
                        sendMsgInfo.senderJobTitleNameEng = UserInfo.loginInfo.jobTitleNameEng;
                        sendMsgInfo.senderPositionCode = UserInfo.loginInfo.positionCode;
                        sendMsgInfo.senderPositionName = UserInfo.loginInfo.positionName;
                        sendMsgInfo.senderPositionNameEng = UserInfo.loginInfo.positionNameEng;
                        sendMsgInfo.profileImagePath = UserInfo.loginInfo.profileImagePath;

                        // The path is DefaultDbPath, compSeq, ENCRYPTED_EMAIL, "pic", then "mg_"
                        // plus senderProfileFile. For example, "a.png" gives ...\pic\mg_a.png. The
                        // path is built before senderProfileFile may be cleared.
                        string saveFilePath = System.IO.Path.Combine(OptionInfo.DefaultDbPath, UserInfo.loginInfo.compSeq, UserInfo.ENCRYPTED_EMAIL, "pic", String.Concat("mg_", sendMsgInfo.senderProfileFile));

                        // With UseExtProfileImageLocal on, photoFileName gets the "mg_" name. If
                        // that file is missing, senderProfileFile is cleared and both image sizes
                        // are downloaded. With the option off, both file names are cleared.
                        if (OptionInfo.UseExtProfileImageLocal == true)
                        {
                            sendMsgInfo.photoFileName = String.Concat("mg_", sendMsgInfo.senderProfileFile);
                            if (!System.IO.File.Exists(saveFilePath))
                            {
                                sendMsgInfo.senderProfileFile = string.Empty;
                                FileLoadRequest reqFile = new FileLoadRequest();
                                Dictionary<string, string> body = new Dictionary<string, string>();
                                body["pickPath"] = sendMsgInfo.senderProfileImagePath;
                                body["pickFile"] = sendMsgInfo.senderProfileImageFile;
                                // The thumbnail and the original image are fetched one after
                                // another, and each is awaited before the profile image is loaded
                                // again.
                                await reqFile.FileRequest(body, UserInfo.loginInfo.domainUrl + Service.RequestService.ProfileImageRequest.thumbnailImagePath, sendMsgInfo.senderEmpSeq);
                                await reqFile.FileRequest(body, UserInfo.loginInfo.domainUrl + Service.RequestService.ProfileImageRequest.originalImagePath, sendMsgInfo.senderEmpSeq);

                                // The image is loaded for the logged-in user's own EmpSeq and
                                // profileImagePath, not for the sender of the cloned message.
                                UserInfo.LoadProfileImage(new EmpInfo() { EmpSeq = UserInfo.loginInfo.empSeq, profileImagePath = UserInfo.loginInfo.profileImagePath });
                            }
                        }
                        else
                        {
                            sendMsgInfo.photoFileName = "";
                            sendMsgInfo.senderProfileFile = "";
                        }

                        Send2Request md = new Send2Request();
                        md.body = new Dictionary<string, object>();
                        md.body["msgInfo"] = new MessageDetailInfo(sendMsgInfo);
                        md.body["editor_data"] = sendMsgInfo.content;
                        md.body["pageUrl"] = "withDrawn";
                        // The loading overlay is shown only while sendMessage runs through
                        // Task.Run, which keeps the UI thread free during the request.
                        this.VisibleLoadingCtrl(true);
                        await Task.Run(() => md.sendMessage());
                        md.body["msgData"] = md.body["editor_data"];
                        // The body's "sender" value becomes "0" when sendMsgInfo.sender is "Y",
                        // and "1" for any other value, including null.
                        if (sendMsgInfo.sender == "Y")
                        {
                            md.body["sender"] = "0";
                        }
                        else
                        {
                            md.body["sender"] = "1";
                        }
                        // After sending, the overlay is hidden, the detail view is shown again for
                        // the same sender, and every list is refreshed.
                        this.VisibleLoadingCtrl(false);
                        this.btnViewMessageDetail_Click(sender, e);
                        this.OnRelayCommand("refreshAll", null);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure does the same cleanup as success: it hides the overlay, refreshes
                // all lists and reopens the detail view. No message is shown and nothing is logged
                // here.
                this.VisibleLoadingCtrl(false);
                this.OnRelayCommand("refreshAll", null);
                this.btnViewMessageDetail_Click(sender, e);
            }
        }

        private void PostList_SizeChanged(object sender, SizeChangedEventArgs e)
        {
        }

        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
          
        }
    }
}
