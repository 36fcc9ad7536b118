/*
 * Loads pages of messages for one post box into a shared MsgList through a BackgroundWorker.
 * SetMsg asks for newer (reqType "1") or older (reqType "2") messages relative to the list's
 * largest or smallest SortTimeStamp, and ChangeMsgList clears the list and starts a search; both
 * hand a PostFindInfo to DoWork. DoWork sends one request through
 * MessageListRequest.SetMessageList, stores the more-pages flags and adds each returned message on
 * the control's dispatcher. RunWorkerCompleted reports an empty search and releases the static
 * IsMsgUpdateComplete flag, which every instance shares so that loads in different lists do not
 * overlap.
 */
using System.Windows.Forms;
using System.Linq;
using System.ComponentModel;
using CysaRex.Service.ResponseService;
using CysaRex.Service.RequestService;
using System.Collections.Generic;
using System;
using CysaRex.Win_MsgBox;
using CysaRex.Control_Find;
using CysaRex.Service;
using CysaRex.Properties;
using CysaRex.Info;
using static CysaRex.DB.SettingInfo;

namespace CysaRex.Win_PostBox.Control {
    public class MsgListInfo {

        /// <summary>
        /// All is the initial value; Find is set by ChangeMsgList, and Done by RunWorkerCompleted
        /// after a successful load in the All state.
        /// </summary>
        public enum State { All = 0, Find = 1, Done = 2 };
        public State ListState { get; set; }

        /// <summary>
        /// Shared by every MsgListInfo: cleared when a DoWork starts, set again in DoWork's catch
        /// and RunWorkerCompleted's finally, and checked by ChangeMsgList and DoWork.
        /// </summary>
        private static bool IsMsgUpdateComplete = true;
        #region <BackgroundWorker> 백그라운드 워커 선언 및 초기화
        BackgroundWorker m_msgUpdateBgWork;
        public BackgroundWorker MsgUpdateBgWork {
            get {
                if (m_msgUpdateBgWork == null) { m_msgUpdateBgWork = new BackgroundWorker(); }
                return m_msgUpdateBgWork;
            }
        }
        #endregion

        #region <Page>
        /// <summary>
        /// Older pages are assumed to exist until a reply's moreYn says otherwise; newer pages are
        /// not.
        /// </summary>
        public bool IsBeforeMore = true;
        public bool IsAfterMore = false;
        #endregion

        string m_type;
        MsgList m_msgList;
        PostBoxControl m_parentControl;
        PostBoxForm m_parent;
        PostFindInfo m_info;
        #region <MsgListInfo>
        public MsgListInfo(PostBoxForm _parent, MsgTypeInfo type, PostBoxControl _postBox, MsgList _msgList) {
            // The enum's numeric value as text, sent as searchType; e.g. a value of 3 becomes "3".
            m_type = ((int)type).ToString();
            m_msgList = _msgList;
            m_parentControl = _postBox;
            m_parent = _parent;
            MsgUpdateBgWork.WorkerSupportsCancellation = true;
            MsgUpdateBgWork.DoWork += MsgUpdateBgWork_DoWork;
            MsgUpdateBgWork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(MsgUpdateBgWork_RunWorkerCompleted);
            m_parent.FormClosing += Parent_FormClosing;
        }
        #endregion

        /// <summary>
        /// CancelAsync only sets CancellationPending, which DoWork never reads, so the loop keeps
        /// pumping UI messages until the running load finishes and only then disposes the worker.
        /// </summary>
        private void Parent_FormClosing(object sender, FormClosingEventArgs e) {
            if (MsgUpdateBgWork != null) {
                if (MsgUpdateBgWork.IsBusy) {
                    MsgUpdateBgWork.CancelAsync();
                }
                while (MsgUpdateBgWork.IsBusy) {
                    System.Windows.Forms.Application.DoEvents();
                }
                MsgUpdateBgWork.Dispose();
            }
        }

        #region <메히드> 쪽지 찾기 정보를 전달받아 쪽지를 가져온다.
        /// <summary>
        /// Ignored while this or any other list is loading; otherwise the list is cleared and the
        /// search results replace it.
        /// </summary>
        public void ChangeMsgList(PostFindInfo info) {
            // IsBusy covers this instance and the static flag covers every instance; a rejected
            // search is dropped without notice.
            if (!MsgUpdateBgWork.IsBusy && IsMsgUpdateComplete) {
                m_info = info;
                m_msgList.Clear();
                ListState = State.Find;
                // m_info is kept after the search starts because DoWork reads its SearchKind and
                // SearchWord whenever ListState is Find, including for later SetMsg pages.
                MsgUpdateBgWork.RunWorkerAsync(info); 
            }
        }

        /// <summary>
        /// 예약 쪽지 삭제
        /// </summary>
        /// <param name="msgId">MQTT로 받은 삭제할 쪽지의 ID</param>
        public void RemoveReserveMsg(string msgId) {
            // Found on the calling thread but removed through BeginInvoke, so the removal runs
            // later on the UI thread and this call returns at once.
            var msg = m_msgList.Where(m => m.msgId == msgId).FirstOrDefault();
            if(msg != null) {
                m_parentControl.Dispatcher.BeginInvoke(new Action(() => {
                    m_msgList.Remove(msg);
                }));
            }
        }

        /// <summary>
        /// Clears only the stored search; ListState is left as it is, and DoWork reads m_info
        /// whenever ListState is Find.
        /// </summary>
        public void RefInfo() {
            m_info = null;
        }

        #region <메히드> 쪽지를 새로 가져온다.
        public void SetMsg(bool bRecent = false, bool bMqttRecv = false) {
            // Ignored while this worker is busy; the static flag is not checked here, so a clash
            // with another list is caught in DoWork instead.
            if (!MsgUpdateBgWork.IsBusy) {
                string ts = "0";
                if (bRecent) {
                    // Newer messages start after the largest key and older ones before the
                    // smallest: for keys 100, 250 and 175 a recent request sends "250" and an
                    // older one "100"; an empty list sends "0".
                    ts = m_msgList.Count > 0 ? m_msgList.Max(m => m.SortTimeStamp).ToString() : "0";
                }
                else {
                    ts = m_msgList.Count > 0 ? m_msgList.Min(m => m.SortTimeStamp).ToString() : "0";
                }
                PostFindInfo info = new PostFindInfo() {
                    ReqType = bRecent ? "1" : "2",
                    SearchType = m_type,
                    SearchKind = String.Empty,
                    SearchWord = String.Empty,
                    TimeStamp = ts,
                    IsMqttRecv = bMqttRecv,
                };
                MsgUpdateBgWork.RunWorkerAsync(info);
            }
        }
        #endregion

        #endregion

        #region <BackgroundWorker>백그라운드 워커 이벤트
        private void MsgUpdateBgWork_DoWork(object sender, DoWorkEventArgs e) {
            // Another load holds the shared flag, so this run ends as cancelled with no request
            // sent.
            if (!IsMsgUpdateComplete) {
                e.Cancel = true;
                e.Result = null;
                Common.WriteInfoLog("MsgUpdateBgWork_DoWork", "MsgUpdate Cancel");
                return;
            }
            IsMsgUpdateComplete = false;
            PostFindInfo info = (PostFindInfo)e.Argument;
            string timeStamp = info.TimeStamp;

            // Pages are fixed at 30 messages; timeStamp is added inside the loop.
            Dictionary<string, string> param = new Dictionary<string, string>() {
                { "reqType", info.ReqType }, 
                { "reqSubType", "N" }, 
                { "searchType", info.SearchType },
                { "searchKind", ListState == State.Find ? m_info.SearchKind : info.SearchKind },
                { "searchWord", ListState == State.Find ? m_info.SearchWord : info.SearchWord },
                { "pageSize", "30" } };
            Dictionary<string, object> obj = new Dictionary<string, object>();
            if (ListState == State.Find) {
                // Search kinds "1" and "3" send the search word as the one employee seq unless
                // resigned employees are searched; all other cases send an empty array.
                if ((m_info.SearchKind == "1" || m_info.SearchKind == "3")) {
                    obj["searchEmpSeq"] = m_info.IsSearchResignEmp ? new string[0] : new string[] { m_info.SearchWord };
                }
                else {
                    obj["searchEmpSeq"] = new string[0];
                }
            }
            else {
                obj["searchEmpSeq"] = new string[0];
            }

            try {
                List<MessageInfo> messageInfoList = new List<MessageInfo>();
                bool bMore = true;
                // Every branch below sets bMore to false, so the body runs once per load.
                while (bMore) {
                    Common.WriteInfoLog("MsgListInfo - MsgUpdateBgWork", "#### bMore: " + bMore +", While문 시작");
                    param["timeStamp"] = timeStamp;
                    MessageListRequest dbo = new MessageListRequest();
                    m_parentControl.VisibleLoadingCtrl(true);
                    dbo.SetMessageList(param, obj);
                    m_parentControl.VisibleLoadingCtrl(false);
                    // SetMessageList delivers its reply by writing obj["msgListResult"]; the
                    // request blocks this worker thread while the loading control is shown.
                    MsgListResult rst = obj["msgListResult"] as MsgListResult;
                    if (rst.messageList.Count > 0)
                        messageInfoList.AddRange(rst.messageList);
                    // Calendar and newer-message requests update IsAfterMore, older-message
                    // requests IsBeforeMore, each true only for moreYn "Y".
                    if (info.IsCalendarReq) {
                        IsAfterMore = (rst.moreYn == "Y");
                        bMore = false;
                    }
                    else if (info.ReqType == "1") {
                        IsAfterMore = (rst.moreYn == "Y");
                        bMore = false;
                    }
                    else {
                        IsBeforeMore = (rst.moreYn == "Y");
                        bMore = false;
                    }
                }

                #region <MsgInsert>
                if (messageInfoList.Count > 0) {
                    foreach (var item in messageInfoList) {
                        // Invoke blocks until each add has run on the UI thread, so messages are
                        // appended in reply order; ids in WaitingMsgIds are marked read before
                        // they are added.
                        m_parentControl.Dispatcher.Invoke(new Action(() => {
                            if (m_parentControl.WaitingMsgIds.Contains(item.msgId)) {
                                item.readYn = "Y";
                            }
                            m_msgList.Add(item);
                        }));
                    }
                }
                #endregion
                e.Result = messageInfoList;
            }
            catch (Exception ex) {
                Common.WriteErrorLog("MsgUpdateBgWork_DoWork", GetType().Name, ex);
                // On failure Result stays null, so RunWorkerCompleted skips both the no-results
                // message and the Done transition.
                IsMsgUpdateComplete = true;
                return;
            }
        }

        private void MsgUpdateBgWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            try {
                if (e.Cancelled) {
                    Common.WriteInfoLog("MsgUpdateBgWork_RunWorkerCompleted", "Cancelled");
                    return;
                }
                List<MessageInfo> res = (List<MessageInfo>)e.Result;
                if (res != null) {
                    // Only a search that succeeded with zero hits shows the message box; a failed
                    // load gives a null result and shows nothing.
                    if (ListState == State.Find && res.Count == 0) {
                        DB.SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);
                        MsgBox.Show(string.Empty, Resources.MsgBox_NoSearchResults, MsgBoxForm.MsgShow.Ok, m_parent);
                        m_parentControl.ResetSeletedPostList();
                    }
                }
                // A finished load of the whole box keeps its list for later tab visits and
                // appends (PostBoxControl.SetMsgList, RecvAppendMsg).
                if (res != null && ListState == State.All) {
                    ListState = State.Done;
                }
                return;
            }
            catch (Exception ex) {
                Common.WriteErrorLog("MsgUpdateBgWork_RunWorkerCompleted", GetType().Name, ex);
                return;
            }
            finally {
                // Runs on every path, the Cancelled return included, so the shared flag is true
                // after any completion of this worker.
                IsMsgUpdateComplete = true;
            }

        }
        #endregion
    }
}
