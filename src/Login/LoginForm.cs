/*
 * Drives the login window: it loads saved credentials and settings into the inputs, runs the
 * sign-in sequence on a BackgroundWorker, and on success hands the collected results to MainForm,
 * shows it and closes itself. A click, the Enter key or auto-login in the Load handler all end in
 * RunWorkerAsync with an ID/password pair. DoWork calls the service requests in a fixed order and
 * fills a result dictionary. RunWorkerCompleted treats a null or empty dictionary as failure and
 * returns to the input panel. The rest keeps the three save/auto-login checkboxes consistent with
 * DB.SettingInfo, persists window position and settings, and handles dragging, the custom system
 * menu and theme backgrounds for the borderless window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Newtonsoft.Json;

using NLog;

using CysaRex.DB;
using CysaRex.Item;
using CysaRex.Info;
using System.Web;
using System.Drawing;
using System.Windows.Interop;
using System.ComponentModel;
using CysaRex.ButtonControl;
using CysaRex.Service;
using CysaRex.Service.ResponseService;
using CysaRex.Service.RequestService;

namespace CysaRex.Login
{
    public partial class LoginForm : Form, Theme.ITheme
    {
        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Raised from DoWork, which runs on a worker thread, so handlers run off the UI thread; it
        /// fires before SetMenuLink, which calls MainForm.UpdateMenu, so MainForm must be set by
        /// then.
        /// </summary>
        public delegate void CreateMainForm();
        public event CreateMainForm CreateMain;
        /// <summary>
        /// Invoked with true once the result dictionary is non-empty and with false on each failure
        /// path in RunWorkerCompleted; the first success call has no null check.
        /// </summary>
        public Main.MainForm.LoginSuccess LoginConnect;
        public Main.MainForm MainForm { get; set; }

        /// <summary>
        /// Created lazily on first access; the constructor reads it first and attaches the handlers
        /// there, so every later access gets that same worker.
        /// </summary>
        public BackgroundWorker LoginBackground
        {
            get
            {
                if (m_loginBackground == null)
                {
                    m_loginBackground = new System.ComponentModel.BackgroundWorker();
                }
                return m_loginBackground;
            }
        }

        private BackgroundWorker m_loginBackground;
        /// <summary>
        /// Set from the constructor argument; when true, the Load handler skips auto-login even if
        /// it is enabled.
        /// </summary>
        private bool m_bLogOut;

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        [System.ComponentModel.DefaultValue(false)]
        private bool CloudYn { get; set; }

        private const int CP_NOCLOSE_BUTTON = 0x200;
        private const int WM_NCLBUTTONDOWN = 0xA1;
        private const int HT_CAPTION = 0x2;
        private const int cGrip = 16;        // Grip size
        private const int cCaption = 32;     // Caption bar height;
        private const int Thickness = 6;
        private const int Area = 8;

        /// <summary>
        /// Static flags written as side effects by GetMosuePosition; all instances share them, and
        /// each keeps its value from the last call that reached it.
        /// </summary>
        private static Boolean IsAbove;
        private static Boolean IsRight;
        private static Boolean IsUnder;
        private static Boolean IsLeft;
        private static Boolean IsRight_above;
        private static Boolean IsRight_under;
        private static Boolean IsLeft_under;
        private static Boolean IsLeft_above;

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        /// <summary>
        /// The language code is set before InitializeComponent because the designer code reads its
        /// texts from Properties.Resources, which use that code.
        /// </summary>
        public LoginForm(bool _bLogOut = false)
        {
            //현재앱 언어 재설정
            DB.SettingInfo.SetLangCode(DB.SettingInfo.AppSettingInfo.SELECTED_LANG);

            InitializeComponent();
            Text = "Bizbox Alpha";
            // Replaces the designer checkbox texts, which were built with leading spaces, with the
            // plain resource strings.
            ChangeLangCode();

            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);

            CommonUtils.GetDir();

            // Cloud mode shows the group-ID host, and CloudYn then makes that field required in
            // btnLogin_OnBtnClick and saved in CheckUserInfo.
            if (CommonUtils.IsCludMode())
            {
                CloudYn = elementHostGroupId.Visible = true;
            }
            else
            {
                CloudYn = elementHostGroupId.Visible = false;
            }

            // An empty logo result falls back to the bundled logo file under Program.Dir.
            string logo = Service.Common.GetLogo("LOGO_01");
            if (String.IsNullOrEmpty(logo))
            {
                SetLogo(System.IO.Path.Combine(Program.Dir, @"Resources\Img\Login\logo.png"));
            }
            else
            {
                SetLogo(logo);
            }

            m_bLogOut = _bLogOut;

            LoginBackground.WorkerSupportsCancellation = true;
            LoginBackground.DoWork += new DoWorkEventHandler(LoginBackground_DoWork);
            LoginBackground.RunWorkerCompleted += new RunWorkerCompletedEventHandler(LoginBackground_RunWorkerCompleted);

            chkIdSav.Checked = DB.SettingInfo.AppSettingInfo.MSG_ID_SAVE;
            // When password saving is turned off by setting, the stored flag is cleared, the box
            // is emptied and the checkbox is locked, so the Load handler never restores a
            // password.
            if (DB.SettingInfo.AppSettingInfo.USE_MSG_PW_SAVE_YN == false)
            {
                DB.SettingInfo.AppSettingInfo.MSG_PW_SAVE = false;
                chkPwSav.Checked = false;
                chkPwSav.Enabled = false;
                loginPwdBox.PWD = string.Empty;
            }
            else
            {
                chkPwSav.Checked = DB.SettingInfo.AppSettingInfo.MSG_PW_SAVE;
            }
            // Auto-login can be used only when VirtualYn is "N"; even then USE_MSG_AUTO_LOGIN_YN
            // can disable and clear it.
            chkAutoLogin.Enabled = (Info.MsgInfo.VirtualYn == "N");
            if (Info.MsgInfo.VirtualYn == "N")
            {
                if (DB.SettingInfo.AppSettingInfo.USE_MSG_AUTO_LOGIN_YN == true)
                {
                    chkAutoLogin.Checked = DB.SettingInfo.AppSettingInfo.MSG_AUTO_LOGIN;
                }
                else
                {
                    chkAutoLogin.Enabled = false;
                    chkAutoLogin.Checked = false;
                }
            }

            FormClosing += LoginForm_FormClosing;
            Disposed += LoginForm_Disposed;
            Load += LoginForm_Load;

            // Hooks the drag handler to the spacer panels so empty areas of the borderless window
            // can move it.
            SetNCHitTest();

        }

        /// <summary>
        /// Returning true makes the form appear without taking focus from the active window.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        private void SetLogo(string path)
        {
            // FileShare.ReadWrite lets the logo be opened while another process has it open; a
            // missing file throws from this constructor, which is outside the try, so the error
            // reaches the caller.
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                try
                {
                    using (Image img = Image.FromStream(fs))
                    {
                        // The image is copied into a new Bitmap because an image loaded from a
                        // stream needs that stream for its whole life, and this stream is closed
                        // when the using block ends.
                        imgLogo.Image = new Bitmap(img);
                    }
                }
                catch (Exception ex)
                {
                    Service.Common.WriteErrorLog("SetLogo", GetType().Name, ex);
                }
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter starts a login from any focused control and is consumed, so it never reaches
            // the hosted text boxes.
            if (keyData == Keys.Return)
            {
                btnLogin_OnBtnClick(null, null);
                return true;
            }
            // Alt+F4 hides the form instead of closing it, the same as the close button.
            if (keyData == (Keys.Alt | Keys.F4))
            {
                Hide();
                return true;
            }
            // F12 opens settings but isn't consumed, so the key still goes on to base processing.
            if (keyData == Keys.F12)
            {
                btnSetting_Click(btnSetting, null);
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void LoginForm_Deactivate(object sender, EventArgs e)
        {
            Service.Common.GetDeactivateColor(DB.SettingInfo.AppSettingInfo.SELECT_THEME);
        }

        private void LoginForm_Activated(object sender, EventArgs e)
        {
            Service.Common.GetActivateColor(DB.SettingInfo.AppSettingInfo.SELECT_THEME);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            (Owner as TrayIcon).ShowForm = TrayIcon.ChildForm.Login;
        }

        private void LoginForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The position is saved only while the tray still records Login as the shown
                // child, then the record is cleared whatever the window state.
                if ((Owner as TrayIcon).ShowForm == TrayIcon.ChildForm.Login)
                {
                    if (WindowState == FormWindowState.Normal)
                    {
                        DB.LastWinInfo.AppWinInfo.MAIN_START_X = Location.X;
                        DB.LastWinInfo.AppWinInfo.MAIN_START_Y = Location.Y;
                    }
                    else
                    {
                        // On minimize this changes the location to an off-screen location that is -32000.
                        // Therefore I used the RestoreBounds.Location instead to depict the location.

                        DB.LastWinInfo.AppWinInfo.MAIN_START_X = RestoreBounds.Location.X;
                        DB.LastWinInfo.AppWinInfo.MAIN_START_Y = RestoreBounds.Location.Y;
                    }

                    DB.DataBase.DbInsert("LAST_WINDOW_INFO", DbSelect.Setting);
                }
                (Owner as TrayIcon).ShowForm = TrayIcon.ChildForm.Empty;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        private void LoginForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The ID and mobile ID are restored only when ID saving is on; the password also
                // needs the checkbox to be enabled, which the constructor turns off when password
                // saving is disabled.
                if (DB.SettingInfo.AppSettingInfo.MSG_ID_SAVE == true)
                {
                    loginTxtBox.ID = DB.LastUserInfo.AppUserInfo.LAST_LOGIN_ID;
                    loginGroupIdBox.MobileID = DB.LastUserInfo.AppUserInfo.LAST_MOBILE_ID;
                }
                if (chkPwSav.Enabled == true && DB.SettingInfo.AppSettingInfo.MSG_PW_SAVE == true)
                {
                    loginPwdBox.PWD = DB.LastUserInfo.AppUserInfo.LAST_PASSWORD;
                }

                // Auto-login needs the checkbox enabled, the stored flag set, an idle worker and a
                // form not opened by a logout; it fills all three fields from the last saved
                // values and shows the loading image before starting.
                if (chkAutoLogin.Enabled == true &&
                    DB.SettingInfo.AppSettingInfo.MSG_AUTO_LOGIN == true &&
                    LoginBackground.IsBusy == false &&
                    m_bLogOut == false)
                {
                    CommonUtils.MobileID = loginGroupIdBox.MobileID = DB.LastUserInfo.AppUserInfo.LAST_MOBILE_ID;
                    loginTxtBox.ID = DB.LastUserInfo.AppUserInfo.LAST_LOGIN_ID;
                    loginPwdBox.PWD = DB.LastUserInfo.AppUserInfo.LAST_PASSWORD;
                    imgLoad.BringToFront();

                    string[] loginInfo = new string[] { loginTxtBox.ID, loginPwdBox.PWD };
                    LoginBackground.RunWorkerAsync(loginInfo);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                // The bits are ORed into the base class values, so every style the base class
                // chose is kept; the getter runs when the handle is created, so a change here
                // applies only then.
                CreateParams cp = base.CreateParams;
                cp.Style |= 0x30000;
                return cp;
            }
        }

        private void LoginForm_Disposed(object sender, EventArgs e)
        {
            // Copies the checkbox states back into settings and writes ENVIRONMENT_SETTING once
            // the form is disposed.
            DB.SettingInfo.AppSettingInfo.MSG_ID_SAVE = chkIdSav.Checked;
            DB.SettingInfo.AppSettingInfo.MSG_PW_SAVE = chkPwSav.Checked;
            if (chkAutoLogin.Enabled == true && DB.SettingInfo.AppSettingInfo.MSG_AUTO_LOGIN == chkAutoLogin.Checked)
            {
                DB.SettingInfo.AppSettingInfo.MSG_AUTO_LOGIN = chkAutoLogin.Checked;
            }
            DB.DataBase.DbInsert("ENVIRONMENT_SETTING", DbSelect.Setting);


        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Position is chosen before the theme loads, while the form is being created.
            StartPoint();

            try
            {
                // Theme failures are logged, not rethrown, so a bad theme image does not stop the
                // form from opening.
                ChangeTheme();
            }
            catch (Exception ex)
            {
                Service.Common.WriteErrorLog("OnCreateControl", GetType().Name, ex);
            }
        }



        /// <summary>
        /// True when the form's top edge is out of place against the working-area height of any
        /// screen, per HasCrackPos.
        /// </summary>
        bool HasCrackPosY()
        {
            return Screen.AllScreens.Any(sc => HasCrackPos(Location.Y, sc.WorkingArea.Height, Height));
        }

        bool HasCrackPos(int formPos, int scSize, int formSize)
        {
            // Flags a position within 50 pixels of the screen size or so far negative that the
            // form plus 100 ends at or below 150; for example, 1000 against 1040 gives 1050 ≥
            // 1040, true, and -600 with size 568 gives 68 ≤ 150, true, while -500 gives 168,
            // false.
            return (formPos + 50 >= scSize ||
                        ((formPos + (formSize + 100)) <= 150));
        }

        private void StartPoint()
        {

            if (DB.LastWinInfo.AppWinInfo != null)
            {
                // The test rectangle is the saved start point with half the saved main window
                // size, so only that part must lie on one screen; for example, X 1800 with width
                // 400 spans 1800 to 2000 and fails on a single 1920-wide screen, so the form is
                // centered.
                Rectangle msgRt = new Rectangle(DB.LastWinInfo.AppWinInfo.MAIN_START_X, DB.LastWinInfo.AppWinInfo.MAIN_START_Y,
                     DB.LastWinInfo.AppWinInfo.MAIN_WIDTH / 2, DB.LastWinInfo.AppWinInfo.MAIN_HEIGHT / 2);

                if (Screen.AllScreens.Where(s => s.Bounds.Contains(msgRt)).Count() == 0)
                {
                    CenterToScreen();
                }
                else
                {
                    Location = new Point(DB.LastWinInfo.AppWinInfo.MAIN_START_X, DB.LastWinInfo.AppWinInfo.MAIN_START_Y);
                }
            }
            else
            {
                // With no saved window info the form centers when shown instead.
                StartPosition = FormStartPosition.CenterScreen;
            }
        }


        private void LoginBackground_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Switches the UI language to the user's native language from the login response;
                // if that throws, the app-selected language is used.
                DB.SettingInfo.SetLangCode(Info.UserInfo.loginInfo.nativeLangCode);
            }
            catch (Exception)
            {
                DB.SettingInfo.SetLangCode(DB.SettingInfo.AppSettingInfo.SELECTED_LANG);
            }
            Info.UserInfo.MyStateInfo = Win_PostBox.Control.USER_STATE.LOGIN;

            Dictionary<string, object> returnObj = e.Result as Dictionary<string, object>;
            // Success means DoWork returned a dictionary with at least one entry; null, from any
            // caught error or a cancelled second factor, and empty both go to the failure branch.
            if (returnObj != null && returnObj.Count > 0)
            {
                try
                {
                    LoginConnect(true);
                }
                catch (JsonException jx)
                {
                    Win_MsgBox.MsgBox.Show(String.Empty, CysaRex.Properties.Resources.LoginForm_Failed_Connect + jx.Message, Win_MsgBox.MsgBoxForm.MsgShow.Ok, this);
                    Service.Common.WriteErrorLog("LoginComplete(JsonException)", GetType().Name, jx);
                    // Each failure path brings the input panel in front of the loading image so
                    // the user can try again.
                    panelInput.BringToFront();
                    return;
                }
                catch (Exception ex)
                {
                    Win_MsgBox.MsgBox.Show(String.Empty, CysaRex.Properties.Resources.LoginForm_Failed_Connect + ex.Message, Win_MsgBox.MsgBoxForm.MsgShow.Ok, this);
                    Service.Common.WriteErrorLog("LoginComplete", GetType().Name, ex);
                    panelInput.BringToFront();
                    return;
                }



                //clientInfoList
                try
                {
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    Dictionary<string, object> obj = new Dictionary<string, object>();
                    // The client info request is sent with an empty employee list; any failure
                    // here ends the login with LoginConnect(false).
                    obj["empSeqs"] = new string[] { };

                    ClientInfoListRequest cilReList = new ClientInfoListRequest();
                    cilReList.SetClientInfoList(dic, obj);
                }
                catch (Exception ex)
                {
                    Win_MsgBox.MsgBox.Show(string.Empty, ex.Message, Win_MsgBox.MsgBoxForm.MsgShow.Ok, this);
                    Service.Common.WriteErrorLog("LoginComplete", GetType().Name, ex);
                    panelInput.BringToFront();
                    if (LoginConnect != null)
                    {
                        LoginConnect(false);
                    }
                    return;
                }

                Service.Common.SendMyState(new ClientStateUpdateObj()
                {
                    type = "connect",
                    value = "Y"
                });

                Info.UserInfo.IsUserLogOut = false;

                // MainForm is prepared with options, the tab data from DoWork's dictionary and its
                // own Login before the counts are applied.
                MainForm.CheckOptions();
                MainForm.UpdateTabData(returnObj);
                MainForm.Login();

                if (returnObj.ContainsKey("mainCntResult") == true)
                {
                    // Counts are applied only when the key exists and holds a MainCountResult;
                    // otherwise they are skipped.
                    MainCountResult mcReList = returnObj["mainCntResult"] as MainCountResult;
                    if (mcReList != null)
                    {
                        MainForm.RefMainCount(mcReList.mailCnt, mcReList.eApprovalCnt, mcReList.eApprovalRefCnt, mcReList.messageCnt, mcReList.alertCnt, mcReList.mentionCnt);
                    }
                }

                this.Invoke(new Action(() =>
                {
                    // Saves the credentials while the checkbox states still describe what the user
                    // chose.
                    CheckUserInfo(loginTxtBox.ID, loginPwdBox.PWD, loginGroupIdBox.MobileID);
                }));

                // MainForm opens where the login window was and with the same owner, and only then
                // is this form closed.
                MainForm.Location = this.Location;
                MainForm.Show(Owner);
                Close();
            }
            else
            {
                panelInput.BringToFront();
                if (LoginConnect != null)
                {
                    LoginConnect(false);
                }
            }


        }

        private void CheckUserInfo(string userId, string userPw, string mobileId)
        {
            try
            {
                // With both ID and password saving on, any change in ID, password or, in cloud
                // mode, mobile ID saves all of them plus the native language and returns; for
                // example, the same ID with a new password writes the new password.
                if (chkIdSav.Checked == true && chkPwSav.Checked == true)
                {
                    if (DB.LastUserInfo.AppUserInfo.LAST_LOGIN_ID != userId || DB.LastUserInfo.AppUserInfo.LAST_PASSWORD != userPw || ((CloudYn == true) && DB.LastUserInfo.AppUserInfo.LAST_MOBILE_ID != mobileId))
                    {
                        DB.LastUserInfo.AppUserInfo.LAST_LOGIN_ID = userId;
                        DB.LastUserInfo.AppUserInfo.LAST_PASSWORD = userPw;
                        DB.LastUserInfo.AppUserInfo.LAST_NATIVE = Info.UserInfo.loginInfo.nativeLangCode;
                        if (CloudYn == true)
                        {
                            DB.LastUserInfo.AppUserInfo.LAST_MOBILE_ID = mobileId;
                        }

                        DB.DataBase.DbInsert("LAST_USER_INFO", DbSelect.Setting);
                        return;
                    }
                }
                // Reached when the branch above made no change or password saving is off; it saves
                // only ID, language and mobile ID, so a stored password is left as it was.
                if (chkIdSav.Checked == true)
                {
                    if (DB.LastUserInfo.AppUserInfo.LAST_LOGIN_ID != userId || ((CloudYn == true) && DB.LastUserInfo.AppUserInfo.LAST_MOBILE_ID != mobileId))
                    {
                        DB.LastUserInfo.AppUserInfo.LAST_LOGIN_ID = userId;
                        DB.LastUserInfo.AppUserInfo.LAST_NATIVE = Info.UserInfo.loginInfo.nativeLangCode;
                        if (CloudYn == true)
                        {
                            DB.LastUserInfo.AppUserInfo.LAST_MOBILE_ID = mobileId;
                        }

                        DB.DataBase.DbInsert("LAST_USER_INFO", DbSelect.Setting);
                        return;
                    }
                }
                // If neither branch wrote anything, only a changed native language is saved.
                if (DB.LastUserInfo.AppUserInfo.LAST_NATIVE != Info.UserInfo.loginInfo.nativeLangCode)
                {
                    DB.LastUserInfo.AppUserInfo.LAST_NATIVE = Info.UserInfo.loginInfo.nativeLangCode;
                    DB.DataBase.DbInsert("LAST_USER_INFO", DbSelect.Setting);
                }
                
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        private void LoginBackground_DoWork(object sender, DoWorkEventArgs e)
        {
            // The argument must be the two-item array built by btnLogin_OnBtnClick or the Load
            // handler: ID first, password second.
            string[] loginInfo = e.Argument as string[];
            string loginID = loginInfo[0];
            string loginPW = loginInfo[1];
            Dictionary<string, string> dic = new Dictionary<string, string>();
            Dictionary<string, object> returnObj = new Dictionary<string, object>();
            dic["loginId"] = loginID;
            dic["passwd"] = loginPW;
            try
            {
                //프로토콜체크
                GetProtocolCheckRequest.GetProtoclCheck(dic);

                //로그인
                LoginRequest.SetLogin(dic);

                //로그인 시간
                Info.UserInfo.loginInfo.LocalLoginTime = Environment.TickCount & int.MaxValue;

                //MQTT 연결 시간
                Info.UserInfo.loginInfo.MQTTconnTimestamp = Info.UserInfo.loginInfo.currentTime;
                // The connect ID joins group, employee, app type and timestamp with "|" and ends
                // with a new GUID, so two logins never share one.
                Info.UserInfo.loginInfo.MQTTConnectID = string.Format("{0}|{1}|{2}|{3}|{4}",
                    Info.UserInfo.loginInfo.groupSeq, Info.UserInfo.loginInfo.empSeq, Info.CommonUtils.GetAppType(), Info.UserInfo.loginInfo.MQTTconnTimestamp, Guid.NewGuid());
                
                if(Info.UserInfo.loginInfo.useTwoFactorAuthenticationYn == "Y" && Info.UserInfo.loginInfo.qrMap != null)
                {
                    DialogResult dr = DialogResult.Cancel;

                    // The second-factor dialog must be shown on the UI thread, so it runs through
                    // Invoke and DoWork waits for it to close.
                    this.Invoke(new Action(() =>
                    {
                        Win_Auth2.AuthForm authForm = new Win_Auth2.AuthForm(Info.UserInfo.loginInfo.qrMap);
                        dr = authForm.ShowDialog(this);

                        if(dr == DialogResult.Cancel)
                        {
                            e.Result = null;
                        }                        
                    }));
                    
                    // A cancelled dialog leaves Result null, which RunWorkerCompleted handles as a
                    // failed login.
                    if(dr == DialogResult.Cancel && e.Result == null) return;
                }

                // In cloud mode, a mobile ID that differs from the last saved one clears the
                // stored organisation update time.
                if (CloudYn == true && DB.LastUserInfo.AppUserInfo.LAST_MOBILE_ID != Info.CommonUtils.MobileID)
                {
                    DB.LastOrgInfo.AppOrgInfo.ORG_UPDATE_DATE_TIME = String.Empty;
                }
                //자국어 설정
                DB.SettingInfo.AppSettingInfo.SELECTED_LANG = Info.UserInfo.loginInfo.nativeLangCode;
                // The native language is both stored as the selected language and applied right
                // away, before the main window is built.
                DB.SettingInfo.SetLangCode(Info.UserInfo.loginInfo.nativeLangCode);

                //메신저 화면 생성
                CreateMain();

                //메인 카운트
                MainCountRequest.SetMainCount(dic, returnObj, true);

                //전자결재, 메일 링크 설정
                SetMenuLink(dic, returnObj, loginID);

                //내 그룹 폴더 설정
                MyGroupListRequest.SetMyGorupList(dic, returnObj);

                //링크정보
                MenuLinkInfo.LinksInfo();

                //옵션정보
                OptionInfo.CheckOptions();

                //그룹검색(대소문자)
                SearchRoomListRequest.SetSearchRoomList("A", "0", "1", "N", 40, returnObj);

                //그룹검색(한글초성)
                SearchRoomListRequest.SetSearchRoomList("B", "0", "1", "N", 40, returnObj);

                //그룹검색(한글)
                SearchRoomListRequest.SetSearchRoomList("C", "0", "1", "N", 40, returnObj);

                // Result is set only after every step has succeeded; an exception from any step
                // goes to a catch below and leaves it null.
                e.Result = returnObj;
            }
            catch (Service.DefaultServiceException sdx)
            {
                // The message box is shown from the worker thread with this form as owner.
                Win_MsgBox.MsgBox.Show(string.Empty, sdx.Message, Win_MsgBox.MsgBoxForm.MsgShow.Ok, this);
                Service.Common.WriteErrorLog("LoginBackground_DoWork", GetType().Name, sdx);
                // A password-policy result opens the company domain link, and result "147" opens a
                // download built from the scheme and host of the configured protocol-check
                // address, dropping its path and port, unless virtualYn is "Y".
                if (sdx.ResultCode == "PASSWD_POLICY")
                {
                    Service.Common.SetLink(sdx.CompDomain, true);
                }
                else if (sdx.ResultCode == "147")
                {
                    string protocol = CommonUtils.GetElementInXml("baseinfo.xml", "protocolcheck");

                    if (CommonUtils.GetElementInXml("baseinfo.xml", "virtualYn") != "Y")
                    {
                        Uri uri = new Uri(protocol);
                        Service.Common.SetLink(String.Format("{0}://{1}/pcmessenger/install/messenger_windows.zip", uri.Scheme, uri.Host), false);
                    }
                }

                if (LoginBackground.IsBusy == true)
                {
                    // The worker is always busy inside DoWork, so cancellation is always
                    // requested; the null Result is what marks the failure.
                    LoginBackground.CancelAsync();
                }
                e.Result = null;
            }
            catch (Exception ex)
            {
                Win_MsgBox.MsgBox.Show(string.Empty, ex.Message, Win_MsgBox.MsgBoxForm.MsgShow.Ok, this);
                Service.Common.WriteErrorLog("LoginBackground_DoWork", GetType().Name, ex);

                if (LoginBackground.IsBusy == true)
                {
                    LoginBackground.CancelAsync();
                }
                e.Result = null;
            }
        }

        private bool SetMenuLink(Dictionary<string, string> paramDic, Dictionary<string, object> objDic, string userId)
        {
            try
            {
                // The request stores its answer in objDic; only a "msgLinkVerResult" entry updates
                // MainForm's menu.
                MsgMenuVerRequest.SetMsgMenuVer(paramDic, objDic);
                if (objDic.ContainsKey("msgLinkVerResult") == true)
                {
                    MsgMenuVerResult mlvReList = objDic["msgLinkVerResult"] as MsgMenuVerResult;
                    MainForm.UpdateMenu(mlvReList, userId);
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any error is rethrown with a "(PMS004)" prefix, so DoWork's generic catch shows
                // it and the login fails.
                throw new Exception(string.Format("(PMS004) - {0}", ex.Message));
            }

            // A response without the expected key is logged and returns false, and the login
            // continues.
            Service.Common.WriteErrorLog("SetMenuLink", GetType().Name, "SetMsgMenuVer response 가 올바르지 않습니다.");
            return false;
        }

        private void btnLogin_OnBtnClick(object sender, EventArgs e)
        {
            try
            {
                // Clicks while the worker runs are ignored; RunWorkerAsync throws on a busy
                // worker.
                if (LoginBackground.IsBusy == false)
                {
                    // ID and password must not be blank or whitespace; in cloud mode the mobile ID
                    // must not be empty, though whitespace passes.
                    if (String.IsNullOrWhiteSpace(loginTxtBox.ID) || String.IsNullOrWhiteSpace(loginPwdBox.PWD) || (CloudYn == true && String.IsNullOrEmpty(loginGroupIdBox.MobileID)))
                    {
                        // The app-selected language is restored before the message because an
                        // earlier attempt may have switched to the user's native language.
                        DB.SettingInfo.SetLangCode(DB.SettingInfo.AppSettingInfo.SELECTED_LANG);
                        Win_MsgBox.MsgBox.Show(string.Empty, Properties.Resources.LoginForm_Check_LoginInfo, Win_MsgBox.MsgBoxForm.MsgShow.Ok, this);
                    }
                    else
                    {
                        if (CloudYn == true)
                        {
                            // The mobile ID goes into CommonUtils before the worker starts, and
                            // DoWork compares it with the last saved value.
                            Info.CommonUtils.MobileID = loginGroupIdBox.MobileID;
                        }

                        imgLoad.BringToFront();

                        string[] loginInfo = new string[] { loginTxtBox.ID, loginPwdBox.PWD };
                        LoginBackground.RunWorkerAsync(loginInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        private void btnMin_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Hide();
        }

        private void btnPin_Click(object sender, EventArgs e)
        {
            // The pin toggles its own state, and the window's always-on-top setting follows it.
            btnPin.Checked = !btnPin.Checked;

            TopMost = btnPin.Checked;
        }

        private void btnSetting_Click(object sender, EventArgs e)
        {
            try
            {
                //설정
                ImgBtnControl settBtn = sender as ImgBtnControl;

                // The settings button stays disabled until the settings form closes, which stops a
                // second one being opened by click.
                settBtn.Enabled = false;
                Win_Setting.Control.SettingForm set = new Win_Setting.Control.SettingForm(true);
                set.SettingFormClosedEvt += () =>
                {
                    if (set.DialogResult == DialogResult.OK)
                    {
                        DB.DataBase.DbInsert("ENVIRONMENT_SETTING", DbSelect.Setting);
                    }

                    // Reloading the auto-login checkbox from settings fires its CheckedChanged
                    // handler, so the save checkboxes follow any change made in settings.
                    chkAutoLogin.Checked = DB.SettingInfo.AppSettingInfo.MSG_AUTO_LOGIN;

                    settBtn.Enabled = true;
                };
                set.Show(this);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        private void chkAutoLogin_CheckedChanged(object sender, EventArgs e)
        {
            DB.SettingInfo.AppSettingInfo.MSG_AUTO_LOGIN = chkAutoLogin.Checked;
            if (chkAutoLogin.Checked)
            {
                // Turning auto-login on forces ID and password saving on in the settings and the
                // checkboxes; turning it off changes nothing else.
                DB.SettingInfo.AppSettingInfo.MSG_ID_SAVE = chkIdSav.Checked = DB.SettingInfo.AppSettingInfo.MSG_PW_SAVE = chkPwSav.Checked = chkAutoLogin.Checked;
            }
        }

        private void chkIdSav_CheckedChanged(object sender, EventArgs e)
        {
            DB.SettingInfo.AppSettingInfo.MSG_ID_SAVE = chkIdSav.Checked;
            if (chkIdSav.Checked.Equals(false))
            {
                // Turning ID saving off also clears password saving and, when allowed, auto-login;
                // setting Checked runs those handlers too, so the chain settles.
                DB.SettingInfo.AppSettingInfo.MSG_PW_SAVE = chkPwSav.Checked = chkIdSav.Checked;
                if (chkAutoLogin.Enabled == true)
                {
                    DB.SettingInfo.AppSettingInfo.MSG_AUTO_LOGIN = chkAutoLogin.Checked = chkIdSav.Checked;
                }
            }
        }

        private void chkPwSav_CheckedChanged(object sender, EventArgs e)
        {
            DB.SettingInfo.AppSettingInfo.MSG_PW_SAVE = chkPwSav.Checked;
            if (chkPwSav.Checked.Equals(true))
            {
                // Password saving needs ID saving, so checking it checks ID; unchecking it clears
                // auto-login when that box is enabled.
                DB.SettingInfo.AppSettingInfo.MSG_ID_SAVE = chkIdSav.Checked = chkPwSav.Checked;
            }
            else
            {
                if (chkAutoLogin.Enabled == true)
                {
                    DB.SettingInfo.AppSettingInfo.MSG_AUTO_LOGIN = chkAutoLogin.Checked = chkPwSav.Checked;
                }
            }
        }

        /// <summary>
        /// 마우스 이동 영역 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panelTittle_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Mouse capture is released and a non-client button-down on the caption is sent,
                // so Windows starts its own window drag as if the title bar was pressed.
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        /// <summary>
        /// 마우스 이동 영역 컨트롤에 등록
        /// </summary>
        private void SetNCHitTest()
        {
            panelT.MouseDown += panelTittle_MouseDown;
            imgLogo.MouseDown += panelTittle_MouseDown;
            panel2.MouseDown += panelTittle_MouseDown;
            panel17.MouseDown += panelTittle_MouseDown;
            panel9.MouseDown += panelTittle_MouseDown;
            panel10.MouseDown += panelTittle_MouseDown;
            panel8.MouseDown += panelTittle_MouseDown;
            panel15.MouseDown += panelTittle_MouseDown;
            panel16.MouseDown += panelTittle_MouseDown;
            panel7.MouseDown += panelTittle_MouseDown;
            panel12.MouseDown += panelTittle_MouseDown;
            panel6.MouseDown += panelTittle_MouseDown;
            panel5.MouseDown += panelTittle_MouseDown;
            panel4.MouseDown += panelTittle_MouseDown;
        }

        private void SysMenuControl(int msgID, int dw)
        {
            // Acts only on message 0x313 and otherwise returns at once; WndProc calls it for every
            // message.
            if (msgID == 0x313)
            {
                // Menu items are enabled from the current window state; Maximize is disabled in
                // every branch.
                if (WindowState == FormWindowState.Minimized || WindowState == FormWindowState.Maximized)
                {
                    menuItem_Restore.Enabled = true;
                    menuItem_Restore.Image = CysaRex.Properties.Resources.restore_on;
                    if (WindowState == FormWindowState.Maximized)
                    {
                        menuItem_Max.Enabled = false;
                        menuItem_Move.Enabled = false;
                        menuItem_Size.Enabled = false;
                        menuItem_Min.Enabled = true;
                        menuItem_Max.Image = CysaRex.Properties.Resources.max;
                        menuItem_Min.Image = CysaRex.Properties.Resources.min_on;
                    }
                    else
                    {
                        menuItem_Max.Enabled = false;
                        menuItem_Move.Enabled = false;
                        menuItem_Size.Enabled = false;
                        menuItem_Min.Enabled = false;
                        menuItem_Max.Image = CysaRex.Properties.Resources.max_on;
                        menuItem_Min.Image = CysaRex.Properties.Resources.min;
                    }
                }
                else
                {
                    menuItem_Restore.Enabled = false;
                    menuItem_Restore.Image = CysaRex.Properties.Resources.restore;

                    menuItem_Max.Enabled = false;
                    menuItem_Move.Enabled = true;
                    menuItem_Size.Enabled = true;
                    menuItem_Min.Enabled = true;
                    menuItem_Max.Image = CysaRex.Properties.Resources.max_on;
                    menuItem_Min.Image = CysaRex.Properties.Resources.min_on;
                }

                // The custom menu opens at the cursor, turned into client coordinates.
                sysMenuStrip.Show(this, PointToClient(Cursor.Position));
            }
        }

        private void menuItem_Restore_Click(object sender, EventArgs e)
        {
            // Each menu item sends the form a system command through SendMessage, so Windows does
            // the state change itself.
            SendMessage(Handle, 0x112, 0xF120, 0);
        }

        private void menuItem_Move_Click(object sender, EventArgs e)
        {
            SendMessage(Handle, 0x112, 0xF010, 0);
        }

        private void menuItem_Size_Click(object sender, EventArgs e)
        {
            SendMessage(Handle, 0x112, 0xF000, 0);
        }

        private void menuItem_Min_Click(object sender, EventArgs e)
        {
            SendMessage(Handle, 0x112, 0xF020, 0);
        }

        private void menuItem_Max_Click(object sender, EventArgs e)
        {
            // MaximizedBounds is set to the work area for the form's current rectangle before the
            // command is sent.
            MaximizedBounds = Service.Common.GetWorkArea(new Rectangle(this.Location, this.Size));
            SendMessage(Handle, 0x112, 0xF030, 0);
        }

        private void menuItem_Close_Click(object sender, EventArgs e)
        {
            // A minimized form is restored before hiding, so the next Show brings it back
            // normal-sized.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            Hide();
        }

        protected override void WndProc(ref Message m)
        {
            // Casting each 16-bit half to short keeps signs, so a low word of 0xFFF6 becomes -10,
            // a coordinate left of or above the primary screen.
            int x = (short)(m.LParam.ToInt64() & 0xFFFF);
            int y = (short)((m.LParam.ToInt64() & 0xFFFF0000) >> 16);
            Point point = this.PointToClient(new Point(x, y));

            SysMenuControl(m.Msg, (int)m.LParam.ToInt64());

            if (m.Msg == 0x112)
            {
                // The low four bits of the command word are masked off before the compare; this
                // command hides the form and returns without base handling, so the window is never
                // destroyed.
                if ((m.WParam.ToInt32() & 0xFFF0) == 0xF060)
                {
                    if (this.WindowState == FormWindowState.Minimized)
                    {
                        this.WindowState = FormWindowState.Normal;
                    }
                    Hide();
                    return;
                }
            }
            if (m.Msg == 0x46)
            {
                // The window-position message is passed by reference with 25 to SetDockWindows, so
                // it can be changed before base processing.
                Info.Win32Utils.SetDockWindows(this, 25, ref m);
            }

            base.WndProc(ref m);
        }

        private string GetMosuePosition(Point mouse, Rectangle rec)
        {
            // Area marks the inner band away from the edges and Thickness the border strip; a
            // point between them, such as X = 7, is in neither and can return an empty string.
            Boolean inMouseX = (mouse.X > Area && mouse.X < rec.Width - Area);
            Boolean inMouseY = (mouse.Y > Area && mouse.Y < rec.Height - Area);
            Boolean inBorderTop = (mouse.Y <= Thickness);
            Boolean inBorderRight = (mouse.X >= rec.Width - Thickness);
            Boolean inBorderBottom = (mouse.Y >= rec.Height - Thickness);
            Boolean inBorderLeft = (mouse.X <= Thickness);

            // Validation Condition Top
            IsAbove = inBorderTop && inMouseX;
            if (IsAbove) { return "a"; }

            // Validation Condition Right
            IsRight = inBorderRight && inMouseY;
            if (IsRight) { return "r"; }

            // Validation Condition Bottom
            IsUnder = inBorderBottom && inMouseX;
            if (IsUnder) { return "u"; }

            // Validation Condition Left
            IsLeft = inBorderLeft && inMouseY;
            if (IsLeft) { return "l"; }

            // Validation Condition Right Above
            IsRight_above = inBorderRight && (!inMouseY) && inBorderTop && (!inMouseX);
            if (IsRight_above) { return "ra"; }
            IsRight_under = inBorderRight && (!inMouseY) && inBorderBottom && (!inMouseX);
            if (IsRight_under) { return "ru"; }

            IsLeft_under = inBorderLeft && (!inMouseY) && inBorderBottom && (!inMouseX);
            if (IsLeft_under) { return "lu"; }
            IsLeft_above = inBorderLeft && (!inMouseY) && inBorderTop && (!inMouseX);
            if (IsLeft_above) { return "la"; }

            return "";
        }

        #region 테마 변경

        //로그인 화면 테마 변경
        public void ChangeTheme()
        {
            if (DB.SettingInfo.AppSettingInfo != null)
            {
                try
                {
                    // A missing theme is saved as "blue"; an unknown theme name leaves the
                    // background unchanged.
                    if (DB.SettingInfo.AppSettingInfo.SELECT_THEME == null)
                    {
                        DB.SettingInfo.AppSettingInfo.SELECT_THEME = "blue";
                    }

                    switch (DB.SettingInfo.AppSettingInfo.SELECT_THEME)
                    {
                        case "cust_blue":
                            ChangeLoginBackgroundImg(@"Resources\Img\Login\bg-cust-blue.png");
                            break;
                        case "blue":
                            ChangeLoginBackgroundImg(@"Resources\Img\Login\bg_login_blue.png");
                            break;
                        case "gray":
                            ChangeLoginBackgroundImg(@"Resources\Img\Login\Gray\bg_login_gray.png");
                            break;
                        case "brown":
                            ChangeLoginBackgroundImg(@"Resources\Img\Login\Brown\bg_login_brown.png");
                            break;
                        case "green":
                            ChangeLoginBackgroundImg(@"Resources\Img\Login\Green\bg_login_green.png");
                            break;
                        case "cust_red":
                            ChangeLoginBackgroundImg(@"Resources\Img\Login\bg-cust-red.png");
                            break;
                        case "orange":
                            ChangeLoginBackgroundImg(@"Resources\Img\Login\Orange\bg_login_orange.png");
                            break;
                    }

                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        private void ChangeThemeColor(Color color)
        {
        }

        private void ChangeLoginBackgroundImg(string imgUri)
        {

            if (!String.IsNullOrEmpty(Program.Dir))
            {
                // The image is applied through BeginInvoke, queued to the UI thread, and is read
                // from Program.Dir; Image.FromFile keeps the file open while the image is in use.
                this.BeginInvoke(new Action(() =>
                {
                    panelMain.BackgroundImage = Image.FromFile(System.IO.Path.Combine(Program.Dir, imgUri));

                    elementHost1.BackColor = Color.Transparent;
                    elementHost2.BackColor = Color.Transparent;

                    elementHost1.BackColor = Color.White;
                    elementHost2.BackColor = Color.White;

                }));
            }


        }

        private void ChangeThemeImg(string idImgUri, string pwImgUri, string lineImgUri)
        {
            if (!String.IsNullOrEmpty(Program.Dir))
            {
            }


        }

        #endregion

        private void ChangeLangCode()
        {
            chkAutoLogin.Text = Properties.Resources.LoginForm_AutoLogin;
            chkIdSav.Text = Properties.Resources.LoginForm_SaveID;
            chkPwSav.Text = Properties.Resources.LoginForm_SavePwd;
            
        }
    }
}
