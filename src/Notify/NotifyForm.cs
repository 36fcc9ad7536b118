/*
 * Shows a small borderless, topmost toast in the screen's lower-right area for a push notice, a
 * post read receipt, or the messenger-lock placeholder, and stacks each new toast relative to
 * those already open. Each constructor binds the header panel's colour to TopColor and the label's
 * text to Msg, places the form with SetPosition, and hooks Shown and FormClosing handlers.
 * OnCreateControl then applies the theme colour and builds the text with SetMsg. Shown starts an
 * optional auto-close timer whose tick, the close button, Escape, Alt+F4 and clicking the message
 * all end in NotifyClose. Callers can swap in new data through RefCurrentData, which rebuilds the
 * text in the same window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using BizboxA.PushMqtt.PushModel;
using CysaRex.DB;
using CysaRex.DB.Org;
using CysaRex.Info;
using CysaRex.Main;
using CysaRex.Service;
using CysaRex.Theme;
using CysaRex.Win_Add.Control;
using NLog;

namespace CysaRex.Notify
{
    public partial class NotifyForm : Form, ITheme, INotifyPropertyChanged
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Auto-close timer; it stays null when the Shown handler starts none, and NotifyClose or
        /// FormClosing stop, release and clear it.
        /// </summary>
        System.Timers.Timer m_closeTimer = null;

        /// <summary>
        /// Only one of m_notice and m_recv is set by a given constructor, and SetMsg, NotcieOpen
        /// and the query methods branch on which one it is.
        /// </summary>
        BizboxA.PushMqtt.PushModel.Notice m_notice;
        BizboxA.PushMqtt.PushModel.CheckPostReceive m_recv;
        MainForm m_parent;
        /// <summary>
        /// Filled by SetMsg only when the receipt's employee is found; NotcieOpen opens the
        /// received-post view only when it is set.
        /// </summary>
        Emp m_empInfo = null;
        private bool IsCheckPostReceive { get; set; }

        private Color m_topColor;

        private string m_msg;

        [DefaultValue(false)]
        public bool IsLockNotifyForm { get; set; }

        /// <summary>
        /// Creation time in milliseconds since the Unix epoch, truncated to whole seconds before
        /// the multiply, so 1.7 s past a second gives the same value as 1.0 s; SetPosition uses the
        /// smallest value to find the oldest toast.
        /// </summary>
        public long timeStamp { get; private set; }

        /// <summary>
        /// Raised with PropertyChanged for TopColor and Msg: the bindings of Mono's Windows Forms
        /// follow only such events, so without them the panel and label there stay blank.
        /// </summary>
        public event EventHandler TopColorChanged;
        public event EventHandler MsgChanged;

        public Color TopColor
        {
            get { return m_topColor; }
            set
            {
                m_topColor = value;
                OnPropertyChanged("TopColor");
                TopColorChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public string Msg
        {
            get { return m_msg; }
            set
            {
                m_msg = value;
                OnPropertyChanged("Msg");
                MsgChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// The notice's eventType picks the Shown handler, and so the auto-close rule: "TALK" uses
        /// the chat settings, "MESSAGE" the post settings, and anything else always uses the timer.
        /// The bindings are added before any data is set, so later Msg and TopColor assignments
        /// reach the label and panel.
        /// </summary>
        public NotifyForm(Notice notice, MainForm parent)
        {
            InitializeComponent();
            // The designer sets AutoScaleMode to None, so DPI scaling is switched on only after
            // InitializeComponent has run.
            AutoScaleMode = AutoScaleMode.Dpi;
            DoubleBuffered = false;
            panelTop.DataBindings.Add("BackColor", this, "TopColor");
            labelAlarm.DataBindings.Add("Text", this, "Msg");

            m_notice = notice;
            m_parent = parent;

            SetPosition();
            
            if(notice.eventType == "TALK") this.Shown += NotifyForm_ChatShown;
            else if(notice.eventType == "MESSAGE") this.Shown += NotifyForm_PostShown;
            else this.Shown += NotifyForm_OtherShown;
            this.FormClosing += NotifyForm_FormClosing;
        }

        /// <summary>
        /// A read-receipt toast always uses the post Shown handler, and IsCheckPostReceive makes
        /// that handler follow the receipt auto-hide setting.
        /// </summary>
        public NotifyForm(CheckPostReceive recv, MainForm parent)
        {
            InitializeComponent();
            AutoScaleMode = AutoScaleMode.Dpi;
            DoubleBuffered = false;
            panelTop.DataBindings.Add("BackColor", this, "TopColor");
            labelAlarm.DataBindings.Add("Text", this, "Msg");

            m_recv = recv;
            m_parent = parent;

            SetPosition();
            
            this.Shown += NotifyForm_PostShown;
            this.FormClosing += NotifyForm_FormClosing;
            IsCheckPostReceive = true;
        }

        /// <summary>
        /// The lock placeholder hooks no Shown handler, so it never starts an auto-close timer and
        /// stays until it is closed. Its text comes from a resource instead of SetMsg.
        /// </summary>
        public NotifyForm()
        {
            InitializeComponent();
            AutoScaleMode = AutoScaleMode.Dpi;
            DoubleBuffered = false;
            IsLockNotifyForm = true;

            panelTop.DataBindings.Add("BackColor", this, "TopColor");
            labelAlarm.DataBindings.Add("Text", this, "Msg");

            m_parent = FormsMgr.MainWindow;

            SetPosition();
            this.FormClosing += NotifyForm_FormClosing;

            Msg = Properties.Resources.MsgLock_NotifyMsg;
        }

        /// <summary>
        /// Together with WS_EX_NOACTIVATE in CreateParams, this keeps the toast from taking focus
        /// away from the window the user is working in.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get
            {
                return true;
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                createParams.ExStyle |= 0x08000008;  // WS_EX_NOACTIVATE | WS_EX_TOPMOST
                return createParams;
            }
        }

        /// <summary>
        /// Escape and Alt+F4 are routed through NotifyClose, so any running timer is torn down
        /// before the form closes.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape || keyData == (Keys.F4 | Keys.Alt))
            {
                NotifyClose();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// A theme failure is only logged, so the message text is still built and the control is
        /// still created.
        /// </summary>
        protected override void OnCreateControl()
        {
            try
            {
                this.ChangeTheme();
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("OnCreateControl", GetType().Name, ex);
            }
            SetMsg();
            base.OnCreateControl();
        }

        void SetMsg()
        {
            try
            {
                // While the messenger is locked no notice text is written, which keeps private
                // content off the screen.
                if (FormsMgr.IsMessengerLocked) return;
                if (InvokeRequired)
                {
                    BeginInvoke(new Action(() =>
                    {
                        if(m_notice != null)
                        {
                            var title = string.Empty;
                            // The language key is the receiver entry of the logged-in employee. A
                            // title in that language is placed on its own line above the content,
                            // and a null or empty title leaves only the content.
                            if (m_notice.title != null && m_notice.title.ContainsKey(m_notice.receiver[UserInfo.loginInfo.empSeq].lang))
                            {
                                title = m_notice.title[m_notice.receiver[UserInfo.loginInfo.empSeq].lang] as string;
                                if (!string.IsNullOrEmpty(title)) title = title + "\r\n";
                            }
                            Msg = title + m_notice.content[m_notice.receiver[UserInfo.loginInfo.empSeq].lang];
                        }
                        else
                        {
                            // If the receipt's employee is not found, Msg and m_empInfo stay as
                            // they were.
                            Emp emp = Common.FindEmpInfo(m_recv.empSeq);
                            if (emp != null)
                            {
                                Msg = emp.EmpName + Properties.Resources.NotifyForm_ConfirmMsg;
                                m_empInfo = emp;
                            } 
                        }
                    }));
                }
                else
                {
                    // Same text building as the marshalled branch above, run directly when already
                    // on the UI thread.
                    if (m_notice != null)
                    {
                        string title = string.Empty;
                        if (m_notice.title != null && m_notice.title.ContainsKey(m_notice.receiver[UserInfo.loginInfo.empSeq].lang))
                        {
                            title = m_notice.title[m_notice.receiver[UserInfo.loginInfo.empSeq].lang] as string;
                            if (!string.IsNullOrEmpty(title)) title = title + "\r\n";
                        }
                        Msg = title + m_notice.content[m_notice.receiver[UserInfo.loginInfo.empSeq].lang];
                    }
                    else
                    {
                        Emp emp = Common.FindEmpInfo(m_recv.empSeq);
                        if(emp != null)
                        {
                            Msg = emp.EmpName + Properties.Resources.NotifyForm_ConfirmMsg;
                            m_empInfo = emp;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                logger.Error(ex);
            }
        }
        private double GetUnixTimeStamp(DateTime date)
        {
            DateTime baseTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return (date - baseTime).TotalSeconds;
        }

        void SetPosition()
        {
            
            try
            {
                timeStamp = (long)GetUnixTimeStamp(DateTime.UtcNow) * 1000;

                // Only a screen whose bounds start at X = 0 is used, and with none the form keeps
                // its default location.
                Screen screen = Screen.AllScreens.FirstOrDefault(s => s.Bounds.X == 0);
                if (screen != null)
                {
                    NotifyForm lastNotify = Application.OpenForms.OfType<NotifyForm>().LastOrDefault();
                    if (lastNotify != null)
                    {
                        // Sorting descending by X then Y and taking the last element yields the
                        // open toast with the smallest X, and among those the smallest Y: the most
                        // recently filled slot, left-most and top-most.
                        NotifyForm lastForm = Application.OpenForms.OfType<NotifyForm>()
                                                    .OrderByDescending(n => n.Location.X)
                                                    .ThenByDescending(n => n.Location.Y)
                                                    .LastOrDefault();

                        
                        // When that toast has no room above it or to its left, the layout is full.
                        // The new toast takes the place of the oldest one by timeStamp, and the
                        // oldest is closed; with equal timestamps the first one in OpenForms order
                        // is chosen.
                        if (lastForm.Location.X - this.Width <= 0 && lastForm.Location.Y - this.Height <= 0)
                        {
                            var minTimeStamp = Application.OpenForms.OfType<NotifyForm>().Min(n => n.timeStamp);
                            NotifyForm targetForm = Application.OpenForms.OfType<NotifyForm>().FirstOrDefault(n => n.timeStamp == minTimeStamp);

                            if(targetForm == null || targetForm.IsDisposed) return;
                            this.DesktopLocation = targetForm.Location;
                            targetForm.NotifyClose();
                        }
                        else if ((Application.OpenForms.OfType<NotifyForm>().Sum(n => n.Height) + Height) <= screen.WorkingArea.Height) 
                        {
                            this.DesktopLocation = new Point(screen.WorkingArea.Width - Width, lastForm.Location.Y - Height);
                        }
                        else if (lastForm.Location.Y - Height <= 0)
                        {
                            this.DesktopLocation = new Point(lastForm.Location.X - Width, screen.WorkingArea.Height - Height);
                        }
                        else
                        {
                            // Otherwise the toast stacks directly above the last one in the same
                            // column.
                            this.DesktopLocation = new Point(lastForm.Location.X, lastForm.Location.Y - Height);
                        } 
                    }
                    else
                    {
                        // The first toast sits flush in the bottom-right corner of the working
                        // area.
                        this.DesktopLocation = new Point(screen.WorkingArea.Width - Width, screen.WorkingArea.Height - Height);
                    }
                    
                }
            }
            catch(Exception ex)
            {
                logger.Error(ex);
            }
        }

        void NotifyForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer is released here as well, because closing by other routes, such as the
            // owner closing forms, does not pass through NotifyClose.
            if (m_closeTimer != null && m_closeTimer.Enabled)
            {
                m_closeTimer.Elapsed -= CloseTimer_Elapsed;
                m_closeTimer.Stop();
                m_closeTimer.Close();
                m_closeTimer = null;
            }
        }

        /// <summary>
        /// The interval is in milliseconds, so ALARM_SEC 5 becomes 5000. The handler is attached
        /// right after creation, and NotifyClose stops and releases the timer on its first tick.
        /// </summary>
        void SetTimer(int nOpen)
        {
            m_closeTimer = new System.Timers.Timer() { Enabled = true, Interval = nOpen };
            m_closeTimer.Elapsed += CloseTimer_Elapsed;
        }

        void NotifyForm_ChatShown(object sender, EventArgs e)
        {
            // With chat auto-hide off and chat alerts on, the toast stays until it is closed. In
            // every other case it closes after ALARM_SEC seconds, unless that value is 0.
            int nOpen = SettingInfo.AppSettingInfo.ALARM_SEC * 1000;
            if (!SettingInfo.AppSettingInfo.ALARM_AUTO_HIDE_CHAT && SettingInfo.AppSettingInfo.ALARM_ENABLE_CHAT) {}
            else if (nOpen != 0) SetTimer(nOpen);
            // Each Shown handler unhooks itself, so re-showing the form does not start a second
            // timer.
            this.Shown -= NotifyForm_ChatShown;
        }
        void NotifyForm_PostShown(object sender, EventArgs e)
        {
            int nOpen = SettingInfo.AppSettingInfo.ALARM_SEC * 1000;
            // For read receipts the timer follows their own auto-hide setting. For posts it starts
            // when post auto-hide is on or post alerts are disabled.
            if (IsCheckPostReceive ? SettingInfo.AppSettingInfo.ALARM_AUTO_HIDE_CHECK_POST_RECEIVE : (SettingInfo.AppSettingInfo.ALARM_AUTO_HIDE_POST || !SettingInfo.AppSettingInfo.ALARM_ENABLE_POST))
            {
                if (nOpen != 0) SetTimer(nOpen);
            }
            this.Shown -= NotifyForm_PostShown;
        }

        /// <summary>
        /// For event types other than chat and post, the auto-close depends only on ALARM_SEC being
        /// non-zero.
        /// </summary>
        void NotifyForm_OtherShown(object sender, EventArgs e)
        {
            int nOpen = SettingInfo.AppSettingInfo.ALARM_SEC * 1000;
            if (nOpen != 0) SetTimer(nOpen);
            this.Shown -= NotifyForm_OtherShown;
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a worker thread, which is why NotifyClose marshals
        /// Close to the UI thread.
        /// </summary>
        void CloseTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            NotifyClose();
        }
        
        private void labelAlarm_Click(object sender, EventArgs e)
        {
            NotcieOpen();
            // When the messenger is locked, the toast stays open while NotcieOpen shows the lock
            // password window.
            if(!FormsMgr.IsMessengerLocked)
                NotifyClose();
        }

        private void NotcieOpen()
        {
            try
            {
                if (m_notice != null)
                {
                    // A notice with webActionType "C" opens nothing on click, though the click
                    // handler still closes the toast.
                    if(m_notice.webActionType == "C")
                    {
                        return;
                    }
                    Common.NoticeOpen(m_notice, m_parent, true);
                    
                }
                else if (m_empInfo != null)
                {
                    // A read receipt opens the received-post view for the single employee found by
                    // SetMsg.
                    Common.ShowRecvPost(null, m_parent, new List<MemberInfo>()
                    {
                        new MemberInfo()
                        {
                            InfoType = "u",
                            InfoNm = m_empInfo.EmpName,
                            InfoSeq = m_empInfo.EmpSeq,
                            PosNm = m_empInfo.Position
                        }
                    });
                }
                else if(FormsMgr.IsMessengerLocked)
                {
                    FormsMgr.ShowLockPwdWnd();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            NotifyClose();
        }

        /// <summary>
        /// Can be called from the UI thread or the timer thread. It stops the timer first so no
        /// further tick can call back, then closes on the UI thread through BeginInvoke when
        /// needed. A form that is already disposed is left alone.
        /// </summary>
        public void NotifyClose()
        {
            try
            {
                if (m_closeTimer != null && m_closeTimer.Enabled)
                {
                    m_closeTimer.Stop();
                    m_closeTimer.Elapsed -= CloseTimer_Elapsed;
                    m_closeTimer.Dispose();
                    m_closeTimer = null;
                }
                if (!this.IsDisposed)
                {
                    if (this.InvokeRequired)
                    {
                        this.BeginInvoke(new Action(() =>
                        {
                            this.Close();
                        }));
                    }
                    else
                    {
                        this.Close();
                    }
                    
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Returns null for receipt and lock toasts, which have no notice.
        /// </summary>
        public string EventType()
        {
            if(m_notice != null)
            {
                return m_notice.eventType;
            }
            return null;
        }

        /// <summary>
        /// True only for notice toasts whose event type is neither "TALK" nor "MESSAGE"; receipt
        /// and lock toasts return false.
        /// </summary>
        public bool HasOtherEventType()
        {
            return m_notice != null && (m_notice.eventType != "TALK" && m_notice.eventType != "MESSAGE");
        }

        /// <summary>
        /// Replaces the notice and rebuilds the text in place; the position, Shown handler and any
        /// running timer are left as they are.
        /// </summary>
        public void RefCurrentData(Notice notice)
        {
            m_notice = notice;
            SetMsg();
        }

        public bool HasRecvNotify()
        {
            return m_recv != null;
        }

        /// <summary>
        /// Receipt counterpart of the overload above; it also sets m_empInfo again when the new
        /// employee is found.
        /// </summary>
        public void RefCurrentData(CheckPostReceive recv)
        {
            m_recv = recv;
            SetMsg();
        }

        /// <summary>
        /// TopColor drives a binding on panelTop, so its setter is run on the UI thread.
        /// </summary>
        private void ChangeTop(Color color)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() =>
                {
                    TopColor = color;
                }));
            }
            else
            {
                TopColor = color;
            }
        }

        public void ChangeTheme()
        {
            if (SettingInfo.AppSettingInfo != null)
            {
                try
                {
                    // Each known theme name maps to a light header colour, and an unknown name
                    // leaves TopColor unchanged.
                    switch (SettingInfo.AppSettingInfo.SELECT_THEME)
                    {
                        case "cust_blue":
                            ChangeTop(Color.FromArgb(223, 242, 247));
                            break;
                        case "cust_red":
                            ChangeTop(Color.FromArgb(248, 225, 225));
                            break;
                        case "blue":
                            ChangeTop(Color.FromArgb(223, 236, 247));
                            break;
                        case "gray":
                            ChangeTop(Color.FromArgb(231, 231, 231));
                            break;
                        case "brown":
                            ChangeTop(Color.FromArgb(244, 235, 228));
                            break;
                        case "green":
                            ChangeTop(Color.FromArgb(227, 243, 227));
                            break;
                        case "orange":
                            ChangeTop(Color.FromArgb(247, 238, 232));
                            break;
                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Runs once when the form loads, so each toast calls CommonUtils.PlayNoti a single time.
        /// </summary>
        private void NotifyForm_Load(object sender, EventArgs e)
        {
            CommonUtils.PlayNoti(false);
        }
    }
}
