/*
 * Response carrying the server's linkVersion number for the menu-link list.
 */
namespace CysaRex.Service.ResponseService
{
    public class MsgMenuVerResponse : CommonResponse
    {
        public MsgMenuVerResult result { get; set; }
    }

    public class MsgMenuVerResult
    {
        public int linkVersion { get; set; }
    }
}
