namespace CysaRex.Win_Chat
{
    /// <summary>
    /// A chat room's type; the number is the server's roomType ("1" one to one, "2" group,
    /// "3" project, "4" system, "5" secret one to one, "6" secret group). The other names are the
    /// ones the windows use for the same types.
    /// </summary>
    public enum RoomType
    {
        OneOnOne = 1,
        Group = 2,
        Project = 3,
        System = 4,
        OneOnOneSecret = 5,
        MultiSecret = 6,

        Single = OneOnOne,
        ONE_TO_ONE = OneOnOne,
        Multi = Group,
        MultiRoom = Group,
        Multiple = Group,
        Normal = Group,
        Provisional = Group,
        MULTI_TO_ONE = Group,
        SecretOne = OneOnOneSecret,
        SecretSingle = OneOnOneSecret,
        ONE_TO_ONE_SEGRET = OneOnOneSecret,
        SecretGroup = MultiSecret,
        SecretMultiple = MultiSecret,
        MULTI_TO_ONE_SECRET = MultiSecret,
    }
}
