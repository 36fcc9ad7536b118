using CysaRex.DB.Org;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;

namespace CysaRex.DB
{
    /// <summary>
    /// The org chart: the server's file is copied into memory on first use, so the file itself
    /// can be swapped while the program runs; setting OrgMemSql to null makes the next query copy
    /// the file again.
    /// </summary>
    public static partial class DataBase
    {
        private static readonly object m_orgLock = new object();

        /// <summary>
        /// Query columns whose property has another name.
        /// </summary>
        private static readonly Dictionary<string, string> m_orgAliases = new Dictionary<string, string>
        {
            { "birth", "BdayRowData" },
            { "group_seq", "GrpSeq" },
            { "emp_duty", "Duty" },
            { "emp_position", "Position" },
            { "emp_duty_order", "DutyOrder" },
            { "emp_position_order", "PositionOrder" },
            { "out_email_addr", "OutMailAddr" },
            { "display_yn", "BizDisplay" },
            { "member_messenger_display", "MemberDisplay" },
            { "member_messenger", "Member" },
            { "member_orgchart", "OrgMember" },
            { "receiver", "RecvList" },
        };

        public static SQLiteConnection OrgMemSql { get; set; }

        private static SQLiteConnection OrgConnection()
        {
            if (OrgMemSql == null)
            {
                string path = DbFile(DbSelect.Org);
                SQLiteConnection mem = new SQLiteConnection("Data Source=:memory:");
                mem.Open();
                using (SQLiteConnection file = new SQLiteConnection(ConnString(path) + ";FailIfMissing=True"))
                {
                    file.Open();
                    file.BackupDatabase(mem, "main", "main", -1, null, 0);
                }
                OrgMemSql = mem;
            }
            return OrgMemSql;
        }

        /// <summary>
        /// Rows of an org chart query: a List of Comp, Biz, Dept or ResignedEmp, or of Emp for the
        /// other kinds.
        /// </summary>
        public static object GetOrgInfo(OrgData data, string query, DbSelect select)
        {
            System.Type type = data == OrgData.Comp ? typeof(Comp) : data == OrgData.Biz ? typeof(Biz) : data == OrgData.Dept ? typeof(Dept)
                : data == OrgData.ResignedEmp ? typeof(ResignedEmp) : typeof(Emp);
            List<DbInfo> rows = new List<DbInfo>();
            if (!string.IsNullOrEmpty(query))
            {
                lock (m_orgLock)
                {
                    rows = Select(OrgConnection(), type, query, m_orgAliases);
                }
            }
            switch (data)
            {
                case OrgData.Comp: return rows.Cast<Comp>().ToList();
                case OrgData.Biz: return rows.Cast<Biz>().ToList();
                case OrgData.Dept: return rows.Cast<Dept>().ToList();
                case OrgData.ResignedEmp: return rows.Cast<ResignedEmp>().ToList();
                default: return rows.Cast<Emp>().ToList();
            }
        }

        private static bool OrgHasColumn(string table, string column)
        {
            lock (m_orgLock)
            {
                using (SQLiteCommand cmd = new SQLiteCommand(string.Format("pragma table_info([{0}])", table), OrgConnection()))
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        if (string.Equals(reader["name"] as string, column, System.StringComparison.OrdinalIgnoreCase))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Whether the server's business places say if their members show in the messenger.
        /// </summary>
        public static bool IsBizMsgDisplay()
        {
            return OrgHasColumn("t_co_biz", "member_messenger_display");
        }

        /// <summary>
        /// Whether the server's file holds the people's private flag; the people queries read it
        /// when it does.
        /// </summary>
        public static bool IsPrivateYn()
        {
            Emp.UsePrivateYn = OrgHasColumn("t_co_emp", "private_yn");
            return Emp.UsePrivateYn;
        }

        /// <summary>
        /// Whether the server's file holds the members' sort text; the member list is read and
        /// sorted by it when it does.
        /// </summary>
        public static bool IsOrderText()
        {
            Emp.UseOrderText = OrgHasColumn("t_co_emp_dept", "order_text");
            return Emp.UseOrderText;
        }
    }
}
