/*
 * Holds a selected theme for binding and raises PropertyChanged with the name "Theme" on every
 * set, even when the new value equals the old one; nothing is raised while no handler is attached.
 */
using System.ComponentModel;

namespace CysaRex.Info
{
    public class BtnTheme : INotifyPropertyChanged
    {
        private SELECT_THEME m_theme;

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion


        private void SetPropertyChanged(string _name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(_name));
            }
        }

        public SELECT_THEME Theme
        {
            get { return m_theme; }
            set
            {
                m_theme = value;
                SetPropertyChanged("Theme");
            }
        }
    }
}
