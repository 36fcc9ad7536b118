/*
 * Response to uploading an attachment, returning its fileId as a string.
 */
namespace CysaRex.Service.ResponseService
{
    public class AttachFileUploadResponse : CommonResponse
    {
        public AttachFilUploadResult result { get; set; }
    }

    public class AttachFilUploadResult
    {
        public string fileId { get; set; }
    }
}
