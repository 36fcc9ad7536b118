/*
 * Shows a borderless dialog for picking a chat room, with a draggable title panel and the two-tab
 * room list control below it. The title color follows the selected theme. ChangeTheme sets it when
 * the control is created and also re-themes the embedded tab control, while the Activated and
 * Deactivate handlers swap it between active and inactive colors from Common. Escape, Alt+F4 and
 * the close button all end the dialog with DialogResult.Cancel.
 */
using CysaRex.DB;
using CysaRex.Properties;
using CysaRex.Service;
using CysaRex.Theme;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CysaRex.Win_Fwd
{
    public partial class FwdRoomListForm : Form, ITheme
    {
        /// <summary>
        /// Native calls used by the title panel drag handler below.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        /// <summary>
        /// A non-client left-button press, sent with the caption hit-test code, makes Windows start
        /// a title-bar drag.
        /// </summary>
        private const int WM_NCLBUTTONDOWN = 0xA1;    //윈도우 메시지 참조
        private const int HT_CAPTION = 0x2;

        public Service.ResponseService.Room SelectedRoomInfo { get; set; }

        public FwdRoomListForm()
        {
            InitializeComponent();
            // Set after InitializeComponent, so it replaces the designer's WindowsDefaultBounds
            // and the dialog centers on its owner when shown modally.
            this.StartPosition = FormStartPosition.CenterParent;

            this.Activated += FwdRoomListForm_Activated;
            this.Deactivate += FwdRoomListForm_Deactivate;

        }

        /// <summary>
        /// Escape and Alt+F4 are caught before normal key handling, and returning true marks the
        /// key as handled. Setting DialogResult on a form shown with ShowDialog closes it as
        /// cancelled.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape || keyData == (Keys.F4 | Keys.Alt))
            {
                DialogResult = DialogResult.Cancel;
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void FwdRoomListForm_Deactivate(object sender, EventArgs e)
        {
            // Active and inactive title colors both come from Common and are keyed by the current
            // theme string.
            panelTitle.BackColor = Common.GetDeactivateColor(SettingInfo.AppSettingInfo.SELECT_THEME);
        }

        private void FwdRoomListForm_Activated(object sender, EventArgs e)
        {
            panelTitle.BackColor = Common.GetActivateColor(SettingInfo.AppSettingInfo.SELECT_THEME);
        }

        /// <summary>
        /// Errors from either ChangeTheme are logged here instead of being thrown, so the form is
        /// still created.
        /// </summary>
        protected override void OnCreateControl()
        {
            try
            {
                ChangeTheme();
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("OnCreateControl", GetType().Name, ex);
            }
            base.OnCreateControl();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // DialogResult is set before Close so that the caller sees Cancel.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        public void ChangeTheme()
        {
            if (SettingInfo.AppSettingInfo != null)
            {
                try
                {
                    // Only the title panel changes here. An unknown theme string leaves its color
                    // as it is, but the tab control is still re-themed afterwards. The two custom
                    // themes use the same title color.
                    switch (SettingInfo.AppSettingInfo.SELECT_THEME)
                    {
                        case "cust_blue":
                            panelTitle.BackColor = ColorTranslator.FromHtml("#00b5e2");
                            break;
                        case "cust_red":
                            panelTitle.BackColor = ColorTranslator.FromHtml("#00b5e2");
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
                    imgTxtTabControl1.ChangeTheme();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Releasing mouse capture and posting a caption press lets Windows move the borderless
        /// form as if its title bar were dragged; other mouse buttons do nothing.
        /// </summary>
        private void panelTittle_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }
    }
}
