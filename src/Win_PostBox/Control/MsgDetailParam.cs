/*
 * Carries a message-detail request's string and object parameters, read flag and cancellation
 * token as plain settable properties.
 */
using System.Collections.Generic;

namespace CysaRex.Win_PostBox.Control {
    public class MsgDetailParam
    {
        public Dictionary<string, string> ParamDic { get; set; }
        public Dictionary<string, object> ObjDic { get; set; }
        public string ReadYN { get; set; }
        public System.Threading.CancellationToken Token { get; set; }
    }
}
