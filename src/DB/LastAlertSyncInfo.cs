/*
 * Holds the time of the last alert sync. The AlertSyncInfo property loads it once from the setting
 * database's LAST_ALERT_SYNC_INFO entry and caches it in a static field.
 */
namespace CysaRex.DB
{
    public class LastAlertSyncInfo : DbInfo
    {
        private static LastAlertSyncInfo m_alertSyncInfo;
        public long LAST_SYNC_TIME { set; get; }
        public static LastAlertSyncInfo AlertSyncInfo
        {
            get
            {
                // If the lookup gives null or another type, the cache stays null, so the next read
                // queries the database again.
                if (m_alertSyncInfo == null)
                {
                    m_alertSyncInfo = DataBase.GetDataInfo("LAST_ALERT_SYNC_INFO", DbSelect.Setting) as LastAlertSyncInfo;
                }
                return m_alertSyncInfo;
            }
            set
            {
                m_alertSyncInfo = value;
            }
        }

    }
}
