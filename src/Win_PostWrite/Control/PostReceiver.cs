/*
 * Holds one post receiver's sequence, type, name and state for data binding. InfoType, InfoNm and
 * UserState raise PropertyChanged on every assignment, even when the value is unchanged, while
 * InfoSeq does not notify.
 */
using CysaRex.Win_PostBox.Control;
using System.ComponentModel;

namespace CysaRex.Win_PostWrite.Control
{
    public class PostReceiver : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private string m_infoNm;
        private USER_STATE m_userState;

        /// <summary>
        /// Starts as "u" until InfoType is assigned.
        /// </summary>
        private string m_infoType = "u";

        /// <summary>
        /// Notifies listeners with the property name, and is skipped when nothing is subscribed.
        /// </summary>
        private void SetPropertyChange(string _name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(_name));
            }
        }


        public string InfoSeq { get; set; }
        public string InfoType
        {
            get
            {
                return m_infoType;
            }
            set
            {
                m_infoType = value;
                SetPropertyChange("InfoType");
            }
        }
        public string InfoNm
        {
            get
            {
                return m_infoNm;
            }
            set
            {
                m_infoNm = value;
                SetPropertyChange("InfoNm");
            }
        }
        public USER_STATE UserState
        {
            get
            {
                return m_userState;
            }
            set
            {
                m_userState = value;
                SetPropertyChange("UserState");
            }
        }
    }
}
