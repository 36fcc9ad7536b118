namespace CysaRex.Win_PostBox.Control
{
    /// <summary>
    /// A user's presence. The first six are the states a user picks (the state menu's tags "0" to
    /// "5", and the digit the server sends in ClientInfoObj.State).
    /// </summary>
    public enum USER_STATE
    {
        NONE = -1,
        LOGIN = 0,
        ABSENCE = 1,
        ANOTHER = 2,
        METTING = 3,
        CALL = 4,
        OUTSIDE = 5,
        AUTO_ABSENCE = 6,
        STATE_EASY = 7,
        LOGOFF = 8,
        OFFLINE = 9,

        STATE_ONLINE = LOGIN,
        STATE_OFFLINE = OFFLINE,
    }
}
