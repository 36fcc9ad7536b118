/*
 * Models one notification entry for data binding and keeps its display state in step with the raw
 * fields it is given. Setting eventType, eventSubType, readDate or readYn reruns SetAlertImg and
 * SetSubImg, which pick pack URIs for the main, chat and title icons. createTime derives the
 * display time, date-only strings and weekday. senderSeq puts a sender profile image into ImgPath
 * for TALK entries, so eventType has to be set before it. Setters that feed the view raise
 * PropertyChanged through SetPropertyChanged, and AlertNewCollection is an ObservableCollection of
 * these entries.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace CysaRex.ObjData
{
    /// <summary>
    /// Adds nothing to ObservableCollection; it gives the list of AlertNew entries a named type.
    /// </summary>
    public class AlertNewCollection : ObservableCollection<AlertNew>
    {
    }

    public class AlertNew : INotifyPropertyChanged
    {
        /// <summary>
        /// Shared by all instances; in this class only the alertContent setter writes to it.
        /// </summary>
        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Fallback image returned by GetUserProfileImg; unlike the pack URIs used elsewhere, it is
        /// a file path built under Program.Dir.
        /// </summary>
        private static string NoImgPath = Path.Combine(Program.Dir, @"Resources\Img\Main\img_mypic_off.png");

        private string m_defaultPath;
        /// <summary>
        /// Resolves the entry assembly's directory on first read and caches it in m_defaultPath.
        /// LocalPath turns the file URI from CodeBase into a plain file system path before
        /// GetDirectoryName drops the file name.
        /// </summary>
        public string DefaultPath
        {
            get
            {
                if (string.IsNullOrEmpty(m_defaultPath))
                {
                    var uri = new System.Uri(System.Reflection.Assembly.GetEntryAssembly().CodeBase);
                    var path = uri.LocalPath;
                    m_defaultPath = System.IO.Path.GetDirectoryName(path);
                }
                return m_defaultPath;
            }
        }

        //해당 액션이 발생한 ID
        private string m_alertId;
        public string alertId
        {
            get { return m_alertId; }
            set { m_alertId = value; }
        }

        //알림 Type
        private string m_eventType;
        public string eventType
        {
            get { return m_eventType; }
            // Reselects the main icon at once, using whatever readYn holds at that moment; a later
            // readYn change picks the icon again.
            set
            {
                m_eventType = value;
                SetAlertImg();
            }
        }

        //액션 타입
        public string webActionType
        {
            get; set;
        }

        //시퀀스
        public string seq
        {
            get; set;
        }

        //부시퀀스
        public string subSeq
        {
            get; set;
        }

        private string m_titleImgPath;
        public string TitleImgPath
        {
            // Falls back to the project none icon when the field is empty. Within this class
            // ShowSubTitleImg becomes true only through this setter with a non-empty value, so the
            // getter's fallback alone stays hidden.
            get
            {
                if (string.IsNullOrEmpty(m_titleImgPath))
                {
                    m_titleImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/ico_project_none.png").AbsoluteUri;
                }
                return m_titleImgPath;
            }
            set
            {
                m_titleImgPath = value;
                // A null or empty value hides the sub icon, and any other value shows it.
                ShowSubTitleImg = !string.IsNullOrEmpty(m_titleImgPath);
                SetPropertyChanged("TitleImgPath");
            }
        }

        private string m_chatImgPath;
        public string ChatImgPath
        {
            // Falls back to the chat none icon when the field is empty. ShowSubChatImg becomes
            // true only through this setter, so the fallback by itself is not shown.
            get
            {
                if (string.IsNullOrEmpty(m_chatImgPath))
                {
                    m_chatImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/ico_chat_none.png").AbsoluteUri;
                }
                return m_chatImgPath;
            }
            set
            {
                m_chatImgPath = value;
                ShowSubChatImg = !string.IsNullOrEmpty(m_chatImgPath);
                SetPropertyChanged("ChatImgPath");
            }
        }

        private bool m_ShowSubTitleImg = false;
        public bool ShowSubTitleImg
        {
            get { return m_ShowSubTitleImg; }
            set
            {
                m_ShowSubTitleImg = value;
                SetPropertyChanged("ShowSubTitleImg");
            }
        }

        private bool m_ShowSubChatImg = false;
        public bool ShowSubChatImg
        {
            get { return m_ShowSubChatImg; }
            set
            {
                m_ShowSubChatImg = value;
                SetPropertyChanged("ShowSubChatImg");
            }
        }

        //서브알림 Type
        private string m_evtSubType;
        public string eventSubType
        {
            get { return m_evtSubType; }
            // Reruns SetSubImg, which first hides both sub icons and then shows at most one of
            // them.
            set
            {
                m_evtSubType = value;
                SetSubImg();
            }
        }

        private AlertMessage m_message;
        public AlertMessage message
        {
            get { return m_message; }
            // Copies the title and content into the notifying properties. Assigning null keeps the
            // previous alertTitle and alertContent.
            set
            {
                m_message = value;
                if (m_message != null)
                {
                    alertTitle = m_message.alertTitle;
                    alertContent = m_message.alertContent;
                }
            }
        }

        private string m_alertTitle;
        public string alertTitle
        {
            get { return m_alertTitle; }
            set
            {
                m_alertTitle = value;
                SetPropertyChanged("alertTitle");
            }
        }

        private string m_alertContent;
        public string alertContent
        {
            get { return m_alertContent; }
            set
            {
                // The new value is stored before listeners are notified. An exception raised by a
                // PropertyChanged handler is logged and not passed on to the caller.
                try
                {
                    m_alertContent = value;
                    SetPropertyChanged("alertContent");
                }
                catch (System.Exception ex)
                {
                    logger.Error(ex);
                }
            }
        }

        //데이터
        public object data
        {
            get; set;
        }

        private string m_readDate;
        public string readDate
        {
            get { return m_readDate; }
            // Any non-empty string marks the entry read, whatever its format. Null or empty marks
            // it unread, and either way the icon selection reruns.
            set
            {
                m_readDate = value;
                readYn = string.IsNullOrEmpty(m_readDate) ? false : true;
            }
        }

        private bool m_readYn = false;
        public bool readYn
        {
            get => m_readYn;
            // Reruns both icon selections so the read and unread icons stay matched. For an unread
            // TALK entry, this replaces any profile image that senderSeq put in ImgPath with the
            // generic messenger icon.
            set
            {
                m_readYn = value;
                SetPropertyChanged("readYn");
                SetAlertImg();
                SetSubImg();
            }
        }

        private string m_createDate;
        public string createDate
        {
            get { return m_createDate; }
            set
            {
                m_createDate = value;
            }
        }

        private long m_createTime;
        public long createTime
        {
            get { return m_createTime; }
            set
            {
                // Applies the saved language before any of the date strings below are formatted.
                DB.SettingInfo.SetLangCode(DB.SettingInfo.AppSettingInfo.SELECTED_LANG);
                m_createTime = value;
                // value is milliseconds since the Unix epoch. Integer division drops the
                // sub-second part before the UTC-to-local conversion: 1500 becomes 1 second after
                // the epoch.
                System.DateTime dateTime = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
                dateTime = dateTime.AddSeconds(value / 1000).ToLocalTime();
                var newTime = dateTime.ToString("yy.MM.dd");
                var curTime = System.DateTime.Now.ToString("yy.MM.dd");
                // Uses the resource-defined separator format. seperateDate and date raise
                // PropertyChanged, but IsToday, NewDate and Day do not.
                seperateDate = dateTime.ToString(Properties.Resources.TimeLocale_ChatList_Date);
                // Only the exact code en switches to month-first strings. Both sides of the
                // IsToday comparison are always built with the same format.
                if (Info.UserInfo.loginInfo.nativeLangCode == "en")
                {
                    newTime = dateTime.ToString("MM/dd/yy");
                    curTime = System.DateTime.Now.ToString("MM/dd/yy");
                }
                date = dateTime.ToString("HH:mm");
                IsToday = newTime.Equals(curTime);
                NewDate = dateTime.ToString("MM.dd");
                // dddd gives the full weekday name in the current culture.
                Day = dateTime.ToString("dddd");
            }
        }

        //알림리스트에서 맨위에 있는지
        public bool IsFirstItem
        {
            get;set;
        }

        //오늘 날짜인지
        public bool IsToday
        {
            get; set;
        }
        //뉴 날짜
        public string NewDate
        {
            get; set;
        }

        public string Day
        {
            get; set;
        }

        //표시 시간
        private string m_date;
        public string date
        {
            get { return m_date; }
            set
            {
                m_date = value;
                SetPropertyChanged("date");
            }
        }

        //구분선 유무
        private bool m_bIsSeperate = false;
        public bool IsSeperate
        {
            get { return m_bIsSeperate; }
            set
            {
                m_bIsSeperate = value;
                SetPropertyChanged("IsSeperate");
            }
        }

        //구분선에 표시될 시간
        private string m_sepDate;
        public string seperateDate
        {
            get { return m_sepDate; }
            set
            {
                m_sepDate = value;
                SetPropertyChanged("seperateDate");
            }
        }

        //사이트 이동 유무
        public string moreYn
        {
            get; set;
        }

        //알림 uid
        public string mailUid
        {
            get; set;
        }

        //알림 boxseq
        public string mailBoxSeq
        {
            get; set;
        }


        private string m_senderSeq;
        public string senderSeq
        {
            get { return m_senderSeq; }
            set
            {
                m_senderSeq = value;

                // The profile lookup runs only if eventType is already TALK when this setter runs;
                // otherwise only the value is stored.
                if (!string.IsNullOrEmpty(m_senderSeq) && eventType == "TALK")
                {
                    try
                    {
                        // Takes the first employee in OrgEmpList whose EmpSeq matches. When none
                        // matches, data is null, the dereference on the next line throws, and the
                        // catch shows the default profile image.
                        var data = Info.UserInfo.OrgEmpList.Where(e => e.EmpSeq == m_senderSeq).GroupBy(x => x.EmpSeq).Select(g => g.FirstOrDefault()).FirstOrDefault();
                        // An empty result from GetPrfImg leads to the bundled default image.
                        // Otherwise GetUserProfileImg resolves the image, given the sender seq.
                        if (string.IsNullOrEmpty(Service.Common.GetPrfImg(data.PicFileId, data.EmpSeq)))
                        {
                            ImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/img_profile.png").AbsoluteUri;
                        }
                        else
                        {
                            ImgPath = GetUserProfileImg(m_senderSeq);
                        }
                    }
                    catch (System.Exception)
                    {
                        ImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/img_profile.png").AbsoluteUri;
                    }
                }
            }
        }

        public string url
        {
            get;set;
        }

        private string m_mentionYn;
        public string mentionYn
        {
            get { return m_mentionYn; }
            set
            {
                m_mentionYn = value;
                // Only the exact, case-sensitive string Y sets IsMention; null, y or N all clear
                // it.
                IsMention = @"Y".Equals(m_mentionYn) ? true : false;
            }
        }

        private bool m_isMention;
        public bool IsMention
        {
            get { return m_isMention; }
            set
            {
                m_isMention = value;
                SetPropertyChanged("IsMention");
            }
        }

        public bool IsExistTitle
        {
            get; set;
        }

        public string m_subTitle;
        public string SubTitle
        {
            get
            {
                return m_subTitle;
            }
            set
            {
                m_subTitle = value;
                // IsExistTitle raises no PropertyChanged, so listeners are not told when it
                // changes.
                IsExistTitle = string.IsNullOrEmpty(m_subTitle) == true ? false : true;
            }
        }

        private string m_imgPath;
        public string ImgPath
        {
            get
            {
                return m_imgPath;
            }
            set
            {
                m_imgPath = value;
                SetPropertyChanged("ImgPath");
            }
        }

        private string m_contentDetail;
        public string ContentDetail
        {
            get
            {
                return m_contentDetail;
            }
            set
            {
                // Stores the text with every mention token replaced by a name. value must not be
                // null, because Regex.Match throws on null input.
                m_contentDetail = GetAtText(value);
                SetPropertyChanged("ContentDetail");
            }
        }

        private bool m_showDetail = false;
        public bool ShowDetail
        {
            get
            {
                return m_showDetail;
            }
            set
            {
                m_showDetail = value;
                SetPropertyChanged("ShowDetail");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the given property name and does nothing when no handler is
        /// attached.
        /// </summary>
        private void SetPropertyChanged(string name)
        {
            if(PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// 본문 내 멘션(@) 텍스트 GET
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public string GetAtText(string content)
        {
            // Replaces one mention token per call and recurses on the result until none remain, so
            // n tokens take n+1 calls. A token has the form |>@empseq="7",name="A"@<|, with either
            // quoted part possibly empty. The whole match, delimiters included, is swapped for the
            // EmpName of an AtObj built from that match.
            var regex = new System.Text.RegularExpressions.Regex("\\|\\>\\@empseq=\"([^\"]+)?\",name=\"([^\"]+)?\"\\@\\<\\|");
            var match = regex.Match(content);
            if (!match.Success)
            {
                return content;
            }
            else
            {
                AtObj obj = new AtObj(match.Value);

                // Remove followed by Insert at the same index splices the name in where the token
                // began. Later tokens shift position, but the next call finds them again with a
                // fresh scan from the start.
                content = content.Remove(match.Index, match.Length);
                content = content.Insert(match.Index, obj.EmpName);
                return GetAtText(content);
            }
        }

        /// <summary>
        /// Maps eventType to a read or unread icon. SCHEDULE and RESOURCE share the schedule icons,
        /// and CUST, SI001 and CU001 share the cust icons. ATTEND and any unlisted type, null
        /// included, fall to the board icons.
        /// </summary>
        private void SetAlertImg()
        {
            switch (m_eventType)
            {
                case "PROJECT":
                    if (readYn)
                    {
                        ImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/mg_noti_work_read.png").AbsoluteUri;
                    }
                    else
                    {
                        ImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/mg_noti_work_unread.png").AbsoluteUri;
                    }
                    break;
                case "MAIL":
                    if (readYn)
                    {
                        ImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/mg_noti_mail_read.png").AbsoluteUri;
                    }
                    else
                    {
                        ImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/mg_noti_mail_unread.png").AbsoluteUri;
                    }
                    break;
                case "SCHEDULE":
                case "RESOURCE":
                    if (readYn)
                    {
                        ImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/mg_noti_schedule_read.png").AbsoluteUri;
                    }
                    else
                    {
                        ImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/mg_noti_schedule_unread.png").AbsoluteUri;
                    }
                    break;
                case "REPORT":
                    if (readYn)
                    {
                        ImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/mg_noti_report_read.png").AbsoluteUri;
                    }
                    else
                    {
                        ImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/mg_noti_report_unread.png").AbsoluteUri;
                    }
                    break;
                case "EAPPROVAL":
                    if (readYn)
                    {
                        ImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/mg_noti_approval_read.png").AbsoluteUri;
                    }
                    else
                    {
                        ImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/mg_noti_approval_unread.png").AbsoluteUri;
                    }
                    break;
                case "BOARD":
                    if (readYn)
                    {
                        ImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/mg_noti_board_read.png").AbsoluteUri;
                    }
                    else
                    {
                        ImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/mg_noti_board_unread.png").AbsoluteUri;
                    }
                    break;
                case "EDMS":
                    if (readYn)
                    {
                        ImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/mg_noti_document_read.png").AbsoluteUri;
                    }
                    else
                    {
                        ImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/mg_noti_document_unread.png").AbsoluteUri;
                    }
                    break;
                case "ATTEND":
                    if (readYn)
                    {
                        ImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/mg_noti_board_read.png").AbsoluteUri;
                    }
                    else
                    {
                        ImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/mg_noti_board_unread.png").AbsoluteUri;
                    }
                    break;
                case "FAX":
                    if (readYn)
                    {
                        ImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/mg_noti_fax_read.png").AbsoluteUri;
                    }
                    else
                    {
                        ImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/mg_noti_fax_unread.png").AbsoluteUri;
                    }
                    break;
                case "TALK":
                    // For TALK only the unread state sets an image. A read TALK entry keeps
                    // whatever ImgPath already holds, such as the sender profile image.
                    if (!readYn)
                    {
                        ImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/messenger_img_profile.png").AbsoluteUri;
                    }
                    break;
                case "COMMON":
                    if (readYn)
                    {
                        ImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/mg_noti_pwreset_read.png").AbsoluteUri;
                    }
                    else
                    {
                        ImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/mg_noti_pwreset_unread.png").AbsoluteUri;
                    }
                    break;
                case "ONEFFICE":
                    if (readYn)
                    {
                        ImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/mg_noti_oneffice_read.png").AbsoluteUri;
                    }
                    else
                    {
                        ImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/mg_noti_oneffice_unread.png").AbsoluteUri;
                    }
                    break;
                case "CUST":
                case "SI001":
                case "CU001":
                    if (readYn)
                    {
                        ImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/mg_noti_cust_read.png").AbsoluteUri;
                    }
                    else
                    {
                        ImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/mg_noti_cust_unread.png").AbsoluteUri;
                    }
                    break;
                default:
                    if (readYn)
                    {
                        ImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/mg_noti_board_read.png").AbsoluteUri;
                    }
                    else
                    {
                        ImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/mg_noti_board_unread.png").AbsoluteUri;
                    }
                    break;
            }
        }

        /// <summary>
        /// Hides both sub icons first, so a subtype outside these lists, or null, leaves both
        /// hidden.
        /// </summary>
        private void SetSubImg()
        {
           
            ShowSubChatImg = false;
            ShowSubTitleImg = false;

            switch (m_evtSubType)
            {
                case "TA001":
                case "AMMT001":
                case "TA002":
                case "AMMT002":
                case "TA003":
                case "TA004":
                    // Each branch sets the none variant, and for read entries immediately
                    // overwrites it with the dis variant. Each assignment raises PropertyChanged
                    // and turns its Show flag on.
                    ChatImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/ico_chat_none.png").AbsoluteUri;
                    if (readYn)
                    {
                        ChatImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/ico_chat_dis.png").AbsoluteUri;
                    }
                    break;
                case "TA101":
                case "AMMT101":
                case "TA102":
                case "AMMT102":
                case "TA103":
                case "TA104":
                    TitleImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/ico_project_none.png").AbsoluteUri;
                    if (readYn)
                    {
                        TitleImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/ico_project_dis.png").AbsoluteUri;
                    }
                    break;
                case "EA001":
                case "EA002":
                case "EA003":
                case "EA004":
                case "EA101":
                case "EA102":
                case "EA103":
                case "EA104":
                case "EA105":
                case "EA106":
                case "EA107":
                case "EA108":
                case "EA109":
                case "EA110":
                case "EA111":
                case "EA112":
                    TitleImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/ico_approval_none.png").AbsoluteUri;
                    if (readYn)
                    {
                        TitleImgPath = new System.Uri("pack://application:,,,/Resources/Img/Alert/ico_approval_dis.png").AbsoluteUri;
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns the argument unchanged when it is already an absolute URI or an existing file.
        /// Otherwise it asks GetMainPrfImgList for a single entry and prefers a local copy named
        /// Key.jpg under LocalApplicationData and PRF_IMG_PATH. Without that copy, it returns
        /// NoImgPath when IsNotFoundEmoticonUrl holds for Value, and Value itself otherwise.
        /// </summary>
        private string GetUserProfileImg(string path)
        {
            if (!Uri.IsWellFormedUriString(path, UriKind.Absolute) && !System.IO.File.Exists(path))
            {
                var data = Service.Common.GetMainPrfImgList(new System.Collections.Generic.List<string>() { path }, true).FirstOrDefault();

                string file_path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Info.Constant.PRF_IMG_PATH);
                string image_path = Path.Combine(file_path, data.Key + ".jpg");

                var info2 = new System.IO.FileInfo(image_path);
                // A zero-length file is treated the same as a missing one.
                if (!info2.Exists || info2.Length == 0)
                {
                    if (Service.Common.IsNotFoundEmoticonUrl(data.Value))
                    {
                        return NoImgPath;
                    }
                    else
                    {
                        image_path = data.Value;
                    }
                }
                path = image_path;
            }

            return path;
        }

        private object SetNoImage(int height, int width)
        {
            return NoImgPath;
        }
    }
}
