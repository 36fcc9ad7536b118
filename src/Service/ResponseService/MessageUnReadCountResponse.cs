/*
 * Response carrying an unread-message count as a string, which callers must parse before doing
 * arithmetic.
 */
namespace CysaRex.Service.ResponseService
{
    public class MessageUnReadCountResponse : CommonResponse
    {
        public MessageUnReadCountResult result { get; set; }
    }

    public class MessageUnReadCountResult
    {
        public string count { get; set; }
    }
}
