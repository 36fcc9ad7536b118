/*
 * Hosts two settings pages behind a pair of tab items and, on SaveSetting, copies the state of
 * both pages' controls into AppSettingInfo. The constructor builds both pages once, shows the
 * common page and loads their data; a tab click swaps which page sits in panelView, and both pages
 * keep their state. Saving raises UserDisplayChange or UserToolTipChange only when the related
 * stored values differ, sends a state update when the nickname changes, and re-themes open forms
 * when the theme name changes. It then syncs the current user's Windows Run registry entry with
 * the auto-start flag.
 */
using static CysaRex.DB.SettingInfo;
using CysaRex.Info;
using CysaRex.Properties;
using CysaRex.Service;
using CysaRex.Service.ResponseService;
using CysaRex.Theme;
using CysaRex.Win_Setting.Control.SettingControl;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CysaRex.Win_Setting.Control
{
    public partial class SettingTabControl : UserControl
    {
        private static NLog.ILogger _logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Shared by the two events that SaveSetting raises after it has stored the new display or
        /// tooltip values.
        /// </summary>
        public delegate void OrgInfo();
        public event OrgInfo UserDisplayChange;
        public event OrgInfo UserToolTipChange;
        /// <summary>
        /// Receives 0 when radSeparate is checked, otherwise 1; when a handler is attached, the
        /// handler gets the value and ORG_SHOW_TYPE is not written here.
        /// </summary>
        public delegate void OrgShowType(int nType);
        public event OrgShowType ChangeOrgShowType;

        /// <summary>
        /// Both pages live as long as this control does; switching tabs only re-parents them, so
        /// unsaved edits on either page survive a switch.
        /// </summary>
        CommonSettingControl m_common;
        AlarmSettingControl m_Alarm;
        /// <summary>
        /// The currently selected tab item; ChangeItem is called on it again when another item is
        /// picked.
        /// </summary>
        TabItems.TextTabItem m_beforeTabItem;

        public SettingTabControl()
        {
            InitializeComponent();
            // Double-buffered user painting reduces flicker when the tab strip and panels redraw.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            m_common = new CommonSettingControl();
            m_Alarm = new AlarmSettingControl();

            // m_beforeTabItem is still null here, so only tabCommon gets ChangeItem, and the
            // common page is already in panelView when SetData runs.
            TextTabItem_ChangeItems(tabCommon);
            m_common.SetData();
            m_Alarm.SetData();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
        }

        /// <summary>
        /// Routes by the designer Name string. Picking the already selected item calls ChangeItem
        /// on it twice. A name other than the two cases still moves the selection but leaves
        /// panelView unchanged.
        /// </summary>
        private void TextTabItem_ChangeItems(TabItems.TextTabItem tabItem)
        {
            if (m_beforeTabItem != null)
            {
                m_beforeTabItem.ChangeItem();
            }

            tabItem.ChangeItem();
            m_beforeTabItem = tabItem;

            switch (tabItem.Name)
            {
                case "tabCommon":
                    SetPanelView(m_common);
                    break;
                case "tabAlarm":
                    SetPanelView(m_Alarm);
                    break;
            }
        }

        private void SetPanelView(UserControl control)
        {
            // Clear detaches the old page without disposing it, so it can be added again later.
            panelView.Controls.Clear();
            panelView.Controls.Add(control);
        }

        /// <summary>
        /// Reads both pages whichever one is shown, so settings on the hidden tab are saved too.
        /// </summary>
        public void SaveSetting()
        {
            // 검색어 저장 목록
            AppSettingInfo.USE_SEARCH_HISTORY = m_common.radUseSHistory.Checked;

            // 자동팝업 확인시간
            AppSettingInfo.ALARM_SEC = m_Alarm.alarmSecBtnControl.GetTxtSec();

            // 메신저 확인 활성화
            AppSettingInfo.ALARM_ENABLE_CHAT = m_Alarm.radAlarmChat.Checked;
            // Saved as true only when the checkbox is both enabled and checked; a checked but
            // disabled box saves false.
            AppSettingInfo.ALARM_AUTO_HIDE_CHAT = (m_Alarm.chkAutoHideChat.Enabled && m_Alarm.chkAutoHideChat.Checked) ? true : false;
            AppSettingInfo.ALARM_SHOW_CHAT_MINIMIZE = m_Alarm.chkShowChatMiniMize.Checked;

            // 전사 게시 확인 활성화
            AppSettingInfo.ALWAYS_ON_TOP_POST = (m_Alarm.chkAlwaysTop.Enabled && m_Alarm.chkAlwaysTop.Checked) ? true : false;
            AppSettingInfo.ALARM_ENABLE_POST = m_Alarm.radAlarmPost.Checked;
            AppSettingInfo.ALARM_AUTO_HIDE_POST = (m_Alarm.chkAutoHidePost.Enabled && m_Alarm.chkAutoHidePost.Checked) ? true : false;
            AppSettingInfo.HAS_OLD_POST = m_Alarm.radOldPost.Checked;

            // 내 게시물 수신현황 확인 활성화
            AppSettingInfo.ALARM_AUTO_HIDE_CHECK_POST_RECEIVE = m_Alarm.chkAutoHideRecvPost.Checked;
            AppSettingInfo.HAS_RECV_POST = m_Alarm.chkRecvPost.Checked;

            // 내 게시물 댓글 확인 활성화
            AppSettingInfo.HAS_REPLY_INFO = m_Alarm.chkReplyInfo.Checked;
            AppSettingInfo.HAS_REPLY_CLOSE = m_Alarm.chkReplyClose.Checked;

            // 잠금화면
            AppSettingInfo.USE_LOCK = m_common.chkLock.Checked;

            AppSettingInfo.SAV_DIR_ENABLE = m_Alarm.chkSavDir.Checked;
            AppSettingInfo.FILE_DOWN_PATH = m_Alarm.txtDirPath.Text;

            //조직도 표시형식
            if (AppSettingInfo.MEMBER_VIEW_MODE_1 != m_common.comboUserMarking1.SelectIndex - 1 ||
                AppSettingInfo.MEMBER_VIEW_MODE_2 != m_common.comboUserMarking2.SelectIndex - 1)
            {
                // Both combos are shifted down by one, so index 0 stores -1 and index 3 stores 2;
                // the event fires only if either stored value actually changed.
                AppSettingInfo.MEMBER_VIEW_MODE_1 = m_common.comboUserMarking1.SelectIndex - 1;
                AppSettingInfo.MEMBER_VIEW_MODE_2 = m_common.comboUserMarking2.SelectIndex - 1;
                if (UserDisplayChange != null)
                {
                    UserDisplayChange();
                }
            }
            //조직도 툴팁표시형식
            if (AppSettingInfo.TOOLTIP_COMP != m_common.chkCompNm.Checked ||
                AppSettingInfo.TOOLTIP_ID != m_common.chkUserId.Checked ||
                AppSettingInfo.TOOLTIP_NAME != m_common.chkUserNm.Checked ||
                AppSettingInfo.TOOLTIP_TEL != m_common.chkTelNo.Checked ||
                AppSettingInfo.TOOLTIP_MOBILE != m_common.chkHpNo.Checked ||
                AppSettingInfo.TOOLTIP_EMAIL != m_common.chkEmail.Checked)
            {
                // All six flags are written together, and the event is raised once even when
                // several of them changed.
                AppSettingInfo.TOOLTIP_COMP = m_common.chkCompNm.Checked;
                AppSettingInfo.TOOLTIP_ID = m_common.chkUserId.Checked;
                AppSettingInfo.TOOLTIP_NAME = m_common.chkUserNm.Checked;
                AppSettingInfo.TOOLTIP_TEL = m_common.chkTelNo.Checked;
                AppSettingInfo.TOOLTIP_MOBILE = m_common.chkHpNo.Checked;
                AppSettingInfo.TOOLTIP_EMAIL = m_common.chkEmail.Checked;
                if (UserToolTipChange != null)
                {
                    UserToolTipChange();
                }
            }
            //더블클릭
            AppSettingInfo.ORG_MOUSE_DOUBLE_CLICK = m_common.comboSend.SelectIndex - 1;

            // NumericUpDown.Value is a decimal, and the int cast truncates, so 5.7 would store 5.
            AppSettingInfo.ABSENCE_TIME = (int)m_common.numericUpDownAbsence.Value;
            AppSettingInfo.SEARCH_HISTORY_MAX = (int)m_common.numericHistoryMax.Value;
            AppSettingInfo.LOCK_TIME = (int)m_common.numericUpDownLock.Value;

            // Logs both names before comparing, so the log shows an entry even when nothing
            // changed.
            _logger.Info(string.Format("기존 대화명: {0}, 신규 대화명: {1}", UserInfo.MyNickName, m_common.textBoxState.Text));
            // Only a changed nickname updates UserInfo and sends a stateMsg update, so saving
            // without editing it sends nothing.
            if (UserInfo.MyNickName != m_common.textBoxState.Text)
            {
                UserInfo.MyNickName = m_common.textBoxState.Text;
                Common.SendMyState(new ClientStateUpdateObj
                {
                    type = "stateMsg",
                    value = m_common.textBoxState.Text
                });
            }

            // 메신저 자동 실행
            AppSettingInfo.MSG_AUTO_ATTEND = m_common.chkAutoAttend.Checked;
            // 윈도우 실행시 자동 실행
            AppSettingInfo.MSG_AUTO_START = m_common.chkAutoStart.Checked;
            AppSettingInfo.MSG_AUTO_LOGIN = m_common.chkAutoLogin.Checked;
            AppSettingInfo.LINK_OPEN_NEW = m_common.GetSelectedLinkOpenBrowser();

            // SELECT_THEME is written before ThemeAllChange walks the open forms.
            if (AppSettingInfo.SELECT_THEME != m_common.ThemeNm)
            {
                AppSettingInfo.SELECT_THEME = m_common.ThemeNm;
                // 테마 변경
                ThemeAllChange();
            }

            AppSettingInfo.ALARM_OVERLAP = m_Alarm.chkAlarmOverlap.Checked;
            AppSettingInfo.USE_ALARM_SOUND = m_Alarm.chkSound.Checked;

            // 인사카드 or 기관도 표시형식
            if (ChangeOrgShowType != null)
            {
                // With radSeparate checked the handler gets 0; with it unchecked it gets 1.
                ChangeOrgShowType(m_common.radSeparate.Checked == true ? 0 : 1);
            }
            else
            {
                AppSettingInfo.ORG_SHOW_TYPE = m_common.radSeparate.Checked == true ? 0 : 1;
            }

            AppSettingInfo.ALARM_CHAT_DELETE_NOTIFY = m_Alarm.cRadioDelete.Checked;

            // Runs last, after MSG_AUTO_START has been stored above, because it reads that stored
            // flag.
            SetAutoStart();
        }

        /// <summary>
        /// A form that does not implement ITheme is skipped along with all its controls; an ITheme
        /// form is re-themed itself, and then each visible descendant that implements ITheme is
        /// re-themed.
        /// </summary>
        private void ThemeAllChange()
        {
            // The list is snapshotted so the walk never enumerates Application.OpenForms while
            // forms open or close; the settings form and tray icon are left out.
            List<Form> formList =  Application.OpenForms.OfType<Form>().Where(f => !(f is SettingForm) && !(f is TrayIcon)).ToList();
            // The walk runs on the calling UI thread; controls needing marshalling get BeginInvoke,
            // so their theme change runs later on the UI thread, after this method returns.
            foreach(var form in formList)
            {
                if(form is ITheme)
                {
                    (form as ITheme).ChangeTheme();
                    foreach (System.Windows.Forms.Control ctrl in form.Controls)
                    {
                        Apply(ctrl, con => {
                            // Apply still descends into a hidden control's children, and each
                            // child is judged by its own Visible value.
                            if (con.Visible)
                            {
                                ITheme imp = con as ITheme;
                                if (imp != null)
                                {
                                    try
                                    {
                                        if (con.InvokeRequired)
                                        {
                                            con.BeginInvoke(new Action(imp.ChangeTheme));
                                        }
                                        else
                                        {
                                            imp.ChangeTheme();
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failure in one control is logged and the walk goes on.
                                        // Exceptions from BeginInvoke calls happen later, when the
                                        // queued call runs, and are not caught here.
                                        Common.WriteErrorLog("ThemeAllChange", GetType().Name, ex);
                                    }
                                }
                            }
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first walk that runs the action on a control before recursing into its children.
        /// </summary>
        private void Apply(System.Windows.Forms.Control con,Action<System.Windows.Forms.Control> action)
        {
            action(con);
            foreach(System.Windows.Forms.Control child in con.Controls)
            {
                Apply(child, action);
            }
        }

        private void SetAutoStart()
        {
            // Opens the current user's Run key for writing; Windows starts the programs listed
            // there at logon.
            RegistryKey rkApp = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(
                "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);

            if (AppSettingInfo.MSG_AUTO_START)
            {
                // The value is written only when absent, so an existing entry with a different
                // path is left as it is.
                if (!IsStartupItem(rkApp, "BizboxA"))
                {
                    // Points at the launcher executable inside Program.Dir.
                    rkApp.SetValue("BizboxA", System.IO.Path.Combine(Program.Dir, "BizboxALauncher.exe"));
                }
            }
            else if (!AppSettingInfo.MSG_AUTO_START)
            {
                if (IsStartupItem(rkApp, "BizboxA"))
                {
                    // Passing false means a missing value does not throw.
                    rkApp.DeleteValue("BizboxA", false);
                }
            }
        }

        private bool IsStartupItem(RegistryKey rkApp, String projectNm)
        {
            // Checks only whether the value exists, not what path it holds.
            if (rkApp.GetValue(projectNm) == null)
            {
                // The value doesn't exist, the application is not set to run at startup
                return false;
            }
            else
            {
                // The value exists, the application is set to run at startup
                return true;
            }
        }

        /// <summary>
        /// Any mouse button switches tabs, since the button in e is not checked.
        /// </summary>
        private void tabITem_MouseDown(object sender, MouseEventArgs e)
        {
            var tabItem = sender as TabItems.TextTabItem;
            if (tabItem != null)
            {
                TextTabItem_ChangeItems(tabItem);                
            }
        }
    }
}
