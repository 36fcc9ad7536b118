/*
 * Holds workGbnCode, project seq and name, room id, replySeq, createSeq and contents, all as plain
 * strings.
 */
namespace CysaRex.ObjData
{
    public class PR005
    {
        public string workGbnCode { get; set; }
        public string prjSeq { get; set; }
        public string roomId { get; set; }
        public string replySeq { get; set; }
        public string createSeq { get; set; }
        public string contents { get; set; }
        public string prjName { get; set; }
    }
}
