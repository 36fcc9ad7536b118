/*
 * Reads and writes client-side tables of the org database file, opening one SQLite connection per
 * call. Read maps each result row through the caller's delegate, Write creates the table on demand
 * and inserts all rows in one transaction, and Text turns a column value into a string or null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;

namespace CysaRex.DB.Org
{
    /// <summary>
    /// Tables that the client keeps in the org database file beside the server's tables
    /// (favourites, personal groups and their members). A table is created on the first write of
    /// rows; reading one that does not exist yet, or a file that is not there, gives no rows.
    /// </summary>
    internal static class OrgLocalTable
    {
        private static string FilePath
        {
            get { return Path.Combine(DataBase.Dir, DataBase.ORG_DB_FILE); }
        }

        public static List<T> Read<T>(string table, string where, Dictionary<string, object> param, Func<IDataRecord, T> map)
        {
            List<T> rows = new List<T>();
            // Without the file there is nothing to read, so the empty list is returned before any
            // connection opens.
            if (!File.Exists(FilePath))
            {
                return rows;
            }
            using (SQLiteConnection conn = new SQLiteConnection(DataBase.GetDbPath(DbSelect.Org)))
            {
                conn.Open();
                // A select on a missing table would throw, so the table's presence is checked in
                // sqlite_master first.
                using (SQLiteCommand check = new SQLiteCommand("select count(*) from sqlite_master where type = 'table' and name = @name", conn))
                {
                    check.Parameters.AddWithValue("@name", table);
                    if (Convert.ToInt32(check.ExecuteScalar()) == 0)
                    {
                        return rows;
                    }
                }
                // The table name and where text are spliced into the SQL; only values go through
                // param, whose keys must match the names used in where.
                using (SQLiteCommand cmd = new SQLiteCommand(string.Format("select * from [{0}] where {1}", table, where), conn))
                {
                    foreach (KeyValuePair<string, object> p in param)
                    {
                        cmd.Parameters.AddWithValue(p.Key, p.Value);
                    }
                    using (SQLiteDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // map gets the live reader, so it must copy values out before the next
                            // Read.
                            rows.Add(map(reader));
                        }
                    }
                }
            }
            return rows;
        }

        /// <summary>
        /// columns[i] takes row[i] of each row.
        /// </summary>
        public static void Write(string table, string[] columns, IEnumerable<object[]> rows)
        {
            // An empty set neither opens a connection nor creates the table.
            if (!rows.Any())
            {
                return;
            }
            using (SQLiteConnection conn = new SQLiteConnection(DataBase.GetDbPath(DbSelect.Org)))
            {
                conn.Open();
                // The create and every insert commit together; an exception before Commit disposes
                // the transaction and rolls them all back.
                using (SQLiteTransaction tran = conn.BeginTransaction())
                {
                    using (SQLiteCommand create = new SQLiteCommand(string.Format("create table if not exists [{0}] ([{1}])", table, string.Join("], [", columns)), conn))
                    {
                        create.ExecuteNonQuery();
                    }
                    string[] names = Array.ConvertAll(columns, c => "@" + c);
                    using (SQLiteCommand insert = new SQLiteCommand(string.Format("insert into [{0}] ([{1}]) values ({2})", table, string.Join("], [", columns), string.Join(", ", names)), conn))
                    {
                        foreach (object[] row in rows)
                        {
                            // One command serves every row, so its values are cleared and bound
                            // again each time, e.g. column emp_seq binds as @emp_seq.
                            insert.Parameters.Clear();
                            for (int i = 0; i < names.Length; i++)
                            {
                                insert.Parameters.AddWithValue(names[i], row[i] ?? DBNull.Value);
                            }
                            insert.ExecuteNonQuery();
                        }
                    }
                    tran.Commit();
                }
            }
        }

        public static string Text(IDataRecord r, string column)
        {
            object v = r[column];
            // SQL NULL becomes null and any other value its string form, e.g. an integer 3 gives
            // "3".
            return v == DBNull.Value ? null : Convert.ToString(v);
        }
    }
}
