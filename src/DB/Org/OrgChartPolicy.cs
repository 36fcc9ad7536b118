using System.Linq;

namespace CysaRex.DB.Org {
    /// <summary>
    /// Which companies the org chart shows: those grouped with the login user's companies.
    /// </summary>
    public static class OrgChartPolicy {
        /// <summary>
        /// The companies as a list for an "in (...)" condition, e.g. 'c1', 'c2'.
        /// </summary>
        public static string GetOrgChartCondition() {
            return string.Join(", ", Comp.AllCompInfo().Select(c => string.Format("'{0}'", c.CompSeq.Replace("'", "''"))));
        }
    }
}
