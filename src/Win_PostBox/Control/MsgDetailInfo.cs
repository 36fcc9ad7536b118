/*
 * Holds one message as shown in the post box list, as a bindable model whose setters mostly raise
 * PropertyChanged under the property's own name. Several setters rewrite their input: reserveYn
 * and reserveState turn codes into localized text and derive IsReserveMsg, reserveStateCode and
 * IsReservedBoxItem, while collectYn, collectCallYn and MemCnt replace empty or non-positive
 * values. msgType decides which picture data applies: "1" uses the four ReceiverPics slots filled
 * by SetReceiverPic, "2" the sender picture loaded by SetSenderPic, both looking employees up in
 * UserInfo.OrgEmpList and taking images from the profile cache. Clone copies an item and ClearVal
 * resets one in place.
 */
using CysaRex.Info;
using CysaRex.Properties;
using CysaRex.Service.ResponseService;
using System.Net;
using System.Windows;
using System.Windows.Media.Imaging;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System;
using System.Linq;
using CysaRex.Service;
using static CysaRex.DB.SettingInfo;
using System.IO;

namespace CysaRex.Win_PostBox.Control {
    public class MsgDetailInfo : INotifyPropertyChanged, ICloneable {

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises nothing when no handler is attached; the name passed must match the property name
        /// exactly for bindings to refresh.
        /// </summary>
        void SetPropertyChanged(string _name) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(_name));
            }
        }

        #region ICloneable
        public object Clone() {
            #region MessageInfo
            // Picture data is copied only for the msgType it belongs to, so a "1" clone never
            // carries a sender image and a "2" clone never carries receiver slots. The receiver
            // branch indexes slots 0 to 3, so a non-null ReceiversPic needs at least four entries,
            // as SetReceiverPic builds; the new slots share the same BitmapImage objects.
            // reserveYn is rebuilt from IsReserveMsg and reserveState from reserveStateCode
            // because the stored values of both hold display text, not codes.
            var clone = new MsgDetailInfo() {
                UserState = this.UserState,
                msgType = msgType,
                SenderPic = msgType == "2" ? SenderPic : null,
                SenderImg = msgType == "2" ? SenderImg : null,
                ReceiversPic = msgType == "1" ? (ReceiversPic == null ? null : new List<ReceiverPics>() { new ReceiverPics() { Value = this.ReceiversPic[0].Value, Image = this.ReceiversPic[0].Image },
                                                                                                          new ReceiverPics() { Value = this.ReceiversPic[1].Value, Image = this.ReceiversPic[1].Image },
                                                                                                          new ReceiverPics() { Value = this.ReceiversPic[2].Value, Image = this.ReceiversPic[2].Image },
                                                                                                          new ReceiverPics() { Value = this.ReceiversPic[3].Value, Image = this.ReceiversPic[3].Image }}) : null,
                timeStamp = this.timeStamp,
                SortTimeStamp = this.SortTimeStamp,
                createDate = createDate,
                originCreateDate = originCreateDate,
                msgId = msgId,
                content = content,
                contentType = contentType,
                sendEmpSeq = sendEmpSeq,
                SendEmpNm = SendEmpNm,
                SenderLoginId = SenderLoginId,
                SendEmpPosition = SendEmpPosition,
                SendEmpDuty = SendEmpDuty,
                RecvEmpNm = RecvEmpNm,
                IsMark = IsMark,
                IsSecu = IsSecu,
                IsReceipt = IsReceipt,
                IsFile = IsFile,
                IsMsgDetail = IsMsgDetail,
                MemCnt = this.MemCnt,
                collectCallYn = this.collectCallYn,
                collectYn = this.collectYn,
                reserveYn = this.IsReserveMsg ? "Y" : "N",
                reserveState = this.reserveStateCode,
            };
            #endregion
            #region recvEmpSeqCollection, fileInfoCollection
            // Copies the list but not its RecvEmpInfo items, so both instances share the same
            // receiver objects; the getter never returns null, so the copy always has a source.
            clone.recvEmpSeqCollection = new List<RecvEmpInfo>(recvEmpSeqCollection);
            // Files are copied only when IsFile is Visible; otherwise the field is set to null and
            // the getter hands out a fresh empty collection on first access.
            clone.fileInfoCollection = IsFile == Visibility.Visible ? new ObservableCollection<Service.ResponseService.FileInfo>(fileInfoCollection) : null;
            #endregion
            return clone;
        }
        #endregion
        /// <summary>
        /// Resets the item in place rather than replacing it, so existing bindings stay attached.
        /// msgType, IsMark, SenderLoginId, SendEmpPosition, SendEmpDuty, SenderTip and the reserve
        /// fields keep their values.
        /// </summary>
        public void ClearVal() {

            fileInfoCollection.Clear();
            recvEmpSeqCollection.Clear();
            // For msgType "1" the list and its slot objects are kept and only their contents
            // nulled, so anything bound to a slot keeps its reference.
            if (this.msgType == "1") {
                if (this.ReceiversPic != null) {
                    foreach (var item in this.ReceiversPic) {
                        item.Value = null;
                        item.Image = null;
                    }
                }
            }
            else if (this.msgType == "2") {
                SenderPic = null;
                SenderImg = null;
            }
            timeStamp = null;
            SortTimeStamp = 0;
            createDate = null;
            originCreateDate = null;
            msgId = null;
            content = " ";
            contentType = null;
            sendEmpSeq = null;
            SendEmpNm = null;
            RecvEmpNm = null;
            IsSecu = Visibility.Collapsed;
            IsReceipt = Visibility.Collapsed;
            IsFile = Visibility.Collapsed;
            IsMsgDetail = Visibility.Collapsed;
            // The MemCnt setter turns 0 into 1, so after ClearVal MemCnt reads 1, the same as a
            // new instance.
            MemCnt = 0;
            UserState = USER_STATE.LOGOFF;
            collectCallYn = "N";
            collectYn = "N";
        }

        #region <MsgDetailInfo>
        /// <summary>
        /// Builds the profile image folder path under the user's local application data once and
        /// caches it in m_dir; the folder itself is not created here.
        /// </summary>
        string Dir {
            get {
                if (m_dir == null) {
                    m_dir = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), CysaRex.Info.Constant.PRF_IMG_PATH);
                }
                return m_dir;
            }
        }
        #endregion

        #region <SenderImage>
        BitmapImage _senderImg;
        public BitmapImage SenderImg {
            get { return _senderImg; }
            set {
                _senderImg = value;
                SetPropertyChanged("SenderImg");
            }
        }
        #endregion

        #region <SendName>
        string m_senderPic;
        public string SenderPic {
            get { return m_senderPic; }
            set {
                m_senderPic = value;
                SetPropertyChanged("SenderPic");
            }
        }
        #endregion

        #region <예약된 전체공지 타입 유무>
        /// <summary>
        /// The setter stores a display string, not the code: after setting "Y" the getter returns
        /// Resources.PostMsg_Type_Reserve, and any other value gives
        /// Resources.PostMsg_Type_General. Because Equals is called on the value, a null value
        /// throws.
        /// </summary>
        string m_reserveYn = "";
        public string reserveYn {
            get { return m_reserveYn; }
            set {
                m_reserveYn = value;
                // IsReserveMsg must be derived before the next line overwrites the code with
                // display text; after that, the Y/N answer survives only in IsReserveMsg.
                IsReserveMsg = m_reserveYn.Equals("Y");
                m_reserveYn = (m_reserveYn.Equals("Y") ? Resources.PostMsg_Type_Reserve : Resources.PostMsg_Type_General);
            }
        }
        #endregion

        /// <summary>
        /// DefaultValue only annotates; the starting value is false because bool fields default to
        /// false. Setting this property raises no notification.
        /// </summary>
        [DefaultValue(false)]
        public bool IsReserveMsg { get; set; }

        #region <예약상태>
        string m_reserveState = String.Empty;
        #region <예약상태값 (임시보관함 쪽지에 사용)>
        string m_stateCode = String.Empty;
        #endregion
        public string reserveState {
            get { return m_reserveState; }
            set {
                // reserveStateCode keeps the raw code while m_reserveState becomes display text,
                // e.g. "1" yields the completed-state resource text and reserveStateCode "1". A
                // null value throws at the first Equals.
                reserveStateCode = m_reserveState = value;
                // Only "-1", "0", "1" and "2" have texts; any other code, such as "5", gives an
                // empty string.
                m_reserveState = (m_reserveState.Equals("-1") ? Resources.ReservedMsg_State_Cancel :
                                                                            (m_reserveState.Equals("0") ? Resources.ReservedMsg_State_Wait :
                                                                            (m_reserveState.Equals("1") ? Resources.ReservedMsg_State_Complete :
                                                                            (m_reserveState.Equals("2") ? Resources.ReservedMsg_State_Fail : "")
                                                                            )));
                // An empty text means the code was not recognised, so IsReservedBoxItem is true
                // only for the four known codes; this setter notifies through IsReservedBoxItem,
                // not under reserveState.
                IsReservedBoxItem = !string.IsNullOrEmpty(m_reserveState);
            }
        }

        /// <summary>
        /// Plain storage with no notification; written by the reserveState setter and read back by
        /// Clone.
        /// </summary>
        public string reserveStateCode {
            get { return m_stateCode; }
            set { m_stateCode = value; }
        }
        #endregion

        #region <IsReservedBoxItem>
        bool m_bReservedBoxItem = false;
        public bool IsReservedBoxItem {
            get { return m_bReservedBoxItem; }
            set {
                m_bReservedBoxItem = value;
                SetPropertyChanged("IsReservedBoxItem");
            }
        }
        #endregion

        #region <UseMsgUpLoad>
        /// <summary>
        /// Captured from OptionInfo.UseMsgUpload when the instance is created; later option changes
        /// do not reach existing items, and there is no setter or notification.
        /// </summary>
        bool m_UseMsgUpLoad = OptionInfo.UseMsgUpload;
        public bool UseMsgUpLoad {
            get { return m_UseMsgUpLoad; }
        }
        #endregion

        #region <UserState>
        USER_STATE m_userState = USER_STATE.LOGOFF;
        public USER_STATE UserState {
            get { return m_userState; }
            set {
                m_userState = value;
                SetPropertyChanged("UserState");
            }
        }
        #endregion

        #region <수신인 사진 리스트>
        /// <summary>
        /// Replacing the list raises ReceiversPic, while changing a slot raises PropertyChanged on
        /// that slot only.
        /// </summary>
        List<ReceiverPics> m_receiversPic;
        public List<ReceiverPics> ReceiversPic {
            get { return m_receiversPic; }
            set {
                m_receiversPic = value;
                SetPropertyChanged("ReceiversPic");
            }
        }
        #endregion

        #region <TimeStamp>
        string m_timeStamp;
        /// <summary>
        /// timeStamp, originCreateDate, msgId, SenderLoginId, SendEmpPosition and SendEmpDuty raise
        /// no PropertyChanged, so a binding shows only the value present when it was read.
        /// </summary>
        public string timeStamp {
            get { return m_timeStamp; }
            set { m_timeStamp = value; }
        }
        #endregion

        #region <SortTimeStamp>
        /// <summary>
        /// Numeric ordering key; MsgListInfo.SetMsg pages from the largest or smallest
        /// SortTimeStamp in the list, and ClearVal resets it to 0.
        /// </summary>
        long m_sortTimeStamp;
        public long SortTimeStamp {
            get { return m_sortTimeStamp; }
            set {
                m_sortTimeStamp = value;
                SetPropertyChanged("SortTimeStamp");
            }
        }
        #endregion

        #region <CreateDate>
        string m_createDate;
        public string createDate {
            get { return m_createDate; }
            set {
                m_createDate = value;
                SetPropertyChanged("createDate");
            }
        }
        #endregion

        public string originCreateDate { get; set; }

        #region <MsgID>
        public string msgId { get; set; }
        #endregion

        #region <쪽지 타입>
        string m_msgType;
        public string msgType {
            get { return m_msgType; }
            set {
                m_msgType = value;
                SetPropertyChanged("msgType");
            }
        }
        #endregion

        #region <IsMark>
        bool m_isMark;
        public bool IsMark {
            get { return m_isMark; }
            set {
                m_isMark = value;
                SetPropertyChanged("IsMark");
            }
        }
        #endregion

        #region <Content:LIstBox에 보여줄 쪽지 내용>
        string m_content;
        public string content {
            get { return m_content; }
            set {
                m_content = value;
                SetPropertyChanged("content");
            }
        }
        #endregion

        #region <ContentType>
        string m_contentType;
        public string contentType {
            get { return m_contentType; }
            set {
                m_contentType = value;
                SetPropertyChanged("contentType");
            }
        }
        #endregion

        #region <쪽지 보낸 사람 seq>
        string m_sendEmpSeq;
        public string sendEmpSeq {
            get { return m_sendEmpSeq; }
            set {
                m_sendEmpSeq = value;
                SetPropertyChanged("sendEmpSeq");
            }
        }
        #endregion

        #region <SenderLoginId:쪽지 보낸 사람 로그인 id>
        public string SenderLoginId { get; set; }
        #endregion

        #region <SenderTip:Tip>
        string m_senderTip;
        public string SenderTip {
            get { return m_senderTip; }
            set {
                m_senderTip = value;
                SetPropertyChanged("SenderTip");
            }
        }
        #endregion

        #region <SendEmpNm:쪽지 보낸 사람 이름>
        string m_sendEmpNm;
        public string SendEmpNm {
            get { return m_sendEmpNm; }
            set {
                m_sendEmpNm = value;
                SetPropertyChanged("SendEmpNm");
            }
        }
        #endregion

        #region <SenderPosition:쪽지 보낸 사람 직위>
        string m_sendEmpPosition;
        public string SendEmpPosition {
            get { return m_sendEmpPosition; }
            set {
                m_sendEmpPosition = value;
            }
        }
        #endregion

        public string SendEmpDuty { get; set; }

        #region <RecvEmpNm:>
        string m_recvEmpNm;
        public string RecvEmpNm {
            get { return m_recvEmpNm; }
            set {
                m_recvEmpNm = value;
                SetPropertyChanged("RecvEmpNm");
            }
        }
        #endregion

        #region <IsSecu:보안공문여부>
        Visibility m_isSecu = Visibility.Collapsed;
        public Visibility IsSecu {
            get { return m_isSecu; }
            set {
                m_isSecu = value;
                SetPropertyChanged("IsSecu");
            }
        }
        #endregion

        #region <IsReceipt:수신확인여부>
        Visibility m_isReceipt = Visibility.Collapsed;
        public Visibility IsReceipt {
            get { return m_isReceipt; }
            set {
                m_isReceipt = value;
                SetPropertyChanged("IsReceipt");
            }
        }
        #endregion

        #region <IsFile:파일여부>
        Visibility m_isFile = Visibility.Collapsed;
        public Visibility IsFile {
            get { return m_isFile; }
            set {
                m_isFile = value;
                SetPropertyChanged("IsFile");
            }
        }
        #endregion

        #region <IsMsgDetail:더보기버튼여부>
        Visibility m_isMsgDetail = Visibility.Collapsed;
        public Visibility IsMsgDetail {
            get { return m_isMsgDetail; }
            set {
                m_isMsgDetail = value;
                SetPropertyChanged("IsMsgDetail");
            }
        }
        #endregion

        /// <summary>
        /// 조직도 표시형식 변경 옵션에 따른 직위/직책 리턴
        /// </summary>
        public string GetSenderDutyOrPosition() {
            // Only view mode 2 picks the duty; every other value of MEMBER_VIEW_MODE_1 falls back
            // to the position.
            if (AppSettingInfo.MEMBER_VIEW_MODE_1 == 2) {
                return SendEmpDuty;
            }
            else {
                return SendEmpPosition;
            }
        }

        /// <summary>
        /// 수신자 사진 설정. 전체공지인 경우는 사진을 넣지 않음.
        /// </summary>
        public void SetReceiverPic(List<string> empParam) {
            #region <ReceiversPic>
            // The four slots are created once and reused; ClearVal and later calls only change
            // their contents.
            if (ReceiversPic == null) {
                ReceiversPic = new List<ReceiverPics>() { new ReceiverPics() { Value = null },
                                                          new ReceiverPics() { Value = null },
                                                          new ReceiverPics() { Value = null },
                                                          new ReceiverPics() { Value = null }};
            }
            else {
                // Only Value is cleared here; a slot's Image is replaced only when empParam has a
                // non-null entry for it, otherwise the previous image stays.
                foreach (var item in ReceiversPic) {
                    item.Value = null;
                }
            }

            // empParam must hold at most four entries, since ReceiversPic[4] is out of range, and
            // a null list throws. Example: ["A", null] sets slot 0 to A with its image, slot 1 to
            // null keeping its old image, and leaves slots 2 and 3 null.
            for (int i = 0; i < empParam.Count(); i++) {
                ReceiversPic[i].Value = empParam.ElementAt(i);
                if (empParam.ElementAt(i) != null) {
                    // The first employee with a matching EmpSeq wins; with no match, or no profile
                    // path from Common.GetPrfImg, the slot image becomes null.
                    var emp = UserInfo.OrgEmpList.Where(o => o.EmpSeq == empParam.ElementAt(i)).FirstOrDefault();
                    string path = emp == null ? null : Common.GetPrfImg(emp.PicFileId, emp.EmpSeq);
                    ReceiversPic[i].Image = path == null ? null : Common.ToImage(ImgCachedInfo.GetCachedImg(path, ImgCachedInfo.Type.Profile));
                }
            }
            #endregion
        }

        /// <summary>
        /// 폴더안에 해당 EmpSeq의 이미지를 삭제한다.
        /// </summary>
        /// <param name="dir">폴더경로</param>
        /// <param name="empSeq">empSeq</param>
        private void DeleteOldPrfImg(string dir, string empSeq) {
            // The pattern needs an underscore right after the seq: for "12", "12_a.png" is deleted
            // but "123_a.png" is not. Enumerating a folder that does not exist throws
            // DirectoryNotFoundException.
            foreach (var path in Directory.EnumerateFiles(dir, empSeq + "_*.*")) {
                File.Delete(path);
            }
        }

        /// <summary>
        /// 원격에 이미지 파일이 있는지 확인
        /// </summary>
        private bool HasWebFile(string path) {
            try {
                // A HEAD request fetches only headers; the proxy is bypassed and the session
                // cookies are sent so the request carries the logged-in session.
                HttpWebRequest request = HttpWebRequest.Create(path) as HttpWebRequest;
                request.Proxy = null;
                request.Method = "HEAD";
                CookieContainer cookieContainer;
                cookieContainer = new CookieContainer();
                if (UserInfo.SeesionCookies != null) {
                    foreach (Cookie cookie in UserInfo.SeesionCookies) {
                        cookieContainer.Add(cookie);
                    }
                }
                request.CookieContainer = cookieContainer;

                WebResponse response = request.GetResponse();
                long len = response.ContentLength;
                response.Close();
                // True only for a positive length; a response without a Content-Length reports -1
                // and counts as missing. GetResponse throws for error statuses such as 404, which
                // the catch turns into false after logging.
                return len > 0;
            }
            catch (Exception e) {
                Common.WriteErrorLog("GetMainPrfImgList(Default)", path, e);
                return false;
            }
        }

        #region <SenderImageSet>
        /// <summary>
        /// Cache for Dir, filled on first read.
        /// </summary>
        string m_dir;

        /// <summary>
        /// Reads sendEmpSeq, so that must be set first; an unknown sender or a missing profile path
        /// sets SenderImg to null.
        /// </summary>
        public void SetSenderPic() {
            var emp = CysaRex.Info.UserInfo.OrgEmpList.Where(o => o.EmpSeq == sendEmpSeq).FirstOrDefault();
            string path = emp == null ? null : Common.GetPrfImg(emp.PicFileId, emp.EmpSeq);
            SenderImg = path == null ? null : Common.ToImage(ImgCachedInfo.GetCachedImg(path, ImgCachedInfo.Type.Profile));
        }
        #endregion

        #region <collectYn>
        string _collectYn;
        public string collectYn {
            get { return _collectYn; }
            set {
                // Null or empty becomes "N", so after Clone the flag reads "N" even when the
                // source never had one set.
                if (string.IsNullOrEmpty(value)) {
                    value = "N";
                }
                _collectYn = value;
                SetPropertyChanged("collectYn");
            }
        }
        #endregion

        #region <collectCallYn>
        string _collectCallYn;
        public string collectCallYn {
            get { return _collectCallYn; }
            set {
                if (string.IsNullOrEmpty(value)) {
                    value = "N";
                }
                _collectCallYn = value;
                SetPropertyChanged("collectCallYn");
            }
        }
        #endregion

        #region <MemCnt>
        int m_memCnt = 1;
        public int MemCnt {
            get { return m_memCnt; }
            set {
                // Zero and negatives are stored as 1, e.g. -3 reads back as 1.
                m_memCnt = value <= 0 ? 1 : value;
                SetPropertyChanged("MemCnt");
            }
        }
        #endregion

        #region <RecvEmpInfo>
        List<RecvEmpInfo> m_recvEmpSeqCollection;
        /// <summary>
        /// Created lazily, so the getter never returns null; assigning null only makes the next
        /// read create a new empty list.
        /// </summary>
        public List<RecvEmpInfo> recvEmpSeqCollection {
            get {
                if (m_recvEmpSeqCollection == null) { m_recvEmpSeqCollection = new List<RecvEmpInfo>(); }
                return m_recvEmpSeqCollection;
            }
            set {
                m_recvEmpSeqCollection = value;
            }
        }
        #endregion

        #region <FileInfoCollection>
        ObservableCollection<Service.ResponseService.FileInfo> m_fileInfoCollection;
        /// <summary>
        /// Same lazy rule as recvEmpSeqCollection; ClearVal and Clone read it without a null check.
        /// </summary>
        public ObservableCollection<Service.ResponseService.FileInfo> fileInfoCollection {
            get {
                if (m_fileInfoCollection == null) { m_fileInfoCollection = new ObservableCollection<Service.ResponseService.FileInfo>(); }
                return m_fileInfoCollection;
            }
            set {
                m_fileInfoCollection = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// One receiver picture slot: Value holds the employee seq and Image its profile picture, each
    /// raising PropertyChanged so slot bindings refresh in place.
    /// </summary>
    public class ReceiverPics : INotifyPropertyChanged {

        public event PropertyChangedEventHandler PropertyChanged;
        void SetPropertyChanged(string _name) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(_name));
            }
        }

        #region <Value>
        private string _Value;
        public string Value {
            get { return _Value; }
            set {
                _Value = value;
                SetPropertyChanged("Value");
            }
        }
        #endregion

        #region <Image>
        BitmapImage _image;
        public BitmapImage Image {
            get { return _image; }
            set {
                _image = value;
                SetPropertyChanged("Image");
            }
        }
        #endregion
    }
}
