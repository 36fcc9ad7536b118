/*
 * Data holder of per-category integer counts plus the orgChartURL, orgChartZipURL and orgChartDt
 * strings; it has no logic.
 */
namespace CysaRex.Service.ResponseService
{
    public class MainCountResult
    {
        public int normalCnt { get; set; }
        public int projectCnt { get; set; }
        public int talkMarkCnt { get; set; }
        public string orgChartURL { get; set; }
        public string orgChartZipURL { get; set; }
        public string orgChartDt { get; set; }
        public int mailCnt { get; set; }
        public int eApprovalCnt { get; set; }
        public int eApprovalRefCnt { get; set; }
        public int boardCnt { get; set; }
        /// <summary>
        /// CalendarCnt alone is capitalized; any mapping keyed on member names must match that
        /// casing.
        /// </summary>
        public int CalendarCnt { get; set; }
        public int faxCnt { get; set; }
        public int reportCnt { get; set; }

        public int alertCnt { get; set; }

        public int messageCnt { get; set; }
        public int mentionCnt { get; set; }
    }
}
