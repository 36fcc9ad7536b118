using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Windows.Media.Imaging;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Threading;
using System.Data.SQLite;
using CysaRex.Info;
using CysaRex.DB;

namespace CysaRex.Service.ResponseService
{
    public partial class Room : INotifyPropertyChanged, IEditableObject
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void setPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        LinkInfo m_link;
        public LinkInfo link
        {
            get
            {
                return m_link;
            }
            set
            {
                m_link = value;
                if (m_link != null && m_link.data != null && m_link.eventType == "TALK")
                {
	                if(m_link.data.ContainsKey("callType"))
	                {
                        VTalkCallDescription = m_link.data["callDescription"] != null ? m_link.data["callDescription"] as string : "";
                        VTalkCallType = m_link.data["callType"] != null ? m_link.data["callType"] as string : "";
                    }
                }
            }
        }
        public string VTalkCallDescription { get; set; }

        public string VTalkCallType { get; set; }

        int m_emoticonHeight = 24;
        public int emotiHeight
        {
            get
            {
                return m_emoticonHeight;
            }
        }

        int m_emoticonWidth = 34;
        public int emotiWidth
        {
            get
            {
                return m_emoticonWidth;
            }
        }

        public string lastChatSendEmpSeq { get; set; }

        string m_lastChatTimeStamp = string.Empty;
        public string lastChatTimeStamp
        {
            get
            {
                return m_lastChatTimeStamp;
            }
            set
            {
                m_lastChatTimeStamp = value;
                
                var timeData = string.IsNullOrEmpty(m_lastChatTimeStamp) ? m_timeStamp : m_lastChatTimeStamp;
                SortTimeStamp = string.IsNullOrEmpty(timeData) ? 0 : long.Parse(timeData);
                if(string.IsNullOrEmpty(timeData))
                {
                    return;
                }

                DateTime dateTime = DateTime.Now;
                string now = dateTime.ToString("yyMMdd");
                dateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                dateTime = dateTime.AddSeconds((long.Parse(timeData) / 1000));
                dateTime = dateTime.ToLocalTime();

                if (now == dateTime.ToString("yyMMdd"))
                {
                    Time = dateTime.ToString("HH:mm");
                }
                else
                {
                    Time = dateTime.ToString("yy.MM.dd");
                    if (UserInfo.loginInfo.nativeLangCode == "en")
                    {
                        Time = dateTime.ToString("MM/dd/yy");
                    }
                }

                setPropertyChanged("lastChatTimeStamp");
            }
        }

        string m_timeStamp = string.Empty;
        public string timeStamp
        {
            get
            {
                return m_timeStamp;
            }
            set
            {
                m_timeStamp = value;

                var timeData = string.IsNullOrEmpty(lastChatTimeStamp) ? m_timeStamp : lastChatTimeStamp;
                SortTimeStamp = string.IsNullOrEmpty(timeData) ? 0 : long.Parse(timeData);
                if (string.IsNullOrEmpty(timeData))
                {
                    return;
                }
                
                DateTime dateTime = DateTime.Now;
                string now = dateTime.ToString("yyMMdd");
                dateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                dateTime = dateTime.AddSeconds((long.Parse(timeData) / 1000));
                dateTime = dateTime.ToLocalTime();

                if (now == dateTime.ToString("yyMMdd"))
                {
                    Time = dateTime.ToString("HH:mm");
                }
                else
                {
                    Time = dateTime.ToString("yy.MM.dd");
                    if (UserInfo.loginInfo.nativeLangCode == "en")
                    {
                        Time = dateTime.ToString("MM/dd/yy");
                    }
                }

                setPropertyChanged("timeStamp");
            }
        }

        long m_sortTimeStamp = 0;
        public long SortTimeStamp
        {
            get
            {
                return m_sortTimeStamp;
            }
            set
            {
                m_sortTimeStamp = value;
                setPropertyChanged("SortTimeStamp");
            }
        }

        string m_time = string.Empty;
        public string Time
        {
            get
            {
                return m_time;
            }
            set
            {
                m_time = value;
                setPropertyChanged("Time");
            }
        }


        string _roomLeaderEmpSeq = string.Empty;
        public string roomLeaderEmpSeq
        {
            get
            {
                return _roomLeaderEmpSeq;
            }
            set
            {
                _roomLeaderEmpSeq = value;
                IsRoomOwner = _roomLeaderEmpSeq == UserInfo.loginInfo.empSeq;
                setPropertyChanged("roomLeaderEmpSeq");
            }
        }

        bool _IsRoomOwner;
        public bool IsRoomOwner
        {
            get
            {
                return _IsRoomOwner;
            }
            set
            {
                _IsRoomOwner = value;
                setPropertyChanged("IsRoomOwner");
            }
        }

        public string roomId { get; set; }
        public string projectId { get; set; }

        string m_roomTitle;
        public string roomTitle
        {
            get
            {
                return m_roomTitle;
            }
            set
            {
                m_roomTitle = value;
                if (!string.IsNullOrEmpty(m_roomTitle))
                {
                    ToFrom = m_roomTitle;
                }
                setPropertyChanged("roomTitle");
            }
        }

        string m_roomType;
        public string roomType
        {
            get
            {
                return m_roomType;
            }
            set
            {
                m_roomType = value;
                if (m_roomType == "3")
                {
                    ToFrom = Properties.Resources.AlertList_SystemChatRoom;
                }
                setPropertyChanged("roomType");
            }
        }

        string m_roomAlarmYn;
        public string roomAlarmYn
        {
            get
            {
                return m_roomAlarmYn;
            }
            set
            {
                m_roomAlarmYn = value;
                setPropertyChanged("roomAlarmYn");
            }
        }

        int m_nUnReadCount = 0;
        public int GetUnreadCount()
        {
            return m_nUnReadCount;
        }
        string m_unReadCount;
        public string unReadCount
        {
            get
            {
                return m_unReadCount;
            }
            set
            {
                m_nUnReadCount = !string.IsNullOrEmpty(value) ? int.Parse(value) : 0;
                m_unReadCount = m_nUnReadCount >= 1000 ? "+999" : value;

                bdrUnreadWidth = 15 + (4 * (m_unReadCount ?? string.Empty).Length);
                setPropertyChanged("unReadCount");
            }
        }

        int m_bdrUnreadWidth;
        public int bdrUnreadWidth
        {
            private get
            {
                return m_bdrUnreadWidth;
            }
            set
            {
                m_bdrUnreadWidth = value;
                setPropertyChanged("bdrUnreadWidth");
            }
        }

        string m_contentType;
        public string contentType
        {
            get { return m_contentType; }
            set
            {
                m_contentType = value;
                setPropertyChanged("contentType");
            }
        }

        public string LangCode
        {
            get
            {
                return UserInfo.loginInfo.nativeLangCode;
            }
        }

        string m_emoticonId;
        public string emoticonId
        {
            get
            {
                return m_emoticonId;
            }
            set
            {
                m_emoticonId = value;
                setPropertyChanged("emoticonId");
            }
        }

        public string sendEmpSeq { get; set; }

        public string sendEmpName { get; set; }

        string m_lastChat;
        public string lastChat
        {
            get
            {
                return m_lastChat;
            }
            set
            {
                m_lastChat = GetAtText(value);
                setPropertyChanged("lastChat");
            }
        }

        public string GetAtText(string content)
        {
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex("\\|>@empseq=\"([^\"]+)?\",name=\"([^\"]+)?\"@<\\|");
            System.Text.RegularExpressions.Match match = re.Match(content);
            if (match.Success)
            {
                ObjData.AtObj atObj = new ObjData.AtObj(match.Value);
                content = content.Remove(match.Index, match.Length);
                content = content.Insert(match.Index, atObj.EmpName);

                return GetAtText(content);
            }
            return content;
        }



        List<Receiver> m_receiver;
        public List<Receiver> receiver
        {
            get
            {
                return m_receiver;
            }
            set
            {
                m_receiver = value.Distinct().ToList();
                RecvCount = m_receiver.Count;
                GetChatName();
                GetImg();
            }
        }

        string[] _senderEmpSeqs = new string[4];
        public string[] SenderEmpSeqs
        {
            get
            {
                return _senderEmpSeqs;
            }
            set
            {
                _senderEmpSeqs = value;
                setPropertyChanged("SenderEmpSeqs");
            }
        }
        BitmapImage[] _senderPics = new BitmapImage[4];
        public BitmapImage[] SenderPics
        {
            get
            {
                return _senderPics;
            }
            set
            {
                _senderPics = value;
                setPropertyChanged("SenderPics");
            }
        }

        string[] m_mainPics = new string[4];
        public string[] MainPics
        {
            get
            {
                return m_mainPics;
            }
            set
            {
                m_mainPics = value;
                setPropertyChanged("MainPics");
            }
        }
        string m_mainPicInfo = string.Empty;
        public string MainPicInfo
        {
            get
            {
                return m_mainPicInfo;
            }
            set
            {
                string val = value;
                if (!m_mainPicInfo.Equals(val))
                {
                    m_mainPicInfo = value;
                    RefreshRoomImage();
                }
            }
        }

        public void GetImg()
        {
            if (m_receiver.Count == 0)
            {
                return;
            }

            var receivers = m_receiver.Where(u => u.empSeq != UserInfo.loginInfo.empSeq);

            if(receivers.Count() > 0 )
            {
                try
                {
                    IEnumerable<string> picFileIds = receivers.Select(e => e.empSeq).Take(4);

                    string[] tempString = picFileIds.ToArray();
                    Array.Copy(tempString, MainPics, tempString.Length);
                    IEnumerable<string> tempIds = DB.Org.Emp.GetGhostEmpInfo(string.Join(",", picFileIds.Select(e => "'" + (e ?? string.Empty).Replace("'", "''") + "'"))).GroupBy(x => x.EmpSeq).Select(g => g.FirstOrDefault()).Select(gi => gi.PicFileId);

                    string ids = string.Join(",", tempIds);
                    MainPicInfo = ids;
                }
                catch(Exception err)
                {
                    Common.WriteErrorLog("GetImg()", this.GetType().Name, err);
                }
            }
        }

        private bool HasWebFile(string path)
        {
            try
            {

                System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(path);
                request.Proxy = null;
                request.Method = "HEAD";
                System.Net.CookieContainer cookie = new System.Net.CookieContainer();
                if (UserInfo.SeesionCookies != null)
                {
                    foreach (System.Net.Cookie ck in UserInfo.SeesionCookies)
                    {
                        cookie.Add(ck);
                    }
                }
                request.CookieContainer = cookie;
                long length;
                using (var response = request.GetResponse())
                {
                    length = response.ContentLength;
                }

                return length > 0;

            }
            catch (Exception err)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(err);
                return false;
            }
        }

        private void DeleteOldPrfImg(string dir, string empSeq)
        {
            foreach (var file in Directory.EnumerateFiles(dir, empSeq + "_*.*"))
            {
                File.Delete(file);
            }
        }


        private void RefreshRoomImage()
        {
            setPropertyChanged("MainPics");
        }

        public void GetChatName()
        {
            if (roomType == "4" || roomType == "3")
            {
                return;
            }

            if (receiver.Count == 1)
            {
                ToFrom = Properties.Resources.ChatRoomForm_NoneUser;
                return;
            }
            if (!string.IsNullOrEmpty(roomTitle))
            {
                ToFrom = roomTitle;
                return;
            }

            var groupped = DB.Org.Emp.GetGhostEmpInfo(string.Join(" ,", receiver.Where(r => r.empSeq != UserInfo.loginInfo.empSeq).Select(r => "'" + (r.empSeq ?? string.Empty).Replace("'", "''") + "'"))).GroupBy(x => x.EmpSeq).Select(g => g.FirstOrDefault()).Select(r =>
                new { r.EmpSeq, r.EmpName });

            var receiverList = receiver.Where(r => r.empSeq != UserInfo.loginInfo.empSeq).Join(groupped, a => a.empSeq, b => b.EmpSeq, (a, b) => b.EmpName);
            string resultName = string.Join(", ", receiverList);

            resultName = Common.GetResignedUserList(receiver.Select(r => r.empSeq).ToList(), resultName);

            if (!string.IsNullOrEmpty(resultName))
            {
                ToFrom = resultName;
            }
        }

        string m_toFrom;
        public string ToFrom
        {
            get { return m_toFrom; }
            set
            {
                m_toFrom = value;
                setPropertyChanged("ToFrom");
            }
        }

        int m_recvCount;
        public int RecvCount
        {
            get { return m_recvCount; }
            set
            {

                m_recvCount = value;
                setPropertyChanged("RecvCount");

                RecvEnable = (m_recvCount > 2) ? true : false;
                RecvWidth = RecvCountColumnSize(m_recvCount);

                SetMemberPics(m_recvCount - 1);

            }

        }
        private void SetMemberPics(int nCnt)
        {
            if (nCnt <= 1)
                this.MemberPics = UserPics.One;
            else if (nCnt == 2)
                this.MemberPics = UserPics.Two;
            else if (nCnt == 3)
                this.MemberPics = UserPics.Three;
            else if (nCnt >= 4)
                this.MemberPics = UserPics.Four;
        }

        UserPics m_memPics;
        public UserPics MemberPics
        {
            get { return m_memPics; }
            set
            {
                m_memPics = value;
                setPropertyChanged("MemberPics");

            }
        }


        bool m_recvEnable;
        public bool RecvEnable
        {
            get { return m_recvEnable; }
            set
            {
                m_recvEnable = value;
                setPropertyChanged("RecvEnable");
            }
        }

        private int RecvCountColumnSize(int _cnt)
        {
            int width = (int)_cnt;
            int length = 1;
            while (true)
            {

                int num = (int)(width / 10);

                if (num == 0)
                {
                    break;
                }

                length++;
                width = num;
            }
            return (length * 7) + 18;
        }

        Room _cachedCopy;
        public void BeginEdit()
        {
            try
            {
                _cachedCopy = new Room();
                _cachedCopy.m_emoticonHeight = m_emoticonHeight;
                _cachedCopy.m_emoticonWidth = m_emoticonWidth;
                _cachedCopy.lastChatTimeStamp = lastChatTimeStamp;
                _cachedCopy.timeStamp = timeStamp;
                _cachedCopy.SortTimeStamp = SortTimeStamp;
                _cachedCopy.lastReadTime = lastReadTime;
                _cachedCopy.Time = Time;

                _cachedCopy.roomId = roomId;
                _cachedCopy.projectId = projectId;
                _cachedCopy.roomTitle = roomTitle;
                _cachedCopy.roomType = roomType;
                _cachedCopy.roomAlarmYn = roomAlarmYn;
                _cachedCopy.unReadCount = unReadCount;
                _cachedCopy.bdrUnreadWidth = bdrUnreadWidth;
                _cachedCopy.contentType = contentType;
                _cachedCopy.emoticonId = emoticonId;
                _cachedCopy.lastChat = lastChat;
                _cachedCopy.receiver = receiver;
                _cachedCopy.MainPics = MainPics;
                _cachedCopy.SenderPics = SenderPics;
                _cachedCopy.SenderEmpSeqs = SenderEmpSeqs;
                _cachedCopy.ToFrom = ToFrom;
                _cachedCopy.RecvCount = RecvCount;
                _cachedCopy.MemberPics = MemberPics;
                _cachedCopy.RecvEnable = RecvEnable;
                _cachedCopy.RecvWidth = RecvWidth;
                _cachedCopy.HasFile = HasFile;
                _cachedCopy.FileNm = FileNm;
                _cachedCopy.FileExtsn = FileExtsn;
                _cachedCopy.IsImgFile = IsImgFile;
                _cachedCopy.IsVideoFile = IsVideoFile;
                _cachedCopy.file = file;
                _cachedCopy.lastReadChatId = lastReadChatId;
                _cachedCopy.markYn = markYn;
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("RoomList BeginEdit", "Error", ex);
            }
        }

        public void EndEdit()
        {
            _cachedCopy = null;
        }

        public void CancelEdit()
        {
        }

        int m_recvWidth;
        public int RecvWidth
        {
            get { return m_recvWidth; }
            set
            {
                m_recvWidth = value;
                setPropertyChanged("RecvWidth");
            }
        }

        bool m_hasFile;
        public bool HasFile
        {
            get { return m_hasFile; }
            set
            {
                m_hasFile = value;
                setPropertyChanged("HasFile");
            }
        }

        string m_fileNm;
        public string FileNm
        {
            get { return m_fileNm; }
            set
            {
                m_fileNm = value;
                setPropertyChanged("FileNm");
            }
        }

        string m_fileExtsn;
        public string FileExtsn
        {
            get { return m_fileExtsn; }
            set
            {
                m_fileExtsn = value;
                setPropertyChanged("FileExtsn");
            }
        }

        bool m_isImgFile;
        public bool IsImgFile
        {
            get { return m_isImgFile; }
            set
            {
                m_isImgFile = value;
                setPropertyChanged("IsImgFile");
            }
        }

        bool m_isVideoFile;
        public bool IsVideoFile
        {
            get { return m_isVideoFile; }
            set
            {
                m_isVideoFile = value;
                setPropertyChanged("IsVideoFile");
            }
        }

        FileInfo m_file;
        public FileInfo file
        {
            set
            {
                m_file = value;

                if (!string.IsNullOrEmpty(m_file.fileId))
                {
                    FileNm = m_file.originalFileName;
                    FileExtsn = m_file.fileExtsn;
                    IsImgFile = Common.HasThumImage(m_file.fileExtsn);
                    IsVideoFile = (m_file.fileExtsn == "mp4");
                    HasFile = true;
                    fileDelYn = m_file.fileDelYn;
                }
                else
                {
                    HasFile = false;
                }
            }
            get { return m_file; }
        }

        string _fileDelYn;
        public string fileDelYn
        {
            get { return _fileDelYn; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "N";
                }
                _fileDelYn = value;
            }
        }

        string m_lastReadTime;
        public string lastReadTime
        {
            get { return m_lastReadTime; }
            set
            {
                m_lastReadTime = string.IsNullOrEmpty(value) ? "0" : value;
                setPropertyChanged("lastReadTime");
            }
        }

        string m_lastReadChatId;
        public string lastReadChatId
        {
            get { return m_lastReadChatId; }
            set
            {
                m_lastReadChatId = value;
                setPropertyChanged("lastReadChatId");
            }
        }

        string m_markYn;
        public string markYn
        {
            get { return m_markYn; }
            set
            {
                m_markYn = value;
                setPropertyChanged("markYn");
            }
        }

        public string lastChatIsTalkSecuYn { get; set; }
        public void DecryptContent()
        {
            if (lastChatIsTalkSecuYn == "Y" && 
                !String.IsNullOrEmpty(lastChat))
            {
                try
                {
                    this.lastChat = DZEncrypt.DZAES.DecryptSecuMsg(this.roomId, this.lastChat, true);
                }
                catch (System.Exception ex)
                {
                    Common.WriteErrorLog("DecryptContent()", this.GetType().Name, ex);
                }
            }
        }
    }
}
