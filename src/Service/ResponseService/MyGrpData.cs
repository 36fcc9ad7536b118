using System.Collections.Generic;
using CysaRex.DB.Org;

namespace CysaRex.Service.ResponseService
{
    /// <summary>A personal group kept in UserInfo.MyGrpList, with its members from the org chart.</summary>
    public class MyGrpData
    {
        public string myGrpId { get; set; }
        public string myGrpName { get; set; }
        public List<Emp> empList { get; set; }
    }
}
