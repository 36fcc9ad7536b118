/*
 * Pages the new alert list into a list box, switching between an all tab and a mention tab. A
 * BackgroundWorker sends each page request and returns the tab flag with the answer. The
 * completion handler drops an answer whose flag no longer matches the shown tab. Otherwise it
 * appends the alerts and moves the time stamp cursor on. The first page loads when the parent form
 * is first shown, and later pages load when the user scrolls to the bottom. After each page and
 * each read, the unread counts are fetched on the thread pool to set the tabs' red marks, which
 * the parent receives through RefAlert on closing.
 */
using CysaRex.DB;
using CysaRex.Info;
using CysaRex.ObjData;
using CysaRex.Service;
using CysaRex.Service.RequestService;
using CysaRex.Service.ResponseService;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CysaRex.Win_Alert.Control
{
    /// <summary>
    /// The alert box of servers that list alerts through P356: an all tab and a mention tab, paged
    /// by the time stamp of the last alert, read one by one (P357) or all at once (P360).
    /// </summary>
    public partial class AlertNewControl : UserControl
    {
        private readonly AlertForm m_parentForm;
        /// <summary>
        /// Bound to AlertListBox; pages are appended here and a tab change clears it.
        /// </summary>
        private readonly AlertNewCollection m_alertCollection = new AlertNewCollection();
        /// <summary>
        /// Serves as the DataContext for the tab selection, the red marks, the detail check and the
        /// theme; the all tab starts selected.
        /// </summary>
        private readonly TabControlData m_tabData = new TabControlData { SelectedAllNewTab = true };
        /// <summary>
        /// One worker loads one page at a time; cancellation support lets a tab change or closing
        /// call CancelAsync.
        /// </summary>
        private readonly BackgroundWorker m_updateAlertList = new BackgroundWorker { WorkerSupportsCancellation = true };

        /// <summary>
        /// Empty before the first page and after a tab change; each answer's timeStamp is sent back
        /// to ask for the page after it.
        /// </summary>
        private string m_timeStamp = string.Empty;
        /// <summary>
        /// Once the server's moreYn is anything but "Y", scrolling to the bottom no longer asks for
        /// pages.
        /// </summary>
        private bool m_bMore = true;

        public AlertNewControl(AlertForm parent)
        {
            InitializeComponent();
            m_parentForm = parent;
            DataContext = m_tabData;
            AlertListBox.ItemsSource = m_alertCollection;
            tabAll.Content = Properties.Resources.OrgCtrl_ComboItem_All;
            btnReadAll.Content = "✔";
            btnReadAll.ToolTip = Properties.Resources.MsgBox_Read_All_AlertList;

            m_updateAlertList.DoWork += UpdateAlertList_DoWork;
            m_updateAlertList.RunWorkerCompleted += UpdateAlertList_RunWorkerCompleted;
            m_parentForm.Shown += (s, e) => LoadPage();
            m_parentForm.FormClosing += ParentForm_FormClosing;
            // Added by code so the ScrollChanged event bubbling up from the list box's inner
            // ScrollViewer reaches Scroll_Changed.
            AlertListBox.AddHandler(ScrollViewer.ScrollChangedEvent, new ScrollChangedEventHandler(Scroll_Changed));
        }

        private bool IsMentionTab { get { return m_tabData.SelectedMentionTab; } }

        public void ChangeTheme()
        {
            // "cust_blue" names SELECT_THEME.CustBlue.
            m_tabData.Theme = (SELECT_THEME)Enum.Parse(typeof(SELECT_THEME), SettingInfo.AppSettingInfo.SELECT_THEME.Replace("_", ""), true);
        }

        private void ParentForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (m_updateAlertList.IsBusy && !m_updateAlertList.CancellationPending)
            {
                m_updateAlertList.CancelAsync();
            }
            // Hands the two marks to the alert form as it closes; nothing is sent when RefAlert is
            // null.
            m_parentForm.RefAlert?.Invoke(m_tabData.HasAllNewItem, m_tabData.HasMentionNewItem);
        }

        private void LoadPage()
        {
            // A page already loading makes this call a no-op, so repeated bottom scrolls send one
            // request.
            if (m_updateAlertList.IsBusy)
            {
                return;
            }
            loadGrid.Visibility = Visibility.Visible;
            // The tab flag goes in as the argument and comes back with the result, where the
            // completion checks it against the current tab.
            m_updateAlertList.RunWorkerAsync(IsMentionTab ? "Y" : "N");
        }

        private void Scroll_Changed(object sender, ScrollChangedEventArgs e)
        {
            // Changes of size come from items being added; only the user's scroll to the bottom
            // asks for the next page.
            if (e.ExtentHeightChange != 0 || e.ViewportHeightChange != 0)
            {
                return;
            }
            // The bottom is where the offset plus the viewport equals the extent: with extent 1000
            // and viewport 400, an offset of 600 loads the next page; an unscrolled list, offset
            // 0, never does.
            if (m_bMore && e.VerticalOffset > 0 && e.ExtentHeight == e.VerticalOffset + e.ViewportHeight)
            {
                LoadPage();
            }
        }

        private void UpdateAlertList_DoWork(object sender, DoWorkEventArgs e)
        {
            SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);
            string mentionYn = e.Argument as string;
            // The current cursor is sent with a page size of 50 and the tab's mention flag.
            var paramDic = new Dictionary<string, string>
            {
                ["timeStamp"] = m_timeStamp,
                ["reqType"] = string.Empty,
                ["reqSubType"] = string.Empty,
                ["pageSize"] = "50",
                ["newYn"] = "N",
                ["mentionYn"] = mentionYn
            };
            var objDic = new Dictionary<string, object>();
            try
            {
                // The request puts its answer under "alertListNewResult"; a throw, including a
                // missing key, is logged and leaves e.Result null, which the completion treats as
                // nothing to add.
                new AlertNewListRequest().SetAlertNewList(paramDic, objDic);
                var result = objDic["alertListNewResult"] as AlertListNewResult;
                e.Result = new object[] { mentionYn, result };
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("UpdateAlertList_DoWork", GetType().Name, ex);
            }
        }

        private void UpdateAlertList_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The loading mask is hidden even when the answer is then dropped.
            loadGrid.Visibility = Visibility.Collapsed;
            var answer = e.Result as object[];
            // A page asked for by the other tab, before the tab changed, is dropped.
            if (e.Cancelled || answer == null || (string)answer[0] != (IsMentionTab ? "Y" : "N"))
            {
                return;
            }
            var result = (AlertListNewResult)answer[1];
            // The cursor moves on before the items are added, so the next scroll asks for the page
            // after this one.
            m_timeStamp = result.timeStamp;
            m_bMore = "Y".Equals(result.moreYn);

            // Starting from the last shown alert carries the date comparison across pages: a new
            // page whose first alert shares the shown last alert's date gets no date line.
            AlertNew last = m_alertCollection.LastOrDefault();
            foreach (AlertNew alert in result.alertList.OrderByDescending(a => a.createTime))
            {
                // Only the first alert of an empty list is marked first.
                alert.IsFirstItem = last == null;
                // A date line goes above the first alert of each day.
                alert.IsSeperate = last == null || last.seperateDate != alert.seperateDate;
                // New rows follow the detail check's current state.
                alert.ShowDetail = m_tabData.ShowAllDetail;
                m_alertCollection.Add(alert);
                last = alert;
            }
            // The two count requests run on the thread pool so they don't hold up the UI thread.
            System.Threading.ThreadPool.QueueUserWorkItem(o => RefreshNewItem());
        }

        /// <summary>
        /// The red marks of the tabs: the server's count of unread alerts of each (P355).
        /// </summary>
        private void RefreshNewItem()
        {
            try
            {
                // Each tab's mark comes from its own request; if the second throws, the first mark
                // keeps its new value and the mention mark keeps its old one.
                m_tabData.HasAllNewItem = UnreadCount("N") > 0;
                m_tabData.HasMentionNewItem = UnreadCount("Y") > 0;
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("RefreshNewItem", GetType().Name, ex);
            }
        }

        private int UnreadCount(string mentionYn)
        {
            var objDic = new Dictionary<string, object>();
            new AlertCntNewRequest().SetAlertCntNew(new Dictionary<string, string> { ["mentionYn"] = mentionYn }, objDic);
            // A missing or null result throws here, and RefreshNewItem catches and logs it.
            return (objDic["alertCntNewResult"] as AlertCntNewResult).alertCnt;
        }

        private void Tab_Click(object sender, RoutedEventArgs e)
        {
            bool mention = sender == tabMention;
            // Clicking the tab already shown does nothing, so its list is not reloaded.
            if (mention == IsMentionTab)
            {
                return;
            }
            m_tabData.SelectedMentionTab = mention;
            m_tabData.SelectedAllNewTab = !mention;
            // Clearing the list and resetting the cursor and more flag makes the new tab load from
            // its first page.
            m_alertCollection.Clear();
            m_timeStamp = string.Empty;
            m_bMore = true;
            // A page still loading can't be replaced at once: the worker is cancelled, and
            // LoadAfterCancel starts the new tab's load when it ends, while the tab check drops
            // the old page.
            if (m_updateAlertList.IsBusy)
            {
                m_updateAlertList.CancelAsync();
                m_updateAlertList.RunWorkerCompleted += LoadAfterCancel;
                return;
            }
            LoadPage();
        }

        private void LoadAfterCancel(object sender, RunWorkerCompletedEventArgs e)
        {
            // Unsubscribes at once so the handler reacts to one completion only.
            m_updateAlertList.RunWorkerCompleted -= LoadAfterCancel;
            // Queued on the dispatcher so the new load begins after the current completion
            // handling is done.
            Dispatcher.BeginInvoke(new Action(LoadPage));
        }

        private void chkDetail_Click(object sender, RoutedEventArgs e)
        {
            foreach (AlertNew alert in m_alertCollection)
            {
                alert.ShowDetail = m_tabData.ShowAllDetail;
            }
        }

        private void AlertListBox_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A sender that is not a list box item gives null, which SelectAlert ignores.
            SelectAlert((sender as ListBoxItem)?.DataContext as AlertNew);
        }

        private void AlertListBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                SelectAlert((sender as ListBoxItem)?.DataContext as AlertNew);
            }
        }

        private void SelectAlert(AlertNew alert)
        {
            if (alert == null)
            {
                return;
            }
            OpenLink(alert);
            // Only unread alerts are reported, on the thread pool; the tab marks refresh only if
            // the read call did not throw.
            if (!alert.readYn)
            {
                System.Threading.ThreadPool.QueueUserWorkItem(o =>
                {
                    if (ReadAlerts(new List<AlertNew> { alert }))
                    {
                        RefreshNewItem();
                    }
                });
            }
        }

        /// <summary>
        /// A chat alert opens its room at the chat; any other opens its page in the browser with a
        /// one-time sign-on token, as the first alert box does.
        /// </summary>
        private void OpenLink(AlertNew alert)
        {
            JObject data = alert.data as JObject;
            // Data that is not a JObject gives a null roomId, so the alert opens through the
            // browser path.
            string roomId = data?.Value<string>("roomId");
            if (alert.eventType == "TALK" && !string.IsNullOrEmpty(roomId))
            {
                // A TALK alert with a room opens that room at the alert's chatId, with no server
                // token.
                Common.ShowSearchChatRoom(m_parentForm, roomId, "0", data.Value<string>("chatId"));
                return;
            }
            // The token request runs on the thread pool, so the UI stays responsive while it
            // waits.
            System.Threading.ThreadPool.QueueUserWorkItem(o =>
            {
                try
                {
                    var paramDic = new Dictionary<string, string>
                    {
                        ["langCode"] = UserInfo.loginInfo.nativeLangCode,
                        ["linkType"] = "A",
                        ["lSeq"] = alert.alertId,
                        ["eventType"] = alert.eventType,
                        ["eventSubType"] = alert.eventSubType,
                        ["urlPath"] = alert.url
                    };
                    var objDic = new Dictionary<string, object>();
                    // The browser opens only when the token request succeeds and its result is
                    // present; otherwise nothing is shown.
                    if (MsgLinkTokenRequest.SetMsgLinkToken(paramDic, objDic) && objDic.ContainsKey("msgLinkTokenResult"))
                    {
                        string ssoToken = (objDic["msgLinkTokenResult"] as MsgLinkTokenResult).ssoToken;
                        // The address joins the company domain, the fixed sign-on path, the token
                        // and the group.
                        Common.SetLink(string.Format("{0}{1}?linkType=A&ssoToken={2}&groupSeq={3}", UserInfo.loginInfo.compDomain, "/gw/MsgLogOn.do", ssoToken, UserInfo.loginInfo.groupSeq), false);
                    }
                }
                catch (Exception ex)
                {
                    Common.WriteErrorLog("OpenLink", GetType().Name, ex);
                }
            });
        }

        /// <summary>
        /// Marks the alerts read on the server, and then in the list; null marks all of the shown
        /// tab read.
        /// </summary>
        private bool ReadAlerts(List<AlertNew> alerts)
        {
            var paramDic = new Dictionary<string, string>();
            var objDic = new Dictionary<string, object>();
            try
            {
                // With null, the server is asked to mark every alert of the shown tab read (P360);
                // otherwise only the given ids (P357).
                if (alerts == null)
                {
                    paramDic["mentionYn"] = IsMentionTab ? "Y" : "N";
                    new AlertReadAllNewRequest().SetAlertReadAllNew(paramDic, objDic);
                }
                else
                {
                    // The id list goes in objDic because paramDic holds only strings.
                    objDic["alertIds"] = alerts.Select(a => a.alertId).ToList();
                    new AlertReadNewRequest().SetAlertReadNew(paramDic, objDic);
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("ReadAlerts", GetType().Name, ex);
                return false;
            }
            // Local read marks change only after the server call did not throw; with null, every
            // alert shown in the list is marked.
            foreach (AlertNew alert in alerts ?? m_alertCollection.ToList())
            {
                alert.readYn = true;
            }
            return true;
        }

        private void btnReadAll_Click(object sender, RoutedEventArgs e)
        {
            // With every shown alert already read, no prompt appears.
            if (!m_alertCollection.Any(a => !a.readYn))
            {
                return;
            }
            if (Win_MsgBox.MsgBox.Show(string.Empty, Properties.Resources.MsgBox_Read_All_AlertList, Win_MsgBox.MsgBoxForm.MsgShow.OkOrCancel, m_parentForm) == System.Windows.Forms.DialogResult.OK)
            {
                // This read-all call runs on the UI thread; only the count refresh after it moves
                // to the thread pool.
                if (ReadAlerts(null))
                {
                    System.Threading.ThreadPool.QueueUserWorkItem(o => RefreshNewItem());
                }
            }
        }
    }
}
