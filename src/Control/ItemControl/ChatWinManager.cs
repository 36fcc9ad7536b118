using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CysaRex.DB.Org;
using CysaRex.Info;
using CysaRex.Main;
using CysaRex.Service;
using CysaRex.Service.RequestService.RequestParam;
using CysaRex.Service.ResponseService;
using CysaRex.Win_Chat;

namespace CysaRex.Control.ItemControl
{
    /// <summary>
    /// Opens the one-on-one chat window with a person, the way the org chart's double-click does:
    /// the room the server already holds, else a window already open, else a new room.
    /// </summary>
    public static class ChatWinManager
    {
        /// <summary>
        /// parent null means the main window. Safe to call from a worker thread.
        /// </summary>
        public static void MakeChatWin(Form parent, Emp emp)
        {
            parent = parent ?? FormsMgr.MainWindow;
            if (parent != null && parent.InvokeRequired)
            {
                parent.Invoke(new Action(() => MakeChatWin(parent, emp)));
                return;
            }
            if (emp == null || emp.EmpSeq == UserInfo.loginInfo.empSeq) { return; }

            List<Emp> users = new List<Emp>
            {
                emp,
                new Emp { EmpSeq = UserInfo.loginInfo.empSeq, EmpName = UserInfo.loginInfo.empName, Position = UserInfo.loginInfo.positionName }
            };
            if (Common.ShowOneOnOneChatRoom(parent, Common.GetOneOnOneRoomId(users.Select(x => new InsertRoomReceiver() { empSeq = x.EmpSeq }).ToList(), parent, false)))
            { return; }
            if (FormsMgr.CheckOneOnOneChat(users.Select(r => r.EmpSeq).ToList(), false)) { return; }

            List<Receiver> receivers = users.Select(u => new Receiver() { empSeq = u.EmpSeq, empName = u.EmpName, positionName = u.Position }).ToList();
            ChattingRoom room = new ChattingRoom(RoomType.OneOnOne, receivers, string.Empty, true)
            {
                RoomStatus = FormsMgr.MainWindow.SetChatRoomInfo
            };
            FormsMgr.AddChatRoom(room);
            room.Show();
        }
    }
}
