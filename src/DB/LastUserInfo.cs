/*
 * Holds the last login details (native value, login and mobile ids, password), read from the
 * Setting store's LAST_USER_INFO entry on first access and cached statically until the setter
 * replaces it.
 */
using CysaRex.Service;

namespace CysaRex.DB {
    public class LastUserInfo : DbInfo {
        public string LAST_NATIVE { get; set; }
        public string LAST_LOGIN_ID { get; set; }
        public string LAST_MOBILE_ID { get; set; }
        public string LAST_PASSWORD { get; set; }

        /// <summary>
        /// 사용자 정보
        /// </summary>
        private static LastUserInfo m_appUserInfo = null;

        public static LastUserInfo AppUserInfo {
            get {
                // A null load, including a result of another type, is not cached, so the next read
                // queries again.
                if (m_appUserInfo == null) {
                    m_appUserInfo = DataBase.GetDataInfo("LAST_USER_INFO", DbSelect.Setting) as LastUserInfo;
                }
                return m_appUserInfo;
            }
            set {
                m_appUserInfo = value;
            }
        }
    }
}
