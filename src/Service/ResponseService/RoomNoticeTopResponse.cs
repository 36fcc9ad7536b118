/*
 * Response whose result is a single RoomNoticeInfo; RoomNoticeTopResult wraps one in a further
 * level.
 */
namespace CysaRex.Service.ResponseService
{
    public class RoomNoticeTopResponse : CommonResponse
    {
        public RoomNoticeInfo result { get; set; }
    }
    public class RoomNoticeTopResult
    {
        public RoomNoticeInfo result { get; set; }
    }
}
