/*
 * Shows a paged list of alerts inside a WPF Border hosted by a Windows Forms parent form, loading
 * pages on a background worker and marking alerts read through request services. When the parent
 * form is shown the worker fetches the first page, and scrolling to the bottom fetches the next
 * one while the server reports more. Each page is sorted newest first, flagged at date boundaries
 * and added to the bound collection on the dispatcher. Double-click or Enter opens a token-based
 * link and marks that alert read; the button marks every loaded alert read after confirmation.
 */
using CysaRex.DB;
using CysaRex.Info;
using CysaRex.Properties;
using CysaRex.Service;
using CysaRex.Service.RequestService;
using CysaRex.Service.ResponseService;
using CysaRex.Win_MsgBox;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Timers;
using System.Threading;

namespace CysaRex.Win_Alert.Control
{
    public partial class AlertControl : Border
    {
        /// <summary>
        /// Taken from the control's resources, so items added here reach whatever binds to that
        /// resource; page additions go through the dispatcher.
        /// </summary>
        AlertCollection alertCollection;

        /// <summary>
        /// Sync time returned by the last page request and sent with the next; empty on the first
        /// request.
        /// </summary>
        private string m_strSyncTime;
        /// <summary>
        /// Incremented before each request, so the first request asks for page 1.
        /// </summary>
        private int m_nPageNum;
        /// <summary>
        /// Starts true so the first scroll to the bottom can load; after each page it follows the
        /// server's moreYn, and once false scrolling loads nothing more.
        /// </summary>
        private bool m_bMore = true;
        /// <summary>
        /// One worker is reused for every page load, so a new run may start only while it is not
        /// busy.
        /// </summary>
        private BackgroundWorker m_updateAlertList;

        AlertForm m_parentForm;
        Dictionary<string, string> paramDic;
        Dictionary<string, Object> objDic;

        public AlertControl(AlertForm parent)
        {
            InitializeComponent();
            this.m_parentForm = parent;
            this.m_updateAlertList = new BackgroundWorker();
            this.m_updateAlertList.WorkerSupportsCancellation = true;
            this.m_updateAlertList.DoWork += UpdateAlertList_DoWork;
            this.m_updateAlertList.RunWorkerCompleted += UpdateAlertList_RunWorkerCompleted;
            // The `as` cast leaves the field null if the resource is missing or of another type.
            this.alertCollection = this.Resources["alertCollection"] as AlertCollection;
            this.m_parentForm.Shown += ParentForm_Shown;
            this.m_parentForm.FormClosing += ParentForm_FormClosing;
            // Registers for routed ScrollChanged events raised by AlertScroll.
            AlertScroll.AddHandler(ScrollViewer.ScrollChangedEvent, new ScrollChangedEventHandler(Scroll_Changed));
            
        }        

        public void UpdateList( List<Alert> alertList)
        {
            bool isBusy = this.m_updateAlertList.IsBusy;

            // An empty collection gives 0, so every alert in the list counts as new.
            long maxAlertSeq = alertCollection.Count == 0 ? 0 : alertCollection.Max(a => a.sortAlertSeq);
            // Keeps only alerts newer than every loaded one: with a loaded maximum of 120,
            // incoming 119, 121 and 122 yield 121 and 122.
            var newAlertList = alertList.Where(a => a.sortAlertSeq > maxAlertSeq); 
            foreach (var alertInfo in newAlertList)
            {
            }
        }
        

        #region 리소스 해제 및 초기 리스트 업데이트

        /// <summary>
        /// Cancellation is requested only when the worker runs and has not been asked yet; DoWork
        /// stops at its next check between additions.
        /// </summary>
        private void ParentForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (this.m_updateAlertList.IsBusy && !this.m_updateAlertList.CancellationPending)
            {
                this.m_updateAlertList.CancelAsync();
            }
            this.m_updateAlertList.Dispose();

            // Only loaded alerts are counted, so an empty collection also leads to the RefAlert
            // callback with both arguments false.
            if (this.alertCollection.Where(a => !a.IsRead).Count() == 0 && this.m_parentForm.RefAlert != null)
            {
                this.m_parentForm.RefAlert(false, false);
            }
        }

        private void ParentForm_Shown(object sender, EventArgs e)
        {
            this.m_updateAlertList.RunWorkerAsync();
        }

        private void Scroll_Changed(object sender, ScrollChangedEventArgs e)
        {
            // Any size change of extent or viewport means the event came from layout, not
            // scrolling, and is ignored.
            if (e.ExtentHeightChange != 0 || e.ExtentWidthChange != 0 || e.ViewportHeightChange != 0 || e.ViewportWidthChange != 0)
            {
                //두번 업데이트가 되는 문제가 있음 -> 스크롤 변경시 가로 세로 중 하나라도 변경되었을경우 무시    
                return;
            }

            // The bottom is reached when offset plus viewport equals extent, e.g. extent 1000,
            // viewport 400, offset 600; the IsBusy check stops RunWorkerAsync from throwing on a
            // running worker.
            if (m_bMore && e.ExtentHeight == e.VerticalOffset + e.ViewportHeight && m_updateAlertList.IsBusy == false)
            {
                btnReadAll.Visibility = Visibility.Collapsed;
                loadGrid.Visibility = Visibility.Visible;
                this.m_updateAlertList.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on the worker thread, so all collection changes are posted to the dispatcher.
        /// </summary>
        private void UpdateAlertList_DoWork(object sender, DoWorkEventArgs e)
        {
            SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);

            List<Alert> alertList = GetAlertList(this.m_strSyncTime, Convert.ToString(++m_nPageNum));
            if (alertList != null)
            {
                // The query yields the same Alert objects on each enumeration, so the flags set in
                // the loop below stay on the objects added afterwards.
                var addList = alertList.OrderByDescending(a => a.sortTimeStamp);

                // Flags the first alert of each new date: dates D1, D1, D2 flag only the third
                // alert; the page's first alert is never flagged here.
                for (int i = 0; i < addList.Count(); i++)
                {
                    if (i + 1 < addList.Count())
                    {
                        if (addList.ElementAt(i).Date != addList.ElementAt(i + 1).Date)
                        {
                            addList.ElementAt(i + 1).IsDateSeperate = true;
                        }
                    }
                }

                foreach (var alert in addList)
                {
                    // Checked before each addition, so a cancelled run skips the remaining alerts
                    // of the page.
                    if (this.m_updateAlertList.CancellationPending)
                    {
                        return;
                    }
                    // BeginInvoke does not wait, so some additions may still be queued when
                    // RunWorkerCompleted fires.
                    this.AlertListBox.Dispatcher.BeginInvoke(new Action(() => 
                    {
                        this.alertCollection.Add(alert);                        
                    }));
                }
            }
        }

        /// <summary>
        /// Runs after DoWork ends, whether it loaded, failed or was cancelled, and restores the
        /// button hidden during loading.
        /// </summary>
        private void UpdateAlertList_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            loadGrid.Visibility = Visibility.Collapsed;
            btnReadAll.Visibility = Visibility.Visible;
        }

        private void ReadAlertList_DoWork(object sender, DoWorkEventArgs e)
        {
            SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);

            // A null or non-list argument gives null, which ReadAlertList treats as every loaded
            // alert.
            List<Alert> alertList = e.Argument as List<Alert>;
            ReadAlertList(alertList);
        }

        private void ReadAlertList_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            loadGrid.Visibility = Visibility.Collapsed;
            btnReadAll.Visibility = Visibility.Visible;            
        }

        #endregion 리소스 해제 및 초기 리스트 업데이트

        #region MouseEvent

        private void AlertListBox_DoubleClick(object s, MouseButtonEventArgs e)
        {
            ListBoxItem container = s as ListBoxItem;
            // The handler expects the sender to be a ListBoxItem whose DataContext is an Alert.
            Alert alertInfo = container.DataContext as Alert;            
            var alertSeq = alertInfo.alertSeq;
            SelectAlert(alertInfo);
        }

        private void AlertListBox_PreviewKeyDown(object s, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Return:
                    ListBoxItem container = s as ListBoxItem;
                    Alert alertInfo = container.DataContext as Alert;                    
                    var alertSeq = alertInfo.alertSeq;
                    SelectAlert(alertInfo);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The link request and read request run on a thread-pool thread; the link opens first,
        /// then an unread alert is marked read on its own.
        /// </summary>
        private void SelectAlert(Alert alertInfo)
        {
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback((Object o) =>
            {
                this.SetLink(alertInfo);
                if (alertInfo.IsRead == false)
                {
                    List<Alert> alertList = new List<Alert>() { alertInfo };
                    this.ReadAlertList(alertList);
                }
            }));
        }

        private void EventStart()
        {

        }

        private void SetLink(Alert alertInfo)
        {
            try
            {
                Dictionary<string, string> paramDic = new Dictionary<string, string>();
                Dictionary<string, Object> objDic = new Dictionary<string, Object>();
                paramDic["langCode"] = UserInfo.loginInfo.nativeLangCode;
                paramDic["linkType"] = "A";
                paramDic["lSeq"] = alertInfo.alertSeq;

                paramDic["eventType"] = alertInfo.eventType;
                paramDic["eventSubType"] = alertInfo.eventSubType;

                // For this mail case urlPath is a format string whose {0} and {1} receive the
                // "muid=" and "email=" parts built here.
                if (alertInfo.eventType == "MAIL" && alertInfo.eventSubType == "MA001")
                {
                    // Picks the company entry matching the logged-in user's biz, company and
                    // department sequence numbers.
                    var compInfo = UserInfo.loginInfo.companyList.Where((c) =>
                            c.bizSeq == UserInfo.loginInfo.bizSeq &&
                            c.compSeq == UserInfo.loginInfo.compSeq && 
                            c.deptSeq == UserInfo.loginInfo.deptSeq
                            ).FirstOrDefault();
                    paramDic["urlPath"] = String.Format(alertInfo.urlPath, "muid=" + alertInfo.mailUid, "email=" + compInfo.emailAddr + "@" + compInfo.emailDomain);
                }
                else
                {
                    paramDic["urlPath"] = alertInfo.urlPath;
                }                
                // When the token request returns false, nothing opens and no message is shown.
                if (MsgLinkTokenRequest.SetMsgLinkToken(paramDic, objDic))
                {
                    if (objDic.ContainsKey("msgLinkTokenResult"))
                    {
                        string ssoToken = (objDic["msgLinkTokenResult"] as MsgLinkTokenResult).ssoToken;

                        // The URL is the company domain plus "/gw/MsgLogOn.do" with the link type,
                        // the returned token and the group sequence as query values.
                        Common.SetLink(string.Format("{0}{1}?linkType=A&ssoToken={2}&groupSeq={3}", UserInfo.loginInfo.compDomain, "/gw/MsgLogOn.do", ssoToken, UserInfo.loginInfo.groupSeq), false);
                    }
                    else
                    {
                        // Thrown so the matching catch below only logs it, without a message box.
                        throw new OnlyLogException("SetMsgLinkToken response 데이터가 올바르지 않습니다.");
                    }
                }                
            }
            catch (DefaultServiceException ex)
            {
                // Service errors are logged and also shown in a message box owned by the parent
                // form.
                Common.WriteErrorLog("StartLink(Default)", "Common", ex);
                CysaRex.Win_MsgBox.MsgBox.Show(string.Empty, ex.Message, CysaRex.Win_MsgBox.MsgBoxForm.MsgShow.Ok, m_parentForm);
            }
            catch (OnlyLogException ex)
            {
                Common.WriteErrorLog("StartLink", "Common", ex);
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("StartLink", "Common", ex);
                CysaRex.Win_MsgBox.MsgBox.Show(string.Empty, ex.Message, CysaRex.Win_MsgBox.MsgBoxForm.MsgShow.Ok, m_parentForm);
            }

        }

        #endregion MouseEvent

        /// <summary>
        /// Requests one page of 50 alerts; on any exception it logs and returns null, leaving the
        /// sync time and the more flag unchanged.
        /// </summary>
        private List<Alert> GetAlertList(string syncTime, string reqPageNum)
        {
            // paramDic and objDic are shared fields, created on first use. They are cleared after
            // each request and reused by the next page request.
            if ( null == paramDic)
            {
                paramDic = new Dictionary<string, string>();
                objDic = new Dictionary<string, Object>();
            }

            List<Alert> alertList = null;
            paramDic["syncTime"] = String.IsNullOrEmpty(syncTime) ? string.Empty : syncTime;            
            paramDic["pageSize"] = "50";
            paramDic["pageNum"] = reqPageNum;
            try
            {
                AlertListRequest.SetAlertList(paramDic, objDic);
                // A missing result key throws KeyNotFoundException, which the catch below logs.
                var listResult = objDic["alertListResult"] as AlertListResult;
                alertList = listResult.alertList;
                this.m_strSyncTime = listResult.syncTime;
                // Only an exact "Y" keeps more pages loadable; any other value or null stops
                // further loads.
                this.m_bMore = "Y".Equals(listResult.moreYn);                
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("GetAlertList", this.GetType().Name, ex);
            }


            // Cleared even after a failure, so the next page request starts from empty
            // dictionaries.
            paramDic.Clear();
            objDic.Clear();
            return alertList;
        }

        /// <summary>
        /// A null list means every loaded alert; local readYn is set to "Y" only after the read
        /// request returns without throwing.
        /// </summary>
        private void ReadAlertList(List<Alert> alertList)
        {
            var paramDic = new Dictionary<string, string>();
            var objDic = new Dictionary<string, Object>();
            // The deferred query sends only each alert's sequence number; a null list sends a null
            // alertSeqList.
            var list = alertList == null
                ? null :
                from a in alertList select new AlertSeq { alertSeq = a.alertSeq };
            objDic["alertSeqList"] = list;
            
            try
            {             
                AlertReadRequest.SetAlertRead(paramDic, objDic);
                
                if (alertList != null)
                {
                    foreach (Alert alert in alertList)
                    {
                        alert.readYn = "Y";
                    }
                }
                else
                {
                    foreach (Alert alert in this.alertCollection)
                    {
                        alert.readYn = "Y";
                    }
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("ReadAlertList", this.GetType().Name, ex);
            }
        }

        /// <summary>
        /// Does nothing when no loaded alert is unread; otherwise asks for confirmation and, on OK,
        /// marks all read on the UI thread.
        /// </summary>
        private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var unreadList = this.alertCollection.Where(a => !a.IsRead);
            if (unreadList.Count() == 0)
            {
                return;
            }
            else if (CysaRex.Win_MsgBox.MsgBox.Show(string.Empty, CysaRex.Properties.Resources.MsgBox_Read_All_AlertList, CysaRex.Win_MsgBox.MsgBoxForm.MsgShow.OkOrCancel, this.m_parentForm) == System.Windows.Forms.DialogResult.OK)
            {                
                ReadAlertList(null);
            }
        }
    }
    
    /// <summary>
    /// A non-generic subclass gives XAML a concrete type it can create as a resource.
    /// </summary>
    public class AlertCollection : ObservableCollection<Alert>
    {
        public AlertCollection()
        {
        }
    }


    /// <summary>
    /// Each setter stores the value and raises PropertyChanged with the property name, even when
    /// the value is unchanged.
    /// </summary>
    public class TabControlData : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The event is raised only when a handler is attached.
        /// </summary>
        private void SetPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        private SELECT_THEME _theme;
        public SELECT_THEME Theme
        {
            get { return this._theme; }
            set
            {
                this._theme = value;
                SetPropertyChanged("Theme");
            }
        }
        private bool m_bAllNewItem;
        public bool HasAllNewItem
        {
            get { return this.m_bAllNewItem; }
            set
            {
                this.m_bAllNewItem = value;
                SetPropertyChanged("HasAllNewItem");
            }
        }
        private bool m_bMentionNewItem;
        public bool HasMentionNewItem
        {
            get { return this.m_bMentionNewItem; }
            set
            {
                this.m_bMentionNewItem = value;
                SetPropertyChanged("HasMentionNewItem");
            }
        }

        private bool m_bSelectedAllNewTab;
        public bool SelectedAllNewTab
        {
            get { return this.m_bSelectedAllNewTab; }
            set
            {
                this.m_bSelectedAllNewTab = value;
                SetPropertyChanged("SelectedAllNewTab");
            }
        }

        private bool m_bSelectedMentionTab;
        public bool SelectedMentionTab
        {
            get { return this.m_bSelectedMentionTab; }
            set
            {
                this.m_bSelectedMentionTab = value;
                SetPropertyChanged("SelectedMentionTab");
            }
        }

        /// <summary>
        /// The event name passed below must match the property name ShowAllDetail, not the field
        /// name, for bindings to refresh.
        /// </summary>
        private bool m_bShowDetail;
        public bool ShowAllDetail
        {
            get { return this.m_bShowDetail; }
            set
            {
                this.m_bShowDetail = value;
                SetPropertyChanged("ShowAllDetail");
            }
        }
    }
}
