/*
 * Employee row: sequence key, a selection flag and a profile image path.
 */
using CysaRex.Service;

namespace CysaRex.DB.Org {
    public class EmpInfo : DbInfo { /** 직원 DB 정보 */
        // 사용자
        public string EmpSeq { get; set; }
        public bool UserChk { get; set; }
        public string profileImagePath { get; set; }
    }
}
