/*
 * Response to marking a message; its result returns the markYn flag and a timeStamp, both as
 * strings.
 */
namespace CysaRex.Service.ResponseService
{
    public class MessageMarkResponse : CommonResponse
    {
        public MessageMarkResult result { get; set; }
    }

    public class MessageMarkResult
    {
        public string markYn { get; set; }
        public string timeStamp { get; set; }
    }
}
