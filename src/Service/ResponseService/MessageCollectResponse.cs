/*
 * Response type that adds only an untyped result object to CommonResponse.
 */
using System.Web;
using System.Xml.Serialization;

namespace CysaRex.Service.ResponseService
{
  public class MessageCollectResponse : CommonResponse
  {
    public object result { get; set; }
  }
}
