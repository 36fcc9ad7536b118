/*
 * Runs a batch of attachment downloads, or one multi-file upload, on a BackgroundWorker and shows
 * its progress inside the hosting FileUpDownForm. Each constructor stores the file list and mode,
 * binds a FileUpDnState as DataContext and hooks the form's Shown event, so work starts only once
 * the window appears. The worker calls SetFileUpload for UploadPost and SetFileDownload for every
 * other mode. Downloads resolve a URL per file, and FileSave then writes it locally, asking about
 * overwrites on the UI thread. Progress flows from HttpClient's static event into the shared state
 * object, and on completion the control shows any error text, disposes the worker and closes the
 * form.
 */
using System.Windows;
using System.Windows.Controls;
using CysaRex.Etc_Module;
using CysaRex.Info;
using CysaRex.Win_FileUpDown;
using CysaRex.Service;
using System.IO;
using CysaRex.Service.ResponseService;
using CysaRex.Properties;
using CysaRex.Service.RequestService;
using CysaRex.Service.Http;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CysaRex.Win_MsgBox;
using FileInfo = CysaRex.Service.ResponseService.FileInfo;

namespace CysaRex.Win_FileUpDown.Control
{
    /// <summary>
    /// FileUploadControl.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class FileUpDownControl : UserControl
    {
        /// <summary>
        /// Brushes taken from the control's XAML resources. ChangedTheme changes their Color in
        /// place, so every element using these brush instances follows the theme.
        /// </summary>
        private System.Windows.Media.SolidColorBrush m_progFrontColor;
        private System.Windows.Media.SolidColorBrush m_btnNormalColor;
        /// <summary>
        /// Shared with the XAML as DataContext and written from the worker thread. Its setters
        /// raise PropertyChanged for the bindings.
        /// </summary>
        private FileUpDnState m_fileState;
        /// <summary>
        /// Started from the form's Shown event and disposed in RunWorkerCompleted, right before the
        /// form closes.
        /// </summary>
        private BackgroundWorker fileUpDnBg;
        private FileUpDownForm parentForm;

        /// <summary>
        /// Only the download constructor fills this list, and only the upload constructor fills
        /// m_upFileList. FileUpDnBg_DoWork picks which list is used from m_filUpDnInfo.
        /// </summary>
        private List<FileInfo> m_dnFileList; // 다운로드용
        private List<Win_PostWrite.Control.AddFileInfo> m_upFileList; // 업로드용
        private FileUpDownInfo m_filUpDnInfo;
        /// <summary>
        /// Forwarded unchanged as the pathSeq parameter of every download request.
        /// </summary>
        private string m_pathSeq;

        /// <summary>
        /// File id sent with the upload request. It defaults to an empty string through the upload
        /// constructor.
        /// </summary>
        private string m_fileId { get; set; }
        /// <summary>
        /// Result code kept from a DefaultServiceException during upload. RunWorkerCompleted
        /// compares it to decide whether the error text is shown.
        /// </summary>
        private string _uploadResultCode { get; set; }
        /// <summary>
        /// For NameSave this is a complete target file path, and for other download modes it is a
        /// folder. Save and Open replace the caller's path with the configured download folder.
        /// </summary>
        public string FileDownPath
        {
            private get; set;
        }

        /// <summary>
        /// 다운로드용 생성자
        /// </summary>
        public FileUpDownControl(FileUpDownForm form, IEnumerable<FileInfo> fileList, FileUpDownInfo info, string path, string pathSeq)
        {
            DB.SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);
            InitializeComponent();
            // The 'as' casts yield null if a key is missing or holds another type. ChangedTheme's
            // dispatcher callbacks would then throw a NullReferenceException.
            this.m_progFrontColor = this.Resources["progFrontColor"] as System.Windows.Media.SolidColorBrush;
            this.m_btnNormalColor = this.Resources["btnNormalColor"] as System.Windows.Media.SolidColorBrush;

            this.parentForm = form;
            this.m_filUpDnInfo = info;
            this.m_pathSeq = pathSeq;
            // Copied into a new list, so later changes to the caller's sequence do not alter the
            // batch.
            this.m_dnFileList = new List<FileInfo>(fileList);
            this.m_fileState = new FileUpDnState();
            this.DataContext = m_fileState;

            this.fileUpDnBg = new BackgroundWorker();
            this.fileUpDnBg.WorkerSupportsCancellation = true;
            this.fileUpDnBg.DoWork += FileUpDnBg_DoWork;
            this.fileUpDnBg.RunWorkerCompleted += FileUpDnBg_RunWorkerCompleted;
            // Because the worker is started from Shown rather than here, no transfer begins before
            // the window is displayed.
            this.parentForm.Shown += ParentForm_Shown;
            // Save and Open always use the configured download folder and ignore path. Other
            // modes, such as NameSave, keep the caller's path.
            if (m_filUpDnInfo == FileUpDownInfo.Save || m_filUpDnInfo == FileUpDownInfo.Open)
            {
                this.FileDownPath = DB.SettingInfo.AppSettingInfo.FILE_DOWN_PATH;
            }
            else
            {
                this.FileDownPath = path;
            }
        }

        /// <summary>
        /// 업로드용 생성자
        /// </summary>
        public FileUpDownControl(FileUpDownForm form, IEnumerable<Win_PostWrite.Control.AddFileInfo> fileList, FileUpDownInfo info, string fileId = "")
        {
            DB.SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);
            InitializeComponent();
            this.m_progFrontColor = this.Resources["progFrontColor"] as System.Windows.Media.SolidColorBrush;
            this.m_btnNormalColor = this.Resources["btnNormalColor"] as System.Windows.Media.SolidColorBrush;

            this.parentForm = form;
            this.m_filUpDnInfo = info;
            this.m_fileId = fileId;
            this.m_upFileList = new List<Win_PostWrite.Control.AddFileInfo>(fileList);

            this.m_fileState = new FileUpDnState();
            this.DataContext = m_fileState;

            this.fileUpDnBg = new BackgroundWorker();
            this.fileUpDnBg.WorkerSupportsCancellation = true;
            this.fileUpDnBg.DoWork += FileUpDnBg_DoWork;
            this.fileUpDnBg.RunWorkerCompleted += FileUpDnBg_RunWorkerCompleted;
            this.parentForm.Shown += ParentForm_Shown;
        }

        private void ParentForm_Shown(object sender, System.EventArgs e)
        {
            // The IsBusy guard prevents RunWorkerAsync from throwing InvalidOperationException if
            // Shown is raised while a run is still active.
            if (!this.fileUpDnBg.IsBusy)
                this.fileUpDnBg.RunWorkerAsync();
        }

        /// <summary>
        /// Handler for HttpClient's static progress event, subscribed only during downloads. It
        /// stores the reported value as FileUpDnVal for the progress bindings.
        /// </summary>
        private void HttpClient_FileUpDownStatEvent(long fileSize)
        {
            m_fileState.FileUpDnVal = fileSize;
        }

        /// <summary>
        /// Downloads one file to _localPath after resolving a conflict with an existing file, and
        /// in Open mode launches it afterwards. It runs on the worker thread, so the save dialog is
        /// marshalled through Dispatcher.Invoke, which blocks until the user answers.
        /// </summary>
        private void FileSave(string _filePath, string _localPath, string nm, string extsn)
        {
            try
            {
                DB.SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);
                // Open mode skips the prompt and writes over an existing file. Otherwise OK keeps
                // _localPath and overwrites, while Cancel offers a save dialog to pick another
                // name.
                if (File.Exists(_localPath) && m_filUpDnInfo != FileUpDownInfo.Open)
                {
                    if (MsgBox.Show(string.Empty, Properties.Resources.PostBox_MsgBox_Exists_File, MsgBoxForm.MsgShow.OkOrCancel, this.parentForm) == System.Windows.Forms.DialogResult.Cancel)
                    {
                        bool bCancel = false;
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
                            dialog.FileName = nm + extsn;
                            dialog.DefaultExt = extsn;
                            dialog.Filter = "All files (*.*)|*.*";

                            if (DB.SettingInfo.AppSettingInfo.SAV_DIR_ENABLE)
                            {
                                dialog.InitialDirectory = DB.SettingInfo.AppSettingInfo.FILE_DOWN_PATH;
                            }
                            if (OptionInfo.UseFixedFolderPath)
                            {
                                dialog.InitialDirectory = OptionInfo.FixedFolderPath;
                            }

                            // Only an explicit true counts as a choice. Closing or cancelling the
                            // dialog gives false.
                            bool? res = dialog.ShowDialog();
                            if (res.HasValue && res == true)
                            {
                                _localPath = dialog.FileName;
                            }
                            else
                            {
                                // The cancellation request makes SetFileDownload see
                                // CancellationPending as soon as this method returns. It then
                                // marks the run cancelled, which ends the batch without an error
                                // message.
                                fileUpDnBg.CancelAsync();
                                bCancel = true;
                            }
                        }));

                        // bCancel is captured by the lambda. Because Invoke is synchronous, its
                        // value is final by the time it is tested here.
                        if (bCancel)
                            return;
                    }
                }

                // _localPath may now be the path the user chose in the dialog instead of the
                // computed one.
                HttpContext httpCtx = new HttpContext()
                {
                    URL = _filePath,
                    LocalFilePath = _localPath,
                };

                HttpClient.DoFileDownload(httpCtx);
                if (CRPIMONAgent.UseCRPIMON)
                    CRPIMONAgent.SendMsg(CRPIMONAgent.PackType.FILEDOWN, new string[] { _localPath });

                // Open mode launches the downloaded file. Names ending in .exe, .com or .bat
                // (compared case-insensitively) are not launched; a warning naming the file is
                // shown instead.
                if (this.m_filUpDnInfo == FileUpDownInfo.Open)
                {
                    if (string.Equals(extsn, ".exe", StringComparison.OrdinalIgnoreCase) || string.Equals(extsn, ".com", StringComparison.OrdinalIgnoreCase) || string.Equals(extsn, ".bat", StringComparison.OrdinalIgnoreCase))
                        MsgBox.Show(nm + extsn, Properties.Resources.PostBox_MsgBox_Secu_Issue, MsgBoxForm.MsgShow.Ok, this.parentForm);
                    else
                        Service.Common.SetProcessStart(_localPath);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged here and then rethrown into SetFileDownload. This stops
                // the remaining files, and FileUpDnBg_DoWork turns the message into e.Result.
                Common.WriteErrorLog("FileSave", this.GetType().Name, ex);
                throw ex;
            }
        }

        /// <summary>
        /// 파일 다운로드하는 부분
        /// </summary>
        private void SetFileDownload(DoWorkEventArgs e)
        {
            // FileTotalEa holds the batch size, and FileEa counts finished files against it.
            m_fileState.FileTotalEa = m_dnFileList.Count;

            // One dictionary is reused for every file, with fileId and fileSn overwritten per
            // item. GetAttachFile must add getUrl to it, because the indexer read below throws
            // KeyNotFoundException if that key is absent.
            Dictionary<string, string> dicParam = new Dictionary<string, string>();
            dicParam["chatId"] = string.Empty;
            dicParam["pathSeq"] = m_pathSeq;
            dicParam["imgSizeType"] = string.Empty;

            // Unsubscribed in RunWorkerCompleted for every non-upload run, so the static event
            // does not keep holding this control after the transfer.
            HttpClient.FileUpDownStatEvent += HttpClient_FileUpDownStatEvent;
            
            // Starts at 1 and is post-incremented, so after the first file completes FileEa
            // becomes 1, after the second 2, and so on.
            int nMyEa = 1;
            foreach (FileInfo item in m_dnFileList)
            {
                // Example: originalFileName report and fileExtsn pdf give FileNm report.pdf.
                // fileSize must parse as a number, or double.Parse throws and ends the batch.
                m_fileState.FileNm = item.originalFileName + "." + item.fileExtsn;
                m_fileState.FileSize = double.Parse(item.fileSize);

                dicParam["fileId"] = item.fileId;
                dicParam["fileSn"] = item.fileSn;
                AttachFileDownloadRequest svc = new AttachFileDownloadRequest();
                svc.GetAttachFile(dicParam);

                // Checked both before and after FileSave, so either a Cancel click or a cancelled
                // save dialog stops the loop at the next file boundary.
                if (fileUpDnBg.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // NameSave passes FileDownPath as the full target file. Other modes join the
                // folder and file name, e.g. folder D and report.pdf give D\report.pdf.
                if (m_filUpDnInfo == FileUpDownInfo.NameSave)
                {
                    FileSave(dicParam["getUrl"], FileDownPath, item.originalFileName, "." + item.fileExtsn);
                }
                else
                {
                    // Path.GetFileName keeps only the last segment of FileNm, so any directory
                    // parts in the server's name are dropped.
                    FileSave(dicParam["getUrl"], FileDownPath + "\\" + Path.GetFileName(m_fileState.FileNm), item.originalFileName, "." + item.fileExtsn);
                }

                if (fileUpDnBg.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                m_fileState.FileEa = nMyEa++;
            }
        }

        /// <summary>
        /// 파일 업로드하는 부분
        /// </summary>
        private void SetFileUpload(DoWorkEventArgs e)
        {
            // All non-empty paths go out in a single SetAttachFile call. This method neither
            // advances FileEa nor checks for cancellation.
            m_fileState.FileTotalEa = m_upFileList.Count;

            Dictionary<string, object> dicParam = new Dictionary<string, object>();
            // The shared state object travels to the upload request inside the parameter
            // dictionary.
            dicParam["FILE_STATE"] = m_fileState;

            Dictionary<string, string> dicSubParam = new Dictionary<string, string>();
            // Fixed request values. Only empSeq, token and fileId vary, and fileId stays empty
            // unless the caller passed one.
            dicSubParam.Add("pathSeq", "810");
            dicSubParam.Add("empSeq", UserInfo.loginInfo.empSeq);
            dicSubParam.Add("fileId", m_fileId);
            dicSubParam.Add("roomId", string.Empty);
            dicSubParam.Add("token", UserInfo.loginInfo.token);
            dicSubParam.Add("contentType", "1");
            dicSubParam.Add("UPLOAD_TYPE", "POST");

            // Entries with a null or empty FilePath are skipped. If every entry is empty, an empty
            // array is sent.
            dicParam["attachFileUpload"] = m_upFileList.Where(f => !string.IsNullOrEmpty(f.FilePath)).Select(f => f.FilePath).ToArray();
            
            AttachFileUploadRequest.SetAttachFile(dicSubParam, dicParam);

            // SetAttachFile hands back its result through the same dictionary. If the value is
            // missing or of another type, the next line throws and DoWork reports that as an error
            // message.
            AttachFilUploadResult ret = dicParam["attachFileUploadResult"] as AttachFilUploadResult;
            // Gives the server's file id to the form, so the caller can read it after the form
            // closes.
            this.parentForm.UploadFileId = ret.fileId;
        }

        /// <summary>
        /// Every exception is caught here, so RunWorkerCompleted never sees e.Error. A failure is
        /// reported only as a message string in e.Result.
        /// </summary>
        private void FileUpDnBg_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (this.m_filUpDnInfo == FileUpDownInfo.UploadPost)
                {
                    SetFileUpload(e);
                }
                else
                {
                    SetFileDownload(e);
                }
            }
            catch(Exception ex)
            {
                // Only upload failures of this service exception type record a result code. The
                // code is kept on the control and also on the form for its caller.
                if(this.m_filUpDnInfo == FileUpDownInfo.UploadPost && ex is DefaultServiceException)
                {
                    this._uploadResultCode = (ex as DefaultServiceException).ResultCode; //파일호스팅용
                    this.parentForm.UploadErrorCode = this._uploadResultCode;
                }
                
                e.Result = ex.Message;
                Common.WriteErrorLog("FileUpDnBg_DoWork", this.GetType().Name, ex);
            }            
        }

        private void FileUpDnBg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread once DoWork ends, whether it succeeded, failed or was
            // cancelled. The language code is re-applied before resource strings are shown.
            DB.SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);
            // Mirrors the subscription in SetFileDownload, which only non-upload runs reach.
            if (this.m_filUpDnInfo != FileUpDownInfo.UploadPost)
            {
                HttpClient.FileUpDownStatEvent -= HttpClient_FileUpDownStatEvent;
            }

            // 파일업로드 취소 했을 경우 성공 플로우 태우지 않도록 변경
            if (!e.Cancelled)
            {
                // This line is reached only when not cancelled, which matters because
                // RunWorkerCompletedEventArgs.Result throws InvalidOperationException for a
                // cancelled run. A successful run leaves Result null, so no message box appears.
                string strMsg = e.Result as string;
                if (strMsg != null && this._uploadResultCode != "UC5001") //파일호스팅 파일사이즈 초과에러시 메시지박스 노출되지 않도록 수정
                    MsgBox.Show(string.Empty, strMsg, MsgBoxForm.MsgShow.Ok, this.parentForm);
            }

            // The form is closed on every outcome, unless it is already disposed.
            this.fileUpDnBg.Dispose();
            if (!this.parentForm.IsDisposed)
                this.parentForm.Close();
        }

        /// <summary>
        /// Cancels on two levels. The worker flag stops the download loop between files, and the
        /// HttpClient call aborts the transfer in progress.
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            if (this.fileUpDnBg.IsBusy)
            {
                this.fileUpDnBg.CancelAsync();
            }
            if (this.m_filUpDnInfo == FileUpDownInfo.UploadPost)
                HttpClient.FileUploadCancel();
            else
                HttpClient.FileDownloadCancel();
        }

        #region Theme

        /// <summary>
        /// Stores the theme for bindings and recolours the two shared brushes on the UI thread
        /// through BeginInvoke, so callers on any thread return without waiting. The two custom
        /// themes use separate progress and button colours, and Brown, Gray, Green and Orange give
        /// both one colour. Any other value changes only Theme.
        /// </summary>
        public void ChangedTheme(SELECT_THEME theme)
        {
            m_fileState.Theme = theme;
            switch(theme)
            {
                case SELECT_THEME.CustBlue:
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        this.m_progFrontColor.Color = System.Windows.Media.Color.FromRgb(106, 188, 206);
                        this.m_btnNormalColor.Color = System.Windows.Media.Color.FromRgb(16, 170, 227);
                    }));
                    break;
                case SELECT_THEME.CustRed:
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        this.m_progFrontColor.Color = System.Windows.Media.Color.FromRgb(243, 128, 128);
                        this.m_btnNormalColor.Color = System.Windows.Media.Color.FromRgb(238, 91, 91);
                    }));
                    break;
                
                case SELECT_THEME.Blue:
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        this.m_progFrontColor.Color = System.Windows.Media.Color.FromRgb(56, 169, 255);
                        this.m_btnNormalColor.Color = System.Windows.Media.Color.FromRgb(16, 136, 227);
                    }));
                    break;
                case SELECT_THEME.Brown:
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        this.m_progFrontColor.Color = this.m_btnNormalColor.Color = System.Windows.Media.Color.FromRgb(206, 154, 106);
                    }));
                    break;
                case SELECT_THEME.Gray:
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        this.m_progFrontColor.Color = this.m_btnNormalColor.Color = System.Windows.Media.Color.FromRgb(143, 143, 143);
                    }));
                    break;
                case SELECT_THEME.Green:
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        this.m_progFrontColor.Color = this.m_btnNormalColor.Color = System.Windows.Media.Color.FromRgb(109, 188, 111);
                    }));
                    break;
                case SELECT_THEME.Orange:
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        this.m_progFrontColor.Color = this.m_btnNormalColor.Color = System.Windows.Media.Color.FromRgb(246, 138, 96);
                    }));
                    break;
            }
        }
        #endregion
    }

    /// <summary>
    /// Bindable progress state for the control's XAML. Every setter raises PropertyChanged, even
    /// when the value does not change.
    /// </summary>
    public class FileUpDnState : System.ComponentModel.INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private void SetPropertyChanged(string _name)
        {
            // Nothing is raised while no handler is subscribed.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(_name));
        }

        public SELECT_THEME Theme
        {
            get { return this.m_theme; }
            set { this.m_theme = value; SetPropertyChanged("Theme"); }
        }
        private SELECT_THEME m_theme;

        /// <summary>
        /// 파일 현재 업 다운로드 값
        /// </summary>
        public double FileUpDnVal
        {
            get { return this.m_fileUpDnVal; }
            set { this.m_fileUpDnVal = value; SetPropertyChanged("FileUpDnVal"); }
        }
        private double m_fileUpDnVal;

        /// <summary>
        /// 파일 전체 크기
        /// </summary>
        public double FileSize
        {
            get { return this.m_fileSize; }
            set { this.m_fileSize = value; SetPropertyChanged("FileSize"); }
        }
        private double m_fileSize;

        /// <summary>
        /// 현재 파일 올린 갯수
        /// </summary>
        public int FileEa
        {
            get { return this.m_fileEa; }
            set { this.m_fileEa = value; SetPropertyChanged("FileEa"); }
        }
        private int m_fileEa;

        /// <summary>
        /// 총 파일 업로드 갯수
        /// </summary>
        public int FileTotalEa
        {
            get { return this.m_fileTotalEa; }
            set { this.m_fileTotalEa = value; SetPropertyChanged("FileTotalEa"); }
        }
        private int m_fileTotalEa;

        /// <summary>
        /// During downloads this holds the current file's name plus extension, e.g. report.pdf.
        /// </summary>
        public string FileNm
        {
            get { return this.m_fileNm; }
            set { this.m_fileNm = value; SetPropertyChanged("FileNm"); }
        }
        private string m_fileNm;
    }
}
