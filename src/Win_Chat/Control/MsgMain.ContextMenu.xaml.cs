/*
 * Handles the context menu, popups and click regions on messages and receivers in the chat view.
 * Forwarding checks the size and extension options before a room-picker dialog. It then routes the
 * chat to a group or one-on-one forward, or to an already open room window. The document-link,
 * mail and SMS actions request a message link token on a thread-pool thread and open a logon URL
 * built from the returned ssoToken. Receiver popup buttons close the popup kept in their Tag
 * before acting on the bound Receiver. Menu handlers read ListViewChat.SelectedItem, which
 * txtContent_PreviewMouseDown sets, and cm_Opened switches named menu items on the selected chat
 * and the option flags.
 */
using CysaRex.Info;
using CysaRex.Item;
using CysaRex.Service;
using CysaRex.Service.RequestService;
using CysaRex.Service.ResponseService;
using CysaRex.Win_Add.Control;
using CysaRex.Win_Chat.Control;
using CysaRex.Win_Ladder;
using CysaRex.Win_MsgBox;
using CysaRex.Win_PostBox.Control;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Shapes;

namespace CysaRex.Win_Chat.Control
{
    /// <summary>
    /// MsgMain.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MsgMain : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        /// <summary>
        /// Forwards the Chat bound to the clicked menu item. It stops with a message box when the
        /// file is over the size limit or breaks the extension rule, and it does nothing unless the
        /// room dialog returns OK.
        /// </summary>
        private void itemFwdRoom_Click(object sender, RoutedEventArgs e)
        {
            MenuItem item = sender as MenuItem;
            if (item == null) { return; }

            Chat chat = item.DataContext as Chat;

            int maxFileSize = CysaRex.Info.OptionInfo.SayLimitedSizePerUnit;
            // The option is in megabytes and is compared with lFileSize in bytes. With a value of
            // 10 the limit is 10 * 1024 * 1024 = 10485760, so a file of 10485761 bytes is refused.
            // A value of 0 or below turns the check off.
            if (maxFileSize > 0 && chat.lFileSize > (maxFileSize * 1024 * 1024))
            {
                MsgBox.Show(string.Empty, string.Format(CysaRex.Properties.Resources.MsgBox_Cannot_Forwarding_OvereatFile, maxFileSize), MsgBoxForm.MsgShow.Ok, this.m_parent);
                return;
            }

            bool isFile = chat.IsFile;
            // IsSayExtLimit picks the meaning of SayExtensionList: true makes it a block list,
            // false makes it an allow list. In block mode with list {"exe"}, a file "EXE"
            // lowercases to "exe" and is refused. In allow mode, "pdf" is refused when it is not
            // listed. Only the file extension is lowercased, so entries in the list match only if
            // they are stored in lowercase.
            if (CysaRex.Info.OptionInfo.UseSayExtensionRule && isFile)
            {
                string text = chat.fileExtsn.ToLower();

                bool islimited = OptionInfo.IsSayExtLimit;
                bool ext = CysaRex.Info.OptionInfo.SayExtensionList.Any((string f) => f == text);
                if ((islimited && ext) || (!islimited && !ext))
                {
                    // The heading and label depend on the mode, and the whole extension list is
                    // joined with ", " so the user sees what is blocked or allowed.
                    MsgBox.Show(string.Empty, string.Format("{0}\n[{1}: {2}]", (
                        OptionInfo.IsSayExtLimit ? "! " + CysaRex.Properties.Resources.제한된_확장자 : "! " + CysaRex.Properties.Resources.허용되지_않은_확장자),
                        (OptionInfo.IsSayExtLimit ? CysaRex.Properties.Resources.제한확장자 : CysaRex.Properties.Resources.허용확장자),
                        string.Join(", ", CysaRex.Info.OptionInfo.SayExtensionList)), MsgBoxForm.MsgShow.Ok, this.m_parent);
                    return;
                }
            }
            CysaRex.Win_Fwd.FwdRoomListForm dialog = new CysaRex.Win_Fwd.FwdRoomListForm();
            // FwdRoomListForm is a WinForms dialog owned by m_parent, so the comparison is with
            // System.Windows.Forms.DialogResult.OK.
            bool fwd = dialog.ShowDialog(this.m_parent) == System.Windows.Forms.DialogResult.OK;
            if (fwd)
            {
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                Dictionary<string, object> resultValues = new Dictionary<string, object>();
                string currSelectedRoomId = dialog.SelectedRoomInfo.roomId;

                ChattingRoom roomWin = CysaRex.Service.Common.GetChattingRoom(currSelectedRoomId);

                // With no open window for the room, the chat is sent directly by room type: "2"
                // goes to the group path and "1" to the one-on-one path. Any other type forwards
                // nothing.
                if (roomWin == null)
                {
                    if (dialog.SelectedRoomInfo.roomType == "2")
                    {
                        FwdChatGroup(chat, currSelectedRoomId, dialog.SelectedRoomInfo.receiver);
                    }
                    else if (dialog.SelectedRoomInfo.roomType == "1")
                    {
                        FwdChatOneOnOne(chat, currSelectedRoomId, dialog.SelectedRoomInfo.receiver);
                    }
                }
                else
                {
                    // A minimized room window is restored first: Maximized when its btnWinState is
                    // checked, otherwise Normal. From another thread this is posted with
                    // BeginInvoke, which returns at once, so FwdRoom can start before the window
                    // has been restored.
                    if (roomWin.WindowState == System.Windows.Forms.FormWindowState.Minimized)
                    {
                        if (roomWin.InvokeRequired)
                        {
                            roomWin.BeginInvoke(new System.Action(() =>
                            {
                                roomWin.WindowState = roomWin.btnWinState.Checked ? System.Windows.Forms.FormWindowState.Maximized : System.Windows.Forms.FormWindowState.Normal;
                                roomWin.Activate();
                            }));
                        }
                        else
                        {
                            roomWin.WindowState = roomWin.btnWinState.Checked ? System.Windows.Forms.FormWindowState.Maximized : System.Windows.Forms.FormWindowState.Normal;
                            roomWin.Activate();
                        }

                        // Whether or not the window was minimized, the forward goes through
                        // FwdRoom with the open room's id.
                        FwdRoom(chat, currSelectedRoomId);
                    }
                    else
                    {
                        if (roomWin.InvokeRequired)
                        {
                            roomWin.BeginInvoke(new System.Action(roomWin.Activate));
                        }
                        else
                        {
                            roomWin.Activate();
                        }

                        FwdRoom(chat, currSelectedRoomId);
                    }
                }
            }
        }


        /// <summary>
        /// Finds the chat by id in chatCollection. _roomId and _timeStamp are only logged. The view
        /// scrolls to the bottom first and then brings the target into view. When the target is not
        /// loaded, it only scrolls to the bottom.
        /// </summary>
        public void MoveSearchChat(string _chatId, string _roomId, string _timeStamp)
        {
            Common.WriteInfoLog("MoveSearch", string.Format("_chatId: {0}, _roomId: {1}, _timestamp: {2}", _chatId, _roomId, _timeStamp));

            Chat target = this.chatCollection.GetItem(_chatId);
            if (target != null)
            {
                // Flags the target when it is the last-read chat, so its binding can show that
                // marker.
                if (target.chatId == LastReadChatID)
                    target.IsLastReadChat = true;

                ScrollChat.ScrollToBottom();
                ListViewChat.ScrollIntoView(target);
            }
            else
            {
                Common.WriteInfoLog("MoveSearchChat", "can`t find target chat~!!!!");
                ScrollChat.ScrollToBottom();

            }
        }

        /// <summary>
        /// IsRefRoom is set before SetSearchChat runs, so that call already sees the flag.
        /// </summary>
        public void MoveSepcialChat(string _chatId, string _roomId, string _timeStamp)
        {
            this.IsRefRoom = true;
            SetSearchChat(_chatId, _roomId, _timeStamp);

        }

        private void ScrollToSelected(ListView list, object selected)
        {
        }

        /// <summary>
        /// Opens the link stored on a message. The token request runs on a thread-pool thread so
        /// the UI is not blocked. selectChat is captured by the closure.
        /// </summary>
        private void btnDocLink_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;

            Chat selectChat = btn.DataContext as Chat;
            if (selectChat == null) { return; }

            ThreadPool.QueueUserWorkItem((object o) =>
            {
                try
                {
                    Dictionary<string, string> parameters = new Dictionary<string, string>();
                    Dictionary<string, object> resultValues = new Dictionary<string, object>();

                    // Common token parameters. seq and subSeq are copied only when link.data holds
                    // those keys; a non-string value becomes null through the as cast.
                    parameters["langCode"] = UserInfo.loginInfo.nativeLangCode;
                    parameters["linkType"] = "E";
                    parameters["lSeq"] = "0";
                    parameters["eventType"] = selectChat.link.eventType;
                    parameters["eventSubType"] = selectChat.link.eventSubType;
                    if (selectChat.link.data != null && selectChat.link.data.ContainsKey("seq")) { parameters["seq"] = selectChat.link.data["seq"] as string; }
                    if (selectChat.link.data != null && selectChat.link.data.ContainsKey("subSeq")) { parameters["subSeq"] = selectChat.link.data["subSeq"] as string; }

                    // For sub type "ED001", urlPath is built from artNo and dir_cd. For example,
                    // artNo 12 and dir_cd A give "/viewPost.do?artNo=12&dir_cd=A". Every other sub
                    // type sends link.url and uses viewType as linkType. A missing key here
                    // throws, and the general catch below reports it.
                    switch (selectChat.link.eventSubType)
                    {
                        case "ED001":
                            parameters["urlPath"] = string.Format("/viewPost.do?artNo={0}&dir_cd={1}", selectChat.link.data["artNo"], selectChat.link.data["dir_cd"]);
                            parameters["linkType"] = "E";
                            break;

                        default:
                            parameters["urlPath"] = selectChat.link.url;
                            parameters["linkType"] = selectChat.link.viewType;
                            break;
                    }

                    // A false return leaves nothing opened and nothing shown. A true return
                    // without "msgLinkTokenResult" raises OnlyLogException, which is only logged.
                    if (MsgLinkTokenRequest.SetMsgLinkToken(parameters, resultValues))
                    {
                        if (resultValues.ContainsKey("msgLinkTokenResult"))
                        {
                            MsgLinkTokenResult result = resultValues["msgLinkTokenResult"] as MsgLinkTokenResult;

                            // The opened address is compDomain + "/gw/MsgLogOn.do" with a fixed
                            // linkType=E, the returned ssoToken and the user's groupSeq. It does
                            // not depend on the linkType sent in parameters.
                            Common.SetLink(string.Format("{0}{1}?linkType=E&ssoToken={2}&groupSeq={3}", UserInfo.loginInfo.compDomain, "/gw/MsgLogOn.do", result.ssoToken, UserInfo.loginInfo.groupSeq), false);
                        }
                        else
                        {
                            throw new OnlyLogException("SetMsgLinkToken response 데이터가 올바르지 않습니다.");
                        }
                    }
                }
                catch (DefaultServiceException se)
                {
                    // These handlers run on the worker thread. DefaultServiceException and any
                    // other exception are logged and shown to the user, while OnlyLogException is
                    // only logged.
                    Common.WriteErrorLog("btnDocLink_Click(Default)", GetType().Name, se);
                    MsgBox.Show(string.Empty, se.Message, MsgBoxForm.MsgShow.Ok, this.m_parent);
                }
                catch (OnlyLogException se)
                {
                    Common.WriteErrorLog("btnDocLink_Click", GetType().Name, se);
                }
                catch (Exception se)
                {
                    Common.WriteErrorLog("btnDocLink_Click", GetType().Name, se);
                    MsgBox.Show(string.Empty, se.Message, MsgBoxForm.MsgShow.Ok, this.m_parent);
                }
            });

        }

        /// <summary>
        /// Builds a one-member recipient list of InfoType "u" from the employee seq and name. It
        /// hands this list to Common.ShowRecvPost with the result of Common.GetCheckPost() and
        /// m_parent as owner.
        /// </summary>
        private void SetPost(string empSeq, string empNm)
        {
            Common.ShowRecvPost(Common.GetCheckPost(), this.m_parent, new List<MemberInfo>
            {
                new MemberInfo
                {
                    InfoType = "u",
                    InfoSeq = empSeq,
                    InfoNm = empNm
                }
            });
        }

        /// <summary>
        /// Every receiver popup button keeps its Popup in Tag. The popup is closed first so it does
        /// not stay open over what the action opens next.
        /// </summary>
        private void sendInfoPost_Click(object sender, RoutedEventArgs e)
        {
            ImgButton btn = sender as ImgButton;
            System.Windows.Controls.Primitives.Popup popup = btn.Tag as System.Windows.Controls.Primitives.Popup;
            if (popup.IsOpen)
            {
                popup.IsOpen = false;
            }

            if (btn.DataContext is Receiver)
            {
                Receiver recvInfo = btn.DataContext as Receiver;
                SetPost(recvInfo.empSeq, recvInfo.empName);
            }
        }

        private void sendInfoChat_Click(object sender, RoutedEventArgs e)
        {
            ImgButton btn = sender as ImgButton;
            System.Windows.Controls.Primitives.Popup popup = btn.Tag as System.Windows.Controls.Primitives.Popup;
            if (popup.IsOpen)
            {
                popup.IsOpen = false;
            }

            if (btn.DataContext is Receiver)
            {
                Receiver recvInfo = btn.DataContext as Receiver;
                // Does nothing for the logged-in user's own entry, so no chat is started with
                // oneself.
                if (recvInfo == null || recvInfo.empSeq == UserInfo.loginInfo.empSeq) { return; }

                SetChatFromEmp(recvInfo.empSeq, recvInfo.empName, recvInfo.positionName);
            }
        }

        private void sendInfoMail_Click(object sender, RoutedEventArgs e)
        {
            ImgButton btn = sender as ImgButton;
            System.Windows.Controls.Primitives.Popup popup = btn.Tag as System.Windows.Controls.Primitives.Popup;
            if (popup.IsOpen)
            {
                popup.IsOpen = false;
            }

            if (btn.DataContext is Receiver)
            {
                Receiver recvInfo = btn.DataContext as Receiver;

                // The mail link token is fetched on a thread-pool thread. Exceptions here are only
                // logged.
                ThreadPool.QueueUserWorkItem((object o) =>
                {
                  try
                  {
                    Dictionary<string, string> parameters = new Dictionary<string, string>();
                    Dictionary<string, object> resultValues = new Dictionary<string, object>();

                    parameters["langCode"] = UserInfo.loginInfo.nativeLangCode;
                    parameters["linkType"] = "P";
                    parameters["lSeq"] = "0";
                    // linkType "P" with lSeq "0". The target is the mail-compose page on
                    // emailDomain, addressed to the receiver's email.
                    parameters["urlPath"] = UserInfo.loginInfo.emailDomain + "writeMailViewApi.do?kind=to&to=" + recvInfo.email;

                    if (MsgLinkTokenRequest.SetMsgLinkToken(parameters, resultValues))
                    {
                        if (resultValues.ContainsKey("msgLinkTokenResult"))
                        {
                            MsgLinkTokenResult result = resultValues["msgLinkTokenResult"] as MsgLinkTokenResult;
                            Common.SetLink(string.Format("{0}{1}?linkType=P&ssoToken={2}&groupSeq={3}", UserInfo.loginInfo.compDomain, "/gw/MsgLogOn.do", result.ssoToken, UserInfo.loginInfo.groupSeq), false);
                        }
                        else
                        {
                            // Unlike btnDocLink_Click, a token response without a result is logged
                            // here without throwing.
                            Common.WriteErrorLog("sendInfoMail_Click", "MsgMain", "SetMsgLinkToken response 데이터가 올바르지 않습니다.");
                        }
                    }
                  }
                  catch (Exception ex)
                  {
                      Common.WriteErrorLog("sendInfoMail_Click", GetType().Name, ex);
                  }
                });
            }
        }

        /// <summary>
        /// This returns before the popup is closed, so with SMS switched off the popup stays open
        /// and nothing happens.
        /// </summary>
        private void sendInfoSms_Click(object sender, RoutedEventArgs e)
        {
            if (!Info.MenuLinkInfo.UseSMS) { return; }

            ImgButton btn = sender as ImgButton;
            System.Windows.Controls.Primitives.Popup popup = btn.Tag as System.Windows.Controls.Primitives.Popup;
            if (popup.IsOpen)
            {
                popup.IsOpen = false;
            }

            if (btn.DataContext is Receiver)
            {
                Receiver recvInfo = btn.DataContext as Receiver;

                ThreadPool.QueueUserWorkItem((object o) =>
                {
                  try
                  {
                    Dictionary<string, string> parameters = new Dictionary<string, string>();
                    Dictionary<string, object> resultValues = new Dictionary<string, object>();

                    parameters["langCode"] = UserInfo.loginInfo.nativeLangCode;
                    parameters["linkType"] = "S";
                    parameters["lSeq"] = "12";
                    // The receiver's empSeq is placed between pipe separators. For example, empSeq
                    // "1001" gives "|||1001|". linkType is "S" and lSeq is "12".
                    parameters["urlPath"] = string.Format("|||{0}|", recvInfo.empSeq);

                    if (MsgLinkTokenRequest.SetMsgLinkToken(parameters, resultValues))
                    {
                        if (resultValues.ContainsKey("msgLinkTokenResult"))
                        {
                            MsgLinkTokenResult result = resultValues["msgLinkTokenResult"] as MsgLinkTokenResult;
                            Common.SetLink(string.Format("{0}{1}?linkType=S&ssoToken={2}&groupSeq={3}", UserInfo.loginInfo.compDomain, "/gw/MsgLogOn.do", result.ssoToken, UserInfo.loginInfo.groupSeq), false);
                        }
                        else
                        {
                            Common.WriteErrorLog("sendInfoSms_Click", "MsgMain", "SetMsgLinkToken response 데이터가 올바르지 않습니다.");
                        }
                    }
                  }
                  catch (Exception ex)
                  {
                      Common.WriteErrorLog("sendInfoSms_Click", GetType().Name, ex);
                  }
                });
            }
        }

        /// <summary>
        /// Shows the profile of the receiver bound to the button, after closing its popup.
        /// </summary>
        private void sendInfoProfile_Click(object sender, RoutedEventArgs e)
        {
            ImgButton btn = sender as ImgButton;
            System.Windows.Controls.Primitives.Popup popup = btn.Tag as System.Windows.Controls.Primitives.Popup;
            if (popup.IsOpen)
            {
                popup.IsOpen = false;
            }

            if (btn.DataContext is Receiver)
            {
                Receiver recvInfo = btn.DataContext as Receiver;
                if (recvInfo == null) { return; }

                SetProfileFromEmp(recvInfo.empSeq);
            }
        }

        /// <summary>
        /// Any key pressed in the receiver list closes the popup kept in the list box's Tag.
        /// </summary>
        private void ReceiverListBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            System.Windows.Controls.Primitives.Popup popup = (sender as System.Windows.Controls.ListBox).Tag as System.Windows.Controls.Primitives.Popup;
            if (popup != null && popup.IsOpen)
            {
                popup.IsOpen = false;
            }
        }

        /// <summary>
        /// Selects the receiver bound to the clicked button and opens the shared popup anchored on
        /// that item's container, offset -22 horizontally and 9 vertically. If the DataContext is
        /// not in the list, SelectedIndex stays -1 and no popup opens.
        /// </summary>
        private void RecvList_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.Button btn = sender as System.Windows.Controls.Button;
            System.Windows.Controls.Primitives.Popup popup = this.ReceiverListBox.Tag as System.Windows.Controls.Primitives.Popup;
            if (btn != null && popup != null)
            {
                this.ReceiverListBox.SelectedItem = btn.DataContext;
                if (this.ReceiverListBox.SelectedIndex > -1)
                {
                    // ContainerFromIndex returns null for an item whose container has not been
                    // generated, and that null then becomes the PlacementTarget.
                    ListBoxItem item =  this.ReceiverListBox.ItemContainerGenerator.ContainerFromIndex(this.ReceiverListBox.SelectedIndex) as ListBoxItem;

                    popup.PlacementTarget = item;

                    popup.HorizontalOffset = -22;
                    popup.VerticalOffset = 9;
                    popup.IsOpen = true;
                }
            }
        }

        /// <summary>
        /// Selecting the clicked message here lets cm_Opened and the itemHtmlView handlers act on
        /// it, since they read ListViewChat.SelectedItem.
        /// </summary>
        private void txtContent_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            RichTextBox box = sender as RichTextBox;
            if (box != null)
            {
                ListViewChat.SelectedItem = box.DataContext;
            }
        }

        private void gridText_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        private void gridText_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// When common options are on and uploads are off, marking the tunneling drag events
        /// handled stops them before they reach the chat list, so files cannot be dropped.
        /// </summary>
        private void ListViewChat_PreviewDragEnter(object sender, System.Windows.DragEventArgs e)
        {
            if (OptionInfo.UseCommonOpt && !OptionInfo.UseSayUpload)
            {
                e.Handled = true;
                return;
            }
        }

        private void parentGrid_PreviewDragOver(object sender, System.Windows.DragEventArgs e)
        {
            if (OptionInfo.UseCommonOpt && !OptionInfo.UseSayUpload)
            {
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Sets which items the message context menu shows, based on the selected chat. A chat in
        /// selection mode returns before any change. A deleted file collapses the whole menu and
        /// shows a notice. The other rules are applied in order: forward, selection delete,
        /// delete-all, then delete type.
        /// </summary>
        private void cm_Opened(object sender, RoutedEventArgs e)
        {
            ContextMenu contextView = sender as ContextMenu;
            if (contextView != null)
            {
                Chat chatInfo = ListViewChat.SelectedItem as Chat;
                if (chatInfo != null)
                {
                    Regex regex = new Regex(atPattern);
                    // isAt records whether the content matches atPattern, and it decides at the
                    // end which delete item is shown.
                    bool isAt = regex.Match(chatInfo.content).Success;


                    if (chatInfo.IsSelectedChat)
                    {
                        e.Handled = true;
                        return;
                    }

                    if (chatInfo.fileDelYn == "Y")
                    {
                        contextView.Visibility = Visibility.Collapsed;
                        MsgBox.Show(string.Empty, CysaRex.Properties.Resources.삭제된_파일_안내, MsgBoxForm.MsgShow.Ok, this.m_parent);
                        return;
                    }

                    // With uploads off, forwarding is hidden only for contentType "1" and shown
                    // again for other types. The menu is shared, so each opening has to reset the
                    // item.
                    if (OptionInfo.UseCommonOpt && !OptionInfo.UseSayUpload)
                    {
                        MenuItem item = null;
                        foreach (var each in contextView.Items)
                        {
                            MenuItem menu = each as MenuItem;
                            if (menu != null && menu.Name == "itemFwd")
                            {
                                item = menu;
                                break;
                            }
                        }

                        if (chatInfo.contentType.Equals("1"))
                        {
                            if (item != null) { item.Visibility = Visibility.Collapsed; }
                        }
                        else
                        {
                            if (item != null) { item.Visibility = Visibility.Visible; }
                        }
                    }

                    // When _IsSelDel is false and fileDelYn is neither "Y" nor "N", the menu's
                    // visibility is left as it was.
                    if (_IsSelDel)
                    {
                        contextView.Visibility = Visibility.Collapsed;
                    }
                    else if (!_IsSelDel && chatInfo.fileDelYn == "N")
                    {
                        contextView.Visibility = Visibility.Visible;
                    }

                    // itemAllDel is only ever collapsed here and never made visible again.
                    if (!OptionInfo.UseDeleteAllChat)
                    {
                        foreach (var each in contextView.Items)
                        {
                            MenuItem item = each as MenuItem;
                            if (item != null && item.Name == "itemAllDel")
                            {
                                item.Visibility = Visibility.Collapsed;
                                break;
                            }
                        }
                    }

                    // Exactly one of itemDelNormal and itemDel is visible: itemDelNormal when the
                    // content matches atPattern, itemDel otherwise.
                    if (isAt)
                    {
                        foreach (var each in contextView.Items)
                        {
                            MenuItem item = each as MenuItem;
                            if (item != null)
                            {
                                if (item.Name == "itemDelNormal")
                                {
                                    item.Visibility = Visibility.Visible;
                                }
                                else if (item.Name == "itemDel")
                                {
                                    item.Visibility = Visibility.Collapsed;
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (var each in contextView.Items)
                        {
                            MenuItem item = each as MenuItem;
                            if (item != null)
                            {
                                if (item.Name == "itemDelNormal")
                                {
                                    item.Visibility = Visibility.Collapsed;
                                }
                                else if (item.Name == "itemDel")
                                {
                                    item.Visibility = Visibility.Visible;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The TextBlock's Tag holds the sender's employee seq. With UseAlphaMension on, clicking
        /// the name inserts a mention instead of opening the profile.
        /// </summary>
        private void txtUserName_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            TextBlock txtBlock = sender as TextBlock;

            if (OptionInfo.UseAlphaMension)
            {     
                InsertAlphaAt((txtBlock.Tag as string));
                return;
            }

            SetProfileFromEmp(txtBlock.Tag as string);
           
        }

        private void imgPrf_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Image img = sender as Image;

            SetProfileFromEmp(img.Tag as string);
        }

        /// <summary>
        /// Returns one Emp per receiver, sorted by name and then by OrderText. The seqs become a
        /// quoted list with single quotes doubled and null turned into empty. For example,
        /// ["A1","O'B"] gives "'A1','O''B'".
        /// </summary>
        public List<CysaRex.DB.Org.Emp> GetRecvEmpList()
        {
            IEnumerable<string> recvEmpSeq = this.RecvCollection.Select((CysaRex.Service.ResponseService.Receiver r) => r.empSeq);
            return CysaRex.DB.Org.Emp.GetGhostEmpInfo(string.Join(",", recvEmpSeq.Select((string u) => "'" + (u ?? string.Empty).Replace("'", "''") + "'")))
                .OrderByDescending((CysaRex.DB.Org.Emp u) => u.MainDeptYn)
                .GroupBy((CysaRex.DB.Org.Emp x) => x.EmpSeq)
                .Select((IGrouping<string, CysaRex.DB.Org.Emp> g) => g.FirstOrDefault<CysaRex.DB.Org.Emp>())
                .OrderBy((CysaRex.DB.Org.Emp u) => u.EmpName)
                .ThenBy((CysaRex.DB.Org.Emp u) => u.OrderText)
                .ToList<CysaRex.DB.Org.Emp>();
        }

        /// <summary>
        /// Shows the HTML-view item only for the listed office extensions and only when contentType
        /// is not "7". The match is case-sensitive, so "DOCX" does not match. Any exception is
        /// logged and leaves the item's visibility unchanged.
        /// </summary>
        private void itemHtmlView_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                MenuItem item = sender as MenuItem;
                Chat chat = ListViewChat.SelectedItem as Chat;
                if (chat == null) { return; }

                if ((new string[] { "hwp", "doc", "docx", "ppt", "pptx", "xls", "xlsx" }).Contains(chat.file.fileExtsn)
                    && !chat.contentType.Equals("7"))
                {
                    item.Visibility = Visibility.Visible;
                }
                else
                {
                    item.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("itemHtmlView_Loaded", GetType().Name, ex);
            }
        }

        private void itemHtmlView_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Chat chat = ListViewChat.SelectedItem as Chat;
                if (chat == null) { return; }

                // Opens the document viewer for the selected message's file, passing "800" and the
                // chat id.
                Common.ShowDocViewer(chat.file, "800", chat.chatId);
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("itemHtmlView_Loaded", GetType().Name, ex);
            }
        }


        /// <summary>
        /// Of the forward submenu items, only itemFwdOrg is touched. It is collapsed while m_parent
        /// is inviting. Otherwise, if it is not Visible, it takes this control's Visibility, so a
        /// collapsed item reappears when the control is visible.
        /// </summary>
        private void itemFwd_Loaded(object sender, RoutedEventArgs e)
        {
            MenuItem item = sender as MenuItem;

            foreach (object currChild in item.Items)
            {
                if (currChild is MenuItem)
                {
                    MenuItem child = currChild as MenuItem;
                    if (child.Name == "itemFwdOrg" && m_parent.IsInviting())
                    {
                        child.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        if (child.Name == "itemFwdOrg" && child.Visibility != Visibility.Visible)
                        {
                            child.Visibility = this.Visibility;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the ladder game named by link.data["fileName"], owned by m_parent. Exceptions are
        /// logged and then rethrown, so they still reach the dispatcher.
        /// </summary>
        private void gameClickRgn_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Rectangle rect = sender as Rectangle;

                Chat chat = rect.DataContext as Chat;
                if (chat != null)
                {
                    LadderGame ladderGame = new LadderGame(chat.link.data["fileName"] as string);
                    ladderGame.Show(this.m_parent);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex); throw;
            }
        }

        /// <summary>
        /// Opens a video talk in Chrome. Users who are not permitted and whose setupVersionSeq is
        /// below 999999 get a not-ready notice. A missing Chrome path or an empty protocol URL also
        /// stops with a message. Chrome starts only after the user confirms with OK. Exceptions are
        /// only logged.
        /// </summary>
        private void vtalkClickRgn_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {

                if (!OptionInfo.IsPermitUser && UserInfo.loginInfo.setupVersionSeq < 999999)
                {
                    MsgBox.Show(String.Empty, CysaRex.Properties.Resources.서비스준비중, MsgBoxForm.MsgShow.Ok, this.m_parent);

                    return;

                }
              
                Rectangle rect = sender as Rectangle;

                Chat chat = rect.DataContext as Chat;
                if (chat != null)
                {
                    string chromePath = Common.GetChromePath();
                    if(string.IsNullOrEmpty(chromePath))
                    {
                        MsgBox.Show(string.Empty, CysaRex.Properties.Resources.크롬_설치_안내, MsgBoxForm.MsgShow.Ok, this.m_parent);
                        return;
                    }

                    string protocol = ProtocolInfo.GetProtocolUrl("P477");

                    if(string.IsNullOrEmpty(protocol) )
                    {
                        MsgBox.Show(string.Empty, $"{CysaRex.Properties.Resources.VTalk_Title}{CysaRex.Properties.Resources.유효하지_않은_URL}", MsgBoxForm.MsgShow.Ok, this.m_parent);
                        return;
                    }
                    
                    string vid = chat.link.data["videoTalkRoomId"] as string;
                    // The room id and user name are URL-encoded, so a room id "a b" becomes
                    // room=a+b, and type=9 is appended after the protocol URL.
                    string url = $"{protocol}/?room={HttpUtility.UrlEncode(vid)}&name={HttpUtility.UrlEncode(UserInfo.loginInfo.empName)}&type=9";
                    Console.WriteLine(url);
                    if (MsgBox.Show(string.Empty, CysaRex.Properties.Resources.화상대화_시작, MsgBoxForm.MsgShow.OkOrCancel, this.m_parent) == System.Windows.Forms.DialogResult.OK)
                    {
                        System.Diagnostics.Process.Start(chromePath, url);
                    }
                    
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        private void gridText_SizeChanged(object sender, SizeChangedEventArgs e)
        {

        }

        /// <summary>
        /// Splits content on sSeparators and returns the piece with the greatest length as measured
        /// by GetAtLength. Ties keep the first piece, because OrderByDescending is stable. Empty
        /// content splits into one empty string, so First still has an element.
        /// </summary>
        private string GetMaxString(string content)
        {
            return content.Split(sSeparators, StringSplitOptions.None).OrderByDescending((c) => GetAtLength(c)).First();
        }

        /// <summary>
        /// Measures text with the first atPattern match counted as the length of its EmpName. For
        /// example, a 20-character text with a 12-character match and a 3-character EmpName
        /// measures 20 - 12 + 3 = 11. Text with no match returns its plain length.
        /// </summary>
        private int GetAtLength(string text)
        {
            Regex regex = new Regex(atPattern);
            Match m = regex.Match(text);

            if (m.Success == false) { return text.Length; }

            CysaRex.ObjData.AtObj atSet = new CysaRex.ObjData.AtObj(m.Value);

            return text.Length - m.Length + atSet.EmpName.Length;
        }
    }
}
