/*
 * Response types for client presence: the result lists ClientInfoObj entries, and
 * ClientStateUpdateObj holds a connect/type/value triple. ClientInfoObj.State normalizes the
 * incoming state code in its setter.
 */
using System.Collections.Generic;
using System.Web;
using System.Xml.Serialization;
using System.ComponentModel;
using CysaRex.Win_PostBox.Control;

namespace CysaRex.Service.ResponseService
{
  public class ClientInfoListResponse : CommonResponse
  {
    public ClientInfoListResult result { set; get; }
  }

  public class ClientInfoObj
  {
    public string EmpSeq { get; set; }
    public string Connect { get; set; }
    private string m_state = null;
    public string State
    {
      get
      {
        return m_state;
      }
      // Null or empty becomes the offline code, and the easy state is stored as online; any other
      // value is kept unchanged. int.Parse throws on non-numeric text.
      set
      {
        if (!string.IsNullOrEmpty(value))
        {
          if (int.Parse(value) == (int)USER_STATE.STATE_EASY)
          {
            m_state = ((int)USER_STATE.STATE_ONLINE).ToString();
          }
          else
          {
            m_state = value;
          }
        }
        else
        {
          m_state = ((int)USER_STATE.STATE_OFFLINE).ToString();
        }
      }
    }
    /// <summary>
    /// The attribute is metadata only, so stateMsg still starts as null.
    /// </summary>
    [DefaultValue("")]
    public string stateMsg { set; get; }
  }

  public class ClientInfoListResult
  {
    public List<ClientInfoObj> ClientInfoList { get; set; }
  }

  public class ClientStateUpdateObj
  {
    public string connect { set; get; }
    public string type { set; get; }
    public string value { set; get; }
  }
}
