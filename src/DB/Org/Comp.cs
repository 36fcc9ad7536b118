/*
 * Builds SQL for active companies with their names in the user's language, and loads them through
 * DataBase.GetOrgInfo. CompInfo lists the direct children of one parent company. AllCompInfo lists
 * every company that shares an active grouping with one of the login's companies, plus those
 * companies themselves. AllCompSearch then filters that set against a quoted list.
 */
using CysaRex.Service;
using System.Collections.Generic;
using System.Linq;

namespace CysaRex.DB.Org {
    public class Comp : DbInfo {
        public string GroupSeq { get; set; } // DB Table 칼럼
        public string CompSeq { get; set; }
        public bool UserChk { get; set; }
        public string ParentCompSeq { get; set; }
        public string CompName { get; set; }
        public string CompDisplayName { get; set; }

        // 회사 정보
        public static IEnumerable<Comp> CompInfo(string parentComp) {
            return DataBase.GetOrgInfo(OrgData.Comp, SelectQuery(parentComp), DbSelect.Org) as System.Collections.Generic.IEnumerable<Comp>;
        }
        private static string SelectQuery(string parentComp) {
            if (Info.UserInfo.loginInfo == null) {
                return null;
            }
            // Only rows whose parent_comp_seq equals parentComp exactly are returned, ordered by
            // order_num; a null parentComp formats as parent_comp_seq = ''.
            string query = string.Format(@"select c.[group_seq], c.[comp_seq], c.[parent_comp_seq], cm.[comp_name], cm.[comp_display_name]
                                       from t_co_comp c, t_co_comp_multi cm
                                       where c.[use_yn] = 'Y' and c.[parent_comp_seq] = '{0}' and c.[group_seq] = cm.[group_seq] and c.[comp_seq] = cm.[comp_seq] and cm.[lang_code] = '{1}'
                                       order by c.[order_num]", EscapeSql(parentComp), EscapeSql(Info.UserInfo.loginInfo.nativeLangCode));
            return query;
        }

        // 전체 회사 정보
        public static IEnumerable<Comp> AllCompInfo() {
            return DataBase.GetOrgInfo(OrgData.Comp, SelectAllComp(), DbSelect.Org) as System.Collections.Generic.IEnumerable<Comp>;
        }
        private static string SelectAllComp() {
            // Without a login this returns an empty string, not null.
            if (Info.UserInfo.loginInfo == null) {
                return "";
            }
            // For login companies c1 and c2, compStr is 'c1', 'c2' and unionCompStr is union
            // select 'c1' union select 'c2'.
            string compStr = string.Join(", ", Info.UserInfo.loginInfo.companyList.Select(u => @"'" + EscapeSql(u.compSeq) + @"'"));
            string unionCompStr = string.Join(" ", Info.UserInfo.loginInfo.companyList.Select(u => "union select '" + EscapeSql(u.compSeq) + @"'"));
            // The union follows the grouping subquery, so the outer in list holds the grouped
            // companies' comp_seq values plus each login company, even one in no active grouping.
            string query = string.Format(@"select c.[group_seq], c.[comp_seq], c.[parent_comp_seq], cm.[comp_name], cm.[comp_display_name]
                                       from t_co_comp c, t_co_comp_multi cm
                                       where c.[comp_seq] in 
                                       (select gc2.comp_seq
                                       from t_co_groupping_comp gc2
                                       where groupping_seq in 
                                       (select gc.groupping_seq
                                       from t_co_groupping_comp gc join t_co_groupping g on gc.groupping_seq = g.groupping_seq
                                       where gc.comp_seq in ({0}) and gc.use_yn = 'Y' and g.use_yn = 'Y') {1})
                                       and c.[use_yn] = 'Y' and c.[group_seq] = cm.[group_seq] and c.[comp_seq] = cm.[comp_seq] and cm.[lang_code] = '{2}'
                                       order by c.[order_num]", compStr, unionCompStr, EscapeSql(Info.UserInfo.loginInfo.nativeLangCode));
            return query;
        }

        // Companies of the org chart among comps (given as 'c1', 'c2')
        public static List<Comp> AllCompSearch(string comps) {
            // Matching the quoted form keeps c1 from matching inside 'c10': with comps 'c10', c1
            // is dropped and c10 is kept. CompSeq is escaped so it matches an escaped list.
            return AllCompInfo().Where(c => comps.Contains(string.Format("'{0}'", EscapeSql(c.CompSeq)))).ToList();
        }
        // The chart is read straight from the server's file (DataBase.OrgMemSql), which an org
        // refresh swaps whole: there is no client copy of these rows to clear or fill.
        public static void AllCompDelete() {
        }
        public static void AllCompCreate(List<Comp> compList) {
        }
    }
}
