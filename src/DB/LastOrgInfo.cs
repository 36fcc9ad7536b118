/*
 * Holds the stored org update time, read from the Setting store's LAST_ORG_INFO entry on first
 * access and cached statically until the setter replaces it.
 */
using CysaRex.Service;

namespace CysaRex.DB {
    public class LastOrgInfo : DbInfo {
        public string ORG_UPDATE_DATE_TIME { get; set; }

        private static LastOrgInfo m_appOrgInfo = null;

        public static LastOrgInfo AppOrgInfo {
            get {
                if (m_appOrgInfo == null) {
                    m_appOrgInfo = DataBase.GetDataInfo("LAST_ORG_INFO", DbSelect.Setting) as LastOrgInfo;
                }
                return m_appOrgInfo;
            }
            set {
                m_appOrgInfo = value;
            }
        }
    }
}
