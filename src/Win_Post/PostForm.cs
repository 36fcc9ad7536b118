/*
 * Hosts one message or notice as a PostControl inside a borderless, resizable window. Either
 * constructor builds the control and places it in the WPF ElementHost. Load then restores the
 * saved size and position, and FormClosed writes them back to the settings database. Because the
 * form has no border, WndProc, the title bar mouse handlers and the context menu supply dragging,
 * edge resizing, maximize/restore and the system menu. The Activated and Deactivate handlers and
 * ChangeTheme share the title bar and size bar colours, and the last one to run sets them.
 */
using CysaRex.ButtonControl;
using CysaRex.DB;
using CysaRex.Info;
using CysaRex.Item;
using CysaRex.Service;
using CysaRex.Service.ResponseService;
using CysaRex.Theme;
using CysaRex.Win_PostBox.Control;
using CysaRex.Win_Post.Control;
using NLog;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CysaRex.Win_Post
{
    public partial class PostForm : Form, ITheme
    {
        /// <summary>
        /// The hosted WPF control. Both constructors set it before SetEvent runs, and GetPost,
        /// ProcessCmdKey and the public wrappers call into it without a null check.
        /// </summary>
        private PostControl m_postControl = null;

        /// <summary>
        /// "1" shows the sent-message title in OnCreateControl. Any other value shows the received
        /// title, and notices always use "2".
        /// </summary>
        private String msgType;

        /// <summary>
        /// True when the message has a non-empty reserve state code. It overrides the title chosen
        /// from msgType.
        /// </summary>
        private Boolean IsReserve;

        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Ticks set at the end of a successful SetClientSize. Zero until then, so a form that is
        /// still being placed never counts as the cascade anchor for itself.
        /// </summary>
        public long CreateTime { get; set; }
        [DefaultValue(false)]
        private Boolean IsNoticeMsg { get; set; }
        [DefaultValue(false)]
        private Boolean IsClickNotice { get; set; }

        /// <summary>
        /// Used only for logging. Empty when a notice has no "msgId" key.
        /// </summary>
        private String _msgId { get; set; }

        private const int WS_MINIMIZEBOX = 0x20000;
        private const int CS_DBLCLKS = 0x8;

        public PostForm(MessageInfo _msgInfo, MsgDetailInfo _msgDetailInfo, Boolean IsClick = false)
        {
            logger.Info(string.Format("{0}, msgID: {1}", GetType().Name, _msgInfo.msgId));

            // Sets the language code before InitializeComponent and ChangeLangCode read resource
            // strings.
            SettingInfo.SetLangCode(CysaRex.Info.UserInfo.loginInfo.nativeLangCode);

            this.InitializeComponent();

            this.StartPosition = FormStartPosition.Manual;

            this.ChangeLangCode();

            // The reserve fields are copied into the detail info before PostControl is built from
            // it.
            this.IsReserve = string.IsNullOrEmpty(_msgInfo.reserveStateCode) ? false : true;
            _msgDetailInfo.reserveState = _msgInfo.reserveStateCode;
            _msgDetailInfo.reserveYn = _msgInfo.IsReserveMsg ? "Y" : "N";

            this._msgId = _msgInfo.msgId;

            this.m_postControl = new PostControl(this, _msgInfo, _msgDetailInfo);
            this.element.Child = this.m_postControl;

            this.msgType = _msgInfo.msgType;

            this.SetEvent();

            this.IsClickNotice = IsClick;
        }

        public PostForm(BizboxA.PushMqtt.PushModel.Notice notice, Boolean IsClick = false)
        {
            // "as String" yields null when the notice data holds a value of another type under
            // "msgId".
            logger.Info(string.Format("{0}, msgID: {1}", GetType().Name, notice.data.ContainsKey("msgId") ? notice.data["msgId"] as String : ""));

            SettingInfo.SetLangCode(CysaRex.Info.UserInfo.loginInfo.nativeLangCode);

            this.InitializeComponent();

            this.StartPosition = FormStartPosition.Manual;

            this.ChangeLangCode();

            this.m_postControl = new PostControl(this, notice);
            this.element.Child = this.m_postControl;

            this.msgType = "2";

            this._msgId = notice.data.ContainsKey("msgId") ? notice.data["msgId"] as String : "";

            this.SetEvent();

            // Marks this form as a notice so PostForm_Load re-applies the pin state.
            IsNoticeMsg = true;

            IsClickNotice = IsClick;

            //무조건 비활성화된 상태로 알림이 오기 때문에 고정시켜줘야됨.
            if (IsNoticeMsg == true && SettingInfo.AppSettingInfo.ALARM_ENABLE_POST == false && SettingInfo.AppSettingInfo.ALWAYS_ON_TOP_POST == true)
            {
                // With post alarms off and always-on-top on, the notice window is pinned at once,
                // and the pin button shows the checked state.
                this.TopMost = true;
                btnPin.ChangeCheked(true);
            }
        }

        /// <summary>
        /// Called from Dispose. It detaches the WPF child, disposes the host and nulls the field,
        /// so a second call does nothing.
        /// </summary>
        void ClearElement()
        {
            logger.Info(GetType().Name);
            if (this.element != null)
            {
                this.Controls.Remove(this.element);
                this.element.Child = null;
                this.element.Dispose();
                this.element.Parent = null;
                this.element = null;
            }
        }

        /// <summary>
        /// The window appears without taking focus. PostForm_Load then decides between flashing the
        /// taskbar entry and activating the window.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get
            {
                return true;
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                // WS_MINIMIZEBOX lets the borderless window be minimized. CS_DBLCLKS makes the
                // window class receive double-click messages.
                CreateParams cp = base.CreateParams;
                cp.Style = cp.Style | WS_MINIMIZEBOX;   // 최소화 사이즈가 되지않고  처음 위치로 이동함.
                cp.ClassStyle |= CS_DBLCLKS;
                return cp;
            }
        }


        /// <summary>
        /// Order matters here: size and position are restored first, then the pin state, and only a
        /// window that is not TopMost is flashed or activated.
        /// </summary>
        private void PostForm_Load(object sender, EventArgs e)
        {
            logger.Info(GetType().Name);

            SetClientSize();

            if (IsNoticeMsg == true)
            {
                if (SettingInfo.AppSettingInfo.ALARM_ENABLE_POST == false && SettingInfo.AppSettingInfo.ALWAYS_ON_TOP_POST == true)
                {
                    btnPin.ChangeCheked(true);
                }
            }

            if (this.TopMost == false)
            {
                // A notice the user did not click only flashes. A clicked one is brought to the
                // front.
                if (IsClickNotice == false)
                {
                    Win32Utils.FlashWindowEx(this, false);
                }
                else
                {
                    Activate();
                }
            }
        }

        /// <summary>
        /// Multi-Language
        /// </summary>
        private void ChangeLangCode()
        {
            // A placeholder title. OnCreateControl replaces it with the sent, received or
            // reservation title.
            labelRoomTitle.Text = Properties.Resources.PostForm_Title;
        }

        private void SetEvent()
        {
            this.Activated += this.PostForm_Activated;
            this.Deactivate += this.PostForm_Deactivate;

            this.FormClosed += PostForm_FormClosed;
        }

        /// <summary>
        /// Esc and Alt+F4 close the window and are consumed. Every other key is passed to the post
        /// control and then to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape || keyData == (Keys.Alt | Keys.F4))
            {
                this.Close();
                return true;
            }
            this.m_postControl.InCmdKey(keyData);
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// When the window is maximized or minimized, RestoreBounds is saved so the next window
        /// reopens at its normal size. Then the LAST_WINDOW_INFO setting is written to the
        /// database.
        /// </summary>
        private void PostForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            logger.Info(String.Format("{0}, msgId: {1}", GetType().Name, this._msgId));
            if (WindowState == FormWindowState.Normal)
            {
                LastWinInfo.AppWinInfo.POST_WIDTH = this.Width;
                LastWinInfo.AppWinInfo.POST_HEIGHT = this.Height;

                LastWinInfo.AppWinInfo.POST_START_X = this.Location.X;
                LastWinInfo.AppWinInfo.POST_START_Y = this.Location.Y;
            }
            else
            {
                LastWinInfo.AppWinInfo.POST_WIDTH = this.RestoreBounds.Width;
                LastWinInfo.AppWinInfo.POST_HEIGHT = this.RestoreBounds.Height;

                LastWinInfo.AppWinInfo.POST_START_X = this.RestoreBounds.X;
                LastWinInfo.AppWinInfo.POST_START_Y = this.RestoreBounds.Y;
            }

            DataBase.DbInsert("LAST_WINDOW_INFO", DbSelect.Setting);
        }

        /// <summary>
        /// Places the window from the saved size. It cascades 30 px down and right from the newest
        /// placed PostForm, and centres on the screen when nothing is saved, the spot is off every
        /// screen, or an exception occurs.
        /// </summary>
        private void SetClientSize()
        {
            try
            {
                if (LastWinInfo.AppWinInfo != null && LastWinInfo.AppWinInfo.POST_WIDTH > 0 && LastWinInfo.AppWinInfo.POST_HEIGHT > 0)
                {
                    var x = LastWinInfo.AppWinInfo.POST_START_X;
                    var y = LastWinInfo.AppWinInfo.POST_START_Y;

                    // Forms with CreateTime zero are skipped. That includes this form, which has
                    // not been stamped yet.
                    PostForm topForm = Application.OpenForms.OfType<PostForm>()
                            .Where(f => f.CreateTime != 0)
                            .OrderByDescending(f => f.CreateTime)
                            .FirstOrDefault();

                    if (topForm != null)
                    {
                        x = topForm.Location.X + 30;
                        y = topForm.Location.Y + 30;
                    }

                    // Only a half-size rectangle has to fit wholly inside one screen. For example,
                    // a saved 600x400 with the newest form at (100,100) tests (130,130,300,200).
                    var postRt = new System.Drawing.Rectangle(x, y, LastWinInfo.AppWinInfo.POST_WIDTH / 2, LastWinInfo.AppWinInfo.POST_HEIGHT / 2);

                    int count = Screen.AllScreens.Where(s => s.Bounds.Contains(postRt)).Count();



                    if (count == 0)
                    {
                        this.CenterToScreen();
                    }
                    else
                    {
                        var startLocation = new System.Drawing.Point(x, y);
                        DesktopLocation = startLocation;
                        Location = startLocation;
                        this.ClientSize = new System.Drawing.Size(LastWinInfo.AppWinInfo.POST_WIDTH, LastWinInfo.AppWinInfo.POST_HEIGHT);
                    }
                }
                else
                {
                    this.CenterToScreen();
                }

                // Maximizing is limited to the work area that Common.GetWorkArea returns for the
                // current bounds.
                MaximizedBounds = Common.GetWorkArea(new System.Drawing.Rectangle(Location, Size));
                this.CreateTime = DateTime.Now.Ticks;
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("SetClientSize", GetType().Name, ex);
                this.CenterToScreen();
            }
        }

        #region public

        public void UpdateUserState(String empSeq)
        {
            this.m_postControl.UpdateUserState(empSeq);
        }

        public void SetPost()
        {
            this.m_postControl.SetPost();
        }

        /// <summary>
        /// Returns the first open PostForm whose control reports HasPostParent for this id and
        /// type, or null when none matches.
        /// </summary>
        public static PostForm GetPost(String _msgId, String _msgType)
        {
            var post = Application.OpenForms
                .OfType<PostForm>()
                .FirstOrDefault(p =>
                    p.m_postControl.HasPostParent(_msgId, _msgType));

            return post;
        }

        #endregion public

        #region event

        /// <summary>
        /// The title is set here, after the constructor has filled in msgType and IsReserve. A
        /// reservation wins over sent or received. Errors are logged, and base.OnCreateControl
        /// still runs.
        /// </summary>
        protected override void OnCreateControl()
        {
            try
            {
                if (this.msgType == "1")
                {
                    this.labelRoomTitle.Text = Properties.Resources.PostForm_SentMsg;
                }
                else
                {
                    this.labelRoomTitle.Text = Properties.Resources.PostForm_RecvMsg;
                }

                if (this.IsReserve)
                    this.labelRoomTitle.Text = Properties.Resources.PostForm_Title_Reservation;

                // Applies the theme colours once at creation. Later activation changes are handled
                // by the Activated and Deactivate handlers.
                this.ChangeTheme();
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("OnCreateControl", GetType().Name, ex);
            }
            base.OnCreateControl();
        }

        private void PostForm_Deactivate(object sender, EventArgs e)
        {
            logger.Info(String.Format("{0}, msgId: {1}", GetType().Name, this._msgId));
            // Recolours the title bar and three size bars to the inactive shade for the selected
            // theme. The bottom size bar keeps its transparent background.
            this.panelTopBar.BackColor = this.panelSizeBarR.BackColor = this.panelSizeBarL.BackColor = this.panelSizeBarT.BackColor = Common.GetDeactivateColor(SettingInfo.AppSettingInfo.SELECT_THEME);
        }

        private void PostForm_Activated(object sender, EventArgs e)
        {
            logger.Info(String.Format("{0}, msgId: {1}", GetType().Name, this._msgId));
            // Stops any taskbar flash started in PostForm_Load and applies the active colour.
            Win32Utils.FlashWindowEx(this, true);
            this.panelTopBar.BackColor = this.panelSizeBarR.BackColor = this.panelSizeBarL.BackColor = this.panelSizeBarT.BackColor = Common.GetActivateColor(SettingInfo.AppSettingInfo.SELECT_THEME);
        }


        /// <summary>
        /// Only a single left click starts a drag. After mouse capture is released,
        /// WM_NCLBUTTONDOWN with HT_CAPTION lets Windows move the borderless form as if its caption
        /// were grabbed.
        /// </summary>
        private void panelTopBar_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Clicks == 1 && e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        private void panelTopBar_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                (sender as System.Windows.Forms.Control).Capture = false;
                // Sends WM_NCLBUTTONDBLCLK on the caption straight to the base WndProc, which
                // toggles maximize and restore. The button's checked state is then synced to the
                // result.
                Message msg = Message.Create(this.Handle, 0xA3, (IntPtr)HT_CAPTION, IntPtr.Zero);
                base.WndProc(ref msg);

                this.btnWinState.ChangeCheked(this.WindowState == FormWindowState.Normal ? false : true);
            }
        }
        #endregion event

        #region Window handling

        /// <summary>
        /// Runs for every message, but acts only on 0x0313. It enables items by window state:
        /// maximized allows Restore and Minimize, minimized allows Restore and Maximize, and normal
        /// allows all but Restore. The menu then opens at the cursor.
        /// </summary>
        private void SysMenuControl(int msgID, int dw)
        {
            if (msgID == 0x0313)
            {

                if (this.WindowState == FormWindowState.Minimized || this.WindowState == FormWindowState.Maximized)
                {
                    this.menuItem_Restore.Enabled = true;
                    this.menuItem_Restore.Image = Properties.Resources.restore_on;
                    if (this.WindowState == FormWindowState.Maximized)
                    {
                        this.menuItem_Max.Enabled = false;
                        this.menuItem_Move.Enabled = false;
                        this.menuItem_Size.Enabled = false;
                        this.menuItem_Min.Enabled = true;

                        this.menuItem_Max.Image = Properties.Resources.max;
                        this.menuItem_Min.Image = Properties.Resources.min_on;
                    }
                    else
                    {
                        this.menuItem_Max.Enabled = true;
                        this.menuItem_Move.Enabled = false;
                        this.menuItem_Size.Enabled = false;
                        this.menuItem_Min.Enabled = false;

                        this.menuItem_Max.Image = Properties.Resources.max_on;
                        this.menuItem_Min.Image = Properties.Resources.min;
                    }
                }
                else
                {
                    this.menuItem_Restore.Enabled = false;
                    this.menuItem_Restore.Image = Properties.Resources.restore;

                    this.menuItem_Max.Enabled = true;
                    this.menuItem_Move.Enabled = true;
                    this.menuItem_Size.Enabled = true;
                    this.menuItem_Min.Enabled = true;

                    this.menuItem_Max.Image = Properties.Resources.max_on;
                    this.menuItem_Min.Image = Properties.Resources.min_on;
                }
                this.sysMenuStrip.Show(this, this.PointToClient(Cursor.Position));
            }
        }

        private void menuItem_Restore_Click(object sender, EventArgs e)
        {
            // WM_SYSCOMMAND with SC_RESTORE. The handlers below send SC_MOVE, SC_SIZE and
            // SC_MINIMIZE the same way.
            PostForm.SendMessage(this.Handle, 0x0112, 0xF120, 0);
        }

        private void menuItem_Move_Click(object sender, EventArgs e)
        {
            PostForm.SendMessage(this.Handle, 0x0112, 0xF010, 0);
        }

        private void menuItem_Size_Click(object sender, EventArgs e)
        {
            PostForm.SendMessage(this.Handle, 0x0112, 0xF000, 0);
        }

        private void menuItem_Min_Click(object sender, EventArgs e)
        {
            PostForm.SendMessage(this.Handle, 0x0112, 0xF020, 0);
        }

        private void menuItem_Max_Click(object sender, EventArgs e)
        {
            // MaximizedBounds is refreshed before maximizing so the window fills the work area for
            // its current position.
            MaximizedBounds = Common.GetWorkArea(new System.Drawing.Rectangle(Location, Size));

            WindowState = FormWindowState.Maximized;
        }

        private void menuItem_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // The low and high words are cast to short so negative screen coordinates on a monitor
            // left of or above the primary one stay negative. The point is computed for every
            // message, but it is only used for hit testing.
            int lParamX = (short)(m.LParam.ToInt64() & 0xffff);
            int lParamY = (short)((m.LParam.ToInt64() & 0xffff0000) >> 16);
            Point ptClient = PointToClient(new Point(lParamX, lParamY));

            this.SysMenuControl(m.Msg, (int)m.LParam.ToInt64());   /* sys menu control */

            if (m.Msg == 0x112)
            {
                // The low four bits of the SC_ code are masked off before comparing with SC_CLOSE.
                // A close from the taskbar or the Alt menu goes through Close() instead of the
                // default handling.
                if ((m.WParam.ToInt32() & 0xFFF0) == 0xF060)
                {
                    Close();
                    return;
                }
            }

            if (m.Msg == 0x0084) // 윈도우 모드에서만 가능!
            {
                // Resize hit codes are returned only in the normal state. All other positions fall
                // through to base.WndProc.
                if (this.WindowState == FormWindowState.Normal)
                {
                    var _mosuePosition = this.GetMosuePosition(ptClient, this.ClientRectangle);
                    switch (_mosuePosition)
                    {
                        case "l": m.Result = (IntPtr)10; return;   // HTLEFT
                        case "r": m.Result = (IntPtr)11; return;   // HTRIGHT
                        case "a": m.Result = (IntPtr)12; return;   // HTTOP
                        case "la": m.Result = (IntPtr)13; return;  // HTTOPLEFT
                        case "ra": m.Result = (IntPtr)14; return;  // HTTOPRIGHT
                        case "u": m.Result = (IntPtr)15; return;   // HTBOTTOM
                        case "lu": m.Result = (IntPtr)16; return;  // HTBOTTOMLEFT
                        case "ru": m.Result = (IntPtr)17; return;  // HTBOTTOMRIGHT
                    }
                }
            }

            if (m.Msg == 0x46) // WindowsMessages.WINDOWPOSCHANGING
            {
                // Each position change goes through SetDockWindows with a value of 25 before the
                // base handler applies it.
                Win32Utils.SetDockWindows(this, 25, ref m);
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// The designer wires this handler, and SetEvent adds PostForm_FormClosed, so both run when
        /// the form closes.
        /// </summary>
        private void PostForm_FormClosed_1(object sender, FormClosedEventArgs e)
        {
            logger.Info(GetType().Name);
            Win32Utils.ClearMem();
        }

        #region 최대 최소 버튼기능

        /// <summary>
        /// Both P/Invoke declarations are public and static, so the menu handlers call them through
        /// the class name.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();

        const int WM_NCLBUTTONDOWN = 0xA1;
        const int HT_CAPTION = 0x2;// 마우스가 캡션에 있음을 나타냅니다. 즉 움직일 수 있는 버튼 하나가 활성화됨
        static int cGrip = 16;      // Grip size
        static int cCaption = 32;   // Caption bar height;

        /// <summary>
        /// The edge band is Thickness pixels wide. Straight edges also need the point to lie more
        /// than Area pixels from both ends, and corners need the point outside that middle range on
        /// both axes.
        /// </summary>
        static int Thickness = 6;
        static int Area = Thickness + 2;

        /// <summary>
        /// These flags are static, so every PostForm overwrites them. They are only read inside
        /// GetMosuePosition.
        /// </summary>
        static bool IsAbove = false, IsRight = false, IsUnder = false, IsLeft = false,             // 위, 오른쪽, 아래, 왼쪽
                    IsRight_above = false, IsRight_under = false, IsLeft_under = false, IsLeft_above = false; // 오른위, 오른아래, 왼아래, 왼위

        /// <summary>
        /// Tested in order: straight edges, then corners, in client coordinates. With a width of
        /// 580, the point (3,200) gives "l" and (575,2) gives "ra". A point away from all edges
        /// returns an empty string.
        /// </summary>
        private string GetMosuePosition(Point mouse, Rectangle rec)
        {
            bool IsMiddle_y = mouse.X > Area && mouse.X < rec.Width - Area;
            bool IsMiddle_x = mouse.Y > Area && mouse.Y < rec.Height - Area;

            bool OutRange_y_above = mouse.Y <= Thickness;
            bool OutRange_x_right = mouse.X >= rec.Width - Thickness;
            bool OutRange_y_under = mouse.Y >= rec.Height - Thickness;
            bool OutRange_x_left = mouse.X <= Thickness;

            IsAbove = OutRange_y_above && IsMiddle_y;
            if (IsAbove) { return "a"; }
            IsRight = OutRange_x_right && IsMiddle_x;
            if (IsRight) { return "r"; }
            IsUnder = OutRange_y_under && IsMiddle_y;
            if (IsUnder) { return "u"; }
            IsLeft = OutRange_x_left && IsMiddle_x;
            if (IsLeft) { return "l"; }




            IsRight_above = OutRange_x_right && !IsMiddle_x && OutRange_y_above && !IsMiddle_y;
            if (IsRight_above) { return "ra"; }
            IsRight_under = OutRange_x_right && !IsMiddle_x && OutRange_y_under && !IsMiddle_y;
            if (IsRight_under) { return "ru"; }
            IsLeft_under = OutRange_x_left && !IsMiddle_x && OutRange_y_under && !IsMiddle_y;
            if (IsLeft_under) { return "lu"; }
            IsLeft_above = OutRange_x_left && !IsMiddle_x && OutRange_y_above && !IsMiddle_y;
            if (IsLeft_above) { return "la"; }


            return "";
        }

        #endregion
        #endregion

        #region button event
        private void btnPin_Click(object sender, System.EventArgs e)
        {
            // The pin's checked state is the single source for TopMost, toggled on each click.
            this.btnPin.Checked = !this.btnPin.Checked;
            this.TopMost = this.btnPin.Checked;
        }

        private void btnMin_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void btnWinState_Click(object sender, EventArgs e)
        {
            // Switches only between Maximized and Normal. The checked image is flipped before the
            // state change.
            MaximizedBounds = Common.GetWorkArea(new System.Drawing.Rectangle(Location, Size));
            this.btnWinState.Checked = !this.btnWinState.Checked;
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                this.WindowState = FormWindowState.Maximized;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion button event

        #region public

        public void SetFavoriteMsg(Boolean bChk)
        {
            this.m_postControl.SetFavoriteMsg(bChk);
        }

        public void ChangeMsgFontSize()
        {
            m_postControl.ChangeMsgFontSize();

        }

        #region Theme

        /// <summary>
        /// 테마변경 : 테마색에 따른 이미지, 색상 변경
        /// </summary>
        public void ChangeTheme()
        {
            // Each theme string sets the same four panels to one colour and forwards the matching
            // SELECT_THEME to the post control. An unknown theme string or a null settings object
            // leaves the colours unchanged.
            if (SettingInfo.AppSettingInfo != null)
            {
                try
                {
                    String theme =  SettingInfo.AppSettingInfo.SELECT_THEME;
                    switch (theme)
                    {
                        case "cust_blue":
                            this.panelTopBar.BackColor = this.panelSizeBarR.BackColor = this.panelSizeBarL.BackColor = this.panelSizeBarT.BackColor = System.Drawing.ColorTranslator.FromHtml("#00b5e2");
                            this.m_postControl.ChangedTheme(SELECT_THEME.CustBlue);
                            break;
                        case "cust_red":
                            this.panelTopBar.BackColor = this.panelSizeBarR.BackColor = this.panelSizeBarL.BackColor = this.panelSizeBarT.BackColor = System.Drawing.ColorTranslator.FromHtml("#e61e2b");
                            this.m_postControl.ChangedTheme(SELECT_THEME.CustRed);
                            break;
                        case "blue":
                            this.panelTopBar.BackColor = this.panelSizeBarR.BackColor = this.panelSizeBarL.BackColor = this.panelSizeBarT.BackColor = System.Drawing.ColorTranslator.FromHtml("#1ba6ee");
                            this.m_postControl.ChangedTheme(SELECT_THEME.Blue);
                            break;
                        case "gray":
                            this.panelTopBar.BackColor = this.panelSizeBarR.BackColor = this.panelSizeBarL.BackColor = this.panelSizeBarT.BackColor = System.Drawing.ColorTranslator.FromHtml("#6a7983");
                            this.m_postControl.ChangedTheme(SELECT_THEME.Gray);
                            break;
                        case "brown":
                            this.panelTopBar.BackColor = this.panelSizeBarR.BackColor = this.panelSizeBarL.BackColor = this.panelSizeBarT.BackColor = System.Drawing.ColorTranslator.FromHtml("#ac815a");
                            this.m_postControl.ChangedTheme(SELECT_THEME.Brown);
                            break;
                        case "green":
                            this.panelTopBar.BackColor = this.panelSizeBarR.BackColor = this.panelSizeBarL.BackColor = this.panelSizeBarT.BackColor = System.Drawing.ColorTranslator.FromHtml("#5ba55c");
                            this.m_postControl.ChangedTheme(SELECT_THEME.Green);
                            break;
                        case "orange":
                            this.panelTopBar.BackColor = this.panelSizeBarR.BackColor = this.panelSizeBarL.BackColor = this.panelSizeBarT.BackColor = System.Drawing.ColorTranslator.FromHtml("#dd7d52");
                            this.m_postControl.ChangedTheme(SELECT_THEME.Orange);
                            break;
                    }
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
        }

        #endregion Theme
        #endregion
    }
}
