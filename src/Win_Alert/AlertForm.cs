/*
 * Shows alerts in a borderless window that hosts a WPF alert control through an ElementHost. The
 * constructor picks AlertNewControl or AlertControl from OptionInfo.UseTotalAlertNew, and only one
 * of the two fields is ever set. With no system frame, the form supplies its own window behaviour:
 * the title panel drags the window, WndProc hit-testing resizes it from its edges, Esc or Alt+F4
 * closes it, and the title colour follows the theme and whether the window is active. Dispose
 * detaches and disposes the host through ClearElement.
 */
using CysaRex.ButtonControl;
using CysaRex.DB;
using CysaRex.Info;
using CysaRex.Item;
using CysaRex.Service;
using CysaRex.Theme;
using CysaRex.Win_Alert.Control;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace CysaRex.Win_Alert
{
    public class AlertForm : Form, ITheme
    {
        public delegate void RefAlertState(bool bNew, bool bMention);
        public RefAlertState RefAlert;
        
        /// <summary>
        /// Win32 message and hit-test value sent from the title panel's MouseDown so that Windows
        /// runs its own window-move loop.
        /// </summary>
        private const int WM_NCLBUTTONDOWN = 0xA1;
        private const int HT_CAPTION = 0x2;
        private AlertControl m_alertControl;
        private AlertNewControl m_alertNewControl;

        private System.ComponentModel.IContainer components = null;
        private Splitter splitB;
        private Splitter splitR;
        private Splitter splitL;
        private Splitter splitT;
        private CThemePanel panelTitle;
        private Label labelAdd;
        private ImgBtnControl btnClose;
        private Panel panelL;
        private Panel panelR;
        private Panel panelB;
        private ElementHost elementAlert;
        private Label labelTitle;

        #region for moving form (window maximize) - mouse double click or drag
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        #endregion

        #region 창 이동
        const int cGrip = 16;      // Grip size
        const int cCaption = 32;   // Caption bar height;

        /// <summary>
        /// Resize hit-testing bands in client pixels: a point within Thickness of an edge is on
        /// that edge, and Area is the inset from each end that separates a plain edge from a
        /// corner.
        /// </summary>
        const int Thickness = 6;
        const int Area = 8;

        static bool IsAbove = false;
        static bool IsRight = false;
        static bool IsUnder = false;
        static bool IsLeft = false;

        static bool IsRight_above = false;
        static bool IsRight_under = false;
        static bool IsLeft_under = false;
        static bool IsLeft_above = false;
        #endregion

        /// <summary>
        /// InitializeComponent has to run first because it creates elementAlert, which receives the
        /// chosen WPF control as its Child.
        /// </summary>
        public AlertForm()
        {
            this.InitializeComponent();

            if (OptionInfo.UseTotalAlertNew)
            {
                m_alertNewControl = new AlertNewControl(this);
                elementAlert.Child = m_alertNewControl;
            }
            else
            {
                m_alertControl = new AlertControl(this);
                elementAlert.Child = m_alertControl;
            }            

            this.Activated += new EventHandler(AlertForm_Activated);
            this.Deactivate += new EventHandler(AlertForm_Deactivate);
        }

        /// <summary>
        /// Takes the host out of the form's Controls and sets its Child to null before disposing
        /// it, so the hosted WPF control is no longer attached when the host is disposed.
        /// </summary>
        private void ClearElement()
        {
            if (elementAlert != null)
            {
                this.Controls.Remove(elementAlert);
                elementAlert.Child = null;
                elementAlert.Dispose();
                elementAlert.Parent = null;
                elementAlert = null;
            }
        }

        /// <summary>
        /// The title bar colour tracks activation, using the colour that the Common helpers return
        /// for the current theme.
        /// </summary>
        void AlertForm_Deactivate(object sender, EventArgs e)
        {
            this.panelTitle.BackColor = Common.GetDeactivateColor(SettingInfo.AppSettingInfo.SELECT_THEME);
        }

        void AlertForm_Activated(object sender, EventArgs e)
        {
            this.panelTitle.BackColor = Common.GetActivateColor(SettingInfo.AppSettingInfo.SELECT_THEME);
        }

        private void AlertForm_Load(object sender, EventArgs e)
        {           
        }

        private void AlertForm_FormClosed(object sender, FormClosedEventArgs e)
        {  
            Win32Utils.ClearMem();
        }

        /// <summary>
        /// Centres on the parent before the base call. A theme failure is only logged, so a bad
        /// theme setting does not stop the window from being created.
        /// </summary>
        protected override void OnCreateControl()
        {
            this.CenterToParent();

            try
            {
                this.ChangeTheme();
            }
            catch(Exception err)
            {
                Common.WriteErrorLog("OnCreateControl", this.GetType().Name, err);
            }          

            base.OnCreateControl();
        }

        /// <summary>
        /// Returning true marks the key as handled so it goes no further. Any other key goes to the
        /// base implementation.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Escape))
            {
                this.Close();
                return true;
            }
            else if (keyData == (Keys.F4 | Keys.Alt))
            {
                this.Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// ReleaseCapture frees the mouse from the panel, and the faked non-client click on the
        /// caption then lets the system drag the whole window.
        /// </summary>
        private void panelTittle_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }        

        /// <summary>
        /// If the theme name matches no case, the title bar keeps its current colour. Only the
        /// new-style control is re-themed, and nothing happens while AppSettingInfo is null.
        /// </summary>
        public void ChangeTheme()
        {
            if (SettingInfo.AppSettingInfo != null)
            {
                try
                {
                    switch (SettingInfo.AppSettingInfo.SELECT_THEME)
                    {
                        case "cust_blue":
                            panelTitle.BackColor = ColorTranslator.FromHtml("#00b5e2");
                            break;
                        case "cust_red":
                            panelTitle.BackColor = ColorTranslator.FromHtml("#e61e2b");
                            break;
                        case "blue":
                            panelTitle.BackColor = ColorTranslator.FromHtml("#1ba6ee");
                            break;
                        case "gray":
                            panelTitle.BackColor = ColorTranslator.FromHtml("#6a7983");
                            break;
                        case "brown":
                            panelTitle.BackColor = ColorTranslator.FromHtml("#ac815a");
                            break;
                        case "green":
                            panelTitle.BackColor = ColorTranslator.FromHtml("#5ba55c");
                            break;
                        case "orange":
                            panelTitle.BackColor = ColorTranslator.FromHtml("#dd7d52");
                            break;
                    }

                    if (m_alertNewControl != null)
                        m_alertNewControl.ChangeTheme();
                }
                catch (Exception err)
                {
                    throw err;
                }
            }
        }

        /// <summary>
        /// Message 132 is WM_NCHITTEST. Returning 10 to 17 reports HTLEFT, HTRIGHT, HTTOP,
        /// HTTOPLEFT, HTTOPRIGHT, HTBOTTOM, HTBOTTOMLEFT or HTBOTTOMRIGHT, so the borderless form
        /// can be resized from its edges. Hit-testing applies only in the Normal state, so a
        /// maximized or minimized form cannot be resized this way.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // LParam holds screen coordinates packed as low word x, high word y. The words are
            // taken signed, so a point left of or above the primary screen keeps its negative
            // coordinate.
            Int64 lParam = m.LParam.ToInt64();
            int x = (short)(lParam & 0xFFFF);
            int y = (short)((lParam >> 16) & 0xFFFF);
            Point cp = PointToClient(new Point(x, y));
            if (m.Msg == 132 && WindowState == System.Windows.Forms.FormWindowState.Normal)
            {
                switch (GetMosuePosition(cp, ClientRectangle))
                {
                    case "l":
                        m.Result = (IntPtr)10; return;
                    case "r":
                        m.Result = (IntPtr)11; return;
                    case "a":
                        m.Result = (IntPtr)12; return;
                    case "la":
                        m.Result = (IntPtr)13; return;
                    case "ra":
                        m.Result = (IntPtr)14; return;
                    case "u":
                        m.Result = (IntPtr)15; return;
                    case "lu":
                        m.Result = (IntPtr)16; return;
                    case "ru":
                        m.Result = (IntPtr)17; return;
                    default:
                        break;
                }
            }
            // Points that are not on an edge or corner get default processing.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Tests the edges in the order top, right, bottom, left, then the four corners, and
        /// returns the first match or an empty string. With the 472x456 client size, point (3, 200)
        /// has 8 &lt; 200 &lt; 448 and 3 &lt;= 6, so it returns "l". Point (470, 2) is right (470
        /// &gt;= 466) and above (2 &lt;= 6) but inside neither span, so it returns "ra".
        /// </summary>
        private string GetMosuePosition(Point mouse, Rectangle rec)
        {
            bool AreaAble_X = mouse.X > Area && mouse.X < rec.Width - Area;
            bool AreaAble_Y = mouse.Y > Area && mouse.Y < rec.Height - Area;
            bool Above = mouse.Y <= Thickness;
            bool Right = mouse.X >= (rec.Width - Thickness);
            bool Under = mouse.Y >= (rec.Height - Thickness);
            bool Left = mouse.X <= Thickness;

            // Each result is also written to the static flags, which every AlertForm instance
            // shares.
            AlertForm.IsAbove = (Above && AreaAble_X);
            if (AlertForm.IsAbove) return "a";

            AlertForm.IsRight = (Right && AreaAble_Y);
            if (AlertForm.IsRight) return "r";

            AlertForm.IsUnder = (Under && AreaAble_X);
            if (AlertForm.IsUnder) return "u";

            AlertForm.IsLeft = (Left && AreaAble_Y);
            if (AlertForm.IsLeft) return "l";

            AlertForm.IsRight_above = (Right && !AreaAble_Y && (Above && !AreaAble_X));
            if (AlertForm.IsRight_above) return "ra";

            AlertForm.IsRight_under = (Right && !AreaAble_Y && (Under && !AreaAble_X));
            if (AlertForm.IsRight_under) return "ru";

            AlertForm.IsLeft_under = (Left && !AreaAble_Y && (Under && !AreaAble_X));
            if (AlertForm.IsLeft_under) return "lu";

            AlertForm.IsLeft_above = (Left && !AreaAble_Y && (Above && !AreaAble_X));
            if (AlertForm.IsLeft_above) return "la";

            return "";
        }

        /// <summary>
        /// ClearElement runs only when disposing and when components is non-null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                ClearElement();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Four disabled 1-pixel splitters form the border, a 34-pixel title
        /// panel is docked at the top, three 2-pixel transparent panels add margins, and the
        /// element host fills the rest. Docking lays controls out from the last one added to the
        /// first, so the splitters take the outer edges and elementAlert, which is added first,
        /// fills what remains.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlertForm));
            this.splitB = new Splitter();
            this.splitR = new Splitter();
            this.splitL = new Splitter();
            this.splitT = new Splitter();
            this.panelTitle = new CThemePanel();
            this.labelTitle = new Label();
            this.labelAdd = new Label();
            this.btnClose = new ImgBtnControl();
            this.panelL = new Panel();
            this.panelR = new Panel();
            this.panelB = new Panel();
            this.elementAlert = new ElementHost();
            this.panelTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitB
            // 
            this.splitB.BackColor = Color.FromArgb(57, 76, 118);
            this.splitB.Dock = DockStyle.Bottom;
            this.splitB.Enabled = false;
            this.splitB.Location = new Point(0, 455);
            this.splitB.Name = "splitB";
            this.splitB.Size = new Size(472, 1);
            this.splitB.TabIndex = 9;
            this.splitB.TabStop = false;
            // 
            // splitR
            // 
            this.splitR.BackColor = Color.FromArgb(57, 76, 118);
            this.splitR.Dock = DockStyle.Right;
            this.splitR.Enabled = false;
            this.splitR.Location = new Point(471, 0);
            this.splitR.Name = "splitR";
            this.splitR.Size = new Size(1, 455);
            this.splitR.TabIndex = 10;
            this.splitR.TabStop = false;
            // 
            // splitL
            // 
            this.splitL.BackColor = Color.FromArgb(57, 76, 118);
            this.splitL.Enabled = false;
            this.splitL.Location = new Point(0, 0);
            this.splitL.Name = "splitL";
            this.splitL.Size = new Size(1, 455);
            this.splitL.TabIndex = 11;
            this.splitL.TabStop = false;
            // 
            // splitT
            // 
            this.splitT.BackColor = Color.FromArgb(57, 76, 118);
            this.splitT.Dock = DockStyle.Top;
            this.splitT.Enabled = false;
            this.splitT.Location = new Point(1, 0);
            this.splitT.Name = "splitT";
            this.splitT.Size = new Size(470, 1);
            this.splitT.TabIndex = 12;
            this.splitT.TabStop = false;
            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = Color.FromArgb(11, 106, 178);
            this.panelTitle.Controls.Add(this.labelTitle);
            this.panelTitle.Controls.Add(this.labelAdd);
            this.panelTitle.Controls.Add(this.btnClose);
            this.panelTitle.Dock = DockStyle.Top;
            this.panelTitle.Location = new Point(1, 1);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new Size(470, 34);
            this.panelTitle.TabIndex = 13;
            this.panelTitle.MouseDown += new MouseEventHandler(this.panelTittle_MouseDown);
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.BackColor = Color.Transparent;
            this.labelTitle.Font = new Font("굴림", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.labelTitle.ForeColor = Color.White;
            this.labelTitle.Location = new Point(14, 11);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new Size(31, 12);
            this.labelTitle.TabIndex = 49;
            this.labelTitle.Text = Properties.Resources.AlertForm_Alert;
            // 
            // labelAdd
            // 
            this.labelAdd.AutoSize = true;
            this.labelAdd.Font = new Font("굴림", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.labelAdd.ForeColor = Color.White;
            this.labelAdd.Location = new Point(12, 11);
            this.labelAdd.Name = "labelAdd";
            this.labelAdd.Size = new Size(0, 12);
            this.labelAdd.TabIndex = 48;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.BackColor = Color.Transparent;
            this.btnClose.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnClose.BgColorChange = false;
            this.btnClose.DefaultBg = Color.Empty;
            this.btnClose.DefImg = null;
            this.btnClose.DefImgUri = "Resources\\Img\\Common\\btn_win_close_normal.png";
            this.btnClose.DefImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_close_normal.png";
            this.btnClose.DefImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_close_normal.png";
            this.btnClose.DefImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_close_normal.png";
            this.btnClose.DefImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_close_normal.png";
            this.btnClose.DisableBg = Color.Empty;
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
            this.btnClose.Location = new Point(448, 10);
            this.btnClose.Margin = new Padding(5, 0, 0, 0);
            this.btnClose.MouseDownBg = Color.Empty;
            this.btnClose.MouseOverBg = Color.Empty;
            this.btnClose.Name = "btnClose";
            this.btnClose.OverImg = null;
            this.btnClose.OverImgUri = "Resources\\Img\\Common\\btn_win_close_over.png";
            this.btnClose.OverImgUriBrown = "Resources\\Img\\Common\\Brown\\btn_win_close_over.png";
            this.btnClose.OverImgUriGray = "Resources\\Img\\Common\\Gray\\btn_win_close_over.png";
            this.btnClose.OverImgUriGreen = "Resources\\Img\\Common\\Green\\btn_win_close_over.png";
            this.btnClose.OverImgUriOrange = "Resources\\Img\\Common\\Orange\\btn_win_close_over.png";
            this.btnClose.Size = new Size(12, 12);
            this.btnClose.TabIndex = 47;
            this.btnClose.Tip = Properties.Resources.AlertForm_Close;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // panelL
            // 
            this.panelL.BackColor = Color.Transparent;
            this.panelL.Dock = DockStyle.Left;
            this.panelL.Enabled = false;
            this.panelL.Location = new Point(1, 35);
            this.panelL.Name = "panelL";
            this.panelL.Size = new Size(2, 420);
            this.panelL.TabIndex = 15;
            // 
            // panelR
            // 
            this.panelR.BackColor = Color.Transparent;
            this.panelR.Dock = DockStyle.Right;
            this.panelR.Enabled = false;
            this.panelR.Location = new Point(469, 35);
            this.panelR.Name = "panelR";
            this.panelR.Size = new Size(2, 420);
            this.panelR.TabIndex = 16;
            // 
            // panelB
            // 
            this.panelB.BackColor = Color.Transparent;
            this.panelB.Dock = DockStyle.Bottom;
            this.panelB.Enabled = false;
            this.panelB.Location = new Point(3, 453);
            this.panelB.Name = "panelB";
            this.panelB.Size = new Size(466, 2);
            this.panelB.TabIndex = 17;
            // 
            // elementAlert
            // 
            this.elementAlert.AutoSize = true;
            this.elementAlert.BackColor = Color.White;
            this.elementAlert.Dock = DockStyle.Fill;
            this.elementAlert.Location = new Point(3, 35);
            this.elementAlert.Name = "elementAlert";
            this.elementAlert.Size = new Size(466, 418);
            this.elementAlert.TabIndex = 18;
            this.elementAlert.Child = null;
            // 
            // AlertForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(472, 456);
            this.Controls.Add(this.elementAlert);
            this.Controls.Add(this.panelB);
            this.Controls.Add(this.panelR);
            this.Controls.Add(this.panelL);
            this.Controls.Add(this.panelTitle);
            this.Controls.Add(this.splitT);
            this.Controls.Add(this.splitL);
            this.Controls.Add(this.splitR);
            this.Controls.Add(this.splitB);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new Size(340, 456);
            this.Name = "AlertForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Properties.Resources.AlertForm_AlertBox;
            this.FormClosed += new FormClosedEventHandler(this.AlertForm_FormClosed);
            this.Load += new EventHandler(this.AlertForm_Load);
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
