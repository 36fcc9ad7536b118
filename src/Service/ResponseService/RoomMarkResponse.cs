/*
 * Response to the room mark call, whose result stays an untyped object.
 */
namespace CysaRex.Service.ResponseService
{
    public class RoomMarkResponse : CommonResponse
    {
        public object result { get; set; }
    }
}
