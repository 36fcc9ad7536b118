/*
 * Holds project and work names and seqs with start and end dates, all as plain strings.
 */
namespace CysaRex.ObjData
{
    public class PR012
    {
        public string prjName { get; set; }
        public string prjSeq { get; set; }
        public string workName { get; set; }
        public string startDate { get; set; }
        public string endDate { get; set; }
        public string workSeq { get; set; }
    }
}
