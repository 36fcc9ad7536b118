/*
 * Message list response; ConvertCollectMessage rewrites collected messages in place.
 */
using System.Collections.Generic;
using System.Web;

namespace CysaRex.Service.ResponseService
{
  public class MessageListResponse : CommonResponse
  {
    public MsgListResult result { get; set; }
  }

  public class MsgListResult
  {
    public string moreYn { get; set; }
    public List<MessageInfo> messageList { get; set; }

    /// <summary>
    /// Each message with collectYn "Y" gets reserveYn "C", and one with msgType "2" also gets its
    /// content replaced by the bracketed collected-message title. A null messageList throws.
    /// </summary>
    public void ConvertCollectMessage()
    {
      foreach (MessageInfo messageInfo in messageList)
      {
        if (messageInfo.collectYn == "Y")
        {
          messageInfo.reserveYn = "C";
          if (messageInfo.msgType == "2")
          {
            messageInfo.content = string.Format("<{0}>", Properties.Resources.MsgCollection_CollectedMessageTitle);
          }
        }
      }
    }
  }
}
