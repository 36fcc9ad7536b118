/*
 * Holds a work record within a project: project name and seq, work name and seq, start and end
 * dates, day count, ownerEmpSeq, contents, status, progress rate and an untyped file list.
 */
namespace CysaRex.ObjData
{
    public class PR011
    {
        public string prjName { get; set; }
        public string prjSeq { get; set; }
        public string workName { get; set; }
        public string startDate { get; set; }
        public string endDate { get; set; }
        public string workSeq { get; set; }
        public string workDays { get; set; }
        public string ownerEmpSeq { get; set; }
        public string contents { get; set; }
        public string workStatus { get; set; }
        public string processRate { get; set; }
        public object fileList { get; set; }
    }
}
