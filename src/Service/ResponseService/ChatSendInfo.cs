using System.Collections.Specialized;

namespace CysaRex.Service.ResponseService
{
    /// <summary>
    /// One message a chat room is about to send: text, emoticon, files to upload one by one, a
    /// ladder game result or a video talk invitation, with the draft row (SendChat) shown meanwhile.
    /// </summary>
    public class ChatSendInfo
    {
        public string RoomId { get; set; }
        public string ChatId { get; set; }
        public string Content { get; set; }
        public string ContentType { get; set; }
        public string EmoticonId { get; set; }
        public StringCollection FilePath { get; set; }
        public Chat SendChat { get; set; }
        public string LadderGameResult { get; set; }
        public string LadderGameName { get; set; }
        public string LadderGameType { get; set; }
        public string VTalkRoomId { get; set; }
    }
}
