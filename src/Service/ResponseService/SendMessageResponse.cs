/*
 * Response to sending a message, returning the new msgId as a string.
 */
namespace CysaRex.Service.ResponseService
{
    public class SendMessageResponse : CommonResponse
    {
        public SendMessageResult result { get; set; }
    }

    public class SendMessageResult
    {
        public string msgId { get; set; }
    }
}
