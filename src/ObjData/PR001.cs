/*
 * Plain property container with no logic: project room id, name and seq, start and end dates, day
 * count, pmEmpSeq, pmPositionCd, importance, remark, status, progress rate and an untyped file
 * list.
 */
namespace CysaRex.ObjData
{
    public class PR001
    {
        public string roomId { get; set; }
        public string prjName { get; set; }
        public string prjSeq { get; set; }
        public string startDate { get; set; }
        public string endDate { get; set; }
        public string prjDays { get; set; }
        public string pmEmpSeq { get; set; }
        public string pmPositionCd { get; set; }
        public string importDegree { get; set; }
        public string dcRmk { get; set; }
        public string prjStatus { get; set; }
        public string processRate { get; set; }
        public object fileList { get; set; }
    }
}
