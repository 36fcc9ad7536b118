namespace CysaRex.Service.ResponseService
{
    /// <summary>The parts of a note that a note sent about it takes over.</summary>
    public class MessageDetailInfo
    {
        public MessageDetailInfo(MessageInfo message)
        {
            msgId = message.msgId;
            contentType = message.contentType;
            secuYn = message.secuYn;
            content = message.content;
            recvEmpSeq = message.recvEmpSeq;
        }

        public string msgId { get; set; }
        public string contentType { get; set; }
        public string secuYn { get; set; }
        public string content { get; set; }
        public string[] recvEmpSeq { get; set; }
    }
}
