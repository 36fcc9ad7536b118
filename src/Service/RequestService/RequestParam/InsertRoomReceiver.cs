/*
 * Identifies a room receiver by empSeq alone, so equality and hashing both depend only on that
 * value.
 */
using System;

namespace CysaRex.Service.RequestService.RequestParam
{
  public class InsertRoomReceiver : IEquatable<InsertRoomReceiver>
  {
    public string empSeq { get; set; }

    /// <summary>
    /// The same object matches at once; otherwise the empSeq strings are compared ordinally.
    /// </summary>
    public bool Equals(InsertRoomReceiver other)
    {
      if (other == null)
        return false;
      if (this == other)
        return true;
      return this.empSeq.Equals(other.empSeq);
    }

    public override int GetHashCode()
    {
      if (this.empSeq != null)
        return this.empSeq.GetHashCode();
      return 0;
    }
  }
}
