/*
 * Response to updating a room title, whose result stays an untyped object.
 */
namespace CysaRex.Service.ResponseService
{
    public class RoomTitleUpdateResponse : CommonResponse
    {
        public object result { get; set; }
    }
}
