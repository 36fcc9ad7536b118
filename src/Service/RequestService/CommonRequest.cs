/*
 * Holds one request as a header map of string values and a body map of arbitrary objects, each a
 * settable property.
 */
using CysaRex;
using CysaRex.DB;
using CysaRex.Info;
using CysaRex.Service.ResponseService;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace CysaRex.Service.RequestService
{
    public class CommonRequest
    {
        public Dictionary<string, string> header { get; set; }

        public Dictionary<string, object> body { get; set; }
    }
}
