/*
 * Binds a board-notice search result: a url string plus BoardNotice entries. Every BoardNotice
 * field is kept as text, including the paging values. Callers therefore parse currentPage and
 * totalPage before comparing them as numbers, since string comparison would put "10" before "9".
 */
using System.Collections.Generic;

namespace CysaRex.Service.ResponseService
{
    public class SearchMessengerNoticeListResponse : CommonResponse
    {
        public SearchMessengerNoticeListResult result { get; set; }
    }

    public class SearchMessengerNoticeListResult
    {
        public string url { get; set; }
        public List<BoardNotice> noticeList { get; set; }
    }

    public class BoardNotice
    {
        public string artNo { get; set; }
        public string art_title { get; set; }
        public string write_date { get; set; }
        public string is_new_yn { get; set; }
        public string readYn { get; set; }
        public string notice_yn { get; set; }
        public string add_file_yn { get; set; }
        public string mbr_name { get; set; }
        public string mobileReqDate { get; set; }
        public string currentPage { get; set; }
        public string totalPage { get; set; }
    }
}
