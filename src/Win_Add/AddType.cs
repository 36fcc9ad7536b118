namespace CysaRex.Win_Add
{
    /// <summary>
    /// What the member picker picks for: chat members (a new room, an invitation, a forward), a
    /// post's receivers, or a message's receivers, for which picked departments are expanded
    /// into their employees.
    /// </summary>
    public enum AddType
    {
        Chat,
        Post,
        Message
    }
}
