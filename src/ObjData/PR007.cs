/*
 * Has the same fields as PR006 plus jobSeq, with jobName in place of workName, giving a project,
 * work and job seq chain.
 */
namespace CysaRex.ObjData
{
    public class PR007
    {
        public string workGbnCode { get; set; }
        public string prjSeq { get; set; }
        public string workSeq { get; set; }
        public string jobSeq { get; set; }
        public string roomId { get; set; }
        public string replySeq { get; set; }
        public string createSeq { get; set; }
        public string contents { get; set; }
        public string jobName { get; set; }
    }
}
