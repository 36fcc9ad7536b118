/*
 * Holds title, start and end dates, gbnCode, place and contents as strings, with untyped lists for
 * users, files and resources.
 */
namespace CysaRex.ObjData
{
    public class SC001
    {
        public string title { get; set; }
        public string startDate { get; set; }
        public string endDate { get; set; }
        public string gbnCode { get; set; }
        public object schUserList { get; set; }
        public string schPlace { get; set; }
        public object fileList { get; set; }
        public object resList { get; set; }
        public string contents { get; set; }
    }
}
