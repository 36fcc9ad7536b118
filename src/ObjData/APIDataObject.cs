/*
 * Plain data classes made of public get/set properties with no logic, grouped by name prefix into
 * families whose members overlap heavily. Most properties are strings, identifiers and dates
 * included, so any numeric or date handling happens in the code that reads them. A few members are
 * typed Object (fileList, majorSchedules, majorWorks, art_seq_no_list) and accept any value, and
 * RS001 nests string dictionaries. Code that fills or reads these classes by reflection sees the
 * exact property names, casing and underscores included, so renaming a property changes that name.
 */
using System;
using System.Collections.Generic;

namespace CysaRex.ObjData
{
    /// <summary>
    /// Nine properties, and resUserList is the only one that is not a string. Nothing here
    /// initialises them, so each stays null until it is assigned.
    /// </summary>
    public class RS001
    {
        public String title { get; set; }
        public String resName { get; set; }
        public String startDate { get; set; }
        public String endDate { get; set; }
        public String resSeq { get; set; }
        public String schmSeq { get; set; }
        public String schSeq { get; set; }
        /// <summary>
        /// Each array element is its own string-to-string dictionary, so a list of N entries is N
        /// separate maps. The array and each map may be null when unset.
        /// </summary>
        public Dictionary<string, string>[] resUserList { get; set; }
        public String contents { get; set; }
    }

    /// <summary>
    /// Holds just resName and startDate, two names RS001 also declares. The classes are unrelated
    /// types, so one cannot be passed where the other is expected.
    /// </summary>
    public class RS002
    {
        public String resName { get; set; }
        public String startDate { get; set; }
    }
    
    /// <summary>
    /// RS003 and RS004 declare the same four properties in the same order and differ only as types.
    /// </summary>
    public class RS003
    {
        public String schmSeq { get; set; }
        public String schSeq { get; set; }
        public String resName { get; set; }
        public String startDate { get; set; }
    }

    public class RS004
    {
        public String schmSeq { get; set; }
        public String schSeq { get; set; }
        public String resName { get; set; }
        public String startDate { get; set; }
    }

    /// <summary>
    /// Unlike RP003, the two lists here are typed as RP001SubObj arrays. fileList stays an Object
    /// that accepts any value.
    /// </summary>
    public class RP001
    {
        public String title { get; set; }
        public String kind { get; set; }
        public String reportSeq { get; set; }
        public String reportDate { get; set; }
        public RP001SubObj[] majorSchedules { get; set; }
        public RP001SubObj[] majorWorks { get; set; }
        public Object fileList { get; set; }
        public String onefficeYn { get; set; }
    }

    /// <summary>
    /// index is held as a string, so code that sorts or counts by it must parse it first; as text,
    /// "10" orders before "2".
    /// </summary>
    public class RP001SubObj
    {
        public String index { get; set; }
        public String content { get; set; }
    }

    /// <summary>
    /// Same header fields as RP001, but reportContent and note take the place of the two lists.
    /// </summary>
    public class RP002
    {
        public String title { get; set; }
        public String kind { get; set; }
        public String reportSeq { get; set; }
        public String reportDate { get; set; }
        public String reportContent { get; set; }
        public String note { get; set; }
        public Object fileList { get; set; }
        public String onefficeYn { get; set; }
    }

    /// <summary>
    /// Combines RP001's lists with RP002's text fields, but declares majorSchedules and majorWorks
    /// as Object, so readers must check the runtime type before casting them.
    /// </summary>
    public class RP003
    {
        public String title { get; set; }
        public String kind { get; set; }
        public String reportSeq { get; set; }
        public String reportDate { get; set; }
        public Object majorSchedules { get; set; }
        public Object majorWorks { get; set; }
        public Object fileList { get; set; }
        public String reportContent { get; set; }
        public String note { get; set; }
        public String onefficeYn { get; set; }
    }
    
    /// <summary>
    /// Declared with the lowercase string keyword, which is the same type as String. comment is the
    /// only member not found in the other RP classes.
    /// </summary>
    public class RP004
    {
        public string comment { get; set; }
        public string kind { get; set; }
        public string reportSeq { get; set; }
        public string title { get; set; }
        public string onefficeYn { get; set; }
    }

    /// <summary>
    /// EA001 and EA002 have the same four properties. EA003 drops userSeq, and EA004 has EA001's
    /// four in another order.
    /// </summary>
    public class EA001
    {
        public String title { get; set; }
        public String userSeq { get; set; }
        public String menu_id { get; set; }
        public String doc_id { get; set; }
    }

    public class EA002
    {
        public String title { get; set; }
        public String userSeq { get; set; }
        public String menu_id { get; set; }
        public String doc_id { get; set; }
    }

    public class EA003
    {
        public String title { get; set; }
        public String menu_id { get; set; }
        public String doc_id { get; set; }
    }

    public class EA004
    {
        public String title { get; set; }
        public String menu_id { get; set; }
        public String doc_id { get; set; }
        public String userSeq { get; set; }
    }

    /// <summary>
    /// The widest class of the EA1xx group: besides the shared document fields it carries form_nm,
    /// userName, dutyCode and dutyName.
    /// </summary>
    public class EA101
    {
        public String form_nm { get; set; }
        public String title { get; set; }
        public String userSeq { get; set; }
        public String menu_id { get; set; }
        public String migYn { get; set; }
        public String doc_id { get; set; }
        public String doc_no { get; set; }
        public string created_dt { get; set; }
        public string deptSeq { get; set; }
        public string userName { get; set; }
        public string dutyCode { get; set; }
        public string dutyName { get; set; }
    }

    /// <summary>
    /// Apart from EA101 and EA105, EA102 through EA112 declare the same eight properties, though
    /// not always in the same order. Each is still a distinct type with no shared base class.
    /// </summary>
    public class EA102
    {
        public String title { get; set; }
        public String userSeq { get; set; }
        public String menu_id { get; set; }
        public String migYn { get; set; }
        public String doc_id { get; set; }
        public String doc_no { get; set; }
        public String deptSeq { get; set; }
        public string created_dt { get; set; }
    }

    public class EA103
    {
        public String title { get; set; }
        public String userSeq { get; set; }
        public String menu_id { get; set; }
        public String migYn { get; set; }
        public String doc_id { get; set; }
        public String doc_no { get; set; }
        public String deptSeq { get; set; }
        public string created_dt { get; set; }
    }

    public class EA104
    {
        public String title { get; set; }
        public String userSeq { get; set; }
        public String menu_id { get; set; }
        public String migYn { get; set; }
        public String doc_id { get; set; }
        public String doc_no { get; set; }
        public String deptSeq { get; set; }
        public string created_dt { get; set; }
    }

    /// <summary>
    /// Adds doc_comment, comment_seq and comment to the eight shared properties.
    /// </summary>
    public class EA105
    {
        public String title { get; set; }
        public String userSeq { get; set; }
        public String doc_comment { get; set; }
        public String menu_id { get; set; }
        public String migYn { get; set; }
        public String doc_id { get; set; }
        public String comment_seq { get; set; }
        public String comment { get; set; }
        public String doc_no { get; set; }
        public String deptSeq { get; set; }
        public string created_dt { get; set; }
    }

    /// <summary>
    /// Declares exactly the members of EA105 but is a separate class, not derived from it, so a
    /// change to one does not carry over to the other.
    /// </summary>
    public class AMEA105
    {
        public String title { get; set; }
        public String userSeq { get; set; }
        public String doc_comment { get; set; }
        public String menu_id { get; set; }
        public String migYn { get; set; }
        public String doc_id { get; set; }
        public String comment_seq { get; set; }
        public String comment { get; set; }
        public String doc_no { get; set; }
        public String deptSeq { get; set; }
        public string created_dt { get; set; }
    }

    public class EA106
    {
        public String title { get; set; }
        public String userSeq { get; set; }
        public String menu_id { get; set; }
        public String migYn { get; set; }
        public String doc_id { get; set; }
        public String doc_no { get; set; }
        public String deptSeq { get; set; }
        public string created_dt { get; set; }
    }

    public class EA107
    {
        public String title { get; set; }
        public String userSeq { get; set; }
        public String menu_id { get; set; }
        public String migYn { get; set; }
        public String doc_id { get; set; }
        public String deptSeq { get; set; }
        public string created_dt { get; set; }
        public string doc_no { get; set; }
    }

    public class EA108
    {
        public String title { get; set; }
        public String userSeq { get; set; }
        public String menu_id { get; set; }
        public String migYn { get; set; }
        public String doc_id { get; set; }
        public String doc_no { get; set; }
        public String deptSeq { get; set; }
        public string created_dt { get; set; }
    }

    public class EA109
    {
        public String title { get; set; }
        public String userSeq { get; set; }
        public String menu_id { get; set; }
        public String migYn { get; set; }
        public String doc_id { get; set; }
        public String doc_no { get; set; }
        public String deptSeq { get; set; }
        public string created_dt { get; set; }
    }

    public class EA110
    {
        public String title { get; set; }
        public String userSeq { get; set; }
        public String menu_id { get; set; }
        public String migYn { get; set; }
        public String doc_id { get; set; }
        public String doc_no { get; set; }
        public String deptSeq { get; set; }
        public string created_dt { get; set; }
    }

    public class EA111
    {
        public String title { get; set; }
        public String userSeq { get; set; }
        public String menu_id { get; set; }
        public String migYn { get; set; }
        public String doc_id { get; set; }
        public String doc_no { get; set; }
        public String deptSeq { get; set; }
        public string created_dt { get; set; }
    }

    /// <summary>
    /// Has the same eight names as EA102, declared with lowercase string and in a different order.
    /// </summary>
    public class EA112
    {
        public string title { get; set; }
        public string menu_id { get; set; }
        public string migYn { get; set; }
        public string doc_id { get; set; }
        public string doc_no { get; set; }
        public string userSeq { get; set; }
        public string deptSeq { get; set; }
        public string created_dt { get; set; }

    }

    // 게시판 관련
    public class BO010
    {
        public String title { get; set; }
        public String artNo { get; set; }
        public String cat_type { get; set; }
    }
    /// <summary>
    /// Adds boardNo, boardTitle, content and an untyped fileList to the title, artNo and cat_type
    /// trio that BO010 holds on its own.
    /// </summary>
    public class BO001
    {
        public String title { get; set; }
        public String artNo { get; set; }
        public String boardNo { get; set; }
        public String cat_type { get; set; }
        public String boardTitle { get; set; }
        public String content { get; set; }
        public Object fileList { get; set; }
    }

    /// <summary>
    /// Extends BO001's text fields with project_id, roomId, project_name and the deptSeq, empNo and
    /// posCd trio, but has no fileList.
    /// </summary>
    public class BO002
    {
        public String title { get; set; }
        public String artNo { get; set; }
        public String project_id { get; set; }
        public String roomId { get; set; }
        public String boardNo { get; set; }
        public String cat_type { get; set; }
        public String boardTitle { get; set; }
        public String project_name { get; set; }
        public string deptSeq { get; set; }
        public string empNo { get; set; }
        public string posCd { get; set; }
        public String content { get; set; }
    }

    /// <summary>
    /// BO006 and BO007 differ only by BO007's project_id and roomId.
    /// </summary>
    public class BO006
    {
        public String title { get; set; }
        public String artNo { get; set; }
        public String boardNo { get; set; }
        public String cat_type { get; set; }
    }

    public class BO007
    {
        public String title { get; set; }
        public String artNo { get; set; }
        public String project_id { get; set; }
        public String roomId { get; set; }
        public String boardNo { get; set; }
        public String cat_type { get; set; }
    }

    /// <summary>
    /// The reply classes come in pairs. BO003 and BO008 carry title, while BO004 and BO009 carry
    /// project_id and prjName instead. BO008 and BO009 add reply_parent_no to their partners'
    /// members.
    /// </summary>
    public class BO003
    {
        public String reply_content { get; set; }
        public String artNo { get; set; }
        public String reply_seq_no { get; set; }
        public String boardNo { get; set; }
        public String cat_type { get; set; }
        public String title { get; set; }
    }

    public class BO004
    {
        public String reply_content { get; set; }
        public String artNo { get; set; }
        public String reply_seq_no { get; set; }
        public String project_id { get; set; }
        public String boardNo { get; set; }
        public String cat_type { get; set; }
        public String prjName { get; set; }
    }

    public class BO008
    {
        public String reply_content { get; set; }
        public String artNo { get; set; }
        public String reply_seq_no { get; set; }
        public string reply_parent_no { get; set; }
        public String boardNo { get; set; }
        public String cat_type { get; set; }
        public String title { get; set; }
    }

    public class BO009
    {
        public String reply_content { get; set; }
        public String artNo { get; set; }
        public String reply_seq_no { get; set; }
        public string reply_parent_no { get; set; }
        public String project_id { get; set; }
        public String boardNo { get; set; }
        public String cat_type { get; set; }
        public String prjName { get; set; }
    }

    /// <summary>
    /// The only BO class keyed by survey_no instead of artNo.
    /// </summary>
    public class BO005
    {
        public String title { get; set; }
        public String survey_no { get; set; }
        public String cat_type { get; set; }
    }

    /// <summary>
    /// The only ED class with an untyped fileList. ED008 repeats only its title, artNo and dir_cd.
    /// </summary>
    public class ED001
    {
        public string title { get; set; }
        public string artNo { get; set; }
        public string dir_cd { get; set; }
        public string artNm { get; set; }
        public string deptSeq { get; set; }
        public string empNo { get; set; }
        public string posCd { get; set; }
        public Object fileList { get; set; }
    }

    public class ED008
    {
        public string title { get; set; }
        public string artNo { get; set; }
        public string dir_cd { get; set; }
    }

    /// <summary>
    /// ED002 and ED003 each hold only dir_nm.
    /// </summary>
    public class ED002
    {
        public string dir_nm { get; set; }
    }

    public class ED003
    {
        public string dir_nm { get; set; }
    }

    /// <summary>
    /// ED004, ED005 and ED006 are identical: each has one Object that can hold any list or value.
    /// </summary>
    public class ED004
    {
        public Object art_seq_no_list { get; set; }
    }

    public class ED005
    {
        public Object art_seq_no_list { get; set; }
    }

    public class ED006
    {
        public Object art_seq_no_list { get; set; }
    }
    /// <summary>
    /// ED010 is ED009 plus reply_parent_no.
    /// </summary>
    public class ED009
    {
        public string reply_content { get; set; }
        public string artNo { get; set; }
        public string reply_seq_no { get; set; }
        public string dir_cd { get; set; }
        public string title { get; set; }
    }
    public class ED010
    {
        public string reply_content { get; set; }
        public string artNo { get; set; }
        public string reply_seq_no { get; set; }
        public string reply_parent_no { get; set; }
        public string dir_cd { get; set; }
        public string title { get; set; }
    }
    /// <summary>
    /// Ten string properties. AT002 and AT003 repeat cert_seq, user_nm, use_seq and menu_id and add
    /// appr_nm.
    /// </summary>
    public class AT001
    {
        public string cert_seq { get; set; }
        public string form_nm { get; set; }
        public string purpose_nm { get; set; }
        public string report_to { get; set; }
        public string comp_nm { get; set; }
        public string dept_nm { get; set; }
        public string grade_nm { get; set; }
        public string user_nm { get; set; }
        public string use_seq { get; set; }
        public string menu_id { get; set; }
    }

    /// <summary>
    /// AT002 and AT003 have identical members.
    /// </summary>
    public class AT002
    {
        public string cert_seq { get; set; }
        public string user_nm { get; set; }
        public string use_seq { get; set; }
        public string menu_id { get; set; }
        public string appr_nm { get; set; }
    }

    public class AT003
    {
        public string cert_seq { get; set; }
        public string user_nm { get; set; }
        public string use_seq { get; set; }
        public string menu_id { get; set; }
        public string appr_nm { get; set; }
    }

    /// <summary>
    /// Three strings. Only userSeq and userName share names with members of other classes here.
    /// </summary>
    public class GW001
    {
        public string userSeq { get; set; }
        public string userName { get; set; }
        public string senderName { get; set; }
    }

    /// <summary>
    /// Holds only doc_url.
    /// </summary>
    public class ONE001
    {
        public String doc_url { get; set; }
    }
}
