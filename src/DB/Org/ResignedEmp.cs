/*
 * Serializable record of a resigned employee, compared by EmpSeq alone.
 */
using System;

namespace CysaRex.DB.Org
{
    [Serializable]
    public class ResignedEmp : DbInfo, IEquatable<ResignedEmp>
    {
        public string EmpSeq { get; set; }
        public string EmpName { get; set; }
        public string WorkStatus { get; set; }
        public string PathName { get; set; }
        public string JoinDay { get; set; }
        public string resignDay { get; set; }


        public bool Equals(ResignedEmp other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            // Other fields are ignored, so two records with the same EmpSeq are equal; this
            // instance's EmpSeq must not be null.
            return this.EmpSeq.Equals(other.EmpSeq);
        }
    }
}
