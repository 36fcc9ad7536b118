/*
 * Hosts the WPF CommonControl in a borderless, topmost WinForms dialog that can be dragged by its
 * title panel, closed by the close button, Escape or Alt+F4, and recolored by theme. The
 * constructor builds the control, puts it into the element host and wires the lifecycle: Load
 * places the form beside its owner, Shown starts loading the saved list, and FormClosed raises
 * CommonTextClosedEvt. Results reach the caller through TxtFormatVal, IsSend and DialogResult,
 * which the hosted control sets before calling Close. The title color follows the theme and
 * switches between activate and deactivate shades as focus changes.
 */
using CysaRex.Theme;
using CysaRex.Item;
using CysaRex.Info;
using CysaRex.Win_Common.Control;
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Linq;
using CysaRex.DB;
using CysaRex.Service;

namespace CysaRex.Win_Common
{
    public partial class CommonForm : Form, ITheme
    {
        #region [Define]
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        /// <summary>
        /// WM_NCLBUTTONDOWN with HT_CAPTION makes Windows treat a press on the title panel as a
        /// press on a caption bar, which this borderless form lacks, so Windows runs its own move
        /// loop.
        /// </summary>
        private const int WM_NCLBUTTONDOWN = 0xA1;
        private const int HT_CAPTION = 0x2; 
        /// <summary>
        /// The WPF content shown in elementAlert, created once in the constructor and used for list
        /// loading and theme changes.
        /// </summary>
        private CommonControl m_commonControl;
        #endregion
        #region [External Defined]
        /// <summary>
        /// WS_MINIMIZEBOX is OR-ed into the window style and CS_DBLCLKS into the class style in
        /// CreateParams, so the borderless window keeps minimize support and receives double-click
        /// messages.
        /// </summary>
        private const int WS_MINIMIZEBOX = 131072;
        private const int CS_DBLCLKS = 0x8;
        #endregion

        #region [Public Declare]
        public delegate void CommonTextClosed();
        /// <summary>
        /// Set by the hosted control together with DialogResult OK just before Close, so it is only
        /// meaningful when the dialog ended with OK.
        /// </summary>
        public string TxtFormatVal { get; set; }
        public bool IsSend { get; set; }
        #endregion
        #region [Event]
        public event CommonTextClosed CommonTextClosedEvt;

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
        #region [Constructor]
        public CommonForm()
        {
            InitializeComponent();
            m_commonControl = new CommonControl(this);
            elementAlert.Child = m_commonControl;
            this.Activated += Form_Activated;
            this.Deactivate += Form_Deactivate;
            this.Shown += new EventHandler(CommonForm_Shown);
            this.FormClosed += (s,e) =>{ CommonTextClosedEvt?.Invoke(); };
            // Placement runs on Load, which base.OnCreateControl raises after CenterToParent, so
            // an owned form ends up beside its owner rather than centered.
            this.Load += (s, e) => SetPosition();
        }

        /// <summary>
        /// Tries the owner's right side first, top edges aligned, then its left side, then the
        /// owner's top-left corner. Example: owner at (100, 50) and 800 wide, this form 340 wide:
        /// the right candidate starts at (900, 50); if no screen holds all of it, the left
        /// candidate at (-240, 50) is tried. Without an Owner nothing changes.
        /// </summary>
        private void SetPosition()
        {
            if(Owner != null)
            {
                var commonR = new Rectangle(Owner.Location.X + Owner.Size.Width, Owner.Location.Y, this.Size.Width, this.Size.Height);
                // The fit test and the placement both offset by this form's width.
                var commonL = new Rectangle(Owner.Location.X - this.Size.Width, Owner.Location.Y, this.Size.Width, this.Size.Height);
                // Contains needs the whole rectangle on a single screen, so a form that would
                // straddle two monitors counts as not fitting.
                if (Screen.AllScreens.Where(s => s.Bounds.Contains(commonR)).Count() == 0)
                {
                    if (Screen.AllScreens.Where(s => s.Bounds.Contains(commonL)).Count() == 0)
                    {
                        Location = Owner.Location;
                    }
                    else
                    {
                        Location = new System.Drawing.Point(Owner.Location.X - this.Size.Width, Owner.Location.Y);
                    }
                }
                else
                {
                    Location = new System.Drawing.Point(Owner.Location.X + Owner.Size.Width, Owner.Location.Y);
                }
            }

        }
        /// <summary>
        /// Detaches the WPF child before disposing the host and clears the field; the null check
        /// makes a second call do nothing.
        /// </summary>
        private void ClearElement()
        {
            if (elementAlert != null)
            {
                this.Controls.Remove(this.elementAlert);
                elementAlert.Child = null;
                elementAlert.Dispose();
                elementAlert.Parent = null;
                elementAlert = null;
            }
        }
        #endregion

        #region [Eventhandler Method]
        void CommonForm_Shown(object sender, EventArgs e)
        {
            // Loading starts on Shown so the dialog appears first and the list fills in when the
            // background read finishes.
            m_commonControl.SetTxtList();
        }

        protected override void OnCreateControl()
        {
            CenterToParent();
            try
            {
                ChangeTheme();
            }
            catch (Exception ex)
            {
                // A theme failure is logged and creation continues with the designer colors.
                Common.WriteErrorLog("OnCreateControl", this.GetType().Name, ex);
            }
            base.OnCreateControl();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning true consumes the key, so Escape and Alt+F4 close the dialog here and are
            // not handled further.
            if ((keyData == Keys.Escape) || (keyData == (Keys.F4 | Keys.Alt)))
            {
                this.Close();
                return true;
            }

            else return base.ProcessCmdKey(ref msg, keyData);
        }

        private void Form_Deactivate(object sender, EventArgs e)
        {
            // The shades come from Common for the current theme key and overwrite the title color
            // that ChangeTheme set.
            panelTitle.BackColor = Common.GetDeactivateColor(SettingInfo.AppSettingInfo.SELECT_THEME);
        }

        private void Form_Activated(object sender, EventArgs e)
        {
            panelTitle.BackColor = Common.GetActivateColor(SettingInfo.AppSettingInfo.SELECT_THEME);
        }

        private void panelTittle_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                CommonForm.ReleaseCapture();
                CommonForm.SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Cancel marks the close as having chosen no text, unlike the OK the hosted control
            // sets.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
        #endregion
        #region [ChangeTheme]

        /// <summary>
        /// Maps the stored theme key to a title color and the matching SELECT_THEME value for the
        /// hosted control; an unknown key or null settings leaves both unchanged.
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
                            m_commonControl.ChangedTheme(SELECT_THEME.CustBlue);
                            break;
                        case "cust_red":
                            panelTitle.BackColor = ColorTranslator.FromHtml("#e61e2b");
                            m_commonControl.ChangedTheme(SELECT_THEME.CustRed);
                            break;
                        case "blue":
                            panelTitle.BackColor = ColorTranslator.FromHtml("#1ba6ee");
                            m_commonControl.ChangedTheme(SELECT_THEME.Blue);
                            break;
                        case "gray":
                            panelTitle.BackColor = ColorTranslator.FromHtml("#6a7983");
                            m_commonControl.ChangedTheme(SELECT_THEME.Gray);
                            break;
                        case "brown":
                            panelTitle.BackColor = ColorTranslator.FromHtml("#ac815a");
                            m_commonControl.ChangedTheme(SELECT_THEME.Brown);
                            break;
                        case "green":
                            panelTitle.BackColor = ColorTranslator.FromHtml("#5ba55c");
                            m_commonControl.ChangedTheme(SELECT_THEME.Green);
                            break;
                        case "orange":
                            panelTitle.BackColor = ColorTranslator.FromHtml("#dd7d52");
                            m_commonControl.ChangedTheme(SELECT_THEME.Orange);
                            break;
                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        #endregion

        #region Dispose
        //Override Dispose - 핸들 해제
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                this.ClearElement();
                components.Dispose();

            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
