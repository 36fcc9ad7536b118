/*
 * Response for a set of Chat entries. chatList is a public field, while moreYn is a property.
 */
using System.Collections.Generic;

namespace CysaRex.Service.ResponseService
{
    public class ChatListResponse : CommonResponse
    {
        public ChatListResult result { get; set; }
    }

    public class ChatListResult
    {
        public List<Chat> chatList;
        public string moreYn { get; set; }
    }
}
