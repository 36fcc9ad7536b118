/*
 * Small holder types: the three IDs of a mention recipient, a chat request descriptor whose
 * constructor decides its kind, and a comparer that treats employees as equal when their
 * MainCompSeq matches.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using CysaRex.Info;
using CysaRex.Service;
using NLog;

namespace CysaRex.ObjData
{
    /// <summary>
    /// Three string IDs, none set by default.
    /// </summary>
    public class RecvMentionEmpObj
    {
        public String compSeq { get; set; }
        public String deptSeq { get; set; }
        public String empSeq { get; set; }
    }
    #region Instance class
    #region "ChatEvent 채팅와 텐트 보관 클래스"
    /// <summary>
    /// Each constructor sets Type and only the fields that kind uses; the rest stay null.
    /// </summary>
    public class ChatEvent
    {
        public enum EventType
        {
            UpdateChat = 0,
            SendChat = 1,
            ReadChat = 2
        }

        public EventType Type { get; set; }
        public Service.ResponseService.ChatSendInfo SendInfo { get; set; }
        public String Timestamp { get; set; }
        public String ToTimestamp { get; set; }
        public String FromTimestamp { get; set; }
        public String EmpSeq { get; set; }
        public String PageSize { get; set; }

        /// <summary>
        /// Defaults to an update for one item from timestamp "0".
        /// </summary>
        public ChatEvent()
        {
            this.Type = EventType.UpdateChat;
            this.SendInfo = null;
            this.Timestamp = "0";
            this.PageSize = "1";
        }

        public ChatEvent(String pageSize)
        {
            this.Type = EventType.UpdateChat;
            this.SendInfo = null;
            this.Timestamp = "0";
            this.PageSize = pageSize;
        }

        /// <summary>
        /// PageSize is left null for a send.
        /// </summary>
        public ChatEvent(Service.ResponseService.ChatSendInfo info)
        {
            this.Type = EventType.SendChat;
            this.SendInfo = info;
            this.Timestamp = "0";
        }

        /// <summary>
        /// A read carries no SendInfo and no PageSize.
        /// </summary>
        public ChatEvent(String empSeq, String toTimeStamp, String fromTimeStamp, String timestamp)
        {
            this.Type = EventType.ReadChat;
            this.EmpSeq = empSeq;
            this.ToTimestamp = toTimeStamp;
            this.FromTimestamp = fromTimeStamp;
            this.Timestamp = timestamp;
        }

    }
    #endregion

    #region "중혹 처리용 중간재단 클래스"
    /// <summary>
    /// Equality ignores every field except MainCompSeq. Used with a set-based operation such as
    /// Distinct, it keeps one employee per MainCompSeq.
    /// </summary>
    class EqualityParityByMainComp : IEqualityComparer<DB.Org.Emp>
    {
        public bool Equals(DB.Org.Emp x, DB.Org.Emp y)
        {
            return x.MainCompSeq == y.MainCompSeq;
        }

        public int GetHashCode(DB.Org.Emp obj)
        {
            if (obj == null)
                return 0;

            // Only MainCompSeq goes into the hash, so two employees that Equals calls equal
            // always get the same hash.
            return obj.MainCompSeq.GetHashCode();
        }
    }
    #endregion

    #endregion
}
