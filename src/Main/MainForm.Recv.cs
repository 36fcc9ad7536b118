using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PushModel = BizboxA.PushMqtt.PushModel;
using CysaRex.Control_RoomList;
using CysaRex.DB;
using CysaRex.Info;
using CysaRex.Service;
using CysaRex.Service.RequestService;
using CysaRex.Service.ResponseService;
using CysaRex.Win_Chat;

namespace CysaRex.Main
{
    /// <summary>
    /// The push handlers that PushRecv_ReceivePush routes each push type to, the title bar
    /// buttons, the settings window and the resume from sleep.
    /// </summary>
    public partial class MainForm
    {
        #region Push
        /// <summary>
        /// 001: the tray keeps the pending event; a talk or a post opens as the chat and post
        /// alarm settings say (Common.NoticeOpen), any other notice alerts as the user's alert
        /// list says; the alert counts follow either way (RefreshAlert).
        /// </summary>
        private void RecvNotice(PushModel.Notice notice)
        {
            RecvAlarm?.Invoke(notice.eventType);
            BeginInvoke(new Action(() =>
            {
                bool talkOrPost = notice.eventType == "TALK" || notice.eventType == "MESSAGE";
                if (talkOrPost)
                    Common.NoticeOpen(notice, this);
                RefreshAlert(notice, talkOrPost);
            }));
        }

        /// <summary>
        /// 002: my chats read (subType 1) or deleted (2) elsewhere; a deleted chat is blanked in
        /// its open room, and the room's entry in the lists is refreshed.
        /// </summary>
        private void RecvReadDelChat(PushModel.CheckReadChat readChat)
        {
            if (readChat.subType == "2")
                Common.GetChattingRoom(readChat.roomId)?.TalkMessageCollect(readChat.chatId);
            RefRoomLists(readChat.roomId);
        }

        /// <summary>
        /// 003: a room's chats changed. subType 4 is a read receipt over a timestamp range, 2 a
        /// withdrawn chat, anything else new chats; the open room and the room lists follow.
        /// </summary>
        private void RecvChattingRoom(PushModel.RefreshChatRoom refreshChat)
        {
            ChattingRoom room = Common.GetChattingRoom(refreshChat.roomId);
            if (refreshChat.subType == "4")
            {
                room?.ReadChatEvent(refreshChat.toTimeStamp, refreshChat.fromTimeStamp, refreshChat.empSeq, refreshChat.toTimeStamp);
                return;
            }
            if (room != null)
            {
                room.ChatRoomMqttRecv();
                if (refreshChat.subType == "2")
                    room.TalkMessageCollect(refreshChat.chatId);
                else
                    room.UpdateChatThread();
            }
            RefRoomLists(refreshChat.roomId);
        }

        /// <summary>
        /// 004: a new room or an invitation (subType 1) adds or refreshes the room; a member who
        /// left or was forced out (2) goes to OutRoom; my alarm (5) is set in the lists and the open
        /// room; a new owner (3, empSeq) or title (4) reaches the open room, and the room's entries
        /// are refreshed.
        /// </summary>
        private void RecvRefChatRoomList(PushModel.RefreshChatRoomList refreshRoomList)
        {
            if (refreshRoomList.subType == "1")
            {
                InviteRoom(refreshRoomList);
                return;
            }
            if (refreshRoomList.subType == "2")
            {
                BeginInvoke(new Action(() => OutRoom(refreshRoomList)));
                return;
            }
            if (refreshRoomList.subType == "5")
            {
                BeginInvoke(new Action(() =>
                {
                    foreach (RoomListControl list in RoomLists())
                        list.RoomList.RefreshRoomAlarm(refreshRoomList.roomId, refreshRoomList.roomAlarmYn);
                    Common.GetChattingRoom(refreshRoomList.roomId)?.SetRecvAlarm(refreshRoomList.roomAlarmYn);
                }));
                return;
            }
            BeginInvoke(new Action(() =>
            {
                if (refreshRoomList.subType == "3")
                    Common.GetChattingRoom(refreshRoomList.roomId)?.ChangeRoomOwner(refreshRoomList.empSeq);
                else if (refreshRoomList.subType == "4")
                    Common.GetChattingRoom(refreshRoomList.roomId)?.SetTitle(refreshRoomList.roomTitle);
            }));
            RefRoomLists(refreshRoomList.roomId);
        }

        /// <summary>
        /// 007: several rooms changed: their chats were cleared (subType 1), which reloads their
        /// open rooms, or they were marked (2), which brings them into the marked list.
        /// </summary>
        private void RecvRefChatRooms(PushModel.RefreshChatRooms refreshRooms)
        {
            foreach (string roomId in refreshRooms.roomIds)
            {
                if (refreshRooms.subType == "1")
                    Common.GetChattingRoom(roomId)?.ReconnectChatUpdate(ChattingRoom.ChatFlag.Reconnect);
                RefRoomLists(roomId);
                if (refreshRooms.subType == "2")
                    BeginInvoke(new Action(() =>
                    {
                        if (!mainTab.MarkCharRoomList.RoomList.roomCollection.Any(r => r.roomId == roomId))
                            mainTab.MarkCharRoomList.RefreshRoomList(roomId);
                    }));
            }
        }

        /// <summary>
        /// 100: my groups changed; they are read again and redrawn.
        /// </summary>
        private void RecvRefMyGroup()
        {
            Dictionary<string, object> objDic = new Dictionary<string, object>();
            MyGroupListRequest.SetMyGorupList(new Dictionary<string, string>(), objDic);
            if (objDic.TryGetValue("myGroupListResult", out object result) && result is MyGroupListResult grp && grp.myGroupList != null)
                BeginInvoke(MyGrpList, grp.myGroupList);
        }

        /// <summary>
        /// 005: the counts changed; the main counts are asked again (P062).
        /// </summary>
        private void RecvRefReadCount(PushModel.RefreshReadCount refreshCount)
        {
            BeginInvoke(new Action(RefreshMainCount));
        }

        /// <summary>
        /// 200: the org chart changed. While the window is active the new org file is downloaded
        /// and swapped in on the refresh thread; otherwise it waits for MainForm_Activated.
        /// </summary>
        private void RecvRefOrg(PushModel.RefreshOrg refreshOrg)
        {
            if (!IsActivated)
            {
                m_refreshOrgInfo = refreshOrg;
                return;
            }
            m_refreshOrgInfo = null;
            m_threadOrgRefresh = new Thread(() => UpdateOrg(refreshOrg)) { IsBackground = true };
            m_threadOrgRefresh.Start();
        }

        /// <summary>
        /// 006: a post was received; the notify window shows it and an open post box reloads.
        /// </summary>
        private void ShowNotify(PushModel.CheckPostReceive checkPost)
        {
            Common.RefRecvNotifyForm(checkPost, this);
            RefreshPostBox();
        }

        private IEnumerable<RoomListControl> RoomLists()
        {
            return new[] { mainTab.NormalChatRoomList, mainTab.ProjectChatRoomList, mainTab.MarkCharRoomList };
        }

        /// <summary>
        /// Refreshes the room in every list that shows it; a room no list shows yet is read and
        /// added as a new room.
        /// </summary>
        private void RefRoomLists(string roomId)
        {
            BeginInvoke(new Action(() =>
            {
                List<RoomListControl> lists = RoomLists().Where(l => l.RoomList.roomCollection.Any(r => r.roomId == roomId)).ToList();
                foreach (RoomListControl list in lists)
                    list.RefreshRoomList(roomId);
                if (lists.Count == 0)
                    RefChatRoom(roomId, string.Empty);
            }));
        }
        #endregion

        #region Title bar, settings, sleep
        private void btnSetting_Click(object sender, EventArgs e)
        {
            OpenSettingForm();
        }

        /// <summary>
        /// Opens the settings window as the login window does; the settings are saved when it
        /// closes with OK, and the options are applied again.
        /// </summary>
        public void OpenSettingForm()
        {
            btnSetting.Enabled = false;
            Win_Setting.Control.SettingForm set = new Win_Setting.Control.SettingForm(false);
            set.SettingFormClosedEvt += () =>
            {
                if (set.DialogResult == DialogResult.OK)
                {
                    DataBase.DbInsert("ENVIRONMENT_SETTING", DbSelect.Setting);
                    CheckOptions();
                }
                btnSetting.Enabled = true;
            };
            set.Show(this);
        }

        private void btnPin_Click(object sender, EventArgs e)
        {
            btnPin.Checked = !btnPin.Checked;
            TopMost = btnPin.Checked;
        }

        private void btnMin_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void btnWinState_Click(object sender, EventArgs e)
        {
            MaximizedBounds = Common.GetWorkArea(new Rectangle(Location, Size));
            btnWinState.Checked = !btnWinState.Checked;
            WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
        }

        /// <summary>
        /// The close button hides the window to the tray, as Escape and Alt+F4 do.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Hide();
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_POWERBROADCAST)
            {
                if ((int)m.WParam == PBT_APMSUSPEND)
                    _IsSleepMode = true;
                else if ((int)m.WParam == PBT_APMRESUMESUSPEND)
                    ResumeSuspend();
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// After sleep the push channel is checked and reconnected.
        /// </summary>
        private void ResumeSuspend()
        {
            _IsSleepMode = false;
            CheckMqttStatus();
        }
        #endregion

        #region Window position and links (read and written by MainForm.Events)
        private Dictionary<string, string> m_UserSetting;
        private Rectangle LastFormRect;
        private int LastMainFormWidth;
        private bool LastMinimumHeightChange;
        private bool? PersistenceFormPosStatus;
        private bool OpenFirstTimePos;
        private int SelectedApprTabCount;
        private Win_Schedule.ScheduleCalendar ScheduleCalendar;
        #endregion
    }
}
