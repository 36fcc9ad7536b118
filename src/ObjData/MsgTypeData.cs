/*
 * Property containers that pair a message id, type, secuYn flag and timestamp with a Content
 * object. Content holds one string per language code: cn, jp, en and kr.
 */
namespace CysaRex.ObjData
{
    public class MsgTypeData
    {
        public Content content { get; set; }
        public string msgId { get; set; }
        public string msgType { get; set; }
        public string secuYn { get; set; }
        public string timeStamp { get; set; }
    }

    public class Content
    {
        public string cn { get; set; }
        public string jp { get; set; }
        public string en { get; set; }
        public string kr { get; set; }
    }
}
