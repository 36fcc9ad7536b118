/*
 * Holds a project seq and name with old and new importance values.
 */
namespace CysaRex.ObjData
{
    public class PR004
    {
        public string prjSeq { get; set; }
        public string prjName { get; set; }
        public string importance_old { get; set; }
        public string importance_new { get; set; }
    }
}
