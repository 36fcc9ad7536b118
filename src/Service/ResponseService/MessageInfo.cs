/*
 * Holds one message as the response service delivers it and turns raw server values into what
 * bound WPF views show. The setters convert values as they are assigned: numeric timestamps and
 * yyyyMMddHHmmss dates become long sort keys, createDate becomes text in the login language, "Y"
 * flags become Visibility values, and reserve codes become localized labels. Of those reserve
 * codes, only reserveState keeps its raw value, in reserveStateCode. The notifying setters all go
 * through one private helper, some raise the event for a derived property instead of their own,
 * and the plain auto-properties raise nothing. IsDateConvert has to be set before createDate,
 * because createDate reads it only at assignment.
 */
using CysaRex.Info;
using System;
using System.ComponentModel;

namespace CysaRex.Service.ResponseService
{
    public class MessageInfo : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Raises PropertyChanged only when a handler is attached. Derived setters such as
        /// timeStamp, receiptYn and fileYn reach this helper only through the property they fill.
        /// </summary>
        private void SetPropertuChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(name));
            }
        }

        private string _collectYn;
        private string _collectCallYn;
        private string m_timeStamp;
        private long m_sortTimeStamp;
        private string m_createDate;
        private long m_reservSortDate;
        private string m_msgType;
        private string m_content;
        private string m_contentType;
        private string m_sendEmpNm;
        private string m_recvEmpNm;
        private string m_secuYn;
        private string m_receiptYn;
        private string m_readYn;
        private string m_fileYn;

        /// <summary>
        /// Defaults to true, so createDate reformats its input unless this is set to false first.
        /// </summary>
        private bool m_isDateConvert = true;

        public string collectYn
        {
            get => _collectYn;
            set
            {
                // A null or empty flag is stored as "N", so after any assignment the getter
                // returns a non-empty string.
                if (string.IsNullOrEmpty(value)) value = "N";
                _collectYn = value;
                SetPropertuChanged("collectYn");
            }
        }
        public string collectCallYn
        {
            get => _collectCallYn;
            set
            {
                if (string.IsNullOrEmpty(value)) value = "N";
                _collectCallYn = value;
                SetPropertuChanged("collectCallYn");
            }
        }

        public string timeStamp
        {
            get => m_timeStamp;
            set
            {
                m_timeStamp = value;
                // m_timeStamp is stored before long.Parse runs. A null or non-numeric value then
                // throws, leaving the new text in place and SortTimeStamp at its old value. Only
                // SortTimeStamp raises a change notification.
                SortTimeStamp = long.Parse(m_timeStamp);
            }
        }
        public long SortTimeStamp
        {
            get => m_sortTimeStamp;
            set
            {
                m_sortTimeStamp = value;
                SetPropertuChanged("SortTimeStamp");
            }
        }
        public bool IsDateConvert 
        { 
            get => m_isDateConvert;
            set { m_isDateConvert = value; }
        }

        public string createDate
        {
            get => m_createDate;
            set
            {
                // The flag is read only at assignment time, so toggling it later does not reformat
                // a value already stored.
                if (IsDateConvert)
                {
                    // The raw yyyyMMddHHmmss number becomes the sort key, and null or empty gives
                    // 0. For the four language codes below, ParseExact then throws on that empty
                    // input.
                    ReservSortDate = string.IsNullOrEmpty(value) ? 0 : long.Parse(value);
                    // Only "en", "kr", "cn" and "jp" write m_createDate. Any other code keeps the
                    // previous text, even though ReservSortDate has already been updated.
                    if (UserInfo.loginInfo.nativeLangCode == "en")
                    {
                        // English shows the month abbreviation, then day, year and 24-hour time.
                        // The other three languages share a dotted year.month.day layout.
                        m_createDate = DateTime.ParseExact(value, "yyyyMMddHHmmss", null).ToString("MMM dd, yyyy HH:mm:ss", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                    }
                    else if (UserInfo.loginInfo.nativeLangCode == "kr")
                    {
                        m_createDate = DateTime.ParseExact(value, "yyyyMMddHHmmss", null).ToString("yyyy.MM.dd HH:mm:ss", System.Globalization.CultureInfo.CreateSpecificCulture("ko-KR"));
                    }
                    else if (UserInfo.loginInfo.nativeLangCode == "cn")
                    {
                        m_createDate = DateTime.ParseExact(value, "yyyyMMddHHmmss", null).ToString("yyyy.MM.dd HH:mm:ss", System.Globalization.CultureInfo.CreateSpecificCulture("zh-CN"));
                    }
                    else if (UserInfo.loginInfo.nativeLangCode == "jp")
                    {
                        m_createDate = DateTime.ParseExact(value, "yyyyMMddHHmmss", null).ToString("yyyy.MM.dd HH:mm:ss", System.Globalization.CultureInfo.CreateSpecificCulture("ja-JP"));
                    }
                }
                else
                {
                    // Without conversion the text is stored as given, and ReservSortDate is not
                    // touched.
                    m_createDate = value;
                }
                SetPropertuChanged("createDate");
            }
        }
        public long ReservSortDate
        {
            get => m_reservSortDate;
            set
            {
                m_reservSortDate = value;
            }
        }
        public string msgId { get; set; }

        public string msgType
        {
            get => m_msgType;
            set
            {
                m_msgType = value;
                SetPropertuChanged("msgType");
            }
        }
        /// <summary>
        /// Read from OptionInfo when the instance is created, so later changes to the option do not
        /// reach existing messages.
        /// </summary>
        private bool m_UseMsgUpload = OptionInfo.UseMsgUpload;
        public bool UseMsgUpload
        {
            get => m_UseMsgUpload;
        }

        public string content
        {
            get => m_content;
            set
            {
                // Only leading whitespace is removed, so trailing spaces and newlines stay. A null
                // value throws NullReferenceException from TrimStart.
                m_content = value.TrimStart();
                SetPropertuChanged("content");
            }
        }

        public string contentType
        {
            get => m_contentType;
            set
            {
                m_contentType = value;
                SetPropertuChanged("contentType");
            }
        }

        public string sendEmpSeq { get; set; }

        public string SendEmpNm
        {
            get => m_sendEmpNm;
            set
            {
                m_sendEmpNm = value;
                SetPropertuChanged("SendEmpNm");
            }
        }

        public string[] recvEmpSeq { get; set; }

        #region 회수
        /// <summary>The names the post box's withdrawal reads the same values under.</summary>
        public string senderEmpSeq { get => sendEmpSeq; set => sendEmpSeq = value; }
        /// <summary>
        /// Writing through this alias raises the SendEmpNm notification, not one named senderName.
        /// </summary>
        public string senderName { get => SendEmpNm; set => SendEmpNm = value; }
        public string sendUserName { get => SendEmpNm; }
        public string receiverName { get => RecvEmpNm; }
        /// <summary>"Y" when the logged-in user sent the note.</summary>
        public string sender { get => UserInfo.loginInfo != null && sendEmpSeq == UserInfo.loginInfo.empSeq ? "Y" : "N"; }

        /// <summary>"-1" once the note was withdrawn, and when.</summary>
        public string sendRetreat { get; set; }
        public string sendRetreatDt { get; set; }
        public string receiverBox { get; set; }
        public string retractType { get; set; }
        public string smsRetractYn { get; set; }
        public string contentYn { get; set; }
        public string receiver { get; set; }
        public string lastDate { get; set; }
        public string senderNameEng { get; set; }
        public string senderJobTitleCode { get; set; }
        public string senderJobTitleName { get; set; }
        public string senderJobTitleNameEng { get; set; }
        public string senderPositionCode { get; set; }
        public string senderPositionName { get; set; }
        public string senderPositionNameEng { get; set; }
        public string profileImagePath { get; set; }
        public string senderProfileFile { get; set; }
        public string senderProfileImagePath { get; set; }
        public string senderProfileImageFile { get; set; }
        public string photoFileName { get; set; }

        public object Clone()
        {
            // This is a shallow copy. The recvEmpSeq array is shared with the original, and the
            // PropertyChanged handler list is copied, so the original's subscribers are also
            // notified by the clone's setters.
            return MemberwiseClone();
        }
        #endregion

        public string RecvEmpNm
        {
            get => m_recvEmpNm;
            set
            {
                m_recvEmpNm = value;
                SetPropertuChanged("RecvEmpNm");
            }
        }

        public string secuYn
        {
            get => m_secuYn;
            set
            {
                m_secuYn = value;
                SetPropertuChanged("secuYn");
            }
        }

        public string receiptYn
        {
            get => m_receiptYn;
            set
            {
                m_receiptYn = value;
                // The comparison is exact, so only "Y" shows the marker, while "y", "N" or null
                // collapse it. The notification comes from IsReceipt, not receiptYn.
                IsReceipt = m_receiptYn == "Y" ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            }
        }

        private System.Windows.Visibility m_isReceipt = System.Windows.Visibility.Collapsed;
        public System.Windows.Visibility IsReceipt
        {
            get => m_isReceipt;
            set
            {
                m_isReceipt = value;
                SetPropertuChanged("IsReceipt");
            }
        }

        public string readYn
        {
            get => m_readYn;
            set
            {
                m_readYn = value;
                SetPropertuChanged("readYn");
            }
        }

        public string fileYn
        {
            get => m_fileYn;
            set
            {
                m_fileYn = value;
                IsFile = m_fileYn == "Y" ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// There is no initializer, so this holds Visibility.Visible, the enum's zero value, until
        /// fileYn is assigned. m_isReceipt, by contrast, starts Collapsed.
        /// </summary>
        private System.Windows.Visibility m_isFile;
        public System.Windows.Visibility IsFile
        {
            get => m_isFile;
            set
            {
                m_isFile = value;
                SetPropertuChanged("IsFile");
            }
        }

        public string reserveYn
        {
            get => m_reserveYn;
            set
            {
                m_reserveYn = value;
                // IsReserveMsg is computed from the raw code before m_reserveYn is overwritten
                // with display text. A null value throws at Equals, and IsReserveMsg itself raises
                // no notification.
                IsReserveMsg = m_reserveYn.Equals("Y");
                // The getter returns a localized label, not the code: "Y" gives the reserve label,
                // "C" the collection label, and anything else the general label.
                m_reserveYn = m_reserveYn.Equals("Y") ? Properties.Resources.PostMsg_Type_Reserve 
                    : m_reserveYn.Equals("C") ? Properties.Resources.MsgCollection_Collection : Properties.Resources.PostMsg_Type_General;
                SetPropertuChanged("reserveYn");
            }
        }
        private string m_reserveYn = "";
        [DefaultValue(false)]
        public bool IsReserveMsg { get; set; }

        private string m_reserveState = String.Empty;
        public string reserveState
        {
            get => m_reserveState;
            set
            {
                // The raw code goes to reserveStateCode, which raises its own notification, before
                // m_reserveState is replaced by a label. A null value throws at the Equals that
                // follows.
                reserveStateCode = m_reserveState = value;
                // "-1", "0", "1" and "2" map to the cancel, wait, complete and fail labels. For
                // example, "1" gives the complete label and sets IsReservedBoxItem to true. Any
                // other code, such as "5", gives "" and sets it to false.
                m_reserveState = m_reserveState.Equals("-1") ? Properties.Resources.ReservedMsg_State_Cancel
                    : m_reserveState.Equals("0") ? Properties.Resources.ReservedMsg_State_Wait
                        : m_reserveState.Equals("1") ? Properties.Resources.ReservedMsg_State_Complete
                            : m_reserveState.Equals("2") ? Properties.Resources.ReservedMsg_State_Fail : "";
                IsReservedBoxItem = !string.IsNullOrEmpty(m_reserveState);
                SetPropertuChanged("reserveState");
            }
        }
        [DefaultValue(false)]
        public bool IsReservedBoxItem { get; set; }

        private string m_stateCode = "";
        public string reserveStateCode
        {
            get => m_stateCode;
            set
            {
                m_stateCode = value;
                SetPropertuChanged("reserveStateCode");
            }
        }
    }
}
