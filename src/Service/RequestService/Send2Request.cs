using System.Collections.Generic;
using CysaRex.Service.ResponseService;

namespace CysaRex.Service.RequestService
{
    /// <summary>
    /// Sends a note to the receivers of the note in body["msgInfo"], with the text in
    /// body["editor_data"] and a link to that note, through SendMessageRequest (P247); the post box
    /// tells the receivers of a withdrawn note this way.
    /// </summary>
    public class Send2Request
    {
        public Dictionary<string, object> body { get; set; }

        public void sendMessage()
        {
            MessageDetailInfo info = body["msgInfo"] as MessageDetailInfo;
            Dictionary<string, string> param = new Dictionary<string, string>
            {
                { "content", body["editor_data"] as string },
                { "contentType", info.contentType },
                { "secuYn", info.secuYn },
                { "receiptYn", "N" },
                { "reserveDate", string.Empty },
                { "fileId", string.Empty },
                { "linkMsgId", info.msgId },
            };
            SendMessageRequest.SetSendMessage(param, new Dictionary<string, object> { { "recvEmpSeq", info.recvEmpSeq } });
        }
    }
}
