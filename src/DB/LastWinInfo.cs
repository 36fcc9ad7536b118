/*
 * Keeps the last saved sizes and positions of the messenger main window, the chat window, the
 * large post box and the small post list, plus the expanded height of the organization user list.
 * AppWinInfo loads these once from the setting database's LAST_WINDOW_INFO entry and caches them
 * statically. Assigning AppWinInfo replaces that cache for later readers.
 */
namespace CysaRex.DB
{
    public class LastWinInfo : DbInfo
    {
        private static LastWinInfo m_appWinInfo;

        //Messenger
        public int      MAIN_START_X { set; get; }
        public int      MAIN_START_Y { set; get; }
        public int      MAIN_WIDTH { set; get; }
        public int      MAIN_HEIGHT { set; get; }

        /// <summary>
        /// The chat window keeps only a size here, with no start position.
        /// </summary>
        public int      CHAT_WIDTH { set; get; }
        public int      CHAT_HEIGHT { set; get; }

        //PostBoxLarge
        public int      POST_BOX_WIDTH { set; get; }
        public int      POST_BOX_HEIGHT { set; get; }
        public int      POST_BOX_START_X { set; get; }
        public int      POST_BOX_START_Y { set; get; }

        //PostListSmall
        public int      POST_WIDTH { set; get; }
        public int      POST_HEIGHT { set; get; }
        public int      POST_START_X { set; get; }
        public int      POST_START_Y { set; get; }

        // 로컬에 저장할 조직사용자 창 확대 높이값
        public int      ORG_USER_LIST_HEIGHT { set; get; }


        public static LastWinInfo AppWinInfo
        {
            get
            {
                if (m_appWinInfo == null)
                {
                    // The as cast yields null when the stored record is missing or of another
                    // type; the cache then stays null and the next read queries again.
                    m_appWinInfo = DataBase.GetDataInfo("LAST_WINDOW_INFO", DbSelect.Setting) as LastWinInfo;
                }
                return m_appWinInfo;
            }
            set
            {
                // Assigning null clears the cache, so the next read reloads from the database.
                m_appWinInfo = value;
            }
        }
    }
}
