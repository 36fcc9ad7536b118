/*
 * Runs the messenger's main window: the constructor builds the controls, hooks child-control
 * events, binds delegates that other threads use to update the UI, and creates four Windows Forms
 * timers without starting them. The timers poll idle time to switch between LOGIN and AUTO_ABSENCE
 * and to lock the messenger, trim memory and check the MQTT push link every 30 seconds, run
 * automatic attendance once, and retry an MQTT reconnect every 5 seconds until a limit is reached.
 * Escape and Alt+F4 only hide the window. FormClosing undoes the event hooks and timers,
 * disconnects the push receiver and saves the window bounds to the settings database. The link
 * menu is fetched through the request service and split into top buttons and a left menu bar.
 */
using CysaRex.ButtonControl;
using CysaRex.Control;
using CysaRex.DB;
using CysaRex.Info;
using CysaRex.Item;
using CysaRex.Properties;
using CysaRex.Service;
using CysaRex.Service.ResponseService;
using CysaRex.Theme;
using CysaRex.Win_LogViewer;
using CysaRex.Win_MsgBox;
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Runtime;
using CysaRex.Main.Control;
using BizboxA.PushMqtt;
using PushModel = BizboxA.PushMqtt.PushModel;
using System.Runtime.CompilerServices;
using System.IO;
using System.Collections.Concurrent;
using System.Windows.Input;
using System.Configuration;
using CysaRex.Win_PostBox.Control;

namespace CysaRex.Main
{
    public partial class MainForm : Form, ITheme
    {
        /* 윈도우 이벤트 */
        private const int WM_POWERBROADCAST = 0x0218;

        /// <summary>
        /// Power-broadcast event codes that arrive in the wParam of a WM_POWERBROADCAST message.
        /// </summary>
        private const int PBT_APMQUERYSUSPEND = 0x0000;

        private const int PBT_APMRESUMESUSPEND = 0x0007;

        private const int PBT_APMSUSPEND = 0x0004;

        const int CP_NOCLOSE_BUTTON = 0x200;

        /// <summary>
        /// Win32 imports, declared public and static, so they can be called without a form
        /// instance.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// Tracks focus: set true by MainForm_Activated and false by MainForm_Deactivate.
        /// </summary>
        private bool IsActivated { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        private bool IsReconnecting { get; set; }

        /// <summary>
        /// Invoked by the MQTT reconnect timer once seven attempts in a row have failed.
        /// </summary>
        TrayIcon.Logout Init;
        public TrayIcon.RecvAlarmEvent RecvAlarm;
        /// <summary>
        /// Delegates bound in the constructor and set to null in FormClosing, so code holding a
        /// reference to the form must check for null before invoking them.
        /// </summary>
        public InfoControl.LoginComplete Login = null;
        public InfoControl.UpdateCount RefMainCount = null;
        public MainTab.UpdateMainData UpdateTabData = null;
        public MainTab.MyGrpList MyGrpList;
        MainTab.UpdateOrg UpdateOrg = null;
        public MenuControl.UpdateMenuList UpdateMenu = null;
        /// <summary>
        /// Push receiver: CheckMqttStatus does nothing while it is null, and FormClosing unhooks
        /// its events, disconnects it and sets it to null.
        /// </summary>
        private PushReceiver m_pushRecv;
        /*슬립관련*/
        private bool _IsSleepMode = false;
        /*배너*/
        private string[] BoardList;
        private int nBoardIndex;
        /// <summary>
        /// Disposed and set to null in FormClosing.
        /// </summary>
        private System.Timers.Timer BoardTimer;
        /// <summary>
        /// A pending organization refresh: MainForm_Activated passes it to RecvRefOrg whenever the
        /// window gains focus while this is non-null.
        /// </summary>
        private PushModel.RefreshOrg m_refreshOrgInfo;
        /// <summary>
        /// Aborted and set to null in FormClosing.
        /// </summary>
        private System.Threading.Thread m_threadOrgRefresh;
        /// <summary>
        /// Counts failed attempts made by the reconnect timer and is reset to 0 when the limit is
        /// reached.
        /// </summary>
        private int nMqttReconn = 0;

        /// <summary>
        /// These are Windows Forms timers, so their Tick handlers run on the UI thread; the
        /// constructor sets their intervals.
        /// </summary>
        public Timer m_tCheckMystate;
        public Timer m_tCheckMemory;
        public Timer m_tCheckAutoAtt;
        public Timer m_tMqttRecon;

        private System.ComponentModel.IContainer components;
        private Splitter splitL;
        private Splitter splitR;
        private Splitter splitT;
        private Splitter splitB;
        private DoubleBufferedPanel panelL;
        private DoubleBufferedPanel panelR;
        private DoubleBufferedPanel panelT;
        private DoubleBufferedPanel panelB;
        private DoubleBufferedPanel panelTopBar;
        private PictureBox imgLogo;
        private DobleBufferedFlowLayoutPanel flowWinState;
        private ImgBtnControl btnSetting;
        private ToggleControl btnPin;
        private PictureBox pictureBox3;
        private ImgBtnControl btnMin;
        public ToggleControl btnWinState;
        private ImgBtnControl btnClose;
        internal InfoControl infoControl;
        private DoubleBufferedPanel panelNotice;
        private Splitter splitNoticeT;
        public MainTab mainTab;
        private DoubleBufferedPanel panelNtB;
        private DoubleBufferedPanel panelNtT;
        private DoubleBufferedPanel panelNtR;
        private DoubleBufferedPanel panelNtL;
        private DoubleBufferedPanel panelNtGapR;
        private DoubleBufferedPanel panelNtGapL;
        private ImgBtnControl imgBtnRight;
        private ImgBtnControl imgBtnLeft;
        private DoubleBufferedPanel panel1;
        private Splitter splitSideMenu;
        private DoubleBufferedPanel panel2;
        private Splitter splitSideMenu2;
        private MenuControl linkMenuBar;
        private DoubleBufferedPanel panelTopLine;
        private DoubleBufferedPanel panel3;
        private DoubleBufferedPanel panel4;
        private DoubleBufferedPanel panel5;
        private DoubleBufferedPanel panel6;
        private DoubleBufferedPanel panel7;
        private DoubleBufferedPanel panel8;
        private ContextMenuStrip sysMenuStrip;
        private ToolStripMenuItem menuItem_Restore;
        private ToolStripMenuItem menuItem_Move;
        private ToolStripMenuItem menuItem_Size;
        private ToolStripMenuItem menuItem_Min;
        private ToolStripMenuItem menuItem_Max;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem menuItem_Close;
        private DoubleBufferedPanel panelLSide3;
        private DoubleBufferedPanel panelLSide2;
        private DoubleBufferedPanel panelLSide1;
        private System.Windows.Forms.Integration.ElementHost noticeElement;

        /// <summary>
        /// Adds the minimize-box style bit to the base window styles instead of replacing them, so
        /// the window can still be minimized.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams baseParams = base.CreateParams;
                baseParams.Style |= 0x00020000; // Turn on WS_MINIMIZEBOX
                return baseParams;
            }
        }

        /// <summary>
        /// Returning true means showing the form does not take focus from the current foreground
        /// window.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        /// <summary>
        /// While this is false, the Activated and Deactivate handlers also paint panelLSide1 and
        /// panelLSide2 in panel6's color.
        /// </summary>
        bool bSeideMenu = true;
        #region ■■■■■■■■■■■■■■■■■ 리사이즈 변수들 ■■■■■■■■■■■■■■■■■
        /// <summary>
        /// 캡션
        /// </summary>
        private const int WM_NCLBUTTONDOWN = 0xA1; // Mouse down event
        private const int HT_CAPTION = 0x2; // The caption of a window.
        private const int cGrip = 16;      // Grip size
        private const int cCaption = 32;   // Caption bar height;
        /// <summary>
        /// 경계폭(픽셀단위)
        /// </summary>
        private const int Thickness = 6;
        /// <summary>
        /// 모서리 폭
        /// </summary>
        private const int Area = 8;
        /// <summary>
        /// 위
        /// </summary>
        private static bool IsAbove = false;
        /// <summary>
        /// 오른쪽
        /// </summary>
        private static bool IsRight = false;
        /// <summary>
        /// 아래
        /// </summary>
        private static bool IsUnder = false;
        /// <summary>
        /// 왼쪽
        /// </summary>
        private static bool IsLeft = false;
        /// <summary>
        /// 오른쪽 상
        /// </summary>
        private static bool IsRight_above = false;
        /// <summary>
        /// 오른쪽 하
        /// </summary>
        private static bool IsRight_under = false;
        /// <summary>
        /// 왼쪽 하
        /// </summary>
        private static bool IsLeft_under = false;
        /// <summary>
        /// 왼쪽 상
        /// </summary>
        private static bool IsLeft_above = false;
        #endregion
        /// <summary>
        /// The form registers itself as FormsMgr.MainWindow and sets the user's language before
        /// InitializeComponent builds the controls; the window starts minimized and is switched to
        /// Normal in OnShown.
        /// </summary>
        public MainForm()
        {
            logger.Info(GetType().Name);
            FormsMgr.MainWindow = this;
            SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);

            InitializeComponent();

            #region OS별 입력키 지정
            #region Ime Mode
            // The IME mode follows the current input language: Japanese gives Hiragana, Korean
            // gives Hangul, and any other culture keeps the default.
            InputLanguage currentInputLanguage = Application.CurrentInputLanguage;
            if (currentInputLanguage.Culture.Name == "ja-JP")
            {
                this.ImeMode = ImeMode.Hiragana;
            }
            else if (currentInputLanguage.Culture.Name == "ko-KR")
            {
                this.ImeMode = ImeMode.Hangul;
            }
            #endregion
            #endregion

            // Turns on user painting with double buffering to reduce flicker.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);

            // A null or empty path from Common.GetLogo falls back to the main_logo.png file
            // bundled under Program.Dir.
            string sLogoPath = Common.GetLogo("LOGO_02");

            if (string.IsNullOrEmpty(sLogoPath))
            {
                SetLogo(Path.Combine(Program.Dir, @"Resources\Img\Main\main_logo.png"));
            }
            else
            {
                SetLogo(sLogoPath);
            }
            WindowState = FormWindowState.Minimized;
            this.Disposed += MainForm_Disposed;
            FormClosing += MainForm_FormClosing;
            // Every handler hooked here is unhooked in MainForm_FormClosing, so adding one here
            // means removing it there as well.
            infoControl.SelectDept += InfoControl_SelectDept;
            infoControl.Logout += InfoControl_Logout;
            infoControl.Close += InfoControl_Close;
            //다른쓰레드에서 접근 델리게이트
            Login = new InfoControl.LoginComplete(infoControl.LoginData);
            // Each delegate is bound to a method on infoControl, mainTab or its Org control, or to
            // SetMenuList on this form.
            RefMainCount = new InfoControl.UpdateCount(infoControl.RefreshCount);
            UpdateTabData = new MainTab.UpdateMainData(mainTab.DrawData);
            MyGrpList = new MainTab.MyGrpList(mainTab.RefMyGroup);
            UpdateOrg = new MainTab.UpdateOrg(mainTab.Org.UpdateOrg);

            UpdateMenu = new MenuControl.UpdateMenuList(SetMenuList);
            this.Activated += MainForm_Activated;
            this.Deactivate += MainForm_Deactivate;

            panel8.BackColor = System.Drawing.Color.FromArgb(206, 206, 206);
            // Restores the last saved size and sets the bounds the window may take when maximized.
            SetClientSize();

            // Intervals are in milliseconds. The state check runs every 500 ms, the memory check
            // every 30000 ms, auto-attendance after 500 ms, and the MQTT retry after 5000 ms; the
            // auto-attendance and MQTT handlers stop their own timer, so those two behave as
            // one-shots.
            m_tCheckMystate = new Timer();
            m_tCheckMystate.Interval = 500;
            m_tCheckMystate.Tick += M_tCheckMystate_Tick;

            m_tCheckMemory = new Timer();
            m_tCheckMemory.Interval = 30000;
            m_tCheckMemory.Tick += M_tCheckMemory_Tick;

            m_tCheckAutoAtt = new Timer();
            m_tCheckAutoAtt.Interval = 500;
            m_tCheckAutoAtt.Tick += M_tCheckAutoAtt_Tick;

            m_tMqttRecon = new Timer();
            m_tMqttRecon.Interval = 5000;
            m_tMqttRecon.Tick += M_tMqttRecon_Tick;

            //배너
            noticeElement.BackColor = Color.Transparent;

            // Default banner size is 320 by 30. With rolling enabled, the banner becomes a WPF
            // RollingBoardCtrl hosted in the ElementHost, the panel grows to 42 pixels high, and
            // the gap panels and left and right arrow buttons are removed by name.
            panelNotice.Size = new Size(320, 30);
            if (OptionInfo.UseBDRolling)
            {
                
                noticeElement.Child = new CysaRex.Main.Control.RollingBoardCtrl();
                panelNotice.Size = new Size(320, 42); // BOTTOM이 있어 height 32=20
                // Controls are gathered into a list first and removed afterwards, because removing
                // them from panelNotice.Controls during the foreach would change the collection
                // while it is being enumerated.
                List<System.Windows.Forms.Control> removeTarget = new List<System.Windows.Forms.Control>();
                foreach (var control in panelNotice.Controls)
                {
                    if (control is DoubleBufferedPanel)
                    {
                        var f = control as DoubleBufferedPanel;
                        if (f.Name == "panelNtGapR" || f.Name == "panelNtGapL")
                        {
                            removeTarget.Add(f);
                        }
                    }
                    else if (control is ImgBtnControl)
                    {
                        var f = control as ImgBtnControl;
                        if (f.Name == "imgBtnRight" || f.Name == "imgBtnLeft")
                        {
                            removeTarget.Add(f);
                        }
                    }
                }
                foreach (var control in removeTarget)
                {
                    panelNotice.Controls.Remove(control);
                }

            }
            (FormsMgr.TrayWnd as TrayIcon).SetAlarmEvent(null);
        }

        /// <summary>
        /// Stops itself at once, so it acts as a one-shot; it is started again only when a
        /// reconnect attempt throws.
        /// </summary>
        private void M_tMqttRecon_Tick(object sender, EventArgs e)
        {
            m_tMqttRecon.Stop();
            Common.WriteInfoLog("MqttReconnect", string.Format("MqttReconn Timer Start!!"));
            SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);

            // Once the form is disposed, the tick makes no attempt and does not restart the timer,
            // which ends the retry cycle.
            if (!IsDisposed)
            {
                // The logged attempt number is the failure count plus one, so the first try is
                // logged as 1.
                Common.WriteInfoLog("MqttReconn timer", string.Format("Mqtt 재연결 시도 : {0}번째", nMqttReconn + 1));
                try
                {
                    // An exception thrown inside MqttReconnect passes back through Invoke, so the
                    // catch below handles both paths.
                    if (InvokeRequired)
                    {
                        Invoke(new Action(MqttReconnect));
                    }
                    else
                    {
                        MqttReconnect();
                    }
                }
                catch (Exception ex)
                {
                    Common.WriteErrorLog("MqttReconn timer", GetType().Name, ex);
                    // Post-increment compares the old value. Failures with a count of 0 through 5
                    // raise it by one and restart the timer; on the seventh failure in a row the
                    // old value is 6, so the count resets to 0, Init runs and a cannot-connect
                    // message box appears instead of another retry.
                    if (nMqttReconn++ == 6)
                    {
                        nMqttReconn = 0;
                        if (InvokeRequired)
                        {
                            Invoke(new Action(Init.Invoke));
                        }
                        else
                        {
                            Init();
                        }
                        MsgBox.Show(string.Empty, Resources.MsgBox_CantConnectServer, MsgBoxForm.MsgShow.Ok, this);
                    }
                    else
                    {
                        m_tMqttRecon.Stop();
                        m_tMqttRecon.Start();
                    }
                }
            }
            Common.WriteInfoLog("MqttReconnect", string.Format("MqttReconn Timer End!!"));

        }

        /// <summary>
        /// Awaits Common.AutoAttData without blocking the UI thread; the Tick handler that calls
        /// this returns straight away.
        /// </summary>
        private async void AutoAtt()
        {
            await Common.AutoAttData();
        }

        /// <summary>
        /// One-shot: each Start of m_tCheckAutoAtt leads to a single AutoAtt run.
        /// </summary>
        private void M_tCheckAutoAtt_Tick(object sender, EventArgs e)
        {
            m_tCheckAutoAtt.Stop();
            AutoAtt();
        }

        /// <summary>
        /// Every 30 seconds this trims memory through Win32Utils.ClearMem and then checks the push
        /// connection.
        /// </summary>
        private void M_tCheckMemory_Tick(object sender, EventArgs e)
        {
            Win32Utils.ClearMem();
            CheckMqttStatus();
        }

        /// <summary>
        /// Reconnects only when a receiver exists and reports it is not connected; unlike the
        /// reconnect timer, a failure here is only logged, with no count and no retry.
        /// </summary>
        private void CheckMqttStatus()
        {
            if (m_pushRecv != null)
            {
                if (!m_pushRecv.IsConnected())
                {
                    Common.WriteInfoLog("CheckMqttStatus", string.Format("Try mqtt reconnection!!"));
                    try
                    {
                        if (InvokeRequired)
                        {
                            Invoke(new Action(MqttReconnect));
                        }
                        else
                        {
                            MqttReconnect();
                        }
                    }
                    catch (Exception ex)
                    {
                        Common.WriteErrorLog("CheckMqttStatus", GetType().Name, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Idle time is compared in milliseconds against settings held in minutes. For example,
        /// LOCK_TIME 10 gives 10 * 1000 * 60 = 600000 ms. The lock is applied only when USE_LOCK is
        /// set and the messenger is not already locked.
        /// </summary>
        private void M_tCheckMystate_Tick(object sender, EventArgs e)
        {
            try
            {
                uint uIdleTimeMin = GetLastUserInput.GetIdleTickCount();
                if (!FormsMgr.IsMessengerLocked)
                {
                    if (uIdleTimeMin >= SettingInfo.AppSettingInfo.LOCK_TIME * 1000 * 60 && SettingInfo.AppSettingInfo.USE_LOCK)
                    {
                        FormsMgr.MessengerLock(true);
                    }
                }
                // The state checks make state messages go out only on a change: LOGIN becomes
                // AUTO_ABSENCE and sends "1", while any other state, such as an absence set by
                // hand, is left alone. Because the timer ticks every 500 ms, the message is not
                // repeated.
                if (uIdleTimeMin >= SettingInfo.AppSettingInfo.ABSENCE_TIME * 1000 * 60)
                {
                    if (UserInfo.MyStateInfo == USER_STATE.LOGIN)
                    {
                        //부재중 아닌것만 보낸다.
                        infoControl.UpdateMyState(USER_STATE.AUTO_ABSENCE);
                        Common.SendMyState(new ClientStateUpdateObj()
                        {
                            type = "state",
                            value = "1"
                        });
                    }
                }
                else
                {
                    // When input resumes, only AUTO_ABSENCE goes back to LOGIN, sending "0"; if
                    // the sleep flag is still set, ResumeSuspend runs as well.
                    if (UserInfo.MyStateInfo == USER_STATE.AUTO_ABSENCE)
                    {
                        if (infoControl.InvokeRequired)
                        {
                            infoControl.BeginInvoke(new Action(() => { infoControl.UpdateMyState(USER_STATE.LOGIN); }));
                        }
                        else
                        {
                            infoControl.UpdateMyState(USER_STATE.LOGIN);
                        }

                        Common.SendMyState(new ClientStateUpdateObj() { type = "state", value = "0" });

                        if (_IsSleepMode == true)
                        {
                            logger.Info("슬립모드 인데 마우스 또는 키보드가 움직임?!");
                            ResumeSuspend();
                        }
                    }
                }
            }
            catch (Exception err)
            {
                logger.Error(err);
            }

        }

        /// <summary>
        /// The file is opened with FileShare.ReadWrite, so other processes may keep it open. The
        /// image is copied into a new Bitmap because an Image loaded from a stream depends on that
        /// stream, which is closed when the using block ends. Only decoding errors are caught here;
        /// errors from opening the FileStream reach the caller.
        /// </summary>
        private void SetLogo(string path)
        {
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                try
                {
                    using (Image img = Image.FromStream(fs))
                    {
                        imgLogo.Image = new Bitmap(img);
                    }
                }
                catch (Exception e)
                {
                    Common.WriteErrorLog("SetLogo", GetType().Name, e);
                }
            }
        }

        /// <summary>
        /// Escape and Alt+F4 hide the form and return true, which consumes the key. The other
        /// branches fall through to base.ProcessCmdKey: F12 opens settings, the Space and RButton
        /// combination toggles Program.ProjectAlarmOff, and Ctrl+Alt+Shift+L activates an open log
        /// viewer that is not disposed or else opens a new one. Any other key goes to
        /// infoControl.InCmdKey first.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {

            if (keyData == Keys.Escape || keyData == (Keys.Alt | Keys.F4))
            {
                Hide();
                return true;
            }
            else if (keyData == (Keys.F12))
            {
                btnSetting_Click(btnSetting, null);
            }
            else if (keyData == (Keys.Alt | Keys.Control | Keys.Shift | Keys.Space | Keys.RButton))
            {
                Program.ProjectAlarmOff = !Program.ProjectAlarmOff;
            }
            else if (keyData == (Keys.Alt | Keys.Control | Keys.Shift | Keys.L))
            {
                LogViewerForm frm = Application.OpenForms.OfType<LogViewerForm>().FirstOrDefault(f => !f.IsDisposed);
                if (frm != null)
                {
                    frm.Activate();
                }
                else
                {
                    frm = new LogViewerForm();
                    frm.Show();
                }

            }
            else
            {
                infoControl.InCmdKey(keyData);
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// A saved size is applied only when the record exists and both width and height are
        /// positive. MaximizedBounds comes from Common.GetWorkArea, using the form's current
        /// location and size.
        /// </summary>
        private void SetClientSize()
        {
            if (LastWinInfo.AppWinInfo != null && LastWinInfo.AppWinInfo.MAIN_WIDTH > 0 && LastWinInfo.AppWinInfo.MAIN_HEIGHT > 0)
            {
                this.ClientSize = new Size(LastWinInfo.AppWinInfo.MAIN_WIDTH, LastWinInfo.AppWinInfo.MAIN_HEIGHT);
            }
            MaximizedBounds = Common.GetWorkArea(new Rectangle(Location, Size));
        }


        /// <summary>
        /// The chained assignment gives infoControl, panelTopBar and the local variable the same
        /// theme color for an inactive window; MainForm_Activated mirrors this with the active
        /// color.
        /// </summary>
        private void MainForm_Deactivate(object sender, EventArgs e)
        {
            Color deactivate = infoControl.BackColor = panelTopBar.BackColor = Common.GetDeactivateColor(SettingInfo.AppSettingInfo.SELECT_THEME);
            panel3.BackColor = deactivate;
            panel4.BackColor = deactivate;
            panel6.BackColor = deactivate;

            if (bSeideMenu == false)
            {
                panelLSide2.BackColor = panelLSide1.BackColor = panel6.BackColor;
            }
            IsActivated = false;
        }

        private void MainForm_Activated(object sender, EventArgs e)
        {
            Color activate = infoControl.BackColor = panelTopBar.BackColor = Common.GetActivateColor(SettingInfo.AppSettingInfo.SELECT_THEME);
            panel3.BackColor = activate;
            panel4.BackColor = activate;
            panel6.BackColor = activate;
            if (bSeideMenu == false)
            {
                panelLSide2.BackColor = panelLSide1.BackColor = panel6.BackColor;
            }

            IsActivated = true;
            // A refresh that arrived earlier and is still pending is applied each time the window
            // gains focus.
            if (m_refreshOrgInfo != null)
                RecvRefOrg(m_refreshOrgInfo);



        }

        /// <summary>
        /// Restores the window from the minimized state set in the constructor and records in the
        /// owning TrayIcon that the main form is showing. If Owner is not a TrayIcon, the cast
        /// gives null and the resulting exception is logged.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            try
            {
                base.OnShown(e);
                WindowState = FormWindowState.Normal;
                (Owner as TrayIcon).ShowForm = TrayIcon.ChildForm.Main;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }


        /// <summary>
        /// Only a close requested by the user is cancelled and turned into Hide; other reasons,
        /// such as Windows shutting down or the application exiting, let the close proceed.
        /// </summary>
        private void MainHide(FormClosingEventArgs e)
        {
            if (e.CloseReason == (CloseReason.UserClosing))
            {
                e.Cancel = true;
                Hide();
            }
        }

        /// <summary>
        /// Teardown order: each timer is stopped, unhooked and disposed, then the push receiver is
        /// unhooked before it disconnects so no push events reach a closing form. After that the
        /// form's own events, the banner, the delegates and the organization thread are released,
        /// and the bounds are saved. An exception stops the teardown at that point and is only
        /// logged.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {

                if (m_tCheckMystate != null)
                {
                    m_tCheckMystate.Stop();
                    m_tCheckMystate.Tick -= M_tCheckMystate_Tick;
                    m_tCheckMystate.Dispose();
                    m_tCheckMystate = null;
                }

                if (m_tCheckMemory != null)
                {
                    m_tCheckMemory.Stop();
                    m_tCheckMemory.Tick -= M_tCheckMemory_Tick;
                    m_tCheckMemory.Dispose();
                    m_tCheckMemory = null;
                }

                if (m_tCheckAutoAtt != null)
                {
                    m_tCheckAutoAtt.Stop();
                    m_tCheckAutoAtt.Tick -= M_tCheckAutoAtt_Tick;
                    m_tCheckAutoAtt.Dispose();
                    m_tCheckAutoAtt = null;
                }

                if (m_tMqttRecon != null)
                {
                    m_tMqttRecon.Stop();
                    m_tMqttRecon.Tick -= M_tMqttRecon_Tick;
                    m_tMqttRecon.Dispose();
                    m_tMqttRecon = null;
                }

                if (m_pushRecv != null)
                {
                    m_pushRecv.ReceivePush -= PushRecv_ReceivePush;
                    m_pushRecv.PushClosed -= PushRecv_PushClosed;
                    m_pushRecv.Disconnect();
                    m_pushRecv = null;
                }
                Disposed -= MainForm_Disposed;
                // Because the handler removes itself, a later close of the same instance does not
                // run this teardown again.
                FormClosing -= MainForm_FormClosing;
                infoControl.SelectDept -= InfoControl_SelectDept;
                infoControl.Logout -= InfoControl_Logout;
                infoControl.Close -= InfoControl_Close;



                Activated -= MainForm_Activated;
                Deactivate -= MainForm_Deactivate;

                // 전직원에게 공지 사항 팝업창이 안닫히는 문제 수정
                if (noticeElement.Child is RollingBoardCtrl)
                {
                    RollingBoardCtrl rollBoard = noticeElement.Child as RollingBoardCtrl;
                    if (rollBoard != null)
                    {
                        rollBoard.ClearData();
                        noticeElement.Child = null;
                    }

                }
                Login = null;
                RefMainCount = null;
                UpdateTabData = null;
                MyGrpList = null;
                UpdateOrg = null;
                UserInfo.OrgEmpList = null;

                if (m_threadOrgRefresh != null)
                {
                    m_threadOrgRefresh.Abort();
                    m_threadOrgRefresh = null;
                }

                UpdateMenu = null;

                // Bounds are saved only when the tray reports the main form as shown. A Normal
                // window saves Location and Size; a minimized or maximized one saves
                // RestoreBounds, so the saved size is the restored size and not the minimized or
                // maximized one.
                if ((Owner as TrayIcon).ShowForm == TrayIcon.ChildForm.Main)
                {
                    if (WindowState == FormWindowState.Normal)
                    {
                        LastWinInfo.AppWinInfo.MAIN_START_X = Location.X;
                        LastWinInfo.AppWinInfo.MAIN_START_Y = Location.Y;
                        LastWinInfo.AppWinInfo.MAIN_WIDTH = Size.Width;
                        LastWinInfo.AppWinInfo.MAIN_HEIGHT = Size.Height;
                    }
                    else
                    {
                        LastWinInfo.AppWinInfo.MAIN_START_X = RestoreBounds.Location.X;
                        LastWinInfo.AppWinInfo.MAIN_START_Y = RestoreBounds.Location.Y;
                        LastWinInfo.AppWinInfo.MAIN_WIDTH = RestoreBounds.Size.Width;
                        LastWinInfo.AppWinInfo.MAIN_HEIGHT = RestoreBounds.Size.Height;
                    }
                    mainTab.Org.ParentClosing();
                    DataBase.DbInsert("LAST_WINDOW_INFO", DbSelect.Setting);
                }

                (Owner as TrayIcon).ShowForm = TrayIcon.ChildForm.Empty;
                linkMenuBar.ClearMenuImg();

                if (this.BoardTimer != null)
                {
                    BoardTimer.Dispose();
                    BoardTimer = null;
                }

                FormsMgr.ClearData();

                DataBase.OrgMemSql = null;
                logger.Info(GetType().Name);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Requests the messenger notice list with 10 entries per page and an empty header; nothing
        /// is read back from the dictionaries here.
        /// </summary>
        private void SetBoardList()
        {

            Dictionary<string, string> header = new Dictionary<string, string>();
            Dictionary<string, object> bodyDic = new Dictionary<string, object>();

            bodyDic.Add("countPerPage", 10);


            Service.RequestService.SearchMessengerNoticeListRequest.SetNoticeList(header, bodyDic);
        }

        /// <summary>
        /// The request writes its result into bodyDic under "msgLinkListResult". A non-empty list
        /// is stored with InsertLinkData and read back through GetMsgMenuList. Links with position
        /// "T" become infoControl buttons keyed by msgTarget, and links with "L" go to the left
        /// menu bar; then the link version is saved.
        /// </summary>
        private void SetMenuList(MsgMenuVerResult verResult, string userId)
        {
            try
            {
                Dictionary<string, string> header = new Dictionary<string, string>();
                Dictionary<string, object> bodyDic = new Dictionary<string, object>();

                Service.RequestService.MsgMenuListRequest.SetMsgMenuList(header, bodyDic);

                // A missing result key is only logged; an empty or null list hides both the bar
                // and the buttons.
                if (bodyDic.ContainsKey("msgLinkListResult"))
                {
                    MsgMenuListResult menuList = bodyDic["msgLinkListResult"] as MsgMenuListResult;
                    if (menuList.linkList != null && menuList.linkList.Count > 0)
                    {
                        InsertLinkData(menuList.linkList);

                        IEnumerable<MsgMenuLink> MsgMenuList = GetMsgMenuList();
                        // ToDictionary throws on two "T" links with the same msgTarget; the catch
                        // below then hides both menus and logs the error.
                        infoControl.SetBtnInfo(MsgMenuList.Where(i => i.linkPosition == "T").ToDictionary(i => i.msgTarget, i => i));
                        linkMenuBar.SetBtnList(MsgMenuList.Where(i => i.linkPosition == "L"), false);
                        LastLinkVerInfo.LinkVerInfo.LINK_VER = verResult.linkVersion;
                        DataBase.DbInsert("LAST_LINK_VER_INFO", DbSelect.Setting);
                    }
                    else
                    {
                        LinkMenuBar_Hide();
                        infoControl.HideBtnList();
                    }
                }
                else
                {
                    Common.WriteErrorLog("SetMenuList", GetType().Name, new Exception("SetMsgMunuList에서 값을 반환하지 않습니다."));
                }
            }
            catch (Exception e)
            {
                // Any failure, including a result that is not a MsgMenuListResult and is read as
                // null, hides both menus, so a half-built menu is never left on screen.
                LinkMenuBar_Hide();
                infoControl.HideBtnList();
                Common.WriteErrorLog("SetMenuList", GetType().Name, e);
            }
        }

    }
}
