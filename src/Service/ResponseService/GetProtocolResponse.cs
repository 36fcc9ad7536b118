/*
 * Describes the protocol query reply: GetProtocolResponse carries a GetProtocolResult holding a
 * list of protocol entries, each with an id, URL and name, plus app version data with a version,
 * URL and message.
 */
using System.Collections.Generic;

namespace CysaRex.Service.ResponseService
{
    public class GetProtocolResponse : CommonResponse
    {
        public GetProtocolResult result { get; set; }
    }
    public class GetProtocolResult
    {
        public List<Protocol> protocolList { get; set; }
        public AppVer appVer { get; set; }
    }
    public class Protocol
    {
        public string protocolId { get; set; }
        public string protocolUrl { get; set; }
        public string protocolNm { get; set; }
    }
    public class AppVer
    {
        public string ver { get; set; }
        public string url { get; set; }
        public string msg { get; set; }
    }
}
