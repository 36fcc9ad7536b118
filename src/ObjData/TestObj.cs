/*
 * A bindable item of five strings whose setters each raise PropertyChanged with their property
 * name, plus an ObservableCollection of such items.
 */
using System.ComponentModel;

namespace CysaRex.ObjData
{
    public class TestObj : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised even when the new value equals the old one, because the setters do not compare
        /// values.
        /// </summary>
        private void SetPropertyChanged(string name)
        {
            // PropertyChanged Fire.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        public string ImgPath
        {
            get { return m_imgPath; }
            set
            {
                m_imgPath = value;
                SetPropertyChanged("ImgPath");
            }
        }

        public string Title
        {
            get { return m_title; }
            set
            {
                m_title = value;
                SetPropertyChanged("Title");
            }
        }

        public string SubTitle
        {
            get { return m_subTitle; }
            set
            {
                m_subTitle = value;
                SetPropertyChanged("SubTitle");
            }
        }

        public string Content
        {
            get { return m_content; }
            set
            {
                m_content = value;
                SetPropertyChanged("Content");
            }
        }

        public string Date
        {
            get { return m_Date; }
            set
            {
                m_Date = value;
                SetPropertyChanged("Date");
            }
        }

        /// <summary>
        /// The backing fields start null, and no setter checks its value.
        /// </summary>
        private string m_imgPath;
        private string m_title;
        private string m_subTitle;
        private string m_content;
        private string m_Date;
    }

    /// <summary>
    /// Adding or removing items raises collection change notices, while edits to an item are
    /// reported by the item itself.
    /// </summary>
    public class TestCollection : System.Collections.ObjectModel.ObservableCollection<TestObj> { }
}
