/*
 * Holds the settings of one search request as plain settable properties, with one helper that
 * classifies the request by its kind code.
 */
using System;
using System.ComponentModel;

namespace CysaRex.Control_Find
{
    public class PostFindInfo
    {
        public bool IsSearchResignEmp { get; set; }
        public string SearchType { get; set; }
        public string SearchKind { get; set; }
        public string SearchWord { get; set; }
        public string ReqType { get; set; }
        public string TimeStamp { get; set; }
        public bool IsMqttRecv { get; set; }

        public bool IsButtonTemplate()
        {
            // True only for kind codes "1" and "3"; any other code gives false, and a null
            // SearchKind throws here.
            if (SearchKind.Equals("1") || SearchKind.Equals("3"))
            {
                return true;
            }
            return false;
        }

        [DefaultValue(false)]
        public bool IsCalendarReq { get; set; } 
    }
}
