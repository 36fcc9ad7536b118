/*
 * Empty response type; all of its fields come from CommonResponse.
 */
using System.Web;
using System.Xml.Serialization;

namespace CysaRex.Service.ResponseService
{
  public class AllChatClearResponse : CommonResponse
  {

  }
}
