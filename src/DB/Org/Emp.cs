/*
 * Holds one employee's organisation-chart record and builds the text SQL that loads such records.
 * Most public static lookups pair a private query builder with DataBase.GetOrgInfo and cast the
 * result with as, so a result of another type comes back as null. Several property setters derive
 * other members as values arrive: EmpSeq feeds PrfImg, UnixTime and BdayRowData rewrite Birth,
 * PrivateYn sets IsPublic, WorkStatus prefixes EmpName, and OrderText fills four sort fields. Most
 * builders read the language code from UserInfo.loginInfo and return null without a login. The
 * shared UsePrivateYn flag decides whether e.[private_yn] joins their select lists.
 */
using CysaRex.Info;
using CysaRex.Service;
using CysaRex.Win_PostBox.Control;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CysaRex.DB.Org
{
    /// <summary>
    /// Because several setters write other properties, the order in which a loader assigns members
    /// matters. EmpName must come before WorkStatus. Any Birth or PrfImg value meant to stay must
    /// come after UnixTime, BdayRowData or EmpSeq, which overwrite them. Equality and hashing use
    /// EmpSeq only, so LINQ Distinct and hash sets collapse all assignment rows of one person into
    /// one element.
    /// </summary>
    [Serializable]
    public class Emp : DbInfo, IEquatable<Emp>, System.ComponentModel.INotifyPropertyChanged
    {
        public static bool UseOrderText = false;
        /// <summary>
        /// Process-wide switch, read each time a query string is built. When true, the text
        /// e.[private_yn], is spliced into the select list through the {1} or {2} slot; when false
        /// nothing is added. Changing it affects only queries built afterwards, never strings
        /// already returned.
        /// </summary>
        public static bool UsePrivateYn = false;
        /// <summary>
        /// Backing field for EmpSeq. Its setter also pushes the same value through PrfImg, so the
        /// two start out equal.
        /// </summary>
        private string m_empSeq = null;
        /// <summary>
        /// Birthday as a millisecond count from the Unix epoch. The setter scales it by 10,000 into
        /// the 100-nanosecond ticks NodaTime works in.
        /// </summary>
        private long? m_lUnixTime = null;
        /// <summary>
        /// After any assignment this holds either the given text or "Y" for null or empty input. It
        /// is null only before the first assignment, while IsPublic still has its default false.
        /// </summary>
        private string m_privateYn = null;
        /// <summary>
        /// Keeps the raw birthday text exactly as assigned, even when parsing it into Birth fails.
        /// </summary>
        private string m_bDayRowData = null;
        /// <summary>
        /// Holds the empty string rather than null after any assignment, so string comparisons on
        /// it never meet null once it has been set.
        /// </summary>
        private string m_workStatus = null;
        /// <summary>
        /// Raw OrderText as given. Its four parsed parts live separately in OrderPosition,
        /// OrderDuty, OrderNum and OrderEnterDate.
        /// </summary>
        private string m_orderTxt = null;
        /// <summary>
        /// Keeps the enum's zero value until UserState is assigned. Changes to it raise no
        /// notification.
        /// </summary>
        private USER_STATE m_userState;
        /// <summary>
        /// Written only through the PrfImg setter, including when EmpSeq changes, so every change
        /// reaches PropertyChanged subscribers.
        /// </summary>
        private string m_prfImg;

        /// <summary>
        /// 주부서 여부
        /// </summary>
        public string MainDeptYn { get; set; }

        /// <summary>
        /// 주회사(사원 등록 기준)
        /// </summary>
        public string MainCompSeq { get; set; }

        /// <summary>
        /// 겸직코드
        /// </summary>
        public string GrpSeq { get; set; }

        /// <summary>
        /// 회사코드
        /// </summary>
        public string CompSeq { get; set; }

        /// <summary>
        /// 회사 정렬순서
        /// </summary>
        public decimal? CompOrderNum { get; set; }

        /// <summary>
        /// 사업장 정렬순서
        /// </summary>
        public decimal? BizOrderNum { get; set; }

        /// <summary>
        /// 부서 정렬순서
        /// </summary>
        public decimal? DeptOrderNum { get; set; }

        /// <summary>
        /// 사업장코드
        /// </summary>
        public string BizSeq { get; set; }

        /// <summary>
        /// 사원코드
        /// </summary>
        public string EmpSeq
        {
            get
            {
                return m_empSeq;
            }
            // Assigning EmpSeq also sets PrfImg to the same string, which raises PropertyChanged
            // for PrfImg. A loader that wants a different PrfImg must assign it after EmpSeq.
            // Equals and GetHashCode both use this value, so changing it while the object is in a
            // hash-based collection leaves it filed under its old hash.
            set
            {
                m_empSeq = value;

                PrfImg = m_empSeq;
            }
        }

        /// <summary>
        /// 사원명
        /// </summary>
        public string EmpName { get; set; }
        /// <summary>
        /// 담당업무
        /// </summary>
        public string MainWork { get; set; }
        /// <summary>
        /// 회사명
        /// </summary>
        public string CompName { get; set; }
        /// <summary>
        /// 부서경로
        /// </summary>
        public string PathName { get; set; }
        /// <summary>
        /// 부서명
        /// </summary>
        public string DeptName { get; set; }
        /// <summary>
        /// 부서코드
        /// </summary>
        public string DeptSeq { get; set; }
        /// <summary>
        /// 전화
        /// </summary>
        public string TelNum { get; set; }
        /// <summary>
        /// 팩스
        /// </summary>
        public string FaxNum { get; set; }
        /// <summary>
        /// 주소
        /// </summary>
        public string Addr { get; set; }
        /// <summary>
        /// 상세주소
        /// </summary>
        public string DetailAddr { get; set; }
        /// <summary>
        /// 생일 유닉스타입
        /// </summary>
        public long? UnixTime
        {
            get
            {
                return m_lUnixTime;
            }
            // Null leaves Birth untouched and only clears the stored count. A value is taken as
            // milliseconds since the Unix epoch. For example, 0 is the epoch instant, which is
            // month 1, day 1 in Asia/Seoul, so Birth becomes "1 1".
            set
            {
                m_lUnixTime = value;

                if (m_lUnixTime.HasValue)
                {
                    // Multiplying by 10,000 turns milliseconds into the ticks that
                    // Instant.FromUnixTimeTicks expects. Month and day are read in the Asia/Seoul
                    // zone from the TZDB provider, nine hours ahead of UTC. An instant at 15:00
                    // UTC or later therefore lands on the next calendar day.
                    NodaTime.ZonedDateTime zTime = new NodaTime.ZonedDateTime(NodaTime.Instant.FromUnixTimeTicks(Convert.ToInt64(m_lUnixTime) * 10000), NodaTime.DateTimeZoneProviders.Tzdb["Asia/Seoul"]);
                    // Month and day are written without zero padding and joined by one space, for
                    // example "3 7", and the year is dropped. This matches the numeric branch of
                    // BdayRowData but not its dashed branch, which keeps padding.
                    Birth = string.Format("{0} {1}", zTime.Month, zTime.Day);
                }
            }
        }
        /// <summary>
        /// 생일
        /// </summary>
        public string Birth { get; set; }
        /// <summary>
        /// 공개여부
        /// </summary>
        public string PrivateYn
        {
            get
            {
                return m_privateYn;
            }
            // Normalises before deriving, so IsPublic always reflects the stored, non-empty value
            // rather than the raw input.
            set
            {
                m_privateYn = value;

                // Null or empty counts as public: the field becomes "Y" before IsPublic is
                // computed. After any assignment the getter therefore never returns null or empty.
                if (string.IsNullOrEmpty(m_privateYn))
                {
                    m_privateYn = "Y";
                }

                // The comparison is ordinal and case-sensitive. Only exactly "Y" gives true, so
                // "N", "y", " Y" or any other text leaves IsPublic false.
                IsPublic = m_privateYn.Equals("Y");
            }
        }

        /// <summary>
        /// Has its own public setter, so it can be set out of step with PrivateYn. The next
        /// PrivateYn assignment overwrites it again.
        /// </summary>
        public bool IsPublic { get; set; }

        /// <summary>
        /// 생일 문자열타입
        /// </summary>
        public string BdayRowData
        {
            get
            {
                return m_bDayRowData;
            }
            set
            {
                // The raw text is stored first, so the getter returns it even if parsing below
                // fails or leaves Birth unchanged.
                m_bDayRowData = value;

                // Null or empty input leaves Birth as it was, whether that came from UnixTime or
                // an earlier assignment.
                if (string.IsNullOrEmpty(m_bDayRowData))
                {
                    return;
                }

                try
                {
                    // A dash after the first character marks a year-month-day string. A dash at
                    // index 0 is read as the sign of a negative millisecond count and goes to the
                    // numeric branch. For example, "-86400000" is one day before the epoch, which
                    // gives Birth "1 1" in Asia/Seoul.
                    if (value.IndexOf('-') > 0)
                    {
                        var dateParts = m_bDayRowData.Split('-');

                        // Fewer than three dash-separated parts, such as "03-07", leave Birth
                        // unchanged. Parts beyond the third are ignored, and the first part, the
                        // year, is never read.
                        if (dateParts != null && dateParts.Count() > 2)
                        {
                            string m = dateParts[1].Trim();
                            string d = dateParts[2].Trim();

                            // Month and day keep their text as stored after trimming, so "x-03-07"
                            // gives "03 07". A part equal to "00" becomes empty, so "x-00-07"
                            // gives " 07" with a leading space and "x-03-00" gives "03 " with a
                            // trailing one.
                            Birth = string.Format("{0} {1}", m.Equals("00") ? "" : m, d.Equals("00") ? "" : d);
                        }
                    }
                    else
                    {
                        // Text without a leading-position dash must parse as a whole millisecond
                        // count. Otherwise Convert.ToInt64 throws FormatException, or
                        // OverflowException for a number beyond the long range, and the catch
                        // below handles it.
                        long longValue = Convert.ToInt64(value);
                        // Same conversion as the UnixTime setter: milliseconds times 10,000 as
                        // ticks, then month and day in Asia/Seoul. This branch only sets Birth and
                        // leaves UnixTime and its field untouched.
                        NodaTime.ZonedDateTime zTime = new NodaTime.ZonedDateTime(NodaTime.Instant.FromUnixTimeTicks(longValue * 10000), NodaTime.DateTimeZoneProviders.Tzdb["Asia/Seoul"]);
                        Birth = string.Format("{0} {1}", zTime.Month, zTime.Day);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure is logged under "EmpInfo" and swallowed, so a bad birthday never
                    // stops the record from loading; Birth simply keeps its earlier value.
                    Common.WriteErrorLog("EmpInfo", "Error", ex);
                }
            }
        }
        /// <summary>
        /// 로그인아이디
        /// </summary>
        public string LoginId { get; set; }
        /// <summary>
        /// 이메일
        /// </summary>
        public string EmailAddr { get; set; }
        /// <summary>
        /// 외부 메일
        /// </summary>
        public string OutMailAddr { get; set; }
        /// <summary>
        /// 휴대전화
        /// </summary>
        public string MobileTelNum { get; set; }
        /// <summary>
        /// 근로상태(000:재직, 001:퇴사, 004:휴직)
        /// </summary>
        public string WorkStatus
        {
            get
            {
                return m_workStatus;
            }
            set
            {
                // The raw code is stored before normalisation. Null is then replaced by the empty
                // string, so the getter returns empty rather than null.
                m_workStatus = value;

                if (string.IsNullOrEmpty(m_workStatus))
                {
                    m_workStatus = string.Empty;
                }

                // Codes "004" and "001" prepend the leave or retirement resource text to whatever
                // EmpName holds at that moment. EmpName must therefore be assigned before
                // WorkStatus, and each assignment of these codes prepends the text once more. Any
                // other code, including "000" and empty, leaves the name as it is.
                if (!string.IsNullOrEmpty(m_workStatus) && m_workStatus.Equals("004"))
                {
                    EmpName = CysaRex.Properties.Resources.Leave_Text + EmpName;
                }
                else if (!string.IsNullOrEmpty(m_workStatus) && m_workStatus.Equals("001"))
                {
                    EmpName = CysaRex.Properties.Resources.Retirement_Text + EmpName;
                }
            }
        }
        /// <summary>
        /// 직무
        /// </summary>
        public string Duty { get; set; }
        /// <summary>
        /// 직급
        /// </summary>
        public string Position { get; set; }
        /// <summary>
        /// 요약 수신 리스트
        /// </summary>
        public string RecvList { get; set; }
        /// <summary>
        /// 사진파일
        /// </summary>
        public string PicFileId { get; set; }
        /// <summary>
        /// 직무 정렬순서
        /// </summary>
        public long? DutyOrder { get; set; }
        /// <summary>
        /// 직급 정렬순서
        /// </summary>
        public long? PositionOrder { get; set; }
        /// <summary>
        /// 정렬순서(직급)
        /// </summary>
        public long? OrderPosition { get; set; }
        /// <summary>
        /// 정렬순서(직무)
        /// </summary>
        public long? OrderDuty { get; set; }
        /// <summary>
        /// 정렬순서(사원)
        /// </summary>
        public long? OrderNum { get; set; }
        /// <summary>
        /// 사원 입사일
        /// </summary>
        public int? OrderEnterDate { get; set; }

        /// <summary>
        /// 구성원 정렬순서 텍스트
        /// </summary>
        public string OrderText
        {
            get
            {
                return m_orderTxt;
            }
            // Null or empty input skips parsing, so OrderPosition, OrderDuty, OrderNum and
            // OrderEnterDate keep whatever they held, while the raw text is still overwritten
            // below.
            set
            {
                if(!string.IsNullOrEmpty(value))
                {
                    // The expected layout is four '|'-separated numbers mapped in order to
                    // position, duty, member order and OrderEnterDate. For example, "3|10|5|7"
                    // sets 3, 10, 5 and 7.
                    string[] split = value.Split('|');

                    // Each part is parsed in its own try, so a bad or missing part nulls only its
                    // own field. For example, "3||5" gives 3, null, 5, null: the empty second part
                    // fails long.Parse, and the absent fourth part raises
                    // IndexOutOfRangeException.
                    try
                    {
                        OrderPosition = long.Parse(split[0]);
                    }
                    catch (Exception)
                    {
                        OrderPosition = null;
                    }

                    try
                    {
                        OrderDuty = long.Parse(split[1]);
                    }
                    catch (Exception)
                    {
                        OrderDuty = null;
                    }

                    try
                    {
                        OrderNum = long.Parse(split[2]);
                    }
                    catch (Exception)
                    {
                        OrderNum = null;
                    }

                    try
                    {
                        // The fourth part is parsed as int rather than long. A value above
                        // 2,147,483,647 therefore fails with OverflowException and becomes null,
                        // while the first three parts accept the whole long range.
                        OrderEnterDate = int.Parse(split[3]);
                    }
                    catch (Exception)
                    {
                        OrderEnterDate = null;
                    }
                }

                // Stored after the parse, so the getter returns the text exactly as assigned,
                // including any parts that failed to parse.
                m_orderTxt = value;
            }
        }

        /// <summary>
        /// 사용자 상태
        /// </summary>
        public USER_STATE UserState
        {
            get
            {
                return m_userState;
            }

            set
            {
                // A plain store: unlike PrfImg, changing the state raises no PropertyChanged, so
                // bound views must refresh some other way.
                m_userState = value;
            }
        }

        /// <summary>
        /// Within this class only the PrfImg setter raises this event, always with the name
        /// "PrfImg". EmpSeq changes reach subscribers through it, because that setter assigns
        /// PrfImg.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 사진파일
        /// </summary>
        public string PrfImg
        {
            get
            {
                return m_prfImg;
            }
            set
            {
                m_prfImg = value;

                // Raised on every assignment, even when the value is unchanged, and synchronously
                // on the assigning thread. The null-conditional call skips it when nobody has
                // subscribed.
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(PrfImg)));
            }
        }

        /// <summary>
        /// 사원정보 조회
        /// </summary>
        /// <param name="selEmp"></param>
        public static IEnumerable<Emp> SelectEmp(string selEmp)
        {
            // Looks up one employee by seq and reads the rows as OrgData.Emp. The seq is escaped
            // and quoted inside SelectEmpQuery, so callers pass the bare value.
            return DataBase.GetOrgInfo(OrgData.Emp, SelectEmpQuery(selEmp), DbSelect.Org) as IEnumerable<Emp>;
        }
        /// <summary>
        /// 사원정보 쿼리
        /// </summary>
        /// <param name="selEmp"></param>
        /// <returns></returns>
        private static string SelectEmpQuery(string selEmp)
        {
            // Without a login there is no language code for the multilingual joins, so null is
            // returned instead of a query string.
            if (UserInfo.loginInfo != null)
            {
                // Only the assignment in the employee's main company that is the main department,
                // shown in the messenger, and with use_yn 'Y' is kept. Duty and position names and
                // orders come from the company's own rows, falling back through ifnull to the
                // shared comp_seq '0' rows. The email is built only when local part and domain are
                // both non-empty, else ''. Path separators '|' show as '-'.
                return string.Format(@"select CAST(e.bday AS VARCHAR) as birth, {2}
                                       e.[login_id], e.[emp_seq], em.[emp_name], Replace(dm.[path_name], '|', '-') as path_name, 
                                       e.[mobile_tel_num], ed.[tel_num], 
                                       CASE WHEN e.[email_addr] != '' AND c.[email_domain] != '' THEN (e.[email_addr] || '@' || c.[email_domain]) ELSE '' END AS email_addr,
                                       CASE WHEN e.[out_mail] != '' AND e.[out_domain] != '' THEN (e.[out_mail] || '@' || e.[out_domain]) ELSE '' END AS out_email_addr,
                                       ed.[fax_num], edm.[addr], edm.[detail_addr], em.[main_work], e.[pic_file_id], ed.[dept_seq], 
                                       ifnull((select dp_name 
                                       from t_co_comp_duty_position_multi 
                                       where dp_seq = ed.[duty_code]
                                       and dp_type = 'DUTY'
                                       and comp_seq = ed.[comp_seq]
                                       and lang_code = '{0}'),
                                       (select dp_name 
                                       from t_co_comp_duty_position_multi 
                                       where dp_seq = ed.[duty_code]
                                       and dp_type = 'DUTY'
                                       and comp_seq = '0'
                                       and lang_code = '{0}')) as emp_duty, 
                                       ifnull((select dp_name 
                                       from t_co_comp_duty_position_multi 
                                       where dp_seq = ed.[position_code]                               
                                       and dp_type = 'POSITION'
                                       and comp_seq = ed.[comp_seq]
                                       and lang_code = '{0}'),
                                       (select dp_name 
                                       from t_co_comp_duty_position_multi 
                                       where dp_seq = ed.[position_code]                               
                                       and dp_type = 'POSITION'
                                       and comp_seq = '0'
                                       and lang_code = '{0}')) as emp_position, 
                                       ifnull((select order_num
                                       from t_co_comp_duty_position 
                                       where dp_seq = ed.[duty_code]
                                       and dp_type = 'DUTY'
                                       and comp_seq = ed.[comp_seq]),
                                       (select order_num
                                       from t_co_comp_duty_position 
                                       where dp_seq = ed.[duty_code]
                                       and dp_type = 'DUTY'
                                       and comp_seq = '0')) as emp_duty_order, 
                                       ifnull((select order_num 
                                       from t_co_comp_duty_position 
                                       where dp_seq = ed.[position_code]                              
                                       and dp_type = 'POSITION'
                                       and comp_seq = ed.[comp_seq]),
                                       (select order_num 
                                       from t_co_comp_duty_position 
                                       where dp_seq = ed.[position_code]                              
                                       and dp_type = 'POSITION'
                                       and comp_seq = '0')) as emp_position_order
                                       from t_co_emp_dept ed, t_co_emp e, t_co_emp_multi em, t_co_emp_dept_multi edm, t_co_dept_multi dm, t_co_comp c
                                       where e.[emp_seq] = '{1}'
                                       and e.[use_yn] = 'Y'
                                       and ed.[emp_seq] = e.[emp_seq] 
                                       and ed.[messenger_display_yn] = 'Y'
                                       and ed.[comp_seq] = e.[main_comp_seq]                                       
                                       and c.[comp_seq] = ed.[comp_seq]
                                       and ed.[main_dept_yn] = 'Y'
                                       and dm.[dept_seq] = ed.[dept_Seq]
                                       and edm.[dept_seq] = ed.[dept_Seq]
                                       and edm.[emp_seq] = ed.[emp_seq]
                                       and em.[emp_seq] = edm.[emp_seq]
                                       and em.[lang_code] = '{0}'
                                       and em.[lang_code] = dm.[lang_code]
                                       and em.[lang_code] = edm.[lang_code]
                                       order by emp_position_order, em.[emp_name]", UserInfo.loginInfo.nativeLangCode, EscapeQuote(selEmp), UsePrivateYn ? "e.[private_yn]," : "");
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 부서 조직도 멤버 선택
        /// </summary>
        /// <param name="selDept"></param>
        /// <returns></returns>
        public static IEnumerable<Emp> SelDeptEmp(string selDept)
        {
            // Lists the messenger-visible members of one department through SelectDeptQuery,
            // reading rows as OrgData.Emp. The department seq is escaped and quoted there.
            return DataBase.GetOrgInfo(OrgData.Emp, SelectDeptQuery(selDept), DbSelect.Org) as IEnumerable<Emp>;
        }


        /// <summary>
        /// OrgChart 조직도 멤버 선택 쿼리
        /// </summary>
        /// <param name="selDept"></param>
        /// <returns></returns>
        private static string SelectDeptQuery(string selDept)
        {
            if (UserInfo.loginInfo != null)
            {
                // Unlike SelectEmpQuery there is no main-department or main-company filter. Anyone
                // with any assignment in the department appears, including people whose main post
                // is elsewhere. The columns, the fallback lookups and the position-then-name sort
                // are the same.
                return string.Format(@"select CAST(e.bday AS VARCHAR) as birth, {2}
                                       e.[login_id], e.[emp_seq], em.[emp_name], Replace(dm.[path_name], '|', '-') as path_name, 
                                       e.[mobile_tel_num], ed.[tel_num], 
                                       CASE WHEN e.[email_addr] != '' AND c.[email_domain] != '' THEN (e.[email_addr] || '@' || c.[email_domain]) ELSE '' END AS email_addr,
                                       CASE WHEN e.[out_mail] != '' AND e.[out_domain] != '' THEN (e.[out_mail] || '@' || e.[out_domain]) ELSE '' END AS out_email_addr,
                                       ed.[fax_num], edm.[addr], edm.[detail_addr], em.[main_work], e.[pic_file_id], ed.[dept_seq], 
                                       ifnull((select dp_name 
                                       from t_co_comp_duty_position_multi 
                                       where dp_seq = ed.[duty_code]
                                       and dp_type = 'DUTY'
                                       and comp_seq = ed.[comp_seq]
                                       and lang_code = '{0}'),
                                       (select dp_name 
                                       from t_co_comp_duty_position_multi 
                                       where dp_seq = ed.[duty_code]
                                       and dp_type = 'DUTY'
                                       and comp_seq = '0'
                                       and lang_code = '{0}')) as emp_duty, 
                                       ifnull((select dp_name 
                                       from t_co_comp_duty_position_multi 
                                       where dp_seq = ed.[position_code]                              
                                       and dp_type = 'POSITION'
                                       and comp_seq = ed.[comp_seq]
                                       and lang_code = '{0}'),
                                       (select dp_name 
                                       from t_co_comp_duty_position_multi 
                                       where dp_seq = ed.[position_code]                              
                                       and dp_type = 'POSITION'
                                       and comp_seq = '0'
                                       and lang_code = '{0}')) as emp_position, 
                                       ifnull((select order_num
                                       from t_co_comp_duty_position 
                                       where dp_seq = ed.[duty_code]
                                       and dp_type = 'DUTY'
                                       and comp_seq = ed.[comp_seq]),
                                       (select order_num
                                       from t_co_comp_duty_position 
                                       where dp_seq = ed.[duty_code]
                                       and dp_type = 'DUTY'
                                       and comp_seq = '0')) as emp_duty_order,
                                       ifnull((select order_num 
                                       from t_co_comp_duty_position 
                                       where dp_seq = ed.[position_code]                              
                                       and dp_type = 'POSITION'
                                       and comp_seq = ed.[comp_seq]),
                                       (select order_num 
                                       from t_co_comp_duty_position 
                                       where dp_seq = ed.[position_code]                              
                                       and dp_type = 'POSITION'
                                       and comp_seq = '0')) as emp_position_order
                                       from t_co_emp_dept ed, t_co_emp e, t_co_emp_multi em, t_co_emp_dept_multi edm, t_co_dept_multi dm, t_co_comp c
                                       where ed.[dept_Seq] = '{1}'
                                       and ed.[messenger_display_yn] = 'Y'
                                       and e.[emp_seq] = ed.[emp_seq]
                                       and e.[use_yn] = 'Y'                                        
                                       and c.[comp_seq] = ed.[comp_seq]
                                       and dm.[dept_seq] = ed.[dept_seq]
                                       and edm.[dept_seq] = ed.[dept_seq]                                       
                                       and edm.[emp_seq] = ed.[emp_seq]
                                       and em.[emp_seq] = ed.[emp_seq]
                                       and em.[lang_code] = '{0}'
                                       and em.[lang_code] = dm.[lang_code]
                                       and em.[lang_code] = edm.[lang_code]
                                       order by emp_position_order, em.[emp_name]", UserInfo.loginInfo.nativeLangCode, EscapeQuote(selDept), UsePrivateYn ? "e.[private_yn]," : "");
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 부서별 드래그 멤버
        /// </summary>
        /// <param name="orgDic"></param>
        /// <returns></returns>
        public static IEnumerable<Emp> SelOrgDragChatEmp(Dictionary<string, string> orgDic)
        {
            // Reads rows as OrgData.DeptUsers rather than OrgData.Emp. This matches the narrower
            // column set of name, seq, position name and position order that SelectOrgChekQuery
            // selects.
            return DataBase.GetOrgInfo(OrgData.DeptUsers, SelectOrgChekQuery(orgDic), DbSelect.Org) as IEnumerable<Emp>;
        }

        /// <summary>
        /// OrgChart 조직도 체크 멤버 선택 쿼리
        /// </summary>
        /// <param name="orgDic"></param>
        /// <returns></returns>
        private static string SelectOrgChekQuery(Dictionary<string, string> orgDic)
        {
            if (UserInfo.loginInfo != null)
            {
                // orgDic maps "c", "b" and "d" to company, business-site and department
                // selections. Each key present adds one select, always in that order. Each value
                // goes as-is into an in (...) list, so it must already be a comma-separated list
                // of quoted seqs.
                StringBuilder strQuery = new StringBuilder();
                // Counts the selects appended so far, so every select after the first is joined
                // with " union ". UNION also drops rows that come out identical from more than one
                // select.
                int cnt = 0;

                if (orgDic.ContainsKey("c"))
                {
                    // Only main-department assignments shown in the messenger, of employees with
                    // use_yn 'Y', count. A person inside a selected company therefore contributes
                    // their main-department row rather than one row per concurrent post.
                    string query = @"select em.[emp_name] as emp_name, ed.[emp_seq] as emp_seq, 
                                           ifnull((select dp_name 
                                           from t_co_comp_duty_position_multi 
                                           where dp_seq = ed.[position_code]                     
                                           and dp_type = 'POSITION'
                                           and comp_seq = ed.[comp_seq]
                                           and lang_code = '{0}'),
                                           (select dp_name 
                                           from t_co_comp_duty_position_multi 
                                           where dp_seq = ed.[position_code]                     
                                           and dp_type = 'POSITION'
                                           and comp_seq = '0'
                                           and lang_code = '{0}')) as emp_position,
                                           ifnull((select order_num 
                                           from t_co_comp_duty_position 
                                           where dp_seq = ed.[position_code]                     
                                           and dp_type = 'POSITION'
                                           and comp_seq = ed.[comp_seq]),
                                           (select order_num 
                                           from t_co_comp_duty_position 
                                           where dp_seq = ed.[position_code]                     
                                           and dp_type = 'POSITION'
                                           and comp_seq = '0')) as emp_position_order
                                           from t_co_emp_dept ed, t_co_emp e, t_co_emp_multi em
                                           where ed.[comp_seq] in ({1})
                                           and ed.[main_dept_yn] = 'Y' 
                                           and ed.[messenger_display_yn] = 'Y'
                                           and e.[emp_seq] = ed.[emp_seq]
                                           and e.[use_yn] = 'Y'
                                           and em.[emp_seq] = e.[emp_seq]
                                           and em.[lang_code] = '{0}'";

                    // The company select never takes a union prefix, because it is always first
                    // when present.
                    strQuery.AppendFormat(query, UserInfo.loginInfo.nativeLangCode, orgDic["c"]);
                    cnt++;
                }

                if (orgDic.ContainsKey("b"))
                {
                    string query = @"select em.[emp_name] as emp_name, ed.[emp_seq] as emp_seq, 
                                          ifnull((select dp_name 
                                          from t_co_comp_duty_position_multi 
                                          where dp_seq = ed.[position_code]                     
                                          and dp_type = 'POSITION'
                                          and comp_seq = ed.[comp_seq]
                                          and lang_code = '{0}'),
                                          (select dp_name 
                                          from t_co_comp_duty_position_multi 
                                          where dp_seq = ed.[position_code]                     
                                          and dp_type = 'POSITION'
                                          and comp_seq = '0'
                                          and lang_code = '{0}')) as emp_position,
                                          ifnull((select order_num 
                                          from t_co_comp_duty_position 
                                          where dp_seq = ed.[position_code]                     
                                          and dp_type = 'POSITION'
                                          and comp_seq = ed.[comp_seq]),
                                          (select order_num 
                                          from t_co_comp_duty_position 
                                          where dp_seq = ed.[position_code]                     
                                          and dp_type = 'POSITION'
                                          and comp_seq = '0')) as emp_position_order
                                          from t_co_emp_dept ed, t_co_emp e, t_co_emp_multi em
                                          where ed.[biz_seq] in ({1})
                                          and ed.[main_dept_yn] = 'Y' 
                                          and ed.[messenger_display_yn] = 'Y'
                                          and e.[emp_seq] = ed.[emp_seq]
                                          and e.[use_yn] = 'Y'
                                          and em.[emp_seq] = e.[emp_seq]
                                          and em.[lang_code] = '{0}'";

                    // For example, with "c" and "b" both present, cnt is 1 here, so " union " goes
                    // in front of the site select. With only "b", cnt is 0 and the select stands
                    // alone.
                    strQuery.AppendFormat((cnt > 0 ? " union " + query : query), UserInfo.loginInfo.nativeLangCode, orgDic["b"]);
                    cnt++;
                }

                if (orgDic.ContainsKey("d"))
                {
                    string query = @"select em.[emp_name] as emp_name, ed.[emp_seq] as emp_seq, 
                                           ifnull((select dp_name 
                                           from t_co_comp_duty_position_multi 
                                           where dp_seq = ed.[position_code]                     
                                           and dp_type = 'POSITION'
                                           and comp_seq = ed.[comp_seq]
                                           and lang_code = '{0}'),
                                           (select dp_name 
                                           from t_co_comp_duty_position_multi 
                                           where dp_seq = ed.[position_code]                     
                                           and dp_type = 'POSITION'
                                           and comp_seq = '0'
                                           and lang_code = '{0}')) as emp_position,
                                           ifnull((select order_num 
                                           from t_co_comp_duty_position 
                                           where dp_seq = ed.[position_code]                     
                                           and dp_type = 'POSITION'
                                           and comp_seq = ed.[comp_seq]),
                                           (select order_num 
                                           from t_co_comp_duty_position 
                                           where dp_seq = ed.[position_code]                     
                                           and dp_type = 'POSITION'
                                           and comp_seq = '0')) as emp_position_order
                                           from t_co_emp_dept ed, t_co_emp e, t_co_emp_multi em
                                           where ed.[dept_seq] in ({1})
                                           and ed.[main_dept_yn] = 'Y' 
                                           and ed.[messenger_display_yn] = 'Y'
                                           and e.[emp_seq] = ed.[emp_seq] 
                                           and e.[use_yn] = 'Y'
                                           and em.[emp_seq] = ed.[emp_seq]
                                           and em.[lang_code] = '{0}'";

                    // The department select is always last, so cnt is not incremented after it.
                    strQuery.AppendFormat((cnt > 0 ? " union " + query : query), UserInfo.loginInfo.nativeLangCode, orgDic["d"]);
                }

                // The sort clause follows the last select, so it orders the whole combined result
                // by position order and then name.
                strQuery.Append("order by emp_position_order, em.[emp_name]");
                return strQuery.ToString();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 부서 멤버 선택
        /// </summary>
        /// <param name="label"></param>
        /// <param name="selDept"></param>
        /// <returns></returns>
        public static IEnumerable<Emp> SelDeptPathEmp(string label, string selDept)
        {
            // A null or empty selection returns null before any query is built. Otherwise rows are
            // read as OrgData.Members.
            if (!string.IsNullOrEmpty(selDept))
            {
                return DataBase.GetOrgInfo(OrgData.Members, SelectDeptPathQuery(label, selDept), DbSelect.Org) as IEnumerable<Emp>;
            }
            return null;
        }

        /// <summary>
        /// 부서원 쿼리
        /// </summary>
        /// <param name="label"></param>
        /// <param name="selDept"></param>
        /// <returns></returns>
        private static string SelectDeptPathQuery(string label, string selDept)
        {
            string Where = string.Empty;

            // The label sets the scope of selDept, which goes as-is into in (...) and must be a
            // list of quoted seqs. "d" adds t_co_dept d1 to the from list and matches every
            // department whose path holds a selected seq between bars: path '|10|20|30|' matches
            // selection 20, so sub-departments are included. "c" and "b" match by company or
            // business site.
            if (label == "d")
            {
                Where = string.Format(", t_co_dept d1 where d1.[dept_seq] in ({0}) and d.[path] like '%|'||d1.[dept_seq]||'|%'", selDept);
            }
            else if (label == "c")
            {
                Where = string.Format("where d.[comp_seq] in ({0})", selDept);
            }
            else if (label == "b")
            {
                Where = string.Format("where d.[biz_seq] in ({0})", selDept);
            }

            if (UserInfo.loginInfo != null)
            {
                // The clause built above is spliced in at {1}, ahead of the fixed joins that start
                // with and. There is no main-department filter, so a person yields one row per
                // matching assignment, sorted by position order then name.
                return string.Format(@"select e.[emp_seq], ed.[dept_seq], em.[emp_name],
                                       ifnull((select dp_name 
                                       from t_co_comp_duty_position_multi 
                                       where dp_seq = ed.[position_code]                     
                                       and dp_type = 'POSITION'
                                       and comp_seq = ed.[comp_seq]
                                       and lang_code = '{0}'),
                                       (select dp_name 
                                       from t_co_comp_duty_position_multi 
                                       where dp_seq = ed.[position_code]                     
                                       and dp_type = 'POSITION'
                                       and comp_seq = '0'
                                       and lang_code = '{0}')) as emp_position,
                                       ifnull((select order_num 
                                       from t_co_comp_duty_position 
                                       where dp_seq = ed.[position_code]                     
                                       and dp_type = 'POSITION'
                                       and comp_seq = ed.[comp_seq]),
                                       (select order_num 
                                       from t_co_comp_duty_position 
                                       where dp_seq = ed.[position_code]                     
                                       and dp_type = 'POSITION'
                                       and comp_seq = '0')) as emp_position_order
                                       from t_co_dept d, t_co_emp_dept ed, t_co_emp_multi em, t_co_emp e
                                       {1} 
                                       and ed.[dept_seq] = d.[dept_seq]
                                       and ed.[messenger_display_yn] = 'Y'
                                       and e.[emp_seq] = ed.[emp_seq]
                                       and e.[use_yn] = 'Y'
                                       and em.[emp_seq] = e.[emp_seq]
                                       and em.[lang_code] = '{0}'
                                       order by emp_position_order, em.[emp_name]", UserInfo.loginInfo.nativeLangCode, Where);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 그룹웨어 상/하위 멤버 조회
        /// </summary>
        /// <param name="searchWord"></param>
        /// <param name="bSearchEmpSeq"></param>
        /// <returns></returns>
        public static IEnumerable<Emp> MyGroupMembers(string searchWord, bool bSearchEmpSeq = true)
        {
            // With bSearchEmpSeq true, searchWord is a quoted seq list for EmpFind's in (...).
            // With false, it is passed to MyGroupEmpQuery2 as a complete SQL condition. Both paths
            // read rows as OrgData.Emp.
            return DataBase.GetOrgInfo(OrgData.Emp, bSearchEmpSeq ? EmpFind(searchWord) : MyGroupEmpQuery2(searchWord), DbSelect.Org) as IEnumerable<Emp>;
        }

        /// <summary>
        /// 상하 멤버 쿼리(신버전)
        /// </summary>
        /// <param name="searchWord"></param>
        /// <returns></returns>
        private static string MyGroupEmpQuery2(string searchWord)
        {
            if (UserInfo.loginInfo != null)
            {
                // searchWord is a whole boolean condition wrapped in parentheses, so an OR inside
                // it stays grouped and is ANDed with the use_yn, messenger and join conditions
                // after it. No main-company or main-department filter applies, and ed.group_seq is
                // also selected.
                return string.Format(@"select CAST(e.bday AS VARCHAR) as birth, {2}
                                       e.[login_id], e.[emp_seq], em.[emp_name], Replace(dm.[path_name], '|', '-') as path_name, 
                                       e.[mobile_tel_num], ed.[tel_num], ed.group_seq,
                                       CASE WHEN e.[email_addr] != '' AND c.[email_domain] != '' THEN (e.[email_addr] || '@' || c.[email_domain]) ELSE '' END AS email_addr,
                                       CASE WHEN e.[out_mail] != '' AND e.[out_domain] != '' THEN (e.[out_mail] || '@' || e.[out_domain]) ELSE '' END AS out_email_addr,
                                       ed.[fax_num], edm.[addr], edm.[detail_addr], em.[main_work], e.[pic_file_id], ed.[dept_seq], 
                                       ifnull((select dp_name 
                                       from t_co_comp_duty_position_multi 
                                       where dp_seq = ed.[duty_code]
                                       and dp_type = 'DUTY'
                                       and comp_seq = ed.[comp_seq]
                                       and lang_code = '{0}'),
                                       (select dp_name 
                                       from t_co_comp_duty_position_multi 
                                       where dp_seq = ed.[duty_code]
                                       and dp_type = 'DUTY'
                                       and comp_seq = '0'
                                       and lang_code = '{0}')) as emp_duty, 
                                       ifnull((select dp_name 
                                       from t_co_comp_duty_position_multi 
                                       where dp_seq = ed.[position_code]                       
                                       and dp_type = 'POSITION'
                                       and comp_seq = ed.[comp_seq]
                                       and lang_code = '{0}'),
                                       (select dp_name 
                                       from t_co_comp_duty_position_multi 
                                       where dp_seq = ed.[position_code]                       
                                       and dp_type = 'POSITION'
                                       and comp_seq = '0'
                                       and lang_code = '{0}')) as emp_position, 
                                       ifnull((select order_num
                                       from t_co_comp_duty_position 
                                       where dp_seq = ed.[duty_code]
                                       and dp_type = 'DUTY'
                                       and comp_seq = ed.[comp_seq]),
                                       (select order_num
                                       from t_co_comp_duty_position 
                                       where dp_seq = ed.[duty_code]
                                       and dp_type = 'DUTY'
                                       and comp_seq = '0')) as emp_duty_order, 
                                       ifnull((select order_num 
                                       from t_co_comp_duty_position 
                                       where dp_seq = ed.[position_code]                       
                                       and dp_type = 'POSITION'
                                       and comp_seq = ed.[comp_seq]),
                                       (select order_num 
                                       from t_co_comp_duty_position 
                                       where dp_seq = ed.[position_code]                       
                                       and dp_type = 'POSITION'
                                       and comp_seq = '0')) as emp_position_order
                                       from t_co_emp_dept ed, t_co_emp e, t_co_emp_multi em, t_co_emp_dept_multi edm, t_co_dept_multi dm, t_co_comp c
                                       where ({1})   
                                       and e.[use_yn] = 'Y'
                                       and ed.[messenger_display_yn] = 'Y'                   
                                       and c.[comp_seq] = ed.[comp_seq]
                                       and dm.[dept_seq] = ed.[dept_Seq]
                                       and edm.[dept_seq] = ed.[dept_seq]
                                       and edm.[emp_seq] = ed.[emp_seq]
                                       and em.[emp_seq] = edm.[emp_seq]
                                       and em.[lang_code] = '{0}'
                                       and em.[lang_code] = dm.[lang_code]
                                       and em.[lang_code] = edm.[lang_code]
                                       order by emp_position_order, em.[emp_name]", UserInfo.loginInfo.nativeLangCode, searchWord, UsePrivateYn ? "e.[private_yn]," : "");
            }
            else
            {
                return null;
            }
        }

        #region [사원 검색]

        /// <summary>
        /// 사원 검색
        /// </summary>
        /// <param name="_empSeqs"></param>
        /// <returns></returns>
        private static string EmpFind(string _empSeqs)
        {
            if (UserInfo.loginInfo != null)
            {
                // Takes a comma-separated list of quoted seqs for in (...) and keeps only each
                // person's main-department assignment in their main company. Columns, fallbacks
                // and sort match SelectEmpQuery, with ed.group_seq added.
                return string.Format(@"select CAST(e.bday AS VARCHAR) as birth, ed.group_seq, {2}
                                       e.[login_id], e.[emp_seq], em.[emp_name], Replace(dm.[path_name], '|', '-') as path_name, 
                                       e.[mobile_tel_num], ed.[tel_num], 
                                       CASE WHEN e.[email_addr] != '' AND c.[email_domain] != '' THEN (e.[email_addr] || '@' || c.[email_domain]) ELSE '' END AS email_addr,
                                       CASE WHEN e.[out_mail] != '' AND e.[out_domain] != '' THEN (e.[out_mail] || '@' || e.[out_domain]) ELSE '' END AS out_email_addr,
                                       ed.[fax_num], edm.[addr], edm.[detail_addr], em.[main_work], e.[pic_file_id], ed.[dept_seq], 
                                       ifnull((select dp_name 
                                       from t_co_comp_duty_position_multi 
                                       where dp_seq = ed.[duty_code]
                                       and dp_type = 'DUTY'
                                       and comp_seq = ed.[comp_seq]
                                       and lang_code = '{0}'),
                                       (select dp_name 
                                       from t_co_comp_duty_position_multi 
                                       where dp_seq = ed.[duty_code]
                                       and dp_type = 'DUTY'
                                       and comp_seq = '0'
                                       and lang_code = '{0}')) as emp_duty, 
                                       ifnull((select dp_name 
                                       from t_co_comp_duty_position_multi 
                                       where dp_seq = ed.[position_code]                       
                                       and dp_type = 'POSITION'
                                       and comp_seq = ed.[comp_seq]
                                       and lang_code = '{0}'),
                                       (select dp_name 
                                       from t_co_comp_duty_position_multi 
                                       where dp_seq = ed.[position_code]                       
                                       and dp_type = 'POSITION'
                                       and comp_seq = '0'
                                       and lang_code = '{0}')) as emp_position, 
                                       ifnull((select order_num
                                       from t_co_comp_duty_position 
                                       where dp_seq = ed.[duty_code]
                                       and dp_type = 'DUTY'
                                       and comp_seq = ed.[comp_seq]),
                                       (select order_num
                                       from t_co_comp_duty_position 
                                       where dp_seq = ed.[duty_code]
                                       and dp_type = 'DUTY'
                                       and comp_seq = '0')) as emp_duty_order, 
                                       ifnull((select order_num 
                                       from t_co_comp_duty_position 
                                       where dp_seq = ed.[position_code]                      
                                       and dp_type = 'POSITION'
                                       and comp_seq = ed.[comp_seq]),
                                       (select order_num 
                                       from t_co_comp_duty_position 
                                       where dp_seq = ed.[position_code]                      
                                       and dp_type = 'POSITION'
                                       and comp_seq = '0')) as emp_position_order
                                       from t_co_emp_dept ed, t_co_emp e, t_co_emp_multi em, t_co_emp_dept_multi edm, t_co_dept_multi dm, t_co_comp c
                                       where e.[emp_seq] in ({1})
                                       and e.[use_yn] = 'Y' 
                                       and ed.[comp_seq] = e.[main_comp_seq]
                                       and ed.[emp_seq] = e.[emp_seq]
                                       and ed.[messenger_display_yn] = 'Y'   
                                       and ed.[main_dept_yn] = 'Y'                                
                                       and c.[comp_seq] = ed.[comp_seq]
                                       and dm.[dept_seq] = ed.[dept_Seq]
                                       and edm.[dept_seq] = ed.[dept_seq]
                                       and edm.[emp_seq] = ed.[emp_seq]
                                       and em.[emp_seq] = edm.[emp_seq]
                                       and em.[lang_code] = '{0}'
                                       and em.[lang_code] = dm.[lang_code]
                                       and em.[lang_code] = edm.[lang_code]
                                       order by emp_position_order, em.[emp_name]", UserInfo.loginInfo.nativeLangCode, _empSeqs, UsePrivateYn ? "e.[private_yn]," : "");
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region [<- Find Member : 전체 사원 조회 쿼리 ->]
        /// <summary>
        /// 전체 멤버 조회
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<Emp> EmpList()
        {
            // Lists employees across every company that Comp.AllCompInfo returns, using the query
            // from AllEmpQuery and reading rows as OrgData.Emp.
            return DataBase.GetOrgInfo(OrgData.Emp, AllEmpQuery(), DbSelect.Org) as IEnumerable<Emp>;
        }

        /// <summary>
        /// 전체 멤버 쿼리
        /// </summary>
        /// <returns></returns>
        private static string AllEmpQuery()
        {
            if (UserInfo.loginInfo != null)
            {
                // Company seqs are quoted and joined with ", " for the in (...) list. For example,
                // seqs 1000 and 2000 give "'1000', '2000'". AllCompInfo is called again each time
                // the query is built.
                string _compseqs = string.Join(", ", Comp.AllCompInfo().Select(c => string.Format("'{0}'", c.CompSeq)));
                // Companies must also have use_yn 'Y', and only main-department assignments shown
                // in the messenger count. Rows sort by name first and then by company order_num,
                // unlike the position-first order of the other lookups here.
                return string.Format(@"select CAST(e.bday AS VARCHAR) as birth, edm.[addr], edm.[detail_addr], {2}
                                       CASE WHEN e.[email_addr] != '' AND c.[email_domain] != '' THEN (e.[email_addr] || '@' || c.[email_domain]) ELSE '' END AS email_addr,
                                       CASE WHEN e.[out_mail] != '' AND e.[out_domain] != '' THEN (e.[out_mail] || '@' || e.[out_domain]) ELSE '' END AS out_email_addr,
                                       e.[login_id], e.[emp_seq], em.[emp_name], Replace(dm.[path_name], '|', '-') as path_name, 
                                       e.[mobile_tel_num], ed.[tel_num], 
                                       ed.[fax_num], em.[main_work], e.[pic_file_id], ed.[dept_seq], 
                                       ifnull((select dp_name 
                                       from t_co_comp_duty_position_multi 
                                       where dp_seq = ed.[duty_code]
                                       and dp_type = 'DUTY'
                                       and comp_seq = ed.[comp_seq]
                                       and lang_code = '{0}'),
                                       (select dp_name 
                                       from t_co_comp_duty_position_multi 
                                       where dp_seq = ed.[duty_code]
                                       and dp_type = 'DUTY'
                                       and comp_seq = '0'
                                       and lang_code = '{0}')) as emp_duty, 
                                       ifnull((select dp_name 
                                       from t_co_comp_duty_position_multi 
                                       where dp_seq = ed.[position_code]                      
                                       and dp_type = 'POSITION'
                                       and comp_seq = ed.[comp_seq]
                                       and lang_code = '{0}'),
                                       (select dp_name 
                                       from t_co_comp_duty_position_multi 
                                       where dp_seq = ed.[position_code]                      
                                       and dp_type = 'POSITION'
                                       and comp_seq = '0'
                                       and lang_code = '{0}')) as emp_position, 
                                       ifnull((select order_num
                                       from t_co_comp_duty_position 
                                       where dp_seq = ed.[duty_code]
                                       and dp_type = 'DUTY'
                                       and comp_seq = ed.[comp_seq]),
                                       (select order_num
                                       from t_co_comp_duty_position 
                                       where dp_seq = ed.[duty_code]
                                       and dp_type = 'DUTY'
                                       and comp_seq = '0')) as emp_duty_order, 
                                       ifnull((select order_num 
                                       from t_co_comp_duty_position 
                                       where dp_seq = ed.[position_code]                      
                                       and dp_type = 'POSITION'
                                       and comp_seq = ed.[comp_seq]),
                                       (select order_num 
                                       from t_co_comp_duty_position 
                                       where dp_seq = ed.[position_code]                      
                                       and dp_type = 'POSITION'
                                       and comp_seq = '0')) as emp_position_order
                                       from t_co_emp_dept ed, t_co_emp e, t_co_emp_multi em, t_co_emp_dept_multi edm, t_co_dept_multi dm, t_co_comp c                                     
                                       where c.[comp_seq] in ({1}) and c.[use_yn] ='Y' and ed.[comp_seq] = c.[comp_seq] and 
                                       ed.[main_dept_yn] = 'Y' and ed.[messenger_display_yn] = 'Y' and dm.[dept_seq] = ed.[dept_seq] and        
                                       e.[emp_seq] = ed.[emp_seq] and e.[use_yn] = 'Y' and
                                       (edm.[emp_seq] = ed.[emp_seq] and edm.[dept_seq] = ed.[dept_seq]) and                                  
                                       em.[emp_seq] = e.[emp_seq] and em.[lang_code] = '{0}' and em.[lang_code] = dm.[lang_code]
                                       and em.[lang_code] = edm.[lang_code]
                                       order by em.[emp_name], c.[order_num]", UserInfo.loginInfo.nativeLangCode, _compseqs, UsePrivateYn ? "e.[private_yn]," : "");
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region [<- Find Dept : 그룹웨어 멤버 선택 부서쿼리(겸직 기준) ->]
        /// <summary>
        /// 소속별 겸직기준 부서 멤버
        /// </summary>
        /// <param name="_label"></param>
        /// <param name="_dept"></param>
        /// <returns></returns>
        public static IEnumerable<Emp> AddDeptEmp(string _label, string _dept)
        {
            // _label picks the scope for PathQuery: "c" is a company seq, "b" a business-site seq,
            // and anything else a department whose subtree is searched.
            return DataBase.GetOrgInfo(OrgData.Emp, PathQuery(_label, _dept), DbSelect.Org) as IEnumerable<Emp>;
        }
        
        /// <summary>
        /// 구성원 조회 쿼리
        /// </summary>
        /// <returns></returns>
        public static string GetOrgEmpListQuery()
        {
            if(UserInfo.loginInfo != null)
            {
                // Builds the whole chart in one query. It returns every assignment, main or
                // concurrent, of employees with use_yn 'Y', in departments with display_yn 'Y',
                // shown in the messenger, with work_status from t_co_emp_comp for that company and
                // texts in the login language. Rows sort by group_seq, company, then position
                // order. Here the private_yn slot is {1}, since the language is the only other
                // argument.
                string strQuery = string.Format(@"select 
	                                        ed.group_seq, ed.main_dept_yn, ed.comp_seq, c.order_num as comp_order_num, ed.emp_seq, ed.biz_seq, em.emp_name, ec.work_status, em.main_work, dm.dept_name, dm.dept_seq, 
                                            Replace(dm.path_name, '|', '-') as path_name, cm.comp_name,
	                                        ed.tel_num, ed.fax_num, edm.addr, edm.detail_addr, 
	                                        CAST(e.bday AS VARCHAR) as birth, {1}
	                                        e.login_id, e.mobile_tel_num, e.pic_file_id, e.main_comp_seq,
                                            CASE WHEN e.[email_addr] != '' AND c.[email_domain] != '' THEN (e.[email_addr] || '@' || c.[email_domain]) ELSE '' END AS email_addr,
                                            CASE WHEN e.[out_mail] != '' AND e.[out_domain] != '' THEN (e.[out_mail] || '@' || e.[out_domain]) ELSE '' END AS out_email_addr,
	                                        ifnull((select
				                                        dp_name
			                                        from
				                                        t_co_comp_duty_position_multi
			                                        where
				                                        dp_seq = ed.duty_code
				                                        and dp_type='DUTY'
				                                        and comp_seq = ed.comp_seq
				                                        and lang_code='{0}'), 
			                                        (select
				                                        dp_name
			                                        from
				                                        t_co_comp_duty_position_multi
			                                        where
				                                        dp_seq = ed.duty_code
				                                        and dp_type='DUTY'
				                                        and comp_seq = '0'
				                                        and lang_code='{0}')) as emp_duty,
	                                        ifnull((select
				                                        dp_name
			                                        from
				                                        t_co_comp_duty_position_multi
			                                        where
				                                        dp_seq = ed.position_code
				                                        and dp_type='POSITION'
				                                        and comp_seq = ed.comp_seq
				                                        and lang_code='{0}'), 
			                                        (select
				                                        dp_name
			                                        from
				                                        t_co_comp_duty_position_multi
			                                        where
				                                        dp_seq = ed.position_code
				                                        and dp_type='POSITION'
				                                        and comp_seq = '0'
				                                        and lang_code='{0}')) as emp_position,
	                                        ifnull((select
				                                        order_num
			                                        from
				                                        t_co_comp_duty_position
			                                        where
				                                        dp_seq = ed.duty_code
				                                        and dp_type='DUTY'
				                                        and comp_seq = ed.comp_seq), 
			                                        (select
				                                        order_num
			                                        from
				                                        t_co_comp_duty_position
			                                        where
				                                        dp_seq = ed.duty_code
				                                        and dp_type='DUTY'
				                                        and comp_seq = '0')) as emp_duty_order,
	                                        ifnull((select
				                                        order_num
			                                        from
				                                        t_co_comp_duty_position
			                                        where
				                                        dp_seq = ed.position_code
				                                        and dp_type='POSITION'
				                                        and comp_seq = ed.comp_seq), 
			                                        (select
				                                        order_num
			                                        from
				                                        t_co_comp_duty_position
			                                        where
				                                        dp_seq = ed.position_code
				                                        and dp_type='POSITION'
				                                        and comp_seq = '0')) as emp_position_order
                                        from 
	                                        t_co_emp e,
	                                        t_co_emp_multi em,
	                                        t_co_emp_dept ed,	
	                                        t_co_emp_dept_multi edm,
	                                        t_co_dept_multi dm,
	                                        t_co_dept d,
	                                        t_co_comp_multi cm,
	                                        t_co_comp c,
                                            t_co_emp_comp ec
                                        where
	                                        em.emp_seq=e.emp_seq
	                                        and ed.emp_seq=em.emp_seq		
	                                        and edm.emp_seq=em.emp_seq
	                                        and dm.dept_seq=ed.dept_seq
	                                        and dm.dept_seq=d.dept_seq	
	                                        and edm.dept_seq=d.dept_seq
	                                        and cm.comp_seq=ed.comp_seq	
	                                        and ed.comp_seq=c.comp_seq
                                            and ec.comp_seq=c.comp_seq
	                                        and ec.emp_seq=e.emp_seq
	                                        and e.use_yn='Y'
                                            and d.display_yn='Y'
	                                        and ed.messenger_display_yn='Y'
	                                        and em.lang_code='{0}'
	                                        and dm.lang_code='{0}'
	                                        and cm.lang_code='{0}'	
	                                        and edm.lang_code='{0}'	
	                                        order by ed.group_seq, ed.comp_seq, emp_position_order"
                , UserInfo.loginInfo.nativeLangCode, UsePrivateYn ? "e.[private_yn]," : "");

                return strQuery;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 구성원 조회 쿼리
        /// </summary>
        /// <returns></returns>
        public static string GetOrgEmpList_IncludeOrderTextQuery()
        {
            if (UserInfo.loginInfo != null)
            {
                // Returns the same rows as GetOrgEmpListQuery, plus company, business-site and
                // department order numbers and ed.order_text. The inner join on t_co_biz drops
                // assignments whose biz_seq has no t_co_biz row. Within each group and company,
                // rows sort by order_text instead of position order.
                string strQuery = string.Format(@"select 
	                                        ed.group_seq, ed.main_dept_yn, ed.comp_seq, c.order_num as comp_order_num, bz.order_num as biz_order_num, d.order_num as dept_order_num, 
                                            ed.emp_seq, ed.biz_seq, em.emp_name, ec.work_status, em.main_work, dm.dept_name, dm.dept_seq, 
                                            Replace(dm.path_name, '|', '-') as path_name, cm.comp_name,
	                                        ed.tel_num, ed.fax_num, edm.addr, edm.detail_addr, 
	                                        CAST(e.bday AS VARCHAR) as birth, {1}
	                                        e.login_id, e.mobile_tel_num, e.pic_file_id, e.main_comp_seq,
                                            CASE WHEN e.[email_addr] != '' AND c.[email_domain] != '' THEN (e.[email_addr] || '@' || c.[email_domain]) ELSE '' END AS email_addr,
                                            CASE WHEN e.[out_mail] != '' AND e.[out_domain] != '' THEN (e.[out_mail] || '@' || e.[out_domain]) ELSE '' END AS out_email_addr,
                                            ed.order_text,
	                                        ifnull((select
				                                        dp_name
			                                        from
				                                        t_co_comp_duty_position_multi
			                                        where
				                                        dp_seq = ed.duty_code
				                                        and dp_type='DUTY'
				                                        and comp_seq = ed.comp_seq
				                                        and lang_code='{0}'), 
			                                        (select
				                                        dp_name
			                                        from
				                                        t_co_comp_duty_position_multi
			                                        where
				                                        dp_seq = ed.duty_code
				                                        and dp_type='DUTY'
				                                        and comp_seq = '0'
				                                        and lang_code='{0}')) as emp_duty,
	                                        ifnull((select
				                                        dp_name
			                                        from
				                                        t_co_comp_duty_position_multi
			                                        where
				                                        dp_seq = ed.position_code
				                                        and dp_type='POSITION'
				                                        and comp_seq = ed.comp_seq
				                                        and lang_code='{0}'), 
			                                        (select
				                                        dp_name
			                                        from
				                                        t_co_comp_duty_position_multi
			                                        where
				                                        dp_seq = ed.position_code
				                                        and dp_type='POSITION'
				                                        and comp_seq = '0'
				                                        and lang_code='{0}')) as emp_position,
	                                        ifnull((select
				                                        order_num
			                                        from
				                                        t_co_comp_duty_position
			                                        where
				                                        dp_seq = ed.duty_code
				                                        and dp_type='DUTY'
				                                        and comp_seq = ed.comp_seq), 
			                                        (select
				                                        order_num
			                                        from
				                                        t_co_comp_duty_position
			                                        where
				                                        dp_seq = ed.duty_code
				                                        and dp_type='DUTY'
				                                        and comp_seq = '0')) as emp_duty_order,
	                                        ifnull((select
				                                        order_num
			                                        from
				                                        t_co_comp_duty_position
			                                        where
				                                        dp_seq = ed.position_code
				                                        and dp_type='POSITION'
				                                        and comp_seq = ed.comp_seq), 
			                                        (select
				                                        order_num
			                                        from
				                                        t_co_comp_duty_position
			                                        where
				                                        dp_seq = ed.position_code
				                                        and dp_type='POSITION'
				                                        and comp_seq = '0')) as emp_position_order
                                        from 
	                                        t_co_emp e,
	                                        t_co_emp_multi em,
	                                        t_co_emp_dept ed,	
	                                        t_co_emp_dept_multi edm,
	                                        t_co_dept_multi dm,
	                                        t_co_dept d,
	                                        t_co_comp_multi cm,
	                                        t_co_comp c,
                                            t_co_emp_comp ec,
                                            t_co_biz bz
                                        where
	                                        em.emp_seq=e.emp_seq
	                                        and ed.emp_seq=em.emp_seq		
	                                        and edm.emp_seq=em.emp_seq
	                                        and dm.dept_seq=ed.dept_seq
	                                        and dm.dept_seq=d.dept_seq	
	                                        and edm.dept_seq=d.dept_seq
	                                        and cm.comp_seq=ed.comp_seq	
	                                        and ed.comp_seq=c.comp_seq
                                            and ed.biz_seq=bz.biz_seq
                                            and ec.comp_seq=c.comp_seq
	                                        and ec.emp_seq=e.emp_seq
	                                        and e.use_yn='Y'
                                            and d.display_yn='Y'	                                        
	                                        and ed.messenger_display_yn='Y'
	                                        and em.lang_code='{0}'
	                                        and dm.lang_code='{0}'
	                                        and cm.lang_code='{0}'	
	                                        and edm.lang_code='{0}'	
	                                        order by ed.group_seq, ed.comp_seq, order_text"
                , UserInfo.loginInfo.nativeLangCode, UsePrivateYn ? "e.[private_yn]," : "");

                return strQuery;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 구성원 조회 쿼리(emp_seq)
        /// </summary>
        /// <returns></returns>
        public static string GetUserInfo(string empSeqList)
        {
            if (UserInfo.loginInfo != null)
            {
                // Uses the same joins and columns as GetOrgEmpListQuery with order_text added and
                // no t_co_biz join, limited to e.emp_seq in the given list. The list must hold
                // quoted seqs separated by commas. Every visible assignment of each listed person
                // is returned, not just the main one.
                string strQuery = string.Format(@"select 
	                                        ed.group_seq, ed.main_dept_yn, ed.comp_seq, ed.emp_seq, ed.biz_seq, em.emp_name, ec.work_status, em.main_work, dm.dept_name, dm.dept_seq, 
                                            Replace(dm.path_name, '|', '-') as path_name, cm.comp_name,
	                                        ed.tel_num, ed.fax_num, edm.addr, edm.detail_addr, 
	                                        CAST(e.bday AS VARCHAR) as birth, {2}
	                                        e.login_id, e.mobile_tel_num, e.pic_file_id, e.main_comp_seq,
                                            CASE WHEN e.[email_addr] != '' AND c.[email_domain] != '' THEN (e.[email_addr] || '@' || c.[email_domain]) ELSE '' END AS email_addr,
                                            CASE WHEN e.[out_mail] != '' AND e.[out_domain] != '' THEN (e.[out_mail] || '@' || e.[out_domain]) ELSE '' END AS out_email_addr,
                                            ed.order_text,
	                                        ifnull((select
				                                        dp_name
			                                        from
				                                        t_co_comp_duty_position_multi
			                                        where
				                                        dp_seq = ed.duty_code
				                                        and dp_type='DUTY'
				                                        and comp_seq = ed.comp_seq
				                                        and lang_code='{0}'), 
			                                        (select
				                                        dp_name
			                                        from
				                                        t_co_comp_duty_position_multi
			                                        where
				                                        dp_seq = ed.duty_code
				                                        and dp_type='DUTY'
				                                        and comp_seq = '0'
				                                        and lang_code='{0}')) as emp_duty,
	                                        ifnull((select
				                                        dp_name
			                                        from
				                                        t_co_comp_duty_position_multi
			                                        where
				                                        dp_seq = ed.position_code
				                                        and dp_type='POSITION'
				                                        and comp_seq = ed.comp_seq
				                                        and lang_code='{0}'), 
			                                        (select
				                                        dp_name
			                                        from
				                                        t_co_comp_duty_position_multi
			                                        where
				                                        dp_seq = ed.position_code
				                                        and dp_type='POSITION'
				                                        and comp_seq = '0'
				                                        and lang_code='{0}')) as emp_position,
	                                        ifnull((select
				                                        order_num
			                                        from
				                                        t_co_comp_duty_position
			                                        where
				                                        dp_seq = ed.duty_code
				                                        and dp_type='DUTY'
				                                        and comp_seq = ed.comp_seq), 
			                                        (select
				                                        order_num
			                                        from
				                                        t_co_comp_duty_position
			                                        where
				                                        dp_seq = ed.duty_code
				                                        and dp_type='DUTY'
				                                        and comp_seq = '0')) as emp_duty_order,
	                                        ifnull((select
				                                        order_num
			                                        from
				                                        t_co_comp_duty_position
			                                        where
				                                        dp_seq = ed.position_code
				                                        and dp_type='POSITION'
				                                        and comp_seq = ed.comp_seq), 
			                                        (select
				                                        order_num
			                                        from
				                                        t_co_comp_duty_position
			                                        where
				                                        dp_seq = ed.position_code
				                                        and dp_type='POSITION'
				                                        and comp_seq = '0')) as emp_position_order
                                        from 
	                                        t_co_emp e,
	                                        t_co_emp_multi em,
	                                        t_co_emp_dept ed,	
	                                        t_co_emp_dept_multi edm,
	                                        t_co_dept_multi dm,
	                                        t_co_dept d,
	                                        t_co_comp_multi cm,
	                                        t_co_comp c,
                                            t_co_emp_comp ec
                                        where
	                                        em.emp_seq=e.emp_seq
	                                        and ed.emp_seq=em.emp_seq		
	                                        and edm.emp_seq=em.emp_seq
	                                        and dm.dept_seq=ed.dept_seq
	                                        and dm.dept_seq=d.dept_seq	
	                                        and edm.dept_seq=d.dept_seq
	                                        and cm.comp_seq=ed.comp_seq	
	                                        and ed.comp_seq=c.comp_seq
                                            and ec.comp_seq=c.comp_seq
	                                        and ec.emp_seq=e.emp_seq
	                                        and e.use_yn='Y'
                                            and d.display_yn='Y'
	                                        and ed.messenger_display_yn='Y'
	                                        and em.lang_code='{0}'
	                                        and dm.lang_code='{0}'
	                                        and cm.lang_code='{0}'	
	                                        and edm.lang_code='{0}'	
                                            and e.emp_seq in ({1})
	                                        order by ed.group_seq, ed.comp_seq, order_text"
                , UserInfo.loginInfo.nativeLangCode, empSeqList, UsePrivateYn ? "e.[private_yn]," : "");

                return strQuery;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// DataBase.IsOrderText is asked on every call whether to load through the order_text
        /// variant or the plain one. Either way, rows are read as OrgData.OrgEmpList.
        /// </summary>
        public static IEnumerable<Emp> OrgEmpList()
        {
            if(DataBase.IsOrderText())
            {
                return DataBase.GetOrgInfo(OrgData.OrgEmpList, GetOrgEmpList_IncludeOrderTextQuery(), DbSelect.Org) as IEnumerable<Emp>;
            }
            else
            {
                return DataBase.GetOrgInfo(OrgData.OrgEmpList, GetOrgEmpListQuery(), DbSelect.Org) as IEnumerable<Emp>;
            }
        }
        
        public static IEnumerable<ResignedEmp> SearchResignedEmp(List<string> empList)
       {
            // Each seq is escaped and quoted before joining. For example, a and b'c give "'a',
            // 'b''c'". A null list makes Select throw ArgumentNullException.
            string _empList = string.Join(", ", empList.Select(e => string.Format("'{0}'", EscapeQuote(e))));
            // Reads every column of t_co_emp_resign for the listed seqs in the login language. It
            // needs UserInfo.loginInfo to be set, since its language code is read directly.
            string query = string.Format(@"select * from t_co_emp_resign
                                        where emp_seq in ({0}) and lang_code = '{1}'",_empList, UserInfo.loginInfo.nativeLangCode);
            return DataBase.GetOrgInfo(OrgData.ResignedEmp, query, DbSelect.Org) as IEnumerable<ResignedEmp>;
        }
        public static IEnumerable<ResignedEmp> SearchResignedEmpByName(string empName)
        {
            // Matches names containing the text, in the login language, with work_status '001'.
            // Quotes are escaped, but '%' and '_' in the text act as LIKE wildcards, and an empty
            // name matches every non-null name.
            string query = string.Format(@"select * from t_co_emp_resign
                                        where emp_name like '%{0}%' and lang_code = '{1}' and work_status='001'", EscapeQuote(empName), UserInfo.loginInfo.nativeLangCode);
            return DataBase.GetOrgInfo(OrgData.ResignedEmp, query, DbSelect.Org) as IEnumerable<ResignedEmp>;
        }
        #endregion

        #region [<- Find Query :  ->]

        /// <summary>
        /// 겸직기준 부서 쿼리
        /// </summary>
        /// <param name="_label"></param>
        /// <param name="_dept"></param>
        /// <returns></returns>
        private static string PathQuery(string _label, string _dept)
        {
            if (UserInfo.loginInfo != null)
            {
                string _where = string.Empty;
                // Company scope keeps only main-department assignments in departments of that
                // company.
                if (_label == "c")
                {
                    _where = string.Format(@"where c.[comp_seq] = '{0}'
                          and d.[comp_seq] = c.[comp_seq]
                          and dm.[dept_seq] = d.[dept_seq]
                          and ed.[dept_seq] = d.[dept_seq]
                          and ed.[main_dept_yn] = 'Y'", EscapeQuote(_dept));
                }
                else if (_label == "b")
                {
                    // The text begins with a comma, so it adds t_co_biz b to the from list before
                    // opening the where clause. It limits departments to that business site and
                    // keeps only main-department assignments.
                    _where = string.Format(@", t_co_biz b
                          where b.[biz_seq] = '{0}'                        
                          and c.[comp_seq] = b.[comp_seq]                          
                          and d.[biz_seq] = b.[biz_seq]
                          and dm.[dept_seq] = d.[dept_seq]
                          and ed.[dept_seq] = d.[dept_seq]
                          and ed.[main_dept_yn] = 'Y'", EscapeQuote(_dept));
                }
                else
                {
                    // Any other label is treated as a department: every department whose path
                    // holds the seq between bars matches, for example '|10|20|30|' for 20.
                    // Assignments are not limited to main departments, so a person can appear once
                    // per matching department.
                    _where = string.Format(@"where d.[path] like '%|{0}|%'
                          and ed.[dept_seq] = d.[dept_seq]
                          and c.[comp_seq] = ed.[comp_seq]
                          and dm.[dept_seq] = ed.[dept_seq]", EscapeQuote(_dept));
                }

                // _where opens the where clause at {1}, and the shared tail adds the messenger,
                // use_yn and language filters. _dept is a single seq, escaped and quoted above,
                // not a list.
                return string.Format(@"select CAST(e.bday AS VARCHAR) as birth, {2}
                                       e.[login_id], e.[emp_seq], em.[emp_name], Replace(dm.[path_name], '|', '-') as path_name, 
                                       e.[mobile_tel_num], ed.[tel_num], 
                                       CASE WHEN e.[email_addr] != '' AND c.[email_domain] != '' THEN (e.[email_addr] || '@' || c.[email_domain]) ELSE '' END AS email_addr,
                                       CASE WHEN e.[out_mail] != '' AND e.[out_domain] != '' THEN (e.[out_mail] || '@' || e.[out_domain]) ELSE '' END AS out_email_addr,
                                       ed.[fax_num], edm.[addr], edm.[detail_addr], em.[main_work], e.[pic_file_id], ed.[dept_seq], 
                                       ifnull((select dp_name 
                                       from t_co_comp_duty_position_multi 
                                       where dp_seq = ed.[duty_code]
                                       and dp_type = 'DUTY'
                                       and comp_seq = ed.[comp_seq]
                                       and lang_code = '{0}'),
                                       (select dp_name 
                                       from t_co_comp_duty_position_multi 
                                       where dp_seq = ed.[duty_code]
                                       and dp_type = 'DUTY'
                                       and comp_seq = '0'
                                       and lang_code = '{0}')) as emp_duty, 
                                       ifnull((select dp_name 
                                       from t_co_comp_duty_position_multi 
                                       where dp_seq = ed.[position_code]                     
                                       and dp_type = 'POSITION'
                                       and comp_seq = ed.[comp_seq]
                                       and lang_code = '{0}'),
                                       (select dp_name 
                                       from t_co_comp_duty_position_multi 
                                       where dp_seq = ed.[position_code]                     
                                       and dp_type = 'POSITION'
                                       and comp_seq = '0'
                                       and lang_code = '{0}')) as emp_position, 
                                       ifnull((select order_num
                                       from t_co_comp_duty_position 
                                       where dp_seq = ed.[duty_code]
                                       and dp_type = 'DUTY'
                                       and comp_seq = ed.[comp_seq]),
                                       (select order_num
                                       from t_co_comp_duty_position 
                                       where dp_seq = ed.[duty_code]
                                       and dp_type = 'DUTY'
                                       and comp_seq = '0')) as emp_duty_order, 
                                       ifnull((select order_num 
                                       from t_co_comp_duty_position 
                                       where dp_seq = ed.[position_code]                     
                                       and dp_type = 'POSITION'
                                       and comp_seq = ed.[comp_seq]),
                                       (select order_num 
                                       from t_co_comp_duty_position 
                                       where dp_seq = ed.[position_code]                     
                                       and dp_type = 'POSITION'
                                       and comp_seq = '0')) as emp_position_order                                    
                                       from t_co_emp_dept ed, t_co_emp e, t_co_emp_multi em, t_co_emp_dept_multi edm, t_co_dept_multi dm, t_co_comp c, t_co_dept d
                                       {1} 
                                       and ed.[messenger_display_yn] = 'Y'
                                       and e.[emp_seq] = ed.[emp_seq]
                                       and e.[use_yn] = 'Y'
                                       and edm.[dept_seq] = ed.[dept_seq]
                                       and edm.[emp_seq] = ed.[emp_seq]
                                       and em.[emp_seq] = edm.[emp_seq]
                                       and em.[lang_code] = '{0}'
                                       and em.[lang_code] = dm.[lang_code]
                                       and em.[lang_code] = edm.[lang_code]
                                       order by emp_position_order, em.[emp_name]", UserInfo.loginInfo.nativeLangCode, _where, UsePrivateYn ? "e.[private_yn]," : "");
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region [<- Search Member : Emp, Dept, Role, PhoneNumber ->]
        
        /// <summary>
        /// GroupWare 멤버 찾기
        /// </summary>
        /// <param name="org"></param>
        /// <param name="search"></param>
        /// <returns></returns>
        public static IEnumerable<Emp> EmpSearchInfo(OrgData org, string search)
        {
            // org both picks the query and tells GetOrgInfo how to read the rows. The search kinds
            // therefore return different column sets, most of them only emp_seq and dept_seq.
            return DataBase.GetOrgInfo(org, SearchSelectQuery(org, search), DbSelect.Org) as IEnumerable<Emp>;
        }

        /// <summary>
        /// 쿼리 문자열의 작은따옴표 이스케이프
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeQuote(string value)
        {
            // Doubles each single quote so the value stays inside a '...' literal; for example,
            // a'b becomes a''b. Null passes through, and string.Format renders it as empty.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 조건별 사원 조회쿼리
        /// </summary>
        /// <param name="org"></param>
        /// <param name="search"></param>
        /// <returns></returns>
        private static string SearchSelectQuery(OrgData org, string search)
        {
            if (UserInfo.loginInfo != null)
            {
                // RoomPicSearch, PicSearch, ChatMemberSearch and RecvList take search as a list of
                // quoted seqs for in (...). The other kinds take free text placed inside a LIKE
                // '%...%' pattern.
                switch (org)
                {
                    case OrgData.RoomPicSearch:
                        // Returns only people with a non-empty pic_file_id, at most four rows.
                        return string.Format(@"select emp_seq, pic_file_id from t_co_emp
                                               where emp_seq in ({0}) and use_yn = 'Y' and (pic_file_id is not null and pic_file_id <> '') limit 4", search);
                    case OrgData.PicSearch:
                        // Applies the same photo filter as RoomPicSearch but with no row limit.
                        return string.Format(@"select emp_seq, pic_file_id from t_co_emp
                                               where emp_seq in ({0}) and use_yn = 'Y' and (pic_file_id is not null and pic_file_id <> '')", search);
                    case OrgData.EmpSearch:

                        // Doubles quotes the same way EscapeQuote does, but a null search throws
                        // NullReferenceException here instead of passing through.
                        search = search.Replace("'", "''");
                        // The d2 subquery takes the first path segment as the root department.
                        // trim removes outer bars, instr finds the next bar, and substr keeps what
                        // precedes it: '|10|20|30|' becomes '10|20|30', pos is 3, and the root is
                        // '10'. That root must have use_yn 'Y' and parent '0', and the person's
                        // own department must be used and displayed.
                        return string.Format(@"select e.[emp_seq], ed.[dept_seq] from t_co_emp e, t_co_emp_multi em, t_co_emp_dept ed, t_co_dept d, t_co_dept d2
                                               where em.[emp_name] like '%{0}%' 
                                               and em.[lang_code] = '{1}' 
                                               and e.[emp_seq] = em.[emp_seq] 
                                               and e.[use_yn]='Y' 
                                               and ed.[emp_seq] = e.[emp_seq] 
                                               and ed.[messenger_display_yn] = 'Y'
                                               and ed.[dept_seq] = d.[dept_seq] and d.[use_yn] = 'Y' and d.[display_yn] = 'Y'
                                               and d2.[dept_seq] in 
                                               (select substr(trim(path, '|'), 1, pos-1)
                                               from (Select *, instr(trim(path, '|'), '|') as pos from t_co_dept)
                                               where dept_seq = d.[dept_seq]) and d2.[use_yn]='Y' and d2.[parent_dept_seq] = '0'
                                               order by d.[order_num]", search, UserInfo.loginInfo.nativeLangCode);
                    case OrgData.DeptSearch:
                        // Returns department seqs only, matched by name in the login language. The
                        // same root check applies, so departments under an unused root are left
                        // out.
                        return string.Format(@"select d.[dept_seq] from t_co_dept_multi dm, t_co_dept d, t_co_dept d2
                                               where dm.[dept_name] like '%{0}%' and dm.[lang_code] = '{1}'
                                               and d.[dept_seq] = dm.[dept_seq] and d.[use_yn] = 'Y' and d.[display_yn] = 'Y'
                                               and d2.[dept_seq] in 
                                               (select substr(trim(path, '|'), 1, pos-1)
                                               from (Select *, instr(trim(path, '|'), '|') as pos from t_co_dept)
                                               where dept_seq = d.[dept_seq]) and d2.[use_yn]='Y' and d2.[parent_dept_seq] = '0'
                                               order by d.[order_num]", EscapeQuote(search), UserInfo.loginInfo.nativeLangCode);
                    case OrgData.RoleSearch:
                        // Matches the main_work text in the login language, with the same
                        // department and root checks as the name search.
                        return string.Format(@"select e.[emp_seq], ed.[dept_seq] from t_co_emp e, t_co_emp_multi em, t_co_emp_dept ed, t_co_dept d, t_co_dept d2
                                               where em.[main_work] like '%{0}%' and em.[lang_code] = '{1}'
                                               and e.[emp_seq] = em.[emp_seq] 
                                               and e.[use_yn]='Y' 
                                               and e.[emp_seq] = ed.[emp_seq]
                                               and ed.[messenger_display_yn] = 'Y'
                                               and d.[dept_seq] = ed.[dept_seq] and d.[use_yn] = 'Y' and d.[display_yn] = 'Y'
                                               and d2.[dept_seq] in 
                                               (select substr(trim(path, '|'), 1, pos-1)
                                               from (Select *, instr(trim(path, '|'), '|') as pos from t_co_dept)
                                               where dept_seq = d.[dept_seq]) and d2.[use_yn]='Y' and d2.[parent_dept_seq] = '0'
                                               order by d.[order_num]", EscapeQuote(search), UserInfo.loginInfo.nativeLangCode);
                    case OrgData.MobileSearch:
                        // Dashes are removed from the stored number before matching, so search
                        // should hold digits only. A stored '12-34' matches '1234' but not
                        // '12-34'.
                        return string.Format(@"select e.[emp_seq], ed.[dept_seq] from t_co_emp e, t_co_emp_dept ed, t_co_dept d, t_co_dept d2
                                               where replace(e.[mobile_tel_num], '-', '') like '%{0}%' 
                                               and e.[use_yn]='Y' 
                                               and ed.[emp_seq] = e.[emp_seq]
                                               and ed.[messenger_display_yn] = 'Y'
                                               and d.[dept_seq] = ed.[dept_seq] and d.[use_yn] = 'Y' and d.[display_yn] = 'Y'
                                               and d2.[dept_seq] in 
                                               (select substr(trim(path, '|'), 1, pos-1)
                                               from (Select *, instr(trim(path, '|'), '|') as pos from t_co_dept)
                                               where dept_seq = d.[dept_seq]) and d2.[use_yn]='Y' and d2.[parent_dept_seq] = '0'
                                               order by d.[order_num]", EscapeQuote(search));
                    case OrgData.PhoneSearch:
                        // Works like MobileSearch but on the assignment's tel_num. A person can
                        // therefore match through one assignment and not through another.
                        return string.Format(@"select e.[emp_seq], ed.[dept_seq] from t_co_emp e, t_co_emp_dept ed, t_co_dept d, t_co_dept d2
                                               where replace(ed.[tel_num], '-', '') like '%{0}%' 
                                               and e.[use_yn]='Y' 
                                               and ed.[emp_seq] = e.[emp_seq]
                                               and ed.[messenger_display_yn] = 'Y'
                                               and ed.[dept_seq] = d.[dept_seq] and d.[use_yn] = 'Y' and d.[display_yn] = 'Y'
                                               and d2.[dept_seq] in 
                                               (select substr(trim(path, '|'), 1, pos-1)
                                               from (Select *, instr(trim(path, '|'), '|') as pos from t_co_dept)
                                               where dept_seq = d.[dept_seq]) and d2.[use_yn]='Y' and d2.[parent_dept_seq] = '0'
                                               order by d.[order_num]", EscapeQuote(search));
                    case OrgData.ChatMemberSearch:
                        // Returns a single row whose Receiver column holds the names joined by ",
                        // ". Only main-department assignments in the main company that are shown
                        // in the messenger count.
                        return string.Format(@"select group_concat(emp_name, ', ') as Receiver
                                               from(select em.[emp_name], 
                                               ifnull((select order_num
                                               from t_co_comp_duty_position
                                               where dp_seq = ed.[position_code]
                                               and dp_type = 'POSITION'
                                               and comp_seq = ed.[comp_seq]),
                                               (select order_num
                                               from t_co_comp_duty_position
                                               where dp_seq = ed.[position_code]
                                               and dp_type = 'POSITION'
                                               and comp_seq = '0')) as emp_position_order
                                               from t_co_emp e, t_co_emp_multi em, t_co_emp_dept ed
                                               where e.[emp_seq] in ({0}) 
                                               and e.[use_yn] = 'Y' 
                                               and ed.[emp_seq] = e.[emp_seq] 
                                               and ed.[comp_seq] = e.[main_comp_seq]
                                               and ed.[main_dept_yn] = 'Y'
                                               and ed.[messenger_display_yn] = 'Y'
                                               and em.[emp_seq] = ed.[emp_seq] 
                                               and em.[lang_code] = '{1}' 
                                               order by em.[emp_name], emp_position_order)
                                               ", search, UserInfo.loginInfo.nativeLangCode);
                    case OrgData.RecvList:
                        // Returns name, mobile, composed email addresses and position name per
                        // listed person, from their main-department assignment in the main
                        // company. Rows sort by name, then position order.
                        return string.Format(@"select e.[emp_seq], em.[emp_name],
                                               e.[mobile_tel_num],
                                               CASE WHEN e.[email_addr] != '' AND c.[email_domain] != '' THEN (e.[email_addr] || '@' || c.[email_domain]) ELSE '' END AS email_addr,
                                               CASE WHEN e.[out_mail] != '' AND e.[out_domain] != '' THEN (e.[out_mail] || '@' || e.[out_domain]) ELSE '' END AS out_email_addr,
                                               ifnull((select dp_name 
                                               from t_co_comp_duty_position_multi 
                                               where dp_seq = ed.[position_code]                     
                                               and dp_type = 'POSITION'
                                               and comp_seq = ed.[comp_seq]
                                               and lang_code = '{1}'),
                                               (select dp_name 
                                               from t_co_comp_duty_position_multi 
                                               where dp_seq = ed.[position_code]                     
                                               and dp_type = 'POSITION'
                                               and comp_seq = '0'
                                               and lang_code = '{1}')) as emp_position
                                               from t_co_emp e, t_co_emp_multi em, t_co_emp_dept ed, t_co_comp c
                                               where e.[emp_seq] in ({0}) 
                                               and e.[use_yn] = 'Y' 
                                               and ed.[emp_seq] = e.[emp_seq]
                                               and ed.[comp_seq] = e.[main_comp_seq]
                                               and ed.[main_dept_yn] = 'Y' 
                                               and ed.[messenger_display_yn] = 'Y'
                                               and em.[emp_seq] = e.[emp_seq]
                                               and em.[lang_code] = '{1}'
                                               and c.[comp_seq] = e.[main_comp_seq]                                         
                                               order by em.[emp_name], 
                                               ifnull((select order_num
                                               from t_co_comp_duty_position
                                               where dp_seq = ed.[position_code]                    
                                               and dp_type = 'POSITION'
                                               and comp_seq = ed.[comp_seq]),
                                               (select order_num
                                               from t_co_comp_duty_position
                                               where dp_seq = ed.[position_code]                     
                                               and dp_type = 'POSITION'
                                               and comp_seq = '0'))
                                               ", search, UserInfo.loginInfo.nativeLangCode);
                    default:
                        // Any other OrgData value searches the address formed from email_addr, '@'
                        // and the company's email_domain. The empty-part check used in the select
                        // columns does not apply to this match.
                        return string.Format(@"select e.[emp_seq], ed.[dept_seq] 
                                               from t_co_emp e, t_co_emp_dept ed, t_co_dept d, t_co_dept d2, t_co_comp c
                                               where (e.[email_addr] || '@' || c.[email_domain]) like '%{0}%' 
                                               and e.[use_yn]='Y'  
                                               and ed.[emp_seq] = e.[emp_seq]    
                                               and ed.[messenger_display_yn] = 'Y'                                          
                                               and c.[comp_seq] = ed.[comp_seq]
                                               and d.[dept_seq] = ed.[dept_seq] and d.[use_yn] = 'Y' and d.[display_yn] = 'Y'
                                               and d2.[dept_seq] in 
                                               (select substr(trim(path, '|'), 1, pos-1)
                                               from (Select *, instr(trim(path, '|'), '|') as pos from t_co_dept)
                                               where dept_seq = d.[dept_seq]) and d2.[use_yn]='Y' and d2.[parent_dept_seq] = '0'
                                               order by d.[order_num]", EscapeQuote(search));
                }
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region [<- Search Emp : Name ->]
        
        /// <summary>
        /// 사원 정보 반환
        /// </summary>
        /// <param name="empSeq"></param>
        /// <returns></returns>
        public static IEnumerable<Emp> GetEmpName(string empSeq)
        {
            // Returns full rows from EmpFind, not just a name. empSeq goes into in (...) as-is, so
            // a single seq must arrive quoted.
            return DataBase.GetOrgInfo(OrgData.Emp, EmpFind(empSeq), DbSelect.Org) as IEnumerable<Emp>;
        }

        /// <summary>
        /// 사원정보 리스트 반환
        /// </summary>
        /// <param name="empSeqList"></param>
        /// <returns></returns>
        public static IEnumerable<Emp> GetGhostEmpInfo(string empSeqList)
        {
            // Returns rows for every visible assignment of the listed people through GetUserInfo,
            // read as OrgData.Emp. The list must hold quoted seqs separated by commas.
            return DataBase.GetOrgInfo(OrgData.Emp, GetUserInfo(empSeqList), DbSelect.Org) as IEnumerable<Emp>;
        }

        /// <summary>
        /// 사원이름 쿼리
        /// </summary>
        /// <param name="empSeq"></param>
        /// <returns></returns>
        private static string GetEmpNameQuery(string empSeq)
        {
            return string.Format(@"select emp_name from t_co_emp_multi em, t_co_emp e, t_co_emp_dept ed
                                   where e.[emp_seq] = '{0}'
                                   and e.[use_yn] = 'Y' 
                                   and ed.[emp_seq] = e.[emp_seq]
                                   and ed.[comp_seq] = e.[main_comp_seq]
                                   and ed.[main_dept_yn] = 'Y' 
                                   and ed.[messenger_display_yn] = 'Y'
                                   and em.[emp_seq] = e.[emp_seq] 
                                   and em.[lang_code] = '{1}'
                                  ", EscapeQuote(empSeq), UserInfo.loginInfo.nativeLangCode);
        }
        #endregion

        /// <summary>
        /// People of the org chart whose name holds the text (all for an empty text)
        /// </summary>
        public static List<Emp> AllUserSearch(string empName)
        {
            // Filters the in-memory UserInfo.OrgEmpList with an ordinal, case-sensitive Contains.
            // Entries with a null EmpName are skipped, and a null text makes Contains throw
            // ArgumentNullException. Names that carry the leave or retirement prefix from
            // WorkStatus also match on that prefix text.
            return UserInfo.OrgEmpList.Where(e => e.EmpName != null && e.EmpName.Contains(empName)).ToList();
        }

        /// <summary>
        /// People are read from the server's file into UserInfo.OrgEmpList: there is no client
        /// copy of them to fill.
        /// </summary>
        public static void AllEmpCreate(IEnumerable<Emp> empList)
        {
        }

        #region [<- Equality ->]

        /// <summary>
        /// 사원코드 기준 비교
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(Emp other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // string.Equals compares ordinally and treats two null seqs as equal, so two records
            // without EmpSeq compare equal. Department, company and every other field are ignored,
            // so two assignment rows of one person are equal.
            return string.Equals(EmpSeq, other.EmpSeq);
        }

        /// <summary>
        /// 해시 오버라이딩
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Stays consistent with Equals: equal seqs give equal hashes, and every record with a
            // null seq hashes to 0, as those records also compare equal.
            if (EmpSeq != null)
            {
                return EmpSeq.GetHashCode();
            }

            return 0;
        }
        #endregion
    }
}
