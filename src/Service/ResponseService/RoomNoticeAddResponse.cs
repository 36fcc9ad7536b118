/*
 * Response to adding a room notice, returning the new notice's noticeId.
 */
namespace CysaRex.Service.ResponseService
{
    public class RoomNoticeAddResponse : CommonResponse
    {
        public RoomNoticeAddResult result { get; set; }
    }

    public class RoomNoticeAddResult
    {
        public string noticeId { get; set; }
    }
}
