using System.Collections.Generic;
using System.Linq;

namespace CysaRex.DB.Org
{
    /// <summary>
    /// A person that a user keeps among the favourites, stored in the org database file.
    /// </summary>
    public class Fav : DbInfo
    {
        private const string TABLE = "t_my_fav";

        public string EmpSeq { get; set; }
        public string FavEmpSeq { get; set; }

        public static List<Fav> FavInfo(string empSeq)
        {
            return OrgLocalTable.Read(TABLE, "emp_seq = @emp", new Dictionary<string, object> { { "@emp", empSeq } },
                r => new Fav { EmpSeq = OrgLocalTable.Text(r, "emp_seq"), FavEmpSeq = OrgLocalTable.Text(r, "fav_emp_seq") });
        }

        public static void FavCreate(List<Fav> favList)
        {
            OrgLocalTable.Write(TABLE, new[] { "emp_seq", "fav_emp_seq" }, favList.Select(f => new object[] { f.EmpSeq, f.FavEmpSeq }));
        }
    }
}
