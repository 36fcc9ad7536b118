/*
 * Models the login reply: LoginResponse wraps a LoginResult whose properties are filled from the
 * server payload. Some setters derive extra state as they are assigned: the alert and function
 * lists rebuild lookup dictionaries, and the company domain gains a scheme. A few getters fall
 * back to shared state in UserInfo and DB.SettingInfo when their own value is empty. Several
 * read-only aliases expose the same values under other names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CysaRex.DB.Org;
using CysaRex.Info;

namespace CysaRex.Service.ResponseService
{
    public class LoginResponse : CommonResponse
    {
        public LoginResult result { get; set; }
    }

    public class LoginResult
    {
        public int LocalLoginTime { get; set; }

        public string currentTime { get; set; }

        //알람 ON/OFF 
        public Dictionary<string, string> alertDic { get; set; }

        //앱 기능 ON/OFF 
        public Dictionary<string, string> funcDic { get; set; }

        private List<AlertInfo> m_alertList;
        public List<AlertInfo> alertList
        {
            set
            {
                m_alertList = value;
                // Rebuilds alertDic on every assignment, keyed by eventType and eventSubType
                // joined with an underscore, so "A" and "B" give "A_B". A null list or two entries
                // with the same key make ToDictionary throw, which leaves alertDic holding its
                // earlier contents while m_alertList already holds the new list.
                alertDic = m_alertList.ToDictionary(a => a.eventType + "_" + a.eventSubType, a => a.alertYN);
            }
            get { return m_alertList; }
        }

        private List<FunctionObj> _funcList;
        public List<FunctionObj> functionList
        {
            set
            {
                _funcList = value;
                // Same pattern keyed by functionCd alone; duplicate codes or a null list throw and
                // leave funcDic unchanged while _funcList already holds the new list.
                funcDic = _funcList.ToDictionary(a => a.functionCd, a => a.enableYn);
                
            }
            get { return _funcList; }
        }

        private string m_compDomain;
        public string compDomain
        {
            get
            {
                return m_compDomain;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    if (!value.Contains("http://") && !value.Contains("https://"))
                    {
                        m_compDomain = "http://" + value;
                    }
                    else
                    {
                        m_compDomain = value;
                    }
                }
                else
                {
                    // Null and empty values are stored unchanged, so the getter can return null.
                    m_compDomain = value;
                }
            }
        }

        public string MQTTconnTimestamp { get; set; }

        public string MQTTConnectID { get; set; }

        public string bdRollingYn { get; set; }

        public string groupSeq { get; set; }

        public string loginId { get; set; }

        public string compSeq { get; set; }

        public string compName { get; set; }

        public string bizSeq { get; set; }

        public string bizName { get; set; }

        public string deptSeq { get; set; }

        public string deptName { get; set; }

        public string empSeq { get; set; }

        public string empName { get; set; }

        public string dutyCode { get; set; }

        private string _dutyName;
        public string dutyName
        {
            get
            {
                // When the backing field is empty, the getter looks up the employee matching
                // loginInfo's empSeq and deptSeq in UserInfo.OrgEmpList and writes its Duty to
                // UserInfo.loginInfo.dutyName, then returns this instance's backing field.
                if (string.IsNullOrEmpty(_dutyName))
                {
                    if(UserInfo.OrgEmpList != null)
                    {
                        CysaRex.DB.Org.Emp e = UserInfo.OrgEmpList.Where(u => u.EmpSeq == UserInfo.loginInfo.empSeq && u.DeptSeq == UserInfo.loginInfo.deptSeq).FirstOrDefault();
                        if (e != null)
                        {
                            UserInfo.loginInfo.dutyName = e.Duty;
                        }
                    }
                }
                return _dutyName;
            }
            set
            {
                _dutyName = value;
            }
        }

        /// <summary>The names the post box reads the same values under.</summary>
        public string userName { get { return empName; } }
        /// <summary>
        /// These aliases have only getters, so they always show the current source value;
        /// jobTitleName runs dutyName's lookup on each read.
        /// </summary>
        public string jobTitleCode { get { return dutyCode; } }
        public string jobTitleName { get { return dutyName; } }
        public string domainUrl { get { return compDomain; } }
        public string userNameEng { get; set; }
        public string jobTitleNameEng { get; set; }
        public string positionNameEng { get; set; }
        public string profileImagePath { get; set; }

        public string positionCode { get; set; }

        public string positionName { get; set; }

        public string email { get; set; }

        public string goToWorkYn { get; set; }

        public int setupVersionSeq { get; set; }

        /// <summary>
        /// Holds "en" until a value is assigned.
        /// </summary>
        private string m_nativeLangCode = "en";
        public string nativeLangCode
        {
            get
            {
                // A null or empty code falls back to the globally selected app language.
                if (string.IsNullOrEmpty(m_nativeLangCode))
                {
                    return DB.SettingInfo.AppSettingInfo.SELECTED_LANG;
                }
                return m_nativeLangCode;
            }
            set
            {
                // Stored lower-cased, so "KO" reads back as "ko"; assigning null stores null,
                // which makes the getter use the fallback.
                m_nativeLangCode = value?.ToLower();
            }
        }

        public string password_yn { get; set; }

        public string eaType { get; set; }

        public string token { get; set; }

        public string emailDomain { get; set; }

        private List<Company> m_compList;
        public List<Company> companyList
        {
            set
            {
                m_compList = value;
            }
            get
            {
                return m_compList;
            }
        }

        public string useTwoFactorAuthenticationYn { get; set; }

        public MqttInfo mqttInfo { get; set; }

        public List<OptionObj> optionList { get; set; }

        public string passwdStatusCode { get; set; }

        public Dictionary<string, object> passwdStatus { get; set; }




        public Dictionary<string, string> groupInfo { get; set; }

        public Dictionary<string, string> qrMap { get; set; }

        private void DownloadLogo()
        {
            // Builds the logo folder path under the user's local application data using
            // Constant.LOGO_PATH; companyList must be set before this runs, or the loop throws.
            string logoFolderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Constant.LOGO_PATH);
            
            foreach (Company c in companyList)
            {
                if (c.logoData.Count > 0)
                {
                    if (System.IO.Directory.Exists(logoFolderPath))
                    {
                        System.IO.Directory.CreateDirectory(logoFolderPath);
                    }
                    foreach (LogoData logo in c.logoData)
                    {
                        // File names join compSeq, imgType and fileId with "+", so 10, L and 5
                        // give "10+L+5.jpg".
                        string fileName = string.Format("{0}+{1}+{2}.jpg", c.compSeq, logo.imgType, logo.fileId);
                        
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each entry becomes one funcDic pair, from functionCd to enableYn.
    /// </summary>
    public class FunctionObj
    {
        public string functionCd { get; set; }
        public string enableYn { get; set; }
    }

    public class OptionObj
    {
        public string optionId { get; set; }
        public object optionValue { get; set; }
        public string optionNm { get; set; }
        public string pOptionId { get; set; }
        public string optionLevel { get; set; }
    }

}
