/*
 * A borderless window that hosts the message-writing control (m_postControl) in an ElementHost and
 * draws its own title bar, resize edges and system menu. The constructor sets the language, builds
 * the designer controls and creates the hosted control; OnCreateControl applies the theme, and
 * Load restores the last saved position and size. WndProc and the title-bar mouse handlers replace
 * the Windows frame: caption drags, edge hit tests, the close command and a custom system menu.
 * Closing goes through the hiding Close, which asks the hosted control whether to confirm first.
 * FormClosed writes the final bounds back to the window-info table in the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CysaRex.Win_PostWrite
{
    public partial class PostWriteForm : Form, Theme.ITheme
    {
        /// <summary>
        /// Created in the constructor with this form as its owner; the public Set*, UpdateUserState
        /// and ChangeMsgFontSize methods only forward to it, and Close asks it whether closing
        /// needs confirmation.
        /// </summary>
        private Control.PostWriteControl m_postControl;
        /// <summary>
        /// The form passed to the constructor; it is closed in OnCreateControl only when this
        /// window is a reply opened from a Win_Post.PostForm and the reply-close setting is on.
        /// </summary>
        private Form m_parent;
        /// <summary>
        /// True when the window was opened as a reply; only OnCreateControl reads it, to decide
        /// whether to close m_parent.
        /// </summary>
        private bool m_bReply;

        /// <summary>
        /// Added to the window style in CreateParams so the borderless window still accepts
        /// minimizing.
        /// </summary>
        private const int WS_MINIMIZEBOX = 0x20000;
        /// <summary>
        /// Class style that makes Windows deliver double-click messages to this window.
        /// </summary>
        private const int CS_DBLCLKS = 0x8;

        //리사이징
        private const int WM_NCLBUTTONDOWN = 0xA1;
        /// <summary>
        /// Hit-test code for the caption, used both to start a drag in panelTopBar_MouseDown and to
        /// fake a caption double-click in panelTopBar_MouseDoubleClick.
        /// </summary>
        private const int HT_CAPTION = 0x2;
        const int cGrip = 16;      // Grip size
        const int cCaption = 32;   // Caption bar height;

        // wParam = MouseCode : 마우스의 어떤 버튼인지, lParam = X + Y << 16

#region 리사이징
        private const int Thickness = 6; //마우스 모양이 바뀌는 경계 두께
        /// <summary>
        /// Band width that counts as inside along an edge; with Thickness 6 and Area 8, a pixel 7
        /// or 8 from an edge is neither edge nor inside, so no resize code is returned there.
        /// </summary>
        private const int Area = Thickness + 2; //마우스 모양이 바뀌는 경계 두께 + 여유

        /// <summary>
        /// Static, so these flags are shared by every open PostWriteForm; GetMosuePosition
        /// overwrites them on each hit test.
        /// </summary>
        private static bool IsAbove;
        private static bool IsRight;
        private static bool IsUnder;
        private static bool IsLeft;
        private static bool IsRight_above;
        private static bool IsRight_under;
        private static bool IsLeft_under;
        private static bool IsLeft_above;

        /// <summary>
        /// SendMessage and ReleaseCapture from user32 let the form hand mouse input to Windows for
        /// dragging, and post system commands to itself.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();

#endregion

        /// <summary>
        /// Set to DateTime.Now.Ticks when the form loads.
        /// </summary>
        public Int64 CreateTime { get; set; }

        /// <summary>
        /// Windows reads these parameters when it creates the handle, so the added styles take
        /// effect only at creation, not if changed later.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cParams = base.CreateParams;
                cParams.Style = cParams.Style | WS_MINIMIZEBOX; //최소화 버튼 활성화
                cParams.ClassStyle = cParams.ClassStyle | CS_DBLCLKS;
                return cParams;
            }
        }

        /// <summary>
        /// Order matters here: language first, then the designer controls, then the title text,
        /// then the hosted control, which receives this form.
        /// </summary>
        public PostWriteForm(Form _parent, bool _bReply = false)
        {
            // Runs before InitializeComponent and ChangeLangCode, both of which read
            // Properties.Resources strings.
            DB.SettingInfo.SetLangCode(Info.UserInfo.loginInfo.nativeLangCode);

            InitializeComponent();

            // Japanese or Korean input sets the matching IME mode on the form and the host; any
            // other input language leaves the designer default.
            InputLanguage enterLanguage = Application.CurrentInputLanguage;   
            if (enterLanguage.Culture.Name == "ja-JP")
            {
                this.ImeMode = ImeMode.Hiragana;
                element.ImeMode = ImeMode.Hiragana;
            }
            else if (enterLanguage.Culture.Name == "ko-KR")
            {
                this.ImeMode = ImeMode.Hangul;
                element.ImeMode = ImeMode.Hangul;
            }

            ChangeLangCode();

            // Overrides the designer's CenterParent so that SetClientSize, called from Load, alone
            // decides where the window opens.
            StartPosition = FormStartPosition.Manual;

            m_parent = _parent;

            // The WPF control becomes the ElementHost child, which fills the area below the title
            // bar.
            element.Child = m_postControl = new Control.PostWriteControl(this);

            Activated += new EventHandler(PostWriteForm_Activated);
            Deactivate += new EventHandler(PostWriteForm_Deactivate);
            // This handler is added after the one InitializeComponent attached, so on close
            // PostWriteForm_FormClosed_1 runs first and this one second.
            FormClosed += new FormClosedEventHandler(PostWriteForm_FormClosed);

            m_bReply = _bReply;

            // Lets the form see keys before the focused child, which ProcessCmdKey relies on for
            // Escape and Alt+F4.
            KeyPreview = true;
        }

        /// <summary>
        /// Called from Dispose only when disposing and components is not null; the null check and
        /// the final null assignment make a second call do nothing.
        /// </summary>
        private void ClearElement()
        {
            if (element != null)
            {
                // The host is taken out of the form and its WPF child detached before the host is
                // disposed.
                Controls.Remove(element);

                element.Child = null;
                element.Dispose();
                element.Parent = null;
                element = null;
            }
        }

        private void ChangeLangCode()
        {
            labelRoomTitle.Text = Properties.Resources.PostWriteForm_Title;
        }

        /// <summary>
        /// Saves the window's bounds as it closes, so SetClientSize can reopen it at the same place
        /// and size next time.
        /// </summary>
        private void PostWriteForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // When the window is maximized or minimized, Location and Size are not its normal
            // bounds, so RestoreBounds is saved instead; a window closed while maximized therefore
            // reopens at its normal size.
            if (WindowState == FormWindowState.Normal)
            {
                DB.LastWinInfo.AppWinInfo.POST_START_X = Location.X;
                DB.LastWinInfo.AppWinInfo.POST_START_Y = Location.Y;
                DB.LastWinInfo.AppWinInfo.POST_WIDTH = Width;
                DB.LastWinInfo.AppWinInfo.POST_HEIGHT = Height;                
            }
            else
            {
                DB.LastWinInfo.AppWinInfo.POST_START_X = RestoreBounds.X;
                DB.LastWinInfo.AppWinInfo.POST_START_Y = RestoreBounds.Y;
                DB.LastWinInfo.AppWinInfo.POST_WIDTH = RestoreBounds.Width;
                DB.LastWinInfo.AppWinInfo.POST_HEIGHT = RestoreBounds.Height;
            }

            // Writes the updated values to the LAST_WINDOW_INFO table; the four fields above must
            // be set before this call.
            DB.DataBase.DbInsert("LAST_WINDOW_INFO", DB.DbSelect.Setting);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape and Alt+F4 both go through the confirming Close, or only show a notice while a
            // send is running. Every other key is passed to the editor control first, and then to
            // normal processing.
            if (keyData == Keys.Escape ||
                keyData == (Keys.F4 | Keys.Alt))
            {
                if (!m_postControl.SendBg.IsBusy)
                {
                    Close();
                }
                else
                {
                    Win_MsgBox.MsgBox.Show(string.Empty,
                                           Properties.Resources.쪽지전송중,
                                           Win_MsgBox.MsgBoxForm.MsgShow.Ok,
                                           this);
                }

                return true;
            }

            // Every key except Escape and Alt+F4 reaches the editor here, but its return value is
            // not used, so base processing always follows.
            m_postControl.InCmdKey(keyData);

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Restores the saved bounds only when width and height are both positive and the top-left
        /// quarter of the saved rectangle fits inside one screen; otherwise the window is centred.
        /// </summary>
        private void SetClientSize()
        {
            if (DB.LastWinInfo.AppWinInfo != null &&
                DB.LastWinInfo.AppWinInfo.POST_WIDTH > 0 &&
                DB.LastWinInfo.AppWinInfo.POST_HEIGHT > 0)
            {
                // Half the saved width and height are used, so only the top-left quarter must be
                // on a screen. Example: on one 1920x1080 screen, saved (1800,100,400,300) gives
                // (1800,100,200,150), whose right edge 2000 is off screen, so the window is
                // centred; with X at 1700 the right edge is 1900 and the bounds are restored.
                Rectangle postRt = new Rectangle(
                                            DB.LastWinInfo.AppWinInfo.POST_START_X,
                                            DB.LastWinInfo.AppWinInfo.POST_START_Y,
                                            DB.LastWinInfo.AppWinInfo.POST_WIDTH / 2,
                                            DB.LastWinInfo.AppWinInfo.POST_HEIGHT / 2);

                // A screen must contain the whole quarter-rectangle; a rectangle that spans two
                // monitors counts for neither and leads to centring.
                int cnt = Screen.AllScreens.Where(s => s.Bounds.Contains(postRt)).Count();
                if (cnt == 0)
                {
                    CenterToScreen();
                }
                else
                {
                    Point loc = new Point(
                                    DB.LastWinInfo.AppWinInfo.POST_START_X,
                                    DB.LastWinInfo.AppWinInfo.POST_START_Y);

                    DesktopLocation = loc;
                    Location = loc;
                    // The saved values are the outer Width and Height, but they can be used as the
                    // client size because the form has no border.
                    ClientSize = new System.Drawing.Size(DB.LastWinInfo.AppWinInfo.POST_WIDTH, DB.LastWinInfo.AppWinInfo.POST_HEIGHT);
                }                
            }
            else
            {
                CenterToScreen();
            }

            // Computed from the position just chosen, so a later maximize uses the work area that
            // GetWorkArea picks for that rectangle.
            MaximizedBounds = Service.Common.GetWorkArea(new Rectangle(Location, Size));
        }

        public void UpdateUserState(string empSeq)
        {
            m_postControl.UpdateUserState(empSeq);
        }

        /// <summary>
        /// Hides Form.Close with new, so the confirmation runs only for calls through a
        /// PostWriteForm reference; a call through a Form reference, or BaseClose, closes at once.
        /// </summary>
        public new void Close()
        {
            if (m_postControl.GetPostStatus())
            {
                if (DialogResult.OK == Win_MsgBox.MsgBox.Show(string.Empty,
                                                  Properties.Resources.MsgBox_PostWrite_WantClose,
                                                  Win_MsgBox.MsgBoxForm.MsgShow.OkOrCancel,
                                                  this))
                {
                    // Cancelling the confirm box leaves the window open. On OK in modify mode, a
                    // request is sent with status "0" for the edited message ID before the window
                    // closes.
                    if (m_postControl.IsModifyMode)
                    {
                        Dictionary<string, string> reqParam = new Dictionary<string, string>();

                        reqParam.Add("msgId", m_postControl.MsgID);
                        reqParam.Add("status", "0");

                        Service.RequestService.ReserveMessageStatusRequest request = new Service.RequestService.ReserveMessageStatusRequest();
                        request.SetReservedMsgCancel(reqParam);

                        //예약 List 당장 새로고침
                        Win_PostBox.PostBoxForm postBoxForm = Application.OpenForms.OfType<Win_PostBox.PostBoxForm>().FirstOrDefault(f => !f.IsDisposed);
                        // The first open, undisposed PostBoxForm is updated through BeginInvoke,
                        // so its reserved list changes after this method returns; with no such
                        // form nothing is refreshed.
                        if (postBoxForm != null)
                        {
                            postBoxForm.BeginInvoke(new Action(() =>
                            {
                                postBoxForm.ChangeReservedMsg(m_postControl.MsgID, false);
                            }));
                        }
                    }

                    base.Close();
                }
            }
            else
            {
                base.Close();
            }
        }

        /// <summary>
        /// Closes with no confirmation and no reservation cancel.
        /// </summary>
        public void BaseClose()
        {
            base.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Theme and reply handling run once the form's controls exist; any exception from them is
        /// logged, not thrown.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            try
            {
                //있을 수 없는 조건 분기일듯 하지만 혹시 모르니 체크
                ChangeTheme();

                // All four must hold: this window is a reply, settings are loaded, HAS_REPLY_CLOSE
                // is set, and the parent is a PostForm.
                if (m_bReply && 
                    DB.SettingInfo.AppSettingInfo != null &&
                    DB.SettingInfo.AppSettingInfo.HAS_REPLY_CLOSE &&
                    m_parent is Win_Post.PostForm)
                {
                    // When called from another thread the parent is closed through BeginInvoke on
                    // its own thread; otherwise it is closed directly.
                    if (m_parent.InvokeRequired)
                    {
                        m_parent.BeginInvoke(new System.Windows.Forms.MethodInvoker(m_parent.Close));
                    }
                    else
                    {
                        m_parent.Close();
                    }
                }                
            }
            catch (Exception ex)
            {
                Service.Common.WriteErrorLog("OnCreateControl", this.GetType().Name, ex);
            }
        }

        /// <summary>
        /// Activated and Deactivate recolor the same four themed panels; panelSizeBarB is a plain
        /// transparent Panel and keeps its color.
        /// </summary>
        private void PostWriteForm_Deactivate(object sender, EventArgs e)
        {
            panelSizeBarL.BackColor = panelSizeBarT.BackColor = panelSizeBarR.BackColor = panelTopBar.BackColor = Service.Common.GetDeactivateColor(DB.SettingInfo.AppSettingInfo.SELECT_THEME);
        }

        private void PostWriteForm_Activated(object sender, EventArgs e)
        {
            panelSizeBarL.BackColor = panelSizeBarT.BackColor = panelSizeBarR.BackColor = panelTopBar.BackColor = Service.Common.GetActivateColor(DB.SettingInfo.AppSettingInfo.SELECT_THEME);
        }

        /// <summary>
        /// Clicks == 1 keeps the second press of a double-click from starting a drag, so
        /// MouseDoubleClick can handle it.
        /// </summary>
        private void panelTopBar_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Clicks == 1 && e.Button == MouseButtons.Left)
            {
                // Capture is released so that the caption-button-down message sent next lets
                // Windows run its own drag loop, moving the window.
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        private void panelTopBar_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                (sender as System.Windows.Forms.Control).Capture = false;

                // Passes a non-client left double-click on the caption straight to base.WndProc,
                // so Windows toggles between maximized and normal, then the state button is synced
                // with the result.
                Message m = Message.Create(this.Handle, 0xA3, new IntPtr(HT_CAPTION), IntPtr.Zero);
                base.WndProc(ref m);

                btnWinState.ChangeCheked(WindowState == FormWindowState.Normal ? false : true);
            }
        }

        /// <summary>
        /// Only message 0x0313 is acted on; it refreshes which items are enabled and shows
        /// sysMenuStrip at the cursor. Every other message passes through untouched.
        /// </summary>
        private void SysMenuControl(int msgID, int lParam)
        {
            if (msgID == 0x0313)
            {
                // Maximized enables Restore and Min; minimized enables Restore and Max; normal
                // enables every item but Restore. Move and Size are enabled only in the normal
                // state.
                if (WindowState == FormWindowState.Minimized || WindowState == FormWindowState.Maximized)
                {
                    menuItem_Restore.Enabled = true;
                    menuItem_Restore.Image = Properties.Resources.restore_on;

                    if (WindowState == FormWindowState.Maximized)
                    {
                        menuItem_Max.Enabled = false;
                        menuItem_Move.Enabled = false;
                        menuItem_Size.Enabled = false;
                        menuItem_Min.Enabled = true;

                        menuItem_Max.Image = Properties.Resources.max;
                        menuItem_Min.Image = Properties.Resources.min_on;
                    }
                    else
                    {
                        menuItem_Max.Enabled = true;
                        menuItem_Move.Enabled = false;
                        menuItem_Size.Enabled = false;
                        menuItem_Min.Enabled = false;

                        menuItem_Max.Image = Properties.Resources.max_on;
                        menuItem_Min.Image = Properties.Resources.min;
                    }
                }
                else
                {
                    menuItem_Restore.Enabled = false;
                    menuItem_Restore.Image = Properties.Resources.restore;
                    menuItem_Max.Enabled = true;
                    menuItem_Move.Enabled = true;
                    menuItem_Size.Enabled = true;
                    menuItem_Min.Enabled = true;

                    menuItem_Max.Image = Properties.Resources.max_on;
                    menuItem_Min.Image = Properties.Resources.min_on;
                }

                // Cursor.Position is in screen coordinates, so it is converted to client
                // coordinates for Show.
                sysMenuStrip.Show(this, PointToClient(Cursor.Position));
            }
        }

        /// <summary>
        /// Each menu item posts the matching Windows system command (WM_SYSCOMMAND) to this window
        /// instead of changing WindowState directly.
        /// </summary>
        private void menuItem_Restore_Click(object sender, EventArgs e)
        {
            SendMessage(this.Handle, 0x112, 0xF120, 0);
        }

        private void menuItem_Move_Click(object sender, EventArgs e)
        {
            SendMessage(this.Handle, 0x112, 0xF010, 0);
        }

        private void menuItem_Size_Click(object sender, EventArgs e)
        {
            SendMessage(this.Handle, 0x112, 0xF000, 0);
        }

        private void menuItem_Min_Click(object sender, EventArgs e)
        {
            SendMessage(this.Handle, 0x112, 0xF020, 0);
        }

        /// <summary>
        /// MaximizedBounds is refreshed from the current rectangle before the maximize command, as
        /// in btnWinState_Click.
        /// </summary>
        private void menuItem_Max_Click(object sender, EventArgs e)
        {
            MaximizedBounds = Service.Common.GetWorkArea(new Rectangle(Location, Size));
            SendMessage(this.Handle, 0x112, 0xF030, 0);
        }

        private void menuItem_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs, in order: the system-menu check, the close-command intercept, edge hit-testing,
        /// the docking hook, then default processing.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // The low and high 16-bit words of LParam are sign-extended through short, so
            // positions left of or above the primary screen stay negative. The point is worked out
            // for every message, but only the hit-test block below uses it.
            int x = (short)(m.LParam.ToInt64() & 0XFFFF);
            int y = (short)(((int)((long)(m.LParam.ToInt64() & 0xFFFF0000))) >> 16);
            Point clientMouse = this.PointToClient(new Point(x, y));

            // <Custom Caption menu>
            SysMenuControl(m.Msg, (int)m.LParam.ToInt64());

            // <Close Button OnClick block>
            switch (m.Msg)
            {
                // Only the close command (SC_CLOSE) is intercepted; the low four bits of WParam
                // are masked off before comparing, and other commands reach base.WndProc.
                case 0x0112: /* WM_SYSCOMMAND */
                    switch (m.WParam.ToInt32() & 0xFFF0) /* SC_* */
                    {
                        case 0xF060:

                            // While a send is running the close is refused with a notice, and
                            // return skips base.WndProc so Windows does not close the window
                            // itself.
                            if (!m_postControl.SendBg.IsBusy)
                            {
                                Close();
                            }
                            else
                            {
                                Win_MsgBox.MsgBox.Show(string.Empty,
                                                       Properties.Resources.쪽지전송중,
                                                       Win_MsgBox.MsgBoxForm.MsgShow.Ok,
                                                       this);
                            }
                            
                            return;                        
                    }
                    break;
            }

            // <Resize>
            if (m.Msg == 0x84 && WindowState == FormWindowState.Normal)
            {
                // On a hit test (WM_NCHITTEST) in the normal state, the edge name maps to the
                // standard hit-test code: 10 left, 11 right, 12 top, 13 top-left, 14 top-right, 15
                // bottom, 16 bottom-left, 17 bottom-right. Returning early keeps base from
                // overwriting the result; an empty name falls through. A maximized window gets no
                // resize edges.
                switch (GetMosuePosition(clientMouse, ClientRectangle))
                {
                    case "l":
                        m.Result = (IntPtr)0xA; //test = 10 방향벡터:-x
                        return;
                    case "r":
                        m.Result = (IntPtr)0xB; //test = 11 방향벡터:+x
                        return;
                    case "a":
                        m.Result = (IntPtr)0xC; //test = 12 방향벡터:-y
                        return;
                    case "la":
                        m.Result = (IntPtr)0xD; //test = 13 방향벡터:-x, -y
                        return;
                    case "ra":
                        m.Result = (IntPtr)0xE; //test = 14 방향벡터:+x, -y
                        return;
                    case "u":
                        m.Result = (IntPtr)0xF; //test = 15 방향벡터:+y
                        return;
                    case "lu":
                        m.Result = (IntPtr)0x10; //test = 16 방향벡터:-x, +y
                        return;
                    case "ru":
                        m.Result = (IntPtr)0x11; //test = 17 방향벡터:+x, +y
                        return;
                }
            }

            // Position-changing messages (WM_WINDOWPOSCHANGING) go to
            // Info.Win32Utils.SetDockWindows with 25 and the message by reference before default
            // processing.
            if (m.Msg == 0x46)
            {
                Info.Win32Utils.SetDockWindows(this, 25, ref m);
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Classifies a client point as an edge or corner of rec. Edges are tested before corners,
        /// and the first match wins.
        /// </summary>
        private string GetMosuePosition(Point mouse, Rectangle rec)
        {

            // XIn and YIn mean more than Area (8) from both sides. Example on 580x449: (3,200) has
            // XLeft true and YIn true, so it is "l"; (578,2) has XRight and YAbove, with XIn and
            // YIn false, so it is "ra".
            bool XIn = (mouse.X > Area && mouse.X < rec.Width - Area);
            bool YIn = ( mouse.Y > Area && mouse.Y < rec.Height - Area);

            bool YAbove = (mouse.Y <= Thickness);
            bool XRight = (mouse.X >= rec.Width - Thickness);
            bool YUnder = (mouse.Y >= rec.Height - Thickness);
            bool XLeft = (mouse.X <= Thickness);

            IsAbove = YAbove & XIn;
            if (IsAbove) return "a";

            IsRight = XRight & YIn;
            if (IsRight) return "r";

            IsUnder = YUnder & XIn;
            if (IsUnder) return "u";

            IsLeft = XLeft & YIn;
            if (IsLeft) return "l";

            // A corner needs both edge flags and neither inside flag. A point such as (3,7) has
            // XLeft and !YIn but not YAbove, so it matches nothing and gets "".
            IsRight_above = (XRight && !YIn) && (YAbove && !XIn); //상 우측 모서리
            if (IsRight_above) return "ra";

            IsRight_under = (XRight && !YIn) && (YUnder && !XIn); //하 우측 모서리
            if (IsRight_under) return "ru";

            IsLeft_under = (XLeft && !YIn) && (YUnder && !XIn); //하 좌측 모서리
            if (IsLeft_under) return "lu";

            IsLeft_above = (XLeft && !YIn) && (YAbove && !XIn); //상 좌측 모서리
            if (IsLeft_above) return "la";

            // An empty result means the point is not a resize edge, and WndProc leaves the hit
            // test to Windows.
            return "";
        }

        /// <summary>
        /// Placement is done at Load, after the constructor changed StartPosition to Manual.
        /// </summary>
        private void PostWriteForm_Load(object sender, EventArgs e)
        {
            CreateTime = DateTime.Now.Ticks;
            SetClientSize();
            // The window always opens not topmost; only btnPin turns TopMost on.
            TopMost = false;
        }

        private void PostWriteForm_FormClosed_1(object sender, FormClosedEventArgs e)
        {
            Info.Win32Utils.ClearMem();
        }

        /// <summary>
        /// The toggle's checked state and TopMost are flipped together, so they stay in step.
        /// </summary>
        private void btnPin_Click(object sender, EventArgs e)
        {
            btnPin.Checked = !btnPin.Checked;
            TopMost = btnPin.Checked;
        }

        private void btnMin_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }



        /// <summary>
        /// MaximizedBounds is set before the state changes so a maximize fills the work area for
        /// the window's current position.
        /// </summary>
        private void btnWinState_Click(object sender, EventArgs e)
        {
            MaximizedBounds = Service.Common.GetWorkArea(new Rectangle(Location, Size));

            // The check flips in every state, but a minimized window matches neither branch below
            // and keeps its WindowState.
            btnWinState.Checked = !btnWinState.Checked;
            if (WindowState == FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Normal;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                WindowState = FormWindowState.Maximized;
            }
        }

        public void SetRecvList(IEnumerable<Win_Add.Control.MemberInfo> empList)
        {
            m_postControl.SetFilterRecvList(empList);
        }

        public void SetReply(Win_PostBox.Control.MsgDetailInfo msgInfo, bool bAll)
        {
            m_postControl.SetReplyMode(msgInfo, bAll);            
        }

        public void SetForward(Win_PostBox.Control.MsgDetailInfo msgInfo, bool bFwd)
        {
            m_postControl.SetForwardMode(msgInfo, bFwd);
        }

        public void SetModify(Win_PostBox.Control.MsgDetailInfo msgInfo)
        {
            m_postControl.SetModifyMode(msgInfo);
        }

        public void ChangeMsgFontSize()
        {
            m_postControl.ChangeMsgFontSize();
        }

        /// <summary>
        /// Does nothing when settings are not loaded, and an unknown theme name leaves every color
        /// and the hosted control unchanged.
        /// </summary>
        public void ChangeTheme()
        {
            if (DB.SettingInfo.AppSettingInfo != null)
            {
                try
                {
                    string theme = DB.SettingInfo.AppSettingInfo.SELECT_THEME;

                    // Each known theme sets the title bar and the left, top and right edge panels
                    // to one color and passes the matching SELECT_THEME value to the hosted
                    // control.
                    switch (theme)
                    {
                        case "cust_blue":
                            panelSizeBarL.BackColor = panelSizeBarT.BackColor = panelSizeBarR.BackColor = panelTopBar.BackColor = ColorTranslator.FromHtml("#00b5e2");
                            m_postControl.ChangedTheme(Info.SELECT_THEME.CustBlue);
                            
                            break;
                        case "cust_red":
                            panelSizeBarL.BackColor = panelSizeBarT.BackColor = panelSizeBarR.BackColor = panelTopBar.BackColor = ColorTranslator.FromHtml("#e61e2b");
                            m_postControl.ChangedTheme(Info.SELECT_THEME.CustRed);

                            break;
                        case "blue":
                            panelSizeBarL.BackColor = panelSizeBarT.BackColor = panelSizeBarR.BackColor = panelTopBar.BackColor = ColorTranslator.FromHtml("#1ba6ee");
                            m_postControl.ChangedTheme(Info.SELECT_THEME.Blue);
                            
                            break;
                        case "gray":
                            panelSizeBarL.BackColor = panelSizeBarT.BackColor = panelSizeBarR.BackColor = panelTopBar.BackColor = ColorTranslator.FromHtml("#6a7983");
                            m_postControl.ChangedTheme(Info.SELECT_THEME.Gray);
                            
                            break;
                        case "brown":
                            panelSizeBarL.BackColor = panelSizeBarT.BackColor = panelSizeBarR.BackColor = panelTopBar.BackColor = ColorTranslator.FromHtml("#ac815a");
                            m_postControl.ChangedTheme(Info.SELECT_THEME.Brown);
                            
                            break;
                        case "green":
                            panelSizeBarL.BackColor = panelSizeBarT.BackColor = panelSizeBarR.BackColor = panelTopBar.BackColor = ColorTranslator.FromHtml("#5ba55c");
                            m_postControl.ChangedTheme(Info.SELECT_THEME.Green);
                            
                            break;
                        case "orange":
                            panelSizeBarL.BackColor = panelSizeBarT.BackColor = panelSizeBarR.BackColor = panelTopBar.BackColor = ColorTranslator.FromHtml("#dd7d52");
                            m_postControl.ChangedTheme(Info.SELECT_THEME.Orange);
                            
                            break;
                    }
                }
                catch (Exception)
                {
                    // Exceptions reach the caller; when called from OnCreateControl they are
                    // logged there.
                    throw;
                }
            }
        }
    }
}
