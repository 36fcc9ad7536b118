/*
 * Keeps the members of personal groups in a table of the org database file through OrgLocalTable.
 * AllMyGrpMapInfo reads the members of several groups in one query, and ImportMyGrpMap appends
 * rows.
 */
using System.Collections.Generic;
using System.Linq;

namespace CysaRex.DB.Org
{
    /// <summary>
    /// A member of a personal group (MyGrp), stored in the org database file.
    /// </summary>
    public class MyGrpMap : DbInfo
    {
        private const string TABLE = "t_my_grp_map";

        public string GrpSeq { get; set; }
        public string EmpSeq { get; set; }
        public string DeptSeq { get; set; }

        public static List<MyGrpMap> AllMyGrpMapInfo(List<string> grpSeqs)
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            for (int i = 0; i < grpSeqs.Count; i++)
            {
                param["@g" + i] = grpSeqs[i];
            }
            // One parameter per id, e.g. ["a", "b"] gives "grp_seq in (@g0, @g1)"; an empty list
            // gives "in ()", which SQLite accepts and matches with no row.
            return OrgLocalTable.Read(TABLE, string.Format("grp_seq in ({0})", string.Join(", ", param.Keys)), param,
                r => new MyGrpMap { GrpSeq = OrgLocalTable.Text(r, "grp_seq"), EmpSeq = OrgLocalTable.Text(r, "emp_seq"), DeptSeq = OrgLocalTable.Text(r, "dept_seq") });
        }

        public static void ImportMyGrpMap(List<MyGrpMap> mapList)
        {
            OrgLocalTable.Write(TABLE, new[] { "grp_seq", "emp_seq", "dept_seq" }, mapList.Select(m => new object[] { m.GrpSeq, m.EmpSeq, m.DeptSeq }));
        }
    }
}
