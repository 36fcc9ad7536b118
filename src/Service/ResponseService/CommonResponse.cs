/*
 * Abstract base for responses; requests check resultCode against ERROR.SUCCESS and report
 * resultMessage.
 */
namespace CysaRex.Service.ResponseService
{
    public abstract class CommonResponse
    {
        public string resultCode { get; set; }
        public string resultMessage { get; set; }
        public string resultMsg { get; set; }
        public string tId { get; set; }
    }
}
