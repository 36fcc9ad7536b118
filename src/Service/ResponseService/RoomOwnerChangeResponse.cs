/*
 * Response to changing a room's owner, whose result stays an untyped object.
 */
namespace CysaRex.Service.ResponseService
{
    public class RoomOwnerChangeResponse : CommonResponse
    {
        public object result { get; set; }
    }
}
