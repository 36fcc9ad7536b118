/*
 * Response whose result holds one integer, alertCnt, alongside the inherited CommonResponse
 * fields.
 */
using System.Web;
using System.Xml.Serialization;

namespace CysaRex.Service.ResponseService
{
  public class AlertCountResponse : CommonResponse
  {
    public AlertCountResult result { get; set; }
  }

  public class AlertCountResult
  {
    public int alertCnt { get; set; }
  }
}
