namespace CysaRex.Control_Find
{
    /// <summary>
    /// What the chat search looks in. The number is sent as searchKind; 5 and 6 answer with rooms.
    /// </summary>
    public enum FindItem
    {
        Content = 1,
        SendUser = 2,
        RecvUser = 3,
        FileName = 4,
        RoomName = 5,
        ProjectName = 6
    }
}
