/*
 * Response wrapper whose result holds a MainCountResult, alongside the common result fields.
 */
namespace CysaRex.Service.ResponseService
{
    public class MainCountResponse : CommonResponse
    {
        public MainCountResult result { get; set; }
    }
}
