/*
 * Runs the header strip of the main window. It shows the signed-in user's name,
 * company-department, round profile picture and presence state, and it holds count badges for
 * mail, approval, messages and alerts. SetBtnInfo stores a map of menu links keyed by target
 * string, decides which buttons show and fills the approval drop-down. The click handlers later
 * look links up in that same map and pass them to StartLink, which builds a URL for
 * Common.SetLink. LoginData fills the user area from UserInfo.loginInfo. RefreshCount and
 * RefreshAlertState may be called from any thread and re-post themselves to the UI thread.
 */
using CysaRex.ButtonControl;
using CysaRex.DB;
using CysaRex.Info;
using CysaRex.Main;
using CysaRex.PopupWin;
using CysaRex.Service;
using CysaRex.Service.RequestService;
using CysaRex.Theme;
using CysaRex.Win_Alert;
using CysaRex.Win_MsgBox;
using CysaRex.Win_PostBox;
using CysaRex.Win_PostBox.Control;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NLog;
using CysaRex.Service.ResponseService;

namespace CysaRex.Control
{
    public partial class InfoControl : UserControl, ITheme
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Set only by SetBtnInfo and null until then. Keys are targets such as "mail", "eap" and
        /// "ea", plus numbered sub-entries like "eap1" and "eap2" that AddApproveList reads.
        /// </summary>
        Dictionary<string, MsgMenuLink> LinkDic;

        /// <summary>
        /// mapKey values that RefreshCount matches on approval submenu items, to decide whether an
        /// item shows the undecided count or the reference count.
        /// </summary>
        const string MAP_TARGET_EAP_UNDECIDE = "eapUndecide";
        const string MAP_TARGET_EAP_REF = "eapRef";

        /// <summary>
        /// LinkDic keys for the two approval links and mail. When both approval keys exist, "eap"
        /// is preferred in SetBtnInfo and in btnApprove_Click.
        /// </summary>
        const string MSG_TARGET_APPROVAL = "eap";
        const string MSG_TARGET_NP_APPROVAL = "ea";
        const string MSG_TARGET_MAIL = "mail";

        ToolTip toolTipUserDept;

        /// <summary>
        /// Created on first use and shared by LoginData and Item_Click. Both call RemoveAll before
        /// SetToolTip, so labelUserDept carries one tip at a time.
        /// </summary>
        private ToolTip UserDeptToolTip
        {
            get
            {
                if (this.toolTipUserDept == null)
                {
                    this.toolTipUserDept = new System.Windows.Forms.ToolTip();
                }
                return this.toolTipUserDept;
            }
        }
        /// <summary>
        /// 로그아웃 할 때
        /// </summary>
        public event ItemClcik Logout;
        /// <summary>
        /// Raised by the Close menu item, and only when it has subscribers.
        /// </summary>
        public event ItemClcik Close;
        /// <summary>
        /// 로그인 부서 선택
        /// </summary>
        public event MyDept SelectDept;

        public delegate void ItemClcik();
        public delegate void LoginComplete();
        /// <summary>
        /// Has the same parameter order as RefreshCount, so RefreshCount can be bound to a delegate
        /// of this type.
        /// </summary>
        public delegate void UpdateCount(int _mailCount ,int _approvalCount, int _approvalRefCount, int _msgCnt, int _alertCnt = -1, int _mentionCnt = -1);
        /// <summary>
        /// Receives a department sequence string, as raised by Item_Click and
        /// labelUserDept_MouseClick.
        /// </summary>
        public delegate void MyDept(string _deptSeq);

        public InfoControl()
        {
            // Must run first, because every control field used below is created inside it.
            InitializeComponent();

            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            // Only the alert and approval buttons resize the button strip. When either one's width
            // changes, panelTxtBtn is widened or narrowed to fit its children.
            balloonBtnAlert.SizeChanged += BalloonBtn_SizeChanged;
            balloonBtnApprove.SizeChanged += BalloonBtn_SizeChanged;

            this.labelUserDept.TextChanged += LabelUserDept_TextChanged;
            // Turns on auto-size at runtime, so the department label's height follows its text
            // instead of the fixed designer size.
            this.labelUserDept.AutoSize = true;

            // Read once at construction. A later change to OptionInfo.UseMessage does not show or
            // hide the message button.
            balloonBtnMsgBox.Visible = OptionInfo.UseMessage;

        }

        private void BalloonBtn_SizeChanged(object sender, EventArgs e)
        {
            // Adds the Width of every child, hidden ones included, since Width does not depend on
            // Visible. With the designer sizes this is 29+5+28+5+29+5+29+5+5 = 140.
            this.panelTxtBtn.Width = this.panelTxtBtn.Controls.OfType<System.Windows.Forms.Control>().Sum(c => c.Width);
        }

        /// <summary>
        /// Text의 Size 변경시 발생
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LabelUserDept_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Applies the theme colour once the control is created. A theme error is logged so that
        /// base creation still runs.
        /// </summary>
        protected override void OnCreateControl()
        {
            try
            {
                this.ChangeTheme();
            }
            catch(Exception ex)
            {
                Common.WriteErrorLog("OnCreateControl", this.GetType().Name, ex);
            }
            
            base.OnCreateControl();
        }

        /// <summary>
        /// 버튼 연결정보 적용
        /// </summary>
        /// <param name="_linkDic"></param>
        public void SetBtnInfo(Dictionary<string,MsgMenuLink> _linkDic)
        {
            try
            {
                // The next statement sets the mail button's Visible and Enabled, and also
                // OptionInfo.UseEmail, all from whether the map has a "mail" key.
                this.LinkDic = _linkDic;

                //메일
                this.balloonBtnMail.Visible = this.balloonBtnMail.Enabled = OptionInfo.UseEmail = this.LinkDic.ContainsKey(MSG_TARGET_MAIL);

                // The approval button shows when either the "eap" or the "ea" link exists.
                bool useEa = this.LinkDic.ContainsKey(MSG_TARGET_APPROVAL) || this.LinkDic.ContainsKey(MSG_TARGET_NP_APPROVAL);//전자결재
                this.balloonBtnApprove.Visible = this.balloonBtnApprove.Enabled = useEa;
                if (useEa)
                {
                    //결재 하위메뉴
                    bool subCntcheck = this.LinkDic.ContainsKey(MSG_TARGET_APPROVAL) ? this.LinkDic[MSG_TARGET_APPROVAL].subCnt > 0 : this.LinkDic[MSG_TARGET_NP_APPROVAL].subCnt > 0;
                    // The drop-down arrow depends on subCnt of the preferred approval link. For
                    // example, subCnt 0 hides the arrow and builds no submenu.
                    this.btnApproveDetail.Enabled = subCntcheck;
                    bool showbtn = subCntcheck;
                    this.btnApproveDetail.Visible = this.btnApproveDetail.Enabled = showbtn;
                    if (showbtn)
                    {
                        string targetNm = this.LinkDic.ContainsKey(MSG_TARGET_APPROVAL) ? MSG_TARGET_APPROVAL : MSG_TARGET_NP_APPROVAL;
                        // Appends one submenu item per numbered sub-link to approveContext.
                        this.AddApproveList(targetNm);
                    }
                }
                else
                {
                    // With no approval link only the arrow is hidden. Its Enabled state is left as
                    // it was.
                    this.btnApproveDetail.Visible = false;
                }
            }
            catch (Exception ex)
            {
                // A failure part-way through is only logged, so any button states set before it
                // stay as they are.
                logger.Error(ex);
            }
        }

        /// <summary>
        /// 버튼리스트 숨김
        /// </summary>
        public void HideBtnList()
        {
            // Hides mail, approval, the arrow and the spacers panel9 and panel10. The alert and
            // message buttons keep their state.
            this.balloonBtnMail.Visible = this.balloonBtnApprove.Visible = this.btnApproveDetail.Visible = false;
            this.balloonBtnMail.Enabled = this.balloonBtnApprove.Enabled = this.btnApproveDetail.Enabled = this.panel9.Visible = this.panel10.Visible = false;
            // Shrinks the strip to its minimum width of 94 while keeping its height.
            this.panelTxtBtn.Size = new Size(this.panelTxtBtn.MinimumSize.Width, this.panelTxtBtn.Size.Height);
        }

        /// <summary>
        /// 전자결재 하위메뉴 추가
        /// </summary>
        private void AddApproveList(string targetNm)
        {
            try
            {
                // Returns without adding items when the given target is missing from the map.
                if (!this.LinkDic.ContainsKey(targetNm)) return;

                // Looks for keys target+1 to target+subCnt and skips missing numbers. For example,
                // subCnt 3 with only "eap1" and "eap3" present adds two items.
                for (int i = 1; i <= this.LinkDic[targetNm].subCnt; i++)
                {
                    if (this.LinkDic.ContainsKey($"{targetNm}{i}"))
                        this.SetSubApprove(this.LinkDic[$"{targetNm}{i}"]);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        private void SetSubApprove(MsgMenuLink info)
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            item.Text = info.linkNativeNm;
            // Tag holds the link, so the click handler can start it and RefreshCount can read its
            // mapKey and name.
            item.Tag = info;
            item.Click += AddApproveItem_Click;
            this.approveContext.Items.Add(item);
        }

        private void AddApproveItem_Click(object sender, EventArgs e)
        {
            var item = sender as ToolStripMenuItem;
            // sender is an item built by SetSubApprove, so its Tag is the MsgMenuLink.
            this.StartLink(item.Tag as MsgMenuLink);
        }

        /// <summary>
        /// Only linkKind "I" and "E" are handled. "I" first asks the server for a token, "E" builds
        /// the URL directly, and any other kind does nothing.
        /// </summary>
        private void StartLink(MsgMenuLink _link)
        {
            //인사이드링크처럼 바로 팝업 띄울때 사용
            if (_link.linkKind == "I")//인사이드
            {
                Dictionary<string, string> dicReqData = new Dictionary<string, string>();
                Dictionary<string, Object> dicResData = new Dictionary<string, Object>();
                dicReqData["langCode"] = UserInfo.loginInfo.nativeLangCode;
                dicReqData["linkType"] = "L";
                // The request names this link by its linkSeq, in the user's native language code,
                // with link type "L".
                dicReqData["lSeq"] = _link.linkSeq;

                try
                {
                    // When the token request returns false, nothing opens and no message is shown.
                    if (MsgLinkTokenRequest.SetMsgLinkToken(dicReqData, dicResData))
                    {
                        if (dicResData.ContainsKey("msgLinkTokenResult"))
                        {
                            MsgLinkTokenResult rData = dicResData["msgLinkTokenResult"] as MsgLinkTokenResult;
                            // The URL is
                            // {compDomain}{targetUrl}?linkType=L&ssoToken=<token>&groupSeq=<groupSeq>,
                            // built from the token in the response.
                            Common.SetLink(string.Format("{0}{1}?linkType=L&ssoToken={2}&groupSeq={3}", _link.compDomain, _link.targetUrl, rData.ssoToken, UserInfo.loginInfo.groupSeq), false);
                        }
                        else
                        {
                            // A response without the result key is caught by the OnlyLogException
                            // handler below, so it is logged without a message box.
                            throw new OnlyLogException("SetMsgLinkToken response 데이터가 올바르지 않습니다.");
                        }


                    }
                }
                catch (DefaultServiceException de)
                {
                    // Service errors show their message to the user. These specific catches must
                    // come before the general Exception catch, or C# refuses to compile.
                    Common.WriteErrorLog("StarLink(Default)", this.GetType().Name, de);
                    MsgBox.Show(string.Empty, de.Message, MsgBoxForm.MsgShow.Ok, this.ParentForm);
                }
                catch (OnlyLogException oe)
                {
                    Common.WriteErrorLog("StarLink", this.GetType().Name, oe);
                }
                catch (Exception e)
                {
                    Common.WriteErrorLog("StarLink", this.GetType().Name, e);
                    MsgBox.Show(string.Empty, e.Message, MsgBoxForm.MsgShow.Ok, this.ParentForm);
                }

            }
            else if (_link.linkKind == "E")//이그젝큐브
            {
                // With an empty linkParam the targetUrl is opened as-is. Otherwise the group,
                // company and employee sequences and the linkSeq are appended as a query.
                // linkParam's own value is not used in the URL.
                if (string.IsNullOrEmpty(_link.linkParam))
                {
                    Common.SetLink(_link.targetUrl, false);
                }
                else
                {                                  
                    Common.SetLink($"{_link.compDomain}{_link.targetUrl}?grpSeq={UserInfo.loginInfo.groupSeq}&compSeq={UserInfo.loginInfo.compSeq}&empSeq={UserInfo.loginInfo.empSeq}&linkSeq={_link.linkSeq}", false);
                }
            }
        }

        /// <summary>
        /// 결재 버튼
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApprove_Click(object sender, EventArgs e)
        {
            try
            {
                // Does nothing until SetBtnInfo has supplied a non-empty map.
                if (this.LinkDic == null || this.LinkDic.Count == 0) return;
                // Prefers "eap" over "ea", in the same way as SetBtnInfo.
                if (this.LinkDic.ContainsKey(MSG_TARGET_APPROVAL))//구 전자결재
                {
                    this.StartLink(this.LinkDic[MSG_TARGET_APPROVAL]);
                }
                else if (this.LinkDic.ContainsKey(MSG_TARGET_NP_APPROVAL))//신 전자결재
                {
                    this.StartLink(this.LinkDic[MSG_TARGET_NP_APPROVAL]);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// 메일 버튼
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMail_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.LinkDic == null || this.LinkDic.Count == 0) return;
                if (this.LinkDic.ContainsKey(MSG_TARGET_MAIL))
                {
                    this.StartLink(this.LinkDic[MSG_TARGET_MAIL]);
                    // After opening mail, this clears the pending alarm through RecvAlarm(null),
                    // but only when the tray icon's current event type is "MAIL". A parent or
                    // owner of another type throws here, and the error is logged below.
                    MainForm main = this.ParentForm as MainForm;
                    if((main.Owner as TrayIcon).CurrentEventType == "MAIL")
                    {
                        main.RecvAlarm(null);
                    }
                }
            }
            catch(Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// 내 상태 변경시
        /// </summary>
        /// <param name="state"></param>
        public void UpdateMyState(USER_STATE state)
        {
            // NONE skips this branch and then reaches the switch default, which hides the label
            // and stores LOGIN. So NONE ends up the same as LOGIN.
            if (state != USER_STATE.NONE)
            {
                this.labelUserState.Visible = true;
                UserInfo.MyStateInfo = state;
            }


            // Semi-transparent white, alpha 100 of 255.
            this.labelUserState.ForeColor = Color.FromArgb(100, 255, 255, 255);

            switch (state)
            {
                case USER_STATE.ABSENCE:
                // Auto-absence is shown like absence, but UserInfo.MyStateInfo keeps the
                // AUTO_ABSENCE value stored above.
                case USER_STATE.AUTO_ABSENCE:
                    this.labelUserState.Text = Properties.Resources.InfoCtrl_UserState_Absence;
                    this.labelUserState.Image = Properties.Resources.ico_status_leftseat;
                    break;
                case USER_STATE.ANOTHER:
                    this.labelUserState.Text = Properties.Resources.InfoCtrl_UserState_Another;
                    this.labelUserState.Image = Properties.Resources.ico_status_other;
                    break;
                case USER_STATE.CALL:
                    this.labelUserState.Text = Properties.Resources.InfoCtrl_UserState_Call;
                    this.labelUserState.Image = Properties.Resources.ico_status_call;
                    break;
                case USER_STATE.METTING:
                    this.labelUserState.Text = Properties.Resources.InfoCtrl_UserState_Metting;
                    this.labelUserState.Image = Properties.Resources.ico_status_meeting;
                    break;
                case USER_STATE.OUTSIDE:
                    this.labelUserState.Text = Properties.Resources.InfoCtrl_UserState_Outside;
                    this.labelUserState.Image = Properties.Resources.ico_status_outside;
                    break;
                case USER_STATE.LOGIN:
                    // Online shows no label at all.
                    this.labelUserState.Visible = false;
                    UserInfo.MyStateInfo = USER_STATE.LOGIN;
                    break;
                default:
                    this.labelUserState.Visible = false;
                    UserInfo.MyStateInfo = USER_STATE.LOGIN;
                    break;


            }
            // Repaints the label at once, so the new text and icon appear without waiting for the
            // next paint.
            this.labelUserState.Refresh();
        }

        /// <summary>
        /// 로그인 사용자 정보 표시
        /// </summary>
        public void LoginData()
        {
            Bitmap BMap = null;

            // Turns off mnemonics so an '&' in a company or department name is shown literally,
            // not as an access-key underline.
            this.labelUserDept.UseMnemonic = false;
            // The trailing spaces widen the auto-sized name label, whose image is drawn at its
            // right edge.
            this.labelUserInfo.Text = UserInfo.loginInfo.empName + "    ";
            this.labelUserDept.Text = UserInfo.loginInfo.compName + "-" + UserInfo.loginInfo.deptName;
            string bizboxNm = string.Format("{0}-{1}", UserInfo.loginInfo.compName, UserInfo.loginInfo.deptName);
            this.UserDeptToolTip.RemoveAll();
            this.UserDeptToolTip.SetToolTip(this.labelUserDept, bizboxNm);
            // Adds one menu item per company and department entry and checks the one whose
            // company, business and department sequences all match the login. Items are appended
            // to itemDept on each call.
            foreach (Company c in UserInfo.loginInfo.companyList)
            {

                ToolStripMenuItem item = new ToolStripMenuItem();
                item.Text = c.compName + "-" + c.deptName;
                item.Tag = c;
                item.Click += Item_Click;

                if (c.compSeq == UserInfo.loginInfo.compSeq && c.bizSeq == UserInfo.loginInfo.bizSeq && c.deptSeq == UserInfo.loginInfo.deptSeq)
                {
                    item.Checked = true;
                }

                itemDept.DropDownItems.Add(item);
            }

            //MyEmpImg
            DB.Org.Emp myEmp = UserInfo.OrgEmpList.Where(e => (e.EmpSeq == UserInfo.loginInfo.empSeq)).GroupBy(x => x.EmpSeq).Select(grp => grp.FirstOrDefault()).FirstOrDefault();

            // The query above picks the first organisation entry whose EmpSeq is the login
            // employee's. The custom picture is used only when that entry has a picture file id.
            if (myEmp != null && !string.IsNullOrEmpty(myEmp.PicFileId))
            {
                byte[] img = Common.GetImgBytes(Common.GetPrfImg(myEmp.PicFileId, myEmp.EmpSeq));

                Image photo = null;
                try
                {
                    // The decoded image is copied into a new Bitmap so the stream and source image
                    // can be disposed, since GDI+ needs the stream to stay open for an image
                    // loaded from it. Null bytes or a decode failure fall back to the default off
                    // picture.
                    if (img != null) using (MemoryStream ms = new MemoryStream(img)) using (Image src = Image.FromStream(ms)) photo = new Bitmap(src);
                    else photo = Image.FromFile(Path.Combine(Program.Dir, @"Resources\Img\Main\img_mypic_off.png"));
                }
                catch (Exception)
                {
                    photo = Image.FromFile(Path.Combine(Program.Dir, @"Resources\Img\Main\img_mypic_off.png"));
                }

                if (photo != null)
                {
                    // Scales the photo to the picture box size, 45×48 in the designer, before the
                    // original is freed.
                    BMap = new Bitmap(photo, new Size(this.imgMainPrf.Width, this.imgMainPrf.Height));
                    photo.Dispose();
                }
            }
            else if (!string.IsNullOrEmpty(Program.Dir))
            {
                // Without a custom picture, the default picture is loaded from the program
                // directory, if that directory is known.
                Image photo = Image.FromFile(Path.Combine(Program.Dir, @"Resources\Img\Main\img_mypic_off.png"));
                BMap = new Bitmap(photo, new Size(this.imgMainPrf.Width, this.imgMainPrf.Height));
                photo.Dispose();
            }

            // The scaled bitmap becomes a texture brush, so drawing an ellipse cuts the photo to a
            // round shape.
            TextureBrush brush = new TextureBrush(BMap);
            BMap.Dispose();
            Bitmap bmp = new Bitmap(this.imgMainPrf.Width, this.imgMainPrf.Height);
            Graphics grap = Graphics.FromImage(bmp);
            grap.SmoothingMode = SmoothingMode.HighQuality;
            grap.InterpolationMode = InterpolationMode.HighQualityBicubic;
            // Both diameters use the width, so a 45×48 box gets a 45×45 circle at the top and 3
            // transparent pixel rows below it.
            grap.FillEllipse(brush, 0, 0, this.imgMainPrf.Width, this.imgMainPrf.Width);
            brush.Dispose();
            this.imgMainPrf.Image = bmp;
            // CenterImage shows the round bitmap at its own size, centred, instead of stretching
            // it as the designer setting would.
            this.imgMainPrf.SizeMode = PictureBoxSizeMode.CenterImage;
        }

        /// <summary>
        /// A notice list arrived ("ADD"): the main window's board is read again.
        /// </summary>
        public void OnTimeChangeNotice(string type)
        {
            (ParentForm as MainForm)?.RefreshBoard();
        }

        /// <summary>
        /// 메일/결재/쪽지/알림 건수 갱신
        /// </summary>
        public void RefreshCount(int _mailCount, int _approvalCount, int _approvalRefCount, int _msgCnt = -1, int _alertCnt = -1, int _mentionCnt = -1)
        {
            // A call from another thread is re-posted with BeginInvoke and returns at once, so the
            // caller does not wait for the badges to update.
            if (this.InvokeRequired)
            {
                BeginInvoke(new Action(() => { RefreshCount(_mailCount, _approvalCount, _approvalRefCount, _msgCnt, _alertCnt, _mentionCnt); }));
                return;
            }

            // Each badge is assigned only when its value differs from what is shown.
            if (this.balloonBtnMail.BalloonCount != _mailCount)
                this.balloonBtnMail.BalloonCount = _mailCount;

            // The approval badge shows undecided and reference counts added together. For example,
            // 3 and 2 show 5.
            if (this.balloonBtnApprove.BalloonCount != _approvalCount + _approvalRefCount)
                this.balloonBtnApprove.BalloonCount = _approvalCount + _approvalRefCount;

            // _msgCnt defaults to -1, so a call without it sets the message badge to -1 unless it
            // already holds -1.
            if (_msgCnt != this.balloonBtnMsgBox.BalloonCount)
                this.balloonBtnMsgBox.BalloonCount = _msgCnt;

            if (this.approveContext.Items.Count > 0)
            {
                // Each submenu item is renamed to "name(count)". For example, the reference item
                // with a count of 2 becomes "name(2)". Items whose mapKey matches neither constant
                // keep their text.
                foreach (ToolStripMenuItem item in this.approveContext.Items.OfType<ToolStripMenuItem>().ToList())
                {
                    MsgMenuLink link = item.Tag as MsgMenuLink;
                    if (link.mapKey == MAP_TARGET_EAP_REF)
                    {
                        item.Text = string.Format("{0}({1})", link.linkNativeNm, _approvalRefCount);
                    }
                    else if (link.mapKey == MAP_TARGET_EAP_UNDECIDE)
                    {
                        item.Text = string.Format("{0}({1})", link.linkNativeNm, _approvalCount);
                    }
                }
            }

            // A positive alert count marks the alert button as new. Zero or -1 leaves it unchanged
            // and never clears it.
            if (_alertCnt > 0)
            {
                this.balloonBtnAlert.BNew = true;
                this.RefreshAlertState(true, false);
            }

            // A positive mention count sets both the mention flag and the new flag.
            if (_mentionCnt > 0)
            {
                this.balloonBtnAlert.BMewntion = true;
                this.RefreshAlertState(true, true);
            }
        }

        /// <summary>
        /// 읽지 않은 쪽지 건수 갱신
        /// </summary>
        /// <param name="cnt"></param>
        public void RefreshUnreadCount(string cnt)
        {
            // The text must be an integer. int.Parse throws on anything else, and nothing here
            // catches it.
            this.balloonBtnMsgBox.BalloonCount = int.Parse(cnt);
        }

        /// <summary>
        /// 사용자 이름 클릭시 메뉴 표시
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void labelUserInfo_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right click removes the menu from the label, so the default right-click
                // behaviour does not open it.
                this.labelUserInfo.ContextMenuStrip = null;
            }
            else if (e.Button == MouseButtons.Left)
            {
                this.labelUserInfo.ContextMenuStrip = this.userContext;
                // A left click attaches the user menu and opens it 58 px right and 28 px down from
                // the label's location, in this control's coordinates.
                this.labelUserInfo.ContextMenuStrip.Show(this, new Point(this.labelUserInfo.Location.X + 58, this.labelUserInfo.Location.Y + 28));
            }
        }

        /// <summary>
        /// 부서 변경시
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Item_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;

            if (null != menuItem)
            {
                Company c = menuItem.Tag as Company;

                // Only a different deptSeq updates the login info, the tooltip, the label and the
                // main window's talk count. Re-picking the current department skips this.
                if (UserInfo.loginInfo.deptSeq != c.deptSeq)
                {
                    UserInfo.loginInfo.compSeq = c.compSeq;
                    UserInfo.loginInfo.bizSeq = c.bizSeq;
                    UserInfo.loginInfo.deptSeq = c.deptSeq;
                    string bizboxNm = string.Format("{0}-{1}", c.compName, c.deptName);
                    this.UserDeptToolTip.RemoveAll();
                    this.UserDeptToolTip.SetToolTip(this.labelUserDept, bizboxNm);
                    this.labelUserDept.Text = bizboxNm;

                    MainForm mf = this.ParentForm as MainForm;

                    // Assumes the parent form is a MainForm.
                    mf.mainTab.RefreshTotalTalkCount();
                    

                }

                // Raised even when the same department is picked again, so subscribers always get
                // the chosen deptSeq.
                if (SelectDept != null) SelectDept(c.deptSeq);

                // Unchecks every department item, then checks the clicked one, so exactly one item
                // stays checked.
                foreach (var item in itemDept.DropDownItems)
                {
                    (item as ToolStripMenuItem).Checked = false;
                }

                menuItem.Checked = true;
            }
        }

        /// <summary>
        /// 버전정보
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void itemProgInfo_Click(object sender, EventArgs e)
        {
            PopupProgInfo prog = new PopupProgInfo();
            // Opens the program info window without blocking, owned by the parent form.
            prog.Show(this.ParentForm);
        }

        /// <summary>
        /// 로그아웃
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void itemLogout_Click(object sender, EventArgs e)
        {
            if (this.Logout != null)
            {
                // Raised only when someone has subscribed. The control itself does nothing else on
                // logout.
                this.Logout();
            }
        }

        /// <summary>
        /// 종료
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void itemClose_Click(object sender, EventArgs e)
        {
            if (this.Close != null)
                this.Close();
        }

        /// <summary>
        /// 아이디 밑 로그인 부서 클릭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void labelUserDept_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a left click on the department label raises SelectDept, and it passes the
            // current login deptSeq.
            if (e.Button == MouseButtons.Left)
            {
                if (this.SelectDept != null)
                    this.SelectDept(UserInfo.loginInfo.deptSeq);
            }
        }

        /// <summary>
        /// Theme 동작
        /// </summary>
        public void ChangeTheme()
        {
            // Does nothing without app settings. A theme name not listed below leaves the current
            // background, which is the designer blue (11,106,178) if no theme has been applied
            // yet.
            if (SettingInfo.AppSettingInfo != null)
            {
                try
                {
                    switch (SettingInfo.AppSettingInfo.SELECT_THEME)
                    {
                        case "cust_blue":
                            this.BackColor = ColorTranslator.FromHtml("#00b5e2");
                            break;
                        case "blue":
                            this.BackColor = ColorTranslator.FromHtml("#1ba6ee");
                            break;
                        case "gray":
                            this.BackColor = ColorTranslator.FromHtml("#6a7983");
                            break;
                        case "brown":
                            this.BackColor = ColorTranslator.FromHtml("#ac815a");
                            break;
                        case "green":
                            this.BackColor = ColorTranslator.FromHtml("#5ba55c");
                            break;
                        case "cust_red":
                            this.BackColor = ColorTranslator.FromHtml("#e61e2b");
                            break;
                        case "orange":
                            this.BackColor = ColorTranslator.FromHtml("#dd7d52");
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
        /// 전자결재 버튼 옆 상세 메뉴 호출 버튼
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApproveDetail_MouseDown(object sender, MouseEventArgs e)
        {
            // Same pattern as the user-name label. Left click opens the approval submenu 20 px
            // below the arrow's top-left corner.
            if (e.Button == MouseButtons.Right)
            {
                this.btnApproveDetail.ContextMenuStrip = null;
            }
            else if (e.Button == MouseButtons.Left)
            {
                this.btnApproveDetail.ContextMenuStrip = this.approveContext;
                this.btnApproveDetail.ContextMenuStrip.Show(this.btnApproveDetail, new Point(0, 20));
            }
        }



        /// <summary>
        /// 새글/멘션 읽기 처리
        /// </summary>
        /// <param name="bNew"></param>
        /// <param name="bMention"></param>
        public void RefreshAlertState(bool bNew, bool bMention = false)
        {
            // A call from another thread is re-posted to the UI thread and returns at once.
            if (this.InvokeRequired)
            {
                BeginInvoke(new Action(() => { RefreshAlertState(bNew, bMention); }));
                return;
            }

            // Flags passed as true are only ever set here. Only a call with both false clears the
            // alert button, through SetRead.
            if (bNew || bMention)
            {
                if (bNew) this.balloonBtnAlert.BNew = true; 
                if (bMention) this.balloonBtnAlert.BMewntion = true;
            }
            else
            {
                balloonBtnAlert.SetRead();
            }
        }

        /// <summary>
        /// 받은 알림창 호출
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void balloonBtnAlert_Click(object sender, EventArgs e)
        {
            // Only one alert window is opened at a time. If one is already open, nothing happens
            // and it is not brought forward.
            if (Application.OpenForms.OfType<AlertForm>().FirstOrDefault() == null)
            {
                AlertForm alertForm = new AlertForm();
                // The alert window reports read or new state back through RefreshAlertState.
                alertForm.RefAlert += new AlertForm.RefAlertState(this.RefreshAlertState);
                alertForm.Show(this.ParentForm);
            }
        }

        /// <summary>
        /// 쪽지함
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void balloonBtnMsgBox_Click(object sender, EventArgs e)
        {
            // Reuses the open message box window when there is one. A minimized one is restored to
            // maximized or normal according to its btnWinState toggle.
            PostBoxForm obj = Common.GetPostBox();

            if (obj == null)
            {
                obj = new PostBoxForm();
                obj.Show();
            }
            else
            {
                if (obj.WindowState == FormWindowState.Minimized)
                {
                    obj.WindowState = obj.btnWinState.Checked ? FormWindowState.Maximized : FormWindowState.Normal;
                    obj.Activate();
                }
                else obj.Activate();
            }


        }

        #region 사용자 상태 변경
        /// <summary>
        /// 상태 변경
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sutItemMyState_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;

            // Tags "0" to "5" are parsed into USER_STATE. For example, "3" becomes (USER_STATE)3.
            // The label is updated first, and then the same string is sent to the server as the
            // state value.
            this.UpdateMyState((USER_STATE)int.Parse(item.Tag.ToString()));
            Common.SendMyState(new ClientStateUpdateObj() { type = "state", value = $"{item.Tag.ToString()}" });
        }
        #endregion

        /// <summary>
        /// 닉네임 설정창 열기
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void itemMyNickName_Click(object sender, EventArgs e)
        {
            var mainForm = this.ParentForm as MainForm;

            // Opens the settings window only when the parent form is a MainForm.
            if (null != mainForm)
                mainForm.OpenSettingForm();
        }

        private void itemLock_Click(object sender, EventArgs e)
        {
            // When already locked, this asks for the password instead of unlocking. Otherwise
            // !false passes true, so the messenger is locked.
            if (FormsMgr.IsMessengerLocked)
            {
                FormsMgr.ShowLockPwdWnd();
                return;
            }
            else
            {
                FormsMgr.MessengerLock(!FormsMgr.IsMessengerLocked);
            }
        }

        /// <summary>
        /// 우측 계정 명 우클릭 메뉴 오픈시 늦게 주입되거나, 다른 버튼에 주입되는 문제 사용 설정여부
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void userContext_Opened(object sender, EventArgs e)
        {
            try
            {
                // When the manual is turned off, the help item is never added.
                if (!MenuLinkInfo.UseManual) return;//사용 안하면 업데이트 하지 않음

                // Index 5 holds the lock item from the designer until the help item, tagged
                // "manual", is inserted there. So only the first opening adds it.
                if (this.userContext.Items[5] != null && this.userContext.Items[5].Tag != null) return;//수동 업데이트

                ToolStripMenuItem item = new ToolStripMenuItem();
                item.Text = Properties.Resources.InfoCtrl_MenuItem_Help;//도움말
                item.Tag = "manual";
                item.Click += (s, e2) =>
                {
                    // Looks up the first link whose msgTarget is "manual" each time the item is
                    // clicked. If there is none, the click does nothing.
                    MsgMenuLink link = MenuLinkInfo.m_listLinks.Where(m => m.msgTarget == "manual").FirstOrDefault();
                    if (link != null)
                    {
                        StartLink(link);
                    }
                };

                // Places the help item between program info and lock.
                this.userContext.Items.Insert(5, item);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        public void InCmdKey(Keys kData)
        {
            try
            {
                // Ctrl+M, Ctrl+E, Ctrl+A and Ctrl+D call the same handlers as the buttons, with
                // null arguments that those handlers do not read. Every other key is ignored.
                // These keys work even when the matching button is hidden.
                switch (kData)
                {
                    case Keys.Control | Keys.M://쪽지:
                        this.balloonBtnMsgBox_Click(null, null);
                        break;
                    case Keys.Control | Keys.E://메일:
                        this.btnMail_Click(null, null);
                        break;
                    case Keys.Control | Keys.A://알림:
                        this.balloonBtnAlert_Click(null, null);
                        break;
                    case Keys.Control | Keys.D://결재:
                        this.btnApprove_Click(null, null);
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }
    }
}
