/*
 * Holds a job under a project and work: their names and seqs, the job's start and end dates and
 * day count, ownerJobedEmpSeq and ownerJobedDutyCd, contents, status, progress rate and an untyped
 * file list.
 */
namespace CysaRex.ObjData
{
    public class PR013
    {
        public string prjSeq { get; set; }
        public string prjName { get; set; }
        public string workSeq { get; set; }
        public string workName { get; set; }
        public string jobName { get; set; }
        public string startDate { get; set; }
        public string endDate { get; set; }
        public string jobSeq { get; set; }
        public string jobDays { get; set; }
        public string ownerJobedEmpSeq { get; set; }
        public string ownerJobedDutyCd { get; set; }
        public string contents { get; set; }
        public string jobStatus { get; set; }
        public string processRate { get; set; }
        public object fileList { get; set; }
    }
}
