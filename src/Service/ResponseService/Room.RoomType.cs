namespace CysaRex.Service.ResponseService
{
    public partial class Room
    {
        /// <summary>
        /// The chat window types a room opened from a person (not yet created on the server) can
        /// have.
        /// </summary>
        public static class RoomType
        {
            public const Win_Chat.RoomType Chat = Win_Chat.RoomType.OneOnOne;
            public const Win_Chat.RoomType SecretChatRoom = Win_Chat.RoomType.OneOnOneSecret;
        }
    }
}
