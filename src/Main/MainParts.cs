using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using BizboxA.PushMqtt.PushModel;
using CysaRex.DB;
using CysaRex.Info;
using CysaRex.Service;
using CysaRex.Service.ResponseService;
using CysaRex.Win_Chat;
using CysaRex.Win_MsgBox;
using Newtonsoft.Json;

namespace CysaRex.Main
{
    /// <summary>
    /// An open chat room found by its room id.
    /// </summary>
    public class FindRoomInfo
    {
        public ChattingRoom ChatRoom { get; set; }
    }

    /// <summary>
    /// The open chat rooms by room id: the normal rooms (not project rooms).
    /// </summary>
    public class NormalRoomInfoManager
    {
        public static NormalRoomInfoManager GetInstance { get; } = new NormalRoomInfoManager(r => r.GetRoomType() != RoomType.Project);

        private readonly Func<ChattingRoom, bool> m_holds;

        protected NormalRoomInfoManager(Func<ChattingRoom, bool> holds)
        {
            m_holds = holds;
        }

        public Dictionary<string, FindRoomInfo> FindOpenChatRoomInfoDic
        {
            get
            {
                return Application.OpenForms.OfType<ChattingRoom>()
                    .Where(r => !r.IsDisposed && !string.IsNullOrEmpty(r.RoomId) && m_holds(r))
                    .GroupBy(r => r.RoomId)
                    .ToDictionary(g => g.Key, g => new FindRoomInfo { ChatRoom = g.First() });
            }
        }
    }

    /// <summary>
    /// The open chat rooms that are marked.
    /// </summary>
    public class MarkRoomInfoManager : NormalRoomInfoManager
    {
        public static new MarkRoomInfoManager GetInstance { get; } = new MarkRoomInfoManager();

        private MarkRoomInfoManager() : base(r => r.MarkYn == "Y") { }
    }

    /// <summary>
    /// The open project chat rooms.
    /// </summary>
    public class ProjectRoomInfoManager : NormalRoomInfoManager
    {
        public static new ProjectRoomInfoManager GetInstance { get; } = new ProjectRoomInfoManager();

        private ProjectRoomInfoManager() : base(r => r.GetRoomType() == RoomType.Project) { }
    }

    /// <summary>
    /// Which notice window a notice gets (OptionInfo.GetCheckStatus).
    /// </summary>
    public enum CheckStatus
    {
        UserON,
        UserOFF,
        MacOFFUserON,
        MacONUserOFF,
        MacONUserON,
    }

    /// <summary>
    /// A chat room change notice, shown in the notify window.
    /// </summary>
    public static class ChatNotice
    {
        public static void ShowChatNotice(Notice notice, Form owner)
        {
            Common.RefNoticeNotifyForm(notice, owner as MainForm);
        }
    }

    /// <summary>
    /// The notify window for a notice.
    /// </summary>
    public class NoticeControl : Notify.NotifyForm
    {
        public NoticeControl(Notice notice) : base(notice, FormsMgr.MainWindow) { }
    }

    /// <summary>
    /// The notify window for a notice while the user's own alert is off.
    /// </summary>
    public class SfMessageNotice : Notify.NotifyForm
    {
        public SfMessageNotice(Notice notice) : base(notice, FormsMgr.MainWindow) { }
    }

    /// <summary>
    /// Message lines in the message box: one button is OK, more are OK and Cancel.
    /// </summary>
    public static class CustomMessageBox
    {
        public static DialogResult Show(string[] msg, int buttons, Form owner)
        {
            return MsgBox.Show(string.Empty, string.Join(Environment.NewLine, msg), buttons == 1 ? MsgBoxForm.MsgShow.Ok : MsgBoxForm.MsgShow.OkOrCancel, owner);
        }

        public static DialogResult ShowOk(string msg, Form owner)
        {
            return MsgBox.Show(string.Empty, msg, MsgBoxForm.MsgShow.Ok, owner);
        }
    }

    /// <summary>
    /// The logged-in user's own settings (the main window's bounds and sizes) as key and JSON
    /// value, in one file per user beside the settings database. The bounds default to the
    /// window position kept in LastWinInfo.
    /// </summary>
    public static class SettingFileManager
    {
        private const string KEY_BOUND = "LastMessengerFormChangeBound";
        private const string KEY_WIDTH = "LastMainFormWidth";
        private const string KEY_MIN_HEIGHT = "LastMinimumHeightChange";

        private static Dictionary<string, string> s_setting = new Dictionary<string, string>();
        private static string s_path;

        public static Dictionary<string, string> GetUserSettingByUserInfo(LoginResult loginInfo)
        {
            s_path = Path.Combine(DataBase.Dir, loginInfo.empSeq + "_setting.json");
            s_setting = File.Exists(s_path) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(s_path)) : new Dictionary<string, string>();
            return s_setting;
        }

        public static void SetUserSettingParseFromJson(Dictionary<string, string> setting)
        {
            s_setting = setting;
            File.WriteAllText(s_path, JsonConvert.SerializeObject(setting));
        }

        public static Rectangle GetLastFormRectOrDefault()
        {
            if (s_setting.TryGetValue(KEY_BOUND, out string json))
                return JsonConvert.DeserializeObject<Rectangle>(json);
            LastWinInfo win = LastWinInfo.AppWinInfo;
            return new Rectangle(win.MAIN_START_X, win.MAIN_START_Y, win.MAIN_WIDTH, win.MAIN_HEIGHT);
        }

        public static int GetLastMainFormWidthOrDefault(int width)
        {
            return s_setting.TryGetValue(KEY_WIDTH, out string json) ? JsonConvert.DeserializeObject<int>(json) : width;
        }

        public static bool GetLastMinimunHeightChangeOrDefault(bool change)
        {
            return s_setting.TryGetValue(KEY_MIN_HEIGHT, out string json) ? JsonConvert.DeserializeObject<bool>(json) : change;
        }
    }

    public static class UserSettingStorage
    {
        /// <summary>
        /// Sets one of the user's settings; true when its value changed.
        /// </summary>
        public static bool SetUserSetting(ref Dictionary<string, string> setting, string key, string value)
        {
            if (setting == null)
                setting = new Dictionary<string, string>();
            if (setting.TryGetValue(key, out string old) && old == value)
                return false;
            setting[key] = value;
            return true;
        }
    }

    public static class DeviceInfo
    {
        /// <summary>
        /// The screen's DPI against 96 (1.0 at 100 %).
        /// </summary>
        public static float dpiRatio
        {
            get
            {
                using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                    return g.DpiX / 96f;
            }
        }
    }

    public static class TaskEx
    {
        public static Task Run(Action action)
        {
            return Task.Run(action);
        }
    }

    /// <summary>
    /// The wait of a message or file send: the whole wait and the check interval in seconds.
    /// </summary>
    public class SingleSendTimeOut
    {
        public int timeOutWaitSec { get; set; }
        public int checkTermSec { get; set; }
    }

    /// <summary>
    /// The sends still waiting for their answer; on a send time-out they are dropped.
    /// </summary>
    public static class MasterSendService
    {
        private static int s_pending;

        public static bool HasSendReq()
        {
            return s_pending > 0;
        }

        public static void ClearSend()
        {
            s_pending = 0;
        }

        public static void TimeOutForceDisconnect()
        {
            ClearSend();
        }
    }

    /// <summary>
    /// Window sizes of the pages opened in the browser.
    /// </summary>
    public static class Config
    {
        public const int EAPPBOX_APPROVAL_WORKINGLIST_WIDTH = 1280;
        public const int EAPPBOX_APPROVAL_WORKINGLIST_HEIGHT = 900;
    }

    public static class WebBrowserUtils
    {
        /// <summary>
        /// Opens the address in the user's browser (the window style and size are the browser's).
        /// </summary>
        public static void OpenWebBrowser(string url, int style, int width, int height)
        {
            System.Diagnostics.Process.Start(url);
        }
    }
}

namespace CysaRex.Model
{
    /// <summary>
    /// A mail list item: its mail box path and id.
    /// </summary>
    public class Item
    {
        public string path { get; set; }
        public string uid { get; set; }
    }
}

namespace CysaRex.New.AlertControl
{
    public static class ResultManager
    {
        /// <summary>
        /// Adds the user's company to a groupware address.
        /// </summary>
        public static string AddComSeqParam(string url)
        {
            return url + (url.Contains("?") ? "&" : "?") + "compSeq=" + UserInfo.loginInfo.compSeq;
        }
    }
}

namespace CysaRex.Main
{
    public enum MailCategory
    {
        myInbox,
        mySendbox,
    }

    public class MailDetailInfo
    {
        public string CategoryType { get; set; }
        public string UID { get; set; }
    }

    public class MailInfo
    {
        public string subject { get; set; }
        public List<string> to { get; set; }
    }
}

namespace CysaRex.Win_Main
{
    /// <summary>
    /// One mail of the groupware's mail box (the groupware is not part of this program: the
    /// window names the mail it stands for).
    /// </summary>
    public class MailContentsPopup : Form
    {
        public void Open(Main.MailDetailInfo info, bool canReply)
        {
            Text = info.CategoryType + " " + info.UID;
            Show();
        }
    }

    /// <summary>
    /// The groupware's mail writing page at the given address.
    /// </summary>
    public class MailSendPopup : Form
    {
        public MailSendPopup(Main.MailInfo mailInfo, string uri)
        {
            Text = mailInfo.subject;
            ClientSize = new Size(900, 700);
            WebBrowser browser = new WebBrowser { Dock = DockStyle.Fill };
            Controls.Add(browser);
            browser.Navigate(uri);
        }
    }
}

namespace CysaRex.Win_Schedule
{
    /// <summary>
    /// The schedule calendar beside the main window.
    /// </summary>
    public class ScheduleCalendar : Form
    {
        public ScheduleCalendar(Form owner)
        {
            Owner = owner;
            AutoSize = true;
            Controls.Add(new MonthCalendar());
            Show();
        }
    }
}
