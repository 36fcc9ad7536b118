/*
 * Holds a selected theme and raises PropertyChanged named "Theme" on every assignment, letting
 * subscribers such as data bindings react.
 */
using System.ComponentModel;

namespace CysaRex.Win_TotalFileShow {
    public class FileViewData : INotifyPropertyChanged {
        public event PropertyChangedEventHandler PropertyChanged;
        private void SetPropertyChanged(string name) {
            // Skips raising when no handler is subscribed.
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        private Info.SELECT_THEME _theme;
        public Info.SELECT_THEME Theme {
            get {
                return _theme;
            }
            set {
                _theme = value;
                // Raised even when the new value equals the old one.
                SetPropertyChanged("Theme");
            }
        }
    }
}
