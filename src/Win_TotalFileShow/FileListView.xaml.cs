/*
 * A WPF user control that lists the files shared in one chat room, a page at a time, and acts on
 * the selected file. SearchFileList asks the server for up to 20 items of the chosen type and
 * search word, and either replaces the list or appends older entries when the user scrolls to the
 * end. Context-menu handlers open, download, save or view the selected file through other windows,
 * and forwarding first checks size and extension rules. FwdAttachFile does the server-side
 * forwarding, creating a room first when no room id is given. CreateChatRoom then opens a window
 * for the result.
 */
using CysaRex.ObjData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using CysaRex.Service.RequestService;
using CysaRex.Service.ResponseService;
using InsertRoomReceiver = CysaRex.Service.RequestService.RequestParam.InsertRoomReceiver;
using RequestParam = CysaRex.Service.RequestService.RequestParam;
using RequestService = CysaRex.Service.RequestService;
using ResponseService = CysaRex.Service.ResponseService;
using WinForms = System.Windows.Forms;

namespace CysaRex.Win_TotalFileShow
{
    /// <summary>
    /// FileListView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class FileListView : UserControl
    {
        /// <summary>File 뷰가 Show 될 Form</summary>
        WinForms.Form m_parent = null;

        /// <summary>
        /// Bound collection taken from the XAML resources in the constructor; every search clears
        /// or extends this same instance, so the view updates without rebinding.
        /// </summary>
        FileItemCollection fileItemColl = null;
        /// <summary>
        /// Last server answer to whether more pages exist; Scroll_Changed only asks for another
        /// page while this is true.
        /// </summary>
        bool m_bMoreYn = false;

        /// <summary>
        /// Room whose files are listed; sent with every list request and used by itemFileGoto_Click
        /// to open this room.
        /// </summary>
        string m_roomId = null;
        /// <summary>
        /// Set to true while the member-picking form opened by itemFwdOrg_Click is showing, and
        /// back to false when it closes.
        /// </summary>
        bool m_InvitingUser = false;
        /// <summary>
        /// Theme data object from the XAML resources; ChangeTheme writes to its Theme property.
        /// </summary>
        FileViewData fileViewData = null;
        /// <summary>
        /// Takes the host form, used as owner for every dialog and message box, and the room id.
        /// The first search waits for Loaded because the list box inside thumbItemList's template
        /// does not exist until then.
        /// </summary>
        public FileListView(WinForms.Form parentForm, string roomId)
        {
            InitializeComponent();

            m_parent = parentForm;
            m_roomId = roomId;
            // Both resource lookups use as-casts, so a missing or mistyped resource leaves the
            // field null rather than throwing here.
            fileItemColl = this.Resources["fileItemCollection"] as FileItemCollection;
            fileViewData = this.Resources["fileViewData"] as FileViewData;
            // WPF can raise Loaded again if the control is re-added to a visual tree; each time,
            // the search is repeated and another scroll handler is attached.
            this.Loaded += (s, e) =>
            {
                SearchFileList(true);
                // The inner ListBox named "FileList" comes from the template, not from a field, so
                // it has to be found by name.
                var fileListBox = thumbItemList.Template.FindName("FileList", thumbItemList) as ListBox;
                if (fileListBox != null)
                {
                    // AddHandler is used because ScrollChanged bubbles up from the ScrollViewer
                    // inside the list box rather than being a ListBox event.
                    fileListBox.AddHandler(ScrollViewer.ScrollChangedEvent, new ScrollChangedEventHandler(Scroll_Changed));
                }
            };
        }

        /// <summary>
        /// Enter in the search box starts a fresh search, which replaces the list with the first
        /// page for the current word.
        /// </summary>
        private void tbFind_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            if (e.Key == Key.Return)
            {
                SearchFileList(true);
            }
        }

        /// <summary>
        /// Loads the next page when the user scrolls to the very bottom.
        /// </summary>
        private void Scroll_Changed(object sender, ScrollChangedEventArgs e)
        {
            // A change in extent or viewport means content was added or the view was resized, not
            // that the user scrolled. Returning here stops appended items from setting off another
            // load on their own.
            if(e.ExtentHeightChange != 0 || e.ExtentWidthChange != 0 || e.ViewportHeightChange != 0 || e.ViewportWidthChange != 0)
            {
                return;
            }

            // The test is exact equality. For example, extent 2000, viewport 600 and offset 1400
            // loads the next page, while offset 1399.5 does not.
            if (m_bMoreYn && (e.ExtentHeight == e.VerticalOffset + e.ViewportHeight))
            {
                SearchFileList(false);
            }
        }

        private static NLog.ILogger _logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// bClearList true starts a new list from the newest entries; false appends the page older
        /// than the oldest item already shown. Loading is shown until the awaited request returns.
        /// </summary>
        private async void SearchFileList(bool bClearList = true)
        {
            // With no file-type button selected there is no category to send, so nothing happens
            // and the loading overlay is never shown.
            if (btnList.SelectedIndex < 0) return;

            LoadingCtrl.Visibility = Visibility.Visible;

            // Maps the selected button index to the fileType value sent to the server. Index 0
            // sends an empty string; indexes above 4 would be out of range.
            string[] arrFileType = new string[5] { string.Empty, "I", "D", "M", "O" };
            int index = btnList.SelectedIndex;
            // The index, search word and cursor are read into locals before the awaited call, so
            // the request lambda uses fixed values and does not touch the controls.
            string sWord = tbFind.Text.Trim();
            // Paging cursor. For a fresh search it is 0. When appending, it is the smallest
            // lTimeStamp in the list: with items stamped 500, 300 and 200, the request sends
            // "200".
            long lastTimeStamp = (bClearList == false && fileItemColl.Count > 0) ? fileItemColl.Min(f => f.lTimeStamp) : 0;

            // The lambda catches and logs every exception and returns null. A failed request
            // therefore leaves the current list untouched.
            RoomFileListResult result = await CysaRex.Info.CommonUtils.asyncFunc(() =>
            {
                try
                {
                    Dictionary<string, string> dicFormParam = new Dictionary<string, string>();
                    Dictionary<string, object> resParam = new Dictionary<string, object>();

                    dicFormParam["roomId"] = m_roomId;
                    dicFormParam["fileType"] = arrFileType[index];
                    dicFormParam["timeStamp"] = lastTimeStamp.ToString();
                    dicFormParam["searchWord"] = sWord;
                    // Page size is fixed at 20 items per request.
                    dicFormParam["pageSize"] = "20";

                    RoomFileListRequest rfl = new RoomFileListRequest();
                    rfl.SetRoomFileList(dicFormParam, resParam);

                    // The request fills resParam, and the typed result is read back from the
                    // "roomFileListResult" key.
                    return resParam["roomFileListResult"] as RoomFileListResult;
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                    return null;
                }
            });

            if (result != null)
            {
                // Any value other than "Y" turns off further paging on scroll.
                m_bMoreYn = result.moreYn.Equals("Y");

                // The list is cleared only after a successful response, so on a failed fresh
                // search the old items stay visible.
                if (bClearList) fileItemColl.Clear();

                // Items are appended in the order the server returns them, after any items already
                // loaded.
                foreach (FileItem item in result.fileList)
                {
                    fileItemColl.Add(item);

                    // Thumbnail loading starts only for image items whose fileDelYn is not "Y".
                    if (item.IsImage)
                    {
                        if (!item.fileDelYn.Equals("Y")) item.BeginThumnail();
                    }
                }
            }

            // The overlay is hidden on every path once the request returns, whether or not a
            // result came back.
            LoadingCtrl.Visibility = Visibility.Hidden;
        }
        private BitmapImage GetFileImg(string _fileId)
        {
            Dictionary<string, string> dicFormParam = new Dictionary<string, string>();
            dicFormParam["fileId"] = _fileId;
            dicFormParam["fileSn"] = "0";
            dicFormParam["pathSeq"] = "800";
            dicFormParam["chatId"] = "";
            dicFormParam["imgSizeType"] = "thum";

            BitmapImage imgSource = null;

            try
            {
                AttachFileDownloadRequest afd = new AttachFileDownloadRequest();
                afd.GetAttachFile(dicFormParam);
                imgSource = Service.Common.ToImage(Info.ImgCachedInfo.GetCachedImg(dicFormParam["getUrl"], Info.ImgCachedInfo.Type.Thumbnail));
            }
            catch (Exception)
            {
                imgSource = null;
            }
            return imgSource;
        }

        /// <summary>
        /// Search button and type toggle both use the default bClearList true, so changing the word
        /// or type restarts from the first page.
        /// </summary>
        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            SearchFileList();
        }

        private void toggleBtn_Click(object sender, RoutedEventArgs e)
        {
            SearchFileList();
        }

        /// <summary>
        /// Runs when the file context menu opens and checks the selected item first.
        /// </summary>
        private void cm_Opened(object sender, RoutedEventArgs e)
        {
            ContextMenu cm = sender as ContextMenu;
            if( cm != null )
            {
                FileItem fileItem = GetSelectedFileItem();
                if (fileItem != null)
                {
                    // For an item flagged with fileDelYn "Y", the menu is made fully transparent
                    // and a notice is shown instead. Opacity is set back to 1 for other items, so
                    // the same menu shows normally again next time.
                    if (fileItem.fileDelYn == "Y")
                    {
                        cm.Opacity = 0;
                        Win_MsgBox.MsgBox.Show(string.Empty, CysaRex.Properties.Resources.삭제된_파일_안내, Win_MsgBox.MsgBoxForm.MsgShow.Ok, m_parent);
                        return;
                    }
                    else
                    {
                        cm.Opacity = 1;
                    }
                    if (Info.OptionInfo.UseCommonOpt && !Info.OptionInfo.UseSayUpload)
                    {
                        foreach (object item in cm.Items)
                        {
                            MenuItem mi = item as MenuItem;
                            if (mi != null)
                            {
                                if (mi.Name == "itemFwd")
                                {
                                    return;
                                }
                            }
                        }
                    }
                }
            }                        
        }
        /// <summary>
        /// Opens the document viewer with a FileInfo copied from the selected item and that item's
        /// chatId. Errors are logged, not shown.
        /// </summary>
        private void itemHtmlView_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                FileItem item = GetSelectedFileItem();
                // The FileInfo copies only the fields the viewer call needs from the FileItem.
                if (item != null)
                    CysaRex.Service.Common.ShowDocViewer(new ResponseService.FileInfo() { fileExtsn = item.fileExtsn, fileId = item.fileId, fileSn = item.fileSn, fileSize = item.fileSize, originalFileName = item.originalFileName }, "800", item.chatId);
            }
            catch (Exception ex)
            {
                Service.Common.WriteErrorLog("itemHtmlView_Loaded", this.GetType().Name, ex);
            }
        }
        /// <summary>
        /// Downloads the selected file through a FileUpDownForm in Save mode, shown non-modally and
        /// owned by the host form.
        /// </summary>
        private void itemFileDn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                FileItem item = GetSelectedFileItem();
                if (item != null)
                {
                    ResponseService.FileInfo fInfo = new ResponseService.FileInfo() { fileExtsn = item.fileExtsn, fileId = item.fileId, fileSize = item.fileSize, fileSn = item.fileSn, originalFileName = item.originalFileName };
                    List<ResponseService.FileInfo> flist = new List<ResponseService.FileInfo>();
                    flist.Add(fInfo);
                    Win_FileUpDown.FileUpDownForm fileDlg = new Win_FileUpDown.FileUpDownForm(flist, Win_FileUpDown.FileUpDownInfo.Save, null, "800");
                    fileDlg.Show(m_parent);
                }
            }
            catch (Exception ex)
            {
                Service.Common.WriteErrorLog("itemFileDn_Click", this.GetType().Name, ex);
            }
        }
        internal enum FileDownInfo : int
        {
            Save = 0,
            PathSave = 1,
            DirSave = 2,
            Open = 3
        }
        /// <summary>
        /// Opens the selected file. It reuses a copy already in the download folder or downloads it
        /// first, and runs the same flow when a list item is double-clicked.
        /// </summary>
        private void itemFileOpen_Click(object sender, RoutedEventArgs e)
        {            
            try
            {
                FileItem item = GetSelectedFileItem();
                if (item != null)
                {
                    // Items flagged with fileDelYn "Y" cannot be opened, so the user gets a
                    // message instead.
                    if (item.fileDelYn == "Y")
                    {
                        Win_MsgBox.MsgBox.Show(string.Empty, CysaRex.Properties.Resources.MsgMain_CannotLoadFile, Win_MsgBox.MsgBoxForm.MsgShow.Ok, m_parent);
                        return;
                    }

                    ResponseService.FileInfo fInfo = new ResponseService.FileInfo() { fileExtsn = item.fileExtsn, fileId = item.fileId, fileSize = item.fileSize, fileSn = item.fileSn, originalFileName = item.originalFileName };
                    List<ResponseService.FileInfo> flist = new List<ResponseService.FileInfo>();
                    flist.Add(fInfo);

                    // Builds the expected local name from the original name and extension, for
                    // example "report" and "pdf" give "report.pdf". GetFileName drops any
                    // directory part from the stored name.
                    string fileName = System.IO.Path.GetFileName(fInfo.originalFileName + "." + fInfo.fileExtsn);
                    string filepath = System.IO.Path.Combine(DB.SettingInfo.AppSettingInfo.FILE_DOWN_PATH, fileName);
                    // If no local copy exists, the download form in Open mode fetches the file and
                    // opens it.
                    if (System.IO.File.Exists(filepath) == false)
                    {
                        Win_FileUpDown.FileUpDownForm fileDlg = new Win_FileUpDown.FileUpDownForm(flist, Win_FileUpDown.FileUpDownInfo.Open, null, "800");
                        fileDlg.Show(m_parent);
                    }
                    else
                    {
                        // If a copy exists, OK downloads it again in Open mode. Any other answer
                        // falls through to open the existing copy.
                        if (Win_MsgBox.MsgBox.Show(string.Empty, CysaRex.Properties.Resources.PostBox_MsgBox_Exists_File, Win_MsgBox.MsgBoxForm.MsgShow.OkOrCancel, m_parent) == WinForms.DialogResult.OK)
                        {
                            Win_FileUpDown.FileUpDownForm fileDlg = new Win_FileUpDown.FileUpDownForm(flist, Win_FileUpDown.FileUpDownInfo.Open, null, "800");
                            fileDlg.Show(m_parent);
                        }
                        else if (string.Equals(fInfo.fileExtsn, "exe", StringComparison.OrdinalIgnoreCase) || string.Equals(fInfo.fileExtsn, "com", StringComparison.OrdinalIgnoreCase) || string.Equals(fInfo.fileExtsn, "bat", StringComparison.OrdinalIgnoreCase))
                        {
                            // Existing copies with an exe, com or bat extension, compared without
                            // regard to case, are not started. A message naming the file is shown
                            // instead.
                            Win_MsgBox.MsgBox.Show(fInfo.originalFileName + "." + fInfo.fileExtsn, CysaRex.Properties.Resources.PostBox_MsgBox_Secu_Issue, Win_MsgBox.MsgBoxForm.MsgShow.Ok, m_parent);
                        }
                        else
                        {
                            // Starts the existing local file directly, without downloading it
                            // again.
                            Service.Common.SetProcessStart(filepath);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Service.Common.WriteErrorLog("itemFileOpen_Click", this.GetType().Name, ex);
            }            
        }
        /// <summary>
        /// Shows the HTML-view menu item only when the selected file's IsDocView is true. If
        /// nothing is selected, the exception is caught and logged.
        /// </summary>
        private void itemHtmlView_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                MenuItem mi = sender as MenuItem;
                FileItem item = GetSelectedFileItem();
                mi.Visibility = item.IsDocView ? Visibility.Visible : Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                Service.Common.WriteErrorLog("itemHtmlView_Click", this.GetType().Name, ex);
            }
        }
        /// <summary>
        /// Asks for a target file name, then downloads in NameSave mode to the chosen path.
        /// </summary>
        private void itemFileNm_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                FileItem item = GetSelectedFileItem();
                if (item != null)
                {
                    ResponseService.FileInfo fInfo = new ResponseService.FileInfo() { fileExtsn = item.fileExtsn, fileId = item.fileId, fileSize = item.fileSize, fileSn = item.fileSn, originalFileName = item.originalFileName };

                    Microsoft.Win32.SaveFileDialog sfd = new Microsoft.Win32.SaveFileDialog();
                    // The dialog is filled in with the original name plus extension, and that
                    // extension is the default.
                    sfd.FileName = fInfo.originalFileName + "." + fInfo.fileExtsn;
                    sfd.DefaultExt = "." + fInfo.fileExtsn;
                    sfd.Filter = "All files (*.*)|*.*";

                    // The two start-folder settings are applied in order, so when both are on, the
                    // fixed folder path wins over the download folder.
                    if (DB.SettingInfo.AppSettingInfo.SAV_DIR_ENABLE)
                    {
                        sfd.InitialDirectory = DB.SettingInfo.AppSettingInfo.FILE_DOWN_PATH;
                    }

                    if (Info.OptionInfo.UseFixedFolderPath)
                    {
                        sfd.InitialDirectory = Info.OptionInfo.FixedFolderPath;
                    }

                    // Cancelling the dialog ends the action without starting a download.
                    if (sfd.ShowDialog() == true)
                    {
                        List<ResponseService.FileInfo> flist = new List<ResponseService.FileInfo>();
                        flist.Add(fInfo);
                        Win_FileUpDown.FileUpDownForm fileDlg = new Win_FileUpDown.FileUpDownForm(flist, Win_FileUpDown.FileUpDownInfo.NameSave, sfd.FileName, "800");
                        fileDlg.Show(m_parent);
                    }
                }
            }
            catch (Exception ex)
            {
                Service.Common.WriteErrorLog("itemFileNm_Click", this.GetType().Name, ex);
            }
        }
        /// <summary>
        /// Asks for a target folder, then downloads in PathSave mode into it.
        /// </summary>
        private void itemFileDir_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WinForms.FolderBrowserDialog fbd = null;
                FileItem item = GetSelectedFileItem();
                if (item != null)
                {
                    ResponseService.FileInfo fInfo = new ResponseService.FileInfo() { fileExtsn = item.fileExtsn, fileId = item.fileId, fileSize = item.fileSize, fileSn = item.fileSn, originalFileName = item.originalFileName };
                    // The folder dialog starts at the virtual path only when VirtualYn is "Y" and
                    // a path is set; otherwise the dialog's own default is used.
                    if (Info.MsgInfo.VirtualYn == "Y" && !string.IsNullOrEmpty(Info.MsgInfo.VirtualPath))
                    {
                        fbd = new WinForms.FolderBrowserDialog()
                        {
                            SelectedPath = Info.MsgInfo.VirtualPath
                        };
                    }
                    else
                    {
                        fbd = new WinForms.FolderBrowserDialog();
                    }
                    if (fbd.ShowDialog() == WinForms.DialogResult.OK)
                    {
                        List<ResponseService.FileInfo> flist = new List<ResponseService.FileInfo>();
                        flist.Add(fInfo);
                        Win_FileUpDown.FileUpDownForm fileDlg = new Win_FileUpDown.FileUpDownForm(flist, Win_FileUpDown.FileUpDownInfo.PathSave, fbd.SelectedPath, "800");
                        fileDlg.Show(m_parent);
                    }
                }
            }
            catch (Exception ex)
            {
                Service.Common.WriteErrorLog("itemFileDir_Click", this.GetType().Name, ex);
            }
        }
        /// <summary>
        /// Opens the configured download folder by passing its path to SetProcessStart.
        /// </summary>
        private void itemFileDirOpen_Click(object sender, RoutedEventArgs e)
        {
            Service.Common.SetProcessStart(DB.SettingInfo.AppSettingInfo.FILE_DOWN_PATH);
        }

        private void itemFwd_Loaded(object sender, RoutedEventArgs e)
        {
           
        }

        /// <summary>
        /// Forwards the selected file to members picked in a new chat. It checks the size and
        /// extension rules, then opens the member picker.
        /// </summary>
        private void itemFwdOrg_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var item = sender as MenuItem;
                if (item == null)
                    return;

                var fileItem = GetSelectedFileItem();
                if (fileItem != null)
                {
                    // The limit is in megabytes, and 0 or less means no limit. With a limit of 10,
                    // files over 10 × 1048576 = 10,485,760 bytes are refused.
                    if (Info.OptionInfo.SayLimitedSizePerUnit > 0 && fileItem.lFileSize > (Info.OptionInfo.SayLimitedSizePerUnit * 1048576d)) {
                        Win_MsgBox.MsgBox.Show(string.Empty, string.Format(Properties.Resources.MsgBox_Cannot_Forwarding_OvereatFile, Info.OptionInfo.SayLimitedSizePerUnit), Win_MsgBox.MsgBoxForm.MsgShow.Ok, m_parent);
                        return;
                    }

                    // The file's extension is lowercased but list entries are compared as stored,
                    // so only lowercase list entries can match.
                    if (Info.OptionInfo.UseSayExtensionRule) {
                        string extension = fileItem.fileExtsn.ToLower();
                        // When IsSayExtLimit is true the list works as an allow list; otherwise it
                        // is a deny list. For example, with the list ["pdf"], "pdf" passes only in
                        // the first mode and is refused only in the second.
                        bool allowFile = Info.OptionInfo.IsSayExtLimit ? Info.OptionInfo.SayExtensionList.Any(f => f == extension) : !Info.OptionInfo.SayExtensionList.Any(f => f == extension);
                        if (allowFile == false) {
                            Win_MsgBox.MsgBox.Show(string.Empty, string.Format("{0}\n[{1}: {2}]",
                                Info.OptionInfo.IsSayExtLimit ? "! " + Properties.Resources.제한된_확장자 : "! " + Properties.Resources.허용되지_않은_확장자,
                                Info.OptionInfo.IsSayExtLimit ? Properties.Resources.제한확장자 : Properties.Resources.허용확장자,
                                string.Join(", ", Info.OptionInfo.SayExtensionList)), Win_MsgBox.MsgBoxForm.MsgShow.Ok, m_parent);
                            return;
                        }
                    }

                    // The clicked menu item stays hidden until the member form closes. Every close
                    // path below shows it again.
                    item.Visibility = Visibility.Collapsed;
                    m_InvitingUser = true;
                    var addForm = new Win_Add.AddForm(Win_Add.AddType.Chat, true, m_parent, false);
                    // Runs when the member form closes. Nothing is forwarded unless the result is
                    // OK and at least one member was chosen; the secret flag comes from the form.
                    addForm.AddFormClosedEvt += (secret) =>
                    {
                        if (addForm.DialogResult == WinForms.DialogResult.OK && addForm.MemberList.Count > 0)
                        {                            
                            // Exactly two members goes the one-on-one route, where an existing
                            // room may be reused. Any other count creates a new group room.
                            if (addForm.MemberList.Count == 2)
                            {                                
                                FwdChatOneOnOne(fileItem, addForm.MemberList, secret); 
                                // 포워드가 끝나고 채팅방이 열려버렸을때 크래시가 나는 경우가 있으므로, invoke해 줌.
                                Dispatcher.Invoke(new Action(() => item.Visibility = Visibility.Visible));
                            }
                            else
                            {
                                FwdChatGroup(fileItem, addForm.MemberList, secret);
                                // 포워드가 끝나고 채팅방이 열려버렸을때 크래시가 나는 경우가 있으므로, invoke해 줌.
                                Dispatcher.Invoke(new Action(() => item.Visibility = Visibility.Visible));
                            }
                        }
                        else
                        {
                            Dispatcher.Invoke(new Action(() => item.Visibility = Visibility.Visible));
                        }

                        // Reset on every close, whatever the outcome.
                        m_InvitingUser = false;
                    };
                    addForm.Show(m_parent);
                }
            }
            catch (Exception ex)
            {
                Service.Common.WriteErrorLog("itemFwdOrg_Click", this.GetType().Name, ex);
            }
        }

        /// <summary>
        /// Saves a copy of the file into a room and returns true when the server reports a
        /// non-empty fileId. If _roomId is empty, a room is first created from _recvList and its
        /// new id is written back through ref so the caller can open it.
        /// </summary>
        private bool FwdAttachFile(FileItem _fileItem, ref string _roomId, List<InsertRoomReceiver> _recvList = null, bool secret = false)
        {
            Dictionary<string, string> formParam = new Dictionary<string, string>();
            Dictionary<string, object> resParam = new Dictionary<string, object>();
            try
            {
                // Room creation needs _recvList. If it is null here, the exception is caught below
                // and the call returns false with a failure message.
                if(string.IsNullOrEmpty(_roomId))
                {
                    // Picks the room type code from the receiver count and the secret flag. More
                    // than 2 receivers gives "6" if secret, else "2"; otherwise "5" if secret,
                    // else "1".
                    formParam["roomType"] = _recvList.Count > 2 ? secret ? "6" : "2" : secret ? "5" : "1";
                    formParam["projectId"] = string.Empty;
                    formParam["roomTitle"] = string.Empty;

                    resParam["receiver"] = _recvList;
                    // A room leader is sent only for rooms with more than two receivers, and it is
                    // the logged-in user.
                    if (_recvList.Count > 2)
                    {
                        formParam["roomLeaderEmpSeq"] = Info.UserInfo.loginInfo.empSeq;
                    }
                    InsertRoomRequest.SetInsertRoom(formParam, resParam);
                    Service.ResponseService.InsertRoomResult irr = resParam["insertRoomResult"] as Service.ResponseService.InsertRoomResult;

                    // Without this write-back through ref, the attach request below and the
                    // caller's room window would have no room id.
                    _roomId = irr.roomId;
                }

                // The same formParam and resParam dictionaries are reused, so the attach request
                // also carries any keys set during room creation.
                formParam["fromPathSeq"] = "800";
                formParam["toPathSeq"] = "800";
                formParam["roomId"] = _roomId;
                formParam["contentType"] = "1";
                resParam["fileList"] = new RequestParam.FileSaveInfo[]{
                    new RequestParam.FileSaveInfo()
                    {
                        fileId = _fileItem.fileId,fileSn = _fileItem.fileSn,
                        originalFileName = _fileItem.originalFileName, fileExtsn = _fileItem.fileExtsn,
                        fileSize = _fileItem.fileSize, chatId = _fileItem.chatId
                    }
                };

                AttachFileSaveRequest.SetAttachFile(formParam, resParam);
                // Success means the server returned a non-empty fileId in attachFileSaveResult.
                return !string.IsNullOrEmpty((resParam["attachFileSaveResult"] as Service.ResponseService.AttachFileSaveResult).fileId);				
            }
            catch (Service.DefaultServiceException defEx) {
                // Both catch blocks log and show the same transfer-failure message. Only the log
                // tag differs.
                Service.Common.WriteErrorLog("FwdAttachFile(Default)",  GetType().Name, defEx);
                Win_MsgBox.MsgBox.Show(string.Empty, Properties.Resources.MsgMain_Failed_TransferFile, Win_MsgBox.MsgBoxForm.MsgShow.Ok, m_parent);
                return false;	
            }
            catch (Exception ex)
            {
                Service.Common.WriteErrorLog("FwdAttachFile", this.GetType().Name, ex);
                Win_MsgBox.MsgBox.Show(string.Empty, Properties.Resources.MsgMain_Failed_TransferFile, Win_MsgBox.MsgBoxForm.MsgShow.Ok, m_parent);
                return false;
            }
        }

        /// <summary>
        /// Forwards to a one-on-one room, reusing the existing room id if GetOneOnOneRoomId finds
        /// one.
        /// </summary>
        private void FwdChatOneOnOne(FileItem _fileItem, List<Win_Add.Control.MemberInfo> _memberList, bool secret = false)
        {
            List<InsertRoomReceiver> recvList = _memberList.Select(u => new InsertRoomReceiver() { empSeq = u.InfoSeq }).ToList();
            // If this returns an empty id, FwdAttachFile creates the room and sets roomId.
            string roomId = Service.Common.GetOneOnOneRoomId(recvList, m_parent, secret);

            // Nothing is opened unless the file was saved to the room.
            if (FwdAttachFile(_fileItem, ref roomId, recvList, secret))
            {
                // If ShowOneOnOneChatRoom returns false, a new room window is built from the
                // picked members.
                if (!Service.Common.ShowOneOnOneChatRoom(m_parent, roomId))
                {
                    CreateChatRoom(_memberList.Select(u => new Service.ResponseService.Receiver() { empSeq = u.InfoSeq, empName = u.InfoNm, positionName = u.PosNm, UserState = u.UserState }).ToList(), roomId, secret);
                }
            }
        }

        /// <summary>
        /// Group forwarding always starts with a null room id, so FwdAttachFile always creates a
        /// new room.
        /// </summary>
        private void FwdChatGroup(FileItem _fileItem, List<Win_Add.Control.MemberInfo> _memberList, bool secret = false)
        {
            string roomId = null;
            List<InsertRoomReceiver> recvList = _memberList.Select(u => new InsertRoomReceiver() { empSeq = u.InfoSeq }).ToList();


            if (FwdAttachFile(_fileItem, ref roomId, recvList, secret))
            {
                CreateChatRoom(_memberList.Select(u => new Service.ResponseService.Receiver() { empSeq = u.InfoSeq, empName = u.InfoNm, positionName = u.PosNm, UserState = u.UserState }).ToList(), roomId, secret);
            }
        }
        /// <summary>
        /// Opens a chat window for the room and receivers, titled from the receiver names found in
        /// the local org data.
        /// </summary>
        private void CreateChatRoom(List<Service.ResponseService.Receiver> recv, string roomId, bool secret = false)
        {
            // Builds a quoted, comma-separated list of up to 60 receiver ids, leaving out the
            // logged-in user. Receivers "A1", "B2" and the user give "'A1', 'B2'".
            string receiverEmpSeqString = string.Join(", ", recv.Where(r => r.empSeq != Info.UserInfo.loginInfo.empSeq).Take(60).Select(r => "'" + r.empSeq + "'"));
            // Only the first match's RecvList is used as the name text. With no match, the title
            // text stays empty.
            var emp = DB.Org.Emp.EmpSearchInfo(DB.OrgData.ChatMemberSearch, receiverEmpSeqString).FirstOrDefault();
            string str = string.Empty;
            if(emp != null)
                str = emp.RecvList;
            // If CheckOneOnOneChat returns true for these receivers and secret flag, no new window
            // is created.
            if (Info.FormsMgr.CheckOneOnOneChat(recv.Select(r => r.empSeq).ToList(), secret))
            {
                return;
            }
            string roomTitle = "";
            // Rooms with more than two receivers get the count in front. Three receivers with
            // names "Kim, Lee" give "(3)Kim, Lee".
            if (recv.Count > 2)
            {
                roomTitle = string.Format("({0}){1}", recv.Count, str);
            }
            else
            {
                roomTitle = str;
            }

            // Exactly two receivers gives a one-on-one type and any other count a multi type, each
            // in a secret variant when secret is true.
            Win_Chat.ChattingRoom chatRoom = new Win_Chat.ChattingRoom(recv.Count == 2 ? secret ? Win_Chat.RoomType.OneOnOneSecret : Win_Chat.RoomType.OneOnOne : secret ? Win_Chat.RoomType.MultiSecret : Win_Chat.RoomType.Multi, recv, roomTitle, roomId, true, "0", null, null);
            // Room status callbacks are wired only when a MainForm is currently open.
            var mainForm = WinForms.Application.OpenForms.OfType<Main.MainForm>().FirstOrDefault();
            if (mainForm != null)
            {
                chatRoom.RoomStatus = mainForm.SetChatRoomInfo;
            }
            // The room is registered with FormsMgr before it is shown.
            Info.FormsMgr.AddChatRoom(chatRoom);
            chatRoom.Show();
        }
        /// <summary>
        /// Overload used by itemFwdRoom_Click for an existing group room. The room id is already
        /// known, so no room is created, and secret defaults to false.
        /// </summary>
        private void FwdChatGroup(FileItem _fItem, string _roomId, List<Service.ResponseService.Receiver> _recv)
        {
            string roomId = _roomId;
            List<InsertRoomReceiver> recvList = _recv.Select(u => new InsertRoomReceiver() { empSeq = u.empSeq }).ToList();
            if(FwdAttachFile(_fItem, ref roomId, recvList))
                CreateChatRoom(_recv, roomId);
        }

        /// <summary>
        /// Overload for an existing one-on-one room. After a successful save, it asks
        /// ShowOneOnOneChatRoom to show the room and ignores the result.
        /// </summary>
        private void FwdChatOneOnOne(FileItem _fileItem, string _roomId, List<Service.ResponseService.Receiver> _recv)
        {
            List<InsertRoomReceiver> recvList = _recv.Select(u => new InsertRoomReceiver() { empSeq = u.empSeq }).ToList();
            string roomId = _roomId;
            if(FwdAttachFile(_fileItem, ref roomId, recvList))
                Service.Common.ShowOneOnOneChatRoom(m_parent, roomId);
        }
        /// <summary>
        /// Saves the file into a room whose window is already open. No receiver list is passed, so
        /// a non-empty roomId is needed; the result is ignored.
        /// </summary>
        private void FwdRoom(FileItem _fileItem, string roomId)
        {
            FwdAttachFile(_fileItem, ref roomId);
        }
        /// <summary>
        /// Forwards the selected file to a room picked from a list. It applies the same size and
        /// extension rules as itemFwdOrg_Click.
        /// </summary>
        private void itemFwdRoom_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                FileItem fileItem = GetSelectedFileItem();
                if (fileItem != null)
                {
                    //파일 크기 제한
                    if (Info.OptionInfo.SayLimitedSizePerUnit > 0 && fileItem.lFileSize > (Info.OptionInfo.SayLimitedSizePerUnit * 1048576d))
                    {
                        Win_MsgBox.MsgBox.Show(string.Empty, string.Format(Properties.Resources.MsgBox_Cannot_Forwarding_OvereatFile, Info.OptionInfo.SayLimitedSizePerUnit), Win_MsgBox.MsgBoxForm.MsgShow.Ok, m_parent);
                        return;
                    }

                    //파일 확장자 제한
                    if (Info.OptionInfo.UseSayExtensionRule)
                    {
                        string extension = fileItem.fileExtsn.ToLower();
                        bool allowFile = Info.OptionInfo.IsSayExtLimit ? Info.OptionInfo.SayExtensionList.Any(f => f == extension) : !Info.OptionInfo.SayExtensionList.Any(f => f == extension);
                        if (allowFile == false)
                        {
                            Win_MsgBox.MsgBox.Show(string.Empty, string.Format("{0}\n[{1}: {2}]",
                                Info.OptionInfo.IsSayExtLimit ? "! " + Properties.Resources.제한된_확장자 : "! " + Properties.Resources.허용되지_않은_확장자,
                                Info.OptionInfo.IsSayExtLimit ? Properties.Resources.제한확장자 : Properties.Resources.허용확장자,
                                string.Join(", ", Info.OptionInfo.SayExtensionList)), Win_MsgBox.MsgBoxForm.MsgShow.Ok, m_parent);
                            return;
                        }
                    }

                    // The room list dialog is modal; anything but OK ends the action.
                    Win_Fwd.FwdRoomListForm fwForm = new Win_Fwd.FwdRoomListForm();
                    if (fwForm.ShowDialog(m_parent) == WinForms.DialogResult.OK)
                    {
                        string roomId = fwForm.SelectedRoomInfo.roomId;
                        Win_Chat.ChattingRoom chatRoom = Service.Common.GetChattingRoom(roomId);
                        // If the room has no open window, the file is forwarded and a window is
                        // opened for the room type. Types other than "2" and "1" do nothing.
                        if (chatRoom == null)
                        {                            
                            if (fwForm.SelectedRoomInfo.roomType == "2")
                            {
                                FwdChatGroup(fileItem, roomId, fwForm.SelectedRoomInfo.receiver);
                            }
                            else if(fwForm.SelectedRoomInfo.roomType == "1")
                            {
                                FwdChatOneOnOne(fileItem, roomId, fwForm.SelectedRoomInfo.receiver);
                            }
                        }
                        else if (chatRoom.WindowState == WinForms.FormWindowState.Minimized)
                        {
                            // The window state is changed through BeginInvoke when called from
                            // another thread. It restores to maximized if btnWinState is checked,
                            // otherwise to normal.
                            if (chatRoom.InvokeRequired)
                            {
                                chatRoom.BeginInvoke(new Action(() =>
                                {
                                    chatRoom.WindowState = chatRoom.btnWinState.Checked ? WinForms.FormWindowState.Maximized : WinForms.FormWindowState.Normal;
                                    chatRoom.Activate();
                                }));
                            }
                            else
                            {
                                chatRoom.WindowState = chatRoom.btnWinState.Checked ? WinForms.FormWindowState.Maximized : WinForms.FormWindowState.Normal;
                                chatRoom.Activate();
                            }

                            // In both open-window cases, the file is forwarded after the window is
                            // brought forward.
                            FwdRoom(fileItem, roomId);
                        }
                        else
                        {
                            if (chatRoom.InvokeRequired)
                            {
                                chatRoom.BeginInvoke(new Action(() => chatRoom.Activate()));
                            }
                            else
                            {
                                chatRoom.Activate();
                            }

                            FwdRoom(fileItem, roomId);                         
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Service.Common.WriteErrorLog("itemFwdRoom_Click", this.GetType().Name, ex);
            }
        }

        /// <summary>
        /// Jumps to the chat message the selected file belongs to, using the item's chatId and
        /// timeStamp. It uses this room's open window or opens a new one.
        /// </summary>
        private void itemFileGoto_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                FileItem fInfo = GetSelectedFileItem();
                if (fInfo != null)
                {
                    // For an open window, activation and the move both run on the window's thread
                    // through BeginInvoke.
                    Win_Chat.ChattingRoom chatRoom = Service.Common.GetChattingRoom(m_roomId);
                    if (chatRoom != null)
                    {
                        chatRoom.BeginInvoke(new Action(() =>
                        {
                            chatRoom.Activate();
                            chatRoom.MoveSearchChat(fInfo.chatId, m_roomId, fInfo.timeStamp);
                        }));
                    }
                    else
                    {
                        // Room details come from FormsMgr first; only if they are missing is the
                        // server asked.
                        var roomInfo = Info.FormsMgr.GetRoomInfo(m_roomId);
                        if(roomInfo == null)
                        {
                            Dictionary<string, string> formParam = new Dictionary<string, string>();
                            Dictionary<string, object> resParam = new Dictionary<string, object>();

                            formParam["roomId"] = m_roomId;

                            RequestService.SearchRoomInfoRequest sriReq = new RequestService.SearchRoomInfoRequest();
                            sriReq.SetRoomInfo(formParam, resParam);
                            // Without "searchRoomInfoResult" in the response, the error is logged
                            // and no window is opened.
                            if (resParam.ContainsKey("searchRoomInfoResult"))
                            {
                                roomInfo = (resParam["searchRoomInfoResult"] as ResponseService.SearchRoomInfoResult).roomInfo;
                            }
                            else
                            {
                                // No message is shown to the user here; the failure is only
                                // logged.
                                Service.Common.WriteErrorLog("ShowSearchChatRoom", "Common", "SetRoomInfo response 데이터가 올바르지 않습니다.");
                                return;
                            }
                        }
                        
                        // More than two receivers gives "(n)" plus ToFrom, otherwise ToFrom alone.
                        // A non-empty roomTitle from the room info replaces either.
                        string roomTitle = roomInfo.receiver.Count > 2 ? string.Format("({0}){1}", roomInfo.receiver.Count, string.Format("{0}", roomInfo.ToFrom)) : roomInfo.ToFrom;
                        if (!string.IsNullOrEmpty(roomInfo.roomTitle))
                        {
                            roomTitle = roomInfo.roomTitle;
                        }

                        try
                        {
                            // The roomType string is parsed by name into RoomType. A value that
                            // does not parse throws and is caught by the inner catch.
                            chatRoom = new Win_Chat.ChattingRoom((Win_Chat.RoomType)Enum.Parse(typeof(Win_Chat.RoomType), roomInfo.roomType), roomInfo.receiver, roomTitle, roomInfo.roomId, "Y".Equals(roomInfo.roomAlarmYn), fInfo.timeStamp, fInfo.chatId);
                            chatRoom.RoomStatus = CysaRex.Info.FormsMgr.MainWindow.SetChatRoomInfo;
                            chatRoom.MarkYn = roomInfo.markYn;
                            Info.FormsMgr.AddChatRoom(chatRoom);
                            chatRoom.Show();
                        }
                        catch (Exception ex)
                        {
                            Service.Common.WriteErrorLog("AllList_MouseDoubleClick", this.GetType().Name, ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Service.Common.WriteErrorLog("itemFileGoto_Click", this.GetType().Name, ex);
            }            
        }
        /// <summary>
        /// Looks up the "FileList" ListBox inside thumbItemList's template. Before the template is
        /// applied, this gives null.
        /// </summary>
        private object GetListBox()
        {
            return thumbItemList.Template.FindName("FileList", thumbItemList);
        }

        /// <summary>
        /// Returns null when the list box is not found or nothing is selected, so every caller
        /// checks for null before acting.
        /// </summary>
        private FileItem GetSelectedFileItem()
        {
            object o = GetListBox();
            if (o != null)
            {
                if ((o as ListBox).SelectedItem == null) return null;

                return (o as ListBox).SelectedItem as FileItem;
            }
            else
            {
                return null;
            }
        }

        private void FileList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Double-clicking an item opens it only when UseSayFileDown is on. It passes null sender
        /// and args, which itemFileOpen_Click does not read.
        /// </summary>
        private void ContentControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (!Info.OptionInfo.UseSayFileDown) return;
            itemFileOpen_Click(null, null);
        }

        /// <summary>
        /// Applies the theme saved in settings. BeginInvoke queues the update on this control's
        /// dispatcher, so callers on any thread can use it.
        /// </summary>
        public void ChangeTheme()
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                // Known setting strings map to a theme. Any other value leaves the current theme
                // unchanged.
                switch (DB.SettingInfo.AppSettingInfo.SELECT_THEME)
                {
                    case "blue":
                        fileViewData.Theme = Info.SELECT_THEME.Blue;
                        break;
                    case "gray":
                        fileViewData.Theme = Info.SELECT_THEME.Gray;
                        break;
                    case "brown":
                        fileViewData.Theme = Info.SELECT_THEME.Brown;
                        break;
                    case "green":
                        fileViewData.Theme = Info.SELECT_THEME.Green;
                        break;
                    case "orange":
                        fileViewData.Theme = Info.SELECT_THEME.Orange;
                        break;
                    case "cust_red":
                        fileViewData.Theme = Info.SELECT_THEME.CustRed;
                        break;
                    case "cust_blue":
                        fileViewData.Theme = Info.SELECT_THEME.CustBlue;
                        break;
                }
            }));
        }               
    }        
}
