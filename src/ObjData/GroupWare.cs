/*
 * A request body of three string IDs wrapped in QRData, and a response whose result carries a code
 * and a message.
 */
using System;

namespace CysaRex.ObjData
{
    public class QRData
    {
        /// <summary>
        /// Created with the object, so the constructor can fill it directly. As a public field it
        /// can still be replaced, including with null.
        /// </summary>
        public BodyData body = new BodyData();
        public QRData(String groupSeq, String seq, String empSeq)
        {
            body.groupSeq = groupSeq;
            body.seq = seq;
            body.empSeq = empSeq;
        }
    }

    public class BodyData
    {
        public String groupSeq { get; set; }
        public String seq { get; set; }
        public String empSeq { get; set; }
    }

    public class QRResponse
    {
        public ResData result { get; set; }
    }

    public class ResData
    {
        public String resultCode { get; set; }
        public String resultMessage { get; set; }
    }
}
