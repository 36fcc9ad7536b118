using System;

namespace CysaRex.DB
{
    public class SearchHistoryInfo : DbInfo
    {
        /// <summary>
        /// SearchType holds these values as int; new members must be appended so stored numbers
        /// keep their meaning.
        /// </summary>
        public enum SCHType
        {
            NONE = 0, TMA, TMS, TMR, TMC, TMF, TSC, TSS, TSR, TSF, TSN, TSPN, TOA, TON, TOD, TOB, TOM, TOI, TOP
        }

        /// <summary>
        /// DisplayType stores these as int, so the existing order must not change.
        /// </summary>
        public enum DSPType
        {
            NONE = 0, TMSG, TSAY, TSEND_MSG, TORG, TEMO             
        }


        public int DisplayType { set; get; } //통합메세징 berver 화면구분타입 1 : 메세지 2 : 말풍선
        public int SearchType { set; get; } // 영역툴바 선택타입
        public long Date { set; get; } //검색시간
        public int SelCnt { set; get; } //선텍영역 갯수
        public string Value { set; get; } //결과 값
        public string EmpSeq { set; get; } // 검색한 사번
        public string HashCode { set; get; } //검색문자의 hashcode
    }
}
