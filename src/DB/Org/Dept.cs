/*
 * Builds SQL for departments that are active, displayed and have ea_yn other than Y, with names in
 * the user's language, and loads them through DataBase.GetOrgInfo. DeptInfo can narrow by business
 * place and parent department. AllDeptInfo takes a quoted company list, and AllDeptSearch derives
 * that list from Biz rows and keeps only departments of those business places.
 */
using CysaRex.Service;
using System.Collections.Generic;
using System.Linq;

namespace CysaRex.DB.Org {
    public class Dept : DbInfo { /** 부서 DB 정보 */
        public string CompSeq { get; set; } // DB Table 칼럼
        public string BizSeq { get; set; }
        public string DeptSeq { get; set; }
        public string DeptName { get; set; }
        public string ParentDeptSeq { get; set; }
        public decimal Member { get; set; }
        public decimal OrgMember { get; set; }
        public decimal MemberDisplay { get; set; }

        // 사업장별 부서 정보
        public static IEnumerable<Dept> DeptInfo(string bizSeq = "", string parentSeq = "")
        {
            return DataBase.GetOrgInfo(OrgData.Dept, SelectQuery(bizSeq, parentSeq), DbSelect.Org) as IEnumerable<Dept>;
        }

        private static string SelectQuery(string bizSeq, string parentSeq)
        {
            // Without a login no SQL is built and null is passed on.
            if (Info.UserInfo.loginInfo == null)
            {
                return null;
            }
            // Both {0} and {1} are added only when bizSeq is non-empty, so parentSeq alone filters
            // nothing; with bizSeq b1 and an empty parentSeq the query asks for parent_dept_seq =
            // ''.
            string query = string.Format(@"select d.[comp_seq], d.[biz_seq], d.[dept_seq], d.[parent_dept_seq], d.[member_orgchart], d.[member_messenger], d.[member_messenger_display], dm.[dept_name]
                                       from t_co_dept d, t_co_dept_multi dm
                                       where {0} d.[use_yn] = 'Y' and d.[display_yn] = 'Y' and d.[dept_seq] = dm.[dept_seq] and {1}dm.[lang_code]='{2}' and d.[ea_yn] != 'Y'
                                       order by d.[order_num]"
                                       , (string.IsNullOrEmpty(bizSeq) ? string.Empty : string.Format("d.[biz_seq] = '{0}' and ", EscapeSql(bizSeq)))
                                       , string.IsNullOrEmpty(bizSeq) ? string.Empty : string.Format("d.[parent_dept_seq] = '{0}' and ", EscapeSql(parentSeq))
                                       , EscapeSql(Info.UserInfo.loginInfo.nativeLangCode));
            return query;
        }

        // 전체 부서 정보
        public static IEnumerable<Dept> AllDeptInfo(string comps) {
            return DataBase.GetOrgInfo(OrgData.Dept, SelectAllDept(comps), DbSelect.Org) as IEnumerable<Dept>;
        }
        private static string SelectAllDept(string comps) {
            if (Info.UserInfo.loginInfo == null) {
                return "";
            }
            // {1} is comps inserted as given, so it must already be quoted and escaped, e.g. 'c1',
            // 'c2'.
            string query = string.Format(@"select d.[comp_seq], d.[biz_seq], d.[dept_seq], d.[parent_dept_seq], d.[member_orgchart], d.[member_messenger], d.[member_messenger_display], dm.[dept_name]
                                   from t_co_dept d, t_co_dept_multi dm
                                   where d.[comp_seq] in ({1}) and d.[use_yn] = 'Y' and d.[display_yn] = 'Y' and d.[dept_seq] = dm.[dept_seq] and dm.[lang_code]='{0}' and d.[ea_yn] != 'Y'
                                   order by d.[order_num]", EscapeSql(Info.UserInfo.loginInfo.nativeLangCode), comps);
            return query;
        }

        // Departments of the org chart business places
        public static List<Dept> AllDeptSearch(List<Biz> bizList) {
            // Company literals are deduplicated: businesses (c1,b1), (c1,b2) and (c2,b3) give
            // 'c1', 'c2'.
            string comps = string.Join(", ", bizList.Select(b => string.Format("'{0}'", EscapeSql(b.CompSeq))).Distinct());
            // The query returns every department of those companies; this keeps only those whose
            // BizSeq is in bizList, dropping other business places of the same company.
            return AllDeptInfo(comps).Where(d => bizList.Any(b => b.BizSeq == d.BizSeq)).ToList();
        }
        // The chart is read straight from the server's file (DataBase.OrgMemSql), which an org
        // refresh swaps whole: there is no client copy of these rows to clear or fill.
        public static void AllDeptDelete() {
        }
        public static void AllDeptCreate(List<Dept> deptList) {
        }
    }
}
