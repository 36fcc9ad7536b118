/*
 * Models for server answers to chat calls: sending a chat, creating a room, and listing who has
 * read a chat. Each answer type extends CommonResponse and holds its data in a result property of
 * a matching Result type. Every value is kept as a string.
 */
namespace CysaRex.Service.ResponseService
{
    public class ChatSendResponse : CommonResponse
    {
        public ChatSendResult result { get; set; }
    }

    public class ChatSendResult
    {
        public string roomId { get; set; }
        public string chatId { get; set; }
        public string timestamp { get; set; }
    }

    public class InsertRoomResponse : CommonResponse
    {
        public InsertRoomResult result { get; set; }
    }

    public class InsertRoomResult
    {
        public string roomId { get; set; }
        public string roomAlarmYn { get; set; }
    }

    public class ChatReadUserListResponse : CommonResponse
    {
        public ChatReadUserListResult result { get; set; }
    }

    public class ChatReadUserListResult
    {
        public System.Collections.Generic.List<ReadUser> userList { get; set; }
    }

    /// <summary>A member who has read a chat, and when (dt).</summary>
    public class ReadUser
    {
        public string empSeq { get; set; }
        public string dt { get; set; }
    }
}
