/*
 * Holds a group id and its members; ContainsId compares an id only against the group id.
 */
using CysaRex.Service.ResponseService;
using System.Collections.Generic;

namespace CysaRex.Service.RequestService.RequestParam
{
  public class DelMyGroup
  {
    public string myGroupId { get; set; }

    public List<Member> members { get; set; }

    public bool ContainsId(string Id)
    {
      return this.myGroupId == Id;
    }
  }
}
