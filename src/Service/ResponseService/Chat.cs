using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Media.Imaging;
using CysaRex.Info;
using CysaRex.Service.Http;
using CysaRex.Service.RequestService;

namespace CysaRex.Service.ResponseService
{
    /// <summary>
    /// One chat message of a room as the server lists it (ChatListResult.chatList), and the row
    /// the chat window binds to it: its state while it is being written, sent, downloaded,
    /// selected or deleted.
    /// contentType "7" is a deleted message; talkSecuYn "Y" a secret one; chatType "1" an ordinary
    /// message.
    /// </summary>
    public class Chat : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private void Set<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        #region 서버 값
        public string roomId { get; set; }
        public string roomType { get; set; }
        public string chatId { get; set; }
        public string chatType { get; set; }
        public string sendEmpSeq { get; set; }
        public string sendEmpName { get; set; }
        public string contentType { get; set; }
        public string emoticonId { get; set; }
        public string talkSecuYn { get; set; }
        public string htmlMsg { get; set; }
        public LinkInfo link { get; set; }
        public ObservableCollection<Receiver> receiver { get; set; }

        private string m_content;
        public string content { get { return m_content; } set { Set(ref m_content, value); } }

        private string m_unReadUserCount;
        public string unReadUserCount { get { return m_unReadUserCount; } set { Set(ref m_unReadUserCount, value); } }

        private string m_timeStamp;
        /// <summary>
        /// Milliseconds since 1970 (UTC). Setting it sets SortTimeStamp and the local Date and Time
        /// shown beside the message.
        /// </summary>
        public string timeStamp
        {
            get { return m_timeStamp; }
            set
            {
                m_timeStamp = value;
                long ms;
                if (!long.TryParse(value, out ms)) return;
                SortTimeStamp = ms;
                DateTime local = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(ms).ToLocalTime();
                Date = UserInfo.loginInfo != null && UserInfo.loginInfo.nativeLangCode == "en" ? local.ToString("MM/dd/yy") : local.ToString("yy.MM.dd");
                Time = local.ToString("HH:mm");
            }
        }

        private FileInfo m_file;
        /// <summary>A file message's file; setting one with a fileId marks the row as a file.</summary>
        public FileInfo file
        {
            get { return m_file; }
            set
            {
                m_file = value;
                if (m_file == null || string.IsNullOrEmpty(m_file.fileId)) return;
                IsFile = true;
                fileExtsn = m_file.fileExtsn;
                fileDelYn = m_file.fileDelYn;
                IsImgFile = Common.HasThumImage(m_file.fileExtsn);
                long size;
                lFileSize = long.TryParse(m_file.fileSize, out size) ? size : 0;
            }
        }
        #endregion

        #region 화면 값
        public long SortTimeStamp { get; set; }
        public string Date { get; set; }
        public string Time { get; set; }
        public string SenderName { get; set; }
        public string fileExtsn { get; set; }
        public long lFileSize { get; set; }
        public byte[] ImageByteSource { get; set; }
        public string LocalDownPath { get; set; }
        public bool IsFile { get; set; }
        public bool IsImgFile { get; set; }
        public bool IsDeleteContent { get; set; }
        public bool IsPrf { get; set; }

        private string m_fileDelYn = "N";
        /// <summary>"Y" once the file was deleted on the server; never null.</summary>
        public string fileDelYn
        {
            get { return m_fileDelYn; }
            set { Set(ref m_fileDelYn, string.IsNullOrEmpty(value) ? "N" : value); }
        }

        /// <summary>A video talk (TALK) call message, whose text depends on the call's outcome.</summary>
        public bool UseRVStateChat
        {
            get { return link != null && link.eventType == "TALK" && link.data != null && link.data.ContainsKey("callType"); }
        }

        private bool m_dateEnable;
        public bool DateEnable { get { return m_dateEnable; } set { Set(ref m_dateEnable, value); } }
        private bool m_isWrite;
        /// <summary>The row is being sent (or its file transferred) by this client.</summary>
        public bool IsWrite { get { return m_isWrite; } set { Set(ref m_isWrite, value); } }
        private bool m_isFileDn;
        public bool IsFileDn { get { return m_isFileDn; } set { Set(ref m_isFileDn, value); } }
        private bool m_sendFail;
        public bool SendFail { get { return m_sendFail; } set { Set(ref m_sendFail, value); } }
        private long m_refFileSize;
        /// <summary>Bytes transferred so far of the file being sent or downloaded.</summary>
        public long RefFileSize { get { return m_refFileSize; } set { Set(ref m_refFileSize, value); } }
        private bool m_isPopup;
        public bool IsPopup { get { return m_isPopup; } set { Set(ref m_isPopup, value); } }
        private bool m_isRecvOpen;
        public bool IsRecvOpen { get { return m_isRecvOpen; } set { Set(ref m_isRecvOpen, value); } }
        private bool m_isSelDel;
        public bool IsSelDel { get { return m_isSelDel; } set { Set(ref m_isSelDel, value); } }
        private bool m_isDeleteMode;
        public bool IsDeleteMode { get { return m_isDeleteMode; } set { Set(ref m_isDeleteMode, value); } }
        private bool m_isSelectedChat;
        public bool IsSelectedChat { get { return m_isSelectedChat; } set { Set(ref m_isSelectedChat, value); } }
        private bool m_isLastReadChat;
        public bool IsLastReadChat { get { return m_isLastReadChat; } set { Set(ref m_isLastReadChat, value); } }
        private BitmapImage m_senderImg;
        public BitmapImage SenderImg { get { return m_senderImg; } set { Set(ref m_senderImg, value); } }
        private BitmapImage m_chatImg;
        public BitmapImage ChatImg { get { return m_chatImg; } set { Set(ref m_chatImg, value); } }
        private BitmapImage m_fileImg;
        public BitmapImage fileImg { get { return m_fileImg; } set { Set(ref m_fileImg, value); } }
        public double fileImgWidth { get; set; }
        public double fileImgHeight { get; set; }
        private System.Windows.Media.ImageSource m_imgIcon;
        /// <summary>The icon of the file's type, shown on a file that has no thumbnail.</summary>
        public System.Windows.Media.ImageSource imgIcon { get { return m_imgIcon; } set { Set(ref m_imgIcon, value); } }
        /// <summary>The sender's picture beside the message.</summary>
        public BitmapImage prfImg { get { return SenderImg; } set { SenderImg = value; } }
        /// <summary>An emoticon message (contentType "4") that also carries text.</summary>
        public bool IsEmoticonContent { get; set; }
        /// <summary>An image file the chat window cannot make a thumbnail of (tif, psd...).</summary>
        public bool IsExceptionImgFile
        {
            get { return IsFile && !IsImgFile && Array.IndexOf(new[] { "tif", "tiff", "psd", "psdx", "ai", "eps", "svg" }, (fileExtsn ?? string.Empty).ToLower()) >= 0; }
        }
        #endregion

        #region 파일 다운로드
        private bool m_downloadCanceled;

        /// <summary>
        /// Downloads the message's file to path (progress in RefFileSize). False when the user
        /// cancelled it; the file then is not kept.
        /// </summary>
        public bool FileDownload(string path)
        {
            m_downloadCanceled = false;
            Dictionary<string, string> param = new Dictionary<string, string>
            {
                { "fileId", file.fileId },
                { "fileSn", file.fileSn },
                { "chatId", chatId },
                { "pathSeq", "800" },
            };
            new AttachFileDownloadRequest().GetAttachFile(param);

            HttpClient.FileUpDownStateDelegate progress = size => RefFileSize = size;
            HttpClient.FileUpDownStatEvent += progress;
            try
            {
                using (HttpContext context = new HttpContext { URL = param["getUrl"], LocalFilePath = path })
                {
                    HttpClient.DoFileDownload(context);
                }
            }
            finally
            {
                HttpClient.FileUpDownStatEvent -= progress;
                IsWrite = false;
                IsFileDn = false;
            }
            if (m_downloadCanceled || !File.Exists(path)) return false;

            LocalDownPath = file.downFilePath = path;
            return true;
        }

        public void CancelFileDownload()
        {
            m_downloadCanceled = true;
            HttpClient.FileDownloadCancel();
        }
        #endregion
    }
}
