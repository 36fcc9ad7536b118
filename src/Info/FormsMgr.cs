/*
 * Holds application-wide window state as statics: the main and tray windows, the open chat room
 * windows, the IDs of rooms being prepared, and the messenger lock with the forms it hid. Chat
 * windows are tracked by RoomId, or by CreatedRoomDate before the server assigns an ID.
 * AddChatRoom caps the count by closing the oldest window, and the Remove methods stop tracking a
 * window before disposing it on its own thread. Locking hides every form but the tray icon and
 * records it so that unlocking can show it again, and ClearData resets all of this state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using CysaRex.Properties;

namespace CysaRex.Info
{
    public class FormsMgr
    {

        #region Window properties
        public static CysaRex.Main.MainForm MainWindow { get; set; }
        public static Form TrayWnd { get; set; }
        #endregion Window properties

        #region Static fields
        public static NLog.ILogger _logger = NLog.LogManager.GetCurrentClassLogger();
        //톡창 리스트
        // The open chat windows are kept in a holder of their own, so the logging members of this
        // class load where the chat window's view types cannot (Mono has no WPF).
        private static List<Win_Chat.ChattingRoom> m_chattList { get { return ChatRooms.List; } }
        private static class ChatRooms { public static readonly List<Win_Chat.ChattingRoom> List = new List<Win_Chat.ChattingRoom>(); }
        private static List<string> m_preparingRoomIsd = new List<string>();
        #endregion Static fields

        #region 톡 채팅창 관리
        /// <summary>
        /// Once the open count reaches OptionInfo.SayDetailPopupCount, the room with the smallest
        /// CreatedRoomDate is closed; with a limit of 3 and rooms created at 100, 200 and 300, room
        /// 100 closes. Min throws on an empty list, so the limit is expected to be above zero.
        /// </summary>
        private static void CheckRoomCount(Win_Chat.ChattingRoom room)
        {
            if (m_chattList.Count() >= OptionInfo.SayDetailPopupCount)
            {
                long roomDate = m_chattList.Min(r => r.CreatedRoomDate);
                Win_Chat.ChattingRoom minRoom = m_chattList.Where(r => r.CreatedRoomDate == roomDate).FirstOrDefault();

                // Off the form's thread the close is only queued, so the old window can still be
                // in the list when AddChatRoom adds the new one.
                if (minRoom.InvokeRequired)
                {
                    minRoom.BeginInvoke((Action)(() =>
                    {
                        minRoom.Close();
                    }));
                }
                else
                {
                    minRoom.Close();
                }
            }
        }

        /// <summary>
        /// Test-and-set on the preparing set: the first call for an ID records it and returns
        /// false, and later calls return true until RemoveChatRoomByRoomId or ClearData removes it.
        /// Null or empty IDs return false and are never recorded.
        /// </summary>
        public static bool IsPreparingRoom(string roomID)
        {
            if (string.IsNullOrEmpty(roomID))
            {
                return false;
            }

            if (m_preparingRoomIsd.Contains(roomID))
            {
                return true;
            }
            else
            {
                m_preparingRoomIsd.Add(roomID);
                return false;
            }
        }

        /// <summary>
        /// Ignores the logged-in user's empSeq: more than one other participant returns false, and
        /// none returns true. With exactly one, as in [me, E1], it looks for an open window with no
        /// RoomId yet, of the requested secret or normal type, listing E1 as a recipient. If one is
        /// found, it is activated through BeginInvoke and true is returned.
        /// </summary>
        public static bool CheckOneOnOneChat(List<string> empList, bool secret = false)
        {
            if (empList.Where(e => e != UserInfo.loginInfo.empSeq).Count() > 1)
            {
                return false;
            }

            string recvEmpSeq = empList.Where(e => e != UserInfo.loginInfo.empSeq).FirstOrDefault();
            if (recvEmpSeq == null)
            {
                return true;
            }

            Win_Chat.ChattingRoom chatRoom = m_chattList.Where(r =>
                                                string.IsNullOrEmpty(r.RoomId)
                                                && r.GetRoomType() == (secret ? Service.ResponseService.Room.RoomType.SecretChatRoom : Service.ResponseService.Room.RoomType.Chat)
                                                && r.GetRecvEmpList().Contains(recvEmpSeq) ).FirstOrDefault();
            
            if (chatRoom != null)
            {
                chatRoom.BeginInvoke((Action)(() =>
                {
                    chatRoom.Activate();
                }));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Rejects duplicates by returning false: windows without a RoomId are matched on
        /// CreatedRoomDate, and the others on RoomId. The room cap is applied first, so the oldest
        /// window may close even when the new one is rejected.
        /// </summary>
        public static bool AddChatRoom(Win_Chat.ChattingRoom room)
        {
            // 대화방 갯수 
            CheckRoomCount(room);

            if (string.IsNullOrEmpty(room.RoomId)) //노말대화 //단톡생성창 roomid가 없는 상태로만 들어옴 (roomid 는 생성후에 서버로부터 받음)
            {
                if (m_chattList.Where(r => r.CreatedRoomDate == room.CreatedRoomDate).FirstOrDefault() == null)
                {
                    m_chattList.Add(room);
                    return true;
                }
            }
            else //기존대화,  
            {
                if (m_chattList.Where(r => r.RoomId == room.RoomId).FirstOrDefault() == null)
                {
                    m_chattList.Add(room);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Removes the window from tracking and from the preparing set before disposing it, so
        /// GetChatRoom and IsPreparingRoom stop finding it at once even when disposal is queued.
        /// Returns true once a match is found, whether or not disposal fails.
        /// </summary>
        public static bool RemoveChatRoomByRoomId(string roomID)
        {
            Win_Chat.ChattingRoom chatRoom = m_chattList.Where(r => r.RoomId == roomID).FirstOrDefault();
            if (chatRoom != null)
            {
                m_chattList.Remove(chatRoom);

                m_preparingRoomIsd.Remove(roomID);

                // The catch sees only exceptions raised on this thread; anything thrown inside the
                // queued delegate happens on the window's thread.
                try
                {
                    if (chatRoom.InvokeRequired)
                    {
                        chatRoom.BeginInvoke((Action)(() =>
                        {
                            chatRoom.RoomStatus = null;
                            chatRoom.Dispose();
                            chatRoom = null;
                        }));
                    }
                    else
                    {
                        chatRoom.RoomStatus = null;
                        chatRoom.Dispose();
                        chatRoom = null;
                    }
                    
                }
                catch (Exception ex)
                {
                    CysaRex.Service.Common.WriteErrorLog("RemoveChatRoomByRoomId", "Error", ex);
                }
                
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same removal and disposal as RemoveChatRoomByRoomId, but matched on CreatedRoomDate, and
        /// the preparing set is left untouched.
        /// </summary>
        public static bool RemoveChatRoomByCreatedRoomDate(long CreatedRoomDate)
        {
            Win_Chat.ChattingRoom chatRoom = m_chattList.Where(r => r.CreatedRoomDate == CreatedRoomDate).FirstOrDefault();
            if (chatRoom != null)
            {
                m_chattList.Remove(chatRoom);

                try
                {
                    if (chatRoom.InvokeRequired)
                    {
                        chatRoom.BeginInvoke((Action)(() =>
                        {
                            chatRoom.RoomStatus = null;
                            chatRoom.Dispose();
                            chatRoom = null;
                        }));
                    }
                    else
                    {
                        chatRoom.RoomStatus = null;
                        chatRoom.Dispose();
                        chatRoom = null;
                    }
                }
                catch (Exception ex)
                {

                    CysaRex.Service.Common.WriteErrorLog("RemoveChatRoomByCreatedRoomDate", "Error", ex);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns null when no tracked window matches; a null roomID matches the first window
        /// whose RoomId is still null.
        /// </summary>
        public static Win_Chat.ChattingRoom GetChatRoom(string roomID)
        {
            return m_chattList.Where(r => r.RoomId == roomID).FirstOrDefault();
        }

        #endregion


        // 대화방 리스트에서 roomInfo 가져오기
        public static Service.ResponseService.Room GetRoomInfo(string _roomID)
        {
            // Searches the main tab's normal chat room list first and falls back to the project
            // room list; returns null when the main window is not set or neither list has the ID.
            if(MainWindow == null)
            {
                return null;
            }

            Service.ResponseService.Room roomInfo = MainWindow.mainTab.NormalChatRoomList.RoomList.roomCollection.Where(r => r.roomId == _roomID).FirstOrDefault();
            if (roomInfo == null)
            {
                roomInfo = MainWindow.mainTab.ProjectChatRoomList.RoomList.roomCollection.Where(r => r.roomId == _roomID).FirstOrDefault();
            }

            return roomInfo;
        }


        #region Local Data Lock 관리
        [DefaultValue(false)]
        public static bool IsMessengerLocked { get; set; }
        /// <summary>
        /// Locking closes notification popups, hides every open form except the tray icon, records
        /// each one in m_lockedFormList and then shows the lock notice. Unlocking shows the
        /// recorded forms in order and empties the list. Each form has its own try, so one failure
        /// is logged without stopping the rest.
        /// </summary>
        public static void MessengerLock(bool bLock)
        {
            IsMessengerLocked = bLock;
            if (bLock)
            {
                // ToList takes a snapshot, so forms closing during the loop do not change the
                // collection being enumerated.
                foreach (Notify.NotifyForm _n in Application.OpenForms.OfType<Notify.NotifyForm>().ToList())
                {
                    try
                    {
                        if (_n != null && !_n.IsDisposed)
                        {
                            _n.NotifyClose();
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, "notify close exception");
                    }
                }

                foreach (Form f in Application.OpenForms.OfType<Form>().ToList())
                {
                    try
                    {
                        if (f is CysaRex.TrayIcon)
                        {
                            continue;
                        }

                        f.Hide();
                        m_lockedFormList.Add(f);
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, "forms hide exception");
                    }
                }
                ShowLockNotifyWnd();
            }
            else
            {
                foreach (Form f in m_lockedFormList)
                {
                    try
                    {
                        f.Show();
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, "forms show exception");
                    }
                }
                m_lockedFormList.Clear();
            }
        }

        /// <summary>
        /// Opens the password popup only if none is open, and blocks on it as a modal dialog over
        /// the main window. On OK with a value equal to UserInfo.ENCRYPTED_PWD, it closes the lock
        /// notice and flips the lock state, which unlocks a locked messenger. A mismatch shows an
        /// error box instead.
        /// </summary>
        public static void ShowLockPwdWnd()
        {
            PopupWin.PopupPw _f = Application.OpenForms.OfType<PopupWin.PopupPw>().FirstOrDefault();
            if (_f == null)
            {
                _f = new PopupWin.PopupPw();
                _f.StartPosition = FormStartPosition.CenterScreen;
                _f.TopMost = true;
                if (_f.ShowDialog(MainWindow) == System.Windows.Forms.DialogResult.OK)
                {
                    if (!string.IsNullOrEmpty(_f.PW) && _f.PW.Equals(UserInfo.ENCRYPTED_PWD))
                    {
                        //notifyform close
                        Notify.NotifyForm _n = Application.OpenForms.OfType<Notify.NotifyForm>().Where(n => !n.IsDisposed && n.IsLockNotifyForm == true).FirstOrDefault();
                        if (_n != null)
                        {
                            _n.NotifyClose();
                        }
                        MessengerLock(!IsMessengerLocked);
                    }
                    else
                    {
                        CysaRex.Win_MsgBox.MsgBox.Show(Resources.ErrorMsg_ErrorInputPassword, Resources.Passwd_Not_Matched);
                    }
                }
                // This runs whatever the dialog result was, while the messenger stays locked.
                if (IsMessengerLocked)
                {
                    ShowLockNotifyWnd();
                }
            }
        }


        /// <summary>
        /// Keeps a single lock notice: an open, undisposed NotifyForm flagged as a lock notice is
        /// reused, and otherwise a new NotifyForm is created and shown.
        /// </summary>
        public static void ShowLockNotifyWnd()
        {
            Notify.NotifyForm _n = Application.OpenForms.OfType<Notify.NotifyForm>().Where(n => !n.IsDisposed && n.IsLockNotifyForm == true).FirstOrDefault();
            if (_n == null)
            {
                _n = new Notify.NotifyForm();
                _n.Show();
            }
        }

        #endregion Local Data Lock 관리

        /// <summary>
        /// Registers a form outside MessengerLock, so that unlocking shows it and ClearData closes
        /// it.
        /// </summary>
        public static void AddLockedWnd(Form f)
        {
            m_lockedFormList.Add(f);
        }

        private static List<Form> m_lockedFormList = new List<Form>();
        /// <summary>
        /// Closes the recorded forms and resets the lock flag, the preparing set and the chat
        /// window list. The tracked chat windows are only dropped from the list here, not closed or
        /// disposed.
        /// </summary>
        public static void ClearData()
        {
            foreach (Form f in m_lockedFormList)
            {
                f.Close();
            }
            IsMessengerLocked = false;
            m_lockedFormList.Clear();
            m_preparingRoomIsd.Clear();
            m_chattList.Clear();
        }




        #region 로그 뷰어 관리
        /// <summary>
        /// Returns the first open, undisposed log viewer, or null.
        /// </summary>
        public static Win_LogViewer.LogViewerForm GetLogViewForm()
        {
            return Application.OpenForms.OfType<Win_LogViewer.LogViewerForm>().ToList().Where(f => !f.IsDisposed).FirstOrDefault();

        }
        #endregion

    }
}
