/*
 * Response to the room force-out call, whose result stays an untyped object.
 */
namespace CysaRex.Service.ResponseService
{
    public class RoomForceOutResponse : CommonResponse
    {
        public object result { get; set; }
    }
}
