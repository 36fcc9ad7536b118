/*
 * Binds a list of room notices with a moreYn flag. Each RoomNoticeInfo derives display data as it
 * is filled. timeStamp turns epoch milliseconds into local-time text and keeps the raw number in
 * SortTimeStamp. empSeq looks the author up in UserInfo.OrgEmpList to build EmpName. Only empSeq,
 * note and noticeYn raise PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CysaRex.Info;
using CysaRex.DB;
using CysaRex.DB.Org;

namespace CysaRex.Service.ResponseService
{
    public class RoomNoticeListResponse : CommonResponse
    {
        public RoomNoticeListResult result { get; set; }
    }
    public class RoomNoticeListResult
    {
        public List<RoomNoticeInfo> noticeList { get; set; }
        public string moreYn { get; set; }
    }
    public class RoomNoticeInfo : INotifyPropertyChanged
    {
        /// <summary>
        /// Filled by the empSeq setter. A direct assignment raises no notification and is replaced
        /// on the next empSeq assignment.
        /// </summary>
        public string EmpName { get; set; }

        private string _timeStamp;
        public string timeStamp
        {
            get => _timeStamp;
            set
            {
                // Null or empty gives 0, which formats as the epoch start in local time.
                // Non-numeric text throws from long.Parse.
                SortTimeStamp = string.IsNullOrEmpty(value) ? 0 : long.Parse(value);
                DateTime date = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                // The value is in milliseconds and integer division drops the remainder, so "1700"
                // becomes 1 second after the epoch.
                date = date.AddSeconds(SortTimeStamp / 1000);
                DateTime localDateTime = date.ToLocalTime();
                // The field keeps only the text formatted with the resource format string, so the
                // getter returns formatted text rather than the raw number. This setter raises no
                // notification.
                _timeStamp = localDateTime.ToString(Properties.Resources.TimeLocale_ChatList_Date);
            }
        }
        public long SortTimeStamp { get; set; }
        public string noticeId { get; set; }

        private string _empSeq;
        public string empSeq
        {
            get => _empSeq;
            set
            {
                _empSeq = value;
                // Takes the first employee whose EmpSeq matches. If UserInfo.OrgEmpList is empty,
                // every author becomes "Unknown User".
                Emp emp = UserInfo.OrgEmpList.Where(e => e.EmpSeq == _empSeq).FirstOrDefault();
                // Name and duty are joined by one space, and EmpName is set before the empSeq
                // notification fires.
                if (emp != null) EmpName = string.Format("{0} {1}", emp.EmpName, emp.Duty);
                else EmpName = "Unknown User";
                setPropertyChanged("empSeq");
            }
        }

        private string _note = string.Empty;
        public string note
        {
            get => _note;
            set
            {
                _note = value;
                setPropertyChanged("note");
            }
        }

        private string _noticeYn = "N";
        public string noticeYn 
        {
            get => _noticeYn;
            set
            {
                _noticeYn = value;
                setPropertyChanged("noticeYn");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Public, unlike MessageInfo's private helper, so outside code can raise notifications for
        /// this item.
        /// </summary>
        public void setPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
