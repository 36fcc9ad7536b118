/*
 * Holds the shapes that chat-service responses are read into: room details with their member
 * lists, chat search hits, and room list pages. Several property setters do work as they are
 * filled. Millisecond timestamps become local display strings, member lists are deduplicated and
 * turned into a room caption, and inline mention markup is replaced with names. Secure message
 * text stays encrypted until a result's decrypt method runs. That method walks every chat or room
 * and writes the plain text back through the same setters. Display formats follow the logged-in
 * user's language code from UserInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using CysaRex.DB.Org;
using CysaRex.Info;

namespace CysaRex.Service.ResponseService
{
    /// <summary>
    /// One chat room member, bound to the UI through PropertyChanged. Identity for Equals and
    /// GetHashCode is empSeq alone, so Distinct and hashed collections treat two members with the
    /// same empSeq as one.
    /// </summary>
    public class Receiver : INotifyPropertyChanged, IEquatable<Receiver>
    {
        private String m_empSeq;
        private String m_empName;
        /// <summary>
        /// Starts as LOGOFF until a state update assigns UserState.
        /// </summary>
        private CysaRex.Win_PostBox.Control.USER_STATE m_userState = CysaRex.Win_PostBox.Control.USER_STATE.LOGOFF;
        private String m_readTime;

        public event PropertyChangedEventHandler PropertyChanged;

        public CysaRex.Win_PostBox.Control.USER_STATE UserState
        {
            get { return m_userState; }
            set { m_userState = value; setPropertyChanged("UserState"); }
        }

        public bool IsResignedUser { get; set; }

        public String empSeq
        {
            get { return m_empSeq; }
            set { m_empSeq = value; setPropertyChanged("empSeq"); }
        }

        public String empName
        {
            get { return m_empName; }
            set { m_empName = value; setPropertyChanged("empName"); }
        }
        /// <summary>
        /// Plain auto-properties such as this one raise no change notification, unlike empSeq,
        /// empName, UserState, readTime and RoomOwner.
        /// </summary>
        public String positionName { get; set; }
        public String readTimeStamp { get; set; }
        public String readTime
        {
            get { return m_readTime; }
            set
            {
                // The incoming value is a string of milliseconds since the Unix epoch in UTC.
                // Integer division by 1000 drops the milliseconds, so "1500" becomes one second
                // past the epoch before conversion to local time.
                DateTime time = new DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
                time = time.AddSeconds(Int64.Parse(value) / 1000);
                DateTime localTime = time.ToLocalTime();
                // Only the language codes en, kr, cn and jp produce text. For any other code
                // m_readTime keeps its previous value, while the readTime notification still fires
                // below.
                if (UserInfo.loginInfo.nativeLangCode == "en")
                {
                    // English puts the abbreviated month name first; the other three languages
                    // share one numeric year.month.day layout, each formatted with its own
                    // culture.
                    m_readTime = localTime.ToString("MMM dd, yyyy HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));
                }
                else if (UserInfo.loginInfo.nativeLangCode == "kr")
                {
                    m_readTime = localTime.ToString("yyyy.MM.dd HH:mm:ss", CultureInfo.CreateSpecificCulture("ko-KR"));
                }
                else if (UserInfo.loginInfo.nativeLangCode == "cn")
                {
                    m_readTime = localTime.ToString("yyyy.MM.dd HH:mm:ss", CultureInfo.CreateSpecificCulture("zh-CN"));
                }
                else if (UserInfo.loginInfo.nativeLangCode == "jp")
                {
                    m_readTime = localTime.ToString("yyyy.MM.dd HH:mm:ss", CultureInfo.CreateSpecificCulture("ja-JP"));
                }
                setPropertyChanged("readTime");
            }
        }
        public String email { get; set; }
        public String mobile { get; set; }

        /// <summary>
        /// Name, position, department and photo as the member popups show them; department and
        /// photo come from the org chart unless given.
        /// </summary>
        public String Name
        {
            // Name and Position are aliases over empName and positionName. Setting Name therefore
            // raises the empName notification, not one named Name.
            get { return empName; }
            set { empName = value; }
        }
        public String Position
        {
            get { return positionName; }
            set { positionName = value; }
        }
        private String m_dept;
        public String Dept
        {
            get
            {
                // Looked up lazily and cached. Once computed the value is non-null, an empty
                // string when the employee is not found. The org lookup therefore runs at most
                // once, unless null is assigned again through the setter.
                if (m_dept == null)
                {
                    var emp = CysaRex.Service.Common.FindEmpInfo(empSeq);
                    m_dept = emp == null ? string.Empty : emp.DeptName;
                }
                return m_dept;
            }
            set { m_dept = value; }
        }
        private String m_photo;
        public String Photo
        {
            get
            {
                // Same lazy cache as Dept. The image comes from the found employee's picture file
                // id and empSeq, and an unknown empSeq caches an empty string.
                if (m_photo == null)
                {
                    var emp = CysaRex.Service.Common.FindEmpInfo(empSeq);
                    m_photo = emp == null ? string.Empty : CysaRex.Service.Common.GetPrfImg(emp.PicFileId, emp.EmpSeq);
                }
                return m_photo;
            }
            set { m_photo = value; }
        }

        private Boolean _roomOwner = false;
        public Boolean RoomOwner
        {
            get { return _roomOwner; }
            set { _roomOwner = value; setPropertyChanged("RoomOwner"); }
        }

        /// <summary>
        /// Raises PropertyChanged only when a handler is attached. Callers pass the property name
        /// as a literal string, so it must match the bound property's name exactly.
        /// </summary>
        public void setPropertyChanged(String name)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Reference-equal instances short-circuit to true. Otherwise two members are equal when
        /// their empSeq strings are equal.
        /// </summary>
        public bool Equals(Receiver other)
        {
            if (other == null)
            {
                return false;
            }
            if (Object.ReferenceEquals(this, other))
            {
                return true;
            }
            return this.empSeq.Equals(other.empSeq);
        }
        /// <summary>
        /// Hashes empSeq to stay consistent with Equals; a member with no empSeq hashes to 0.
        /// </summary>
        public override int GetHashCode()
        {
            if (empSeq != null)
            {
                return empSeq.GetHashCode();
            }
            return 0;
        }
    }

    /// <summary>
    /// 채팅방 알림적용 응답 모델
    /// </summary>
    public class RoomAlarmResponse : CommonResponse
    {

    }

    /// <summary>
    /// 채팅방 조회 응답 모델
    /// </summary>
    public class RoomCheckResponse : CommonResponse
    {
        public RoomCheckResult result { get; set; }
    }
    /// <summary>
    /// Result of a room lookup, carrying only the room id.
    /// </summary>
    public class RoomCheckResult
    {
        public String roomId { get; set; }
    }

    /// <summary>
    /// 채팅상세  응답 모델
    /// </summary>
    public class RoomDetailResponse : CommonResponse
    {
        /// <summary>
        /// 채팅상세 수신모델
        /// </summary>
        public RoomDetailResult result { get; set; }
    }

    /// <summary>
    /// 채팅방 상세
    /// </summary>
    public class RoomDetailResult
    {
        /// <summary>
        /// 채팅방 방장 사원번호
        /// </summary>
        public String roomLeaderEmpSeq { get; set; }
        public String roomId { get; set; }
        /// <summary>
        /// 채팅방 형태
        /// </summary>
        public String roomType { get; set; }
        /// <summary>
        /// Flags are kept as the raw strings the service sends; nothing here converts them to bool.
        /// </summary>
        public String roomAlarmYn { get; set; }
        public String roomTitle { get; set; }
        public String projectId { get; set; }
        public String markYn { get; set; }
        /// <summary>
        /// 채팅방 멤버 
        /// </summary>
        public List<Receiver> receiver
        {
            get
            {
                return m_receiver;
            }
            set
            {
                // Distinct uses Receiver's IEquatable implementation, so repeated empSeq entries
                // collapse into one. The caption is rebuilt right after, so roomType, roomTitle
                // and the logged-in user must already be set when receiver is assigned. Assigning
                // them later does not refresh ToFrom.
                m_receiver = value.Distinct().ToList();
                GetChatName();
            }
        }

        /// <summary>
        /// Builds ToFrom from the members other than the logged-in user, capped at the first 60.
        /// Names come from UserInfo.OrgEmpList in that list's order, one per EmpSeq, joined with ",
        /// ". Members missing from the org list are left out. Example: members me, A and B, found
        /// in the org list as Kim and Lee, give "Kim, Lee" when roomTitle is empty, and roomTitle
        /// itself when it is set.
        /// </summary>
        private void GetChatName()
        {
            // Rooms of type "4" get no computed caption, so ToFrom keeps whatever it held before.
            if (roomType == "4") return;
            var empSeqList = receiver.Where(r => r.empSeq != UserInfo.loginInfo.empSeq).Take(60).Select(r => r.empSeq);
            String userStr = String.Join(", ", UserInfo.OrgEmpList.Where(u => empSeqList.Contains(u.EmpSeq)).GroupBy(x=>x.EmpSeq).Select(x=>x.FirstOrDefault()).Select(u => u.EmpName));
            // If none of the other members is found in the org list, ToFrom is left untouched even
            // when roomTitle is set.
            if (!String.IsNullOrEmpty(userStr))
            {
                if (!String.IsNullOrEmpty(this.roomTitle))
                {
                    this.ToFrom = roomTitle;
                }
                else
                {
                    this.ToFrom = userStr;
                }

            }
        }

        /// <summary>
        /// Display caption for the room; within this class only GetChatName writes it.
        /// </summary>
        public String ToFrom { get; set; }

        private List<Receiver> m_receiver;



    }

    /// <summary>
    /// Room 참가  응답 모델
    /// </summary>
    public class RoomInResponse : CommonResponse
    {

    }

    /// <summary>
    /// Room out  응답 모델
    /// </summary>
    public class RoomOutResponse : CommonResponse
    {

    }

    /// <summary>
    /// 채팅검색  응답 모델
    /// </summary>
    public class SearchChatListResponse : CommonResponse
    {
        /// <summary>
        /// 채팅검색  수신모델
        /// </summary>
        public SearchChatListResult result { get; set; }
    }

    public class SearchChatListResult
    {
        /// <summary>
        /// 채팅검색  정보 모델 리스트
        /// </summary>
        public List<SearchChat> chatList
        {
            get
            {
                return m_chatList;
            }
            set
            {
                m_chatList = value;
            }
        }
        /// <summary>
        /// Decrypts each chat in place through SearchChat.DecryptContent; chatList must be assigned
        /// before this is called.
        /// </summary>
        public void DecryptContent()
        {
            foreach (var chat in chatList)
            {
                chat.DecryptContent();
            }
        }
        /// <summary>
        /// 후속데이터 존재여부 (Y : 있음 , N : 없음)
        /// </summary>
        public String moreYn { get; set; }

        /// <summary>
        /// 검색어
        /// </summary>
        public String searchWord { get; set; }
        public bool IsSearchResignedUser { get; set; }

        private List<SearchChat> m_chatList;
    }

    /// <summary>
    /// Member reference inside a search hit, holding only the employee number.
    /// </summary>
    public class RoomReceiver
    {
        public String empSeq { get; set; }
    }

    /// <summary>
    /// 채팅정보
    /// </summary>
    public class SearchChat
    {
        /// <summary>
        /// DecryptContent treats content as encrypted only when this is exactly "Y".
        /// </summary>
        public String talkSecuYn { get; set; }

        /// <summary>
        /// 수신시간
        /// </summary>
        public String timeStamp
        {
            get { return m_timeStamp; }
            set
            {
                // Keeps the raw millisecond string and derives Date, Time, DetailDate and
                // CurrentDate from it in local time. Reassigning timeStamp refreshes all four.
                m_timeStamp = value;

                DateTime time = new DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
                time = time.AddSeconds(Int64.Parse(m_timeStamp) / 1000);
                DateTime localTime = time.ToLocalTime();
                // Date defaults to yy.MM.dd. CurrentDate is true when that text equals today's in
                // the same format, so only the calendar day is compared.
                this.Date = localTime.ToString("yy.MM.dd");
                CurrentDate = this.Date == DateTime.Now.ToString("yy.MM.dd");
                // English switches Date to MM/dd/yy and recomputes CurrentDate in that format.
                // Since no culture is passed, each "/" is written as the current culture's date
                // separator.
                if (UserInfo.loginInfo.nativeLangCode == "en")
                {
                    this.Date = localTime.ToString("MM/dd/yy");
                    CurrentDate = this.Date == DateTime.Now.ToString("MM/dd/yy");
                }
                this.Time = localTime.ToString("HH:mm:ss");
                // ddd yields the abbreviated weekday name of the current culture, not of
                // nativeLangCode.
                this.DetailDate = localTime.ToString("yy.MM.dd (ddd)");
            }
        }

        public String DetailDate { get; set; }
        /// <summary>
        /// 수신시간 Date
        /// </summary>
        public String Date { get; set; }
        /// <summary>
        /// 수신시간 Time
        /// </summary>
        public String Time { get; set; }
        public bool CurrentDate { get; set; }
        /// <summary>
        /// 채팅방 번호
        /// </summary>
        public String roomId { get; set; }
        /// <summary>
        /// 채팅방 구분
        /// </summary>
        public String roomType { get; set; }
        /// <summary>
        /// 채팅 구분
        /// 1 : 일반 메세지
        /// 2 : 마지막 채팅 읽은 상태 전송 (receiver의 chatId가 null, readtimestamp에 마지막 읽은 채팅 timestamp 정보가 기술됨)
        /// 3 : 이모티콘
        /// 4 : 시스템메시지
        /// 5 : 파일
        /// </summary>
        public String chatType { get; set; }

        /// <summary>
        /// 채팅 ID
        /// </summary>
        public String chatId { get; set; }

        /// <summary>
        /// 검색 채팅 상세 계열사 검색 타입 false: 기존타입, true: 계열사 검색 타입 
        /// </summary>
        [DefaultValue(false)]
        public bool IsNewSearchType { get; set; }

        public List<RoomReceiver> roomReceiver { get; set; }

        public String roomTitle { get; set; }

        public String prfImages { get; set; }

        /// <summary>
        /// 채팅 TITLE(일반, 1:1 채팅 일 경우만 값을 가짐)
        /// </summary>
        public String title { get; set; }
        /// <summary>
        ///  작성자 사원번호
        /// </summary>
        public String sendEmpSeq
        {
            get { return m_sendEmpSeq; }
            set
            {
                m_sendEmpSeq = value;
                // The sender's empSeq is copied into prfImg, so prfImg holds an employee number
                // until something assigns it directly.
                this.prfImg = m_sendEmpSeq;
            }
        }
        public String prfImg { get; set; }
        /// <summary>
        /// 작성자 사원명
        /// </summary>
        public String sendEmpName { get; set; }
        /// <summary>
        /// 채팅 Content
        /// </summary>
        public String contentType { get; set; }
        /// <summary>
        /// Atext 문법으로 넘어옴.
        /// 문법 설명 : 사원명만 표시됨.
        /// 적용 방법 : 
        /// 문법
        /// |>@empseq="22345",name="홍길동"@< |
        /// empseq="22345" : 사원번호
        /// name="홍길동" : 사원명
        /// </summary>
        public String content
        {
            get { return m_content; }
            set
            {
                // Every assignment resolves mention markup, including the one DecryptContent
                // makes. Mentions inside encrypted text are therefore resolved once it is
                // decrypted.
                m_content = GetAtText(value);
            }
        }

        /// <summary>
        /// Replaces the first mention token with the name AtObj reads from it, then recurses on the
        /// result until no token matches. Each call removes one token, so text with two tokens
        /// takes three calls, the last returning the string unchanged. Both capture groups are
        /// optional, so a token with an empty empseq or name still matches.
        /// </summary>
        public String GetAtText(String content)
        {
            Regex atRegex = new Regex("\\|>@empseq=\"([^\"]+)?\",name=\"([^\"]+)?\"@<\\|");

            Match match = atRegex.Match(content);
            if (!match.Success) return content;
            CysaRex.ObjData.AtObj obj = new ObjData.AtObj(match.Value);
            // Removing and then inserting at the same index swaps the token for the name and
            // leaves the surrounding text as it was.
            content = content.Remove(match.Index, match.Length);
            content = content.Insert(match.Index, obj.EmpName);
            return GetAtText(content);
        }

        /// <summary>
        /// Fixed emoticon display sizes, exposed read-only; nothing in this class changes them.
        /// </summary>
        private int m_emoticonBigHeight = 64;

        public int emotiBigHeight
        {
            get { return m_emoticonBigHeight; }
        }

        private int m_emoticonBigWidth = 74;

        public int emotiBigWidth
        {
            get { return this.m_emoticonBigWidth; }
        }
        private int m_emoticonSmallHeight = 24;

        public int emotiSmallHeight
        {
            get { return m_emoticonSmallHeight; }
        }

        private int m_emoticonSmallWidth = 34;

        public int emotiSmallWidth
        {
            get { return this.m_emoticonSmallWidth; }
        }


        public String emoticonId { get; set; }
        public FileInfo file
        {
            get { return m_file; }
            // The value is read straight away, so it must be non-null. IsImgFile is recomputed
            // from the extension on every assignment. FileNm and FileExtsn are copied only when
            // fileId is non-empty, and otherwise keep their earlier values.
            set
            {
                m_file = value;
                IsImgFile = Common.HasThumImage(m_file.fileExtsn);
                if (!String.IsNullOrEmpty(m_file.fileId))
                {
                    this.FileNm = m_file.originalFileName;
                    this.FileExtsn = m_file.fileExtsn;
                }
            }
        }
        public bool IsImgFile { get; set; }
        public String FileNm { get; set; }
        public String FileExtsn { get; set; }
        public String fileContent { get; set; }
        private String m_timeStamp;
        private String m_sendEmpSeq;
        private String m_content;
        private FileInfo m_file;
        public LinkInfo link { get; set; }
        public bool IsFile { get; set; }
        public String fileDelYn
        {
            get { return _fileDelYn; }
            set
            {
                // Null or empty input is stored as "N", matching the field's initial value, so
                // fileDelYn is never null or empty.
                if(String.IsNullOrEmpty(value))
                {
                    value = "N";
                }
                _fileDelYn = value;
            }
        }


        /// <summary>
        /// Decrypts only when talkSecuYn is exactly "Y" and content is non-empty. The room id is
        /// passed to DZAES.DecryptSecuMsg with the text, and the result goes back through the
        /// content setter.
        /// </summary>
        public void DecryptContent()
        {
            if((talkSecuYn == "Y") && !String.IsNullOrEmpty(content))
            {
                content = DZEncrypt.DZAES.DecryptSecuMsg(roomId, content, true);
            }
        }

        private String _fileDelYn = "N";
    }

    /// <summary>
    /// 채팅검색  응답 모델
    /// </summary>
    public class SearchProjectRoomListResponse : CommonResponse
    {
        public SearchProjectRoomListResult result { get; set; }
    }
    /// <summary>
    /// Unlike SearchRoomListResult, this result offers no bMore flag or decrypt helper.
    /// </summary>
    public class SearchProjectRoomListResult
    {

        public List<Room> roomList { get; set; }

        /// <summary>
        /// 후속데이터 존재여부 (Y : 있음 , N : 없음)
        /// </summary>
        public String moreYn { get; set; }

        /// <summary>
        /// 검색어
        /// </summary>
        public String searchWord { get; set; }

    }

    /// <summary>
    /// 채팅방 검색  응답 모델
    /// </summary>
    public class SearchRoomInfoResponse : CommonResponse
    {
        /// <summary>
        /// 채팅방 검색  수신모델
        /// </summary>
        public SearchRoomInfoResult result { get; set; }
    }

    /// <summary>
    /// Wraps a single room rather than a list.
    /// </summary>
    public class SearchRoomInfoResult
    {
        /// <summary>
        /// 채팅방 검색  정보 모델
        /// </summary>
        public Room roomInfo { get; set; }
    }

    /// <summary>
    /// 채팅방 리스트  응답 모델
    /// </summary>
    public class SearchRoomListResponse : CommonResponse
    {
        /// <summary>
        /// 채팅방 리스트 수신모델
        /// </summary>
        public SearchRoomListResult result { get; set; }
    }

    public class SearchRoomListResult
    {
        public List<Room> roomList { get; set; }

        /// <summary>
        /// 후속데이터 존재여부 (Y : 있음 , N : 없음)
        /// </summary>
        public String moreYn { get; set; }

        /// <summary>
        /// True only when moreYn is exactly "Y". Null, "N" and lowercase "y" all read as no further
        /// page.
        /// </summary>
        public bool bMore { get { return "Y".Equals(moreYn); } }

        /// <summary>
        /// Calls each room's DecryptContent; roomList must be assigned first.
        /// </summary>
        public void DecryptLastChat()
        {
            foreach(var room in roomList)
            {
                room.DecryptContent();
            }
        }
    }

}
