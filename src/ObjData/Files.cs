/*
 * File entries for a list view. Setting the raw string fields derives display values: local upload
 * time, numeric size, icon path, and image and document flags. Thumbnails load on a pool thread
 * through an attach-file download request and an image cache. Only HasThumb and Thumbnail raise
 * PropertyChanged, so other fields need to be set before the item is bound. FileItemCollection
 * holds the items in an ObservableCollection for binding.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Media.Imaging;

namespace CysaRex.ObjData
{
    public class FileItemCollection : System.Collections.ObjectModel.ObservableCollection<FileItem> { }
    public class FileItem : INotifyPropertyChanged
    {
        // HTML 변환 지원 파일 확장자 리스트
        private static String[] DocShowList = { "hwp", "doc", "docx", "ppt", "pptx", "xls", "xlsx" };

        /// <summary>
        /// Matched against the lowercased extension. Each listed name is used as the file name of
        /// an icon under Resources/Img/FileExtsn, and any other extension gets etc.png.
        /// </summary>
        public static String[] ExtsnList = { "7z", "ai", "alz", "asf", "avi", "bmp", "doc", "docx", "etc", "flv", "gif", "gul", "htm", "html", "hwp", "jpeg", "jpg", "los", "mov", "mp3", "mp4", "mpeg", "mpg", "pdf", "png", "ppt", "pptx", "psd", "rtf", "tar", "tif", "txt", "wav", "wma", "wmv", "xls", "xlsx", "zip" };
        /// <summary>
        /// Extensions whose files get IsImage set.
        /// </summary>
        private static String[] thumbNailExtsnList = { "bmp", "gif", "jpeg", "jpg", "png" };
        private String m_timeStamp = null;
        private String m_fileExtsn = null;
        private String m_fileSize = null;
        private bool m_hasThumb = false;
        /// <summary>
        /// Starts at "N", and the setter keeps it from becoming null or empty.
        /// </summary>
        String _fileDelYn = "N";

        /// <summary>
        /// Raw milliseconds, normally filled through the timeStamp setter.
        /// </summary>
        public long lTimeStamp { get; set; }
        public String timeStamp
        {
            get
            {
                return m_timeStamp;
            }
            set
            {
                // The string is stored first. Null or empty then returns, leaving lTimeStamp and
                // uploadDate unchanged. A value long.Parse rejects also stays in timeStamp, but
                // its FormatException escapes the setter.
                m_timeStamp = value;
                if (string.IsNullOrEmpty(m_timeStamp))
                    return;

                lTimeStamp = long.Parse(m_timeStamp);
                DateTime dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                // Milliseconds are divided as integers, so the sub-second part is dropped: 1500
                // becomes 1 second after the Unix epoch.
                dtDateTime = dtDateTime.AddSeconds(lTimeStamp / 1000);
                // 리턴 타입은 로컬타임 시간.
                DateTime localTime = dtDateTime.ToLocalTime();
                String Output = localTime.ToString("yyyy-MM-dd HH:mm");
                DateTime dtTimeNow = DateTime.Now;
                String dtTimeNowToString = dtTimeNow.ToString("yyyy-MM-dd");
                // uploadDate is the local time to the minute, in yyyy-MM-dd HH:mm form.
                uploadDate = Output;
            }
        }
        public String chatId { get; set; }
        public String fileId { get; set; }
        public String fileSn { get; set; }
        public String originalFileName { get; set; }
        public String ImgPath { get; set; }
        public String uploadDate { get; set; }

        public String fileExtsn
        {
            get
            {
                return m_fileExtsn;
            }
            set
            {
                // Every assignment reruns the icon choice and copies VirtualYn. Null or empty
                // gives etc.png and leaves both flags as they were.
                m_fileExtsn = value;

                if (!String.IsNullOrEmpty(m_fileExtsn) && ExtsnList.Contains(m_fileExtsn.ToLower()))
                {
                    ImgPath = new Uri(String.Format(@"pack://application:,,,/Resources/Img/FileExtsn/{0}.png", m_fileExtsn)).AbsoluteUri;
                }
                else
                {
                    ImgPath = new Uri(String.Format(@"pack://application:,,,/Resources/Img/FileExtsn/etc.png")).AbsoluteUri;
                }

                if (!String.IsNullOrEmpty(m_fileExtsn))
                {
                    // IsImage and IsDocView are only ever set to true here, so assigning another
                    // extension later does not clear them.
                    if (thumbNailExtsnList.Contains(m_fileExtsn.ToLower()))
                    {
                        IsImage = true;
                    }

                    if (DocShowList.Contains(m_fileExtsn.ToLower()))
                    {
                        IsDocView = true;
                    }
                }
                // Copied from Info.MsgInfo.VirtualYn at the moment of assignment and not kept in
                // step with it afterwards.
                VirtualYn = Info.MsgInfo.VirtualYn;
            }
        }
        public String fileDelYn
        {
            get
            {
                return _fileDelYn;
            }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "N";
                _fileDelYn = value;
            }
        }

        public long lFileSize { get; set; }

        public String fileSize
        {
            get
            {
                return m_fileSize;
            }
            set
            {
                // The raw string is kept as given even when it does not parse.
                m_fileSize = value;

                try
                {
                    lFileSize = Int64.Parse(m_fileSize);
                }
                catch (Exception)
                {
                    // Null, empty, non-numeric or out-of-range input all leave lFileSize at 0.
                    lFileSize = 0;
                }
            }
        }

        public String fileHeight { get; set; }
        public String fileWidth { get; set; }
        public bool IsImage { get; set; }
        public bool HasThumb
        {
            get
            {
                return m_hasThumb;
            }
            set
            {
                m_hasThumb = value;
                SetPropertyChanged("HasThumb");
            }
        }
        public bool IsDocView { get; set; }
        public String VirtualYn { get; set; }

        public event PropertyChangedEventHandler PropertyChanged = null;
        private void SetPropertyChanged(string name)
        {
            // PropertyChanged Fire.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        public BitmapImage Thumbnail
        {
            get
            {
                return m_thumbnail;
            }
            set
            {
                // The Thumbnail notice is raised before HasThumb changes, so a handler for it
                // still sees the old HasThumb. HasThumb then raises its own notice.
                m_thumbnail = value;
                SetPropertyChanged("Thumbnail");
                HasThumb = (m_thumbnail != null);
            }
        }

        /// <summary>
        /// 썸네일 오픈 (thread)
        /// </summary>
        public void BeginThumnail()
        {
            try
            {
                // GetFileImg runs on a pool thread, so the Thumbnail setter and both
                // PropertyChanged events are raised off the calling thread. The catch covers only
                // the queuing, and GetFileImg catches its own errors.
                ThreadPool.QueueUserWorkItem(new WaitCallback(x => {
                    this.Thumbnail = GetFileImg(this.fileId);
                }), null);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 섬네일 이미지 로드
        /// </summary>
        /// <param name="_fileId">섬네일 타겟 파일아이디</param>
        /// <returns>섬네일 이미지</returns> 
        private BitmapImage GetFileImg(String _fileId)
        {
            System.Collections.Generic.Dictionary<String, String> keyPair = new System.Collections.Generic.Dictionary<String, String>();
            // fileId is the only caller-supplied key; the others are fixed request values.
            keyPair["fileId"] = _fileId;
            keyPair["fileSn"] = "0";
            keyPair["pathSeq"] = "800";
            keyPair["chatId"] = "";
            keyPair["imgSizeType"] = "thum";
            BitmapImage nThumb = null;

            try
            {
                var fileDownloadReq = new Service.RequestService.AttachFileDownloadRequest();
                // getUrl is read below but never set in this method, so it relies on GetAttachFile
                // adding it to this same dictionary. If it is missing, the indexer throws and the
                // catch returns null.
                fileDownloadReq.GetAttachFile(keyPair);

                if (!Service.Common.HasWebFile(keyPair["getUrl"]))
                {
                    return null;
                }

                // The URL is passed to the image cache with the Thumbnail type, and the result is
                // converted to a BitmapImage.
                nThumb = Service.Common.ToImage(Info.ImgCachedInfo.GetCachedImg(keyPair["getUrl"], Info.ImgCachedInfo.Type.Thumbnail));
            }
            catch (Exception)
            {
                nThumb = null;
            }

            return nThumb;

        }

        /// <summary>
        /// Backing field for Thumbnail. Null means there is no thumbnail, which HasThumb reflects.
        /// </summary>
        private BitmapImage m_thumbnail = null;
    }
}
