/*
 * Builds SQL for active business places joined to their names in the logged-in user's language,
 * and loads the rows through DataBase.GetOrgInfo. BizInfo narrows to one company or to none.
 * AllBizInfo takes a prebuilt quoted company list, and AllBizSearch builds that list from Comp
 * rows. Both queries need a logged-in user; without one the builders return null or an empty
 * string instead of SQL.
 */
using CysaRex.Service;
using System.Collections.Generic;
using System.Linq;

namespace CysaRex.DB.Org {
    public class Biz : DbInfo {
        public string CompSeq { get; set; } // DB Table 칼럼
        public string BizSeq { get; set; }
        public string BizName { get; set; }
        public bool BizDisplay { get; set; }
        public decimal MemberDisplay { get; set; }

        // 사업장 정보
        public static IEnumerable<Biz> BizInfo(string selComp = "") {
            return DataBase.GetOrgInfo(OrgData.Biz, SelectQuery(selComp), DbSelect.Org) as IEnumerable<Biz>;
        }
        private static string SelectQuery(string selComp) {
            if (Info.UserInfo.loginInfo == null) {
                return null;
            }
            // {0} adds a company filter only for a non-empty selComp, e.g. c1 gives b.[comp_seq] =
            // 'c1' and; {1} is the language code; {2} adds member_messenger_display only when
            // DataBase.IsBizMsgDisplay() is true.
            string query = string.Format(@"select b.[comp_seq], b.[biz_seq], b.[display_yn], bm.[biz_name] {2}
                                       from t_co_biz b, t_co_biz_multi bm
                                       where {0}b.[use_yn] = 'Y' and b.[biz_seq] = bm.[biz_seq] and bm.[lang_code] = '{1}'
                                       order by b.[order_num]", (string.IsNullOrEmpty(selComp) ? string.Empty : string.Format("b.[comp_seq] = '{0}' and ", EscapeSql(selComp))), EscapeSql(Info.UserInfo.loginInfo.nativeLangCode),DataBase.IsBizMsgDisplay() ? ", b.[member_messenger_display] " : string.Empty);
            return query;
        }

        // 전체 사업장 정보
        public static IEnumerable<Biz> AllBizInfo(string comps) {
            return DataBase.GetOrgInfo(OrgData.Biz, SelectAllBiz(comps), DbSelect.Org) as IEnumerable<Biz>;
        }
        private static string SelectAllBiz(string comps) {
            if (Info.UserInfo.loginInfo == null) {
                return "";
            }
            // comps goes inside in (...) as given, so callers pass already quoted, escaped
            // literals such as 'c1', 'c2'.
            string query = string.Format(@"select b.[comp_seq], b.[biz_seq], bm.[biz_name], b.[display_yn] {2}
                                       from t_co_biz b, t_co_biz_multi bm
                                       where b.[comp_seq] in ({1}) and b.[use_yn] = 'Y' and b.[biz_seq] = bm.[biz_seq] and bm.[lang_code] = '{0}'
                                       order by b.[order_num]", EscapeSql(Info.UserInfo.loginInfo.nativeLangCode), comps, DataBase.IsBizMsgDisplay() ? ", b.[member_messenger_display] " : string.Empty);
            return query;
        }

        // Business places of the org chart companies
        public static List<Biz> AllBizSearch(List<Comp> compList) {
            // Two companies c1 and c2 become the list 'c1', 'c2' for SelectAllBiz.
            return AllBizInfo(string.Join(", ", compList.Select(c => string.Format("'{0}'", EscapeSql(c.CompSeq))))).ToList();
        }
        // The chart is read straight from the server's file (DataBase.OrgMemSql), which an org
        // refresh swaps whole: there is no client copy of these rows to clear or fill.
        public static void AllBizDelete() {
        }
        public static void AllBizCreate(List<Biz> bizList) {
        }
    }
}
