using CysaRex.Info;
using CysaRex.Service;
using CysaRex.Service.RequestService;
using CysaRex.Service.ResponseService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace CysaRex.Win_Chat.Control
{
    /// <summary>
    /// Members of the room view that the chat window calls: group conversion, title, members in and
    /// out, and read marks.
    /// </summary>
    public partial class MsgMain : UserControl
    {
        /// <summary>
        /// A one-on-one room being turned into a new group room: the view forgets the room id, so
        /// the next send creates the room.
        /// </summary>
        public void InitGroupRoom(bool secret = false)
        {
            m_roomType = secret ? RoomType.SecretGroup : RoomType.Group;
            RoomId = string.Empty;
            IsOldMore = IsRecentMore = false;
        }

        /// <summary>
        /// The title built from the members: "(count)names" above two members, the logged-in user
        /// left out of the names.
        /// </summary>
        public void GetTitle()
        {
            if (RecvCollection == null)
                return;
            var names = string.Join(", ", RecvCollection.Where(r => r.empSeq != UserInfo.loginInfo.empSeq).Select(r => r.empName));
            m_parent.SetTitle(RecvCollection.Count > 2 ? string.Format("({0}){1}", RecvCollection.Count, names) : names);
        }

        /// <summary>
        /// The title a new group room is created with: the member names shown (and edited) in the
        /// title bar of the new room, which then closes.
        /// </summary>
        public string CheckRoomTitleLayout()
        {
            var title = bdrTitle.Visibility == Visibility.Visible ? bdrTitle.DataContext as GrpTitleDataContext : null;
            bdrTitle.Visibility = Visibility.Collapsed;
            return title == null ? string.Empty : title.EmpNames;
        }

        /// <summary>
        /// Invites members: the ones not in the room yet are sent to the server (when the room
        /// exists) and added to the member list.
        /// </summary>
        public void AddUser(IEnumerable<Receiver> users)
        {
            var newUsers = users.Where(u => !RecvCollection.Any(r => r.empSeq == u.empSeq))
                .GroupBy(u => u.empSeq).Select(g => g.First()).ToList();
            if (newUsers.Count == 0)
                return;
            if (!string.IsNullOrEmpty(RoomId))
            {
                var param = new Dictionary<string, string> { { "roomId", RoomId }, { "empName", UserInfo.loginInfo.empName } };
                var obj = new Dictionary<string, object> { { "receiver", newUsers } };
                RoomInRequest.SetRoomIn(param, obj);
                if (!obj.ContainsKey("roomInResult") || !(bool)obj["roomInResult"])
                    return;
            }
            foreach (var user in newUsers)
                RecvCollection.Add(user);
            SetExit();
        }

        /// <summary>
        /// The room owner forces a member out: the server is told, then the member leaves the list.
        /// </summary>
        private void RequestForceLeave(Receiver rcv)
        {
            var param = new Dictionary<string, string> { { "roomId", RoomId }, { "outToEmpSeq", rcv.empSeq }, { "outToEmpName", rcv.empName } };
            new RoomForceOutRequest().SetRoomForceOutRequest(param);
            ForceExitMember(rcv.empSeq);
        }

        /// <summary>
        /// A member forced out of the room leaves the member list.
        /// </summary>
        public void ForceExitMember(string empSeq)
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(new Action(() => ForceExitMember(empSeq)));
                return;
            }
            if (RecvCollection == null)
                return;
            foreach (var r in RecvCollection.Where(r => r.empSeq == empSeq).ToList())
                RecvCollection.Remove(r);
            SetExit();
        }

        /// <summary>
        /// A member read every chat up to timeStamp (on another device too).
        /// </summary>
        public void MultiRefUserRead(string _empSeq, string _timeStamp)
        {
            RefUserRead(_timeStamp, null, _empSeq, _timeStamp);
        }

        /// <summary>
        /// A member read the chats after fromTimeStamp up to toTimeStamp: each of them that the
        /// member did not send has one unread member less.
        /// </summary>
        private void RefUserReadNew(string _toTimeStamp, string _fromTimeStamp, string _empSeq, string _timeStamp)
        {
            chatCollection.RefUserRead(_toTimeStamp, _fromTimeStamp, _empSeq);
        }

        /// <summary>
        /// Uploads a chat's file; the answer arrives in resultDic under "attachFileUploadResult".
        /// </summary>
        private bool SendFile(Chat chat, Dictionary<string, string> paramDic, Dictionary<string, object> resultDic)
        {
            try
            {
                AttachFileUploadRequest.SetAttachFile(paramDic, resultDic);
                return true;
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("SendFile", GetType().Name, ex);
                return false;
            }
        }

        /// <summary>
        /// Shows the latest chat.
        /// </summary>
        public void SetScroll()
        {
            ScrollChat.ScrollToEnd();
        }

        /// <summary>
        /// An image shipped in the program's Resources folder.
        /// </summary>
        private BitmapImage GetFilePath(string path)
        {
            return GetImgData(System.IO.Path.Combine(Program.Dir ?? string.Empty, "Resources", path));
        }
    }
}
