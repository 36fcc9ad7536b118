/*
 * Handles the post box's context-menu and toggle-button actions on messages: loading a message's
 * receiver list, marking favorites, reply, forward, print, delete, cancelling reserved sends,
 * marking all as read, and reaching a sender or receiver by post, chat, mail, SMS or profile. Most
 * handlers pick the per-tab detail object (received, sent, unread, favorite, all or reserved) from
 * tabControl.SelectedIndex. Reply, forward and print act only when the clicked MessageInfo has the
 * same msgId and msgType as that detail, and otherwise show a load-failed message. Server calls
 * for receivers, favorites, mark-all-read and mail links run as ThreadPool work items, and grid
 * and list changes are posted back through Dispatcher.BeginInvoke.
 */
using CysaRex.DB;
using CysaRex.DB.Org;
using CysaRex.Info;
using CysaRex.Properties;
using CysaRex.Service;
using CysaRex.Service.RequestService;
using CysaRex.Service.ResponseService;
using CysaRex.Win_Add.Control;
using CysaRex.Win_MsgBox;
using CysaRex.Win_Post;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace CysaRex.Win_PostBox.Control
{
    /// <summary>
    /// PostBoxControl.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class PostBoxControl : UserControl
    {
        /// <summary>
        /// Fills the receiver list of the message on the toggle's Tag into the detail object of the
        /// tab that was selected when the toggle was checked.
        /// </summary>
        private void btnMore_Checked(object sender, RoutedEventArgs e)
        {
            var btnToggle = sender as ToggleButton;
            var msgInfo = btnToggle.Tag as MessageInfo;
            // The tab index is read on the UI thread before queuing, so a tab switch during the
            // load cannot change which detail object gets filled.
            var nSelectedIndex = tabControl.SelectedIndex;
            // bSelectionChange works as a one-shot gate: it is cleared on entry, and further
            // checks do nothing until it is set back to true. Unchecking the toggle, or a Tag that
            // is not a MessageInfo, also does nothing.
            if (btnToggle.IsChecked == true && bSelectionChange == true && msgInfo != null)
            {
                bSelectionChange = false;
                ThreadPool.QueueUserWorkItem(o =>
                {
                    // If the index matches none of the six tab constants, no list is loaded, but
                    // the scroll step below still runs.
                    if (nSelectedIndex == TabItemRecvIndex)
                    {
                        SetReceiverList(msgInfo, m_recvMsgDetail);
                    }
                    else if (nSelectedIndex == TabItemSendIndex)
                    {
                        SetReceiverList(msgInfo, m_sendMsgDetail);
                    }
                    else if (nSelectedIndex == TabItemUnreadIndex)
                    {
                        SetReceiverList(msgInfo, m_unreadMsgDetail);
                    }
                    else if (nSelectedIndex == TabItemFavoriteIndex)
                    {
                        SetReceiverList(msgInfo, m_favoriteMsgDetail);
                    }
                    else if (nSelectedIndex == TabItemReservIndex)
                    {
                        SetReceiverList(msgInfo, m_reservMsgDetail);
                    }
                    else if (nSelectedIndex == TabItemAllIndex)
                    {
                        SetReceiverList(msgInfo, m_allMsgDetail);
                    }

                    // Scrolling touches the grid, so it is posted to the UI thread after the load.
                    // The count check is needed because Items[0] throws on an empty grid.
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        if (ReceiverDataGrid.Items.Count > 0)
                        {
                            ReceiverDataGrid.ScrollIntoView(ReceiverDataGrid.Items[0]);
                        }
                    }));
                });
            }
        }

        /// <summary>
        /// Sends markYn "Y" when the toggle is now checked and "N" when it is now unchecked. If
        /// anything throws, the toggle is flipped back so that it again shows the previous state,
        /// and the error text is shown.
        /// </summary>
        private void FavoritePost_Click(object sender, RoutedEventArgs e)
        {
            var btnToggle = sender as ToggleButton;
            var msgInfo = btnToggle.Tag as MessageInfo;
            var chkYn = btnToggle.IsChecked == true ? "Y" : "N";

            // The tab index is captured before queuing, so the returned timeStamp goes to the tab
            // the user clicked in, even if the tab changes meanwhile.
            var nSeletedIndex = tabControl.SelectedIndex;
            // The toggle is passed as work-item state and read back as toggleInfo, so the catch
            // block can roll it back.
            ThreadPool.QueueUserWorkItem(new WaitCallback((object o) =>
            {
                // Sets the language code from the login info on this worker thread before the
                // request is made, as the other worker-thread handlers here also do.
                DB.SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);
                ToggleButton toggleInfo = o as ToggleButton;
                try
                {
                    Dictionary<string, string> parameters = new Dictionary<string, string>();
                    Dictionary<string, object> retValues = new Dictionary<string, object>();
                    parameters["msgId"] = msgInfo.msgId;
                    parameters["msgType"] = msgInfo.msgType;
                    parameters["markYn"] = chkYn;

                    MessageMarkRequest service = new MessageMarkRequest();
                    service.SetMessageMark(parameters, retValues);

                    // If the service leaves no "msgMark" entry, the Dictionary indexer throws
                    // KeyNotFoundException. The catch block then reverts the toggle, so the local
                    // favorite state is not changed.
                    var result = retValues["msgMark"] as MessageMarkResult;
                    // Only the current tab's detail gets the new timeStamp. The detail objects of
                    // the other tabs keep their old values.
                    if (nSeletedIndex == TabItemFavoriteIndex)
                    {
                        m_favoriteMsgDetail.timeStamp = result.timeStamp;
                    }
                    else if (nSeletedIndex == TabItemRecvIndex)
                    {
                        m_recvMsgDetail.timeStamp = result.timeStamp;
                    }
                    else if (nSeletedIndex == TabItemSendIndex)
                    {
                        m_sendMsgDetail.timeStamp = result.timeStamp;
                    }
                    else if (nSeletedIndex == TabItemUnreadIndex)
                    {
                        m_unreadMsgDetail.timeStamp = result.timeStamp;
                    }
                    else if (nSeletedIndex == TabItemReservIndex)
                    {
                        m_reservMsgDetail.timeStamp = result.timeStamp;
                    }
                    else if (nSeletedIndex == TabItemAllIndex)
                    {
                        m_allMsgDetail.timeStamp = result.timeStamp;
                    }

                    // Local state is updated only after the server call succeeds: first the detail
                    // objects and the favorite list, then any open PostForm for the same message.
                    SetFavoriteMsg(msgInfo, chkYn);
                    SyncFavoritePostForm(msgInfo.msgId, msgInfo.msgType, chkYn == "Y");
                }
                catch (Exception err)
                {

                    Dispatcher.BeginInvoke(new Action(() => 
                    {
                        toggleInfo.IsChecked = !toggleInfo.IsChecked;
                    }));
                
                    MsgBox.Show(string.Empty, err.Message, MsgBoxForm.MsgShow.Ok, m_parent);
                }
            }), btnToggle);
        }

        /// <summary>
        /// Sets IsMark on the received, sent and unread details when they show this message. The
        /// favorite and all details are not touched here. Only an unmark changes m_favoriteMsgList.
        /// Example: unmarking msgId "A" of msgType "1" removes that entry from the favorite list
        /// and resets the favorite pane if it was showing "A". Marking adds nothing to the list on
        /// this path.
        /// </summary>
        public void SetFavoriteMsg(MessageInfo msgInfo, string chkYn)
        {
            bool isMark = chkYn == "Y";
            SetFavoriteMsgDetail(m_recvMsgDetail, msgInfo.msgId, msgInfo.msgType, isMark);
            SetFavoriteMsgDetail(m_sendMsgDetail, msgInfo.msgId, msgInfo.msgType, isMark);
            SetFavoriteMsgDetail(m_unreadMsgDetail, msgInfo.msgId, msgInfo.msgType, isMark);

            if (!isMark)
            {
                SetFavoriteMsgList(msgInfo, isMark);
            }
        }

        /// <summary>
        /// A detail that shows a different msgId and msgType pair is left as it is. That pair
        /// identifies a message in every comparison in this file.
        /// </summary>
        private void SetFavoriteMsgDetail(MsgDetailInfo msgDetailInfo, string msgId, string msgType, bool bchk)
        {
            if (msgDetailInfo.msgId == msgId && msgDetailInfo.msgType == msgType)
            {
                msgDetailInfo.IsMark = bchk;
            }
        }

        /// <summary>
        /// Changes to m_favoriteMsgList are posted to the UI thread, because this method can run on
        /// a ThreadPool thread when reached from FavoritePost_Click.
        /// </summary>
        private void SetFavoriteMsgList(MessageInfo msgInfo, bool bChk)
        {
            if (bChk) //add
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    m_favoriteMsgList.Add(msgInfo);
                }));
            }
            else //remove
            {
                // The lookup runs on the calling thread. Only the removal itself is posted to the
                // dispatcher. When no entry matches, nothing is removed and the pane is not reset.
                var msg = m_favoriteMsgList.FirstOrDefault<MessageInfo>(m => m.msgId == msgInfo.msgId && m.msgType == msgInfo.msgType);
                if (msg != null)
                {
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        m_favoriteMsgList.Remove(msg);
                    }));

                    // If the favorite detail pane is showing the message just removed, the pane
                    // and list are reset. This is queued after the removal at the same dispatcher
                    // priority, so it runs after the entry is gone.
                    if (m_favoriteMsgDetail.msgId == msg.msgId && m_favoriteMsgDetail.msgType == msg.msgType)
                    {
                        Dispatcher.BeginInvoke(new Action(() =>
                        {
                            ResetPostList(m_favoriteMsgDetail, m_favoriteMsgList, FavoriteMsgListInfo, favoriteChild);
                        }));
                    }
                }
            }
        }

        /// <summary>
        /// Keeps an open post window for the same message in step with the new mark state. When no
        /// window is open for that msgId and msgType, nothing happens.
        /// </summary>
        private void SyncFavoritePostForm(string msgId, string msgType, bool bchk)
        {
            PostForm post = PostForm.GetPost(msgId, msgType);
            if (post != null)
            {
                post.SetFavoriteMsg(bchk);
            }
        }

        /// <summary>
        /// Any index that is not one of the five named tabs falls back to m_reservMsgDetail. This
        /// covers the reserved tab itself, but also -1 or any other index.
        /// </summary>
        private MsgDetailInfo GetMsgDetail(int selectedIndex)
        {
            if(selectedIndex == TabItemRecvIndex)
            {
                return m_recvMsgDetail;
            }
            else if(selectedIndex == TabItemSendIndex)
            {
                return m_sendMsgDetail;
            }
            else if(selectedIndex == TabItemUnreadIndex)
            {
                return m_unreadMsgDetail;
            }
            else if(selectedIndex == TabItemFavoriteIndex)
            {
                return m_favoriteMsgDetail;
            }
            else if(selectedIndex == TabItemAllIndex)
            {
                return m_allMsgDetail;
            }
            else
            {
                return m_reservMsgDetail;
            }
        }

        private void postItemNew_Click(object sender, RoutedEventArgs e)
        {
            Service.Common.ShowPost(m_parent);
        }

        /// <summary>
        /// For msgType "2" this opens ReplyPost with true. For every other type it opens FwdPost
        /// with false.
        /// </summary>
        private void postItemAllReply_Click(object sender, RoutedEventArgs e)
        {
            var msgInfo = (sender as MenuItem).Tag as MessageInfo;
            MsgDetailInfo msgDetailInfo = GetMsgDetail(tabControl.SelectedIndex);
            // The menu item's message must be the one whose detail is currently loaded for this
            // tab, because the reply or forward is built from that detail and not from the list
            // row.
            if (msgInfo.msgId == msgDetailInfo.msgId && msgInfo.msgType == msgDetailInfo.msgType)
            {
                if (msgInfo.msgType == "2")
                {
                    Service.Common.ReplyPost(m_parent, msgDetailInfo, true);
                }
                else
                {
                    Service.Common.FwdPost(m_parent, msgDetailInfo, false);
                }
            }
            else
            {
                MsgBox.Show(string.Empty, Properties.Resources.PostBox_MsgBox_LoadFailed_DetailData, MsgBoxForm.MsgShow.Ok, m_parent);
            }
        }

        /// <summary>
        /// Same guard as the other reply; passes false to ReplyPost.
        /// </summary>
        private void postItemReply_Click(object sender, RoutedEventArgs e)
        {
            var msgInfo = (sender as MenuItem).Tag as MessageInfo;
            MsgDetailInfo msgDetailInfo = GetMsgDetail(tabControl.SelectedIndex);
            if (msgInfo.msgId == msgDetailInfo.msgId && msgInfo.msgType == msgDetailInfo.msgType)
            {
                Service.Common.ReplyPost(m_parent, msgDetailInfo, false);
            }
            else
            {
                MsgBox.Show(string.Empty, Properties.Resources.PostBox_MsgBox_LoadFailed_DetailData, MsgBoxForm.MsgShow.Ok, m_parent);
            }
        }

        /// <summary>
        /// Passes true to FwdPost, unlike the non-"2" branch of the all-reply handler, which passes
        /// false.
        /// </summary>
        private void postItemFwd_Click(object sender, RoutedEventArgs e)
        {
            var msgInfo = (sender as MenuItem).Tag as MessageInfo;
            MsgDetailInfo msgDetailInfo = GetMsgDetail(tabControl.SelectedIndex);
            if (msgInfo.msgId == msgDetailInfo.msgId && msgInfo.msgType == msgDetailInfo.msgType)
            {
                Service.Common.FwdPost(m_parent, msgDetailInfo, true);
            }
            else
            {
                MsgBox.Show(string.Empty, Properties.Resources.PostBox_MsgBox_LoadFailed_DetailData, MsgBoxForm.MsgShow.Ok, m_parent);
            }
        }


        /// <summary>
        /// The Tag is read as an IList of selected rows. OfType keeps only the MessageInfo items,
        /// and ToList makes a fixed copy before deleting. A null Tag does nothing.
        /// </summary>
        private void postItemDel_Click(object sender, RoutedEventArgs e)
        {
            var menuItem = sender as MenuItem;
            if (menuItem.Tag != null)
            {
                var listContext = menuItem.Tag as IList;
                var delMsg = listContext.OfType<MessageInfo>().ToList();
                DeletePostList(delMsg, null);
            }
        }

        private void postItemCancel_Click(object sender, RoutedEventArgs e)
        {
            var menuItem = sender as MenuItem;
            if (menuItem.Tag != null)
            {
                var listContext = menuItem.Tag as IList;
                // When setupVersionSeq is at least 559, only rows whose reserveStateCode is "0"
                // are cancelled. Below that, every selected row is cancelled. Example: rows A
                // ("0") and B ("1") give [A] in the first case and [A, B] in the second.
                var cancelMsgIds = UserInfo.loginInfo.setupVersionSeq >= 559
                    ? listContext.OfType<MessageInfo>().ToList().Where(m => m.reserveStateCode.Equals("0")).Select(m => m.msgId).ToList()
                    : listContext.OfType<MessageInfo>().ToList().Select(m => m.msgId).ToList();
                CancelReserveMessage(cancelMsgIds);
            }
        }

        /// <summary>
        /// Same filter as the context-menu cancel, but the rows come from the SelectedItems of the
        /// DataGrid stored in the button's Tag.
        /// </summary>
        private void btnCancelReserv_Click(object sender, RoutedEventArgs e)
        {
            DataGrid dgList = (sender as ImgButton).Tag as DataGrid;
            List<string> msgIds = UserInfo.loginInfo.setupVersionSeq >= 559
                ? dgList.SelectedItems.OfType<MessageInfo>().ToList().Where(m => m.reserveStateCode.Equals("0")).Select(m => m.msgId).ToList()
                : dgList.SelectedItems.OfType<MessageInfo>().ToList().Select(m => m.msgId).ToList();

            CancelReserveMessage(msgIds);
        }

        /// <summary>
        /// A null or empty id list only shows the no-reserved-message notice. Otherwise the user
        /// must confirm with OK. The ids are then sent as a string array under "msgIds", and the
        /// reserved list is reset before the completion message. This all runs on the calling UI
        /// thread, so the UI waits for the request.
        /// </summary>
        private void CancelReserveMessage(List<string> msgIds)
        {
            if (msgIds != null && msgIds.Count > 0)
            {
                if (MsgBox.Show(String.Empty, Properties.Resources.MsgBox_Cancel_ReserveMsg, MsgBoxForm.MsgShow.OkOrCancel, m_parent) == System.Windows.Forms.DialogResult.OK)
                {
                    var retValues = new Dictionary<string, object>();
                    retValues["msgIds"] = msgIds.ToArray();

                    var service = new MessageCancelRequest();
                    service.CancelReserveMessage(retValues);
                    ResetPostList(m_reservMsgDetail, m_reservMsgList, ReservMsgListInfo, reservChild);
                    MsgBox.Show(String.Empty, Properties.Resources.MsgBox_Complete_CancelReservedMsg, MsgBoxForm.MsgShow.Ok, m_parent);
                }
            }
            else
            {
                MsgBox.Show(String.Empty, Properties.Resources.MsgBox_NotExistReservedMsg, MsgBoxForm.MsgShow.Ok, m_parent);
            }
        }

        /// <summary>
        /// The Tag holds the employee sequence string. A null or empty value opens no profile.
        /// </summary>
        private void postItemPrf_Click(object sender, RoutedEventArgs e)
        {
            var empSeq = (sender as MenuItem).Tag as string;
            if (!string.IsNullOrEmpty(empSeq))
            {
                SetProfile(empSeq);
            }
        }

        /// <summary>
        /// Printing uses the loaded detail, so it needs the same id and type match as reply and
        /// forward.
        /// </summary>
        private void postItemPrint_Click(object sender, RoutedEventArgs e)
        {
            var msgInfo = (sender as MenuItem).Tag as MessageInfo;
            MsgDetailInfo msgDetailInfo = GetMsgDetail(tabControl.SelectedIndex);
            if (msgInfo.msgId == msgDetailInfo.msgId && msgInfo.msgType == msgDetailInfo.msgType)
            {
                Service.Common.Print(msgDetailInfo);
            }
            else
            {
                MsgBox.Show(string.Empty, Properties.Resources.PostBox_MsgBox_LoadFailed_DetailData, MsgBoxForm.MsgShow.Ok, m_parent);
            }
        }

        /// <summary>
        /// Sends allReadYn "Y" with an empty msgIds array, instead of listing individual messages.
        /// SetAllRead then gets the tab index that was captured before queuing.
        /// </summary>
        private void postItemAllRead_Click(object sender, RoutedEventArgs e)
        {
            int nTabSelectedIndex = tabControl.SelectedIndex;
            ThreadPool.QueueUserWorkItem(new WaitCallback((object o) =>
            {
                DB.SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);
                try
                {
                    Dictionary<string, string> parameters = new Dictionary<string, string>();
                    Dictionary<string, object> retValues = new Dictionary<string, object>();
                    parameters["allReadYn"] = "Y";
                    retValues["msgIds"] = new string[0];

                    MessageReadRequest service = new MessageReadRequest();
                    service.SetMessageRead(parameters, retValues);
                    SetAllRead(nTabSelectedIndex);
                }
                catch (Exception err)
                {
                    Service.Common.WriteErrorLog("postItemAllRead_Click", GetType().Name, err);
                    MsgBox.Show(string.Empty, err.Message, MsgBoxForm.MsgShow.Ok, m_parent);
                }
            }));
        }

        /// <summary>
        /// Marking the event handled stops the mouse-down from reaching parent elements. The popup
        /// opens only if one is stored in the grid's Tag.
        /// </summary>
        private void RecvList_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            var Popup = ReceiverDataGrid.Tag as System.Windows.Controls.Primitives.Popup;
            if (Popup != null)
            {
                Popup.IsOpen = true;
            }
        }

        /// <summary>
        /// The sender popup opens only when the bound detail has a non-empty sendEmpSeq, so there
        /// is no action menu for a message without a known sender.
        /// </summary>
        private void btnSendInfo_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            if (btn != null && !string.IsNullOrEmpty((btn.DataContext as MsgDetailInfo).sendEmpSeq))
            {
                var popup = btn.Tag as System.Windows.Controls.Primitives.Popup;
                if (popup != null)
                {
                    popup.IsOpen = true;
                }
            }
        }

        /// <summary>
        /// The action popup is closed first. Then a post is started to the sender when the button
        /// is bound to a MsgDetailInfo, or to a receiver when it is bound to a RecvEmpInfo. Any
        /// other DataContext does nothing.
        /// </summary>
        private void sendInfoPost_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as ImgButton;
            var popup = btn.Tag as System.Windows.Controls.Primitives.Popup;
            if (popup.IsOpen)
            {
                popup.IsOpen = false;
            }

            if (btn.DataContext is MsgDetailInfo)
            {
                MsgDetailInfo msgDetailInfo = btn.DataContext as MsgDetailInfo;
                SetPost(msgDetailInfo.sendEmpSeq, msgDetailInfo.SendEmpNm);
            }
            else if (btn.DataContext is RecvEmpInfo)
            {
                RecvEmpInfo recvEmpInfo = btn.DataContext as RecvEmpInfo;
                SetPost(recvEmpInfo.empSeq, recvEmpInfo.EmpNm);
            }

        }

        /// <summary>
        /// Same popup-closing and DataContext dispatch as the post action, but opens a one-on-one
        /// chat with the chosen employee.
        /// </summary>
        private void sendInfoChat_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as ImgButton;
            var popup = btn.Tag as System.Windows.Controls.Primitives.Popup;
            if (popup.IsOpen)
            {
                popup.IsOpen = false;
            }

            if (btn.DataContext is MsgDetailInfo)
            {
                MsgDetailInfo msgDetailInfo = btn.DataContext as MsgDetailInfo;
                SetOneOnOneChat(msgDetailInfo.sendEmpSeq);
            }
            else if (btn.DataContext is RecvEmpInfo)
            {
                RecvEmpInfo recvEmpInfo = btn.DataContext as RecvEmpInfo;
                SetOneOnOneChat(recvEmpInfo.empSeq);
            }
        }

        /// <summary>
        /// Closes the popup, then starts the mail flow for the sender or the receiver. The flow
        /// itself runs in the background in SendMail.
        /// </summary>
        private void sendInfoMail_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as ImgButton;
            var popup = btn.Tag as System.Windows.Controls.Primitives.Popup;
            if (popup.IsOpen)
            {
                popup.IsOpen = false;
            }

            if (btn.DataContext is MsgDetailInfo)
            {
                MsgDetailInfo msgDetailInfo = btn.DataContext as MsgDetailInfo;
                SendMail(msgDetailInfo.sendEmpSeq);
            }
            else if (btn.DataContext is RecvEmpInfo)
            {
                RecvEmpInfo recvEmpInfo = btn.DataContext as RecvEmpInfo;
                SendMail(recvEmpInfo.empSeq);
            }
        }

        /// <summary>
        /// Same pattern, handing the chosen employee's sequence to SendSMS.
        /// </summary>
        private void sendInfoSms_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as ImgButton;
            var popup = btn.Tag as System.Windows.Controls.Primitives.Popup;
            if (popup.IsOpen)
            {
                popup.IsOpen = false;
            }

            if (btn.DataContext is MsgDetailInfo)
            {
                MsgDetailInfo msgDetailInfo = btn.DataContext as MsgDetailInfo;
                SendSMS(msgDetailInfo.sendEmpSeq);
            }
            else if (btn.DataContext is RecvEmpInfo)
            {
                RecvEmpInfo recvEmpInfo = btn.DataContext as RecvEmpInfo;
                SendSMS(recvEmpInfo.empSeq);
            }
        }

        /// <summary>
        /// Same pattern, opening the profile of the sender or the receiver through SetProfile.
        /// </summary>
        private void sendInfoProfile_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as ImgButton;
            var popup = btn.Tag as System.Windows.Controls.Primitives.Popup;
            if (popup.IsOpen)
            {
                popup.IsOpen = false;
            }

            if (btn.DataContext is MsgDetailInfo)
            {
                MsgDetailInfo msgDetailInfo = btn.DataContext as MsgDetailInfo;
                SetProfile(msgDetailInfo.sendEmpSeq);
            }
            else if (btn.DataContext is RecvEmpInfo)
            {
                RecvEmpInfo recvEmpInfo = btn.DataContext as RecvEmpInfo;
                SetProfile(recvEmpInfo.empSeq);
            }
        }

        /// <summary>
        /// Wraps the single employee as a one-member recipient list with InfoType "u", and passes
        /// it to ShowRecvPost along with the GetCheckPost result.
        /// </summary>
        private void SetPost(string empSeq, string empNm)
        {
            Service.Common.ShowRecvPost(Service.Common.GetCheckPost(), m_parent, new List<MemberInfo>() { new MemberInfo() { InfoType = "u", InfoSeq = empSeq, InfoNm = empNm } });
        }
        private void SetProfile(string empSeq)
        {
             PopupWin.Profile.SetProfile(empSeq, m_parent);
        }
        /// <summary>
        /// Runs on a worker thread. It looks up the employee's email in OrgEmpList, requests a link
        /// token for the mail-compose path on emailDomain, and then opens the logon page with that
        /// token. If the employee is not found, has no email, or the token call returns false,
        /// nothing visible happens.
        /// </summary>
        private void SendMail(string empSeq)
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback((object o) =>
            {
              try
              {
                // GroupBy on EmpSeq followed by the first of the first group simply picks the
                // first matching employee, even if the list holds duplicates.
                Emp mailEmp = CysaRex.Info.UserInfo.OrgEmpList.Where(u => u.EmpSeq == empSeq).GroupBy(x => x.EmpSeq).Select(g => g.FirstOrDefault()).FirstOrDefault();
                if (mailEmp != null && !string.IsNullOrEmpty(mailEmp.EmailAddr))
                {
                    Dictionary<string, string> parameters = new Dictionary<string, string>();
                    Dictionary<string, object> retValues = new Dictionary<string, object>();
                    parameters["langCode"] = UserInfo.loginInfo.nativeLangCode;
                    parameters["linkType"] = "P";
                    parameters["lSeq"] = "0";
                    // The compose path carries the address as the "to" recipient, and linkType "P"
                    // here matches the linkType in the final URL below.
                    parameters["urlPath"] = UserInfo.loginInfo.emailDomain + "writeMailViewApi.do?kind=to&to=" + mailEmp.EmailAddr;
                    if (MsgLinkTokenRequest.SetMsgLinkToken(parameters, retValues))
                    {
                        // A successful call without a "msgLinkTokenResult" entry is logged as an
                        // invalid response, not shown to the user.
                        if (retValues.ContainsKey("msgLinkTokenResult"))
                        {
                            var data = retValues["msgLinkTokenResult"] as MsgLinkTokenResult;
                            // The URL is built from compDomain, the fixed "/gw/MsgLogOn.do" path,
                            // the returned ssoToken and the login's groupSeq.
                            string url = string.Format("{0}{1}?linkType=P&ssoToken={2}&groupSeq={3}", UserInfo.loginInfo.compDomain, "/gw/MsgLogOn.do", data.ssoToken, UserInfo.loginInfo.groupSeq);
                            Service.Common.SetLink(url, false);
                        }
                        else
                        {
                            Service.Common.WriteErrorLog("SendMail", "PostBoxControl", "SetMsgLinkToken response 데이터가 올바르지 않습니다.");
                        }
                    }
                }
              }
              catch (Exception ex)
              {
                  // Exceptions are only logged. Unlike the favorite and mark-all-read handlers, no
                  // message box is shown.
                  Service.Common.WriteErrorLog("SendMail", GetType().Name, ex);
              }
            }));
        }
    }
}
