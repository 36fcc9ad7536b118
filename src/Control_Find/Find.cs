/*
 * Holds two strings: assigning FindText raises PropertyChanged so bound listeners update, while
 * FindSeq raises no notification.
 */
using System.ComponentModel;

namespace CysaRex.Control_Find
{
    public class Find : INotifyPropertyChanged
    {
        private string m_strFindText;
        public event PropertyChangedEventHandler PropertyChanged = null;

        public string FindText
        {
            get { return m_strFindText; }
            set
            {
                m_strFindText = value;
                // Fires on every assignment, even an unchanged value, and is skipped when nobody
                // subscribed.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("FindText"));
                }
            }
        }
        public string FindSeq { get; set; }
    }
}
