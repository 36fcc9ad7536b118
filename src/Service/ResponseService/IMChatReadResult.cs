/*
 * Response whose result carries one timeStamp string, which is left unparsed here.
 */
using System.Web;
using System.Xml.Serialization;

namespace CysaRex.Service.ResponseService
{
  public class ChatReadResponse : CommonResponse
  {
    public ChatReadResult result { get; set; }
  }

  public class ChatReadResult
  {
    public string timeStamp { set; get; }
  }
}
