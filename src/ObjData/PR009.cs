/*
 * Has the same fields as PR006 plus parentReplySeq: workGbnCode, workSeq, prjSeq, roomId,
 * replySeq, createSeq, contents and workName.
 */
namespace CysaRex.ObjData
{
    public class PR009
    {
        public string workGbnCode { get; set; }
        public string workSeq { get; set; }
        public string roomId { get; set; }
        public string replySeq { get; set; }
        public string parentReplySeq { get; set; }
        public string createSeq { get; set; }
        public string contents { get; set; }
        public string prjSeq { get; set; }
        public string workName { get; set; }
    }
}
