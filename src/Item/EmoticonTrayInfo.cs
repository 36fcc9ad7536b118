/*
 * Describes one emoticon folder for the tray: its name, its path, and the file paths of its
 * default and selected tray icons. The constructor scans the folder's top-level files once.
 * Checked is the only property that raises PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace CysaRex.Item
{
    public class EmoticonTrayInfo : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged구현
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(String propertyName)
        {            
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        private string _emoticonName = "";
        private string _emoticonPath = "";
        private string _seletedTrayIcon = "";
        private string _defaultTrayIcon = "";

        private bool _checked;

        public EmoticonTrayInfo(string folderPath)
        {
            // FileInfo.Name takes the last path segment, so a folder path ending in "001" gives
            // the name "001".
            EmoticonName = new FileInfo(folderPath).Name;
            EmoticonPath = folderPath;

            DirectoryInfo dirInfo = new DirectoryInfo(folderPath);
            // GetFiles lists top-level files only and throws if the folder does not exist. Icon
            // paths stay "" when the expected files are missing.
            foreach (FileInfo f in dirInfo.GetFiles())
            {
                // A folder named "000" becomes "recent" for both name and path, and btnRecent.png
                // is used for both icons. For this folder the other two file names are never
                // checked. The folder test is repeated for each file but gives the same result
                // every time.
                if (new FileInfo(folderPath).Name == "000") {
                    EmoticonName = "recent";
                    EmoticonPath = "recent";
                    if (f.Name == "btnRecent.png")
                    { 
                        
                        DefaultTrayIcon = f.FullName;                    
                        SelectedTrayIcon = f.FullName;
                    }
                }
                else if (f.Name == "DefaultTrayIcon.png")
                {
                    DefaultTrayIcon = f.FullName;
                }
                else if (f.Name == "SelectedTrayIcon.png")
                {
                    SelectedTrayIcon = f.FullName;
                }
            }
        }

        /// <summary>
        /// The other setters raise no notification, so bindings only see their values at binding
        /// time.
        /// </summary>
        public bool Checked
        {
            get { return _checked; }
            set
            {
                _checked = value;
                OnPropertyChanged("Checked");
            }
        }
        public string EmoticonName
        {
            get { return _emoticonName; }
            set { _emoticonName = value; }
        }
        public string EmoticonPath
        {
            get { return _emoticonPath; }
            set
            {
                _emoticonPath = value;
            }
        }
        public string SelectedTrayIcon
        {
            get { return _seletedTrayIcon; }
            set { _seletedTrayIcon = value; }
        }
        public string DefaultTrayIcon
        {
            get { return _defaultTrayIcon; }
            set { _defaultTrayIcon = value; }
        }
    }
}
