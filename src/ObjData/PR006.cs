/*
 * Has the same fields as PR005 plus workSeq, with workName in place of prjName; no logic, strings
 * only.
 */
namespace CysaRex.ObjData
{
    public class PR006
    {
        public string workGbnCode { get; set; }
        public string prjSeq { get; set; }
        public string workSeq { get; set; }
        public string roomId { get; set; }
        public string replySeq { get; set; }
        public string createSeq { get; set; }
        public string contents { get; set; }
        public string workName { get; set; }
    }
}
