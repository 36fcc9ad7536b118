/*
 * Response whose result holds one integer, alertCnt, alongside the inherited CommonResponse
 * fields.
 */
using System.Web;
using System.Xml.Serialization;

namespace CysaRex.Service.ResponseService
{
  public class AlertCntNewResponse : CommonResponse
  {
    public AlertCntNewResult result { get; set; }
  }

  public class AlertCntNewResult
  {
    public int alertCnt { get; set; }
  }
}
