using CysaRex.Win_PostBox.Control;

namespace CysaRex.Win_Add.Control
{
    /// <summary>
    /// One picked member: a user (InfoType "u", InfoSeq the empSeq) or, for posts, a company,
    /// division or department ("c", "b", "d", InfoSeq its key).
    /// </summary>
    public class MemberInfo
    {
        public string InfoType { get; set; }
        public string InfoSeq { get; set; }
        public string InfoNm { get; set; }
        public string PosNm { get; set; }
        public USER_STATE UserState { get; set; }
    }
}
