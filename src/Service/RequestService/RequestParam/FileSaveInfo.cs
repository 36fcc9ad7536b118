/*
 * Holds string properties describing a file to save: its ids, original name, extension and size.
 */
namespace CysaRex.Service.RequestService.RequestParam
{
  public class FileSaveInfo
  {
    public string fileId { get; set; }

    public string fileSn { get; set; }

    public string chatId { get; set; }

    public string originalFileName { get; set; }

    public string fileExtsn { get; set; }

    public string fileSize { get; set; }
  }
}
