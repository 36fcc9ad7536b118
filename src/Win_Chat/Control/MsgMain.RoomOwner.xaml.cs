/*
 * Lets the room owner act on a member picked from the message screen's context menu, either
 * forcing the member out or handing over ownership. Both handlers stop silently unless the
 * room-owner option is on and the logged-in user is the owner recorded on m_parent. They then take
 * the Receiver from the clicked menu item's Tag, ask for confirmation in an OK/Cancel box and
 * await the server request through CommonUtils.asyncFunc. Any exception is logged and not
 * rethrown.
 */
using CysaRex.Info;
using CysaRex.Service;
using CysaRex.Service.RequestService;
using CysaRex.Service.ResponseService;
using CysaRex.Win_MsgBox;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace CysaRex.Win_Chat.Control
{
    /// <summary>
    /// 메시지화면
    /// </summary>
    public partial class MsgMain : UserControl, IComponentConnector, IStyleConnector
    {
        private delegate void ThumbnailDelegate(string chatId);

        public delegate void InsertAlphaMension(string empSeq);

        public delegate void RemoveItem(List<string> _chatIds);

        public delegate void RefReadCount(string _toTimeStmap, string _fromTimeStamp, string _empSeq, string _timeStamp);

        public delegate void MultiRefReadCount(string _empSeq, string _timeStamp);

        public delegate void FileDrop();

        private async void msgContentLeaveBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!OptionInfo.UseRoomOwner)
                {
                    return;
                }
                // Only the owner recorded on m_parent may remove members; for anyone else the menu
                // item does nothing.
                if (m_parent.RoomOwer != UserInfo.loginInfo.empSeq)
                {
                    return;
                }
                // A sender that is not a MenuItem throws here and lands in the catch below; a Tag
                // that is not a Receiver is ignored.
                Receiver rcv = (sender as MenuItem).Tag as Receiver;
                if (rcv == null)
                {
                    return;
                }
                // The member name goes before the resource text, but for English it goes after it
                // with a question mark: name "X" gives "X " + text, or text + "X?".
                string tool = string.Format("{0} ", rcv.empName) + Properties.Resources.강퇴안내;
                if (UserInfo.loginInfo.nativeLangCode == "en")
                {
                    tool = Properties.Resources.강퇴안내 + $"{rcv.empName}" + "?";
                }
                // Only a Cancel result stops here; any other result of the box goes on to send the
                // request.
                if (MsgBox.Show("", tool, MsgBoxForm.MsgShow.OkOrCancel, m_parent) == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }
                await CommonUtils.asyncFunc(() => RequestForceLeave(rcv));
            }
            catch (Exception tool)
            {
                logger.Error(tool);
            }
        }

        private async void msgContentOwnerBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!OptionInfo.UseRoomOwner)
                {
                    return;
                }
                if (m_parent.RoomOwer != UserInfo.loginInfo.empSeq)
                {
                    return;
                }
                Receiver rcv = (sender as MenuItem).Tag as Receiver;
                if (rcv == null)
                {
                    return;
                }
                // Ownership can go only to a member whose WorkStatus is "999"; anyone else gets
                // the failure message and no request is sent. If FindEmpInfo finds no one, reading
                // WorkStatus throws and the error is logged.
                if (Common.FindEmpInfo(rcv.empSeq).WorkStatus != "999")
                {
                    MsgBox.Show("", Properties.Resources.방장위임실패, MsgBoxForm.MsgShow.Ok, m_parent);
                    return;
                }
                string tool = string.Format("{0} ", rcv.empName) + Properties.Resources.방장위임물음;
                if (UserInfo.loginInfo.nativeLangCode == "en")
                {
                    tool = Properties.Resources.방장위임물음 + $"{rcv.empName}" + "?";
                }
                if (MsgBox.Show("", tool, MsgBoxForm.MsgShow.OkOrCancel, m_parent) == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }
                await CommonUtils.asyncFunc(() =>
                {
                    Dictionary<string, string> dictionary = new Dictionary<string, string>();
                    dictionary["roomId"] = RoomId;
                    dictionary["roomLeaderEmpSeq"] = rcv.empSeq;
                    dictionary["roomLeaderEmpName"] = rcv.empName;
                    RoomOwnerChangeRequest roomOwnerChangeRequest = new RoomOwnerChangeRequest();
                    roomOwnerChangeRequest.SetRoomOwnerChange(dictionary);
                });
                // The parent records the new owner only after the request has finished; if the
                // request throws, this line is skipped and the local owner stays unchanged.
                m_parent.ChangeRoomOwner(rcv.empSeq);
            }
            catch (Exception tool)
            {
                logger.Error(tool);
            }
        }
    }
}
