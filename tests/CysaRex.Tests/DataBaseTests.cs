/*
 * Tests the local settings database through DataBase's static methods: menu links on a database
 * that does not exist yet, search history counting and pruning, chat window bounds, text formats,
 * and the check for an encrypted file. xUnit builds a new instance for each test, so each test
 * gets its own temporary folder, set as DataBase.Dir in the constructor. Dispose clears the cached
 * LastUserInfo and LastWinInfo and deletes the folder, so no test sees another test's files or
 * cached rows.
 */
using CysaRex.DB;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Xunit;

namespace CysaRex.Tests
{
    public partial class DataBaseTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance, written as 32 hex digits, keeps each test's folder apart.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "dbtest_" + Guid.NewGuid().ToString("N"));

        public DataBaseTests()
        {
            DataBase.Dir = m_dir;
        }

        public void Dispose()
        {
            // These statics cache rows read from files in this folder. Clearing them makes the
            // next test read its own database.
            LastUserInfo.AppUserInfo = null;
            LastWinInfo.AppWinInfo = null;
            if (Directory.Exists(m_dir))
            {
                Directory.Delete(m_dir, true);
            }
        }

        private string DbFile
        {
            // The local database file inside DataBase.Dir. It is passed to the methods that take a
            // file path.
            get { return Path.Combine(DataBase.Dir, "BizboxADbVer1_36.sqlite"); }
        }

        [Fact]
        public void MenuLinksReadFromAFreshLocalDatabaseAsTheLoginDoes()
        {
            // Before any local database exists, the login reads no links instead of failing.
            Info.MenuLinkInfo.LinksInfo();

            LastUserInfo.AppUserInfo = null;
            // Reading the property after setting it to null gives an object rather than throwing,
            // and a fresh one has no last login id.
            Assert.Null(LastUserInfo.AppUserInfo.LAST_LOGIN_ID);

            // LoginForm's background login reads the links the main window stored (none yet).
            Info.MenuLinkInfo.LinksInfo();
            Assert.Empty(Info.MenuLinkInfo.GetMsgMenuList());
        }

        /// <summary>
        /// Every entry is display type TSAY, search type TSC, with a select count of 1, unless a
        /// test changes it.
        /// </summary>
        private static SearchHistoryInfo History(string value, long date, string hash)
        {
            return new SearchHistoryInfo
            {
                DisplayType = (int)SearchHistoryInfo.DSPType.TSAY,
                SearchType = (int)SearchHistoryInfo.SCHType.TSC,
                Value = value,
                Date = date,
                HashCode = hash,
                SelCnt = 1
            };
        }

        [Fact]
        public void SearchHistoryIsCountedFoundAndPruned()
        {
            var dsp = SearchHistoryInfo.DSPType.TSAY;
            var sch = SearchHistoryInfo.SCHType.TSC;
            // Dates 1, 2 and 3 fix the order for the date sort and the pruning below.
            DataBase.InsertSHistory(new List<SearchHistoryInfo> { History("report", 1, "a"), History("budget", 2, "b"), History("report 2", 3, "c") });
            SearchHistoryInfo otherKind = History("other kind", 4, "d");
            otherKind.SearchType = (int)SearchHistoryInfo.SCHType.TSS;
            DataBase.InsertSHistory(new List<SearchHistoryInfo> { otherKind });
            SearchHistoryInfo again = DataBase.GetSHistoryInfoByHashCode(DbFile, "b").Single();
            again.SelCnt += 1;
            // Same hash "b" with the count raised to 2. The list below still has three entries, so
            // this updates the row instead of adding one.
            DataBase.InsertSHistory(new List<SearchHistoryInfo> { again });

            Assert.Equal(new[] { "report", "budget", "report 2" }, DataBase.GetAllSHistoryInfo(DbFile, dsp, sch).Select(h => h.Value));
            // Only values containing "rep" match, and with true the newer date (3) comes before
            // date 1.
            Assert.Equal(new[] { "report 2", "report" }, DataBase.GetSHistoryInfoByValue(DbFile, dsp, sch, "rep", true, "DATE").Select(h => h.Value));
            // An empty value matches all. Sorting by SEL_CNT puts "budget" first, with its count
            // of 2.
            Assert.Equal("budget", DataBase.GetSHistoryInfoByValue(DbFile, dsp, sch, "", true, "SEL_CNT").First().Value);

            DataBase.DeleteOldHistoryInfo(DbFile, dsp, sch);
            // Pruning dropped "report", the entry with the oldest date (1).
            Assert.Equal(new[] { "budget", "report 2" }, DataBase.GetAllSHistoryInfo(DbFile, dsp, sch).Select(h => h.Value));

            DataBase.DeleteHistoryInfoByCondition(DbFile, dsp, sch, true, "budget");
            Assert.Equal("report 2", DataBase.GetAllSHistoryInfo(DbFile, dsp, sch).Single().Value);
            DataBase.DeleteHistoryInfoByCondition(DbFile, dsp, sch);
            Assert.Empty(DataBase.GetAllSHistoryInfo(DbFile, dsp, sch));
            // The TSS entry with hash "d" survives, because both deletes were limited to TSAY and
            // TSC.
            Assert.Single(DataBase.GetSHistoryInfoByHashCode(DbFile, "d"));
        }

        [Fact]
        public void ChatWindowBoundsAreKeptPerRoom()
        {
            DataBase.InsertChatRoomLastPos("r1", 10, 20, 300, 400);
            DataBase.InsertChatRoomLastPos("r2", 1, 2, 3, 4);
            // A second insert for r1 replaces its bounds, so r1 holds the later values and only
            // two rooms exist.
            DataBase.InsertChatRoomLastPos("r1", 11, 21, 310, 410);

            ChatRoomsInfo r1 = DataBase.GetChatRoomsWinInfo(false, "r1").Single();
            Assert.Equal(new long[] { 11, 21, 310, 410 }, new[] { r1.x, r1.y, r1.width, r1.height });
            Assert.Equal(2, DataBase.GetChatRoomsWinInfo(true, null).Count());
        }

        [Fact]
        public void TextFormatsAreReplacedInOrder()
        {
            using (var conn = new SQLiteConnection(DataBase.GetDbPath(DbSelect.Setting)))
            {
                // SQLite cannot create the file unless its folder exists, so the folder is made
                // before Open.
                Directory.CreateDirectory(m_dir);
                conn.Open();
                DataBase.InsertTxtFormat(conn, new List<string> { "a", "b", "c" });
                DataBase.InsertTxtFormat(conn, new List<string> { "z", "y" });
            }
            // The second list replaces the first and keeps its given order.
            Assert.Equal(new[] { "z", "y" }, DataBase.GetTxtFormatInfo("TXT_FORMAT_INFO", false));
        }

        [Fact]
        public void OnlyFilesWithoutThePlainHeaderCountAsEncrypted()
        {
            // Creates DbFile through a normal write, so it is a plain, unencrypted database.
            DataBase.InsertChatRoomLastPos("r1", 1, 1, 1, 1);
            Assert.False(DataBase.IsEnCryptDatabase(DbFile));
            // A file that does not exist does not count as encrypted.
            Assert.False(DataBase.IsEnCryptDatabase(Path.Combine(m_dir, "none.sqlite")));

            string other = Path.Combine(m_dir, "enc.sqlite");
            // The first byte is 0, so the file does not start like a plain database.
            File.WriteAllBytes(other, Enumerable.Range(0, 64).Select(i => (byte)(i * 7)).ToArray());
            Assert.True(DataBase.IsEnCryptDatabase(other));
        }
    }
}
