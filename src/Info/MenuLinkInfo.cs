/*
 * Loads the rows of LINK_LIST_INFO from a local SQLite database into MsgMenuLink objects, keeps
 * them in the static m_listLinks and turns each row's msg_target into the four Use flags.
 * LinksInfo is the entry point. It calls GetMsgMenuList, substitutes an empty list when that
 * returns null, then runs CheckOpt over the stored list. The flags therefore mean something only
 * after LinksInfo has run.
 */
using CysaRex.Service.ResponseService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Data;
using CysaRex.DB;
using System.IO;

namespace CysaRex.Info
{
    public class MenuLinkInfo
    {
        /// <summary>
        /// Filled by LinksInfo and null until then; CheckOpt iterates it directly.
        /// </summary>
        public static List<MsgMenuLink> m_listLinks;
        // 문자 메시지 보내기
        public static bool UseSMS { get; set; }
        // 쪽지 보내기
        public static bool UseMail { get; set; }
        // 매뉴얼 보기
        public static bool UseManual { get; set; }
        // 자동출석
        public static bool UseAttend { get; set; }

        public static void LinksInfo()
        {
            // GetMsgMenuList returns null on any failure, which is taken as an empty list here.
            m_listLinks = (GetMsgMenuList() ?? Enumerable.Empty<MsgMenuLink>()).ToList();

            CheckOpt();
        }

        /// <summary>
        /// Compares each row's msg_target, lowercased, with four names; "attend1" maps to
        /// UseAttend. Flags are only ever set to true here, so a name absent from the table leaves
        /// its flag as it was. Example: targets "SMS" and "Mail" set UseSMS and UseMail and leave
        /// the other two untouched.
        /// </summary>
        private static void CheckOpt()
        {
            foreach(MsgMenuLink link in m_listLinks)
            {
                 if (link.msgTarget.ToLower() == "sms")
                    UseSMS = true;
                else if (link.msgTarget.ToLower() == "attend1")
                    UseAttend = true;
                else if (link.msgTarget.ToLower() == "mail")
                    UseMail = true;
                else if (link.msgTarget.ToLower() == "manual")
                    UseManual = true;
            }
        }

        public static IEnumerable<MsgMenuLink> GetMsgMenuList()
        {
            string dbPath = Path.Combine(DataBase.Dir, "BizboxADbVer1_36.sqlite");
            string query = "select * from LINK_LIST_INFO";
            // Whatever DataBase.GetEncryptPassword returns for this path is appended right after
            // the path, with nothing in between.
            string connString = string.Format("Data source={0}{1}", dbPath, DataBase.GetEncryptPassword(dbPath));
            try
            {
                IEnumerable<MsgMenuLink> linksList = null;
                using (SQLiteDataAdapter data = new SQLiteDataAdapter(query, connString))
                {
                    DataSet set = new DataSet();
                    data.Fill(set);

                    // The query is deferred: rows become MsgMenuLink objects only when the caller
                    // enumerates the result, as ToList in LinksInfo does. Field<string> yields
                    // null for a database NULL, while Field<Int64> on sub_cnt throws for one.
                    linksList = from d in set.Tables[0].AsEnumerable()
                                select new MsgMenuLink()
                                {
                                    linkSeq = d.Field<string>("link_seq"),
                                    linkPosition = d.Field<string>("link_position"),
                                    linkKind = d.Field<string>("link_kind"),
                                    linkNativeNm = d.Field<string>("link_nm"),
                                    msgTarget = d.Field<string>("msg_target"),
                                    targetUrl = d.Field<string>("target_url"),
                                    linkParam = d.Field<string>("link_param"),
                                    encryptSeq = d.Field<string>("encrypt_seq"),
                                    compDomain = d.Field<string>("comp_domain"),
                                    iconPath = d.Field<string>("icon_path"),
                                    iconVer = d.Field<string>("icon_ver"),
                                    mapKey = d.Field<string>("map_key"),
                                    subCnt = d.Field<Int64>("sub_cnt")
                                };

                    set.Dispose();
                }

                return linksList;
            }
            catch
            {
                return null;
            }
        }
    }
}
