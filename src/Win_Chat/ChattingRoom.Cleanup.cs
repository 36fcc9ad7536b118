/*
 * Keeps a chat room window in step with outside events, applies the selected theme, switches its
 * menu controls on and off, and tears the window down on close. Room events such as a finished
 * thumbnail, an owner change, a notice or a jump to a search hit are passed straight to m_msgMain,
 * the message view that holds the chat content. The Set...Able methods can be called from any
 * thread because they marshal to the UI thread first. On close, OnClosed disposes every child
 * control and removes the room from FormsMgr, while ClearObject separately releases the alert
 * image, unhooks the form's handlers and detaches the hosted elements. SetLastWinPos stores the
 * window's normal-state bounds in the database under RoomId.
 */
using CysaRex.Service;
using BizboxA.PushMqtt.PushModel;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CysaRex.DB;
using CysaRex.Info;
using CysaRex.Theme;
using RoomNoticeInfo = BizboxA.PushMqtt.PushModel.RoomNoticeInfo;

namespace CysaRex.Win_Chat
{
    public partial class ChattingRoom : Form, ITheme
    {
        /// <summary>
        /// The form keeps no per-chat state for thumbnails, so the chat id is handed unchanged to
        /// the message view.
        /// </summary>
        public void ThumbnailImgComplete(string chatId)
        {
            m_msgMain.ThumbnailImageComplete(chatId);
        }

        /// <summary>
        /// RoomOwer is set before the view is updated, so anything that later reads it sees the new
        /// owner. btnNotice_Click, for example, passes RoomOwer to the notice window.
        /// </summary>
        public void ChangeRoomOwner(string empSeq)
        {
            this.RoomOwer = empSeq;

            m_msgMain.SetRoomOwner(empSeq);
        }

        /// <summary>
        /// The true flag is passed to ExitRoom, and its meaning is decided there.
        /// </summary>
        public void ForceOut()
        {
            ExitRoom(true);
        }

        /// <summary>
        /// The notice is handed to the message view as is; this form does not check or store it.
        /// </summary>
        public void SetRoomNoticeEvent(RoomNoticeInfo noticeInfo)
        {
            this.m_msgMain.SetRoomNoticeEvent(noticeInfo);
        }

        /// <summary>
        /// The three identifiers go in the same order to MoveSepcialChat on the message view, which
        /// does the scrolling or loading.
        /// </summary>
        public void MoveSearchChat(string _chatId, string _roomId, string _timeStamp)
        {
            this.m_msgMain.MoveSepcialChat(_chatId, _roomId, _timeStamp);
        }

        /// <summary>
        /// Nothing happens when AppSettingInfo is null. An unknown theme name falls to the default
        /// case and leaves the colors unchanged. Each known name does three things: it paints the
        /// left, top and right size bars and the top bar one color, passes the matching
        /// SELECT_THEME value to the message view, and reloads the alert icon.
        /// </summary>
        public void ChangeTheme()
        {
            if (SettingInfo.AppSettingInfo != null)
            {
                try
                {
                    string strSelctedTheme = SettingInfo.AppSettingInfo.SELECT_THEME;

                    switch (strSelctedTheme)
                    {
                        case "cust_red":
                            {
                                Color color;
                                // A chained assignment runs right to left. The color goes to the
                                // right bar, then the top bar, then the left bar and the local
                                // variable, so all four panels end up with the same value.
                                this.panelSizeBarL.BackColor = color = this.panelSizeBarT.BackColor = this.panelSizeBarR.BackColor = Color.FromArgb(230, 30, 43);
                                this.panelTopBar.BackColor = color;
                            }
                            this.m_msgMain.ChangeTheme(Info.SELECT_THEME.CustRed);
                            // The icon is reloaded only while it is shown and the program folder
                            // is known. The old Image is disposed first because Image.FromFile
                            // keeps its file open and holds GDI resources until it is disposed.
                            if (this.imgAlarm.Visible && !string.IsNullOrEmpty(Program.Dir))
                            {
                                if (this.imgAlarm.Image != null)
                                    this.imgAlarm.Image.Dispose();
                                // The red, blue and light blue themes share the icon in the Common
                                // folder. Gray, brown, green and orange each load it from their
                                // own subfolder.
                                this.imgAlarm.Image = System.Drawing.Image.FromFile(Path.Combine(Program.Dir, "Resources\\Img\\Common\\btn_win_alert_normal.png"));
                            }
                            break;
                        case "cust_blue":
                            {
                                Color color;
                                this.panelSizeBarL.BackColor = color = this.panelSizeBarT.BackColor = this.panelSizeBarR.BackColor = Color.FromArgb(0, 181, 226);
                                this.panelTopBar.BackColor = color;
                            }
                            this.m_msgMain.ChangeTheme(Info.SELECT_THEME.CustBlue);
                            if (this.imgAlarm.Visible && !string.IsNullOrEmpty(Program.Dir))
                            {
                                if (this.imgAlarm.Image != null)
                                    this.imgAlarm.Image.Dispose();
                                this.imgAlarm.Image = System.Drawing.Image.FromFile(Path.Combine(Program.Dir, "Resources\\Img\\Common\\btn_win_alert_normal.png"));
                            }
                            break;
                        case "blue":
                            {
                                Color color;
                                this.panelSizeBarL.BackColor = color = this.panelSizeBarT.BackColor = this.panelSizeBarR.BackColor = ColorTranslator.FromHtml("#1ba6ee");
                                this.panelTopBar.BackColor = color;
                            }
                            this.m_msgMain.ChangeTheme(Info.SELECT_THEME.Blue);
                            if (this.imgAlarm.Visible && !string.IsNullOrEmpty(Program.Dir))
                            {
                                if (this.imgAlarm.Image != null)
                                    this.imgAlarm.Image.Dispose();
                                this.imgAlarm.Image = System.Drawing.Image.FromFile(Path.Combine(Program.Dir, "Resources\\Img\\Common\\btn_win_alert_normal.png"));
                            }
                            break;
                        case "gray":
                            {
                                Color color;
                                this.panelSizeBarL.BackColor = color = this.panelSizeBarT.BackColor = this.panelSizeBarR.BackColor = ColorTranslator.FromHtml("#6a7983");
                                this.panelTopBar.BackColor = color;
                            }
                            this.m_msgMain.ChangeTheme(Info.SELECT_THEME.Gray);
                            if (this.imgAlarm.Visible && !string.IsNullOrEmpty(Program.Dir))
                            {
                                if (this.imgAlarm.Image != null)
                                    this.imgAlarm.Image.Dispose();
                                // Unlike the cases above, the gray theme reads the icon from the
                                // Gray subfolder.
                                this.imgAlarm.Image = System.Drawing.Image.FromFile(Path.Combine(Program.Dir, "Resources\\Img\\Common\\Gray\\btn_win_alert_normal.png"));
                            }
                            break;
                        case "brown":
                            {
                                Color color;
                                this.panelSizeBarL.BackColor = color = this.panelSizeBarT.BackColor = this.panelSizeBarR.BackColor = ColorTranslator.FromHtml("#ac815a");
                                this.panelTopBar.BackColor = color;
                            }
                            this.m_msgMain.ChangeTheme(Info.SELECT_THEME.Brown);
                            if (this.imgAlarm.Visible && !string.IsNullOrEmpty(Program.Dir))
                            {
                                if (this.imgAlarm.Image != null)
                                    this.imgAlarm.Image.Dispose();
                                this.imgAlarm.Image = System.Drawing.Image.FromFile(Path.Combine(Program.Dir, "Resources\\Img\\Common\\Brown\\btn_win_alert_normal.png"));
                            }
                            break;
                        case "green":
                            {
                                Color color;
                                this.panelSizeBarL.BackColor = color = this.panelSizeBarT.BackColor = this.panelSizeBarR.BackColor = ColorTranslator.FromHtml("#5ba55c");
                                this.panelTopBar.BackColor = color;
                            }
                            this.m_msgMain.ChangeTheme(Info.SELECT_THEME.Green);
                            if (this.imgAlarm.Visible && !string.IsNullOrEmpty(Program.Dir))
                            {
                                if (this.imgAlarm.Image != null)
                                    this.imgAlarm.Image.Dispose();
                                this.imgAlarm.Image = System.Drawing.Image.FromFile(Path.Combine(Program.Dir, "Resources\\Img\\Common\\Green\\btn_win_alert_normal.png"));
                            }
                            break;
                        case "orange":
                            {
                                Color color;
                                this.panelSizeBarL.BackColor = color = this.panelSizeBarT.BackColor = this.panelSizeBarR.BackColor = ColorTranslator.FromHtml("#dd7d52");
                                this.panelTopBar.BackColor = color;
                            }
                            this.m_msgMain.ChangeTheme(Info.SELECT_THEME.Orange);
                            if (this.imgAlarm.Visible && !string.IsNullOrEmpty(Program.Dir))
                            {
                                if (this.imgAlarm.Image != null)
                                    this.imgAlarm.Image.Dispose();
                                this.imgAlarm.Image = System.Drawing.Image.FromFile(Path.Combine(Program.Dir, "Resources\\Img\\Common\\Orange\\btn_win_alert_normal.png"));
                            }
                            break;
                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from this method, such as a missing icon file from
                    // Image.FromFile, reach the caller.
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Each room gets at most one notice window. If an open RoomNoticeForm already has this
        /// RoomId, it is focused and no new one is created.
        /// </summary>
        private void btnNotice_Click(object sender, EventArgs e)
        {
            var formList = Application.OpenForms.OfType<Win_RoomNotice.RoomNoticeForm>().Where(f => f.RoomId == this.RoomId);
            var sameForm = formList.FirstOrDefault();
            if (sameForm != null)
            {
                sameForm.Focus();
                return;
            }
            
            // Show(this) makes the chat room the owner, so the notice window stays above it and is
            // closed together with it.
            Win_RoomNotice.RoomNoticeForm f1 = new Win_RoomNotice.RoomNoticeForm(RoomId, RoomOwer, null);
            f1.Show(this);
        }

        /// <summary>
        /// The flag is inverted here: SetAddAble(true) hides and disables the add button, and false
        /// shows and enables it. The other Set...Able methods apply the flag directly.
        /// </summary>
        public void SetAddAble(bool bEnable)
        {
            // Invoke runs the change on the UI thread and waits for it to finish. The return then
            // keeps the calling worker thread from touching the control again.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    this.btnUserAdd.Visible = this.btnUserAdd.Enabled = !bEnable;
                }));
                return;
            }

            this.btnUserAdd.Visible = this.btnUserAdd.Enabled = !bEnable;
        }

        /// <summary>
        /// The whole menu panel is shown and enabled, or hidden and disabled, together with every
        /// control inside it.
        /// </summary>
        public void SetExitAble(bool bEnable)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    this.panelMenu.Visible = this.panelMenu.Enabled = bEnable;
                }));
                return;
            }
            
            this.panelMenu.Visible = this.panelMenu.Enabled = bEnable;
        }

        public void SetRenameAble(bool bEnable)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    this.btnChatname.Visible = this.btnChatname.Enabled = bEnable;
                }));
                return;
            }
            
            this.btnChatname.Visible = this.btnChatname.Enabled = bEnable;
        }

        public void SetBusimanaAble(bool bEnable)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    this.btnBusimana.Visible = this.btnBusimana.Enabled = bEnable;
                }));
                return;
            }
            
            this.btnBusimana.Visible = this.btnBusimana.Enabled = bEnable;
        }

        /// <summary>
        /// Releases the resources the form built around its hosted content. The alert image goes
        /// first, then the event handlers, the message view and each element host. Each block
        /// checks for null and sets its field to null afterwards, so a second call skips work that
        /// is already done.
        /// </summary>
        private void ClearObject()
        {
            if (this.imgAlarm != null)
            {
                if (this.imgAlarm.Image != null)
                {
                    this.imgAlarm.Image.Dispose();
                    this.imgAlarm.Image = null;
                }
                this.imgAlarm.Dispose();
                this.imgAlarm = null;
            }

            // Unhooking these handlers means no closing or activation callback runs against fields
            // that are being nulled out below.
            this.FormClosing -= ChattingRoom_FormClosing;
            this.Activated -= ChattingRoom_Activated;
            this.Deactivate -= ChattingRoom_Deactivate;

            if (this.m_msgMain != null)
            {
                // The message view clears its own objects and conversion data before the form
                // drops its reference to it.
                this.m_msgMain.ClearObject();
                this.m_msgMain.ClearConvert();
                this.m_msgMain.Tag = null;
                this.m_msgMain = null;
            }

            if (this.element != null)
            {
                // Each host is taken out of Controls and its Child link is cut before Dispose, so
                // the hosted content is no longer attached to a disposed host.
                this.Controls.Remove(element);
                element.Child = null;
                element.Dispose();
                element.Parent = null;
                element.PerformLayout();
                element = null;
            }

            if (this.elementFind != null)
            {
                this.Controls.Remove(elementFind);
                elementFind.Child = null;
                elementFind.Dispose();
                elementFind.Parent = null;
                elementFind.PerformLayout();
                elementFind = null;
            }

            if (this.inputElemHost != null)
            {
                Controls.Remove(this.inputElemHost);
                this.inputElemHost.Child = null;
                this.inputElemHost.Dispose();
                this.inputElemHost.Parent = null;
                this.inputElemHost.PerformLayout();
                this.inputElemHost = null;
                // m_wpfRich is the content of this input host, so it is dropped together with the
                // host.
                this.m_wpfRich = null;
            }
            PerformLayout();
        }

        protected override void OnClosed(EventArgs e)
        {
            // The children are copied to an array first because Controls.Clear changes the
            // collection. Iterating the copy disposes every child exactly once.
            System.Windows.Forms.Control[] children = this.Controls.Cast<System.Windows.Forms.Control>().ToArray();
            this.Controls.Clear();
            foreach (System.Windows.Forms.Control child in children)
                child.Dispose();

            // A room without a RoomId is looked up in FormsMgr by CreatedRoomDate, and any other
            // room by RoomId. A failed removal is only logged, and closing carries on.
            if (string.IsNullOrEmpty(RoomId))
            {
                if (!FormsMgr.RemoveChatRoomByCreatedRoomDate(CreatedRoomDate))
                {
                    Common.WriteInfoLog("ChattingRoom-OnClosed", string.Format("roomID: {0} 삭제 실패", RoomId));
                }
            }
            else 
            {
                if (!FormsMgr.RemoveChatRoomByRoomId(RoomId))
                {
                    Common.WriteInfoLog("ChattingRoom-OnClosed", string.Format("roomID: {0} 삭제 실패", RoomId));
                }
            }

            // Clearing these delegates drops references to their subscribers, so a closed room
            // keeps no callbacks alive.
            this.RefReadCount = null;
            this.RemoveChat = null;
            this.MultiRefReadCount = null;

            // base.OnClosed raises the Closed event only after the room has been removed from
            // FormsMgr.
            base.OnClosed(e);

            // The memory helper runs last, after every control and reference above has been
            // released.
            Win32Utils.ClearMem();
        }

        /// <summary>
        /// When the window is maximized or minimized, Location and Size describe that state, so
        /// RestoreBounds is used instead. For example, a window maximized on a 1920x1080 screen
        /// after sitting at 500x700 at (100,50) saves 500x700 at (100,50) rather than the full
        /// screen.
        /// </summary>
        private void SetLastWinPos()
        {
            long lLocX, lLocY, lWidth, lHeight;
            if (this.WindowState == FormWindowState.Normal)
            {
                lWidth = this.Width;
                lHeight = this.Height;
                lLocX = this.Location.X;
                lLocY = this.Location.Y;
            }
            else
            {
                lWidth = this.RestoreBounds.Width;
                lHeight = this.RestoreBounds.Height;
                lLocX = this.RestoreBounds.X;
                lLocY = this.RestoreBounds.Y;
            }

            // The bounds are saved under RoomId. Nothing here checks whether RoomId is empty.
            DataBase.InsertChatRoomLastPos(RoomId, lLocX, lLocY, lWidth, lHeight);
        }

        /// <summary>
        /// Disposes the designer's components container only when disposing is true, then defers to
        /// the base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
