/*
 * Plain property containers with no logic. MA001 holds title, sender name and email, content,
 * mailSeq, fileId and fileList, plus an array of MA001Rcver entries. Each MA001Rcver carries a
 * name, email, empSeq, uid, paramStr and boxSeq.
 */
namespace CysaRex.ObjData
{
    public class MA001
    {
        public string title { get; set; }
        public string sendName { get; set; }
        public string sendEmail { get; set; }
        public string fileId { get; set; }
        public string mailSeq { get; set; }
        public MA001Rcver[] recvList { get; set; }
        public string content { get; set; }
        public object fileList { get; set; }
    }

    public class MA001Rcver
    {
        public string empName { get; set; }
        public string email { get; set; }
        public string empSeq { get; set; }
        public string uid { get; set; }
        public string paramStr { get; set; }
        public string boxSeq { get; set; }
    }
}
