/*
 * Holds a project seq, name and room id with untyped addList and delList.
 */
namespace CysaRex.ObjData
{
    public class PR002
    {
        public string prjSeq { get; set; }
        public string prjName { get; set; }
        public string roomId { get; set; }
        public object addList { get; set; }
        public object delList { get; set; }
    }
}
