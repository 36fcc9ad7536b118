/*
 * Response to deleting a room notice; it adds no fields beyond CommonResponse.
 */
namespace CysaRex.Service.ResponseService
{
    public class RoomNoticeDelResponse : CommonResponse
    {
    }
}
