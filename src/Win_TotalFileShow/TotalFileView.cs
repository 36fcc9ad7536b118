/*
 * A borderless window that shows a room's file list by hosting a WPF FileListView inside the
 * designer's ElementHost. Without a system frame, the window supplies its own move, resize and
 * close behaviour. Dragging the title panel hands the mouse to the system move loop, and WndProc
 * answers hit-tests using the edge codes from GetMosuePosition. The constructor builds the
 * controls and hosted view, and Load then sets the title and places the window beside its owner.
 * ChangeTheme runs from OnCreateControl and recolours both the title panel and the hosted view.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CysaRex.DB;
using CysaRex.Theme;
using NLog;
using CysaRex.Info;
using CysaRex.ButtonControl;

namespace CysaRex.Win_TotalFileShow
{
    public partial class TotalFileView : Form, ITheme
    {
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        //resizeform
        const int WM_NCLBUTTONDOWN = 0xa1;
        /// <summary>
        /// Sending WM_NCLBUTTONDOWN with HT_CAPTION makes Windows treat the click as a press on a
        /// caption, so the system drags the window.
        /// </summary>
        const int HT_CAPTION = 0x2;
        const int cGrip = 16;
        const int cCaption = 32;
        /// <summary>
        /// Width in pixels of the band along each edge that counts as touching that edge.
        /// </summary>
        const int Thickness = 6;
        /// <summary>
        /// A point lies along an edge's straight part only when it is more than this many pixels
        /// from both ends. For a 420-wide client, the top edge matches only for 8 &lt; X &lt; 412.
        /// </summary>
        const int Area = 8;
        /// <summary>
        /// Static, so every instance shares these flags. Only GetMosuePosition writes them.
        /// </summary>
        static bool IsAbove;
        static bool IsRight;
        static bool IsUnder;
        static bool IsLeft;
        static bool IsRight_above;
        static bool IsRight_under;
        static bool IsLeft_under;
        static bool IsLeft_above;

        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();
        //create params
        const int WS_MINIMIZEBOX = 0x20000;
        const int CS_DBLCLKS = 8;
        public string RoomId { get; set; }
        #region
        /// <summary>
        /// Adds the minimize-box window style and the double-click class style to the borderless
        /// window's base parameters.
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

        #endregion
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// ReleaseCapture first frees the mouse captured by the panel on mouse down, so the caption
        /// click that follows can start the system move.
        /// </summary>
        private void panelTitle_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        /// <summary>
        /// Escape or Alt+F4 closes the window. Returning true marks the key handled, so it is not
        /// processed further.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if ((keyData == Keys.Escape) || (keyData == (Keys.Alt | Keys.F4)))
            {

                this.Close();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// The theme is applied before base creation completes, so colours are set when the control
        /// first appears.
        /// </summary>
        protected override void OnCreateControl()
        {
            this.ChangeTheme();
            base.OnCreateControl();
        }


        public TotalFileView(string roomId, string roomType)
        {
            InitializeComponent();
            this.RoomId = roomId;
            // ChangeTheme casts Child back to FileListView, so the hosted element must stay of
            // that type.
            this.elementFileView.Child = new FileListView(this, roomId);


            // Positioning is deferred to Load, when Size is final and any Owner passed at Show is
            // set.
            this.Load += (s, e) =>
            {
                this.label1.Text = this.Text = Properties.Resources.ChatRoomForm_MenuItem_FileList;
                SetPosition();
            };

        }

        /// <summary>
        /// Tries the owner's right side, then its left side, and otherwise uses the owner's own
        /// location. A side is used only if the whole rectangle fits inside one screen. Example: an
        /// owner at (100,50), 400 wide, gives a right candidate of (500,50,420,563). If Owner is
        /// null, the location is left unchanged.
        /// </summary>
        private void SetPosition()
        {
            if (this.Owner != null)
            {
                Rectangle screenRightSize = new Rectangle(this.Owner.Location.X + this.Owner.Size.Width, this.Owner.Location.Y, this.Size.Width, this.Size.Height);
                Rectangle screenLeftSize = new Rectangle(this.Owner.Location.X - this.Size.Width, this.Owner.Location.Y, this.Size.Width, this.Size.Height);

                if (Screen.AllScreens.Where(s => s.Bounds.Contains(screenRightSize)).Count() == 0)
                {
                    if (Screen.AllScreens.Where(s => s.Bounds.Contains(screenLeftSize)).Count() == 0)
                    {
                        this.Location = this.Owner.Location;
                    }
                    else
                    {
                        this.Location = new Point(this.Owner.Location.X - this.Size.Width, this.Owner.Location.Y);
                    }
                }
                else
                {
                    this.Location = new Point(this.Owner.Location.X + this.Owner.Size.Width, this.Owner.Location.Y);
                }
            }
        }

        /// <summary>
        /// Message 132 is WM_NCHITTEST. The results 10–17 are HTLEFT, HTRIGHT, HTTOP, HTTOPLEFT,
        /// HTTOPRIGHT, HTBOTTOM, HTBOTTOMLEFT and HTBOTTOMRIGHT, which let the system resize the
        /// borderless window. Resizing is offered only in the Normal state, and an empty code falls
        /// through to default handling.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // LParam packs the screen cursor position as two signed 16-bit halves; each half is
            // read back as a short, so a point on a monitor left of or above the primary one keeps
            // its negative value.
            int lp = unchecked((int)(long)m.LParam);
            int x = unchecked((short)(lp & 0xFFFF));
            int y = unchecked((short)((lp >> 16) & 0xFFFF));
            //Left, Right, Top, and Bottom
            Point pos = PointToClient(new Point(x, y));
            if (m.Msg == 132 && this.WindowState == FormWindowState.Normal)
            {
                switch (GetMosuePosition(pos, ClientRectangle))
                {
                    case "l":
                        m.Result = (IntPtr)(10);
                        return;
                    case "r":
                        m.Result = (IntPtr)(11);
                        return;
                    case "a":
                        m.Result = (IntPtr)(12);
                        return;
                    case "la":
                        m.Result = (IntPtr)(13);
                        return;
                    case "ra":
                        m.Result = (IntPtr)(14);
                        return;
                    case "u":
                        m.Result = (IntPtr)(15);
                        return;
                    case "lu":
                        m.Result = (IntPtr)(16);
                        return;
                    case "ru":
                        m.Result = (IntPtr)(17);
                        return;
                }
            }
            else if (m.Msg == 70)
            {
                // Message 70 is WM_WINDOWPOSCHANGING. It goes to SetDockWindows with 25, and
                // default processing still runs afterwards.
                Win32Utils.SetDockWindows(this, 25, ref m);
            }

            base.WndProc(ref m);
        }
        /// <summary>
        /// Edges are tested before corners, and a corner requires the point to be outside both
        /// straight parts. Example in 420×563: (2,3) is up and left, with X and Y within Area, so
        /// it returns "la". At (7,3), X is outside Thickness but not beyond Area, so nothing
        /// matches and it returns "".
        /// </summary>
        private string GetMosuePosition(Point mouse, Rectangle rec)
        {
            bool InXline = mouse.X > Area && mouse.X < rec.Width - Area;
            bool InYLine = mouse.Y > Area && mouse.Y < rec.Height - Area;
            bool IsUp = mouse.Y <= Thickness;
            bool IsRightSide = mouse.X >= rec.Width - Thickness;
            bool IsDown = mouse.Y >= rec.Height - Thickness;
            bool IsLeftSide = mouse.X <= Thickness;
            IsAbove = IsUp && InXline;
            if (IsAbove)
            {
                return "a";
            }
            IsRight = IsRightSide && InYLine;
            if (IsRight)
            {
                return "r";
            }
            IsUnder = IsDown && InXline;
            if (IsUnder)
            {
                return "u";
            }
            IsLeft = IsLeftSide && InYLine;
            if (IsLeft)
            {
                return "l";
            }
            IsRight_above = IsRightSide && !InYLine && IsUp && !InXline;
            if (IsRight_above)
            {
                return "ra";
            }
            IsRight_under = IsRightSide && !InYLine && IsDown && !InXline;
            if (IsRight_under)
            {
                return "ru";
            }
            IsLeft_under = IsLeftSide && !InYLine && IsDown && !InXline;
            if (IsLeft_under)
            {
                return "lu";
            }
            IsLeft_above = IsLeftSide && !InYLine && IsUp && !InXline;
            if (IsLeft_above)
            {
                return "la";
            }
            return "";
        }
        #region theme
        /// <summary>
        /// An unknown theme name leaves the title panel's designer colour unchanged. Any exception,
        /// including a hosted child that is not a FileListView, is logged rather than thrown.
        /// </summary>
        public void ChangeTheme()
        {
            try
            {
                switch (SettingInfo.AppSettingInfo.SELECT_THEME)
                {
                    case "cust_blue": this.panelTitle.BackColor = ColorTranslator.FromHtml("#00b5e2"); break;
                    case "cust_red": this.panelTitle.BackColor = ColorTranslator.FromHtml("#e61e2b"); break;
                    case "blue": this.panelTitle.BackColor = ColorTranslator.FromHtml("#1ba6ee"); break;
                    case "gray": this.panelTitle.BackColor = ColorTranslator.FromHtml("#6a7983"); break;
                    case "brown": this.panelTitle.BackColor = ColorTranslator.FromHtml("#ac815a"); break;
                    case "green": this.panelTitle.BackColor = ColorTranslator.FromHtml("#5ba55c"); break;
                    case "orange": this.panelTitle.BackColor = ColorTranslator.FromHtml("#dd7d52"); break;
                }

                (this.elementFileView.Child as FileListView).ChangeTheme();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }
        #endregion

    }
}
