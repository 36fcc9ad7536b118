/*
 * Builds a vertical strip of image buttons, one per menu link, and handles what happens when one
 * is clicked. SetBtnList turns each link into a button through SetBtn and adds it to flowPanel.
 * The button's fallback image comes from the path table filled by the constructor. A click reads
 * the link stored in the button's Tag and either opens a URL, often after fetching a link token in
 * the background, or sends an attendance request. The up and down arrow buttons scroll the strip
 * by hand, using m_nMenuHeight (measured at Load) and the m_nScrollPos field they share. Theme
 * changes recolour the control and every menu button to match the background.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Windows.Media.Imaging;
using CysaRex.ButtonControl;
using CysaRex.DB;
using CysaRex.Info;
using CysaRex.Properties;
using CysaRex.Service;
using CysaRex.Service.RequestService;
using CysaRex.Service.ResponseService;
using System.Security.Policy;
using System.Collections;
using CysaRex.Win_MsgBox;
using System.IO;
using CysaRex.Theme;
using System.Web;
using NLog;

namespace CysaRex.Control
{
    public class MenuControl : UserControl, ITheme
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();
        private string m_defaultPath;
        /// <summary>
        /// Directory of the entry assembly. It is worked out on first read by turning the
        /// assembly's CodeBase URI into a local file path, then cached in m_defaultPath. The
        /// fallback button images in SetDefaultLeftBtnList are resolved against it.
        /// </summary>
        public string DefaultPath
        {
            get
            {
                if (string.IsNullOrEmpty(m_defaultPath))
                {
                    string localPath = new Uri(System.Reflection.Assembly.GetEntryAssembly().CodeBase).LocalPath;
                    m_defaultPath = Path.GetDirectoryName(localPath);
                }

                return m_defaultPath;
            }
        }

        private Dictionary<string, BitmapImage> m_dicMenuImg = new Dictionary<string, BitmapImage>();
        public Dictionary<string, BitmapImage> MenuImgDic
        {
            get
            {
                return m_dicMenuImg;
            }
        }

        /// <summary>
        /// Maps a lower-cased msgTarget value, or in one case an icon file name, to the full path
        /// of a fallback button image. SetBtn reads it.
        /// </summary>
        private Dictionary<string, string> m_defaultBtnPath = new Dictionary<string, string>();
        /// <summary>
        /// Total pixel height of the menu buttons, including their vertical margins. It is set once
        /// in MenuControl_Load, so buttons added after Load are not counted.
        /// </summary>
        private int m_nMenuHeight;

        /// <summary>
        /// Step used by each arrow click: the total menu height divided by the number of controls
        /// in flowPanel, so one click moves about one button. For example, 13 buttons of 30 px with
        /// a 9 px top margin give 507 / 13 = 39 px. Integer division drops any remainder.
        /// </summary>
        private int ScrollSize
        {
            get
            {
               return m_nMenuHeight / flowPanel.Controls.Count;
            }
        }
        /// <summary>
        /// Current vertical offset of the menu in pixels. The arrow handlers keep it themselves
        /// rather than reading it back from flowPanel, and it is clamped in
        /// MenuControl_SizeChanged.
        /// </summary>
        private int m_nScrollPos;
        private List<ImgBdBtnControl> btnList;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Splitter splitR;
        private System.Windows.Forms.FlowLayoutPanel flowPanel;
        private ImgBtnControl btnDn;
        private ImgBtnControl btnUp;
        /// <summary>
        /// Menu data handed in from outside; ClearObject drops the reference.
        /// </summary>
        public object MenuList { get; set; }

        public delegate void UpdateMenuList(MsgMenuVerResult result, string id);

        public MenuControl()
        {
            InitializeComponent();
            // User painting with double buffering lets the control draw in one pass, which avoids
            // flicker while the strip scrolls.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // This runs after InitializeComponent, so it overrides the AutoScaleMode.None that the
            // designer code sets.
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Load += new EventHandler(MenuControl_Load);
            this.SizeChanged += new EventHandler(MenuControl_SizeChanged);

            // SetBtn reads the "default" entry with the indexer, so this table must be filled
            // before any button is built.
            SetDefaultLeftBtnList();
        }

        /// <summary>
        /// Fills the fallback image table with one path per known menu target, each under
        /// Resources\Img\Main beside the executable. Dictionary.Add throws on a duplicate key, and
        /// the catch then logs it; entries added before the failure stay in the table.
        /// </summary>
        private void SetDefaultLeftBtnList()
        {
            try
            {
                m_defaultBtnPath.Add("board", Path.Combine(DefaultPath, @"Resources\Img\Main\btn_left_board_normal.png"));
                m_defaultBtnPath.Add("ext", Path.Combine(DefaultPath, @"Resources\Img\Main\btn_left_contr_normal.png"));
                m_defaultBtnPath.Add("schedule", Path.Combine(DefaultPath, @"Resources\Img\Main\btn_left_date_normal.png"));
                m_defaultBtnPath.Add("document", Path.Combine(DefaultPath, @"Resources\Img\Main\btn_left_doc_normal.png"));
                m_defaultBtnPath.Add("fax", Path.Combine(DefaultPath, @"Resources\Img\Main\btn_left_fax_normal.png"));
                m_defaultBtnPath.Add("main", Path.Combine(DefaultPath, @"Resources\Img\Main\btn_left_home_normal.png"));
                m_defaultBtnPath.Add("my", Path.Combine(DefaultPath, @"Resources\Img\Main\btn_left_my_normal.png"));
                // "edms" shares the board image rather than having one of its own.
                m_defaultBtnPath.Add("edms", Path.Combine(DefaultPath, @"Resources\Img\Main\btn_left_board_normal.png"));
                m_defaultBtnPath.Add("attend1", Path.Combine(DefaultPath, @"Resources\Img\Main\btn_left_come_normal.png"));
                m_defaultBtnPath.Add("attend2", Path.Combine(DefaultPath, @"Resources\Img\Main\btn_left_out_normal.png"));
                m_defaultBtnPath.Add("default", Path.Combine(DefaultPath, @"Resources\Img\Main\btn_left_pod_normal.png"));
                m_defaultBtnPath.Add("sms", Path.Combine(DefaultPath, @"Resources\Img\Main\btn_left_sms_normal.png")); ;
                m_defaultBtnPath.Add("project", Path.Combine(DefaultPath, @"Resources\Img\Main\btn_left_workm_normal.png"));
                // This key is an icon file name, not a target name. SetBtn matches it against the
                // last path segment of a link's iconPath when msgTarget finds no entry.
                m_defaultBtnPath.Add("btn_left_report_normal.png", Path.Combine(DefaultPath, @"Resources\Img\Main\btn_left_work_normal_officer.png"));
            }
            catch (System.Exception ex)
            {
                Common.WriteErrorLog("SetDefaultLeftBtnList", this.GetType().Name, ex);
            }
        }

        /// <summary>
        /// 그림 객체를 해지함
        /// </summary>
        public void ClearMenuImg()
        {
            // Disposing a button also removes it from flowPanel.Controls, so a copy is walked.
            foreach (object item in flowPanel.Controls.Cast<object>().ToList())
            {
                // Only menu buttons are disposed. The arrow buttons and the splitter belong to the
                // control itself, not to flowPanel.
                if (item is ImgBdBtnControl)
                {
                    (item as ImgBdBtnControl).Dispose();
                }
            }
        }

        /// <summary>
        /// Disposes and forgets any buttons held in btnList, then drops MenuList. Calling it twice
        /// is harmless because both references are checked for null first.
        /// </summary>
        private void ClearObject()
        {
            if (btnList != null)
            {
                foreach (ImgBdBtnControl item in btnList)
                {
                    item.Dispose();
                }

                btnList.Clear();
                btnList = null;
            }

            if (MenuList != null)
            {
                MenuList = null;
            }
        }

        /// <summary>
        /// The theme is applied before base.OnCreateControl, so the first paint already uses the
        /// theme colour. A failure is logged and control creation goes on.
        /// </summary>
        protected override void OnCreateControl()
        {
            try
            {
                ChangeTheme();
            }
            catch (System.Exception ex)
            {
                Common.WriteErrorLog("OnCreateControl", this.GetType().Name, ex);
            }

            base.OnCreateControl();
        }

        private void DownBtnImg(IEnumerable<MsgMenuLink> menuList, string dir)
        {
            
        }

        /// <summary>
        /// 메뉴 버튼 리스트
        /// </summary>
        /// <param name="linkList"></param>
        public void SetBtnList(IEnumerable<MsgMenuLink> linkList, bool bLocal = true)
        {
            // Links without an icon path are skipped, because SetBtn calls Substring on iconPath.
            // The filter is deferred and runs while the loop below enumerates.
            linkList = linkList.Where(l => string.IsNullOrEmpty(l.iconPath) == false);

            var dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Constant.MENU_IMG_PATH);

            foreach (MsgMenuLink m in linkList)
            {
                // The image location is a plain concatenation, so compDomain and iconPath must
                // supply any slash between them themselves.
                var filePath = m.compDomain + m.iconPath;
                var btnControl = SetBtn(m, filePath);
                // New buttons are appended after any already in flowPanel; call ClearMenuImg first
                // to replace the menu rather than extend it.
                flowPanel.Controls.Add(btnControl);
            }
        }

        // C/S 이미지 경로 체크 미적용한 메서드
        /// <summary>
        /// 메뉴 버튼 리스트
        /// </summary>
        /// <param name="linkList"></param>
        private void SetBtnList(IEnumerable<MsgMenuLink> linkList)
        {
            // Reads the cached link table from the local SQLite database.
            var list = GetMsgMenuList();

            if (linkList != null)
            {
                // Icons for this overload live in a per-user folder under LocalApplicationData,
                // which is created if it does not exist.
                var dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Constant.MENU_IMG_PATH);

                // 디렉토리가 있는지 확인
                if (Directory.Exists(dir) == false)
                {
                    Directory.CreateDirectory(dir);
                }

                foreach (MsgMenuLink m in linkList)
                {
                    // Each icon file is named by the link's linkSeq, with no extension.
                    var filePath = Path.Combine(dir, m.linkSeq);

                    ImgBdBtnControl btnControl = SetBtn(m, filePath);
                    flowPanel.Controls.Add(btnControl);
                }
            }
        }

        /// <summary>
        /// Reads every row of LINK_LIST_INFO from the SQLite file in DataBase.Dir and maps each
        /// column to a MsgMenuLink property. Any failure while opening or filling returns null, so
        /// callers must expect null as well as an empty sequence.
        /// </summary>
        private IEnumerable<MsgMenuLink> GetMsgMenuList()
        {
            string strFileName = Path.Combine(DataBase.Dir, "BizboxADbVer1_36.sqlite");
            string strQuery = "select * from LINK_LIST_INFO";
            // The value from GetEncryptPassword is appended straight after the file path with no
            // separator between them.
            string connString = string.Format("Data source={0}{1}"
                , strFileName
                , DataBase.GetEncryptPassword(strFileName));

            try
            {
                IEnumerable<MsgMenuLink> list = null;
                using (var adapter = new System.Data.SQLite.SQLiteDataAdapter(strQuery, connString))
                {
                    var dsCopyProcessedRecord = new DataSet();
                    adapter.Fill(dsCopyProcessedRecord);
                    // The query is deferred, so rows are turned into MsgMenuLink objects only when
                    // the caller enumerates the result.
                    list =
                         from d in dsCopyProcessedRecord.Tables[0].AsEnumerable()
                         select new MsgMenuLink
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
                         };

                    dsCopyProcessedRecord.Dispose();
                }
                return list;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 버튼 셋팅
        /// </summary>
        /// <param name="link"></param>
        /// <param name="imgFile"></param>
        /// <returns></returns>
        private ImgBdBtnControl SetBtn(MsgMenuLink link, string imgFile)
        {
            // For example, an iconPath of "/img/menu/btn_left_report_normal.png" gives the key
            // "btn_left_report_normal.png".
            var ExtractImgKey = link.iconPath.Substring(link.iconPath.LastIndexOf('/') + 1);
            string path = m_defaultBtnPath["default"];
            // A match on msgTarget, compared in lower case, wins over a match on the icon file
            // name. If neither matches, the "default" image set above is kept.
            if (m_defaultBtnPath.ContainsKey(link.msgTarget.ToLower()))
            {
                path = m_defaultBtnPath[link.msgTarget.ToLower()];
            }
            else
            {
                if (m_defaultBtnPath.ContainsKey(ExtractImgKey))
                    path = m_defaultBtnPath[ExtractImgKey];
            }

            // Every border and background colour equals this control's BackColor, so only the
            // image stands out. The link is kept in Tag for Btn_Click to read back.
            ImgBdBtnControl btnControl = new ImgBdBtnControl
            {
                IsTheme = true,
                Tag = link,
                Tip = link.linkNativeNm,
                ImgUri = imgFile,
                DefaultImg = path,
                NormalBd = this.BackColor,
                NormalBg = this.BackColor,
                OverBd = this.BackColor,
                DownBd = this.BackColor,
                Size = new System.Drawing.Size(30, 30),
                Margin = new System.Windows.Forms.Padding(4, 9, 0, 0)
            };
            btnControl.Click += new EventHandler(Btn_Click);

            return btnControl;
        }

        /// <summary>
        /// Copies the current BackColor into every menu button's border and background and repaints
        /// them with SetColor. Controls of other types in flowPanel are skipped by OfType.
        /// </summary>
        private void ChangeBtnColor()
        {
            if (flowPanel.Controls.Count > 0)
            {
                foreach (ImgBdBtnControl b in flowPanel.Controls.OfType<ImgBdBtnControl>())
                {
                    b.NormalBd = this.BackColor;
                    b.NormalBg = this.BackColor;
                    b.OverBd = this.BackColor;
                    b.DownBd = this.BackColor;
                    b.SetColor(this.BackColor, this.BackColor);
                }
            }
        }

        /// <summary>
        /// Dispatches on the clicked link's linkKind. "I" opens a tokenised URL, "A" sends an
        /// attendance request, and "E" opens an external URL. Any other kind, or a button with no
        /// Tag, does nothing.
        /// </summary>
        private async void Btn_Click(object sender, EventArgs e)
        {
            ImgBdBtnControl btn = sender as ImgBdBtnControl;

            if (btn.Tag != null)
            {
                MsgMenuLink item = btn.Tag as MsgMenuLink;

                // The token is requested through CommonUtils.asyncFunc and awaited, so the click
                // handler does not block while the request runs.
                if (item.linkKind == "I") //링크가 포틀릿
                {
                    // url 로 뿌림
                    Dictionary<string, string> paramDic = new System.Collections.Generic.Dictionary<string, string>();
                    Dictionary<string, Object> objDic = new System.Collections.Generic.Dictionary<string, object>();
                    paramDic["langCode"] = UserInfo.loginInfo.nativeLangCode;
                    paramDic["linkType"] = "L";
                    paramDic["lSeq"] = item.linkSeq;

                    var res = await CommonUtils.asyncFunc<MsgLinkTokenResult>(() =>
                    {
                        try
                        {
                            // SetMsgLinkToken reports success by returning true and placing the
                            // result in objDic under "msgLinkTokenResult"; otherwise null is
                            // returned and nothing is opened.
                            if (MsgLinkTokenRequest.SetMsgLinkToken(paramDic, objDic))
                            {
                                return objDic["msgLinkTokenResult"] as MsgLinkTokenResult;
                            }

                            return null;
                        }
                        catch (Exception ex)
                        {
                            logger.Error(ex);
                            return null;
                        }
                    });

                    try
                    {
                        if (res != null)
                        {
                            // The URL is compDomain + targetUrl followed by linkType=L, the SSO
                            // token and the user's groupSeq. The false argument is passed
                            // unchanged to Common.SetLink.
                            Common.SetLink(item.compDomain + item.targetUrl
                            + "?linkType=L&ssoToken=" + res.ssoToken
                            + "&groupSeq=" + UserInfo.loginInfo.groupSeq
                            , false);
                        }
                    }
                    catch(DefaultServiceException ex)
                    {
                        // A DefaultServiceException is logged and its message shown to the user.
                        // OnlyLogException, below, is only logged, and any other exception is
                        // logged and shown.
                        Common.WriteErrorLog("Btn_Click(Default)", this.GetType().Name, ex);
                        MsgBox.Show(string.Empty, ex.Message, MsgBoxForm.MsgShow.Ok, this.ParentForm);
                    }
                    catch(OnlyLogException ex)
                    {
                        Common.WriteErrorLog("Btn_Click", this.GetType().Name, ex);
                    }
                    catch (Exception ex)
                    {
                        Common.WriteErrorLog("Btn_Click", this.GetType().Name, ex);
                        MsgBox.Show(string.Empty, ex.Message, MsgBoxForm.MsgShow.Ok, this.ParentForm);
                    }

                    // Both dictionaries are emptied once the request is done; they are local and
                    // not reused.
                    paramDic.Clear();
                    objDic.Clear();
                }
                else if (item.linkKind == "A")  //링크가 출퇴퇴 
                {
                    try
                    {
                        // A linkParam of "4" first asks the user to confirm, and choosing Cancel
                        // ends the click with no request sent.
                        if (item.linkParam.Equals("4"))
                        {
                            if (MsgBox.Show("BizboxAlpha", Resources.ComeLeaveMessage_AskLeave, MsgBoxForm.MsgShow.OkOrCancel, this.ParentForm) == DialogResult.Cancel)
                            {
                                return;
                            }
                        }

                        // Installs whose setupVersionSeq is above 3168 get a link token and send a
                        // GET to the tokenised URL. Older installs send the request with company,
                        // department, employee IDs and the local IP instead.
                        if (UserInfo.loginInfo.setupVersionSeq > 3168) //출퇴근 SSO+exbms로 변경
                        {
                            var res = await CommonUtils.asyncFunc<MsgLinkTokenResult>(() =>
                            {
                                try
                                {
                                    Dictionary<string, string> paramDic = new System.Collections.Generic.Dictionary<string, string>();
                                    Dictionary<string, Object> objDic = new System.Collections.Generic.Dictionary<string, object>();
                                    paramDic["langCode"] = UserInfo.loginInfo.nativeLangCode;
                                    paramDic["linkType"] = "L";
                                    paramDic["lSeq"] = item.linkSeq;

                                    if (MsgLinkTokenRequest.SetMsgLinkToken(paramDic, objDic))
                                    {
                                        return objDic["msgLinkTokenResult"] as MsgLinkTokenResult;
                                    }

                                    return null;
                                }
                                catch (Exception ex)
                                {
                                    logger.Error(ex);
                                    return null;
                                }
                            });

                            // Without a token nothing is sent and the user sees no message.
                            if (res != null)
                            {
                                new ComeLeaveRequest(item.compDomain + item.targetUrl
                                    + "?linkType=L&ssoToken=" + res.ssoToken
                                    + "&groupSeq=" + UserInfo.loginInfo.groupSeq)
                                    .SendGetRequest();
                            }
                        }
                        else
                        {
                            new ComeLeaveRequest(item.compDomain + item.targetUrl, UserInfo.GroupId, UserInfo.loginInfo.empSeq, UserInfo.loginInfo.deptSeq, UserInfo.loginInfo.compSeq, item.linkParam, CommonUtils.GetLocalIP())
                                    .SendRequest(false);
                        }
                    }
                    catch (DefaultServiceException ex)
                    {
                        Common.WriteErrorLog("Btn_Click(Default)", this.GetType().Name, ex);
                        MsgBox.Show(string.Empty, ex.Message, MsgBoxForm.MsgShow.Ok, this.ParentForm);
                    }
                    catch (Exception ex)
                    {
                        Common.WriteErrorLog("Btn_Click", this.GetType().Name, ex);
                        MsgBox.Show(string.Empty, ex.Message, MsgBoxForm.MsgShow.Ok, this.ParentForm);
                    }
                }
                else if (item.linkKind == "E")      // 외부 링크
                {
                    // With no linkParam, targetUrl is opened as it stands. Otherwise compDomain is
                    // prefixed and the user's group, company and employee sequence numbers plus
                    // linkSeq are added as query parameters.
                    if (string.IsNullOrEmpty(item.linkParam))
                    {
                        Common.SetLink(item.targetUrl, false);
                    }
                    else
                    {
                        Common.SetLink(item.compDomain + item.targetUrl
                        + "?grpSeq=" + UserInfo.loginInfo.groupSeq
                        + "&compSeq=" + UserInfo.loginInfo.compSeq
                        + "&empSeq=" + UserInfo.loginInfo.empSeq
                        + "&linkSeq=" + item.linkSeq
                        , false);
                    }
                }
            }
        }

        /// <summary>
        /// 스크롤 위치에 따른 스크롤 버튼 활성화 여부 체크
        /// </summary>
        private void EnableMenuUpDn()
        {
            // Scrolling is needed only when the menu is taller than the space left between the two
            // arrows. For example, with Height 686 and two 18 px arrows, 650 px remain, so a 600
            // px menu disables both arrows and snaps back to the top.
            if (m_nMenuHeight < this.Height - (btnUp.Height + btnDn.Height))
            {
                btnUp.Enabled = btnDn.Enabled = false;
                flowPanel.AutoScrollPosition = new System.Drawing.Point(0, 0);
            }
            else
            {
                // When scrolling is possible, Up is enabled only away from the top, and Down is
                // always enabled; ScrollPositionCheck disables it later at the bottom.
                if (m_nScrollPos == 0)
                {
                    btnUp.Enabled = false;
                }
                else
                {
                    btnUp.Enabled = true;
                }

                btnDn.Enabled = true;
            }
        }

        /// <summary>
        /// 메뉴 사이즈 조정
        /// </summary>
        private void MenuControl_SizeChanged(object sender, EventArgs e)
        {
            EnableMenuUpDn();
            if (btnUp.Enabled || btnDn.Enabled)
            {
                // The offset is clamped to the farthest useful position. For example, with an 800
                // px menu and a 650 px panel, an offset of 200 becomes 150. Only the stored offset
                // changes, not flowPanel's scroll.
                if (m_nMenuHeight - flowPanel.Height < m_nScrollPos)
                {
                    m_nScrollPos = m_nMenuHeight - flowPanel.Height;
                }
            }
        }

        /// <summary>
        /// 컨트롤 로드
        /// </summary>
        private void MenuControl_Load(object sender, EventArgs e)
        {
            // 컨트롤 전체 높이
            m_nMenuHeight = flowPanel.Controls.OfType<ImgBtnControl>().Sum(b => b.Height + b.Margin.Top + b.Margin.Bottom);

            // The arrow state depends on m_nMenuHeight, so it is set only after the sum above.
            EnableMenuUpDn();
            // The button sum becomes the scroll maximum, which the arrow handlers then compare
            // against.
            flowPanel.VerticalScroll.Maximum = m_nMenuHeight;
        }

        private void MenuItem_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// 스크롤바 하단 방향 이동
        /// </summary>
        private void btnDn_Click(object sender, EventArgs e)
        {
            // Moves down one step while that stays below the maximum. Otherwise it jumps to the
            // maximum through AutoScrollPosition, which takes a positive offset.
            if (m_nScrollPos + ScrollSize < flowPanel.VerticalScroll.Maximum)
            {
                m_nScrollPos += ScrollSize;
                flowPanel.VerticalScroll.Value = m_nScrollPos;
            }
            else
            {
                m_nScrollPos = flowPanel.VerticalScroll.Maximum;
                flowPanel.AutoScrollPosition = new System.Drawing.Point(0, m_nScrollPos);
            }

            // After any downward move the view is no longer at the top, so Up is enabled before
            // the end checks run.
            btnUp.Enabled = true;
            ScrollPositionCheck();
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            // The test is strictly above zero, so a step that would land exactly on 0 takes the
            // else branch and resets through AutoScrollPosition.
            if (m_nScrollPos - ScrollSize > 0)
            {
                m_nScrollPos -= ScrollSize;
                flowPanel.VerticalScroll.Value = m_nScrollPos;
            }
            else
            {
                m_nScrollPos = 0;
                flowPanel.AutoScrollPosition = new System.Drawing.Point(0, m_nScrollPos);
            }

            btnDn.Enabled = true;
            ScrollPositionCheck();
        }

        /// <summary>
        /// Disables Down once the offset passes menu height minus panel height, and otherwise
        /// disables Up at offset 0. For example, with an 800 px menu and a 650 px panel, an offset
        /// of 160 disables Down.
        /// </summary>
        private void ScrollPositionCheck()
        {
            if (m_nMenuHeight - flowPanel.Height < m_nScrollPos)
            {
                btnDn.Enabled = false;
            }
            else
            {
                if (m_nScrollPos == 0)
                {
                    btnUp.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Uses the same seven theme names and colours as ChangeTheme. Here ChangeBtnColor runs
        /// even when no settings are loaded or the theme name is unknown, which leaves the colour
        /// as it is.
        /// </summary>
        private void MyFunc()
        {
            if (SettingInfo.AppSettingInfo != null)
            {
                switch (SettingInfo.AppSettingInfo.SELECT_THEME)
                {
                    case "cust_blue":
                        this.BackColor = System.Drawing.Color.FromArgb(241, 248, 251);
                        break;
                    case "cust_red":
                        this.BackColor = System.Drawing.Color.FromArgb(253, 245, 245);
                        break;
                    case "blue":
                        this.BackColor = System.Drawing.Color.FromArgb(240, 245, 249);
                        break;
                    case "gray":
                        this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
                        break;
                    case "brown":
                        this.BackColor = System.Drawing.Color.FromArgb(244, 242, 241);
                        break;
                    case "green":
                        this.BackColor = System.Drawing.Color.FromArgb(242, 247, 244);
                        break;
                    case "orange":
                        this.BackColor = System.Drawing.Color.FromArgb(247, 244, 242);
                        break;
                }
            }

            ChangeBtnColor();
        }

        /// <summary>
        /// Sets BackColor from the selected theme name and then recolours the menu buttons to
        /// match. It does nothing when no settings are loaded; an unknown name keeps the current
        /// colour, and errors are logged rather than thrown.
        /// </summary>
        public void ChangeTheme()
        {
            if (SettingInfo.AppSettingInfo != null)
            {
                try
                {
                    switch (SettingInfo.AppSettingInfo.SELECT_THEME)
                    {
                        case "cust_blue":
                            this.BackColor = System.Drawing.Color.FromArgb(241, 248, 251);
                            break;
                        case "blue":
                            this.BackColor = System.Drawing.Color.FromArgb(240, 245, 249);
                            break;
                        case "gray":
                            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
                            break;
                        case "brown":
                            this.BackColor = System.Drawing.Color.FromArgb(244, 242, 241);
                            break;
                        case "green":
                            this.BackColor = System.Drawing.Color.FromArgb(242, 247, 244);
                            break;
                        case "cust_red":
                            this.BackColor = System.Drawing.Color.FromArgb(253, 245, 245);
                            break;
                        case "orange":
                            this.BackColor = System.Drawing.Color.FromArgb(247, 244, 242);
                            break;
                    }

                    ChangeBtnColor();
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docking follows the reverse of the order in which controls are added: splitR takes the
        /// right edge, btnUp the top, btnDn the bottom, and flowPanel fills what is left.
        /// Reordering the Controls.Add calls changes this layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitR = new System.Windows.Forms.Splitter();
            this.flowPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.btnDn = new ImgBtnControl();
            this.btnUp = new ImgBtnControl();
            this.SuspendLayout();
            // 
            // splitR
            // 
            this.splitR.BackColor = System.Drawing.Color.FromArgb(57, 76, 118);
            this.splitR.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitR.Enabled = false;
            this.splitR.Location = new System.Drawing.Point(43, 0);
            this.splitR.Name = "splitR";
            this.splitR.Size = new System.Drawing.Size(1, 686);
            this.splitR.TabIndex = 0;
            this.splitR.TabStop = false;
            // 
            // flowPanel
            // 
            this.flowPanel.BackColor = System.Drawing.Color.Transparent;
            this.flowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowPanel.Location = new System.Drawing.Point(0, 18);
            this.flowPanel.Margin = new System.Windows.Forms.Padding(0);
            this.flowPanel.Name = "flowPanel";
            this.flowPanel.Size = new System.Drawing.Size(43, 650);
            this.flowPanel.TabIndex = 9;
            this.flowPanel.WrapContents = false;
            // 
            // btnDn
            // 
            this.btnDn.BackColor = System.Drawing.Color.Transparent;
            this.btnDn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDn.BgColorChange = false;
            this.btnDn.DefaultBg = System.Drawing.Color.Empty;
            this.btnDn.DefImg = null;
            this.btnDn.DefImgUri = "Resources\\Img\\Main\\btn_arr_bot_normal.png";
            this.btnDn.DefImgUriBrown = null;
            this.btnDn.DefImgUriGray = null;
            this.btnDn.DefImgUriGreen = null;
            this.btnDn.DefImgUriOrange = null;
            this.btnDn.DisableBg = System.Drawing.Color.Empty;
            this.btnDn.DisableImg = null;
            this.btnDn.DisableImgUri = "Resources\\Img\\Main\\btn_arr_bot_dis.png";
            this.btnDn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnDn.DownImg = null;
            this.btnDn.DownImgUri = "Resources\\Img\\Main\\btn_arr_bot_down.png";
            this.btnDn.DownImgUriBrown = null;
            this.btnDn.DownImgUriGray = null;
            this.btnDn.DownImgUriGreen = null;
            this.btnDn.DownImgUriOrange = null;
            this.btnDn.IsImgPadding = true;
            this.btnDn.IsTheme = false;
            this.btnDn.Location = new System.Drawing.Point(0, 668);
            this.btnDn.Margin = new System.Windows.Forms.Padding(0);
            this.btnDn.MouseDownBg = System.Drawing.Color.Empty;
            this.btnDn.MouseOverBg = System.Drawing.Color.Empty;
            this.btnDn.Name = "btnDn";
            this.btnDn.OverImg = null;
            this.btnDn.OverImgUri = "Resources\\Img\\Main\\btn_arr_bot_over.png";
            this.btnDn.OverImgUriBrown = null;
            this.btnDn.OverImgUriGray = null;
            this.btnDn.OverImgUriGreen = null;
            this.btnDn.OverImgUriOrange = null;
            this.btnDn.Padding = new System.Windows.Forms.Padding(8, 3, 0, 0);
            this.btnDn.Size = new System.Drawing.Size(43, 18);
            this.btnDn.TabIndex = 8;
            this.btnDn.Tip = null;
            this.btnDn.Click += new System.EventHandler(this.btnDn_Click);
            // 
            // btnUp
            // 
            this.btnUp.BackColor = System.Drawing.Color.Transparent;
            this.btnUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnUp.BgColorChange = false;
            this.btnUp.DefaultBg = System.Drawing.Color.Empty;
            this.btnUp.DefImg = null;
            this.btnUp.DefImgUri = "Resources\\Img\\Main\\btn_arr_up_normal.png";
            this.btnUp.DefImgUriBrown = null;
            this.btnUp.DefImgUriGray = null;
            this.btnUp.DefImgUriGreen = null;
            this.btnUp.DefImgUriOrange = null;
            this.btnUp.DisableBg = System.Drawing.Color.Empty;
            this.btnUp.DisableImg = null;
            this.btnUp.DisableImgUri = "Resources\\Img\\Main\\btn_arr_up_dis.png";
            this.btnUp.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnUp.DownImg = null;
            this.btnUp.DownImgUri = "Resources\\Img\\Main\\btn_arr_up_down.png";
            this.btnUp.DownImgUriBrown = null;
            this.btnUp.DownImgUriGray = null;
            this.btnUp.DownImgUriGreen = null;
            this.btnUp.DownImgUriOrange = null;
            this.btnUp.IsImgPadding = true;
            this.btnUp.IsTheme = false;
            this.btnUp.Location = new System.Drawing.Point(0, 0);
            this.btnUp.Margin = new System.Windows.Forms.Padding(0);
            this.btnUp.MouseDownBg = System.Drawing.Color.Empty;
            this.btnUp.MouseOverBg = System.Drawing.Color.Empty;
            this.btnUp.Name = "btnUp";
            this.btnUp.OverImg = null;
            this.btnUp.OverImgUri = "Resources\\Img\\Main\\btn_arr_up_over.png";
            this.btnUp.OverImgUriBrown = null;
            this.btnUp.OverImgUriGray = null;
            this.btnUp.OverImgUriGreen = null;
            this.btnUp.OverImgUriOrange = null;
            this.btnUp.Padding = new System.Windows.Forms.Padding(8, 3, 0, 0);
            this.btnUp.Size = new System.Drawing.Size(43, 18);
            this.btnUp.TabIndex = 7;
            this.btnUp.Tip = null;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // MenuControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BackColor = System.Drawing.Color.FromArgb(240, 245, 249);
            this.Controls.Add(this.flowPanel);
            this.Controls.Add(this.btnDn);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.splitR);
            this.Name = "MenuControl";
            this.Size = new System.Drawing.Size(44, 686);
            this.ResumeLayout(false);
        }
    }
}
