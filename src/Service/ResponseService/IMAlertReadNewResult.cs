/*
 * Response whose result carries an array of alert ID strings.
 */
using System.Web;
using System.Xml.Serialization;

namespace CysaRex.Service.ResponseService
{
  public class AlertReadNewResponse : CommonResponse
  {
    public AlertReadNewResult result { get; set; }
  }

  public class AlertReadNewResult
  {
    public string[] alertIds { get; set; }
  }
}
