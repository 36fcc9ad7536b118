// Stand-in for the push client library's data classes (stubs/: the real library cannot be had).
// Each class holds the fields that the client reads from one push type; PushData.To...() fills
// them from the JSON "data" of the push message.
using System.Collections.Generic;

namespace BizboxA.PushMqtt.PushModel
{
    /// <summary>001: an alert (chat, post or other event) for the receivers it names.</summary>
    public class Notice
    {
        public string eventType { get; set; }
        public string eventSubType { get; set; }
        public string notiType { get; set; }
        public string url { get; set; }
        public string webActionType { get; set; }
        public NoticeSender sender { get; set; }
        public Dictionary<string, NoticeReceiver> receiver { get; set; }
        public Dictionary<string, object> title { get; set; }
        public Dictionary<string, string> content { get; set; }
        public Dictionary<string, object> data { get; set; }
        public Dictionary<string, string> setting { get; set; }
    }

    public class NoticeSender
    {
        public string empSeq { get; set; }
    }

    public class NoticeReceiver
    {
        public string lang { get; set; }
    }

    /// <summary>002: chats of a room read or deleted.</summary>
    public class CheckReadChat
    {
        public string subType { get; set; }
        public string roomId { get; set; }
        public string chatId { get; set; }
    }

    /// <summary>003: a room's chats changed.</summary>
    public class RefreshChatRoom
    {
        public string subType { get; set; }
        public string roomId { get; set; }
        public string chatId { get; set; }
        public string empSeq { get; set; }
        public string fromTimeStamp { get; set; }
        public string toTimeStamp { get; set; }
    }

    /// <summary>004: the room list changed (new room, invite, leave, owner, title, my alarm).</summary>
    public class RefreshChatRoomList
    {
        public string subType { get; set; }
        public string roomId { get; set; }
        public string roomType { get; set; }
        public string empSeq { get; set; }
        public string roomTitle { get; set; }
        public string roomAlarmYn { get; set; }
    }

    /// <summary>005: the unread counts changed.</summary>
    public class RefreshReadCount
    {
        public string eventType { get; set; }
    }

    /// <summary>006: a new post was received.</summary>
    public class CheckPostReceive
    {
        public string msgId { get; set; }
        public string empSeq { get; set; }
        public string timeStamp { get; set; }
    }

    /// <summary>007: several rooms changed at once.</summary>
    public class RefreshChatRooms
    {
        public string subType { get; set; }
        public string empSeq { get; set; }
        public string[] roomIds { get; set; }
    }

    /// <summary>008: a sent post was withdrawn.</summary>
    public class MsgWithDraw
    {
        public string msgId { get; set; }
    }

    /// <summary>200: the org chart changed.</summary>
    public class RefreshOrg
    {
        public string orgChartDt { get; set; }
        public string orgChartURL { get; set; }
        public string orgChartZipURL { get; set; }
        public string orgChartMessengerURL { get; set; }
        public string orgChartMessengerZipURL { get; set; }
    }

    /// <summary>300: a user's connection or state changed.</summary>
    public class UpdateUserState
    {
        public string empSeq { get; set; }
        public string connect { get; set; }
        public string state { get; set; }
        public string stateMsg { get; set; }
    }

    /// <summary>400: a new login token was issued.</summary>
    public class RefreshLoginToken
    {
        public string empSeq { get; set; }
        public string appType { get; set; }
        public string token { get; set; }
    }

    /// <summary>A room notice was added, changed, switched off or deleted.</summary>
    public class RoomNoticeInfo
    {
        public string roomId { get; set; }
        public string noticeId { get; set; }
        public string empSeq { get; set; }
        public string note { get; set; }
        public string noticeYn { get; set; }
        public string delYn { get; set; }
        public long timeStamp { get; set; }
    }
}
