/*
 * Shows the settings tabs as a fixed-size dialog with OK and Cancel buttons. OK has the tab
 * control save into SettingInfo.AppSettingInfo and then closes with DialogResult.OK, while Cancel
 * and Escape close without saving. When the form is opened from the main window, the tab control's
 * display events are wired to the org chart, so the chart changes as settings are saved. Every
 * close raises SettingFormClosedEvt.
 */
using CysaRex.DB;
using CysaRex.Info;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CysaRex.Win_Setting.Control
{
    /// <summary>
    /// The settings window: the general and alarm tabs of SettingTabControl with OK and Cancel.
    /// OK saves the tabs into SettingInfo.AppSettingInfo; the opener writes them to the database
    /// from SettingFormClosedEvt when DialogResult is OK.
    /// </summary>
    public class SettingForm : Form
    {
        public delegate void SettingFormClosed();
        public event SettingFormClosed SettingFormClosedEvt;

        /// <summary>
        /// True while the window was opened from the login window, where no one is logged in yet.
        /// </summary>
        public static bool IsLoginForm { get; private set; }

        private SettingTabControl settingTab;
        private Panel panelBottom;
        private ButtonControl.TextButton btnOk;
        private ButtonControl.TextButton btnCancel;

        /// <summary>
        /// IsLoginForm is static, so it keeps the value passed to the most recently constructed
        /// form.
        /// </summary>
        public SettingForm(bool isLoginForm)
        {
            // Read by the general tab while it fills itself, inside InitializeComponent.
            IsLoginForm = isLoginForm;
            InitializeComponent();

            // From the main window, the org chart follows the display settings as they are saved.
            if (!isLoginForm && FormsMgr.MainWindow != null)
            {
                var org = FormsMgr.MainWindow.mainTab.Org;
                settingTab.UserDisplayChange += org.SetUserDisplay;
                settingTab.UserToolTipChange += org.SetUserToolTip;
                settingTab.ChangeOrgShowType += nType =>
                {
                    // The chart is refreshed only when the show type really differs from the
                    // stored one.
                    if (SettingInfo.AppSettingInfo.ORG_SHOW_TYPE != nType)
                    {
                        SettingInfo.AppSettingInfo.ORG_SHOW_TYPE = nType;
                        org.RefreshOrg();
                    }
                };
            }
            // Fires on every close path, so handlers tell a save from a cancel by DialogResult,
            // which only the OK button sets to OK.
            FormClosed += (s, e) => SettingFormClosedEvt?.Invoke();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape closes without calling SaveSetting.
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnOk_OnBtnClick(object sender, EventArgs e)
        {
            // The save comes before Close, so the settings are already stored when
            // SettingFormClosedEvt runs.
            settingTab.SaveSetting();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_OnBtnClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            this.settingTab = new CysaRex.Win_Setting.Control.SettingTabControl();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.btnOk = new CysaRex.ButtonControl.TextButton();
            this.btnCancel = new CysaRex.ButtonControl.TextButton();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // settingTab
            // 
            this.settingTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingTab.Location = new System.Drawing.Point(0, 0);
            this.settingTab.Name = "settingTab";
            this.settingTab.Size = new System.Drawing.Size(596, 588);
            this.settingTab.TabIndex = 0;
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.White;
            this.panelBottom.Controls.Add(this.btnOk);
            this.panelBottom.Controls.Add(this.btnCancel);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 588);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Padding = new System.Windows.Forms.Padding(0, 8, 12, 8);
            this.panelBottom.Size = new System.Drawing.Size(596, 40);
            this.panelBottom.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Content = CysaRex.Properties.Resources.TextTabCtrl_OK;
            this.btnOk.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOk.ForeColor = System.Drawing.Color.White;
            this.btnOk.IsTheme = true;
            this.btnOk.Name = "btnOk";
            this.btnOk.NormalBd = System.Drawing.Color.FromArgb(16, 136, 227);
            this.btnOk.NormalBg = System.Drawing.Color.FromArgb(16, 136, 227);
            this.btnOk.NormalTxt = System.Drawing.Color.White;
            this.btnOk.OverBd = System.Drawing.Color.FromArgb(63, 143, 224);
            this.btnOk.OverBg = System.Drawing.Color.FromArgb(63, 143, 224);
            this.btnOk.OverTxt = System.Drawing.Color.White;
            this.btnOk.DownBd = System.Drawing.Color.FromArgb(11, 106, 178);
            this.btnOk.DownBg = System.Drawing.Color.FromArgb(11, 106, 178);
            this.btnOk.DownTxt = System.Drawing.Color.White;
            this.btnOk.Size = new System.Drawing.Size(64, 24);
            this.btnOk.TabIndex = 0;
            this.btnOk.OnBtnClick += new System.EventHandler(this.btnOk_OnBtnClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Content = CysaRex.Properties.Resources.TextTabCtrl_Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalBd = System.Drawing.Color.FromArgb(198, 198, 198);
            this.btnCancel.NormalBg = System.Drawing.Color.White;
            this.btnCancel.NormalTxt = System.Drawing.Color.FromArgb(76, 76, 76);
            this.btnCancel.OverBd = System.Drawing.Color.FromArgb(198, 198, 198);
            this.btnCancel.OverBg = System.Drawing.Color.FromArgb(240, 240, 240);
            this.btnCancel.OverTxt = System.Drawing.Color.FromArgb(76, 76, 76);
            this.btnCancel.DownBd = System.Drawing.Color.FromArgb(198, 198, 198);
            this.btnCancel.DownBg = System.Drawing.Color.FromArgb(230, 230, 230);
            this.btnCancel.DownTxt = System.Drawing.Color.FromArgb(76, 76, 76);
            this.btnCancel.Size = new System.Drawing.Size(64, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.OnBtnClick += new System.EventHandler(this.btnCancel_OnBtnClick);
            // 
            // SettingForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(596, 628);
            this.Controls.Add(this.settingTab);
            this.Controls.Add(this.panelBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = CysaRex.Properties.Resources.LoginForm_Tip_Settings;
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
