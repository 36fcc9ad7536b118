using System.Collections.Generic;

namespace CysaRex.Service.ResponseService
{
    public class AgentListResponse : CommonResponse
    {
        public Result result { get; set; }
    }

    /// <summary>
    /// The people who stand in for the user, each as the server describes them.
    /// </summary>
    public class Result
    {
        public List<Dictionary<string, string>> agentList { get; set; } = new List<Dictionary<string, string>>();
    }
}
