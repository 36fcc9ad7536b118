using CysaRex.Service.ResponseService;

namespace CysaRex.Service.RequestService
{
    /// <summary>
    /// A sent note's withdrawal as the post box asks for it: the recall of protocol P511
    /// (MessageCollectRequest).
    /// </summary>
    public class MessagesRequest
    {
        public bool SetWithDrawn(MessageInfo message)
        {
            new MessageCollectRequest().RequestMessageCollect(message.msgId);
            return true;
        }
    }
}
