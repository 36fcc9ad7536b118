/*
 * Response whose result pairs a collectType string with a list of chat entries; each entry holds a
 * chatId and a delYn flag as raw strings.
 */
using System.Collections.Generic;
using System.Web;
using System.Xml.Serialization;

namespace CysaRex.Service.ResponseService
{
  public class ChatMessageCollectResponse : CommonResponse
  {
    public ChatCollectResult result { get; set; }
  }

  public class ChatCollectResult
  {
    public List<ChatCollect> chatList { set; get; }
    public string collectType { set; get; }
  }

  public class ChatCollect
  {
    public string chatId { get; set; }
    public string delYn { get; set; }
  }
}
