namespace CysaRex.Win_PostBox.Control
{
    /// <summary>
    /// The post box a MsgListInfo lists; its number is the list request's searchType.
    /// </summary>
    public enum MsgTypeInfo
    {
        Total = 0,
        Send = 1,
        Recv = 2,
        Unread = 3,
        Favorite = 4,
        Reserv = 5
    }
}
