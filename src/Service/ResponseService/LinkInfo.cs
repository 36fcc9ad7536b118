using System.Collections.Generic;

namespace CysaRex.Service.ResponseService
{
    /// <summary>
    /// What a link message points at: the module event (TALK, MESSAGE, MAIL...) and its data.
    /// </summary>
    public class LinkInfo
    {
        public string eventType { get; set; }
        public string eventSubType { get; set; }
        public string url { get; set; }
        public string viewType { get; set; }
        public Dictionary<string, object> data { get; set; }
    }

    /// <summary>How many member photos a room's icon shows.</summary>
    public enum UserPics
    {
        One,
        Two,
        Three,
        Four,
    }
}
