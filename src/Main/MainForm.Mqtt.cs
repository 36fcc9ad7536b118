/*
 * Handles the main window's side of the push-messaging connection, plus several window chores:
 * saving and reading the link-menu list in a local SQLite table, hiding the link menu bar, closing
 * or logging out, and dragging the window by its top bar. LoginComplete builds the PushReceiver
 * and restarts the state timers on login, or detaches and disconnects it on logout.
 * PushRecv_ReceivePush then sends each incoming message to a handler chosen by its type code. When
 * the receiver reports that it closed, a reconnect timer is restarted. MqttReconnect, guarded by
 * IsReconnecting, builds a new connection ID, reconnects, and refreshes room lists, open chat
 * rooms, counts, the post box and user states. User-state updates that arrive before
 * UserInfo.ClientStateList exists are held in UserInfo.ClientStateQueue and applied in arrival
 * order once it does.
 */
using BizboxA.PushMqtt;
using System.Collections.Concurrent;
using CysaRex.Control;
using CysaRex.DB;
using CysaRex.Info;
using CysaRex.Service;
using CysaRex.Theme;
using CysaRex.Win_Chat;
using CysaRex.Win_PostBox.Control;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CysaRex.Service.ResponseService;
using Newtonsoft.Json;
using NLog;
using CysaRex.Service.RequestService;
using PushData = BizboxA.PushMqtt.PushData;
using PushModel = BizboxA.PushMqtt.PushModel;
using CysaRex.Properties;
using CysaRex.Item;
using CysaRex.Win_PostBox;
using CysaRex.Win_MsgBox;
using System.Data;
using System.Web;

namespace CysaRex.Main
{
    public partial class MainForm : Form, ITheme
    {
        #region LinkMenuBar
        /// <summary>
        /// Replaces the whole LINK_LIST_INFO table with linkList. Each top-level link is written
        /// first, followed by its sub-links. Any failure is logged and swallowed, so callers get no
        /// signal that the table was not rewritten.
        /// </summary>
        private void InsertLinkData(IEnumerable<MsgMenuLink> linkList)
        {
            try
            {
                // The connection string joins the file path with whatever
                // DataBase.GetEncryptPassword returns for that path. GetMsgMenuList builds the
                // same string, so both methods open the same database.
                string localFullPath = Path.Combine(DataBase.Dir, "BizboxADbVer1_36.sqlite");
                string connectionString = string.Format(@"Data source={0}{1}", localFullPath,
                    DataBase.GetEncryptPassword(localFullPath));
                using (var dbconn = new SQLiteConnection(connectionString))
                {
                    dbconn.Open();
                    using (SQLiteCommand command = new SQLiteCommand(dbconn))
                    {
                        // The delete runs in its own explicit BEGIN/COMMIT, separate from the
                        // insert transaction below. The old rows are therefore already gone before
                        // any insert runs.
                        command.CommandText = "BEGIN";
                        command.ExecuteNonQuery();

                        command.CommandText = "delete from LINK_LIST_INFO";
                        command.ExecuteNonQuery();

                        command.CommandText = "COMMIT";
                        command.ExecuteNonQuery();

                        // All inserts share one transaction, so they are committed together by
                        // tran.Commit.
                        using (var tran = dbconn.BeginTransaction())
                        {
                            foreach (MsgMenuLink m in linkList)
                            {
                                InsertMenuLink(command, m);
                                // Sub-links are read only when subCnt is positive. With a subCnt
                                // of 0, subLinkList is never touched, even if it holds items.
                                if (m.subCnt > 0)
                                {
                                    // The counter is pre-incremented, so sub-links are numbered 1,
                                    // 2, 3 and so on. InsertMenuLink treats an index of 0 as a
                                    // top-level link.
                                    int i = 0;
                                    foreach (MsgMenuLink mm in m.subLinkList)
                                    {
                                        InsertMenuLink(command, mm, ++i);
                                    }
                                }
                            }

                            tran.Commit();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Inserts one row into LINK_LIST_INFO using the shared command. nIndex 0 marks a top-level
        /// link, and a positive nIndex marks the position of a sub-link. Errors are logged and
        /// swallowed per row, so the caller's loop goes on to the next link.
        /// </summary>
        private void InsertMenuLink(SQLiteCommand command, MsgMenuLink m, int nIndex = 0)
        {
            try
            {
                // Sub-links get their position appended to msgTarget. For example, a msgTarget of
                // "menu" with nIndex 2 is stored as "menu2", while a top-level link keeps "menu"
                // unchanged.
                string msgTarget = nIndex == 0 ? m.msgTarget : m.msgTarget + nIndex;
                // The insert names no columns, so the 13 parameters must match the table's column
                // order exactly.
                string strQuery =
                    @"insert into LINK_LIST_INFO 
                                            values(@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12)";
                // These 12 values fill @p0 to @p11 in order. Each one is converted to a string
                // when it is bound.
                object[] values =
                {
                    m.linkSeq, m.linkPosition, m.linkKind, m.linkNativeNm,
                    msgTarget, m.targetUrl, m.linkParam,
                    m.encryptSeq, m.compDomain, m.iconPath, m.iconVer, m.mapKey
                };
                command.CommandText = strQuery;
                // The command object is reused for every row, so the previous row's parameters
                // must be cleared before binding.
                command.Parameters.Clear();
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, Convert.ToString(values[i]));
                }
                // subCnt is bound as @p12 without string conversion. GetMsgMenuList reads this
                // column back as a long.
                command.Parameters.AddWithValue("@p12", m.subCnt);
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }


        /// <summary>
        /// Reads every LINK_LIST_INFO row back into MsgMenuLink objects. On any error it logs and
        /// returns null, so callers must check for null.
        /// </summary>
        private IEnumerable<MsgMenuLink> GetMsgMenuList()
        {
            string localFullPath = Path.Combine(DataBase.Dir, "BizboxADbVer1_36.sqlite");
            string strQuery = "select * from LINK_LIST_INFO";
            string connectionString = string.Format(@"Data source={0}{1}", localFullPath,
                DataBase.GetEncryptPassword(localFullPath));
            try
            {
                IEnumerable<MsgMenuLink> linkList;
                using (var dataAdapter = new SQLiteDataAdapter(strQuery, connectionString))
                {
                    var dataSet = new DataSet();
                    dataAdapter.Fill(dataSet);
                    // The Select is lazy: each MsgMenuLink is created only when the result is
                    // enumerated, after the adapter has been disposed. Field<string> and
                    // Field<long> throw if a column holds a value of another type, and Field<long>
                    // also throws on a null sub_cnt. Such errors would surface at enumeration
                    // time, outside this try block.
                    linkList = dataSet.Tables[0].AsEnumerable().Select(d => new MsgMenuLink
                    {
                        linkSeq = d.Field<string>("link_seq"),
                        linkPosition = d.Field<string>("link_position"),
                        linkKind = d.Field<string>("link_kind"),
                        linkNativeNm = d.Field<string>("link_nm"),
                        msgTarget = d.Field<string>("msg_target"),
                        targetUrl = d.Field<string>("target_url"),
                        linkParam = d.Field<string>("link_param"),
                        encryptSeq = d.Field<string>("encrypt_seq"),
                        compDomain = d.Field<string>("comp_domain"),
                        iconPath = d.Field<string>("icon_path"),
                        iconVer = d.Field<string>("icon_ver"),
                        mapKey = d.Field<string>("map_key"),
                        subCnt = d.Field<long>("sub_cnt"),
                    });
                    dataSet.Dispose();
                }

                return linkList;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Narrows both the window and its minimum size by the link bar's width. It then hides the
        /// bar, its splitters and panel1, and recolours the remaining panels. bSeideMenu is set to
        /// false to record that the side menu is hidden.
        /// </summary>
        public void LinkMenuBar_Hide()
        {
            Size = new Size(this.Width - linkMenuBar.Width, this.Height);
            this.MinimumSize = new Size(this.MinimumSize.Width - linkMenuBar.Width, this.MinimumSize.Height);
            panel1.Visible = (splitSideMenu.Visible = (splitSideMenu2.Visible = linkMenuBar.Visible = false));
            panelL.BackColor = Color.White;
            panel2.BackColor = Color.FromArgb(240, 245, 249);
            bSeideMenu = false;
        }
        #endregion

        #region Override
        /// <summary>
        /// Once the form's control is created, it refreshes the board and applies the theme,
        /// logging any error. It then wires RecvAlarm and Init to the owning tray icon.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            try
            {
                RefreshBoard();
                ChangeTheme();
            }
            catch (Exception ex)
            {
                CysaRex.Service.Common.WriteErrorLog("OnCreateControl", this.GetType().Name, ex);
            }

            // The form's Owner must be a TrayIcon. Otherwise the `as` cast yields null and these
            // lines throw. Init is the delegate that InfoControl_Logout later calls.
            RecvAlarm = (Owner as TrayIcon).SetAlarmEvent;
            Init = (Owner as TrayIcon).MainClose;
        }
        #endregion

        #region User Event
        /// <summary>
        /// Ends the whole application. The current thread's message loop is told to exit, every
        /// open form is closed, the single-instance mechanism is stopped, and the process is
        /// terminated with exit code 0.
        /// </summary>
        private void InfoControl_Close()
        {
            logger.Info($"{GetType().Name}");

            Application.ExitThread();
            // The open forms are copied into a stack first, so closing them does not change the
            // collection being walked. Popping closes them in the reverse of their order in
            // Application.OpenForms.
            Stack<Form> forms = new Stack<Form>(Application.OpenForms.OfType<Form>());
            while (forms.Count > 0)
            {
                Form f = forms.Pop();
                CloseForm(f);
            }
            SingleInstance.Stop();

            Environment.Exit(0);
        }

        /// <summary>
        /// Closes a form on its own UI thread. If called from another thread, it re-queues itself
        /// on that form with BeginInvoke and returns without waiting. Forms that are already
        /// disposed are skipped.
        /// </summary>
        private void CloseForm(Form f)
        {
            if (!f.IsDisposed)
            {
                if (f.InvokeRequired)
                {
                    Action<Form> form = CloseForm;
                    f.BeginInvoke(form, new object[] {f});
                    return;
                }

                f.Close();
            }
        }

        /// <summary>
        /// Runs Init, the tray icon's MainClose, on this form's UI thread. When called from another
        /// thread, Invoke blocks until it finishes.
        /// </summary>
        private void InfoControl_Logout()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(Init));
                return;
            }
            Init();
        }

        /// <summary>
        /// Selects the given department in the organisation view and then switches the main tab to
        /// that view.
        /// </summary>
        private void InfoControl_SelectDept(string _deptSeq)
        {
            mainTab.Org.SelectUserDept(_deptSeq);
            mainTab.tabItemOrg.OrgTabItemSelect();
        }

        /// <summary>
        /// Tears down the push receiver when the form is disposed. Errors are logged only, because
        /// disposal must not throw.
        /// </summary>
        private void MainForm_Disposed(object sender, EventArgs e)
        {
            try
            {
                logger.Info($"{GetType().Name}");

                // MQTT
                if (m_pushRecv != null)
                {
                    // Handlers are detached before Disconnect, so no push or close event can reach
                    // this form once it is disposed. Setting the field to null also stops a later
                    // logout from disconnecting the receiver a second time.
                    m_pushRecv.ReceivePush -= PushRecv_ReceivePush;
                    m_pushRecv.PushClosed -= PushRecv_PushClosed;
                    m_pushRecv.Disconnect();
                    m_pushRecv = null;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// 상단바를 드래그해서 화면을 움직일 수 있도록 합니다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panelTopBar_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Mouse capture is released, and a non-client left-button-down with a caption
                // hit-test is sent to this window. Windows then runs its normal title-bar move
                // loop, so dragging the panel moves the form.
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        #region Mqtt
        /// <summary>
        /// With bCon true, restarts the status timers and creates a new PushReceiver from the
        /// login's push-server settings, then subscribes to it. Errors in this branch are logged
        /// and thrown again to the caller. With bCon false, the receiver is unsubscribed and
        /// disconnected, and errors are only logged.
        /// </summary>
        public void LoginComplete(bool bCon)
        {
            if (bCon)
            {
                try
                {
                    logger.Info($"{GetType().Name}");

                    //자리비움 상태 체크 타이머 시작
                    m_tCheckMystate.Stop();
                    // Both timers are stopped before being started so that each begins a fresh
                    // interval, even if it was already running.
                    m_tCheckMemory.Stop();
                    //근태 정보 체크 타이머 시작
                    if (MenuLinkInfo.UseAttend)
                    {
                        // The attendance timer is started only when attendance is enabled, and
                        // nothing in this method stops it.
                        m_tCheckAutoAtt.Start();
                    }

                    m_tCheckMystate.Start();
                    m_tCheckMemory.Start();

                    string appType = CommonUtils.GetAppType();
                    // The port is parsed with int.Parse, so a missing or non-numeric port throws
                    // here. That exception is caught below, logged and rethrown.
                    m_pushRecv = new PushReceiver(UserInfo.loginInfo.mqttInfo.ip,
                        int.Parse(UserInfo.loginInfo.mqttInfo.port),
                        new Options
                        {
                            groupSeq = UserInfo.loginInfo.groupSeq,
                            empSeq = UserInfo.loginInfo.empSeq,
                            appType = appType,
                            connId = UserInfo.loginInfo.MQTTConnectID,
                            id = UserInfo.loginInfo.mqttInfo.id,
                            password = UserInfo.loginInfo.mqttInfo.password,
                            authYn = UserInfo.loginInfo.mqttInfo.authYn,
                            encryptionKey = UserInfo.loginInfo.mqttInfo.encryptionKey,
                            encryptionVer = UserInfo.loginInfo.mqttInfo.encryptionVer,
                            encryptionYn = UserInfo.loginInfo.mqttInfo.encryptionYn,
                            sslYn = UserInfo.loginInfo.mqttInfo.sslYn
                        });
                    // Handlers are attached right after construction. Any event raised by the
                    // constructor itself would not reach this form.
                    m_pushRecv.ReceivePush += PushRecv_ReceivePush;
                    m_pushRecv.PushClosed += PushRecv_PushClosed;
                }
                catch (JsonException ex)
                {
                    logger.Error(ex);
                    throw ex;
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                    throw ex;
                }
            }
            else
            {
                try
                {
                    if (m_pushRecv != null)
                    {
                        m_pushRecv.ReceivePush -= PushRecv_ReceivePush;
                        m_pushRecv.PushClosed -= PushRecv_PushClosed;
                        m_pushRecv.Disconnect();
                        m_pushRecv = null;
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                }
            }
        }

        /// <summary>
        /// Tells the push receiver that a chat room was opened (_bOpen true) or closed. The call
        /// goes through CommonUtils.asyncFunc, and it does nothing when no receiver exists.
        /// </summary>
        public void SetChatRoomInfo(string _roomId, bool _bOpen)
        {
            if (m_pushRecv == null) return;

            CommonUtils.asyncFunc(() =>
            {
                try
                {
                    // m_pushRecv is read again inside the lambda. If a logout cleared it in the
                    // meantime, the resulting exception is caught and logged.
                    if (_bOpen)
                        m_pushRecv.EnterRoom(_roomId);
                    else
                        m_pushRecv.LeaveRoom(_roomId);
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                }
            });
        }

        /// <summary>
        /// Runs on the form's thread through a blocking Invoke. Stop followed by Start restarts the
        /// reconnect timer's countdown, so repeated close events postpone the timer rather than
        /// stacking up.
        /// </summary>
        void PushRecv_PushClosed(object sender, EventArgs e)
        {
            this.Invoke(new Action(() =>
            {
                m_tMqttRecon.Stop();
                m_tMqttRecon.Start();
            }));
        }

        /// <summary>
        /// Re-establishes the push connection and resynchronises the UI. It returns early if the
        /// receiver is already connected or a reconnect is in progress. Any failure resets
        /// IsReconnecting and is rethrown to the caller.
        /// </summary>
        private void MqttReconnect()
        {
            try
            {
                //재접속 중이면 실행할 필요 없음
                if (m_pushRecv.IsConnected())
                {
                    Common.WriteInfoLog("MqttReconnect",
                        string.Format("Already connected to the Mqtt Server"));
                    return;
                }

                // IsReconnecting keeps overlapping calls from reconnecting twice. Every exit after
                // it is set must clear it again, otherwise later reconnects would always return
                // here.
                if (IsReconnecting)
                {
                    Common.WriteInfoLog("MqttReconnect",
                        string.Format("Mqtt reconnectServer!! IS RUNNING"));
                    return;
                }

                IsReconnecting = true;

                Common.WriteInfoLog("MqttReconnect",
                    string.Format("Mqtt reconnectServer!! START"));

                // Every open chat room is marked as no longer linked to the push connection.
                // ReconnectChatRoom sets the flag back to true for rooms that have a RoomId.
                IEnumerable<ChattingRoom> reconnectRoom =
                    Application.OpenForms.OfType<ChattingRoom>().Where(c => c.RoomMqtt);
                foreach (ChattingRoom room in reconnectRoom)
                {
                    room.RoomMqtt = false;
                }

                string newMQTTConnectID = string.Empty;
                try
                {
                    // Masking off the sign bit keeps the tick count between 0 and Int32.MaxValue,
                    // even after Environment.TickCount turns negative.
                    int currentTimestamp = Environment.TickCount & Int32.MaxValue;
                    int diff = currentTimestamp - UserInfo.loginInfo.LocalLoginTime;
                    // When the masked count has wrapped below the stored time, this formula yields
                    // the current masked count. For example, a stored time of 2,147,483,000 and a
                    // current count of 500 give a diff of -2,147,482,500, and 2,147,483,000 -
                    // 2,147,482,500 = 500.
                    var diffMs = diff >= 0 ? diff:UserInfo.loginInfo.LocalLoginTime - Math.Abs(diff);

                    // The connection timestamp is advanced by the elapsed milliseconds. For
                    // example, a stored "1000000" plus 5000 becomes "1005000". The new connection
                    // ID is then group|employee|app type|timestamp|new GUID.
                    UserInfo.loginInfo.MQTTconnTimestamp = (long.Parse(UserInfo.loginInfo.MQTTconnTimestamp)+ diffMs).ToString();
                    UserInfo.loginInfo.MQTTConnectID = string.Format("{0}|{1}|{2}|{3}|{4}",
                        UserInfo.loginInfo.groupSeq,
                        UserInfo.loginInfo.empSeq,
                        CommonUtils.GetAppType(),
                        UserInfo.loginInfo.MQTTconnTimestamp, 
                        Guid.NewGuid());
                    newMQTTConnectID = UserInfo.loginInfo.MQTTConnectID;
                    // The stored tick count is moved to now, so the next reconnect measures
                    // elapsed time from this point.
                    UserInfo.loginInfo.LocalLoginTime = currentTimestamp;
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                    // If the ID cannot be built, an empty string is passed to ReConnectServer in
                    // place of a new ID.
                    newMQTTConnectID = string.Empty;
                }
                
                m_pushRecv.ReConnectServer(newMQTTConnectID);

                //MQTT 접속 되었으니 재전송
                ThreadPool.QueueUserWorkItem(o =>
                {
                    try
                    {
                        ReconnectRoomList();
                        ReconnectChatRoom();
                        ReconnectMainCount();

                        RefreshPostBox(); //발송함
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex);
                    }
                });

                // Resets nMqttReconn once a reconnect has been issued.
                nMqttReconn = 0;

                //조직도 상태정보 요청
                RequestUserStateList();

                // The local state is shown as logged in, and state value "0" is sent to the
                // server. The organisation view is then refreshed.
                infoControl.UpdateMyState(USER_STATE.LOGIN);

                Common.SendMyState(new ClientStateUpdateObj
                {
                    type = "state",
                    value = "0"
                });
                UpdateOrg(null);

                Common.WriteInfoLog("MqttReconnect",
                    string.Format("Mqtt reconnectServer!! COMPLETED"));

                IsReconnecting = false;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                Common.WriteInfoLog("MqttReconnect", string.Format("Mqtt reconnectServer!! FAILED"));
                IsReconnecting = false;

                // The exception is rethrown after the flag reset, so the caller still sees the
                // failure.
                throw;
            }
        }

        /// <summary>
        /// Reloads the first open PostBoxForm's list, if one is open. It runs from a thread-pool
        /// thread, so the call is marshalled through this form with a blocking Invoke.
        /// </summary>
        private void RefreshPostBox()
        {
            var postBox = Application.OpenForms.OfType<PostBoxForm>().FirstOrDefault();
            if (postBox != null)
            {
                this.Invoke(new Action(() => { postBox.RefreshPostBoxList(); }));
            }
        }

        /// <summary>
        /// Sends a client-state list request with empty headers and an empty empSeqs array. Errors
        /// are logged and rethrown, which makes MqttReconnect stop here and report a failure.
        /// </summary>
        private void RequestUserStateList()
        {
            try
            {
                Dictionary<string, string> headerDic = new Dictionary<string, string>();

                Dictionary<string, object> bodyDic = new Dictionary<string, object>();
                bodyDic["empSeqs"] = new string[] { };

                ClientInfoListRequest req = new ClientInfoListRequest();
                req.SetClientInfoList(headerDic, bodyDic);
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("RequestUserStateList", this.GetType().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// Fetches the main message count after a reconnect. Any other flag than "true" shows the
        /// returned message to the user. An error code of "002" also closes the main window through
        /// the tray icon. All errors, including a missing tray icon, are only logged.
        /// </summary>
        private async void ReconnectMainCount()
        {
            try
            {
                var json = await CommonUtils.GetData(CommonUtils.CallBizService("NMP_GetMainMsgCount", null, null),
                    Common.GetCookies(), null);

                MainMsgCountObj count = JsonConvert.DeserializeObject<MainMsgCountObj>(json);

                if (count.flag == "true")
                {

                }
                else
                {
                    MsgBox.Show(string.Empty, count.message, MsgBoxForm.MsgShow.Ok, this);

                    if (!string.IsNullOrEmpty(count.error
                            ?.code) && "002".Equals(count.error?.code))
                    {
                        TrayIcon icon = Application.OpenForms.OfType<TrayIcon>()
                            .FirstOrDefault();
                        icon.MainClose();
                    }
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("ReconnectMainCount", this.GetType().Name, ex);
            }
        }

        /// <summary>
        /// Reloads both the normal and the project chat-room lists. A failure is shown and logged
        /// but not rethrown, so the thread-pool task goes on to reconnect the chat rooms.
        /// </summary>
        private void ReconnectRoomList()
        {
            try
            {
                mainTab.NormalChatRoomList.RoomList.ReconnectRoomList();
                mainTab.ProjectChatRoomList.RoomList.ReconnectRoomList();
            }
            catch (Exception ex)
            {
                MsgBox.Show(string.Empty, ex.Message, MsgBoxForm.MsgShow.Ok, this);
                Common.WriteErrorLog("ReconnectRoomList", this.GetType().Name, ex);
            }
        }

        /// <summary>
        /// Resynchronises every open chat room that has a RoomId, at most five at a time. Each
        /// room's failure is collected instead of thrown, so one failing room does not stop the
        /// others, and every collected error is logged at the end.
        /// </summary>
        private void ReconnectChatRoom()
        {
            ConcurrentQueue<Exception> exQueue = new ConcurrentQueue<Exception>();
            try
            {
                Parallel.ForEach(Application.OpenForms.OfType<ChattingRoom>().Where(r => !string.IsNullOrEmpty(r.RoomId)),
                    new ParallelOptions { MaxDegreeOfParallelism = 5 },
                    (c, p) =>
                    {
                        try
                        {
                            // Each room reports its status as open, drops its pending updates and
                            // asks a busy update worker to cancel. CancelAsync only requests
                            // cancellation. The room is then marked as linked again and reloads
                            // its chat with the Reconnect flag.
                            c.RoomStatus(c.RoomId, true);
                            c.UpdateQueue.Clear();
                            if (c.UpdateBgWorker.IsBusy)
                                c.UpdateBgWorker.CancelAsync();
                            c.RoomMqtt = true;
                            c.ReconnectChatUpdate(ChattingRoom.ChatFlag.Reconnect);

                        }
                        catch (Exception ex)
                        {
                            exQueue.Enqueue(ex);
                        }
                    });


                // The collected errors are wrapped in one AggregateException only so that the
                // catch below can log each inner exception.
                if (exQueue.Any())
                {
                    throw new AggregateException(exQueue);
                }
            }
            catch (AggregateException ex)
            {
                foreach (Exception e in ex.InnerExceptions)
                {
                    Common.WriteErrorLog("ReconnectChatRoom(Task)", this.GetType().Name, e);
                }
            }
        }

        /// <summary>
        /// Dispatches one received push message by its type code. Each branch converts the payload
        /// with its matching To... method, hands the result to a handler and logs a summary.
        /// Unknown codes are ignored. A JSON read error or any other exception is logged, and no
        /// exception leaves this handler.
        /// </summary>
        private void PushRecv_ReceivePush(object sender, PushEventArgs e)
        {
            try
            {
                PushData message = e.receiveData;
                var sMessage = $"MQTT Type : {message.type}";

                switch (message.type)
                {
                    case "001":
                    {
                        var notice = message.ToNotice();

                        RecvNotice(notice);

                        logger.Info($"{sMessage} - EventType : {notice.eventType}, SubType : {notice.eventSubType}");

                        break;
                    }
                    case "002":
                    {
                        var checkChatRoom = message.ToCheckReadChat();

                        RecvReadDelChat(checkChatRoom);

                        logger.Info(
                            $"{sMessage} - SubType : {checkChatRoom.subType}, RoomID : {checkChatRoom.roomId}, ChatID : {checkChatRoom.chatId}");

                        break;
                    }
                    case "003":
                    {
                        var refreshChat = message.ToRefreshChatRoom();
                        
                        // Sub-type "5" goes to the room-notice event of the open chat room with
                        // that ID, and nothing happens if the room is not open. Every other
                        // sub-type goes to RecvChattingRoom. The log shows the from and to
                        // timestamps only for sub-type "4".
                        if (refreshChat.subType == "5")
                            Common.GetChattingRoom(refreshChat.roomId)?.SetRoomNoticeEvent(message.ToRoomNoticeInfo());
                        else
                            RecvChattingRoom(refreshChat);

                        logger.Info(
                            $"{sMessage} - SubType : {refreshChat.subType}, RoomID : {refreshChat.roomId}, FromTime : {(refreshChat.subType == "4" ? refreshChat.fromTimeStamp : string.Empty)}, ToTime : {(refreshChat.subType == "4" ? refreshChat.toTimeStamp : string.Empty)}, chatId: {refreshChat.chatId}, empSeq: {refreshChat.empSeq}");

                        break;
                    }
                    case "004":
                    {
                        var refreshRoomList = message.ToRefreshChatRoomList();

                        RecvRefChatRoomList(refreshRoomList);

                        logger.Info(
                            $"{sMessage} - SubType : {refreshRoomList.subType}, RoomID : {refreshRoomList.roomId}, RoomType : {refreshRoomList.roomType}");

                        break;
                    }
                    case "007":
                    {
                        var refreshRooms = message.ToRefreshChatRooms();

                        RecvRefChatRooms(refreshRooms);

                        logger.Info(
                            $"######################## {sMessage} - SubType : {refreshRooms.subType} Room count: {refreshRooms.roomIds.Length}, seq: {refreshRooms.empSeq} ######################");

                        break;
                    }
                    case "100":
                    {
                        RecvRefMyGroup();

                        Common.WriteInfoLog("{0} - REFRESHMYGROUP", sMessage);

                        break;
                    }
                    case "005":
                    {
                        var refreshCount = message.ToRefreshReadCount();

                        RecvRefReadCount(refreshCount);

                        logger.Info($"{sMessage} - EventType : {refreshCount.eventType}");

                        break;
                    }
                    case "200":
                    {
                        var refreshOrg = message.ToRefreshOrg();

                        RecvRefOrg(refreshOrg);

                        logger.Info(
                            $"{sMessage} - OrgDT : {refreshOrg.orgChartDt}, OrgUrl : {refreshOrg.orgChartZipURL}");

                        break;
                    }
                    case "006":
                    {
                        var checkPost = message.ToCheckPostReceive();

                        ShowNotify(checkPost);

                        logger.Info($"{sMessage} - MsgId : {checkPost.msgId}, timeStamp : {checkPost.timeStamp}");

                        break;
                    }
                    case "300":
                    {
                        var userState = message.ToUpdateUserState();

                        UpdateUserState(userState);

                        logger.Debug(
                            $"{sMessage} - empSeq : {userState.empSeq} -connet: {userState.connect} -state : {userState.state} -stateMsg : {userState.stateMsg}");
                        break;
                    }
                    case "400":
                    {
                        var loginToken = message.ToRefreshLoginToken();
                        RefreshLoginToken(loginToken);
                        logger.Debug(
                            $"{sMessage} - empSeq : {loginToken.empSeq} -appType: {loginToken.appType}");
                        break;
                    }
                    case "008":
                    {
                        var msgInfo = message.ToMsgWithDraw();
                        logger.Debug(
                            $"회수된 쪽지 ID: {msgInfo.msgId}");
                        MsgWithDraw(msgInfo);
                        break;
                    }
                }
            }
            catch (JsonReaderException jex)
            {
                Common.WriteErrorLog("PushRecv_ReceivePush", "MainForm JsonRead", jex);
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("PushRecv_ReceivePush", this.GetType().Name, ex);
            }
        }

        /// <summary>
        /// Passes a withdrawn message ID to the first open PostBoxForm, on that form's own thread.
        /// Nothing happens if no post box is open.
        /// </summary>
        private void MsgWithDraw(PushModel.MsgWithDraw msgInfo)
        {
            var postBox = Application.OpenForms.OfType<PostBoxForm>().FirstOrDefault();
            if (postBox != null)
            {
                postBox.Invoke(new Action(() =>
                {
                    postBox.MsgCollectedEvent(msgInfo.msgId);
                }));
            }
        }

        /// <summary>
        /// Acts only on app type "13" for the logged-in employee, and logs a mismatch otherwise. If
        /// the received token differs from this session's token, the main window is closed through
        /// the tray icon and the duplicate-login message is shown. Equal tokens change nothing, and
        /// without a tray icon no action or message occurs.
        /// </summary>
        private void RefreshLoginToken(PushModel.RefreshLoginToken loginToken)
        {
            if (loginToken.appType != "13")
                return;

            if (UserInfo.loginInfo.empSeq != loginToken.empSeq)
            {
                logger.Error($"사용자 정보가 일치하지 않습니다.");
                return;
            }
            string userTokenInfo = UserInfo.loginInfo.token;
            string recvTokenInfo = loginToken.token;

            var icon = Application.OpenForms.OfType<TrayIcon>().FirstOrDefault();
            if (userTokenInfo != recvTokenInfo)
            {
                if (icon != null)
                {
                    icon.MainClose();

                    MsgBox.Show(string.Empty, Properties.Resources.MSG_DuplicatedLogin, MsgBoxForm.MsgShow.Ok);
                }
            }
        }

        /// <summary>
        /// Applies one user-state record. For the logged-in user's own record it may correct the
        /// server and return early, or update the nickname and the on-screen state. For every
        /// record that gets this far, it merges the state into UserInfo.ClientStateList and
        /// notifies Common.ChangeUserState. A null record is ignored, and errors are logged.
        /// </summary>
        private void InsertUserState(ClientInfoObj userInfo)
        {
            try
            {
                if (userInfo == null)
                    return;
                if (userInfo.EmpSeq == UserInfo.loginInfo.empSeq)
                {
                    // If the server shows this user as disconnected, the client reports "connect"
                    // = Y and returns, so the stale record is never stored.
                    if (userInfo.Connect == "N")
                    {
                        userInfo.Connect = "Y";
                        userInfo.State = $"{(int) UserInfo.MyStateInfo}";

                        Common.SendMyState(new ClientStateUpdateObj
                        {
                            type = "connect",
                            value = "Y"
                        });
                        return;
                    }
                    else if (((int)UserInfo.MyStateInfo !=int.Parse(userInfo.State)) && (UserInfo.MyStateInfo == USER_STATE.LOGIN))
                    {
                        Common.SendMyState(new ClientStateUpdateObj
                        {
                            type = "state",
                            value = $"{(int)UserInfo.MyStateInfo}"
                        });
                        return;
                    }
                    UserInfo.MyNickName = userInfo.stateMsg;
                    // infoControl is updated on the UI thread with BeginInvoke when needed, which
                    // does not wait for the update.
                    if (this.InvokeRequired)
                    {
                        this.BeginInvoke(new Action(() =>
                        {
                            infoControl.UpdateMyState(UserInfo.MyStateInfo);
                        }));
                    }
                    else
                    {
                        infoControl.UpdateMyState(UserInfo.MyStateInfo);
                    }
                }

                // An existing entry has only its Connect, State and stateMsg replaced, so any
                // other fields on the stored object are kept. An unknown employee gets the
                // incoming object itself.
                if (UserInfo.ClientStateList.ContainsKey(userInfo.EmpSeq))
                {
                    UserInfo.ClientStateList[userInfo.EmpSeq].Connect = userInfo.Connect;
                    UserInfo.ClientStateList[userInfo.EmpSeq].State = userInfo.State;
                    UserInfo.ClientStateList[userInfo.EmpSeq].stateMsg = userInfo.stateMsg;
                }
                else
                {
                    UserInfo.ClientStateList[userInfo.EmpSeq] = userInfo;
                }
                Common.ChangeUserState(userInfo);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Applies a state-change push. Until UserInfo.ClientStateList exists, updates are only
        /// queued. Once it exists, queued updates are applied first in FIFO order and the current
        /// update last, so updates are applied in the order they arrived.
        /// </summary>
        private void UpdateUserState(PushModel.UpdateUserState userState)
        {
            try
            {
                // The queue is created on first use, so the first update can be buffered even
                // before anything else has set it up.
                if (UserInfo.ClientStateQueue == null)
                    UserInfo.ClientStateQueue = new ConcurrentQueue<ClientInfoObj> { };

                if (UserInfo.ClientStateList == null)
                {
                    UserInfo.ClientStateQueue.Enqueue(new ClientInfoObj()
                    {
                        Connect = userState.connect,
                        EmpSeq = userState.empSeq,
                        State = userState.state,
                        stateMsg = userState.stateMsg
                    });
                    return;
                }

                while (!UserInfo.ClientStateQueue.IsEmpty)
                {
                    //근무유형 큐에서 하나씩 빼서
                    ClientInfoObj clientObj;
                    // The TryDequeue result is not checked. If another thread emptied the queue
                    // first, clientObj is null, and InsertUserState ignores a null record.
                    UserInfo.ClientStateQueue.TryDequeue(out clientObj);

                    //근무유형 적용
                    InsertUserState(clientObj);
                }

                InsertUserState(new ClientInfoObj()
                {
                    Connect = userState.connect,
                    EmpSeq = userState.empSeq,
                    State = userState.state,
                    stateMsg = userState.stateMsg
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }
        #endregion
        #endregion
    }
}
