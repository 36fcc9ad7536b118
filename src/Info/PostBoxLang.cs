/*
 * Bindable holder for a single SEND_USER string that raises PropertyChanged with that property's
 * name whenever the property is set.
 */
using CysaRex.Service;
using System.ComponentModel;
using CysaRex.Service.ResponseService;

namespace CysaRex.Info
{
    public class PostBoxLang : INotifyPropertyChanged
    {
        private string m_sendUser;

        public event PropertyChangedEventHandler PropertyChanged;
        private void SetPropertyChanged(string _name)
        {
            // The event is raised only when at least one handler is attached.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(_name));
            }
        }


        public string SEND_USER
        {
            get
            {
                return m_sendUser;
            }
            set
            {
                m_sendUser = value;
                // Raised even when the value is unchanged.
                SetPropertyChanged("SEND_USER");
            }
        }


    }
}
