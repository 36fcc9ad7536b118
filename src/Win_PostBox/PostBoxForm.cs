/*
 * Runs a borderless WinForms window that hosts the post box view, a WPF PostBoxControl, inside an
 * ElementHost and draws its own window chrome. The constructor builds the controls and the hosted
 * view. Load places the window from the saved LastWinInfo bounds, and FormClosing writes the
 * current or restore bounds back and inserts them into the settings database. WndProc and the
 * top-bar mouse handlers turn edge hit tests, caption drags, double clicks and a custom menu into
 * native move, resize, maximize and close behavior. The public methods forward message events to
 * the hosted view, and ChangeTheme colors the frame and passes the theme on.
 */
using CysaRex.ButtonControl;
using CysaRex.DB;
using CysaRex.Info;
using CysaRex.Item;
using CysaRex.Properties;
using CysaRex.Service;
using CysaRex.Theme;
using CysaRex.Win_PostBox.Control;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace CysaRex.Win_PostBox
{
    public class PostBoxForm : Form, ITheme
    {
        /// <summary>
        /// Added to the window style in CreateParams so the borderless window keeps minimize
        /// support, which the min button and menu item rely on.
        /// </summary>
        private const int WS_MINIMIZEBOX = 0x20000;
        /// <summary>
        /// Class style that lets the window receive double-click messages, used by the title-bar
        /// double-click handling.
        /// </summary>
        private const int CS_DBLCLKS = 0x8;
        private const int WM_NCLBUTTONDOWN = 0xA1;
        private const int HT_CAPTION = 0x2; //캡션(타이틀바)
        /// <summary>
        /// Standard Win32 hit-test codes that WndProc returns for WM_NCHITTEST so Windows resizes
        /// the borderless window from the matching edge or corner.
        /// </summary>
        private const int HT_LEFT = 10;
        private const int HT_RIGHT = 11;
        private const int HT_TOP = 12;
        private const int HT_TOPLEFT = 13;
        private const int HT_TOPRIGHT = 14;
        private const int HT_BOTTOM = 15;
        private const int HT_BOTTOMLEFT = 16;
        private const int HT_BOTTOMRIGHT = 17;
        const int cGrip = 16;      // Grip size
        const int cCaption = 32;   // Caption bar height;
        /// <summary>
        /// Thickness is the band in pixels from each client edge that counts as a resize edge; Area
        /// is the margin that separates the middle of an edge from its corners in GetMosuePosition.
        /// </summary>
        const int Thickness = 6;
        const int Area = 8;
        /// <summary>
        /// Written on each hit test by GetMosuePosition; being static, all instances of this form
        /// share them.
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
        /// The hosted WPF view that receives forwarded keys, messages and theme changes; created in
        /// the constructor and set as the ElementHost child.
        /// </summary>
        PostBoxControl m_postBox;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Splitter splitT;
        private System.Windows.Forms.Splitter splitB;
        private System.Windows.Forms.Splitter splitR;
        private System.Windows.Forms.Splitter splitL;
        private CThemePanel panelSizeBarL;
        private CThemePanel panelSizeBarR;
        private CThemePanel panelSizeBarT;
        private CThemePanel panelTopBar;
        private System.Windows.Forms.Panel panelTopBarName;
        public System.Windows.Forms.Label labelRoomTitle;
        private System.Windows.Forms.Panel panelTopBarT;
        private System.Windows.Forms.Panel panelTopBarR;
        private System.Windows.Forms.Panel flowWinState;
        private ToggleControl btnPin;
        private System.Windows.Forms.PictureBox pictureBox3;
        private ImgBtnControl btnMin;
        public ToggleControl btnWinState;
        private ImgBtnControl btnClose;
        private System.Windows.Forms.Panel panelTopBarL;
        private System.Windows.Forms.Panel panelSizeBarB;
        /// <summary>
        /// Hosts m_postBox; ClearElement disposes it and sets this field to null, which makes a
        /// second ClearElement call do nothing.
        /// </summary>
        private System.Windows.Forms.Integration.ElementHost element;
        private System.Windows.Forms.ContextMenuStrip sysMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Restore;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Move;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Size;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Min;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Max;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Close;

        /// <summary>
        /// Used by the menu item handlers to post WM_SYSCOMMAND (0x0112) to this window so Windows
        /// performs the standard restore, move, size, minimize or maximize action.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);


        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// Adjusts the native window styles before the handle is created, since
        /// FormBorderStyle.None drops the minimize box style.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.Style |= WS_MINIMIZEBOX;

                cp.ClassStyle |= CS_DBLCLKS;
                return cp;
            }
        }

        /// <summary>
        /// SetLangCode runs before InitializeComponent, which reads Properties.Resources strings
        /// for the title, tooltips and menu texts; the PostBoxControl is created after
        /// InitializeComponent because it must be placed into the ElementHost that method builds.
        /// </summary>
        public PostBoxForm()
        {
            logger.Info(this.GetType().Name);

            SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);

            this.InitializeComponent();

            this.ChangeLangCode();

            // Manual start position keeps WinForms from moving the window after SetClientPos
            // places it in Load.
            this.StartPosition = FormStartPosition.Manual;

            this.m_postBox = new PostBoxControl(this);

            this.element.Child = m_postBox;

            this.Activated += PostBoxForm_Activated;
            this.Deactivate += PostBoxForm_Deactivate;
            this.FormClosing += PostBoxForm_FormClosing;
        }

        /// <summary>
        /// Client 위치 지정
        /// </summary>
        private void SetClientPos()
        {
            logger.Info(this.GetType().Name);

            // The saved bounds are used only when the record exists and both saved width and
            // height are positive; otherwise the window is centered.
            if ((LastWinInfo.AppWinInfo != null) && (LastWinInfo.AppWinInfo.POST_BOX_WIDTH > 0) && (LastWinInfo.AppWinInfo.POST_BOX_HEIGHT > 0))
            {
                // Tests only the top-left half of the saved rectangle against the screens.
                // Example: saved 100,100 with 976x620 gives a test rectangle 100,100 with 488x310,
                // so a window partly off screen still restores as long as that quarter lies wholly
                // within one screen.
                Rectangle postRt = new Rectangle(LastWinInfo.AppWinInfo.POST_BOX_START_X, LastWinInfo.AppWinInfo.POST_BOX_START_Y,
                                           LastWinInfo.AppWinInfo.POST_BOX_WIDTH / 2, LastWinInfo.AppWinInfo.POST_BOX_HEIGHT / 2);

                // 포스트 마지막 저장된 위치로 영역으로 2/1 로 잡은 화면에서 없을경우 중앙에 표시
                if (Screen.AllScreens.Where(s => s.Bounds.Contains(postRt)).Count() == 0)
                {
                    this.CenterToScreen();
                }
                else
                {
                    Point loc = new Point(LastWinInfo.AppWinInfo.POST_BOX_START_X, LastWinInfo.AppWinInfo.POST_BOX_START_Y);
                    this.DesktopLocation = loc;
                    this.Location = loc;
                    // Width and Height were saved from the outer size; with no border the client
                    // size equals the outer size, so the window reopens at the saved size.
                    this.ClientSize = new Size(LastWinInfo.AppWinInfo.POST_BOX_WIDTH, LastWinInfo.AppWinInfo.POST_BOX_HEIGHT);
                }
            }
            else
            {
                this.CenterToScreen();
            }

            // Recomputed here and before every maximize so maximizing fills the work area
            // Service.Common.GetWorkArea returns for the window's current bounds.
            this.MaximizedBounds = Service.Common.GetWorkArea(new Rectangle(Location, Size));
        }

        /// <summary>
        /// Tears down the hosted view in order: the view clears its own elements, then the host is
        /// removed from the form, detached from its child, disposed and dropped.
        /// </summary>
        private void ClearElement()
        {
            logger.Info(this.GetType().Name);

            if (element != null)
            {
                m_postBox.ClearElements();

                Controls.Remove(element);
                element.Child = null;
                element.Dispose();
                element.Parent = null;
                element = null;
            }
        }

        /// <summary>
        /// 우편함 리스트 갱신 - tab 선택일경우 
        /// </summary>
        public void RefreshPostBoxList()
        {
            // Skips the refresh when the form is disposed or the hosted view is hidden; otherwise
            // it sends Alt+H through the same InCmdKey entry that ProcessCmdKey uses for keyboard
            // input.
            if (IsDisposed == false && m_postBox != null && m_postBox.IsVisible == true)
            {
                m_postBox.InCmdKey(Keys.H | Keys.Alt);
            }
        }

        /// <summary>
        /// 언어 변경 이슈 발생시 리로드.
        /// </summary>
        private void ChangeLangCode()
        {
            labelRoomTitle.Text = Resources.PostBoxForm_Title;
        }

        /// <summary>
        /// Escape and Alt+F4 close the window and are consumed; every other key is passed to the
        /// hosted view first and then to the default processing, so the view sees keys even when
        /// the form handles them too.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape || keyData == (Keys.F4 | Keys.Alt))
            {
                this.Close();
                return true;
            }
            else
            {
                m_postBox.InCmdKey(keyData);
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region ==================================== 윈도우 이벤트 =====================================

        /// <summary>
        /// Saves the outer bounds while the window is normal, and RestoreBounds when it is
        /// maximized or minimized, so a window closed maximized reopens at its normal size; the
        /// values are then written with DbInsert under LAST_WINDOW_INFO.
        /// </summary>
        private void PostBoxForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            logger.Info(this.GetType().Name);

            // setting update 
            if (this.WindowState == FormWindowState.Normal)
            {
                CysaRex.DB.LastWinInfo.AppWinInfo.POST_BOX_START_X = this.Location.X;
                CysaRex.DB.LastWinInfo.AppWinInfo.POST_BOX_START_Y = this.Location.Y;
                CysaRex.DB.LastWinInfo.AppWinInfo.POST_BOX_WIDTH = this.Width;
                CysaRex.DB.LastWinInfo.AppWinInfo.POST_BOX_HEIGHT = this.Height;
            }
            else
            {
                CysaRex.DB.LastWinInfo.AppWinInfo.POST_BOX_START_X = this.RestoreBounds.Location.X;
                CysaRex.DB.LastWinInfo.AppWinInfo.POST_BOX_START_Y = this.RestoreBounds.Location.Y;
                CysaRex.DB.LastWinInfo.AppWinInfo.POST_BOX_WIDTH = this.RestoreBounds.Width;
                CysaRex.DB.LastWinInfo.AppWinInfo.POST_BOX_HEIGHT = this.RestoreBounds.Height;
            }

            DataBase.DbInsert("LAST_WINDOW_INFO", DbSelect.Setting);
        }

        /// <summary>
        /// Dims the left, top and right frame strips and the top bar to the theme's inactive color;
        /// the bottom strip stays transparent, and any exception is ignored.
        /// </summary>
        private void PostBoxForm_Deactivate(object sender, EventArgs e)
        {
            try
            {
                logger.Info(this.GetType().Name);
                this.panelSizeBarL.BackColor = this.panelSizeBarT.BackColor = this.panelSizeBarR.BackColor = this.panelTopBar.BackColor = Service.Common.GetDeactivateColor(SettingInfo.AppSettingInfo.SELECT_THEME);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Restores the theme's active color on the same four panels that Deactivate dims.
        /// </summary>
        private void PostBoxForm_Activated(object sender, EventArgs e)
        {
            try
            {
                logger.Info(this.GetType().Name);
                this.panelSizeBarL.BackColor = this.panelSizeBarT.BackColor = this.panelSizeBarR.BackColor = this.panelTopBar.BackColor = Service.Common.GetActivateColor(SettingInfo.AppSettingInfo.SELECT_THEME);
            }
            catch (Exception) { }
        }


        /// <summary>
        /// 타이틀바 컨트롤 보드 동작 구문
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panelTopBar_MouseDown(object sender, MouseEventArgs e)
        {
            // Handles only a single left press; also wired to the title label and right title
            // panel. Capture is released and a non-client left-button-down on the caption is fed
            // to base.WndProc, which starts Windows' own drag-move loop for the borderless window.
            if (e.Clicks == 1 && e.Button == MouseButtons.Left)
            {
                try
                {
                    (sender as System.Windows.Forms.Control).Capture = false;

                    Message msg = Message.Create(Handle, WM_NCLBUTTONDOWN, (IntPtr)HT_CAPTION, IntPtr.Zero);
                    base.WndProc(ref msg);
                }
                catch (Exception ex) { logger.Error(ex); }
            }
        }

        /// <summary>
        /// Sets MaximizedBounds first, then fakes a caption double click (WM_NCLBUTTONDBLCLK) so
        /// Windows toggles maximize and restore, then syncs the max/restore toggle with the
        /// resulting state.
        /// </summary>
        private void panelTopBar_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                try
                {
                    this.MaximizedBounds = Service.Common.GetWorkArea(new Rectangle(Location, Size));

                    (sender as System.Windows.Forms.Control).Capture = false;
                    Message msg = Message.Create(Handle, 0xA3, (IntPtr)HT_CAPTION, IntPtr.Zero);
                    base.WndProc(ref msg);

                    btnWinState.ChangeCheked(WindowState != FormWindowState.Normal);
                }
                catch (Exception ex) { logger.Error(ex); }
            }
        }

        /// <summary>
        /// Called from WndProc for every message; only message id 787 acts. It enables menu items
        /// by state: minimized allows restore and maximize, maximized allows restore and minimize,
        /// normal allows all but restore; the menu then opens at the cursor.
        /// </summary>
        private void SysMenuControl(int msgID, int dw)
        {
            if (msgID == 787)
            {
                if (WindowState == FormWindowState.Minimized || WindowState == FormWindowState.Maximized)
                {
                    this.menuItem_Restore.Enabled = true;
                    this.menuItem_Restore.Image = Properties.Resources.restore_on;

                    if (WindowState == FormWindowState.Maximized)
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

                this.sysMenuStrip.Show(this, this.PointToClient(System.Windows.Forms.Cursor.Position));
            }
        }

        private void menuItem_Restore_Click(object sender, EventArgs e) { SendMessage(this.Handle, 0x0112, 0xF120, 0); }
        private void menuItem_Move_Click(object sender, EventArgs e) { SendMessage(this.Handle, 0x0112, 0xF010, 0); }
        private void menuItem_Size_Click(object sender, EventArgs e) { SendMessage(this.Handle, 0x0112, 0xF000, 0); }
        private void menuItem_Min_Click(object sender, EventArgs e) { SendMessage(this.Handle, 0x0112, 0xF020, 0); }
        /// <summary>
        /// MaximizedBounds is refreshed before SC_MAXIMIZE so the maximized window matches the
        /// current work area.
        /// </summary>
        private void menuItem_Max_Click(object sender, EventArgs e)
        {
            MaximizedBounds = Service.Common.GetWorkArea(new Rectangle(Location, Size));
            SendMessage(this.Handle, 0x0112, 0xF030, 0);
        }
        private void menuItem_Close_Click(object sender, EventArgs e) { Close(); }

        /// <summary>
        /// Unpacks screen coordinates from LParam for every message; the casts to short sign-extend
        /// each 16-bit half, so a low word of 0xFFF6 gives -10, which keeps points on monitors left
        /// of or above the primary one correct. They are only meaningful for the hit test.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            int mouseX = (short)(m.LParam.ToInt64() & 0xffff);
            int mouseY = (short)((m.LParam.ToInt64() & 0xffff0000) >> 16);
            Point mouseLoc = PointToClient(new Point(mouseX, mouseY));

            SysMenuControl(m.Msg, (int)m.LParam.ToInt64());

            // WM_SYSCOMMAND: the low four bits of wParam are masked off before comparing with
            // SC_CLOSE (0xF060); close requests then go through Close and skip the default
            // handling.
            if (m.Msg == 0x112) // WM_SYSCOMMAND  
            {
                if ((m.WParam.ToInt32() & 0xfff0) == 0xF060)
                {
                    Close();
                    return;
                }
            }

            // WM_NCHITTEST while normal: a resize zone returns its HT code at once without calling
            // base; any other point falls through to the default hit test, so maximized or
            // minimized windows cannot be resized from the edges.
            if (m.Msg == 0x84 && this.WindowState == FormWindowState.Normal)
            {
                switch (GetMosuePosition(mouseLoc, ClientRectangle))
                {
                    case "l":
                        m.Result = (IntPtr)(HT_LEFT);
                        return;
                    case "r":
                        m.Result = (IntPtr)(HT_RIGHT);
                        return;
                    case "a":
                        m.Result = (IntPtr)(HT_TOP);
                        return;
                    case "la":
                        m.Result = (IntPtr)(HT_TOPLEFT);
                        return;
                    case "ra":
                        m.Result = (IntPtr)(HT_TOPRIGHT);
                        return;
                    case "u":
                        m.Result = (IntPtr)(HT_BOTTOM);
                        return;
                    case "lu":
                        m.Result = (IntPtr)(HT_BOTTOMLEFT);
                        return;
                    case "ru":
                        m.Result = (IntPtr)(HT_BOTTOMRIGHT);
                        return;
                    default:
                        break;
                }
            }

            // WM_WINDOWPOSCHANGING is passed by reference to Win32Utils.SetDockWindows with 25, so
            // that helper can change it before the default processing sees it.
            if (m.Msg == 0x46)  // windows Position Changeing Events
            {
                CysaRex.Info.Win32Utils.SetDockWindows(this, 25, ref m);
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Checks the four sides first, then the corners; the first match wins. With a 976x620
        /// client: (3,300) is left, inside Y 9..611, giving l; (3,3) fails every side test and is a
        /// top-left corner, giving la; (7,3) is neither on the left band (x over 6) nor inside X (x
        /// not over 8), so it returns empty.
        /// </summary>
        private string GetMosuePosition(Point mouse, Rectangle rec)
        {
            bool insideX = mouse.X > Area && mouse.X < (rec.Width - Area);
            bool insideY = mouse.Y > Area && mouse.Y < (rec.Height - Area);
            bool onTop = mouse.Y <= Thickness;
            bool onRight = mouse.X >= rec.Width - Thickness;
            bool onBottom = mouse.Y >= rec.Height - Thickness;
            bool onLeft = mouse.X <= Thickness;

            IsAbove = onTop & insideX;

            if (IsAbove == true)
            {
                return "a";
            }

            IsRight = onRight & insideY;

            if (IsRight == true)
            {
                return "r";
            }

            IsUnder = onBottom & insideX;

            if (IsUnder == true)
            {
                return "u";
            }

            IsLeft = onLeft & insideY;

            if (IsLeft == true)
            {
                return "l";
            }

            // A corner needs the point on both of its edge bands and outside both inner ranges.
            IsRight_above = onRight && !insideY && (onTop && !insideX);

            if (IsRight_above == true)
            {
                return "ra";
            }

            IsRight_under = onRight && !insideY && (onBottom && !insideX);

            if (IsRight_under == true)
            {
                return "ru";
            }

            IsLeft_under = onLeft && !insideY && (onBottom && !insideX);

            if (IsLeft_under == true)
            {
                return "lu";
            }

            IsLeft_above = onLeft && !insideY && (onTop && !insideX);

            if (IsLeft_above == true)
            {
                return "la";
            }

            return "";
        }


        #endregion


        #region ==================================== 오른쪽 상단 버튼 이벤트 =====================================

        /// <summary>
        /// 윈도우 창 핀고정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPin_Click(object sender, EventArgs e)
        {
            // Flips the pin state and makes the window topmost exactly when the pin is checked.
            btnPin.Checked = !btnPin.Checked;
            this.TopMost = btnPin.Checked;
        }
        /// <summary>
        /// 윈도우 창 최소화 버튼
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMin_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }
        /// <summary>
        /// 윈도우 창 크기 변경
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnWinState_Click(object sender, EventArgs e)
        {
            // MaximizedBounds is refreshed before switching, then the toggle is flipped and the
            // window moves between maximized and normal.
            this.MaximizedBounds = Service.Common.GetWorkArea(new Rectangle(Location, Size));

            btnWinState.Checked = !btnWinState.Checked;

            if (WindowState == FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Normal;
                return;
            }

            if (WindowState == FormWindowState.Normal)
            {
                WindowState = FormWindowState.Maximized;
            }
        }
        /// <summary>
        /// 윈도우 창 닫기 버튼
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region ==================================== 페이지 로드/언로드 이벤트 =====================================

        /// <summary>
        /// Positioning happens in Load so it runs after the constructor and before the window is
        /// first shown.
        /// </summary>
        private void PostBoxForm_Load(object sender, EventArgs e)
        {
            logger.Info(this.GetType().Name);

            SetClientPos();
        }

        private void PostBoxForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            logger.Info(this.GetType().Name);

            CysaRex.Info.Win32Utils.ClearMem();
        }
        #endregion

        /// <summary>
        /// The theme is applied as the form's controls are created; a failure is logged and
        /// creation continues.
        /// </summary>
        protected override void OnCreateControl()
        {
            try
            {
                ChangeTheme();
            }
            catch (Exception ex)
            {
                Service.Common.WriteErrorLog("OnCreateControl", this.GetType().Name, ex);
            }

            base.OnCreateControl();
        }

        /// <summary>
        /// These public methods hand message, reservation, favorite, user state, read and font
        /// events straight to the hosted view, which must exist since the constructor creates it.
        /// </summary>
        public void RecvAppendMsg(string _msgType, string _msgId)
        {
            m_postBox.RecvAppendMsg(_msgType, _msgId);
        }

        public void RemoveReserveMsg(string msgId)
        {
            m_postBox.RemoveReserveMsg(msgId);
        }

        public void MsgCollectedEvent(string msgId)
        {
            m_postBox.MsgCollectedEvent(msgId);
        }

        /// <summary>
        /// Passes null for both the security and receipt flags, leaving only the message id and
        /// cancel flag as input.
        /// </summary>
        public void ChangeReservedMsg(string msgId, bool bCancel = false)
        {
            ChangeReservedMsg(msgId, null, null, bCancel);
        }

        public void ChangeReservedMsg(string msgId, bool? bSecu, bool? bReceipt, bool bCancel = false)
        {

            m_postBox.ChangeReservedMsgStatus(msgId, bSecu, bReceipt, bCancel);
        }

        public void RemovePostList(string msgId, string msgType)
        {
            m_postBox.RemovePostList(msgId, msgType);
        }

        public void SetFavortePost(Service.ResponseService.MessageInfo msgInfo, string chkYn)
        {
            m_postBox.SetFavoriteMsg(msgInfo, chkYn);
        }

        public void UpdateUserState(string empSeq)
        {
            m_postBox.UpdateUserState(empSeq);
        }

        public void SetReadMsg(string msgId)
        {
            m_postBox.ReadMsg(msgId);
        }

        public void ChangeMsgFontSize()
        {
            m_postBox.ChangeMsgFontSize();
        }
        /// <summary>
        /// 쪽지함 폼 테마 변경
        /// </summary>
        public void ChangeTheme()
        {
            // Does nothing when settings are not loaded. Each known theme name sets one color on
            // the top, left and right strips and the top bar and passes the matching SELECT_THEME
            // value to the view; an unknown name changes nothing.
            if (SettingInfo.AppSettingInfo != null)
            {
                try
                {
                    string strSelTheme = SettingInfo.AppSettingInfo.SELECT_THEME;
                    switch (strSelTheme)
                    {
                        case "cust_blue":
                            this.panelSizeBarT.BackColor = this.panelSizeBarL.BackColor = this.panelSizeBarR.BackColor = this.panelTopBar.BackColor = System.Drawing.ColorTranslator.FromHtml("#00b5e2");
                            m_postBox.ChangedTheme(SELECT_THEME.CustBlue);
                            break;
                        case "cust_red":
                            this.panelSizeBarT.BackColor = this.panelSizeBarL.BackColor = this.panelSizeBarR.BackColor = this.panelTopBar.BackColor = System.Drawing.ColorTranslator.FromHtml("#e61e2b");
                            m_postBox.ChangedTheme(SELECT_THEME.CustRed);
                            break;
                        case "blue":
                            this.panelSizeBarT.BackColor = this.panelSizeBarL.BackColor = this.panelSizeBarR.BackColor = this.panelTopBar.BackColor = System.Drawing.ColorTranslator.FromHtml("#1ba6ee");
                            m_postBox.ChangedTheme(SELECT_THEME.Blue);
                            break;
                        case "gray":
                            this.panelSizeBarT.BackColor = this.panelSizeBarL.BackColor = this.panelSizeBarR.BackColor = this.panelTopBar.BackColor = System.Drawing.ColorTranslator.FromHtml("#6a7983");
                            m_postBox.ChangedTheme(SELECT_THEME.Gray);
                            break;
                        case "brown":
                            this.panelSizeBarT.BackColor = this.panelSizeBarL.BackColor = this.panelSizeBarR.BackColor = this.panelTopBar.BackColor = System.Drawing.ColorTranslator.FromHtml("#ac815a");
                            m_postBox.ChangedTheme(SELECT_THEME.Brown);
                            break;
                        case "green":
                            this.panelSizeBarT.BackColor = this.panelSizeBarL.BackColor = this.panelSizeBarR.BackColor = this.panelTopBar.BackColor = System.Drawing.ColorTranslator.FromHtml("#5ba55c");
                            m_postBox.ChangedTheme(SELECT_THEME.Green);
                            break;
                        case "orange":
                            this.panelSizeBarT.BackColor = this.panelSizeBarL.BackColor = this.panelSizeBarR.BackColor = this.panelTopBar.BackColor = System.Drawing.ColorTranslator.FromHtml("#dd7d52");
                            m_postBox.ChangedTheme(SELECT_THEME.Orange);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// ClearElement runs only on an explicit dispose, before the designer components are
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                this.ClearElement();

                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docked controls are added last-first: the 1-pixel splitter lines are outermost, then the
        /// size bars and top bar, and the ElementHost fills the rest. The design client size is
        /// 976x620 with a minimum of 976x500.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PostBoxForm));
            this.splitT = new System.Windows.Forms.Splitter();
            this.splitB = new System.Windows.Forms.Splitter();
            this.splitR = new System.Windows.Forms.Splitter();
            this.splitL = new System.Windows.Forms.Splitter();
            this.panelSizeBarL = new CThemePanel();
            this.panelSizeBarR = new CThemePanel();
            this.panelSizeBarT = new CThemePanel();
            this.panelTopBar = new CThemePanel();
            this.panelTopBarName = new System.Windows.Forms.Panel();
            this.labelRoomTitle = new System.Windows.Forms.Label();
            this.panelTopBarT = new System.Windows.Forms.Panel();
            this.panelTopBarR = new System.Windows.Forms.Panel();
            this.flowWinState = new System.Windows.Forms.Panel();
            this.btnPin = new ToggleControl();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.btnMin = new ImgBtnControl();
            this.btnWinState = new ToggleControl();
            this.btnClose = new ImgBtnControl();
            this.panelTopBarL = new System.Windows.Forms.Panel();
            this.panelSizeBarB = new System.Windows.Forms.Panel();
            this.element = new System.Windows.Forms.Integration.ElementHost();
            this.sysMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItem_Restore = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Move = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Size = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Min = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Max = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_Close = new System.Windows.Forms.ToolStripMenuItem();
            this.panelTopBar.SuspendLayout();
            this.panelTopBarName.SuspendLayout();
            this.panelTopBarR.SuspendLayout();
            this.flowWinState.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.sysMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitT
            // 
            this.splitT.BackColor = System.Drawing.Color.FromArgb(57, 76, 118);
            this.splitT.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitT.Enabled = false;
            this.splitT.Location = new System.Drawing.Point(0, 0);
            this.splitT.Name = "splitT";
            this.splitT.Size = new System.Drawing.Size(976, 1);
            this.splitT.TabIndex = 6;
            this.splitT.TabStop = false;
            // 
            // splitB
            // 
            this.splitB.BackColor = System.Drawing.Color.FromArgb(57, 76, 118);
            this.splitB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitB.Enabled = false;
            this.splitB.Location = new System.Drawing.Point(0, 619);
            this.splitB.Name = "splitB";
            this.splitB.Size = new System.Drawing.Size(976, 1);
            this.splitB.TabIndex = 7;
            this.splitB.TabStop = false;
            // 
            // splitR
            // 
            this.splitR.BackColor = System.Drawing.Color.FromArgb(57, 76, 118);
            this.splitR.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitR.Enabled = false;
            this.splitR.Location = new System.Drawing.Point(975, 1);
            this.splitR.Name = "splitR";
            this.splitR.Size = new System.Drawing.Size(1, 618);
            this.splitR.TabIndex = 8;
            this.splitR.TabStop = false;
            // 
            // splitL
            // 
            this.splitL.BackColor = System.Drawing.Color.FromArgb(57, 76, 118);
            this.splitL.Enabled = false;
            this.splitL.Location = new System.Drawing.Point(0, 1);
            this.splitL.Name = "splitL";
            this.splitL.Size = new System.Drawing.Size(1, 618);
            this.splitL.TabIndex = 9;
            this.splitL.TabStop = false;
            // 
            // panelSizeBarL
            // 
            this.panelSizeBarL.BackColor = System.Drawing.Color.FromArgb(11, 106, 178);
            this.panelSizeBarL.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelSizeBarL.Enabled = false;
            this.panelSizeBarL.Location = new System.Drawing.Point(1, 1);
            this.panelSizeBarL.MaximumSize = new System.Drawing.Size(3, 33);
            this.panelSizeBarL.MinimumSize = new System.Drawing.Size(3, 33);
            this.panelSizeBarL.Name = "panelSizeBarL";
            this.panelSizeBarL.Size = new System.Drawing.Size(3, 33);
            this.panelSizeBarL.TabIndex = 10;
            // 
            // panelSizeBarR
            // 
            this.panelSizeBarR.BackColor = System.Drawing.Color.FromArgb(11, 106, 178);
            this.panelSizeBarR.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelSizeBarR.Location = new System.Drawing.Point(972, 1);
            this.panelSizeBarR.MaximumSize = new System.Drawing.Size(3, 33);
            this.panelSizeBarR.MinimumSize = new System.Drawing.Size(3, 33);
            this.panelSizeBarR.Name = "panelSizeBarR";
            this.panelSizeBarR.Size = new System.Drawing.Size(3, 33);
            this.panelSizeBarR.TabIndex = 11;
            // 
            // panelSizeBarT
            // 
            this.panelSizeBarT.BackColor = System.Drawing.Color.FromArgb(11, 106, 178);
            this.panelSizeBarT.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSizeBarT.Enabled = false;
            this.panelSizeBarT.Location = new System.Drawing.Point(4, 1);
            this.panelSizeBarT.Name = "panelSizeBarT";
            this.panelSizeBarT.Size = new System.Drawing.Size(968, 3);
            this.panelSizeBarT.TabIndex = 12;
            // 
            // panelTopBar
            // 
            this.panelTopBar.BackColor = System.Drawing.Color.FromArgb(11, 106, 178);
            this.panelTopBar.Controls.Add(this.panelTopBarName);
            this.panelTopBar.Controls.Add(this.panelTopBarR);
            this.panelTopBar.Controls.Add(this.panelTopBarL);
            this.panelTopBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopBar.Location = new System.Drawing.Point(4, 4);
            this.panelTopBar.Name = "panelTopBar";
            this.panelTopBar.Size = new System.Drawing.Size(968, 30);
            this.panelTopBar.TabIndex = 13;
            this.panelTopBar.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.panelTopBar_MouseDoubleClick);
            this.panelTopBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTopBar_MouseDown);
            // 
            // panelTopBarName
            // 
            this.panelTopBarName.BackColor = System.Drawing.Color.Transparent;
            this.panelTopBarName.Controls.Add(this.labelRoomTitle);
            this.panelTopBarName.Controls.Add(this.panelTopBarT);
            this.panelTopBarName.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelTopBarName.Location = new System.Drawing.Point(11, 0);
            this.panelTopBarName.Name = "panelTopBarName";
            this.panelTopBarName.Size = new System.Drawing.Size(180, 30);
            this.panelTopBarName.TabIndex = 2;
            // 
            // labelRoomTitle
            // 
            this.labelRoomTitle.AutoEllipsis = true;
            this.labelRoomTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelRoomTitle.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelRoomTitle.ForeColor = System.Drawing.Color.White;
            this.labelRoomTitle.Location = new System.Drawing.Point(0, 8);
            this.labelRoomTitle.Name = "labelRoomTitle";
            this.labelRoomTitle.Size = new System.Drawing.Size(180, 22);
            this.labelRoomTitle.TabIndex = 3;
            this.labelRoomTitle.Text = Properties.Resources.PostBoxForm_Title;
            this.labelRoomTitle.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.panelTopBar_MouseDoubleClick);
            this.labelRoomTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTopBar_MouseDown);
            // 
            // panelTopBarT
            // 
            this.panelTopBarT.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopBarT.Enabled = false;
            this.panelTopBarT.Location = new System.Drawing.Point(0, 0);
            this.panelTopBarT.Name = "panelTopBarT";
            this.panelTopBarT.Size = new System.Drawing.Size(180, 8);
            this.panelTopBarT.TabIndex = 0;
            // 
            // panelTopBarR
            // 
            this.panelTopBarR.BackColor = System.Drawing.Color.Transparent;
            this.panelTopBarR.Controls.Add(this.flowWinState);
            this.panelTopBarR.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelTopBarR.Location = new System.Drawing.Point(862, 0);
            this.panelTopBarR.Name = "panelTopBarR";
            this.panelTopBarR.Size = new System.Drawing.Size(106, 30);
            this.panelTopBarR.TabIndex = 1;
            this.panelTopBarR.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.panelTopBar_MouseDoubleClick);
            this.panelTopBarR.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTopBar_MouseDown);
            // 
            // flowWinState
            // 
            this.flowWinState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.flowWinState.Controls.Add(this.btnPin);
            this.flowWinState.Controls.Add(this.pictureBox3);
            this.flowWinState.Controls.Add(this.btnMin);
            this.flowWinState.Controls.Add(this.btnWinState);
            this.flowWinState.Controls.Add(this.btnClose);
            this.flowWinState.Location = new System.Drawing.Point(6, 8);
            this.flowWinState.MaximumSize = new System.Drawing.Size(92, 12);
            this.flowWinState.MinimumSize = new System.Drawing.Size(92, 12);
            this.flowWinState.Name = "flowWinState";
            this.flowWinState.Size = new System.Drawing.Size(92, 12);
            this.flowWinState.TabIndex = 57;
            // 
            // btnPin
            // 
            this.btnPin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPin.BackColor = System.Drawing.Color.Transparent;
            this.btnPin.Checked = false;
            this.btnPin.CheckToolTip = Properties.Resources.LoginForm_Tip_UnCheck;
            this.btnPin.DefImgUri = "Resources\\Img\\Common\\btn_win_pin_normal.png";
            this.btnPin.DefImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_pin_normal.png";
            this.btnPin.DefImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_pin_normal.png";
            this.btnPin.DefImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_pin_normal.png";
            this.btnPin.DefImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_pin_normal.png";
            this.btnPin.DefToggleImgUri = "Resources\\Img\\Common\\btn_win_pin_tog.png";
            this.btnPin.DefToggleImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_pin_tog.png";
            this.btnPin.DefToggleImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_pin_tog.png";
            this.btnPin.DefToggleImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_pin_tog.png";
            this.btnPin.DefToggleImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_pin_tog.png";
            this.btnPin.DownImgUri = "Resources\\Img\\Common\\btn_win_pin_down.png";
            this.btnPin.DownImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_pin_down.png";
            this.btnPin.DownImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_pin_down.png";
            this.btnPin.DownImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_pin_down.png";
            this.btnPin.DownImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_pin_down.png";
            this.btnPin.DownToggleImgUri = "Resources\\Img\\Common\\btn_win_pin_int.png";
            this.btnPin.DownToggleImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_pin_int.png";
            this.btnPin.DownToggleImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_pin_int.png";
            this.btnPin.DownToggleImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_pin_int.png";
            this.btnPin.DownToggleImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_pin_int.png";
            this.btnPin.IsTheme = false;
            this.btnPin.Location = new System.Drawing.Point(17, 0);
            this.btnPin.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnPin.Name = "btnPin";
            this.btnPin.OverImgUri = "Resources\\Img\\Common\\btn_win_pin_over.png";
            this.btnPin.OverImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_pin_over.png";
            this.btnPin.OverImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_pin_over.png";
            this.btnPin.OverImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_pin_over.png";
            this.btnPin.OverImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_pin_over.png";
            this.btnPin.OverToggleImgUri = "Resources\\Img\\Common\\btn_win_pin_togint.png";
            this.btnPin.OverToggleImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_pin_togint.png";
            this.btnPin.OverToggleImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_pin_togint.png";
            this.btnPin.OverToggleImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_pin_togint.png";
            this.btnPin.OverToggleImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_pin_togint.png";
            this.btnPin.Size = new System.Drawing.Size(12, 12);
            this.btnPin.TabIndex = 41;
            this.btnPin.UnCheckToolTip = Properties.Resources.LoginForm_Tip_AlwaysTop;
            this.btnPin.Click += new System.EventHandler(this.btnPin_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.ImageLocation = "";
            this.pictureBox3.Location = new System.Drawing.Point(37, 0);
            this.pictureBox3.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(1, 12);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 43;
            this.pictureBox3.TabStop = false;
            // 
            // btnMin
            // 
            this.btnMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMin.BackColor = System.Drawing.Color.Transparent;
            this.btnMin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnMin.BgColorChange = false;
            this.btnMin.DefaultBg = System.Drawing.Color.Empty;
            this.btnMin.DefImg = null;
            this.btnMin.DefImgUri = "Resources\\Img\\Common\\btn_win_mini_normal.png";
            this.btnMin.DefImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_mini_normal.png";
            this.btnMin.DefImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_mini_normal.png";
            this.btnMin.DefImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_mini_normal.png";
            this.btnMin.DefImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_mini_normal.png";
            this.btnMin.DisableBg = System.Drawing.Color.Empty;
            this.btnMin.DisableImg = null;
            this.btnMin.DisableImgUri = null;
            this.btnMin.DownImg = null;
            this.btnMin.DownImgUri = "Resources\\Img\\Common\\btn_win_mini_down.png";
            this.btnMin.DownImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_mini_down.png";
            this.btnMin.DownImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_mini_down.png";
            this.btnMin.DownImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_mini_down.png";
            this.btnMin.DownImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_mini_down.png";
            this.btnMin.IsImgPadding = false;
            this.btnMin.IsTheme = false;
            this.btnMin.Location = new System.Drawing.Point(46, 0);
            this.btnMin.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.btnMin.MouseDownBg = System.Drawing.Color.Empty;
            this.btnMin.MouseOverBg = System.Drawing.Color.Empty;
            this.btnMin.Name = "btnMin";
            this.btnMin.OverImg = null;
            this.btnMin.OverImgUri = "Resources\\Img\\Common\\btn_win_mini_over.png";
            this.btnMin.OverImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_mini_over.png";
            this.btnMin.OverImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_mini_over.png";
            this.btnMin.OverImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_mini_over.png";
            this.btnMin.OverImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_mini_over.png";
            this.btnMin.Size = new System.Drawing.Size(12, 12);
            this.btnMin.TabIndex = 44;
            this.btnMin.Tip = Properties.Resources.LoginForm_Tip_Min;
            this.btnMin.Click += new System.EventHandler(this.btnMin_Click);
            // 
            // btnWinState
            // 
            this.btnWinState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWinState.BackColor = System.Drawing.Color.Transparent;
            this.btnWinState.Checked = false;
            this.btnWinState.CheckToolTip = Properties.Resources.MainForm_Tip_Restore;
            this.btnWinState.DefImgUri = "Resources\\Img\\Common\\btn_win_max_normal.png";
            this.btnWinState.DefImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_max_normal.png";
            this.btnWinState.DefImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_max_normal.png";
            this.btnWinState.DefImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_max_normal.png";
            this.btnWinState.DefImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_max_normal.png";
            this.btnWinState.DefToggleImgUri = "Resources\\Img\\Common\\btn_win_res_normal.png";
            this.btnWinState.DefToggleImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_res_normal.png";
            this.btnWinState.DefToggleImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_res_normal.png";
            this.btnWinState.DefToggleImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_res_normal.png";
            this.btnWinState.DefToggleImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_res_normal.png";
            this.btnWinState.DownImgUri = "Resources\\Img\\Common\\btn_win_max_down.png";
            this.btnWinState.DownImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_max_down.png";
            this.btnWinState.DownImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_max_down.png";
            this.btnWinState.DownImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_max_down.png";
            this.btnWinState.DownImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_max_down.png";
            this.btnWinState.DownToggleImgUri = "Resources\\Img\\Common\\btn_win_res_down.png";
            this.btnWinState.DownToggleImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_res_down.png";
            this.btnWinState.DownToggleImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_res_down.png";
            this.btnWinState.DownToggleImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_res_down.png";
            this.btnWinState.DownToggleImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_res_down.png";
            this.btnWinState.IsTheme = false;
            this.btnWinState.Location = new System.Drawing.Point(63, 0);
            this.btnWinState.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnWinState.Name = "btnWinState";
            this.btnWinState.OverImgUri = "Resources\\Img\\Common\\btn_win_max_over.png";
            this.btnWinState.OverImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_max_over.png";
            this.btnWinState.OverImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_max_over.png";
            this.btnWinState.OverImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_max_over.png";
            this.btnWinState.OverImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_max_over.png";
            this.btnWinState.OverToggleImgUri = "Resources\\Img\\Common\\btn_win_res_over.png";
            this.btnWinState.OverToggleImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_res_over.png";
            this.btnWinState.OverToggleImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_res_over.png";
            this.btnWinState.OverToggleImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_res_over.png";
            this.btnWinState.OverToggleImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_res_over.png";
            this.btnWinState.Size = new System.Drawing.Size(12, 12);
            this.btnWinState.TabIndex = 45;
            this.btnWinState.UnCheckToolTip = Properties.Resources.MainForm_Tip_Max;
            this.btnWinState.Click += new System.EventHandler(this.btnWinState_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClose.BgColorChange = false;
            this.btnClose.DefaultBg = System.Drawing.Color.Empty;
            this.btnClose.DefImg = null;
            this.btnClose.DefImgUri = "Resources\\Img\\Common\\btn_win_close_normal.png";
            this.btnClose.DefImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_close_normal.png";
            this.btnClose.DefImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_close_normal.png";
            this.btnClose.DefImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_close_normal.png";
            this.btnClose.DefImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_close_normal.png";
            this.btnClose.DisableBg = System.Drawing.Color.Empty;
            this.btnClose.DisableImg = null;
            this.btnClose.DisableImgUri = null;
            this.btnClose.DownImg = null;
            this.btnClose.DownImgUri = "Resources\\Img\\Common\\btn_win_close_down.png";
            this.btnClose.DownImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_close_down.png";
            this.btnClose.DownImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_close_down.png";
            this.btnClose.DownImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_close_down.png";
            this.btnClose.DownImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_close_down.png";
            this.btnClose.IsImgPadding = false;
            this.btnClose.IsTheme = false;
            this.btnClose.Location = new System.Drawing.Point(80, 0);
            this.btnClose.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnClose.MouseDownBg = System.Drawing.Color.Empty;
            this.btnClose.MouseOverBg = System.Drawing.Color.Empty;
            this.btnClose.Name = "btnClose";
            this.btnClose.OverImg = null;
            this.btnClose.OverImgUri = "Resources\\Img\\Common\\btn_win_close_over.png";
            this.btnClose.OverImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_close_over.png";
            this.btnClose.OverImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_close_over.png";
            this.btnClose.OverImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_close_over.png";
            this.btnClose.OverImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_close_over.png";
            this.btnClose.Size = new System.Drawing.Size(12, 12);
            this.btnClose.TabIndex = 46;
            this.btnClose.Tip = Properties.Resources.LoginForm_Tip_Close;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // panelTopBarL
            // 
            this.panelTopBarL.BackColor = System.Drawing.Color.Transparent;
            this.panelTopBarL.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelTopBarL.Enabled = false;
            this.panelTopBarL.Location = new System.Drawing.Point(0, 0);
            this.panelTopBarL.Name = "panelTopBarL";
            this.panelTopBarL.Size = new System.Drawing.Size(11, 30);
            this.panelTopBarL.TabIndex = 0;
            // 
            // panelSizeBarB
            // 
            this.panelSizeBarB.BackColor = System.Drawing.Color.Transparent;
            this.panelSizeBarB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSizeBarB.Enabled = false;
            this.panelSizeBarB.Location = new System.Drawing.Point(4, 616);
            this.panelSizeBarB.Name = "panelSizeBarB";
            this.panelSizeBarB.Size = new System.Drawing.Size(968, 3);
            this.panelSizeBarB.TabIndex = 14;
            // 
            // element
            // 
            this.element.AutoSize = true;
            this.element.BackColor = System.Drawing.Color.White;
            this.element.Dock = System.Windows.Forms.DockStyle.Fill;
            this.element.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.element.Location = new System.Drawing.Point(4, 34);
            this.element.Name = "element";
            this.element.Size = new System.Drawing.Size(968, 582);
            this.element.TabIndex = 15;
            this.element.Child = null;
            // 
            // sysMenuStrip
            // 
            this.sysMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Restore,
            this.menuItem_Move,
            this.menuItem_Size,
            this.menuItem_Min,
            this.menuItem_Max,
            this.toolStripSeparator1,
            this.menuItem_Close});
            this.sysMenuStrip.Name = "sysMenuStrip";
            this.sysMenuStrip.Size = new System.Drawing.Size(154, 142);
            // 
            // menuItem_Restore
            // 
            this.menuItem_Restore.Name = "menuItem_Restore";
            this.menuItem_Restore.Size = new System.Drawing.Size(153, 22);
            this.menuItem_Restore.Text = Properties.Resources.LoginForm_MenuItem_Restore;
            this.menuItem_Restore.Click += new System.EventHandler(this.menuItem_Restore_Click);
            // 
            // menuItem_Move
            // 
            this.menuItem_Move.Name = "menuItem_Move";
            this.menuItem_Move.Size = new System.Drawing.Size(153, 22);
            this.menuItem_Move.Text = Properties.Resources.LoginForm_MenuItem_Move;
            this.menuItem_Move.Click += new System.EventHandler(this.menuItem_Move_Click);
            // 
            // menuItem_Size
            // 
            this.menuItem_Size.Name = "menuItem_Size";
            this.menuItem_Size.Size = new System.Drawing.Size(153, 22);
            this.menuItem_Size.Text = Properties.Resources.LoginForm_MenuItem_Size;
            this.menuItem_Size.Click += new System.EventHandler(this.menuItem_Size_Click);
            // 
            // menuItem_Min
            // 
            this.menuItem_Min.Name = "menuItem_Min";
            this.menuItem_Min.Size = new System.Drawing.Size(153, 22);
            this.menuItem_Min.Text = Properties.Resources.LoginForm_MenuItem_Min;
            this.menuItem_Min.Click += new System.EventHandler(this.menuItem_Min_Click);
            // 
            // menuItem_Max
            // 
            this.menuItem_Max.Name = "menuItem_Max";
            this.menuItem_Max.Size = new System.Drawing.Size(153, 22);
            this.menuItem_Max.Text = Properties.Resources.LoginForm_MenuItem_Max;
            this.menuItem_Max.Click += new System.EventHandler(this.menuItem_Max_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(150, 6);
            // 
            // menuItem_Close
            // 
            this.menuItem_Close.Image = Properties.Resources.close_on;
            this.menuItem_Close.Name = "menuItem_Close";
            this.menuItem_Close.Size = new System.Drawing.Size(153, 22);
            this.menuItem_Close.Text = Properties.Resources.LoginForm_MenuItem_Close;
            this.menuItem_Close.Click += new System.EventHandler(this.menuItem_Close_Click);
            // 
            // PostBoxForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(976, 620);
            this.Controls.Add(this.element);
            this.Controls.Add(this.panelSizeBarB);
            this.Controls.Add(this.panelTopBar);
            this.Controls.Add(this.panelSizeBarT);
            this.Controls.Add(this.panelSizeBarR);
            this.Controls.Add(this.panelSizeBarL);
            this.Controls.Add(this.splitL);
            this.Controls.Add(this.splitR);
            this.Controls.Add(this.splitB);
            this.Controls.Add(this.splitT);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(976, 500);
            this.Name = "PostBoxForm";
            this.Text = Properties.Resources.PostBoxForm_Title;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PostBoxForm_FormClosed);
            this.Load += new System.EventHandler(this.PostBoxForm_Load);
            this.panelTopBar.ResumeLayout(false);
            this.panelTopBarName.ResumeLayout(false);
            this.panelTopBarR.ResumeLayout(false);
            this.flowWinState.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.sysMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Shared NLog logger for this class; most handlers log the form's type name when they run.
        /// </summary>
        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

    }
}
