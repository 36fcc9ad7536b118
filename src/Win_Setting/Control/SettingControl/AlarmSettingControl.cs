/*
 * Loads stored notification settings into checkboxes, radio pairs, a seconds spinner and a
 * download-folder box, and keeps dependent controls enabled or disabled to match. The constructor
 * builds and localizes the layout. SetData then runs from OnCreateControl, copies each
 * SettingInfo.AppSettingInfo value into its control, and finally lets CheckCommonOpt force and
 * lock choices when OptionInfo.UseCommonOpt is set. The CheckedChanged handlers keep each
 * alarm/window radio pair opposite and re-run SetAlarmPost or SetAlarmChat, so the same enable
 * rules apply on load and on user clicks. Values are only read into the controls here; nothing in
 * this class writes them back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CysaRex.ButtonControl;
using CysaRex.DB;
using CysaRex.Info;
using CysaRex.Properties;

namespace CysaRex.Win_Setting.Control.SettingControl
{
    public class AlarmSettingControl : UserControl
    {
        /// <summary>
        /// AlarmSettingControl 初始方法
        /// </summary>
        public AlarmSettingControl()
        {
            InitializeComponent();

            // Runs after InitializeComponent because it overwrites the designer texts; it also
            // moves radNewPost, so a second call would shift that radio again.
            ChangeLangCode();
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            // panel2 is 88 px tall: a 54 px top-docked row plus panel21, which fills the remaining
            // 34 px with the chat-leave radios. Subtracting 34 leaves 54 and hides that row
            // entirely.
            if (!OptionInfo.UseDeleteAllChat)
            {
                panel2.Height -= 34;
            }
        }

        /// <summary>
        /// Change LangCode
        /// </summary>
        private void ChangeLangCode()
        {
            labelPost.Text = Properties.Resources.AlarmSettingCtrl_Msg;
            radAlarmPost.Text = Properties.Resources.AlarmSettingCtrl_RadAlarmPost;
            radWinPost.Text = Properties.Resources.AlarmSettingCtrl_RadWinPost;
            chkAutoHidePost.Text = Properties.Resources.AlarmSettingCtrl_ChkAutoHidePost;
            chkAutoHideRecvPost.Text = Properties.Resources.AlarmSettingCtrl_HidingReceptionMessage;
            chkShowChatMiniMize.Text = Properties.Resources.chkShowChatMiniMize_Text;
            chkSound.Text = Properties.Resources.CheckUseSound;

            label1.Text = Properties.Resources.AlarmSettingCtrl_WhenSendMsg;
            radOldPost.Text = Properties.Resources.AlarmSettingCtrl_RadOldPost;
            radNewPost.Text = Properties.Resources.AlarmSettingCtrl_RadNewPost;
            chkRecvPost.Text = Properties.Resources.AlarmSettingCtrl_ChkRecvPost;
            chkReplyInfo.Text = Properties.Resources.AlarmSettingCtrl_ChkReplyInfo;
            chkReplyClose.Text = Properties.Resources.AlarmSettingCtrl_ChkReplyClose;

            label3.Text = Properties.Resources.AlarmSettingCtrl_Chat;
            radAlarmChat.Text = Properties.Resources.AlarmSettingCtrl_RadAlarmChat;
            radWinChat.Text = Properties.Resources.AlarmSettingCtrl_RadWinChat;
            chkAutoHideChat.Text = Properties.Resources.AlarmSettingCtrl_ChkAutoHideChat;

            label2.Text = Properties.Resources.AlarmSettingCtrl_AlarmWin;
            label4.Text = Properties.Resources.AlarmSettingCtrl_AutoHide;
            chkAlarmOverlap.Text = Properties.Resources.AlarmSettingCtrl_ChkAlarmOverlap;

            label5.Text = Properties.Resources.AlarmSettingCtrl_AttachFile;
            chkSavDir.Text = Properties.Resources.AlarmSettingCtrl_ChkSaveDir;
            chkAlwaysTop.Text = Properties.Resources.AlarmSettingCtrl_ChkAlwaysTop;
            lbChatOut.Text = Properties.Resources.AlarmSetting_ChatOutDeleNotify;
            cRadioMaintain.Text = Properties.Resources.AlarmSetting_Radio_Maintain;
            cRadioDelete.Text = Properties.Resources.AlarmSetting_Radio_Delete;
            // Moves radNewPost from its designer spot (355, 6) to (206, 29), directly under
            // radOldPost at (206, 6), so the two options stack instead of sitting side by side.
            radNewPost.Location = new Point(radNewPost.Location.X - 149, radNewPost.Location.Y + 23);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // SetData runs when the control is first created rather than in the constructor, so
            // the designer defaults hold until then.
            SetData();
        }

        /// <summary>
        /// Applies the shared-option policy after the saved values and overrides them. For each
        /// group, 0 or less leaves it untouched. 1 forces the alarm radio but keeps auto-hide
        /// selectable. 4 forces the window radio and locks both radios and auto-hide. Any other
        /// positive value forces the alarm radio, locks everything, and checks auto-hide only when
        /// the value is 2, so 3 leaves it unchecked.
        /// </summary>
        private void CheckCommonOpt()
        {
            if (!OptionInfo.UseCommonOpt)
                return;

            if (OptionInfo.AutoHideMsgAlarm > 0)
            {
                if (OptionInfo.AutoHideMsgAlarm == 1)   // 알림창
                {
                    radAlarmPost.Checked = true;
                    radWinPost.Enabled = false;
                    chkAlwaysTop.Enabled = false;
                }
                else if (OptionInfo.AutoHideMsgAlarm == 4) // 쪽지창
                {
                    // In forced window mode only the always-on-top box stays usable; the other two
                    // cases disable it.
                    chkAlwaysTop.Enabled = true;
                    radWinPost.Checked = true;
                    radWinPost.Enabled = radAlarmPost.Enabled = chkAutoHidePost.Enabled = false;
                }
                else // 1-5초 알림창
                {
                    radAlarmPost.Checked = true;
                    radWinPost.Enabled = radAlarmPost.Enabled = chkAutoHidePost.Enabled = chkAlwaysTop.Enabled = false;
                    chkAutoHidePost.Checked = (OptionInfo.AutoHideMsgAlarm == 2);
                }
            }

            if (OptionInfo.AutoHideSayAlarm > 0)
            {
                if (OptionInfo.AutoHideSayAlarm == 1) // 알림창
                {
                    radAlarmChat.Checked = true;
                    radWinChat.Enabled = false;
                }
                else if (OptionInfo.AutoHideSayAlarm == 4) // 쪽지창
                {
                    radWinChat.Checked = true;
                    radWinChat.Enabled = radAlarmChat.Enabled = chkAutoHideChat.Enabled = false;
                }
                else // 1-5초 알림창
                {
                    radAlarmChat.Checked = true;
                    radAlarmChat.Enabled = chkAutoHideChat.Enabled = radWinChat.Enabled = false;
                    chkAutoHideChat.Checked = (OptionInfo.AutoHideSayAlarm == 2);
                }
            }
        }

        /// <summary>
        /// If AppSettingInfo is null, the designer defaults stay and only the common-option locks
        /// apply.
        /// </summary>
        public void SetData()
        {
            if (SettingInfo.AppSettingInfo != null)
            {

                txtDirPath.Text = SettingInfo.AppSettingInfo.FILE_DOWN_PATH;
                // 알림창-자동숨기기 초단위
                alarmSecBtnControl.SetTxtSec(Convert.ToString(SettingInfo.AppSettingInfo.ALARM_SEC));

                radOldPost.Checked = SettingInfo.AppSettingInfo.HAS_OLD_POST;


                chkSavDir.Checked = SettingInfo.AppSettingInfo.SAV_DIR_ENABLE;
                chkRecvPost.Checked = SettingInfo.AppSettingInfo.HAS_RECV_POST;
                chkAutoHideRecvPost.Checked = SettingInfo.AppSettingInfo.ALARM_AUTO_HIDE_CHECK_POST_RECEIVE;

                chkReplyInfo.Checked = SettingInfo.AppSettingInfo.HAS_REPLY_INFO;
                chkReplyClose.Checked = SettingInfo.AppSettingInfo.HAS_REPLY_CLOSE;
                // 쪽지창
                chkAutoHidePost.Checked = SettingInfo.AppSettingInfo.ALARM_AUTO_HIDE_POST;

                // Setting Checked fires radAlarmPost_CheckedChanged only when the value differs
                // from the designer default of true. The explicit SetAlarmPost call below covers
                // the unchanged case so auto-hide still gets the right Enabled state.
                radAlarmPost.Checked = SettingInfo.AppSettingInfo.ALARM_ENABLE_POST;
                chkAlwaysTop.Checked = SettingInfo.AppSettingInfo.ALWAYS_ON_TOP_POST;
                chkAlwaysTop.Enabled = !SettingInfo.AppSettingInfo.ALARM_ENABLE_POST;

                if (radAlarmPost.Checked) SetAlarmPost();


                // 대화방
                chkShowChatMiniMize.Checked = SettingInfo.AppSettingInfo.ALARM_SHOW_CHAT_MINIMIZE;

                chkAutoHideChat.Checked = SettingInfo.AppSettingInfo.ALARM_AUTO_HIDE_CHAT;
                radAlarmChat.Checked = SettingInfo.AppSettingInfo.ALARM_ENABLE_CHAT;

                // Same pattern as the post group: the handler runs only on change, so this call
                // makes sure auto-hide is enabled and minimize-on-create is disabled when the
                // alarm radio stays checked.
                if (radAlarmChat.Checked) SetAlarmChat();

                chkAlarmOverlap.Checked = SettingInfo.AppSettingInfo.ALARM_OVERLAP;
                chkSound.Checked = SettingInfo.AppSettingInfo.USE_ALARM_SOUND;
                cRadioDelete.Checked = SettingInfo.AppSettingInfo.ALARM_CHAT_DELETE_NOTIFY;
            }

            // Runs last and outside the null check, so policy locks win over any saved value.
            CheckCommonOpt();
        }

        /// <summary>
        /// Auto-hide is editable only while the alarm radio is chosen; in window mode it is
        /// disabled but keeps its checked state.
        /// </summary>
        private void SetAlarmPost()
        {
            chkAutoHidePost.Enabled = radAlarmPost.Checked;
        }

        /// <summary>
        /// In alarm mode auto-hide is editable and minimize-on-create is disabled; in window mode
        /// it is the reverse.
        /// </summary>
        private void SetAlarmChat()
        {
            chkAutoHideChat.Enabled = radAlarmChat.Checked;
            chkShowChatMiniMize.Enabled = !radAlarmChat.Checked;
        }

        private void radAlarmPost_CheckedChanged(object sender, EventArgs e)
        {
            // The assignment works right to left: radWinPost becomes the opposite of radAlarmPost,
            // and chkAlwaysTop.Enabled gets that same value, so always-on-top is editable only in
            // window mode.
            chkAlwaysTop.Enabled = radWinPost.Checked = !radAlarmPost.Checked;
            SetAlarmPost();
        }

        private void radAlarmChat_CheckedChanged(object sender, EventArgs e)
        {
            radWinChat.Checked = !radAlarmChat.Checked;
            SetAlarmChat();
        }

        /// <summary>
        /// The designer wires this to both auto-hide checkboxes; checking either box triggers no
        /// extra work.
        /// </summary>
        private void chkAutoHidePost_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 자동 숨기기 체크가 되어있는지..
        /// </summary>
        /// <returns></returns>
        private bool HasAlarmSec()
        {
            // A checked box that policy or mode has disabled does not count. For example, window
            // mode with auto-hide still checked returns false for that group.
            return (chkAutoHidePost.Enabled && chkAutoHidePost.Checked) ||
                   (chkAutoHideChat.Enabled && chkAutoHideChat.Checked);
        }

        private void btnDir_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog f = new FolderBrowserDialog();
            // Cancel leaves the path unchanged. The text box is read-only, so this dialog is the
            // only way the user edits it.
            if (f.ShowDialog() == DialogResult.OK)
            {
                txtDirPath.Text = f.SelectedPath;
            }
        }

        private void radOldPost_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors radOldPost onto radNewPost so the other option reads opposite after each
            // change.
            radNewPost.Checked = !radOldPost.Checked;
        }

        private void AlarmSettingControl_Load(object sender, EventArgs e)
        {
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // Disposes designer-created components only when called from Dispose(), not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The top-docked sections are added to the control in reverse order, so panel1 docks
        /// first. The resulting stack is panel1 at 0–199, panel2 at 199–287, a 1 px separator and
        /// spacer, panel4 at 302–350, another separator and spacer, and panel5 at 379–433.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.doubleBufferedPanel4 = new System.Windows.Forms.Panel();
            this.doubleBufferedPanel7 = new System.Windows.Forms.Panel();
            this.chkReplyClose = new CysaRex.ButtonControl.CCheckBox();
            this.doubleBufferedPanel6 = new System.Windows.Forms.Panel();
            this.chkReplyInfo = new CysaRex.ButtonControl.CCheckBox();
            this.doubleBufferedPanel5 = new System.Windows.Forms.Panel();
            this.chkAutoHideRecvPost = new CysaRex.ButtonControl.CCheckBox();
            this.chkRecvPost = new CysaRex.ButtonControl.CCheckBox();
            this.doubleBufferedPanel3 = new System.Windows.Forms.Panel();
            this.radNewPost = new CysaRex.ButtonControl.CRadio();
            this.radOldPost = new CysaRex.ButtonControl.CRadio();
            this.label1 = new System.Windows.Forms.Label();
            this.doubleBufferedPanel1 = new System.Windows.Forms.Panel();
            this.chkAlwaysTop = new CysaRex.ButtonControl.CCheckBox();
            this.chkAutoHidePost = new CysaRex.ButtonControl.CCheckBox();
            this.panel15 = new System.Windows.Forms.Panel();
            this.radWinPost = new CysaRex.ButtonControl.CRadio();
            this.radAlarmPost = new CysaRex.ButtonControl.CRadio();
            this.labelPost = new System.Windows.Forms.Label();
            this.panelL1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel21 = new System.Windows.Forms.Panel();
            this.cRadioDelete = new CysaRex.ButtonControl.CRadio();
            this.cRadioMaintain = new CysaRex.ButtonControl.CRadio();
            this.lbChatOut = new System.Windows.Forms.Label();
            this.doubleBufferedPanel9 = new System.Windows.Forms.Panel();
            this.chkShowChatMiniMize = new CysaRex.ButtonControl.CCheckBox();
            this.chkAutoHideChat = new CysaRex.ButtonControl.CCheckBox();
            this.panel16 = new System.Windows.Forms.Panel();
            this.radWinChat = new CysaRex.ButtonControl.CRadio();
            this.radAlarmChat = new CysaRex.ButtonControl.CRadio();
            this.label3 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.splitC = new System.Windows.Forms.Splitter();
            this.panelFT = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel20 = new System.Windows.Forms.Panel();
            this.chkSound = new CysaRex.ButtonControl.CCheckBox();
            this.chkAlarmOverlap = new CysaRex.ButtonControl.CCheckBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.alarmSecBtnControl = new CysaRex.ButtonControl.UpDnBtnControl();
            this.label2 = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.splitter5 = new System.Windows.Forms.Splitter();
            this.panel14 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel12 = new System.Windows.Forms.Panel();
            this.chkSavDir = new CysaRex.ButtonControl.CCheckBox();
            this.panel9 = new System.Windows.Forms.Panel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.panel13 = new System.Windows.Forms.Panel();
            this.panel17 = new System.Windows.Forms.Panel();
            this.txtDirPath = new System.Windows.Forms.TextBox();
            this.panel18 = new System.Windows.Forms.Panel();
            this.panel19 = new System.Windows.Forms.Panel();
            this.btnDir = new CysaRex.ButtonControl.ImgBtnControl();
            this.splitter4 = new System.Windows.Forms.Splitter();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.splitter3 = new System.Windows.Forms.Splitter();
            this.label5 = new System.Windows.Forms.Label();
            this.panel11 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.doubleBufferedPanel4.SuspendLayout();
            this.doubleBufferedPanel7.SuspendLayout();
            this.doubleBufferedPanel6.SuspendLayout();
            this.doubleBufferedPanel5.SuspendLayout();
            this.doubleBufferedPanel3.SuspendLayout();
            this.doubleBufferedPanel1.SuspendLayout();
            this.panel15.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel21.SuspendLayout();
            this.doubleBufferedPanel9.SuspendLayout();
            this.panel16.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel20.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel12.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel13.SuspendLayout();
            this.panel17.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.doubleBufferedPanel4);
            this.panel1.Controls.Add(this.doubleBufferedPanel3);
            this.panel1.Controls.Add(this.doubleBufferedPanel1);
            this.panel1.Controls.Add(this.labelPost);
            this.panel1.Controls.Add(this.panelL1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(661, 199);
            this.panel1.TabIndex = 9;
            // 
            // doubleBufferedPanel4
            // 
            this.doubleBufferedPanel4.BackColor = System.Drawing.Color.Transparent;
            this.doubleBufferedPanel4.Controls.Add(this.doubleBufferedPanel7);
            this.doubleBufferedPanel4.Controls.Add(this.doubleBufferedPanel6);
            this.doubleBufferedPanel4.Controls.Add(this.doubleBufferedPanel5);
            this.doubleBufferedPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.doubleBufferedPanel4.Location = new System.Drawing.Point(160, 114);
            this.doubleBufferedPanel4.Name = "doubleBufferedPanel4";
            this.doubleBufferedPanel4.Size = new System.Drawing.Size(501, 73);
            this.doubleBufferedPanel4.TabIndex = 28;
            // 
            // doubleBufferedPanel7
            // 
            this.doubleBufferedPanel7.BackColor = System.Drawing.Color.Transparent;
            this.doubleBufferedPanel7.Controls.Add(this.chkReplyClose);
            this.doubleBufferedPanel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.doubleBufferedPanel7.Location = new System.Drawing.Point(0, 44);
            this.doubleBufferedPanel7.Name = "doubleBufferedPanel7";
            this.doubleBufferedPanel7.Size = new System.Drawing.Size(501, 22);
            this.doubleBufferedPanel7.TabIndex = 30;
            // 
            // chkReplyClose
            // 
            this.chkReplyClose.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkReplyClose.AutoSize = true;
            this.chkReplyClose.Checked = true;
            this.chkReplyClose.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkReplyClose.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkReplyClose.FlatAppearance.BorderSize = 0;
            this.chkReplyClose.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.chkReplyClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.chkReplyClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.chkReplyClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkReplyClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkReplyClose.IsLogin = false;
            this.chkReplyClose.Location = new System.Drawing.Point(0, 0);
            this.chkReplyClose.Margin = new System.Windows.Forms.Padding(0);
            this.chkReplyClose.MaximumSize = new System.Drawing.Size(0, 22);
            this.chkReplyClose.MinimumSize = new System.Drawing.Size(0, 22);
            this.chkReplyClose.Name = "chkReplyClose";
            this.chkReplyClose.Size = new System.Drawing.Size(165, 22);
            this.chkReplyClose.TabIndex = 24;
            this.chkReplyClose.Text = "    회신/전달시 쪽지창 닫기";
            this.chkReplyClose.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.chkReplyClose.UseVisualStyleBackColor = true;
            // 
            // doubleBufferedPanel6
            // 
            this.doubleBufferedPanel6.BackColor = System.Drawing.Color.Transparent;
            this.doubleBufferedPanel6.Controls.Add(this.chkReplyInfo);
            this.doubleBufferedPanel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.doubleBufferedPanel6.Location = new System.Drawing.Point(0, 22);
            this.doubleBufferedPanel6.Name = "doubleBufferedPanel6";
            this.doubleBufferedPanel6.Size = new System.Drawing.Size(501, 22);
            this.doubleBufferedPanel6.TabIndex = 29;
            // 
            // chkReplyInfo
            // 
            this.chkReplyInfo.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkReplyInfo.AutoSize = true;
            this.chkReplyInfo.Checked = true;
            this.chkReplyInfo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkReplyInfo.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkReplyInfo.FlatAppearance.BorderSize = 0;
            this.chkReplyInfo.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.chkReplyInfo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.chkReplyInfo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.chkReplyInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkReplyInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkReplyInfo.IsLogin = false;
            this.chkReplyInfo.Location = new System.Drawing.Point(0, 0);
            this.chkReplyInfo.Margin = new System.Windows.Forms.Padding(0);
            this.chkReplyInfo.MaximumSize = new System.Drawing.Size(0, 22);
            this.chkReplyInfo.MinimumSize = new System.Drawing.Size(0, 22);
            this.chkReplyInfo.Name = "chkReplyInfo";
            this.chkReplyInfo.Size = new System.Drawing.Size(175, 22);
            this.chkReplyInfo.TabIndex = 24;
            this.chkReplyInfo.Text = "    회신시 쪽지 정보 표시하기";
            this.chkReplyInfo.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.chkReplyInfo.UseVisualStyleBackColor = true;
            // 
            // doubleBufferedPanel5
            // 
            this.doubleBufferedPanel5.BackColor = System.Drawing.Color.Transparent;
            this.doubleBufferedPanel5.Controls.Add(this.chkAutoHideRecvPost);
            this.doubleBufferedPanel5.Controls.Add(this.chkRecvPost);
            this.doubleBufferedPanel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.doubleBufferedPanel5.Location = new System.Drawing.Point(0, 0);
            this.doubleBufferedPanel5.Name = "doubleBufferedPanel5";
            this.doubleBufferedPanel5.Size = new System.Drawing.Size(501, 22);
            this.doubleBufferedPanel5.TabIndex = 28;
            // 
            // chkAutoHideRecvPost
            // 
            this.chkAutoHideRecvPost.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkAutoHideRecvPost.AutoSize = true;
            this.chkAutoHideRecvPost.Checked = true;
            this.chkAutoHideRecvPost.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoHideRecvPost.FlatAppearance.BorderSize = 0;
            this.chkAutoHideRecvPost.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.chkAutoHideRecvPost.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.chkAutoHideRecvPost.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.chkAutoHideRecvPost.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkAutoHideRecvPost.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkAutoHideRecvPost.IsLogin = false;
            this.chkAutoHideRecvPost.Location = new System.Drawing.Point(208, 0);
            this.chkAutoHideRecvPost.Margin = new System.Windows.Forms.Padding(0);
            this.chkAutoHideRecvPost.MaximumSize = new System.Drawing.Size(0, 22);
            this.chkAutoHideRecvPost.MinimumSize = new System.Drawing.Size(0, 22);
            this.chkAutoHideRecvPost.Name = "chkAutoHideRecvPost";
            this.chkAutoHideRecvPost.Size = new System.Drawing.Size(171, 22);
            this.chkAutoHideRecvPost.TabIndex = 25;
            this.chkAutoHideRecvPost.Text = "    수신확인 알림 자동숨기기";
            this.chkAutoHideRecvPost.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.chkAutoHideRecvPost.UseVisualStyleBackColor = true;
            // 
            // chkRecvPost
            // 
            this.chkRecvPost.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkRecvPost.AutoSize = true;
            this.chkRecvPost.Checked = true;
            this.chkRecvPost.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRecvPost.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkRecvPost.FlatAppearance.BorderSize = 0;
            this.chkRecvPost.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.chkRecvPost.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.chkRecvPost.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.chkRecvPost.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkRecvPost.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkRecvPost.IsLogin = false;
            this.chkRecvPost.Location = new System.Drawing.Point(0, 0);
            this.chkRecvPost.Margin = new System.Windows.Forms.Padding(0);
            this.chkRecvPost.MaximumSize = new System.Drawing.Size(0, 22);
            this.chkRecvPost.MinimumSize = new System.Drawing.Size(0, 22);
            this.chkRecvPost.Name = "chkRecvPost";
            this.chkRecvPost.Size = new System.Drawing.Size(159, 22);
            this.chkRecvPost.TabIndex = 24;
            this.chkRecvPost.Text = "    쪽지 보내기창 수신확인";
            this.chkRecvPost.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.chkRecvPost.UseVisualStyleBackColor = true;
            // 
            // doubleBufferedPanel3
            // 
            this.doubleBufferedPanel3.BackColor = System.Drawing.Color.Transparent;
            this.doubleBufferedPanel3.Controls.Add(this.radNewPost);
            this.doubleBufferedPanel3.Controls.Add(this.radOldPost);
            this.doubleBufferedPanel3.Controls.Add(this.label1);
            this.doubleBufferedPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.doubleBufferedPanel3.Location = new System.Drawing.Point(160, 54);
            this.doubleBufferedPanel3.Name = "doubleBufferedPanel3";
            this.doubleBufferedPanel3.Size = new System.Drawing.Size(501, 60);
            this.doubleBufferedPanel3.TabIndex = 27;
            // 
            // radNewPost
            // 
            this.radNewPost.Appearance = System.Windows.Forms.Appearance.Button;
            this.radNewPost.AutoSize = true;
            this.radNewPost.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radNewPost.Checked = true;
            this.radNewPost.FlatAppearance.BorderSize = 0;
            this.radNewPost.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radNewPost.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.radNewPost.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.radNewPost.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radNewPost.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.radNewPost.IsNotTheme = false;
            this.radNewPost.Location = new System.Drawing.Point(355, 6);
            this.radNewPost.MaximumSize = new System.Drawing.Size(0, 22);
            this.radNewPost.MinimumSize = new System.Drawing.Size(0, 22);
            this.radNewPost.Name = "radNewPost";
            this.radNewPost.Size = new System.Drawing.Size(119, 22);
            this.radNewPost.TabIndex = 25;
            this.radNewPost.TabStop = true;
            this.radNewPost.Text = CysaRex.Properties.Resources.AlarmSettingCtrl_RadNewPost;
            this.radNewPost.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.radNewPost.UriCheckImg = null;
            this.radNewPost.UriNoneImg = null;
            this.radNewPost.UseVisualStyleBackColor = true;
            // 
            // radOldPost
            // 
            this.radOldPost.Appearance = System.Windows.Forms.Appearance.Button;
            this.radOldPost.AutoSize = true;
            this.radOldPost.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radOldPost.Checked = true;
            this.radOldPost.FlatAppearance.BorderSize = 0;
            this.radOldPost.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radOldPost.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.radOldPost.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.radOldPost.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radOldPost.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.radOldPost.IsNotTheme = false;
            this.radOldPost.Location = new System.Drawing.Point(206, 6);
            this.radOldPost.MaximumSize = new System.Drawing.Size(0, 22);
            this.radOldPost.MinimumSize = new System.Drawing.Size(0, 22);
            this.radOldPost.Name = "radOldPost";
            this.radOldPost.Size = new System.Drawing.Size(131, 22);
            this.radOldPost.TabIndex = 24;
            this.radOldPost.TabStop = true;
            this.radOldPost.Text = CysaRex.Properties.Resources.AlarmSettingCtrl_RadOldPost;
            this.radOldPost.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.radOldPost.UriCheckImg = null;
            this.radOldPost.UriNoneImg = null;
            this.radOldPost.UseVisualStyleBackColor = true;
            this.radOldPost.CheckedChanged += new System.EventHandler(this.radOldPost_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoEllipsis = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.MinimumSize = new System.Drawing.Size(100, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 60);
            this.label1.TabIndex = 21;
            this.label1.Text = "쪽지 보내기시";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // doubleBufferedPanel1
            // 
            this.doubleBufferedPanel1.BackColor = System.Drawing.Color.Transparent;
            this.doubleBufferedPanel1.Controls.Add(this.chkAlwaysTop);
            this.doubleBufferedPanel1.Controls.Add(this.chkAutoHidePost);
            this.doubleBufferedPanel1.Controls.Add(this.panel15);
            this.doubleBufferedPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.doubleBufferedPanel1.Location = new System.Drawing.Point(160, 0);
            this.doubleBufferedPanel1.Name = "doubleBufferedPanel1";
            this.doubleBufferedPanel1.Size = new System.Drawing.Size(501, 54);
            this.doubleBufferedPanel1.TabIndex = 25;
            // 
            // chkAlwaysTop
            // 
            this.chkAlwaysTop.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkAlwaysTop.AutoSize = true;
            this.chkAlwaysTop.Checked = true;
            this.chkAlwaysTop.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAlwaysTop.FlatAppearance.BorderSize = 0;
            this.chkAlwaysTop.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.chkAlwaysTop.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.chkAlwaysTop.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.chkAlwaysTop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkAlwaysTop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkAlwaysTop.IsLogin = false;
            this.chkAlwaysTop.Location = new System.Drawing.Point(208, 28);
            this.chkAlwaysTop.Name = "chkAlwaysTop";
            this.chkAlwaysTop.Size = new System.Drawing.Size(111, 22);
            this.chkAlwaysTop.TabIndex = 25;
            this.chkAlwaysTop.Text = "    항상 위에 고정";
            this.chkAlwaysTop.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.chkAlwaysTop.UseVisualStyleBackColor = true;
            // 
            // chkAutoHidePost
            // 
            this.chkAutoHidePost.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkAutoHidePost.AutoSize = true;
            this.chkAutoHidePost.Checked = true;
            this.chkAutoHidePost.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoHidePost.FlatAppearance.BorderSize = 0;
            this.chkAutoHidePost.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.chkAutoHidePost.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.chkAutoHidePost.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.chkAutoHidePost.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkAutoHidePost.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkAutoHidePost.IsLogin = false;
            this.chkAutoHidePost.Location = new System.Drawing.Point(208, 3);
            this.chkAutoHidePost.Margin = new System.Windows.Forms.Padding(0);
            this.chkAutoHidePost.MaximumSize = new System.Drawing.Size(0, 22);
            this.chkAutoHidePost.MinimumSize = new System.Drawing.Size(0, 22);
            this.chkAutoHidePost.Name = "chkAutoHidePost";
            this.chkAutoHidePost.Size = new System.Drawing.Size(135, 22);
            this.chkAutoHidePost.TabIndex = 23;
            this.chkAutoHidePost.Text = "    알림 후 자동숨기기";
            this.chkAutoHidePost.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.chkAutoHidePost.UseVisualStyleBackColor = true;
            this.chkAutoHidePost.CheckedChanged += new System.EventHandler(this.chkAutoHidePost_CheckedChanged);
            // 
            // panel15
            // 
            this.panel15.BackColor = System.Drawing.Color.Transparent;
            this.panel15.Controls.Add(this.radWinPost);
            this.panel15.Controls.Add(this.radAlarmPost);
            this.panel15.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel15.ForeColor = System.Drawing.Color.Transparent;
            this.panel15.Location = new System.Drawing.Point(0, 0);
            this.panel15.MinimumSize = new System.Drawing.Size(131, 0);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(205, 54);
            this.panel15.TabIndex = 24;
            // 
            // radWinPost
            // 
            this.radWinPost.Appearance = System.Windows.Forms.Appearance.Button;
            this.radWinPost.AutoSize = true;
            this.radWinPost.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radWinPost.FlatAppearance.BorderSize = 0;
            this.radWinPost.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radWinPost.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.radWinPost.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.radWinPost.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radWinPost.ForeColor = System.Drawing.Color.Black;
            this.radWinPost.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.radWinPost.IsNotTheme = false;
            this.radWinPost.Location = new System.Drawing.Point(0, 28);
            this.radWinPost.MaximumSize = new System.Drawing.Size(0, 22);
            this.radWinPost.MinimumSize = new System.Drawing.Size(0, 22);
            this.radWinPost.Name = "radWinPost";
            this.radWinPost.Size = new System.Drawing.Size(95, 22);
            this.radWinPost.TabIndex = 22;
            this.radWinPost.Text = CysaRex.Properties.Resources.AlarmSettingCtrl_RadWinPost;
            this.radWinPost.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.radWinPost.UriCheckImg = null;
            this.radWinPost.UriNoneImg = null;
            this.radWinPost.UseVisualStyleBackColor = true;
            // 
            // radAlarmPost
            // 
            this.radAlarmPost.Appearance = System.Windows.Forms.Appearance.Button;
            this.radAlarmPost.AutoSize = true;
            this.radAlarmPost.BackColor = System.Drawing.Color.Transparent;
            this.radAlarmPost.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radAlarmPost.Checked = true;
            this.radAlarmPost.FlatAppearance.BorderSize = 0;
            this.radAlarmPost.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radAlarmPost.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.radAlarmPost.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.radAlarmPost.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radAlarmPost.ForeColor = System.Drawing.Color.Black;
            this.radAlarmPost.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.radAlarmPost.IsNotTheme = false;
            this.radAlarmPost.Location = new System.Drawing.Point(0, 3);
            this.radAlarmPost.MaximumSize = new System.Drawing.Size(0, 22);
            this.radAlarmPost.MinimumSize = new System.Drawing.Size(0, 22);
            this.radAlarmPost.Name = "radAlarmPost";
            this.radAlarmPost.Size = new System.Drawing.Size(131, 22);
            this.radAlarmPost.TabIndex = 21;
            this.radAlarmPost.TabStop = true;
            this.radAlarmPost.Text = CysaRex.Properties.Resources.AlarmSettingCtrl_RadAlarmPost;
            this.radAlarmPost.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.radAlarmPost.UriCheckImg = null;
            this.radAlarmPost.UriNoneImg = null;
            this.radAlarmPost.UseVisualStyleBackColor = false;
            this.radAlarmPost.CheckedChanged += new System.EventHandler(this.radAlarmPost_CheckedChanged);
            // 
            // labelPost
            // 
            this.labelPost.AutoEllipsis = true;
            this.labelPost.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelPost.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelPost.Location = new System.Drawing.Point(45, 0);
            this.labelPost.MinimumSize = new System.Drawing.Size(31, 18);
            this.labelPost.Name = "labelPost";
            this.labelPost.Padding = new System.Windows.Forms.Padding(0, 6, 10, 0);
            this.labelPost.Size = new System.Drawing.Size(115, 199);
            this.labelPost.TabIndex = 20;
            this.labelPost.Text = "쪽지";
            this.labelPost.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panelL1
            // 
            this.panelL1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelL1.Enabled = false;
            this.panelL1.Location = new System.Drawing.Point(0, 0);
            this.panelL1.Name = "panelL1";
            this.panelL1.Size = new System.Drawing.Size(45, 199);
            this.panelL1.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel21);
            this.panel2.Controls.Add(this.doubleBufferedPanel9);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 199);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(661, 88);
            this.panel2.TabIndex = 11;
            // 
            // panel21
            // 
            this.panel21.BackColor = System.Drawing.Color.Transparent;
            this.panel21.Controls.Add(this.cRadioDelete);
            this.panel21.Controls.Add(this.cRadioMaintain);
            this.panel21.Controls.Add(this.lbChatOut);
            this.panel21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel21.Location = new System.Drawing.Point(160, 54);
            this.panel21.Name = "panel21";
            this.panel21.Size = new System.Drawing.Size(501, 34);
            this.panel21.TabIndex = 28;
            // 
            // cRadioDelete
            // 
            this.cRadioDelete.Appearance = System.Windows.Forms.Appearance.Button;
            this.cRadioDelete.AutoSize = true;
            this.cRadioDelete.BackColor = System.Drawing.Color.Transparent;
            this.cRadioDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cRadioDelete.FlatAppearance.BorderSize = 0;
            this.cRadioDelete.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.cRadioDelete.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.cRadioDelete.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.cRadioDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cRadioDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cRadioDelete.IsNotTheme = false;
            this.cRadioDelete.Location = new System.Drawing.Point(355, 4);
            this.cRadioDelete.MaximumSize = new System.Drawing.Size(0, 22);
            this.cRadioDelete.MinimumSize = new System.Drawing.Size(0, 22);
            this.cRadioDelete.Name = "cRadioDelete";
            this.cRadioDelete.Size = new System.Drawing.Size(111, 22);
            this.cRadioDelete.TabIndex = 2;
            this.cRadioDelete.Text = CysaRex.Properties.Resources.AlarmSetting_Radio_Delete;
            this.cRadioDelete.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.cRadioDelete.UriCheckImg = null;
            this.cRadioDelete.UriNoneImg = null;
            this.cRadioDelete.UseVisualStyleBackColor = true;
            // 
            // cRadioMaintain
            // 
            this.cRadioMaintain.Appearance = System.Windows.Forms.Appearance.Button;
            this.cRadioMaintain.AutoSize = true;
            this.cRadioMaintain.BackColor = System.Drawing.Color.Transparent;
            this.cRadioMaintain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cRadioMaintain.Checked = true;
            this.cRadioMaintain.FlatAppearance.BorderSize = 0;
            this.cRadioMaintain.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.cRadioMaintain.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.cRadioMaintain.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.cRadioMaintain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cRadioMaintain.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cRadioMaintain.IsNotTheme = false;
            this.cRadioMaintain.Location = new System.Drawing.Point(206, 4);
            this.cRadioMaintain.MaximumSize = new System.Drawing.Size(0, 22);
            this.cRadioMaintain.MinimumSize = new System.Drawing.Size(0, 22);
            this.cRadioMaintain.Name = "cRadioMaintain";
            this.cRadioMaintain.Size = new System.Drawing.Size(111, 22);
            this.cRadioMaintain.TabIndex = 1;
            this.cRadioMaintain.TabStop = true;
            this.cRadioMaintain.Text = CysaRex.Properties.Resources.AlarmSetting_Radio_Maintain;
            this.cRadioMaintain.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.cRadioMaintain.UriCheckImg = null;
            this.cRadioMaintain.UriNoneImg = null;
            this.cRadioMaintain.UseVisualStyleBackColor = false;
            // 
            // lbChatOut
            // 
            this.lbChatOut.AutoSize = true;
            this.lbChatOut.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbChatOut.Location = new System.Drawing.Point(4, 9);
            this.lbChatOut.Name = "lbChatOut";
            this.lbChatOut.Size = new System.Drawing.Size(156, 12);
            this.lbChatOut.TabIndex = 0;
            this.lbChatOut.Text = "1:1 대화방 나가기시 알림";
            this.lbChatOut.UseMnemonic = false;
            // 
            // doubleBufferedPanel9
            // 
            this.doubleBufferedPanel9.BackColor = System.Drawing.Color.Transparent;
            this.doubleBufferedPanel9.Controls.Add(this.chkShowChatMiniMize);
            this.doubleBufferedPanel9.Controls.Add(this.chkAutoHideChat);
            this.doubleBufferedPanel9.Controls.Add(this.panel16);
            this.doubleBufferedPanel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.doubleBufferedPanel9.Location = new System.Drawing.Point(160, 0);
            this.doubleBufferedPanel9.Name = "doubleBufferedPanel9";
            this.doubleBufferedPanel9.Size = new System.Drawing.Size(501, 54);
            this.doubleBufferedPanel9.TabIndex = 27;
            // 
            // chkShowChatMiniMize
            // 
            this.chkShowChatMiniMize.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowChatMiniMize.AutoSize = true;
            this.chkShowChatMiniMize.Checked = true;
            this.chkShowChatMiniMize.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowChatMiniMize.FlatAppearance.BorderSize = 0;
            this.chkShowChatMiniMize.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.chkShowChatMiniMize.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.chkShowChatMiniMize.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.chkShowChatMiniMize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkShowChatMiniMize.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkShowChatMiniMize.IsLogin = false;
            this.chkShowChatMiniMize.Location = new System.Drawing.Point(208, 25);
            this.chkShowChatMiniMize.Margin = new System.Windows.Forms.Padding(0);
            this.chkShowChatMiniMize.MaximumSize = new System.Drawing.Size(0, 22);
            this.chkShowChatMiniMize.MinimumSize = new System.Drawing.Size(0, 22);
            this.chkShowChatMiniMize.Name = "chkShowChatMiniMize";
            this.chkShowChatMiniMize.Size = new System.Drawing.Size(107, 22);
            this.chkShowChatMiniMize.TabIndex = 25;
            this.chkShowChatMiniMize.Text = "    최소화로 생성";
            this.chkShowChatMiniMize.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.chkShowChatMiniMize.UseVisualStyleBackColor = true;
            // 
            // chkAutoHideChat
            // 
            this.chkAutoHideChat.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkAutoHideChat.AutoSize = true;
            this.chkAutoHideChat.Checked = true;
            this.chkAutoHideChat.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoHideChat.FlatAppearance.BorderSize = 0;
            this.chkAutoHideChat.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.chkAutoHideChat.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.chkAutoHideChat.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.chkAutoHideChat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkAutoHideChat.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkAutoHideChat.IsLogin = false;
            this.chkAutoHideChat.Location = new System.Drawing.Point(208, 3);
            this.chkAutoHideChat.Margin = new System.Windows.Forms.Padding(0);
            this.chkAutoHideChat.MaximumSize = new System.Drawing.Size(0, 22);
            this.chkAutoHideChat.MinimumSize = new System.Drawing.Size(0, 22);
            this.chkAutoHideChat.Name = "chkAutoHideChat";
            this.chkAutoHideChat.Size = new System.Drawing.Size(135, 22);
            this.chkAutoHideChat.TabIndex = 23;
            this.chkAutoHideChat.Text = "    알림 후 자동숨기기";
            this.chkAutoHideChat.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.chkAutoHideChat.UseVisualStyleBackColor = true;
            this.chkAutoHideChat.CheckedChanged += new System.EventHandler(this.chkAutoHidePost_CheckedChanged);
            // 
            // panel16
            // 
            this.panel16.Controls.Add(this.radWinChat);
            this.panel16.Controls.Add(this.radAlarmChat);
            this.panel16.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel16.Location = new System.Drawing.Point(0, 0);
            this.panel16.Name = "panel16";
            this.panel16.Size = new System.Drawing.Size(205, 54);
            this.panel16.TabIndex = 24;
            // 
            // radWinChat
            // 
            this.radWinChat.Appearance = System.Windows.Forms.Appearance.Button;
            this.radWinChat.AutoSize = true;
            this.radWinChat.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radWinChat.FlatAppearance.BorderSize = 0;
            this.radWinChat.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radWinChat.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.radWinChat.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.radWinChat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radWinChat.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.radWinChat.IsNotTheme = false;
            this.radWinChat.Location = new System.Drawing.Point(0, 22);
            this.radWinChat.MaximumSize = new System.Drawing.Size(0, 22);
            this.radWinChat.MinimumSize = new System.Drawing.Size(0, 22);
            this.radWinChat.Name = "radWinChat";
            this.radWinChat.Size = new System.Drawing.Size(95, 22);
            this.radWinChat.TabIndex = 22;
            this.radWinChat.Text = CysaRex.Properties.Resources.AlarmSettingCtrl_RadWinChat;
            this.radWinChat.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.radWinChat.UriCheckImg = null;
            this.radWinChat.UriNoneImg = null;
            this.radWinChat.UseVisualStyleBackColor = true;
            // 
            // radAlarmChat
            // 
            this.radAlarmChat.Appearance = System.Windows.Forms.Appearance.Button;
            this.radAlarmChat.AutoSize = true;
            this.radAlarmChat.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radAlarmChat.Checked = true;
            this.radAlarmChat.FlatAppearance.BorderSize = 0;
            this.radAlarmChat.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radAlarmChat.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.radAlarmChat.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.radAlarmChat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radAlarmChat.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.radAlarmChat.IsNotTheme = false;
            this.radAlarmChat.Location = new System.Drawing.Point(0, 0);
            this.radAlarmChat.MaximumSize = new System.Drawing.Size(0, 22);
            this.radAlarmChat.MinimumSize = new System.Drawing.Size(0, 22);
            this.radAlarmChat.Name = "radAlarmChat";
            this.radAlarmChat.Size = new System.Drawing.Size(131, 22);
            this.radAlarmChat.TabIndex = 21;
            this.radAlarmChat.TabStop = true;
            this.radAlarmChat.Text = CysaRex.Properties.Resources.AlarmSettingCtrl_RadAlarmChat;
            this.radAlarmChat.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.radAlarmChat.UriCheckImg = null;
            this.radAlarmChat.UriNoneImg = null;
            this.radAlarmChat.UseVisualStyleBackColor = true;
            this.radAlarmChat.CheckedChanged += new System.EventHandler(this.radAlarmChat_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoEllipsis = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Left;
            this.label3.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label3.Location = new System.Drawing.Point(45, 0);
            this.label3.MinimumSize = new System.Drawing.Size(31, 18);
            this.label3.Name = "label3";
            this.label3.Padding = new System.Windows.Forms.Padding(0, 6, 10, 0);
            this.label3.Size = new System.Drawing.Size(115, 88);
            this.label3.TabIndex = 20;
            this.label3.Text = "대화방";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Enabled = false;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(45, 88);
            this.panel3.TabIndex = 3;
            // 
            // splitC
            // 
            this.splitC.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.splitC.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitC.Enabled = false;
            this.splitC.Location = new System.Drawing.Point(0, 287);
            this.splitC.Name = "splitC";
            this.splitC.Size = new System.Drawing.Size(661, 1);
            this.splitC.TabIndex = 12;
            this.splitC.TabStop = false;
            // 
            // panelFT
            // 
            this.panelFT.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFT.Enabled = false;
            this.panelFT.Location = new System.Drawing.Point(0, 288);
            this.panelFT.Name = "panelFT";
            this.panelFT.Size = new System.Drawing.Size(661, 14);
            this.panelFT.TabIndex = 13;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.panel20);
            this.panel4.Controls.Add(this.panel6);
            this.panel4.Controls.Add(this.label2);
            this.panel4.Controls.Add(this.panel7);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 302);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(661, 48);
            this.panel4.TabIndex = 14;
            // 
            // panel20
            // 
            this.panel20.BackColor = System.Drawing.Color.Transparent;
            this.panel20.Controls.Add(this.chkSound);
            this.panel20.Controls.Add(this.chkAlarmOverlap);
            this.panel20.Location = new System.Drawing.Point(160, 28);
            this.panel20.Name = "panel20";
            this.panel20.Size = new System.Drawing.Size(470, 22);
            this.panel20.TabIndex = 28;
            // 
            // chkSound
            // 
            this.chkSound.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkSound.AutoSize = true;
            this.chkSound.Checked = true;
            this.chkSound.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSound.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkSound.FlatAppearance.BorderSize = 0;
            this.chkSound.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.chkSound.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.chkSound.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.chkSound.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkSound.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkSound.IsLogin = false;
            this.chkSound.Location = new System.Drawing.Point(147, 0);
            this.chkSound.Margin = new System.Windows.Forms.Padding(0);
            this.chkSound.MaximumSize = new System.Drawing.Size(0, 22);
            this.chkSound.MinimumSize = new System.Drawing.Size(0, 22);
            this.chkSound.Name = "chkSound";
            this.chkSound.Size = new System.Drawing.Size(107, 22);
            this.chkSound.TabIndex = 26;
            this.chkSound.Text = "    알림소리 사용";
            this.chkSound.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.chkSound.UseVisualStyleBackColor = true;
            // 
            // chkAlarmOverlap
            // 
            this.chkAlarmOverlap.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkAlarmOverlap.AutoSize = true;
            this.chkAlarmOverlap.Checked = true;
            this.chkAlarmOverlap.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAlarmOverlap.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkAlarmOverlap.FlatAppearance.BorderSize = 0;
            this.chkAlarmOverlap.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.chkAlarmOverlap.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.chkAlarmOverlap.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.chkAlarmOverlap.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkAlarmOverlap.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkAlarmOverlap.IsLogin = false;
            this.chkAlarmOverlap.Location = new System.Drawing.Point(0, 0);
            this.chkAlarmOverlap.Margin = new System.Windows.Forms.Padding(0);
            this.chkAlarmOverlap.MaximumSize = new System.Drawing.Size(0, 22);
            this.chkAlarmOverlap.MinimumSize = new System.Drawing.Size(0, 22);
            this.chkAlarmOverlap.Name = "chkAlarmOverlap";
            this.chkAlarmOverlap.Size = new System.Drawing.Size(147, 22);
            this.chkAlarmOverlap.TabIndex = 25;
            this.chkAlarmOverlap.Text = "    알림창 중복노출 허용";
            this.chkAlarmOverlap.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.chkAlarmOverlap.UseVisualStyleBackColor = true;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.Transparent;
            this.panel6.Controls.Add(this.label4);
            this.panel6.Controls.Add(this.alarmSecBtnControl);
            this.panel6.Location = new System.Drawing.Point(160, 1);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(470, 24);
            this.panel6.TabIndex = 27;
            // 
            // label4
            // 
            this.label4.AutoEllipsis = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Left;
            this.label4.Location = new System.Drawing.Point(57, 0);
            this.label4.Name = "label4";
            this.label4.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.label4.Size = new System.Drawing.Size(394, 24);
            this.label4.TabIndex = 26;
            this.label4.Text = "초 후 자동숨기기";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // alarmSecBtnControl
            // 
            this.alarmSecBtnControl.BackColor = System.Drawing.Color.White;
            this.alarmSecBtnControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.alarmSecBtnControl.Location = new System.Drawing.Point(0, 0);
            this.alarmSecBtnControl.MaximumSize = new System.Drawing.Size(57, 24);
            this.alarmSecBtnControl.MinimumSize = new System.Drawing.Size(57, 24);
            this.alarmSecBtnControl.Name = "alarmSecBtnControl";
            this.alarmSecBtnControl.Size = new System.Drawing.Size(57, 24);
            this.alarmSecBtnControl.TabIndex = 25;
            // 
            // label2
            // 
            this.label2.AutoEllipsis = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Left;
            this.label2.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label2.Location = new System.Drawing.Point(45, 0);
            this.label2.MinimumSize = new System.Drawing.Size(67, 24);
            this.label2.Name = "label2";
            this.label2.Padding = new System.Windows.Forms.Padding(0, 6, 10, 0);
            this.label2.Size = new System.Drawing.Size(115, 48);
            this.label2.TabIndex = 20;
            this.label2.Text = "알림창";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panel7
            // 
            this.panel7.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel7.Enabled = false;
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(45, 48);
            this.panel7.TabIndex = 3;
            // 
            // panel8
            // 
            this.panel8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel8.Enabled = false;
            this.panel8.Location = new System.Drawing.Point(0, 350);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(661, 14);
            this.panel8.TabIndex = 15;
            // 
            // splitter5
            // 
            this.splitter5.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.splitter5.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter5.Enabled = false;
            this.splitter5.Location = new System.Drawing.Point(0, 364);
            this.splitter5.Name = "splitter5";
            this.splitter5.Size = new System.Drawing.Size(661, 1);
            this.splitter5.TabIndex = 17;
            this.splitter5.TabStop = false;
            // 
            // panel14
            // 
            this.panel14.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel14.Enabled = false;
            this.panel14.Location = new System.Drawing.Point(0, 365);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(661, 14);
            this.panel14.TabIndex = 19;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.panel12);
            this.panel5.Controls.Add(this.panel9);
            this.panel5.Controls.Add(this.panel10);
            this.panel5.Controls.Add(this.label5);
            this.panel5.Controls.Add(this.panel11);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 379);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(661, 54);
            this.panel5.TabIndex = 20;
            // 
            // panel12
            // 
            this.panel12.BackColor = System.Drawing.Color.Transparent;
            this.panel12.Controls.Add(this.chkSavDir);
            this.panel12.Location = new System.Drawing.Point(160, 31);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(474, 22);
            this.panel12.TabIndex = 29;
            // 
            // chkSavDir
            // 
            this.chkSavDir.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkSavDir.AutoSize = true;
            this.chkSavDir.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkSavDir.FlatAppearance.BorderSize = 0;
            this.chkSavDir.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.chkSavDir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.chkSavDir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.chkSavDir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkSavDir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkSavDir.IsLogin = false;
            this.chkSavDir.Location = new System.Drawing.Point(0, 0);
            this.chkSavDir.Margin = new System.Windows.Forms.Padding(0);
            this.chkSavDir.Name = "chkSavDir";
            this.chkSavDir.Size = new System.Drawing.Size(259, 22);
            this.chkSavDir.TabIndex = 13;
            this.chkSavDir.Text = "    다른 이름으로 저장시 항상 받기 경로 열기";
            this.chkSavDir.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.chkSavDir.UseVisualStyleBackColor = true;
            // 
            // panel9
            // 
            this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel9.Enabled = false;
            this.panel9.Location = new System.Drawing.Point(160, 0);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(501, 4);
            this.panel9.TabIndex = 28;
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.Transparent;
            this.panel10.Controls.Add(this.panel13);
            this.panel10.Location = new System.Drawing.Point(160, 4);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(506, 24);
            this.panel10.TabIndex = 27;
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.panel17);
            this.panel13.Controls.Add(this.btnDir);
            this.panel13.Controls.Add(this.splitter4);
            this.panel13.Controls.Add(this.splitter2);
            this.panel13.Controls.Add(this.splitter1);
            this.panel13.Controls.Add(this.splitter3);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel13.Location = new System.Drawing.Point(0, 0);
            this.panel13.MaximumSize = new System.Drawing.Size(296, 24);
            this.panel13.MinimumSize = new System.Drawing.Size(296, 24);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(296, 24);
            this.panel13.TabIndex = 11;
            // 
            // panel17
            // 
            this.panel17.BackColor = System.Drawing.Color.White;
            this.panel17.Controls.Add(this.txtDirPath);
            this.panel17.Controls.Add(this.panel18);
            this.panel17.Controls.Add(this.panel19);
            this.panel17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel17.Location = new System.Drawing.Point(1, 1);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(258, 22);
            this.panel17.TabIndex = 32;
            // 
            // txtDirPath
            // 
            this.txtDirPath.BackColor = System.Drawing.Color.White;
            this.txtDirPath.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDirPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDirPath.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.txtDirPath.Location = new System.Drawing.Point(4, 5);
            this.txtDirPath.Margin = new System.Windows.Forms.Padding(0);
            this.txtDirPath.Name = "txtDirPath";
            this.txtDirPath.ReadOnly = true;
            this.txtDirPath.Size = new System.Drawing.Size(254, 14);
            this.txtDirPath.TabIndex = 2;
            this.txtDirPath.WordWrap = false;
            // 
            // panel18
            // 
            this.panel18.BackColor = System.Drawing.Color.Transparent;
            this.panel18.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel18.Location = new System.Drawing.Point(4, 0);
            this.panel18.Name = "panel18";
            this.panel18.Size = new System.Drawing.Size(254, 5);
            this.panel18.TabIndex = 1;
            // 
            // panel19
            // 
            this.panel19.BackColor = System.Drawing.Color.Transparent;
            this.panel19.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel19.Location = new System.Drawing.Point(0, 0);
            this.panel19.Name = "panel19";
            this.panel19.Size = new System.Drawing.Size(4, 22);
            this.panel19.TabIndex = 0;
            // 
            // btnDir
            // 
            this.btnDir.BackColor = System.Drawing.Color.White;
            this.btnDir.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDir.BgColorChange = true;
            this.btnDir.DefaultBg = System.Drawing.Color.White;
            this.btnDir.DefImg = null;
            this.btnDir.DefImgUri = "Resources\\Img\\Common\\ico_sch_normal.png";
            this.btnDir.DefImgUriBrown = null;
            this.btnDir.DefImgUriGray = null;
            this.btnDir.DefImgUriGreen = null;
            this.btnDir.DefImgUriOrange = null;
            this.btnDir.DisableBg = System.Drawing.Color.FromArgb(228, 228, 228);
            this.btnDir.DisableImg = null;
            this.btnDir.DisableImgUri = "Resources\\Img\\Common\\ico_sch_dis.png";
            this.btnDir.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnDir.DownImg = null;
            this.btnDir.DownImgUri = "Resources\\Img\\Common\\ico_sch_down.png";
            this.btnDir.DownImgUriBrown = null;
            this.btnDir.DownImgUriGray = null;
            this.btnDir.DownImgUriGreen = null;
            this.btnDir.DownImgUriOrange = null;
            this.btnDir.IsImgPadding = false;
            this.btnDir.IsTheme = false;
            this.btnDir.Location = new System.Drawing.Point(259, 1);
            this.btnDir.MouseDownBg = System.Drawing.Color.FromArgb(156, 163, 171);
            this.btnDir.MouseOverBg = System.Drawing.Color.FromArgb(195, 201, 208);
            this.btnDir.Name = "btnDir";
            this.btnDir.OverImg = null;
            this.btnDir.OverImgUri = "Resources\\Img\\Common\\ico_sch_over.png";
            this.btnDir.OverImgUriBrown = null;
            this.btnDir.OverImgUriGray = null;
            this.btnDir.OverImgUriGreen = null;
            this.btnDir.OverImgUriOrange = null;
            this.btnDir.Size = new System.Drawing.Size(36, 22);
            this.btnDir.TabIndex = 31;
            this.btnDir.Tip = null;
            this.btnDir.Click += new System.EventHandler(this.btnDir_Click);
            // 
            // splitter4
            // 
            this.splitter4.BackColor = System.Drawing.Color.FromArgb(206, 206, 206);
            this.splitter4.Enabled = false;
            this.splitter4.Location = new System.Drawing.Point(0, 1);
            this.splitter4.Margin = new System.Windows.Forms.Padding(0);
            this.splitter4.Name = "splitter4";
            this.splitter4.Size = new System.Drawing.Size(1, 22);
            this.splitter4.TabIndex = 26;
            this.splitter4.TabStop = false;
            // 
            // splitter2
            // 
            this.splitter2.BackColor = System.Drawing.Color.FromArgb(206, 206, 206);
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter2.Enabled = false;
            this.splitter2.Location = new System.Drawing.Point(295, 1);
            this.splitter2.Margin = new System.Windows.Forms.Padding(0);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(1, 22);
            this.splitter2.TabIndex = 25;
            this.splitter2.TabStop = false;
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.FromArgb(206, 206, 206);
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Enabled = false;
            this.splitter1.Location = new System.Drawing.Point(0, 0);
            this.splitter1.Margin = new System.Windows.Forms.Padding(0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(296, 1);
            this.splitter1.TabIndex = 24;
            this.splitter1.TabStop = false;
            // 
            // splitter3
            // 
            this.splitter3.BackColor = System.Drawing.Color.FromArgb(206, 206, 206);
            this.splitter3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter3.Enabled = false;
            this.splitter3.Location = new System.Drawing.Point(0, 23);
            this.splitter3.Margin = new System.Windows.Forms.Padding(0);
            this.splitter3.Name = "splitter3";
            this.splitter3.Size = new System.Drawing.Size(296, 1);
            this.splitter3.TabIndex = 23;
            this.splitter3.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoEllipsis = true;
            this.label5.Dock = System.Windows.Forms.DockStyle.Left;
            this.label5.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label5.Location = new System.Drawing.Point(45, 0);
            this.label5.MaximumSize = new System.Drawing.Size(91, 24);
            this.label5.MinimumSize = new System.Drawing.Size(115, 24);
            this.label5.Name = "label5";
            this.label5.Padding = new System.Windows.Forms.Padding(0, 6, 10, 0);
            this.label5.Size = new System.Drawing.Size(115, 24);
            this.label5.TabIndex = 20;
            this.label5.Text = "첨부파일";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panel11
            // 
            this.panel11.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel11.Enabled = false;
            this.panel11.Location = new System.Drawing.Point(0, 0);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(45, 54);
            this.panel11.TabIndex = 3;
            // 
            // AlarmSettingControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel14);
            this.Controls.Add(this.splitter5);
            this.Controls.Add(this.panel8);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panelFT);
            this.Controls.Add(this.splitC);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "AlarmSettingControl";
            this.Size = new System.Drawing.Size(661, 505);
            this.Load += new System.EventHandler(this.AlarmSettingControl_Load);
            this.panel1.ResumeLayout(false);
            this.doubleBufferedPanel4.ResumeLayout(false);
            this.doubleBufferedPanel7.ResumeLayout(false);
            this.doubleBufferedPanel7.PerformLayout();
            this.doubleBufferedPanel6.ResumeLayout(false);
            this.doubleBufferedPanel6.PerformLayout();
            this.doubleBufferedPanel5.ResumeLayout(false);
            this.doubleBufferedPanel5.PerformLayout();
            this.doubleBufferedPanel3.ResumeLayout(false);
            this.doubleBufferedPanel3.PerformLayout();
            this.doubleBufferedPanel1.ResumeLayout(false);
            this.doubleBufferedPanel1.PerformLayout();
            this.panel15.ResumeLayout(false);
            this.panel15.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel21.ResumeLayout(false);
            this.panel21.PerformLayout();
            this.doubleBufferedPanel9.ResumeLayout(false);
            this.doubleBufferedPanel9.PerformLayout();
            this.panel16.ResumeLayout(false);
            this.panel16.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel20.ResumeLayout(false);
            this.panel20.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            this.panel17.ResumeLayout(false);
            this.panel17.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelPost;
        private System.Windows.Forms.Panel panelL1;
        /// <summary>
        /// Controls declared public can be read or set from outside the class; inside it they are
        /// only loaded from settings, never saved.
        /// </summary>
        public CysaRex.ButtonControl.CCheckBox chkAutoHidePost;
        public CysaRex.ButtonControl.CRadio radWinPost;
        public CysaRex.ButtonControl.CRadio radAlarmPost;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel doubleBufferedPanel1;
        private System.Windows.Forms.Panel doubleBufferedPanel3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel doubleBufferedPanel4;
        private System.Windows.Forms.Panel doubleBufferedPanel7;
        public CysaRex.ButtonControl.CCheckBox chkReplyClose;
        private System.Windows.Forms.Panel doubleBufferedPanel6;
        public CysaRex.ButtonControl.CCheckBox chkReplyInfo;
        private System.Windows.Forms.Panel doubleBufferedPanel5;
        public CysaRex.ButtonControl.CCheckBox chkRecvPost;
        public CysaRex.ButtonControl.CRadio radOldPost;
        private System.Windows.Forms.Label label3;
        public CysaRex.ButtonControl.CRadio radWinChat;
        private System.Windows.Forms.Panel doubleBufferedPanel9;
        public CysaRex.ButtonControl.CCheckBox chkAutoHideChat;
        public CysaRex.ButtonControl.CRadio radAlarmChat;
        private System.Windows.Forms.Splitter splitC;
        private System.Windows.Forms.Panel panelFT;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Holds the auto-hide seconds; SetData passes ALARM_SEC to it as a string through
        /// SetTxtSec.
        /// </summary>
        public CysaRex.ButtonControl.UpDnBtnControl alarmSecBtnControl;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel8;
        public CysaRex.ButtonControl.CRadio radNewPost;
        private System.Windows.Forms.Splitter splitter5;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel12;
        public CysaRex.ButtonControl.CCheckBox chkSavDir;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Panel panel17;
        public System.Windows.Forms.TextBox txtDirPath;
        private System.Windows.Forms.Panel panel18;
        private System.Windows.Forms.Panel panel19;
        private CysaRex.ButtonControl.ImgBtnControl btnDir;
        private System.Windows.Forms.Splitter splitter4;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Splitter splitter3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.Panel panel20;
        public CysaRex.ButtonControl.CCheckBox chkAlarmOverlap;
        public CysaRex.ButtonControl.CCheckBox chkAlwaysTop;
        private System.Windows.Forms.Panel panel21;
        private System.Windows.Forms.Label lbChatOut;
        /// <summary>
        /// This radio pair sits in panel21, which the constructor hides when
        /// OptionInfo.UseDeleteAllChat is false. SetData sets only cRadioDelete, and cRadioMaintain
        /// starts checked from the designer.
        /// </summary>
        public CysaRex.ButtonControl.CRadio cRadioDelete;
        public CysaRex.ButtonControl.CRadio cRadioMaintain;
        public CysaRex.ButtonControl.CCheckBox chkAutoHideRecvPost;
        public CysaRex.ButtonControl.CCheckBox chkShowChatMiniMize;
        public CysaRex.ButtonControl.CCheckBox chkSound;

        #endregion
    }
}
