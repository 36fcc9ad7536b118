/*
 * Response to saving an attachment, returning its fileId as a string.
 */
namespace CysaRex.Service.ResponseService
{
    public class AttachFileSaveResponse : CommonResponse
    {
        public AttachFileSaveResult result { get; set; }
    }

    public class AttachFileSaveResult
    {
        public string fileId { get; set; }
    }
}
