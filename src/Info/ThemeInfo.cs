using System.ComponentModel;

namespace CysaRex.Info
{
    /// <summary>
    /// 테마 정보
    /// </summary>
    public class ThemeInfo : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged only if someone is subscribed.
        /// </summary>
        private void SetPropertyChanged(string _name)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(_name));
            }
        }

        private SELECT_THEME m_theme;
        public SELECT_THEME Theme
        {
            get { return this.m_theme; }
            set
            {
                this.m_theme = value;
                this.SetPropertyChanged("Theme");
            }
        }
    }
    
}
