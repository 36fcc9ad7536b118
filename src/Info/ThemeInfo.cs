using System.ComponentModel;

namespace CysaRex.Info
{
    /// <summary>
    /// The theme choice. The setting SettingInfo.AppSettingInfo.SELECT_THEME holds it as a name:
    /// "blue" (the default), "gray", "brown", "green", "orange", "cust_blue" or "cust_red".
    /// </summary>
    public enum SELECT_THEME
    {
        Blue,
        Gray,
        Brown,
        Green,
        Orange,
        CustBlue,
        CustRed
    }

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
