/*
 * Holds per-room display state for data binding: theme, project-room, mark, system-room and exit
 * flags. Each setter stores the value and raises PropertyChanged with its own property name, even
 * when the new value equals the old one. LangCode is read live from
 * UserInfo.loginInfo.nativeLangCode and raises no notification.
 */
using System.ComponentModel;

namespace CysaRex.Info
{
    /* 대화방 정보
     */
    public class RoomDataInfo : INotifyPropertyChanged
    {
        /// <summary>
        /// These private fields are written only through their setters, which is what keeps bound
        /// views notified.
        /// </summary>
        private SELECT_THEME m_theme;
        public event PropertyChangedEventHandler PropertyChanged;
        private bool m_hasPrjRoom;
        private bool m_IsMarkRoom;
        private bool m_IsSystemRoom;
        private bool m_exitDisable;
        
        /// <summary>
        /// Assigning the same theme again still raises Theme, so bound views re-evaluate it.
        /// </summary>
        public SELECT_THEME Theme
        {
            get 
            {
                return this.m_theme;
            }
            set
            {
                m_theme = value;
                // With no subscribers the value is simply stored and nothing is raised.
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Theme"));
                }
            }
        }

        public bool HasPrjRoom 
        {
            get
            {
                return this.m_hasPrjRoom;
            }
            set
            {
                m_hasPrjRoom = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("HasPrjRoom"));
                }
            }
        }

        /// <summary>
        /// A binding to LangCode gets whatever language code is current when it reads, but is not
        /// told when the login info changes.
        /// </summary>
        public string LangCode
        {
            get
            {
                return UserInfo.loginInfo.nativeLangCode;
            }
        }

        public bool IsMarkRoom
        {
            get
            {
                return this.m_IsMarkRoom;
            }
            set
            {
                m_IsMarkRoom = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("IsMarkRoom"));
                }
            }
        }

        public bool IsSystemRoom
        {
            get
            {
                return this.m_IsSystemRoom;
            }
            set
            {
                m_IsSystemRoom = value;
                if (this.PropertyChanged != null)
                {
                    // The event is raised as "IsSystemRoom", so a binding to
                    // IsSystemRoom gets the update from this setter.
                    this.PropertyChanged(this, new PropertyChangedEventArgs("IsSystemRoom"));
                }
            }
        }

        public bool ExitDisable
        {
            get
            {
                return this.m_exitDisable;
            }
            set
            {
                m_exitDisable = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("ExitDisable"));
                }
            }
        }
    }
}
