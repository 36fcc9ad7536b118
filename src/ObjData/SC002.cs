/*
 * Has the same fields as SC001 without gbnCode: title, dates, place and contents, plus untyped
 * user, resource and file lists.
 */
namespace CysaRex.ObjData
{
    public class SC002
    {
        public string title { get; set; }
        public string startDate { get; set; }
        public string endDate { get; set; }
        public object schUserList { get; set; }
        public string schPlace { get; set; }
        public object resList { get; set; }
        public string contents { get; set; }
        public object fileList { get; set; }
    }
}
