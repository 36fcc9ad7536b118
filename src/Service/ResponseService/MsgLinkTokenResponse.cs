/*
 * Response whose result pairs a linkSeq with an ssoToken, both kept as strings.
 */
namespace CysaRex.Service.ResponseService
{
    public class MsgLinkTokenResponse : CommonResponse
    {
        public MsgLinkTokenResult result { get; set; }
    }

    public class MsgLinkTokenResult
    {
        public string linkSeq { get; set; }
        public string ssoToken { get; set; }
    }
}
