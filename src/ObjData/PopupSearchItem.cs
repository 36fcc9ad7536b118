/*
 * A bindable search result row that may wrap an employee or hold only text. It raises change
 * notices for its title and position flags, and its equality is based on employee sequence or
 * text.
 */
using System;
using System.ComponentModel;

namespace CysaRex.ObjData
{
    /// <summary>
    /// Search popup row. It compares by employee sequence, or by text when either row has no
    /// employee.
    /// </summary>
    public class PopupSearchItem : System.IEquatable<PopupSearchItem>, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Public, so code outside the class can raise a notice for any property name.
        /// </summary>
        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public DB.Org.Emp Emp { get; set; }

        public int FirstItemType { get; set; }

        /// <summary>
        /// DefaultValue only describes the default to designers and serializers; the false value
        /// itself comes from the field initializer.
        /// </summary>
        [DefaultValue(false)]
        public bool IsFirst { get { return this._isFirst; } set { this._isFirst = value; this.NotifyPropertyChanged("IsFirst"); } }
        public bool IsLast { get { return this._isLast; } set { this._isLast = value; this.NotifyPropertyChanged("IsLast"); } }
        /// <summary>
        /// IsSHistory, IsRecent, TextContent and Date change without raising PropertyChanged, so a
        /// bound view does not see later changes to them.
        /// </summary>
        public bool IsSHistory { get; set; }
        public String Title { get { return this._title; } set { this._title = value; this.NotifyPropertyChanged("Title"); } }
        public String ClearTitle { get { return this._clearTitle; } set { this._clearTitle = value; this.NotifyPropertyChanged("ClearTitle"); } }

        private String _title = "";
        private String _clearTitle = "";
        private bool _isFirst = false;
        private bool _isLast = false;

        private bool isRecent = false;
        public bool IsRecent
        {
            get
            {
                return this.isRecent;
            }
            set
            {
                this.isRecent = value;
            }
        }

        public String TextContent { get; set; }

        public DateTime Date { get; set; }

        public bool Equals(PopupSearchItem other)
        {
            if (other == null)
                return false;

            // The same reference is equal without any field being checked.
            if (this == other) return true;

            // When either row has no Emp, the rows are compared by text.
            if(other.Emp == null || this.Emp == null)
            {
                return String.Equals(this.TextContent, other.TextContent);
            }
            // When both rows have an Emp, they are equal if EmpSeq matches, whatever their text.
            return this.Emp.EmpSeq.Equals(other.Emp.EmpSeq);
        }

        public override int GetHashCode()
        {
            // Rows without an Emp all hash to 0, so rows that are equal by text share a hash. Rows
            // with an Emp hash like their EmpSeq, in line with the EmpSeq comparison in Equals.
            if (this.Emp != null)
            {
                return this.Emp.EmpSeq.GetHashCode();
            }
            return 0;
        }
    }
}
