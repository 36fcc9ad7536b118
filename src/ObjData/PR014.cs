/*
 * Holds project, work and job names and seqs with start and end dates, plus untyped addList and
 * delList in the same shape as PR002.
 */
namespace CysaRex.ObjData
{
    public class PR014
    {
        public string prjSeq { get; set; }
        public string prjName { get; set; }
        public string workSeq { get; set; }
        public string workName { get; set; }
        public string jobName { get; set; }
        public string startDate { get; set; }
        public string endDate { get; set; }
        public object addList { get; set; }
        public object delList { get; set; }
        public string jobSeq { get; set; }
    }
}
