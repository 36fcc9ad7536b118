/*
 * Holds a room's id and type as plain strings.
 */
namespace CysaRex.Service.RequestService.RequestParam
{
  public class ExitRoomInfo
  {
    public string roomId { get; set; }

    public string roomType { get; set; }
  }
}
