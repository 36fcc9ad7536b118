/*
 * Response whose result carries a list of AlertNew items plus a timeStamp and a moreYn flag, both
 * kept as raw strings.
 */
using System.Collections.Generic;
using System.Web;
using System.Xml.Serialization;

namespace CysaRex.Service.ResponseService
{
  public class AlertListNewResponse : CommonResponse
  {
    public AlertListNewResult result { get; set; }
  }

  public class AlertListNewResult
  {
    public List<ObjData.AlertNew> alertList { get; set; }
    public string timeStamp { set; get; }
    public string moreYn { set; get; }
  }
}
