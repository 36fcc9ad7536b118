/*
 * Stores settings, search history, chat room bounds and text formats in the local settings SQLite
 * file, and builds the paths and connection strings for it and the org file. A table is described
 * by a type's public read-write properties. CreateTable turns each property name into a column
 * through ToColumn, Insert writes an object with insert or replace, and Select maps result columns
 * back to properties, converting values with ToValue. Methods that touch a table open and dispose
 * their own connection through Open, except InsertTxtFormat, which uses the caller's. Each table
 * is created if absent before use, so no setup call is needed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace CysaRex.DB
{
    /// <summary>
    /// Which database a call works on: the local settings file or the org chart file that the
    /// server sends.
    /// </summary>
    public enum DbSelect
    {
        /// <summary>
        /// DbFile maps Org to ORG_DB_FILE and any other value to SETTING_DB_FILE.
        /// </summary>
        Setting,
        Org
    }

    /// <summary>
    /// What an org chart query returns: Comp, Biz, Dept and ResignedEmp rows, or people (Emp) for
    /// every other kind.
    /// </summary>
    public enum OrgData
    {
        Comp, Biz, Dept, Emp, DeptUsers, Members, OrgEmpList, ResignedEmp,
        RoomPicSearch, PicSearch, EmpSearch, DeptSearch, RoleSearch, MobileSearch, PhoneSearch, MailSearch,
        ChatMemberSearch, RecvList
    }

    /// <summary>
    /// The local SQLite database (settings, last user, window positions, search history, room
    /// notices, text formats) and the org chart database. Each *Info class is a table of the same
    /// columns, created on first use.
    /// </summary>
    public static partial class DataBase
    {
        /// <summary>
        /// Open compares a path's file name with this one to decide whether to add the
        /// LINK_LIST_INFO table, whatever folder the path is in.
        /// </summary>
        public const string SETTING_DB_FILE = "BizboxADbVer1_36.sqlite";
        public const string ORG_DB_FILE = "BizBoxAOrg.sqlite";

        private const string SEARCH_HISTORY_TABLE = "SEARCH_HISTORY_INFO";
        private const string CHAT_ROOMS_TABLE = "CHAT_ROOMS_INFO";

        /// <summary>
        /// Setting keys and the DbInfo class whose single row each one holds.
        /// </summary>
        private static readonly Dictionary<string, string> m_settingKeys = new Dictionary<string, string>
        {
            { "ENVIRONMENT_SETTING", "SettingInfo" },
            { "LAST_USER_INFO", "LastUserInfo" },
            { "LAST_ORG_INFO", "LastOrgInfo" },
            { "LAST_WINDOW_INFO", "LastWinInfo" },
            { "LAST_ALERT_SYNC_INFO", "LastAlertSyncInfo" },
            { "LAST_LINK_VER_INFO", "LastLinkVerInfo" },
            { "ROOM_NOTICE_INFO", "RoomNoticeInfo" },
        };

        /// <summary>
        /// Folder of the local database files.
        /// </summary>
        public static string Dir { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Info.Constant.SQLITE_PATH);

        private static string DbFile(DbSelect select)
        {
            return Path.Combine(Dir, select == DbSelect.Org ? ORG_DB_FILE : SETTING_DB_FILE);
        }

        /// <summary>
        /// Connection string of the selected database.
        /// </summary>
        public static string GetDbPath(DbSelect select)
        {
            return ConnString(DbFile(select));
        }

        private static string ConnString(string path)
        {
            // With the empty password part, the result is "Data source=" plus the path; callers
            // may append more keywords, as the org copy does with FailIfMissing.
            return string.Format("Data source={0}{1}", path, GetEncryptPassword(path));
        }

        private static SQLiteConnection Open(string path)
        {
            // Creating the folder first lets a first run open a new file where the folder does not
            // exist yet; it does nothing when the folder is already there.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            SQLiteConnection conn = new SQLiteConnection(ConnString(path));
            conn.Open();
            if (Path.GetFileName(path) == SETTING_DB_FILE)
            {
                // The menu links that the main window writes and MenuLinkInfo and MenuControl read.
                Execute(conn, "create table if not exists [LINK_LIST_INFO] ([link_seq] TEXT, [link_position] TEXT, [link_kind] TEXT, [link_nm] TEXT, [msg_target] TEXT, [target_url] TEXT, " +
                    "[link_param] TEXT, [encrypt_seq] TEXT, [comp_domain] TEXT, [icon_path] TEXT, [icon_ver] TEXT, [map_key] TEXT, [sub_cnt] INTEGER)");
            }
            return conn;
        }

        /// <summary>
        /// True when the file exists and does not start with the plain SQLite header.
        /// </summary>
        public static bool IsEnCryptDatabase(string path)
        {
            if (!File.Exists(path) || new FileInfo(path).Length == 0)
            {
                return false;
            }
            byte[] header = new byte[16];
            using (FileStream fs = File.OpenRead(path))
            {
                fs.Read(header, 0, header.Length);
            }
            // The first 16 bytes are compared with the 15-character plain header and its closing
            // NUL; any other start returns true.
            return Encoding.ASCII.GetString(header) != "SQLite format 3\0";
        }

        /// <summary>
        /// Password part of a connection string. The databases this program writes are plain, so
        /// there is none; an encrypted file from elsewhere cannot be opened.
        /// </summary>
        public static string GetEncryptPassword(string path)
        {
            return string.Empty;
        }

        #region Settings

        /// <summary>
        /// Reads the row stored under a setting key; when none is stored yet, a new object with the
        /// [DefaultValue]s of its properties.
        /// </summary>
        public static DbInfo GetDataInfo(string key, DbSelect select)
        {
            // The key names both the table and, through m_settingKeys, its row type; a key missing
            // from that map throws before any file is opened.
            Type type = SettingType(key);
            using (SQLiteConnection conn = Open(DbFile(select)))
            {
                CreateTable(conn, key, type, null);
                // Only the first row is read, matching DbInsert, which keeps one row per key.
                DbInfo info = Select(conn, type, string.Format("select * from [{0}] limit 1", key)).FirstOrDefault();
                if (info == null)
                {
                    // The default object is returned but not stored; properties without
                    // [DefaultValue] keep what the constructor gives them.
                    info = (DbInfo)Activator.CreateInstance(type);
                    foreach (PropertyInfo p in Columns(type))
                    {
                        DefaultValueAttribute def = p.GetCustomAttribute<DefaultValueAttribute>();
                        if (def != null)
                        {
                            p.SetValue(info, def.Value);
                        }
                    }
                }
                return info;
            }
        }

        /// <summary>
        /// Stores the current object of a setting key (its App*Info) as the key's only row.
        /// </summary>
        public static void DbInsert(string key, DbSelect select)
        {
            Type type = SettingType(key);
            // The row written is the value of the public static property that the row type
            // declares with its own type; First throws when there is none.
            PropertyInfo current = type.GetProperties(BindingFlags.Public | BindingFlags.Static).First(p => p.PropertyType == type);
            DbInfo info = current.GetValue(null) as DbInfo;
            if (info == null)
            {
                return;
            }
            using (SQLiteConnection conn = Open(DbFile(select)))
            using (SQLiteTransaction tran = conn.BeginTransaction())
            {
                CreateTable(conn, key, type, null);
                // Delete then insert keeps a single row, since setting tables have no primary key;
                // both run in one transaction, so a failed insert keeps the old row.
                Execute(conn, string.Format("delete from [{0}]", key));
                Insert(conn, key, info);
                tran.Commit();
            }
        }

        private static Type SettingType(string key)
        {
            // With throwOnError true, a class name that does not exist in DbInfo's assembly throws
            // rather than returning null.
            return typeof(DbInfo).Assembly.GetType("CysaRex.DB." + m_settingKeys[key], true);
        }

        #endregion

        #region Search history

        public static IEnumerable<SearchHistoryInfo> GetAllSHistoryInfo(string path, SearchHistoryInfo.DSPType displayType, SearchHistoryInfo.SCHType searchType)
        {
            // Oldest first, as DATE is ascending here, unlike GetSHistoryInfoByValue.
            return SelectHistory(path, "DISPLAY_TYPE = @p0 and SEARCH_TYPE = @p1 order by DATE", (int)displayType, (int)searchType);
        }

        /// <summary>
        /// Entries of a kind whose value holds the text (isLike) or equals it, latest or most chosen
        /// first (orderBy "DATE" or "SEL_CNT").
        /// </summary>
        public static IEnumerable<SearchHistoryInfo> GetSHistoryInfoByValue(string path, SearchHistoryInfo.DSPType displayType, SearchHistoryInfo.SCHType searchType, string value, bool isLike, string orderBy)
        {
            // Only these two column names can reach the SQL; any other orderBy, null included,
            // sorts by DATE.
            string order = orderBy == "SEL_CNT" ? "SEL_CNT" : "DATE";
            // The like form puts % on both sides, so "ab" matches "cab" and "abc".
            string match = isLike ? "VALUE like '%' || @p2 || '%'" : "VALUE = @p2";
            // A null value becomes the empty string: with isLike every entry of the kind then
            // matches, otherwise only entries whose value is empty.
            return SelectHistory(path, string.Format("DISPLAY_TYPE = @p0 and SEARCH_TYPE = @p1 and {0} order by {1} desc", match, order), (int)displayType, (int)searchType, value ?? string.Empty);
        }

        public static IEnumerable<SearchHistoryInfo> GetSHistoryInfoByHashCode(string path, string hashCode)
        {
            return SelectHistory(path, "HASH_CODE = @p0", hashCode);
        }

        /// <summary>
        /// Adds the entries; one with a stored hash code replaces the stored one.
        /// </summary>
        public static void InsertSHistory(List<SearchHistoryInfo> list)
        {
            using (SQLiteConnection conn = Open(Path.Combine(Dir, SETTING_DB_FILE)))
            using (SQLiteTransaction tran = conn.BeginTransaction())
            {
                // HashCode is the primary key, so insert or replace swaps out a stored entry with
                // the same hash code; the one transaction stores the whole list or none of it.
                CreateTable(conn, SEARCH_HISTORY_TABLE, typeof(SearchHistoryInfo), "HashCode");
                foreach (SearchHistoryInfo info in list)
                {
                    Insert(conn, SEARCH_HISTORY_TABLE, info);
                }
                tran.Commit();
            }
        }

        /// <summary>
        /// Deletes one entry (its value or person equal to value) or, with isOne false, all
        /// entries of the kind.
        /// </summary>
        public static void DeleteHistoryInfoByCondition(string path, SearchHistoryInfo.DSPType displayType, SearchHistoryInfo.SCHType searchType, bool isOne = false, string value = "")
        {
            // With isOne, the one value is matched against both VALUE and EMP_SEQ, so an entry
            // goes if either column equals it.
            string where = "DISPLAY_TYPE = @p0 and SEARCH_TYPE = @p1" + (isOne ? " and (VALUE = @p2 or EMP_SEQ = @p2)" : string.Empty);
            ExecuteHistory(path, "delete from [" + SEARCH_HISTORY_TABLE + "] where " + where, (int)displayType, (int)searchType, value);
        }

        /// <summary>
        /// Deletes the oldest entry of the kind.
        /// </summary>
        public static void DeleteOldHistoryInfo(string path, SearchHistoryInfo.DSPType displayType, SearchHistoryInfo.SCHType searchType)
        {
            // The subquery picks the rowid of the kind's entry with the lowest DATE; with no
            // entries nothing is deleted, and among equal dates the query does not fix which one
            // goes.
            ExecuteHistory(path, "delete from [" + SEARCH_HISTORY_TABLE + "] where rowid in (select rowid from [" + SEARCH_HISTORY_TABLE
                + "] where DISPLAY_TYPE = @p0 and SEARCH_TYPE = @p1 order by DATE limit 1)", (int)displayType, (int)searchType);
        }

        private static IEnumerable<SearchHistoryInfo> SelectHistory(string path, string where, params object[] args)
        {
            using (SQLiteConnection conn = Open(path))
            {
                // Creating the table first lets a read on a new file return an empty list instead
                // of failing on a missing table.
                CreateTable(conn, SEARCH_HISTORY_TABLE, typeof(SearchHistoryInfo), "HashCode");
                return Select(conn, typeof(SearchHistoryInfo), "select * from [" + SEARCH_HISTORY_TABLE + "] where " + where, args).Cast<SearchHistoryInfo>().ToList();
            }
        }

        private static void ExecuteHistory(string path, string sql, params object[] args)
        {
            using (SQLiteConnection conn = Open(path))
            {
                CreateTable(conn, SEARCH_HISTORY_TABLE, typeof(SearchHistoryInfo), "HashCode");
                Execute(conn, sql, args);
            }
        }

        #endregion

        #region Chat room windows and text formats

        public static void InsertChatRoomLastPos(string roomId, long x, long y, long width, long height)
        {
            using (SQLiteConnection conn = Open(Path.Combine(Dir, SETTING_DB_FILE)))
            {
                CreateTable(conn, CHAT_ROOMS_TABLE, typeof(ChatRoomsInfo), "roomid");
                // roomid is the primary key, so saving a room again overwrites its bounds.
                Insert(conn, CHAT_ROOMS_TABLE, new ChatRoomsInfo { roomid = roomId, x = x, y = y, width = width, height = height });
            }
        }

        /// <summary>
        /// Saved bounds of every room (all) or of the one room.
        /// </summary>
        public static IEnumerable<ChatRoomsInfo> GetChatRoomsWinInfo(bool all, string roomId)
        {
            using (SQLiteConnection conn = Open(Path.Combine(Dir, SETTING_DB_FILE)))
            {
                CreateTable(conn, CHAT_ROOMS_TABLE, typeof(ChatRoomsInfo), "roomid");
                string sql = "select * from [" + CHAT_ROOMS_TABLE + "]" + (all ? string.Empty : " where ROOMID = @p0");
                return Select(conn, typeof(ChatRoomsInfo), sql, roomId).Cast<ChatRoomsInfo>().ToList();
            }
        }

        /// <summary>
        /// Replaces the saved text formats with the list, in its order.
        /// </summary>
        public static void InsertTxtFormat(SQLiteConnection conn, List<string> list)
        {
            // The transaction is begun on the caller's connection, which must already be open; the
            // delete and inserts commit together, so a failure keeps the old list.
            using (SQLiteTransaction tran = conn.BeginTransaction())
            {
                Execute(conn, "create table if not exists [TXT_FORMAT_INFO] ([ORDER_NUM] INTEGER, [TXT] TEXT)");
                Execute(conn, "delete from [TXT_FORMAT_INFO]");
                for (int i = 0; i < list.Count; i++)
                {
                    // The list index becomes ORDER_NUM: ["a", "b"] is stored as (0, "a") and (1,
                    // "b"), the order GetTxtFormatInfo sorts on.
                    Execute(conn, "insert into [TXT_FORMAT_INFO] ([ORDER_NUM], [TXT]) values (@p0, @p1)", i, list[i]);
                }
                tran.Commit();
            }
        }

        public static IEnumerable<string> GetTxtFormatInfo(string key, bool desc)
        {
            using (SQLiteConnection conn = Open(Path.Combine(Dir, SETTING_DB_FILE)))
            {
                // The key is the table name, created empty if absent, so an unknown key yields an
                // empty list.
                Execute(conn, string.Format("create table if not exists [{0}] ([ORDER_NUM] INTEGER, [TXT] TEXT)", key));
                List<string> list = new List<string>();
                using (SQLiteCommand cmd = new SQLiteCommand(string.Format("select [TXT] from [{0}] order by [ORDER_NUM]{1}", key, desc ? " desc" : string.Empty), conn))
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        list.Add(reader.GetString(0));
                    }
                }
                return list;
            }
        }

        #endregion

        #region Table helpers

        /// <summary>
        /// Column of a property: MAIN_START_X stays, SelCnt becomes SEL_CNT.
        /// </summary>
        private static string ToColumn(string name)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                // An underscore goes only where an upper-case letter follows a lower-case one, so
                // EmpSeq gives EMP_SEQ while URLPath gives URLPATH, since L to P is upper to
                // upper.
                if (i > 0 && char.IsUpper(name[i]) && char.IsLower(name[i - 1]))
                {
                    sb.Append('_');
                }
                sb.Append(char.ToUpperInvariant(name[i]));
            }
            return sb.ToString();
        }

        private static IEnumerable<PropertyInfo> Columns(Type type)
        {
            // Only public instance properties with a getter, a setter and no index parameters
            // count; table creation, inserts and row mapping all use this list.
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0);
        }

        private static void CreateTable(SQLiteConnection conn, string table, Type type, string key)
        {
            // A property becomes PRIMARY KEY when its name equals key exactly, case included; null
            // key means no key. An existing table is kept as it is.
            string cols = string.Join(", ", Columns(type).Select(p => string.Format("[{0}] {1}{2}", ToColumn(p.Name), ColumnType(p.PropertyType), p.Name == key ? " PRIMARY KEY" : string.Empty)));
            Execute(conn, string.Format("create table if not exists [{0}] ({1})", table, cols));
        }

        private static string ColumnType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(string)) return "TEXT";
            if (type == typeof(decimal) || type == typeof(double) || type == typeof(float)) return "NUMERIC";
            // Every other type, bool, int and long among them, including their nullable forms, is
            // stored as INTEGER.
            return "INTEGER";
        }

        private static void Insert(SQLiteConnection conn, string table, DbInfo info)
        {
            List<PropertyInfo> props = Columns(info.GetType()).ToList();
            // Names and placeholders come from one property list, so properties A and B give
            // insert or replace into [T] ([A], [B]) values (@p0, @p1), with values in the same
            // order.
            string sql = string.Format("insert or replace into [{0}] ({1}) values ({2})", table,
                string.Join(", ", props.Select(p => "[" + ToColumn(p.Name) + "]")),
                string.Join(", ", props.Select((p, i) => "@p" + i)));
            // With no primary key on the table, nothing is ever replaced, which is why the
            // single-row callers delete first.
            Execute(conn, sql, props.Select(p => p.GetValue(info)).ToArray());
        }

        private static void Execute(SQLiteConnection conn, string sql, params object[] args)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
            {
                AddParams(cmd, args);
                cmd.ExecuteNonQuery();
            }
        }

        private static void AddParams(SQLiteCommand cmd, object[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                // Parameters are named @p0, @p1 and so on in argument order, as the SQL strings
                // expect; a null argument is bound as SQL NULL.
                cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
            }
        }

        /// <summary>
        /// Rows of a query as objects of the type; columns are matched to properties by the alias
        /// given, else by name (SEL_CNT or sel_cnt to SelCnt), and set in column order.
        /// </summary>
        private static List<DbInfo> Select(SQLiteConnection conn, Type type, string sql, params object[] args)
        {
            return Select(conn, type, sql, null, args);
        }

        private static List<DbInfo> Select(SQLiteConnection conn, Type type, string sql, IDictionary<string, string> aliases, params object[] args)
        {
            List<DbInfo> list = new List<DbInfo>();
            // Keyed by each property's upper-case column form; if two properties give the same
            // column, the later one wins.
            Dictionary<string, PropertyInfo> byColumn = new Dictionary<string, PropertyInfo>();
            foreach (PropertyInfo p in Columns(type))
            {
                byColumn[ToColumn(p.Name)] = p;
            }

            using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
            {
                AddParams(cmd, args);
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    PropertyInfo[] props = new PropertyInfo[reader.FieldCount];
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        string name = reader.GetName(i);
                        string alias;
                        // An alias is tried first with the column name lower-cased. With none, or
                        // no such property, the upper-cased name is looked up, so group_seq
                        // reaches GrpSeq through m_orgAliases while emp_seq falls through to
                        // EmpSeq.
                        if (aliases == null || !aliases.TryGetValue(name.ToLowerInvariant(), out alias) || (props[i] = type.GetProperty(alias)) == null)
                        {
                            // A column with no matching property leaves its slot null and is
                            // skipped for every row.
                            byColumn.TryGetValue(name.ToUpperInvariant(), out props[i]);
                        }
                    }

                    while (reader.Read())
                    {
                        DbInfo info = (DbInfo)Activator.CreateInstance(type);
                        for (int i = 0; i < props.Length; i++)
                        {
                            // CanWrite is checked because a property found by alias through
                            // GetProperty may be read-only, unlike those from Columns.
                            if (props[i] != null && props[i].CanWrite)
                            {
                                props[i].SetValue(info, ToValue(reader.GetValue(i), props[i].PropertyType));
                            }
                        }
                        list.Add(info);
                    }
                }
            }
            return list;
        }

        private static object ToValue(object value, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value is DBNull)
            {
                // SQL NULL gives the default of a non-nullable value type (0, false), and null
                // otherwise.
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            }
            if (target == typeof(string))
            {
                return Convert.ToString(value);
            }
            if (target == typeof(bool) && value is string)
            {
                // Text is true only for Y, 1 or true in any case; N, 0, empty or anything else is
                // false.
                return (string)value == "Y" || (string)value == "1" || string.Equals((string)value, "true", StringComparison.OrdinalIgnoreCase);
            }
            if (value is string && string.IsNullOrEmpty((string)value))
            {
                // An empty string for a number gives 0, or null for a nullable type, instead of a
                // failed conversion.
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            }
            // Other values go through Convert.ChangeType: a long 5 read from INTEGER becomes int 5
            // for an int property, and non-numeric text throws.
            return Convert.ChangeType(value, target);
        }

        #endregion
    }
}
