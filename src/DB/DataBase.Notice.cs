/*
 * Saves and reads one room's notice display state in the settings database, keyed by room id.
 * SaveRoomNoticeInfo replaces the room's row inside a transaction, and GetNoticeInfo maps that row
 * back to a NoticeInfo. Both create ROOM_NOTICE_INFO first, so either may be called first.
 */
using CysaRex.Win_Chat.Control;
using System.Data.SQLite;
using System.IO;
using System.Linq;

namespace CysaRex.DB
{
    /// <summary>
    /// How each room's notice was last shown (folded, hidden for good, visible), one
    /// ROOM_NOTICE_INFO row a room.
    /// </summary>
    public static partial class DataBase
    {
        private const string ROOM_NOTICE_TABLE = "ROOM_NOTICE_INFO";

        public static void SaveRoomNoticeInfo(string roomId, NoticeInfo notice)
        {
            using (SQLiteConnection conn = Open(Path.Combine(Dir, SETTING_DB_FILE)))
            using (SQLiteTransaction tran = conn.BeginTransaction())
            {
                CreateTable(conn, ROOM_NOTICE_TABLE, typeof(RoomNoticeInfo), null);
                // Deleting the room's row before inserting keeps one row per room, since this
                // table has no primary key for insert or replace to match on.
                Execute(conn, "delete from [" + ROOM_NOTICE_TABLE + "] where ROOM_ID = @p0", roomId);
                Insert(conn, ROOM_NOTICE_TABLE, new RoomNoticeInfo
                {
                    ROOM_ID = roomId,
                    TIMESTAMP = notice.TimeStamp,
                    NOTICE_ID = notice.NoticeId,
                    EMP_SEQ = notice.EmpSeq,
                    IS_FOLD = notice.IsFold,
                    NEVER_SEE = notice.NeverSee,
                    IS_VISIBLE = notice.IsVisible
                });
                // Without the commit, disposing the transaction undoes both the delete and the
                // insert, so a failed save leaves the old row.
                tran.Commit();
            }
        }

        /// <summary>
        /// The stored state of the room's notice, or null.
        /// </summary>
        public static NoticeInfo GetNoticeInfo(string roomId)
        {
            using (SQLiteConnection conn = Open(Path.Combine(Dir, SETTING_DB_FILE)))
            {
                CreateTable(conn, ROOM_NOTICE_TABLE, typeof(RoomNoticeInfo), null);
                RoomNoticeInfo row = Select(conn, typeof(RoomNoticeInfo), "select * from [" + ROOM_NOTICE_TABLE + "] where ROOM_ID = @p0", roomId).Cast<RoomNoticeInfo>().FirstOrDefault();
                if (row == null)
                {
                    // A room that was never saved reads as null, not as default flags.
                    return null;
                }
                return new NoticeInfo { NoticeId = row.NOTICE_ID, TimeStamp = row.TIMESTAMP, IsFold = row.IS_FOLD, NeverSee = row.NEVER_SEE, IsVisible = row.IS_VISIBLE };
            }
        }
    }
}
