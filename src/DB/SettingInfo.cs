/*
 * Holds the user's environment settings, loaded from the Setting store's ENVIRONMENT_SETTING entry
 * on the first read of AppSettingInfo and kept in one static instance. Refresh reloads that
 * instance only once it exists, and SetLangCode maps a short language code to a culture for the
 * calling thread. Several properties repair bad values as they are set or read: the time and
 * history limits fall back to 10, the status message is never null, and the download path falls
 * back to a virtual folder or the Documents folder.
 */
using CysaRex.Service;
using System;
using System.Threading;
using System.Globalization;

namespace CysaRex.DB {
    public class SettingInfo : DbInfo {

        /// <summary>
        /// 환경설정 정보
        /// </summary>
        private static SettingInfo m_appSettingInfo = null;

        /// <summary>
        /// 글로벌
        /// </summary>
        public bool MSG_AUTO_START { get; set; }
        public bool MSG_AUTO_LOGIN { get; set; }
        public bool USE_MSG_PW_SAVE_YN { get; set; }
        public bool MSG_AUTO_ATTEND { get; set; }
        public bool USE_MSG_AUTO_LOGIN_YN { get; set; }
        public bool MSG_ID_SAVE { get; set; }
        public bool MSG_PW_SAVE { get; set; }

        /// <summary>
        /// 알림창
        /// </summary>
        // 채팅  알림창
        public bool ALARM_ENABLE_CHAT { get; set; }
        public bool ALARM_SHOW_CHAT_MINIMIZE { get; set; }
        public bool ALARM_AUTO_HIDE_CHAT { get; set; }
        // 포스트  알림창
        public bool ALARM_ENABLE_POST { get; set; }
        public bool ALWAYS_ON_TOP_POST { get; set; }
        public bool ALARM_AUTO_HIDE_CHECK_POST_RECEIVE { get; set; }
        public bool ALARM_AUTO_HIDE_POST { get; set; }
        public bool HAS_OLD_POST { get; set; } // 과거에 해당했던 포스트에 대한 표시 여부 ex. 과거에는 참조였으나 지금은 그렇지 않은 포스트 확인
        public bool HAS_RECV_POST { get; set; } // 로그인 후 수신된 포스트에 대해서만 표시할지 여부
        public bool HAS_REPLY_INFO { get; set; }
        public bool HAS_REPLY_CLOSE { get; set; }
        // 공통 기능
        public bool ALARM_SOUND_ENABLE { get; set; }
        public int ALARM_SEC { get; set; }

        /// <summary>
        /// 화면설정
        /// </summary>
        public string SELECT_LANG { get; set; }
        public bool SAV_DIR_ENABLE { get; set; }
        public bool POPUP_BTN_ENABLE { get; set; }
        public bool DEPT_MEMBER_CNT_SHOW { get; set; }
        public bool LINK_OPEN_DEF { get; set; }
        public string LINK_OPEN_NEW { get; set; }
        public int ORG_MOUSE_DOUBLE_CLICK { get; set; }
        public int MEMBER_VIEW_MODE_1 { get; set; }
        public int MEMBER_VIEW_MODE_2 { get; set; }
        public int ORG_SHOW_TYPE { get; set; }
        public bool BASIC_PROFILE_ACTIVE { get; set; }

        /// <summary>
        /// 기타설정
        /// </summary>
        private string _chromeBrowserPath;
        /// <summary>
        /// The getter ignores the stored field and calls Common.GetChromePath() on each read, so a
        /// value set here is not what is read back.
        /// </summary>
        public string ChromeBrowserPath
        {
            get
            {
                return Service.Common.GetChromePath();
            }
            set
            {
                _chromeBrowserPath = value;
            }
        }

        private string m_fileDownPath;
        public string FILE_DOWN_PATH
        {
            get
            {
                // An empty or null stored path means a default is used. When VirtualYn is anything
                // but N, null included, that default is Info.MsgInfo.VirtualPath. When it is N, it
                // is a BizboxA folder under the user's Documents folder.
                if (!string.IsNullOrEmpty(m_fileDownPath))
                {
                    return m_fileDownPath;
                }
                else
                {
                    if (Info.MsgInfo.VirtualYn != "N")
                        return Info.MsgInfo.VirtualPath;
                    else
                        return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "BizboxA");
                }
            }
            set
            {
                m_fileDownPath = value;
            }
        }
        public int CHAT_WINDOW_COUNT { get; set; }
        public bool TOOLTIP_EMAIL { get; set; }
        public bool TOOLTIP_MOBILE { get; set; }
        public bool TOOLTIP_TEL { get; set; }
        public bool TOOLTIP_NAME { get; set; }
        public bool TOOLTIP_ID { get; set; }
        public bool TOOLTIP_DEPT { get; set; }
        public bool TOOLTIP_COMP { get; set; }
        public string SELECT_THEME { get; set; }
        public bool ALARM_OVERLAP { get; set; }
        public bool USE_ALARM_SOUND { get; set; }
        private int m_absenceTime = 10;
        public int ABSENCE_TIME
        {
            get
            {
                // A value of zero or less, however it got in, reads as 10, and the fix is written
                // back.
                if (m_absenceTime <= 0)
                {
                    m_absenceTime = 10;
                }
                return m_absenceTime;
            }
            set
            {
                // Setting 0 or -5 stores 10; setting 5 stores 5.
                if (value <= 0)
                {
                    m_absenceTime = 10;
                }
                else
                {
                    m_absenceTime = value;
                }
            }
        }
        private int m_lockTime = 10;
        public int LOCK_TIME
        {
            get
            {
                // Same rule as ABSENCE_TIME: non-positive values read and store as 10.
                if (m_lockTime <= 0)
                {
                    m_lockTime = 10;
                }
                return m_lockTime;
            }
            set
            {
                if (value <= 0)
                {
                    m_lockTime = 10;
                }
                else
                {
                    m_lockTime = value;
                }
            }
        }
        public bool USE_LOCK { get; set; }
        private string _state_msg = "";
        public string STATE_MSG
        {
            get
            {
                if (!string.IsNullOrEmpty(_state_msg))
                {
                    return _state_msg;
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                // Null is stored as string.Empty, so readers never see null.
                if (string.IsNullOrEmpty(value))
                {
                    value = string.Empty;
                }
                _state_msg = value;
            }
        }
        /// <summary>
        /// DefaultValue only describes a default for serializers and designers; it does not set the
        /// property, which starts as null.
        /// </summary>
        [System.ComponentModel.DefaultValue("en")]
        public string SELECTED_LANG { get; set; }
        public int MSG_FONT_SIZE { get; set; }
        public bool ALARM_CHAT_DELETE_NOTIFY { get; set; }

        public bool USE_SEARCH_HISTORY { get; set; }
        private int m_searchHistoryMax = 10;
        public int SEARCH_HISTORY_MAX
        {
            get
            {
                // Same fallback again: zero or less becomes 10 on read and on write, e.g. setting
                // 3 keeps 3 and setting 0 gives 10.
                if (m_searchHistoryMax <= 0)
                {
                    m_searchHistoryMax = 10;
                }
                return m_searchHistoryMax;
            }
            set
            {
                if (value <= 0)
                {
                    m_searchHistoryMax = 10;
                }
                else
                {
                    m_searchHistoryMax = value;
                }
            }
        }

        public static void Refresh() {
            // This reloads only an instance already loaded; when none exists, the next
            // AppSettingInfo read loads it anyway, so nothing is queried early. A load that yields
            // no SettingInfo leaves null, which the getter retries.
            if (m_appSettingInfo != null) {
                m_appSettingInfo = DataBase.GetDataInfo("ENVIRONMENT_SETTING", DbSelect.Setting) as SettingInfo;
            }
        }

        /// <summary>
        /// 다국어
        /// </summary>
        // 다국어 설정값 변경
        public static void SetLangCode(string lang_code) {
            string currCultureName;
            // Any code other than kr, en, jp or cn, null included, falls back to ko-KR, e.g. fr
            // gives Korean.
            switch (lang_code) {
                case "kr":
                    currCultureName = "ko-KR";
                    break;
                case "en":
                    currCultureName = "en-US";
                    break;
                case "jp":
                    currCultureName = "ja-JP";
                    break;
                case "cn":
                    currCultureName = "zh-CN";
                    break;
                default:
                    currCultureName = "ko-KR";
                    break;
            }

            // Both the formatting culture and the UI culture change, and only for the calling
            // thread; other threads keep their cultures.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(currCultureName);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(currCultureName);
        }

        public static SettingInfo AppSettingInfo {
            get {
                // A null load is not cached, so each read retries until the store returns a
                // SettingInfo; the setter can replace the instance or clear it.
                if (m_appSettingInfo == null) {
                    m_appSettingInfo = DataBase.GetDataInfo("ENVIRONMENT_SETTING", DbSelect.Setting) as SettingInfo;
                }
                return m_appSettingInfo;
            }
            set {
                m_appSettingInfo = value;
            }
        }
    }
}
