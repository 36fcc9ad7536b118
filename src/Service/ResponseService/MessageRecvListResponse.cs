/*
 * Response listing message recipients, each with an empSeq and a readDate. Both are kept as
 * strings, so callers parse any dates themselves.
 */
using System.Collections.Generic;

namespace CysaRex.Service.ResponseService
{
    public class MessageRecvListResponse : CommonResponse
    {
        public MessageRecvListResult result { get; set; }
    }

    public class MessageRecvListResult
    {
        public List<RecvReadEmpInfo> recvList { get; set; }
    }

    public class RecvReadEmpInfo
    {
        public string empSeq { get; set; }
        public string readDate { get; set; }
    }
}
