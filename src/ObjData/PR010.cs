/*
 * Has the same fields as PR007 plus parentReplySeq: project, work and job seqs, room id, reply,
 * parent reply and createSeq, contents and jobName.
 */
namespace CysaRex.ObjData
{
    public class PR010
    {
        public string workGbnCode { get; set; }
        public string prjSeq { get; set; }
        public string workSeq { get; set; }
        public string jobSeq { get; set; }
        public string roomId { get; set; }
        public string replySeq { get; set; }
        public string parentReplySeq { get; set; }
        public string createSeq { get; set; }
        public string contents { get; set; }
        public string jobName { get; set; }
    }
}
