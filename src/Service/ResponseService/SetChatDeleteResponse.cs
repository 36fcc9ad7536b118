/*
 * Response to deleting chats, listing each chatId with a delYn flag string.
 */
using System.Collections.Generic;

namespace CysaRex.Service.ResponseService
{
    public class ChatDeleteResponse : CommonResponse
    {
        public ChatDeleteResult result { get; set; }

    }

    public class ChatDeleteResult
    {
        public List<ChatDelete> chatList { get; set; }
    }

    public class ChatDelete
    {
        public string chatId { get; set; }
        public string delYn { get; set; }
    }
}
