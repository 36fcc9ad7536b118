/*
 * Holds one attached file's path and details for binding. Assigning FilePath reads the file's
 * name, extension and size from disk through FileInfo and stores them in the matching properties,
 * and each of those raises PropertyChanged so a bound view refreshes. FilePath, FileSn and
 * fileDelYn raise no notification.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace CysaRex.Win_PostWrite.Control
{
    // 추가정보 기능 - 파일정보 구조체
    public class AddFileInfo : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private string m_filePath;
        private string m_fileNm;
        private string m_fileExtension;
        private Int64 m_fileSize;

        /// <summary>
        /// Raises PropertyChanged with the given property name, and does nothing while no handler
        /// is attached.
        /// </summary>
        private void SetPropertyChanged(string _name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(_name));
            }
        }

        /// <summary>
        /// FileInfo throws for a null or empty path, and reading Length throws if the file does not
        /// exist, so only an existing file's path should be assigned.
        /// </summary>
        private void SetAddFile(string _path)
        {
            FileInfo fInfo = new FileInfo(_path);

            if(fInfo != null)
            {
                FileNm = fInfo.Name;
                FileExtension = fInfo.Extension;
                FileSize = fInfo.Length;
            }
        }

        public string FilePath
        {
            get
            {
                return m_filePath;
            }
            set
            {
                // The path is stored before the lookup, so a lookup that throws still leaves the
                // new path in place.
                m_filePath = value;

                SetAddFile(m_filePath);
            }
        }
        public string FileNm
        {
            get
            {
                return m_fileNm;
            }
            set
            {
                m_fileNm = value;
                SetPropertyChanged("FileNm");
            }
        }
        public string FileExtension
        {
            get
            {
                return m_fileExtension;
            }
            set
            {
                m_fileExtension = value;
                SetPropertyChanged("FileExtension");
            }
        }
        public Int64 FileSize
        {
            get
            {
                return m_fileSize;
            }
            set
            {
                m_fileSize = value;
                SetPropertyChanged("FileSize");
            }
        }
        public string FileSn { get; set; }

        private String _fileDelYn = "N";
        public string fileDelYn
        {
            get
            {
                return _fileDelYn;
            }
            set
            {
                // Null or empty becomes "N", matching the field's default, so the flag never holds
                // an empty value.
                if (String.IsNullOrEmpty(value))
                {
                    value = "N";
                }
                _fileDelYn = value;

            }
        }
    }
}
