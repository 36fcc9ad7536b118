/*
 * Keeps a user's personal groups in a table of the org database file through OrgLocalTable.
 * AllMyGrpInfo reads one user's rows sorted by order_num, ImportMyGrp appends rows, and MyGrpMap
 * rows hold each group's members by GrpSeq.
 */
using System.Collections.Generic;
using System.Linq;

namespace CysaRex.DB.Org
{
    /// <summary>
    /// A personal group of a user, stored in the org database file; its members are MyGrpMap rows.
    /// </summary>
    public class MyGrp : DbInfo
    {
        private const string TABLE = "t_my_grp";

        public string EmpSeq { get; set; }
        public string GrpSeq { get; set; }
        public string GrpName { get; set; }
        public string OrderNum { get; set; }

        public static List<MyGrp> AllMyGrpInfo(string empSeq)
        {
            // Read appends this text after "where", so the order by clause rides inside it.
            return OrgLocalTable.Read(TABLE, "emp_seq = @emp order by order_num", new Dictionary<string, object> { { "@emp", empSeq } },
                r => new MyGrp
                {
                    EmpSeq = OrgLocalTable.Text(r, "emp_seq"),
                    GrpSeq = OrgLocalTable.Text(r, "grp_seq"),
                    GrpName = OrgLocalTable.Text(r, "grp_name"),
                    OrderNum = OrgLocalTable.Text(r, "order_num")
                });
        }

        public static void ImportMyGrp(List<MyGrp> grpList)
        {
            // Rows are only inserted, so importing the same group twice stores it twice.
            OrgLocalTable.Write(TABLE, new[] { "emp_seq", "grp_seq", "grp_name", "order_num" }, grpList.Select(g => new object[] { g.EmpSeq, g.GrpSeq, g.GrpName, g.OrderNum }));
        }
    }
}
