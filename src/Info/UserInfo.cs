/*
 * Holds the signed-in user's session state as static members shared across the program: login
 * result, user sequence, cookies, presence table and cached organization data. Setting loginInfo
 * also sets UserSeq. Until it is set, ENCRYPTED_EMAIL throws and eApprovalDomain returns null.
 * Presence entries sit in a concurrent dictionary keyed by employee sequence. GetUserState and
 * GetUserStateMsg read that dictionary directly, while CopiedUserStateList takes a snapshot that
 * GetClientStateFromCopiedData looks keys up in. The organization employee list and the group id
 * are loaded lazily on first read and kept until they are replaced.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using CysaRex.Service;
using ResponseService = CysaRex.Service.ResponseService;
using static CysaRex.DB.Org.Comp;
using static CysaRex.DB.Org.Emp;
using static GetLastUserInput;

namespace CysaRex.Info
{
    public class UserInfo
    {
        public static bool IsUserLogOut { get; set; }

        public static string ENCRYPTED_PWD { get; set; }

        /// <summary>The user's e-mail address hashed, naming the user's own local folder.</summary>
        public static string ENCRYPTED_EMAIL
        {
            // A null e-mail is hashed as an empty string, so the name is always defined once
            // loginInfo is set. Reading this before login throws because loginInfo is null.
            get { return CommonUtils.MakeMd5Hash(loginInfo.email ?? string.Empty); }
        }

        /// <summary>
        /// Fetches a person's profile picture again from the server into the local picture folder.
        /// </summary>
        public static void LoadProfileImage(DB.Org.EmpInfo emp)
        {
            byte[] img = Common.GetImgBytes(Common.GetUserPrfImgUrl(false, emp.EmpSeq, string.Empty));
            // An empty or failed download writes nothing, so any picture already saved for that
            // person stays in place.
            if (img != null && img.Length > 0)
            {
                System.IO.File.WriteAllBytes(Common.GetPrfImgPath(emp.EmpSeq), img);
            }
        }

        /// <summary>
        /// 접속한 사용자 EmpSeq, Empseq이 아니라 UserSeq로 관리하기로 하겠음.
        /// </summary>
        public static string UserSeq { get; set; }

        /// <summary>
        /// 접속한 사용자의 겸직 리스트 계정A, 계정B ...., 겸직 EmpSeq 이 아니라 UserSeq로 관리하기로 하겠음.
        /// </summary>
        public static List<string> UserAllList { set; get; }

        /// <summary>
        /// 마지막 입력 호출 시간
        /// </summary>
        public static long LastInputTick { get; set; }

        //조직도 사용자 리스트
        private static ConcurrentBag<DB.Org.Emp> m_OgrList = null;
        public static ConcurrentBag<DB.Org.Emp> OrgEmpList
        {
            get
            {
                if (m_OgrList == null)
                {
                    var isPrivate = DB.DataBase.IsPrivateYn();

                    // Only employees whose CompSeq appears among the companies from AllCompInfo
                    // are kept. For example, with companies 1 and 2, an employee of company 3 is
                    // dropped.
                    var grouppingList = DB.Org.Comp.AllCompInfo().Select(u => u.CompSeq);

                    // The filtered result is built once and cached; assigning null through the
                    // setter forces a rebuild on the next read.
                    m_OgrList = new ConcurrentBag<DB.Org.Emp>(DB.Org.Emp.OrgEmpList().Where(u => grouppingList.Contains(u.CompSeq)).ToList());
                }
                return m_OgrList;
            }
            set
            {
                m_OgrList = value;
            }
        }

        public static List<DB.Org.Dept> DeptList { get; set; }

        private static ConcurrentDictionary<string, ResponseService.ClientInfoObj> m_dicClientStateList = null;

        public static ConcurrentDictionary<string, ResponseService.ClientInfoObj> ClientStateList
        {
            get
            {
                // Created empty on first read, so callers never receive null unless null is
                // assigned through the setter.
                if (m_dicClientStateList == null)
                {
                    m_dicClientStateList = new ConcurrentDictionary<string, ResponseService.ClientInfoObj>();
                }
                return m_dicClientStateList;

            }
            set
            {
                m_dicClientStateList = value;
            }
        }
        /// <summary>
        /// 특정 사용자 상태 이력 Queue
        /// </summary>
        public static ConcurrentQueue<ResponseService.ClientInfoObj> ClientStateQueue { get; set; }
        /// <summary>
        /// 마우스 현재 좌표 
        /// </summary>
        public static POINT LastCurPosition { get; set; }

        //사용자 상태 정보

        private static Win_PostBox.Control.USER_STATE m_MyStateInfo;
        public static Win_PostBox.Control.USER_STATE MyStateInfo
        {
            get { return m_MyStateInfo; }
            set
            {
                m_MyStateInfo = value;
            }
        }

        public static string MyNickName { set; get; }

        /// <summary>The electronic approval pages live on the company's groupware domain.</summary>
        public static string eApprovalDomain
        {
            get { return loginInfo == null ? null : loginInfo.compDomain; }
        }

        public static Win_PostBox.Control.USER_STATE GetUserState(string empSeq)
        {
            try
            {
                // The result depends on three cases. An unknown employee yields LOGOFF. A known
                // employee whose Connect is not "Y" yields OFFLINE. A connected one gets the
                // numeric State text cast to USER_STATE; for example, State "2" becomes the enum
                // value 2.
                if (ClientStateList != null && ClientStateList.ContainsKey(empSeq))
                {
                    return ClientStateList[empSeq].Connect == "Y" ? (Win_PostBox.Control.USER_STATE)int.Parse(ClientStateList[empSeq].State) : Win_PostBox.Control.USER_STATE.OFFLINE;
                }

                return Win_PostBox.Control.USER_STATE.LOGOFF;
            }
            catch (Exception)
            { 
                // A State that is not an integer makes int.Parse throw, and the person is then
                // reported as LOGOFF.
                return Win_PostBox.Control.USER_STATE.LOGOFF;
            }
        }

        public static string GetUserStateMsg(string empSeq)
        {
            try
            {
                // Missing entries and any lookup error both give an empty message rather than
                // null.
                if (ClientStateList.ContainsKey(empSeq))
                {
                    return ClientStateList[empSeq].stateMsg;
                }
                return string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public static Dictionary<string, ResponseService.ClientInfoObj> CopiedUserStateList()
        {
            try
            {
                // The copy is a point-in-time snapshot of the concurrent table, so callers can
                // walk it while presence updates keep arriving. Null is returned if copying fails.
                return new Dictionary<string, ResponseService.ClientInfoObj>(ClientStateList);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static Win_PostBox.Control.USER_STATE GetClientStateFromCopiedData(ref Dictionary<string, ResponseService.ClientInfoObj> dic, string empSeq)
        {
            try
            {
                // Missing keys and parse failures follow the same LOGOFF and OFFLINE rules as
                // GetUserState.
                if (dic.ContainsKey(empSeq))
                {
                    return dic[empSeq].Connect == "Y" ? (Win_PostBox.Control.USER_STATE)int.Parse(ClientStateList[empSeq].State) : Win_PostBox.Control.USER_STATE.OFFLINE;
                }
                return Win_PostBox.Control.USER_STATE.LOGOFF;
            }
            catch (Exception)
            {
                return Win_PostBox.Control.USER_STATE.LOGOFF;
            }
        }


        public static List<ResponseService.MyGrpData> MyGrpList { get; set; }

        private static string m_grpId;

        public static string GroupId
        {
            get
            {
                // In cloud mode the mobile id is returned and baseinfo.xml is never read.
                if (CommonUtils.IsCludMode())
                {
                    return CommonUtils.MobileID;
                }
                if (string.IsNullOrEmpty(m_grpId))
                {
                    // The groupid element of baseinfo.xml in the program folder is cached after
                    // the first read. An empty value is read again on each call, and a missing
                    // element throws out of this getter.
                    m_grpId = XElement.Load(Program.Dir + "\\baseinfo.xml").Element("groupid").Value;
                }
                return m_grpId;
            }
        }

        private static ResponseService.LoginResult m_loginInfo;
        public static ResponseService.LoginResult loginInfo
        {
            get
            {
                return m_loginInfo;
            }
            set
            {
                m_loginInfo = value;
                // Assigning null throws here, because the setter reads empSeq from the value, so a
                // logout cannot clear the login result this way.
                UserSeq = value.empSeq;
            }
        }
        public static Cookie[] SeesionCookies { set; get; }

        public static Cookie SeesionCookie { set; get; }


    }
}
