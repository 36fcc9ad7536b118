/*
 * Describes one room notice: its room, notice id, timestamp, employee sequence, and its folded,
 * never-see and visible flags. AppWinInfo lazily loads a single instance from the setting
 * database's ROOM_NOTICE_INFO entry and caches it statically, so it holds one notice rather than
 * one per room.
 */
namespace CysaRex.DB
{
    public class RoomNoticeInfo : DbInfo
    {
        private static RoomNoticeInfo m_appWinInfo;

        public string ROOM_ID { set; get; }
        public string TIMESTAMP { set; get; }
        public string NOTICE_ID { set; get; }
        public string EMP_SEQ { set; get; }
        public bool IS_FOLD { set; get; }
        public bool NEVER_SEE { set; get; }
        public bool IS_VISIBLE { set; get; }

        public static RoomNoticeInfo AppWinInfo
        {
            get
            {
                if (m_appWinInfo == null)
                {
                    // A null or mistyped result leaves the cache empty, and the lookup repeats on
                    // the next read.
                    m_appWinInfo = DataBase.GetDataInfo("ROOM_NOTICE_INFO", DbSelect.Setting) as RoomNoticeInfo;
                }
                return m_appWinInfo;
            }
            set
            {
                m_appWinInfo = value;
            }
        }
    }
}
