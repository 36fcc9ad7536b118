/*
 * Holds a project seq, name and room id alongside old and new start and end dates, all as strings.
 */
namespace CysaRex.ObjData
{
    public class PR003
    {
        public string prjSeq { get; set; }
        public string prjName { get; set; }
        public string roomId { get; set; }
        public string startDate_old { get; set; }
        public string endDate_old { get; set; }
        public string startDate_new { get; set; }
        public string endDate_new { get; set; }
    }
}
