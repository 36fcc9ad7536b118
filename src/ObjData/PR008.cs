/*
 * Has the same fields as PR005 plus parentReplySeq: workGbnCode, prjSeq, roomId, replySeq,
 * createSeq, contents and prjName, all strings.
 */
namespace CysaRex.ObjData
{
    public class PR008
    {
        public string workGbnCode { get; set; }
        public string prjSeq { get; set; }
        public string roomId { get; set; }
        public string replySeq { get; set; }
        public string parentReplySeq { get; set; }
        public string createSeq { get; set; }
        public string contents { get; set; }
        public string prjName { get; set; }

    }
}
