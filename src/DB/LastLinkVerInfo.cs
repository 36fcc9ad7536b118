/*
 * Holds the last link version number. The LinkVerInfo property reads it from the setting
 * database's LAST_LINK_VER_INFO entry on first access and keeps it in a static cache.
 */
namespace CysaRex.DB
{
    public class LastLinkVerInfo : DbInfo
    {
        private static LastLinkVerInfo m_linkVerInfo;
        public int LINK_VER { set; get; }
        public static LastLinkVerInfo LinkVerInfo
        {
            get
            {
                // A failed or mistyped lookup leaves the cache null, so every read retries until a
                // record is found.
                if (m_linkVerInfo == null)
                {
                    m_linkVerInfo = DataBase.GetDataInfo("LAST_LINK_VER_INFO", DbSelect.Setting) as LastLinkVerInfo;
                }
                return m_linkVerInfo;
            }
            set
            {
                m_linkVerInfo = value;
            }
        }
    }
}
