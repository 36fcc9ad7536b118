/*
 * Holds room id, chat id, timestamp, systemYn and prjName alongside the multilingual Content
 * defined in MsgTypeData.cs.
 */
namespace CysaRex.ObjData
{
    public class TalkTypeData
    {
        public Content content { get; set; }
        public string roomId { get; set; }
        public string timeStamp { get; set; }
        public string systemYn { get; set; }
        public string chatId { get; set; }
        public string prjName { get; set; }
    }
}
