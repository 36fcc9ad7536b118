/*
 * Shows a borderless popup with one person's profile, either an active employee (EmpInfo) or a
 * resigned one (ResignedEmpInfo). The static SetProfile is the entry point. It turns an Emp or an
 * EmpSeq string into one of these records, then refills the single open Profile window or creates
 * a new one. For a new window, OnCreateControl applies the theme, loads the caller's group list on
 * a pool thread and calls SetProf, which fills either the detail panels or the hosted
 * ProfileForResign view. Background work checks the shown EmpSeq before applying its result, so a
 * window refilled with someone else is not overwritten.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Web;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Runtime.InteropServices;
using System.Windows.Threading;
using System.Runtime.CompilerServices;

using Newtonsoft.Json;
using NLog;

using CysaRex.DB.Org;
using CysaRex.Service;
using CysaRex.Service.RequestService;
using CysaRex.Service.RequestService.RequestParam;
using CysaRex.Service.ResponseService;
using CysaRex.Info;
using CysaRex.Theme;
using CysaRex.ButtonControl;
using CysaRex.Win_PostBox.Control;
using CysaRex.Win_Chat;
using CysaRex.Win_Add.Control;
using CysaRex.Win_MakeGrp;
using CysaRex.Main;
using CysaRex.Win_MsgBox;
using System.Diagnostics.CodeAnalysis;

namespace CysaRex.PopupWin
{
    public partial class Profile : Form, ITheme
    {
        /// <summary>
        /// Used to send WM_NCLBUTTONDOWN when the title strip is dragged, and WM_SYSCOMMAND
        /// requests from the custom system menu items.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
        /// <summary>
        /// Releases mouse capture from the pressed control so the system can run its own move loop
        /// after the WM_NCLBUTTONDOWN below.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        // 윈도우 메시지
        private const int WM_NCLBUTTONDOWN = 0xA1;
        /// <summary>
        /// Hit-test code sent with WM_NCLBUTTONDOWN so a press on the title strip is treated as a
        /// press on a caption, which lets this captionless window be dragged.
        /// </summary>
        private const int HT_CAPTION = 0x2;

        /// <summary>
        /// Personnel-card replies keyed by EmpSeq. SetProf clears it and the UI-thread callback
        /// refills it. btnPersonalInfo_Click reads it, and with no entry for the shown person the
        /// click does nothing.
        /// </summary>
        private Dictionary<string, object> _dicPersonnelInfos = new Dictionary<string, object>();

        /// <summary>
        /// When non-null, SetProf takes the active-employee path. showOldProfile sets it to null to
        /// switch the window to the resigned view.
        /// </summary>
        public Emp EmpInfo { get; private set; }
        /// <summary>
        /// Read only when EmpInfo is null.
        /// </summary>
        public ResignedEmp ResignedEmpInfo { get; set; }
        private static Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// T is either an Emp or an EmpSeq string. The string path looks up both an active (ghost)
        /// record and a resigned record, prefers the active one, and posts the display to the UI
        /// thread with _parent.BeginInvoke. An Emp is shown directly on the calling thread. At most
        /// one Profile window is kept: an open one is refilled rather than a second created.
        /// </summary>
        public static void SetProfile<T>(T _empInfo, Form _parent)
        {
            var _emp = _empInfo as Emp;
            // The query is lazy, so Application.OpenForms is enumerated only when Any() runs,
            // which inside BeginInvoke happens on the UI thread at display time.
            var _form = Application.OpenForms.OfType<Profile>();
            if (_emp == null)
            {
                var _seq = _empInfo as string;
                // The seq is wrapped in single quotes before lookup, e.g. 123 becomes '123'.
                var _ghostUser = Emp.GetGhostEmpInfo("'" + _seq + "'");
                // GroupBy keeps first-appearance order, so this yields the first returned row, or
                // null when none came back.
                var updateEmp = _ghostUser.GroupBy(x => x.EmpSeq).Select(g => g.FirstOrDefault()).FirstOrDefault();
                var empSeq = new List<string>() { _seq };
                // Runs even when an active record exists. Its result is used only if updateEmp is
                // null.
                var resignedEmp = Emp.SearchResignedEmp(empSeq).FirstOrDefault();

                // An active record wins over a resigned one. If neither exists, a failure message
                // box is shown instead.
                if (updateEmp != null)
                {
                    _parent.BeginInvoke(new Action(() =>
                    {
                        if (_form.Any())
                            showOldProfile(_form.First(), updateEmp);
                        else showNewProfile(updateEmp);
                    }));
                }
                else if (resignedEmp != null)
                {
                    _parent.BeginInvoke(new Action(() =>
                    {
                        if (_form.Any())
                            showOldProfile(_form.First(), resignedEmp);
                        else showNewProfile(resignedEmp);
                    }));
                }

                else MsgBox.Show("", Properties.Resources.MsgBox_FailedSearchUserInfo,
                            MsgBoxForm.MsgShow.Ok, _parent);
                // Ends the string path, so the branches below handle only an Emp argument.
                return;
            }
            else if (_emp != null)
            {
                // Unlike the string path, there is no BeginInvoke here: the form is created or
                // refilled on the caller's thread.
                if (_form.Any()) showOldProfile(_form.First(), _emp);
                else showNewProfile(_emp);
            }
            else MsgBox.Show("", Properties.Resources.MsgBox_FailedSearchUserInfo,
                            MsgBoxForm.MsgShow.Ok, _parent);
        }
        /// <summary>
        /// Creates a window for an Emp, or for anything else cast to ResignedEmp. Toggling TopMost
        /// on, then off around Show raises the new window above others once without keeping it
        /// always on top.
        /// </summary>
        private static void showNewProfile<T>(T empInfo)
        {
            Profile _form;
            var _emp = empInfo as Emp;
            if (_emp != null)
            {
                _form = new Profile(_emp);
            }
            else
            {
                var _empResign = empInfo as ResignedEmp;
                // If T is neither type, both records are null and SetProf's resigned path shows
                // "Unknown User".
                _form = new Profile(null, _empResign);
            }
            _form.TopMost = true;
            _form.Show();
            _form.BringToFront();
            _form.TopMost = false;
        }
        /// <summary>
        /// Reuses an open window. The other record is nulled first because SetProf chooses its
        /// branch by whether EmpInfo is null.
        /// </summary>
        private static void showOldProfile<T>(Profile _form, T _target)
        {
            var _empInfo = _target as Emp;
            if (_empInfo != null)
            {
                _form.ResignedEmpInfo = null;
                _form.EmpInfo = _empInfo;
            }
            else
            {
                var _resignedEmpInfo = _target as ResignedEmp;
                _form.EmpInfo = null;
                _form.ResignedEmpInfo = _resignedEmpInfo;
            }
            // The window's handle already exists, so OnCreateControl will not run again and
            // SetProf must be called here to refill it.
            _form.SetProf();
            _form.BringToFront();
        }
        /// <summary>
        /// Stores only the record. Fields are filled later in OnCreateControl. CheckEmails runs now
        /// so the window has its email-dependent height before it is first shown.
        /// </summary>
        public Profile(Emp _emp, ResignedEmp _resignEmp = null)
        {
            InitializeComponent();

            if (_emp != null)
                this.EmpInfo = _emp;
            else this.ResignedEmpInfo = _resignEmp;
            // Does nothing for a resigned person, since EmpInfo is null.
            CheckEmails();
        }
        /// <summary>
        /// 컴퍼니메일 / 자사메일 / 컴퍼니메일 + 자사메일 or 모두표시 안할 경우
        /// </summary>
        public void CheckEmails()
        {
            // Resigned people have no email rows to arrange.
            if (EmpInfo == null)
                return;

            try
            {
                // Both addresses: the outside-mail row is shown beside the company row, the name
                // panel grows to 74 px and the window keeps its full 389 px height.
                if (!string.IsNullOrEmpty(EmpInfo.EmailAddr) && !string.IsNullOrEmpty(EmpInfo.OutMailAddr))
                {
                    panelOutEmailAddr.Visible = true;
                    panelLeftName.Size = new Size(194, 74);
                    this.Size = new Size(636, 389);
                }
                else
                {
                    if (!string.IsNullOrEmpty(EmpInfo.EmailAddr))
                    {
                        panelOutEmailAddr.Visible = false;
                        panelCompEmail.Visible = true;
                    }
                    else if (!string.IsNullOrEmpty(EmpInfo.OutMailAddr))
                    {
                        // Makes the send button and its separator visible regardless of the
                        // MenuLinkInfo.UseMail value SetProf assigned just before calling this.
                        btnSendEmail.Visible = true;
                        splitter3.Visible = true;
                        panelOutEmailAddr.Visible = true;
                        panelCompEmail.Visible = false;
                    }
                    else
                    {
                        panelOutEmailAddr.Visible = false;
                        panelCompEmail.Visible = false;
                    }

                    // With one or no address row, the window is 356 px, i.e. 389 minus 33, the
                    // height of one address row panel.
                    panelLeftName.Size = new Size(194, 41);
                    this.Size = new Size(636, 356);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        /// <summary>
        /// Fills the window from EmpInfo, or from ResignedEmpInfo when EmpInfo is null. It is
        /// called from OnCreateControl and from showOldProfile, and for an active person ends by
        /// calling CheckEmails, so that method's visibility and size choices have the last word.
        /// </summary>
        public void SetProf()
        {
            if (EmpInfo != null)
            {
                // SetUserState ignores any seq other than the shown one, so this always updates
                // the state icon and message.
                SetUserState(EmpInfo.EmpSeq);
                SetProfileImg();
                // The card button starts hidden and is shown only if the background reply below
                // grants viewing.
                splitEdit3.Visible = false;
                btnPersonalInfo.Visible = false;

                if (OptionInfo.UseProfilePersonalInfo)
                {
                    //인사카드 열람 권한 요청
                    _dicPersonnelInfos.Clear();
                    // Captured so the reply can be matched against whoever is shown when it
                    // arrives.
                    var _targetSeq = EmpInfo.EmpSeq;
                    Common.MakeThread(() =>
                    {
                        try
                        {
                            var _repsParams = new Dictionary<string, object>();
                            var _param = new Dictionary<string, string>();
                            _param["targetEmpSeq"] = _targetSeq;
                            var requestService = new SearchPersonnelCardInfoRequest();
                            // Fills _repsParams. The key checked next is spelled exactly as the
                            // request code stores it.
                            requestService.SetCheckPersonalInfo(_param, _repsParams);
                            if (_repsParams.ContainsKey("PersonnellCardInfoResult"))
                            {
                                var _response = _repsParams["PersonnellCardInfoResult"] as PersonalInfoResult;
                                if (_response != null)
                                {
                                    // Only the exact string "Y" shows the card button. Any reply,
                                    // granted or not, is still cached below while the same person
                                    // is shown.
                                    this.BeginInvoke(new Action(() =>
                                    {
                                        // Drops the reply if the window now shows a resigned
                                        // person or someone else.
                                        if (EmpInfo == null || EmpInfo.EmpSeq != _targetSeq) return;
                                        if (_response.viewAuthYn == "Y")
                                        {
                                            splitEdit3.Visible = true;
                                            btnPersonalInfo.Visible = true;
                                        }
                                        _dicPersonnelInfos[_targetSeq] = _response;
                                    }));
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Common.WriteErrorLog("SetProf", GetType().Name, ex);
                        }
                    });
                }
                // The edit button and its separator appear only on the logged-in user's own
                // profile.
                btnPrfEdit.Visible = splitEdit2.Visible = UserInfo.loginInfo.empSeq == EmpInfo.EmpSeq;
                // Chat needs the target in UserAllList and must not be the user themself.
                btnChat.Visible = splitter6.Visible
                    = UserInfo.UserAllList.Contains(EmpInfo.EmpSeq) && (UserInfo.loginInfo.empSeq != EmpInfo.EmpSeq);
                // Chained assignment: the message, group buttons and both separators all take the
                // same membership result.
                btnPost.Visible = btnMyGroup.Visible
                    = splitEdit1.Visible = splitter20.Visible = UserInfo.UserAllList.Contains(EmpInfo.EmpSeq);

                btnSendEmail.Visible = MenuLinkInfo.UseMail;

                // Global options switch features off after the per-person visibility above.
                if (!OptionInfo.UseMessage)
                    btnPost.Visible = false;

                if (!OptionInfo.UseChat)
                    btnChat.Visible = false;

                string position = EmpInfo.Position;

                // Chooses Position or Duty for the name label. Setting 0 defers to
                // MEMBER_VIEW_MODE_1 with the same mapping. Example: OrgUserShowType1 0 and
                // MEMBER_VIEW_MODE_1 2 give Duty. Any unknown value gives Position.
                int val = OptionInfo.OrgUserShowType1;
                switch (val)
                {
                    //조직도 설정 덮어 씌우기 또는 최초 설정 파일 없음
                    case 0:
                        val = DB.SettingInfo.AppSettingInfo.MEMBER_VIEW_MODE_1;
                        switch (val)
                        {
                            case 1:
                                position = EmpInfo.Position;
                                break;
                            case 2:
                                position = EmpInfo.Duty;
                                break;
                            default:
                                position = EmpInfo.Position;
                                break;
                        }
                        break;
                    case 1:
                        position = EmpInfo.Position;
                        break;
                    case 2:
                        position = EmpInfo.Duty;
                        break;
                    default:
                        position = EmpInfo.Position;
                        break;
                }

                labelComp.Text = EmpInfo.PathName;
                labelId.Text = EmpInfo.LoginId;
                labelWork.Text = EmpInfo.MainWork;
                labelMobile.Text = EmpInfo.MobileTelNum;
                labelPhone.Text = EmpInfo.TelNum;
                labelBirth.Text = GetBirth(EmpInfo);
                // A null address becomes an empty string.
                labelMail.Text = !string.IsNullOrEmpty(EmpInfo.EmailAddr) ? EmpInfo.EmailAddr : string.Empty;
                labelFax.Text = EmpInfo.FaxNum;
                labelAddr.Text = EmpInfo.Addr;
                labelDetailAddr.Text = EmpInfo.DetailAddr;
                // Example: position "Lead" and name "Name" give "[Lead]Name".
                labelName.Text = "[" + position + "]" + EmpInfo.EmpName;
                labelState.Text = UserInfo.GetUserStateMsg(EmpInfo.EmpSeq);

                tbOutEmail.Text = EmpInfo.OutMailAddr;

                panel4.Visible = true;
                elementHostResign.Visible = false;
                flowBtnPanel.Visible = true;
                UserStatePic.Visible = true;
                // Runs last so its row visibility and window height override anything set above.
                CheckEmails();
            }
            else
            {
                // Resigned path: shows the default photo, hides the button strip and detail panel,
                // and hosts a ProfileForResign view.
                Image imgDefault = null;
                using (System.IO.FileStream fs = new System.IO.FileStream(Path.Combine(Program.Dir, "Resources\\Img\\Popup\\Img_photo.png"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    // The image is copied into a new Bitmap because an image from Image.FromStream
                    // needs its stream open for its lifetime. The copy outlives the using blocks.
                    using (Image img = Image.FromStream(fs)) imgDefault = new Bitmap(img);
                }
                imgPrf.Image = imgDefault;
                flowBtnPanel.Visible = false;

                try
                {
                    // WorkStatus "004" prefixes Leave_Text and "001" prefixes Retirement_Text to
                    // the name. Any other code shows the name alone.
                    switch (ResignedEmpInfo.WorkStatus)
                    {
                        case "004":
                            labelName.Text = Properties.Resources.Leave_Text + ResignedEmpInfo.EmpName;
                            break;
                        case "001":
                            labelName.Text = Properties.Resources.Retirement_Text + ResignedEmpInfo.EmpName;
                            break;
                        default:
                            labelName.Text = ResignedEmpInfo.EmpName;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Reached when ResignedEmpInfo is null, for instance after a failed cast in
                    // showNewProfile.
                    _logger.Error(ex);
                    labelName.Text = "Unknown User";
                }

                panel4.Visible = false;
                // Each call builds a new ProfileForResign and replaces the hosted child.
                var _newResignPop = new ProfileForResign(ResignedEmpInfo);
                elementHostResign.Child = _newResignPop;
                elementHostResign.Visible = true;
                UserStatePic.Visible = false;
                Size = new Size(636, 312);
            }
        }

        /// <summary>
        /// Returns an empty string unless the person is public and BdayRowData splits on '-' into
        /// exactly three parts. Parts are used as text, not parsed. Example: "1990-05-07" gives
        /// "1990년 05월 07일" for kr with ProfileShowType 0, or "05월 07일" otherwise. For cn, jp and en
        /// it gives "05/07/1990" or "05/07". Any other language code gives an empty string.
        /// </summary>
        private string GetBirth(Emp _emp)
        {
            string _bday = string.Empty;
            if (!_emp.IsPublic || string.IsNullOrEmpty(_emp.BdayRowData)) return _bday;

            string[] _rowBdaySplit = _emp.BdayRowData.Split('-');
            if (!string.IsNullOrEmpty(_emp.BdayRowData) && _rowBdaySplit.Length == 3)
            {
                switch (UserInfo.loginInfo.nativeLangCode)
                {
                    case "kr":
                        if (OptionInfo.ProfileShowType == 0)
                            _bday = string.Format("{0}년 {1}월 {2}일", _rowBdaySplit[0], _rowBdaySplit[1], _rowBdaySplit[2]);
                        else _bday = string.Format("{0}월 {1}일", _rowBdaySplit[1], _rowBdaySplit[2]);
                        break;
                    case "cn":
                    case "jp":
                    case "en":
                        if (OptionInfo.ProfileShowType == 0)
                            _bday = string.Format("{0}/{1}/{2}", _rowBdaySplit[1], _rowBdaySplit[2], _rowBdaySplit[0]);
                        else _bday = string.Format("{0}/{1}", _rowBdaySplit[1], _rowBdaySplit[2]);
                        break;
                }
            }
            return _bday;
        }

        /// <summary>
        /// Safe to call with any EmpSeq: only the person currently shown is updated. Each known
        /// state loads its own icon file from disk, and unknown states fall back to the log-off
        /// icon.
        /// </summary>
        public void SetUserState(string empSeq)
        {
            if (EmpInfo == null) return;
            if (EmpInfo.EmpSeq != empSeq) return;
            USER_STATE state = UserInfo.GetUserState(empSeq);
            labelState.Text = UserInfo.GetUserStateMsg(empSeq);
            switch (state)
            {
                case USER_STATE.LOGOFF:
                    UserStatePic.Image = Image.FromFile(Path.Combine(Program.Dir, "Resources\\Img\\Common\\ico_log_off.png"));
                    break;
                case USER_STATE.LOGIN:
                    UserStatePic.Image = Image.FromFile(Path.Combine(Program.Dir, "Resources\\Img\\Common\\ico_log_on.png"));
                    break;
                case USER_STATE.ABSENCE:
                    UserStatePic.Image = Image.FromFile(Path.Combine(Program.Dir, "Resources\\Img\\Common\\ico_log_busy5.png"));
                    break;
                case USER_STATE.ANOTHER:
                    UserStatePic.Image = Image.FromFile(Path.Combine(Program.Dir, "Resources\\Img\\Common\\ico_log_busy2.png"));
                    break;
                case USER_STATE.METTING:
                    UserStatePic.Image = Image.FromFile(Path.Combine(Program.Dir, "Resources\\Img\\Common\\ico_log_busy1.png"));
                    break;
                case USER_STATE.CALL:
                    UserStatePic.Image = Image.FromFile(Path.Combine(Program.Dir, "Resources\\Img\\Common\\ico_log_busy4.png"));
                    break;
                case USER_STATE.OUTSIDE:
                    UserStatePic.Image = Image.FromFile(Path.Combine(Program.Dir, "Resources\\Img\\Common\\ico_log_busy3.png"));
                    break;
                default:
                    UserStatePic.Image = Image.FromFile(Path.Combine(Program.Dir, "Resources\\Img\\Common\\ico_log_off.png"));
                    break;
            }
        }

        /// <summary>
        /// async void: it sets the default photo at once, fetches cached image bytes inside
        /// CommonUtils.asyncFunc, and after the await applies them on the UI thread. Any exception
        /// in the UI part leaves the default photo.
        /// </summary>
        private async void SetProfileImg()
        {
            // Profile Image        
            Image imgDefault = null;
            using (System.IO.FileStream fs = new System.IO.FileStream(Path.Combine(Program.Dir, "Resources\\Img\\Popup\\Img_photo.png"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (Image img = Image.FromStream(fs)) imgDefault = new Bitmap(img);
            }

            byte[] imgData = null;
            if (!string.IsNullOrEmpty(Program.Dir))
            {
                try
                {
                    // The previous photo is disposed before replacement to free its GDI+
                    // resources.
                    if (imgPrf.Image != null)
                    {
                        imgPrf.Image.Dispose();
                        imgPrf.Image = null;
                    }
                    imgPrf.Image = imgDefault;

                    // Snapshot of the person this call is for, used by the background lookup and
                    // by the staleness check after the await.
                    var _emp = EmpInfo;
                    Action _actionFunc = delegate ()
                    {
                        try
                        {
                            string _imgPath = Common.GetPrfImg(_emp.PicFileId, _emp.EmpSeq);
                            // A null path means no picture, and the default photo stays.
                            imgData = _imgPath == null ? null : ImgCachedInfo.GetCachedImg(_imgPath, ImgCachedInfo.Type.Profile);
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex);
                        }
                    };

                    await CommonUtils.asyncFunc(_actionFunc);

                    // A photo that arrives after the window was refilled with another person is
                    // dropped.
                    if (imgData != null && EmpInfo != null && EmpInfo.EmpSeq == _emp.EmpSeq)
                    {
                        using (var memoryStream = new System.IO.MemoryStream(imgData))
                        {
                            // Copied into a new Bitmap for the same stream-lifetime reason as the
                            // default photo.
                            using (Image img = Image.FromStream(memoryStream)) imgPrf.Image = new Bitmap(img);
                        }
                    }

                    imgData = null;
                }
                catch (Exception)
                {
                    imgPrf.Image = imgDefault;
                }
            }
        }

        /// <summary>
        /// Runs once, when the window's handle is created. A theme failure is logged so the window
        /// still opens. Then the group request starts and fields are filled before base handling.
        /// </summary>
        protected override void OnCreateControl()
        {
            try
            {
                ChangeTheme();
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("OnCreateControl", GetType().Name, ex);
            }

            SetMyGroup();
            SetProf();
            base.OnCreateControl();
        }

        /// <summary>
        /// Esc and Alt+F4 close the window. Returning true marks the key as handled.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape || keyData == (Keys.Alt | Keys.F4))
            {
                this.Close();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region MyGroup
        private void SetMyGroup()
        {
            // The request runs on a pool thread. The group menu is rebuilt on the UI thread
            // through Invoke. A reply without the expected key is logged and the menu stays as it
            // was.
            ThreadPool.QueueUserWorkItem(o =>
            {
                try
                {

                    Dictionary<string, string> _param = new Dictionary<string, string>();
                    Dictionary<string, object> _repsParams = new Dictionary<string, object>();

                    MyGroupListRequest.SetMyGorupList(_param, _repsParams);

                    if (_repsParams.ContainsKey("myGroupListResult"))
                    {
                        MyGroupListResult result = _repsParams["myGroupListResult"] as MyGroupListResult;

                        if (this.InvokeRequired)
                        {
                            this.Invoke(new Action(() =>
                            {
                                this.SetMyGrpList(result.myGroupList);
                            }));
                        }
                        else
                        {
                            this.SetMyGrpList(result.myGroupList);
                        }

                    }
                    else
                    {
                        Common.WriteErrorLog("SetMyGroup", GetType().Name, "SetMyGorupList response 데이터가 정상적이지 않습니다.");
                    }
                }
                catch (Exception ex)
                {
                    Common.WriteErrorLog("SetMyGroup", GetType().Name, ex);
                }
            });
        }
        /// <summary>
        /// Rebuilds the group menu. Each item carries its MyGroup in Tag for MyGroup_Click.
        /// </summary>
        public void SetMyGrpList(List<MyGroup> myGrpList)
        {
            if (this.contextMenu.Items.Count > 0)
            {
                this.contextMenu.Items.Clear();
            }

            foreach (MyGroup myGrp in myGrpList)
            {
                ToolStripMenuItem item = new ToolStripMenuItem();
                item.Text = myGrp.myGroupName;
                item.Tag = myGrp;
                item.Click += new EventHandler(MyGroup_Click);
                this.contextMenu.Items.Add(item);
            }
        }
        /// <summary>
        /// Adds the shown person to the clicked group. It copies the group's current members,
        /// appends this person's EmpSeq and DeptSeq, and sends the whole list with the group id.
        /// Errors are shown in a message box and logged.
        /// </summary>
        private void MyGroup_Click(object sender, EventArgs e)
        {
            MyGroup group = (sender as ToolStripMenuItem).Tag as MyGroup;

            try
            {
                List<Member> members = new List<Member>(group.members);
                members.Add(new Member() { empSeq = this.EmpInfo.EmpSeq, deptSeq = this.EmpInfo.DeptSeq });

                Dictionary<string, string> _param = new Dictionary<string, string>();
                Dictionary<string, object> _bodyParams = new Dictionary<string, object>();

                _param["myGroupId"] = group.myGroupId;

                _bodyParams["members"] = members;

                MyGroupMemberInsertRequest.SetMyGorupMemberInsert(_param, _bodyParams);
            }
            catch (Exception ex)
            {
                MsgBox.Show("", ex.Message, MsgBoxForm.MsgShow.Ok, this);
                Common.WriteErrorLog("MyGroup_Click", GetType().Name, ex);
            }
        }

        #endregion

        #region PnlMouseDown

        /// <summary>
        /// Wired to both the title strip and its label, so a left press on either starts a window
        /// move.
        /// </summary>
        private void panelTop_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        #endregion

        #region SysMenu

        /// <summary>
        /// A WM_SYSCOMMAND close is handled by calling Close and is not passed on. The mask 0xFFF0
        /// drops the low four bits of wParam, which the system uses internally. Every message also
        /// goes to SysMenuControl, and WM_WINDOWPOSCHANGING (0x0046) is also passed to
        /// Win32Utils.SetDockWindows with 25.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == 0x0112)
            { // 시스템 명령 메시지 확인
                if ((m.WParam.ToInt32() & 0xFFF0) == 0xF060)
                { // 창 닫기 메시지 확인
                    Close(); // 창 닫기
                    return; // 메시지 무시
                }
            }
            SysMenuControl(m.Msg, (int)m.LParam.ToInt64());

            if (m.Msg == 0x0046)
                Win32Utils.SetDockWindows(this, 25, ref m);

            base.WndProc(ref m);
        }
        /// <summary>
        /// On message 0x0313 it shows the custom system menu at the cursor with Move enabled and
        /// Restore, Maximize, Size and Minimize disabled. Close keeps its designer state. The dw
        /// argument is not read.
        /// </summary>
        private void SysMenuControl(int msgID, int dw)
        {
            if (msgID == 0x0313)
            {
                menuItem_Move.Enabled = true;
                menuItem_Restore.Enabled = false;
                menuItem_Max.Enabled = false;
                menuItem_Size.Enabled = false;
                menuItem_Min.Enabled = false;
                sysMenuStrip.Show(this, this.PointToClient(Cursor.Position));
            }
        }

        private void menuItem_Restore_Click(object sender, EventArgs e)
        {
            // SC_RESTORE system command.
            SendMessage(Handle, 0x0112, 0xF120, 0);
        }

        private void menuItem_Move_Click(object sender, EventArgs e)
        {
            // SC_MOVE system command, which starts a keyboard move.
            SendMessage(Handle, 0x0112, 0xF010, 0);
        }

        private void menuItem_Size_Click(object sender, EventArgs e)
        {
            // SC_SIZE system command.
            SendMessage(Handle, 0x0112, 0xF000, 0);
        }

        private void menuItem_Min_Click(object sender, EventArgs e)
        {
            // SC_MINIMIZE system command.
            SendMessage(Handle, 0x0112, 0xF020, 0);
        }

        private void menuItem_Max_Click(object sender, EventArgs e)
        {
            // Caps the maximized size at the area Common.GetWorkArea returns for the current
            // bounds before sending SC_MAXIMIZE.
            this.MaximizedBounds = Common.GetWorkArea(new Rectangle(this.Location, this.Size));
            SendMessage(Handle, 0x0112, 0xF030, 0);
        }

        private void menuItem_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region btnClick


        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the message window with one recipient of type "u", the shown person, labelled with
        /// their position.
        /// </summary>
        private void btnPost_Click(object sender, EventArgs e)
        {
            List<MemberInfo> infos = new List<MemberInfo>();
            infos.Add(new MemberInfo()
            {
                InfoType = "u",
                InfoNm = EmpInfo.EmpName,
                InfoSeq = EmpInfo.EmpSeq,
                PosNm = EmpInfo.Position,
            });

            Common.ShowRecvPost(Common.GetCheckPost(), FormsMgr.TrayWnd, infos);
        }

        /// <summary>
        /// Reuses an existing one-on-one room when one is found for the user and the target. It
        /// then checks FormsMgr for an already open window. Only if both fail does it create a
        /// room, hook its status callback to the main form when that form is open, register it and
        /// show it.
        /// </summary>
        private void btnChat_Click(object sender, EventArgs e)
        {
            if (Common.ShowOneOnOneChatRoom(this, Common.GetOneOnOneRoomId(new List<InsertRoomReceiver>()
            {
                new InsertRoomReceiver(){ empSeq = UserInfo.loginInfo.empSeq },
                new InsertRoomReceiver(){ empSeq = EmpInfo.EmpSeq }
            }, this, false))) return;

            List<Receiver> receivers = new List<Receiver>()
            {
                new Receiver
                {
                    empSeq = UserInfo.loginInfo.empSeq,
                    empName = UserInfo.loginInfo.empName,
                    positionName = UserInfo.loginInfo.positionName
                },
                new Receiver
                {
                    empSeq = EmpInfo.EmpSeq,
                    empName = EmpInfo.EmpName,
                    positionName = EmpInfo.Position
                }
            };
            if (FormsMgr.CheckOneOnOneChat(receivers.Select(r => r.empSeq).ToList(), false)) return;

            ChattingRoom _room = new ChattingRoom(RoomType.OneOnOne, receivers, "", true);
            MainForm _mainForm = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
            if (_mainForm != null) _room.RoomStatus = _mainForm.SetChatRoomInfo;
            FormsMgr.AddChatRoom(_room);
            _room.Show();
        }

        /// <summary>
        /// Opens the "my" link menu through Common.SetLinkMenu.
        /// </summary>
        private void btnPrfEdit_Click(object sender, EventArgs e)
        {
            Common.SetLinkMenu("my", this);
        }
        #endregion

        /// <summary>
        /// A right press clears the button's menu so nothing pops up. A left press shows the group
        /// menu 80 px below the button's location, e.g. the button at (168,0) gives (168,80), just
        /// under the button strip that ends at y 79. With no groups loaded, it opens MyGrpForm
        /// modally for this person and disposes it afterwards.
        /// </summary>
        private void btnMyGroup_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                btnMyGroup.ContextMenuStrip = null;

                return;
            }

            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (this.contextMenu.Items.Count > 0)
                {
                    btnMyGroup.ContextMenuStrip = contextMenu;
                    btnMyGroup.ContextMenuStrip.Show(this, new Point(btnMyGroup.Location.X, btnMyGroup.Location.Y + 80));
                }
                else
                {
                    List<Emp> empList = new List<Emp>();
                    empList.Add(this.EmpInfo);

                    MyGrpForm myGroupForm = new MyGrpForm(empList);

                    myGroupForm.ShowDialog(this);

                    myGroupForm.Dispose();
                }
            }
        }

        /// <summary>
        /// Maps SELECT_THEME to a title-strip colour. An unknown theme keeps the designer colour.
        /// Exceptions are rethrown and OnCreateControl catches and logs them.
        /// </summary>
        public void ChangeTheme()
        {
            if (DB.SettingInfo.AppSettingInfo != null)
            {
                try
                {
                    switch (DB.SettingInfo.AppSettingInfo.SELECT_THEME)
                    {
                        case "cust_blue":
                            panelTop.BackColor = System.Drawing.ColorTranslator.FromHtml("#00b5e2");
                            break;
                        case "cust_red":
                            panelTop.BackColor = System.Drawing.ColorTranslator.FromHtml("#e61e2b");
                            break;
                        case "blue":
                            panelTop.BackColor = System.Drawing.ColorTranslator.FromHtml("#1ba6ee");
                            break;
                        case "gray":
                            panelTop.BackColor = System.Drawing.ColorTranslator.FromHtml("#6a7983");
                            break;
                        case "brown":
                            panelTop.BackColor = System.Drawing.ColorTranslator.FromHtml("#ac815a");
                            break;
                        case "green":
                            panelTop.BackColor = System.Drawing.ColorTranslator.FromHtml("#5ba55c");
                            break;
                        case "orange":
                            panelTop.BackColor = System.Drawing.ColorTranslator.FromHtml("#dd7d52");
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
        /// Acts only when a card reply is cached for the shown person. cardRegYn "N" shows an
        /// alert. filePath must be an absolute http or https URI, otherwise it is logged and
        /// ignored. LINK_OPEN_NEW "N" or "C", with VirtualYn "N", picks a fixed executable or the
        /// configured browser path. Any other case lets the system's default handler open the URI.
        /// </summary>
        private void btnPersonalInfo_Click(object sender, EventArgs e)
        {
            if (_dicPersonnelInfos.ContainsKey(EmpInfo.EmpSeq))
            {
                var _response = _dicPersonnelInfos[EmpInfo.EmpSeq] as PersonalInfoResult;
                if (_response.cardRegYn == "N")
                {
                    MsgBox.Show(Properties.Resources.MsgBox_Alert_Title, Properties.Resources.Profile_NoRegCardInfo, MsgBoxForm.MsgShow.Ok, null);
                    return;
                }
                Uri _cardUri;
                if (!Uri.TryCreate(_response.filePath, UriKind.Absolute, out _cardUri)
                    || (_cardUri.Scheme != Uri.UriSchemeHttp && _cardUri.Scheme != Uri.UriSchemeHttps))
                {
                    Common.WriteErrorLog("btnPersonalInfo_Click", GetType().Name, "filePath 형식이 올바르지 않습니다.");
                    return;
                }
                string _section = _cardUri.AbsoluteUri;
                if (DB.SettingInfo.AppSettingInfo != null && DB.SettingInfo.AppSettingInfo.LINK_OPEN_NEW.Equals("N") && MsgInfo.VirtualYn == "N")
                {
                    Process.Start("IEXPLORE.EXE", "-noframemerging " + _section);
                }
                else if (DB.SettingInfo.AppSettingInfo != null && DB.SettingInfo.AppSettingInfo.LINK_OPEN_NEW.Equals("C") && MsgInfo.VirtualYn == "N")
                {
                    Process.Start(DB.SettingInfo.AppSettingInfo.ChromeBrowserPath, string.Format("--disable-features=TSFImeSupport {0}", _section));
                }
                else
                {
                    Process.Start(_section);
                }

            }
        }

        private void btnSendEmail_Click(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(EmpInfo.EmailAddr) && !string.IsNullOrEmpty(EmpInfo.OutMailAddr))
                {
                    // The two-address menu is built on the first click and kept on the button for
                    // later clicks.
                    if (btnSendEmail.ContextMenuStrip == null)
                    {
                        ContextMenuStrip _contextMenuStrip = new ContextMenuStrip();
                        ToolStripMenuItem _emailtoolStripMenuItem = new ToolStripMenuItem();
                        _emailtoolStripMenuItem.Text = EmpInfo.EmailAddr;
                        _emailtoolStripMenuItem.Tag = EmpInfo.EmailAddr;
                        _emailtoolStripMenuItem.Click += new EventHandler(SendMail_Click);
                        _contextMenuStrip.Items.Add(_emailtoolStripMenuItem);

                        ToolStripMenuItem _outEmailtoolStripMenuItem = new ToolStripMenuItem();
                        _outEmailtoolStripMenuItem.Text = EmpInfo.OutMailAddr;
                        _outEmailtoolStripMenuItem.Tag = EmpInfo.OutMailAddr;
                        _outEmailtoolStripMenuItem.Click += new EventHandler(SendMail_Click);
                        _contextMenuStrip.Items.Add(_outEmailtoolStripMenuItem);

                        btnSendEmail.ContextMenuStrip = _contextMenuStrip;
                    }
                    // Uses the same 80 px offset below the button as the group menu.
                    btnSendEmail.ContextMenuStrip.Show(this, new Point(btnSendEmail.Location.X, btnSendEmail.Location.Y + 80));
                }
                else
                {
                    // With one address, the company address is preferred and mail is opened
                    // directly.
                    SendEmail(!string.IsNullOrEmpty(EmpInfo.EmailAddr) ? EmpInfo.EmailAddr : EmpInfo.OutMailAddr);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        /// <summary>
        /// Sends to the item's Text, which holds the same address as its Tag.
        /// </summary>
        private void SendMail_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem _menu = sender as ToolStripMenuItem;
            SendEmail(_menu.Text);
        }

        /// <summary>
        /// Runs inside Common.MakeThread's delegate. It asks for an SSO link token for the
        /// mail-writing page with the address appended as the "to" value. On success it opens
        /// compDomain plus "/gw/MsgLogOn.do" with linkType P, the token and groupSeq. If
        /// SetMsgLinkToken returns false, nothing happens. A reply without the result key is
        /// logged.
        /// </summary>
        private void SendEmail(string emailAddr)
        {
            Common.MakeThread(() =>
            {
                try
                {
                    Dictionary<string, string> _param = new Dictionary<string, string>();
                    Dictionary<string, object> _repsParams = new Dictionary<string, object>();

                    _param["langCode"] = UserInfo.loginInfo.nativeLangCode;
                    _param["linkType"] = "P";
                    _param["lSeq"] = "0";
                    _param["urlPath"] = UserInfo.loginInfo.emailDomain + "writeMailViewApi.do?kind=to&to=" + emailAddr;

                    if (MsgLinkTokenRequest.SetMsgLinkToken(_param, _repsParams))
                    {
                        if (_repsParams.ContainsKey("msgLinkTokenResult"))
                        {
                            var result = _repsParams["msgLinkTokenResult"] as MsgLinkTokenResult;
                            Common.SetLink(string.Format("{0}{1}?linkType=P&ssoToken={2}&groupSeq={3}",
                            UserInfo.loginInfo.compDomain,
                            "/gw/MsgLogOn.do",
                            result.ssoToken,
                            UserInfo.loginInfo.groupSeq), false);
                        }
                        else Common.WriteErrorLog("itemMail_Click", GetType().Name, "SetMsgLinkToken response 데이터가 올바르지 않습니다.");
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }
            });
        }
        /// <summary>
        /// The components container owns both context menu strips created in InitializeComponent,
        /// so disposing it frees them before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


    }
}
