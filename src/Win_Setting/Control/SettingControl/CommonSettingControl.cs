/*
 * A WinForms user control that edits general client settings: startup and login flags, tooltip
 * fields, member display, double-click action, link-opening browser, absence and lock timers,
 * status text, search history, skin color and message font size. The constructor builds the
 * layout, applies localized texts and shifts a few controls. It also adds a Chrome entry to the
 * link combo when Chrome's App Paths registry key exists. When the control is created, SetData
 * copies saved values from SettingInfo.AppSettingInfo into the controls, then CheckCommonOpt
 * overrides and locks any value that OptionInfo fixes. Callers read results back through the
 * public controls, ThemeNm and GetSelectedLinkOpenBrowser.
 */
using System;
using System.Drawing;  
using System.Windows.Forms;
using CysaRex.ButtonControl;
using CysaRex.Info;
using Microsoft.Win32;
using NLog;
using System.Windows.Forms.Integration;
using CysaRex.DB;
using CysaRex.Win_Setting.Control.SettingControl.Control;

namespace CysaRex.Win_Setting.Control.SettingControl
{
	public class CommonSettingControl : System.Windows.Forms.UserControl
	{
        private System.ComponentModel.IContainer components;
        private Panel panelCommon;
        private Label labelCommon;
        private Panel panelL1;
        private Panel panel8;
        private Label labelTooltip;
        private Panel panel7;
        private Label labelUserMarking;
        private Panel panel4;
        private Panel panel1;
        private Panel panelFile;
        private Label labelFile;
        private Panel panelFT;
        private Panel panelL2;
        private Splitter splitC;
        public CCheckBox chkEmail;
        public CCheckBox chkHpNo;
        public CCheckBox chkTelNo;
        public CCheckBox chkUserNm;
        public CCheckBox chkUserId;
        public CCheckBox chkCompNm;
        public ComboControl comboUserMarking2;
        public ComboControl comboUserMarking1;
        public CCheckBox chkAutoLogin;
        public CCheckBox chkAutoStart;
        private Panel panel5;
        private Panel panel6;
        public CCheckBox chkDeptCnt;
        private CRadio radGray;
        private CRadio radBlue;
        private CRadio radGreen;
        private CRadio radBrown;
        private CRadio radOrange;
        public ComboControl comboSend;
        private Label labelSend;
        private Panel panel2;
        public CCheckBox chkAutoAttend;
        private Label labelOrgShowType;
        public CRadio radOne;
        public CRadio radSeparate;
        private Panel panel9;
        private Panel panel10;
        private Label label2;
        public NumericUpDown numericUpDownLock;
        public CCheckBox chkLock;
        private Panel panelLock;
        private Panel panel11;
        private Panel panel12;
        public CRadio radUseSHistory;
        private FlowLayoutPanel flPanelOpt;
        private FlowLayoutPanel flpanelBottom;
        private Label labelFontSize;
        private Panel panel3;
        private ElementHost elementFontSize;
        private Panel panel13;
        public ComboControl comboOpenLink;
        private Label labelUrl;
        private Label labelAbsence;
        private Label label1;
        public NumericUpDown numericUpDownAbsence;
        private Label labelSHistory;
        public CRadio radDontUseSHistory;
        public NumericUpDown numericHistoryMax;
        private Label labelHistoryMax;
        private CRadio radCustBlue;
        private CRadio radCustRed;
        public CysaRex.Item.BorderedTextBox textBoxState;
        private Label labelState;

        /// <summary>
        /// Static, so every instance of this control logs through one class logger.
        /// </summary>
        static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Order matters: ChangeLangCode and the later steps touch controls that exist only after
        /// InitializeComponent. CheckChromeBrowser must add its item before OnCreateControl runs
        /// SetData, which may select that item at index 2.
        /// </summary>
        public CommonSettingControl()
		{
			this.InitializeComponent();
            this.ChangeLangCode();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            chkEmail.Enabled = OptionInfo.UseEmail;

            this.CheckChromeBrowser();

            // The two custom skin radios stay in the panel but are hidden unless the user's group
            // id equals this exact literal.
            if (Info.UserInfo.GroupId != "torvavel")
            {
                this.radCustBlue.Visible = false;
                this.radCustRed.Visible = false;
            }

            // Sized after the items exist so the combo fits its widest entry; see auto_width.
            comboUserMarking2.Width = auto_width(comboUserMarking2);

        }

        /// <summary>
        /// Sets every caption from the resource table, so the UI follows the resource culture at
        /// construction time.
        /// </summary>
        private void ChangeLangCode()
        {
            this.labelCommon.Text = Properties.Resources.CommonSettingCtrl_Common;
            this.chkAutoStart.Text = Properties.Resources.CommonSettingCtrl_ChkAutoStart;
            this.chkAutoLogin.Text = Properties.Resources.CommonSettingCtrl_ChkAutoLogin;
            this.chkAutoAttend.Text = Properties.Resources.CommonSettingCtrl_ChkAutoAttend;
            this.chkDeptCnt.Text = Properties.Resources.CommonSettingCtrl_ChkDeptCnt;
            this.labelUserMarking.Text = Properties.Resources.CommonSettingCtrl_ViewType;
            this.labelSend.Text = Properties.Resources.CommonSettingCtrl_WhenUserDoubleClick;
            this.labelTooltip.Text = Properties.Resources.CommonSettingCtrl_ShowTooltip;
            this.chkCompNm.Text = Properties.Resources.CommonSettingCtrl_ChkCompanyName;
            this.chkUserId.Text = Properties.Resources.CommonSettingCtrl_ChkID;
            this.chkUserNm.Text = Properties.Resources.CommonSettingCtrl_ChkName;
            this.chkTelNo.Text = Properties.Resources.CommonSettingCtrl_ChkTelNo;
            this.chkHpNo.Text = Properties.Resources.CommonSettingCtrl_ChkHpNo;
            this.chkEmail.Text = Properties.Resources.CommonSettingCtrl_ChkEmail;
            this.labelUrl.Text = Properties.Resources.CommonSettingCtrl_OpenUrlLink;
            this.labelAbsence.Text = Properties.Resources.CommonSettingCtrl_SetDisplayAbsence;
            this.chkLock.Text = Properties.Resources.MsgLock_AutoLock;
            this.label2.Text = this.label1.Text = Properties.Resources.CommonSettingCtrl_Minute;
            this.labelState.Text = Properties.Resources.CommonSettingCtrl_StateMsg;
            this.labelFile.Text = Properties.Resources.CommonSettingCtrl_SkinColor;
            this.labelOrgShowType.Text = Properties.Resources.CommonSettingCtrl_OrgShowType;
            this.radSeparate.Text = Properties.Resources.CommonSettingCtrl_OrgShowType_Separate;
            this.radOne.Text = Properties.Resources.CommonSettingCtrl_OrgShowType_One;
            this.labelFontSize.Text = Properties.Resources.SettingForm_MsgFontSize;
            labelSHistory.Text = Properties.Resources.CommonSettingCtrl_EnableRecentList;
            radUseSHistory.Text = "    " +  Properties.Resources.CommonSettingCtrl_Use;
            radDontUseSHistory.Text = "    " + Properties.Resources.CommonSettingCtrl_Unuse;
            labelHistoryMax.Text = Properties.Resources.CommonSettingCtrl_MaximumSearchList;
            
            // The single-int Point constructor packs X in the low 16 bits and Y in the high 16
            // bits, so Y becomes 0. Example: (222,0) becomes (252,0). This runs once per
            // construction, so the shift never accumulates.
            this.numericUpDownLock.Location = new System.Drawing.Point(this.numericUpDownLock.Location.X + 30);
            // Moves the minute label 2 px further than the spin box. Example: it goes from (270,5)
            // to (302,6), and the gap after the 47-px box ending at 299 grows from 1 to 3 px.
            this.label2.Location = new System.Drawing.Point(this.label2.Location.X + 32,this.label2.Location.Y + 1);

            // Example: (381,118) moves to (411,125).
            this.numericHistoryMax.Location = new System.Drawing.Point(this.numericHistoryMax.Location.X + 30, this.numericHistoryMax.Location.Y + 7);
        }

        /// <summary>
        /// Looks in HKLM for the chrome.exe App Paths key. If the key is missing, the combo keeps
        /// its two designer items. If it is found, the Chrome entry is appended once (the Contains
        /// check prevents duplicates) and becomes index 2. Registry errors are logged and
        /// swallowed, so construction continues.
        /// </summary>
        private void CheckChromeBrowser()
        {
            try
            {
                string RUN_SUBKEY = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\chrome.exe";
                RegistryKey rk = Registry.LocalMachine;
                RegistryKey sk1 = rk.OpenSubKey(RUN_SUBKEY);

                if(sk1 == null)
                {
                    logger.Info("Not found key: Chrome.exe");
                    return;
                }
                
                if(comboOpenLink.ComboItems.Contains(CysaRex.Properties.Resources.CommSettingControls_OpenWidthChromeBrowser) == false)
                {
                    comboOpenLink.ComboItems.Add(CysaRex.Properties.Resources.CommSettingControls_OpenWidthChromeBrowser);
                }
                
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }

        /// <summary>
        /// Runs after SetData's values are loaded, so administrator options win over the user's
        /// saved choices. Each forced value is 1-based, and 0 means "not forced". Example:
        /// OrgUserShowType1 = 3 selects index 2 and disables the combo.
        /// </summary>
        private void CheckCommonOpt()
        {
            if (!CysaRex.Info.OptionInfo.UseCommonOpt) return;

            // Auto-login is only adjusted when VirtualYn is "N"; SetData already disables it
            // otherwise.
            if (CysaRex.Info.MsgInfo.VirtualYn == "N")
            {
                chkAutoLogin.Enabled = CysaRex.Info.OptionInfo.UseAutoLogin;

                if (!CysaRex.Info.OptionInfo.UseAutoLogin)
                {
                    chkAutoLogin.Checked = false;
                }
            }

            if (CysaRex.Info.OptionInfo.UseCommonOpt &&
                CysaRex.Info.MenuLinkInfo.UseAttend)
            {
                // The attendance row is hidden by the designer and shown only when attendance is
                // in use.
                panel2.Visible = true;

                if (!CysaRex.Info.OptionInfo.UseAutoAttend)
                {
                    chkAutoAttend.Checked = false;
                    chkAutoAttend.Enabled = false;
                }
            }

            if (CysaRex.Info.OptionInfo.OrgUserShowType1 > 0)
            {
                comboUserMarking1.SetIndex(CysaRex.Info.OptionInfo.OrgUserShowType1 - 1);
                comboUserMarking1.Enabled = false;
            }

            if (CysaRex.Info.OptionInfo.OrgUserShowType2 > 0)
            {
                comboUserMarking2.SetIndex(CysaRex.Info.OptionInfo.OrgUserShowType2 - 1);
                comboUserMarking2.Enabled = false;
            }

            if (CysaRex.Info.OptionInfo.OrgUserDoubleClickAction > 0)
            {
                comboSend.SetIndex(CysaRex.Info.OptionInfo.OrgUserDoubleClickAction - 1);
                comboSend.Enabled = false;
            }

            if (CysaRex.Info.OptionInfo.UseNewSessionIE8 > 0)
            {
                comboOpenLink.SetIndex(CysaRex.Info.OptionInfo.UseNewSessionIE8 - 1);
                comboOpenLink.Enabled = false;
            }

            // Disables the five standard skin radios and re-enables only the forced one, so the
            // user cannot pick another skin. A value outside 1–5 leaves all five disabled and the
            // current check unchanged. The custom radios are not touched.
            if (CysaRex.Info.OptionInfo.SetSkinColor > 0)
            {
                radBlue.Enabled = radGray.Enabled = radBrown.Enabled = radGreen.Enabled = radOrange.Enabled = false;

                switch (CysaRex.Info.OptionInfo.SetSkinColor)
                {
                    case 1:
                        radBlue.Checked = true;
                        radBlue.Enabled = true;
                        break;
                    case 2:
                        radGray.Checked = true;
                        radGray.Enabled = true;
                        break;
                    case 3:
                        radBrown.Checked = true;
                        radBrown.Enabled = true;
                        break;
                    case 4:
                        radGreen.Checked = true;
                        radGreen.Enabled = true;
                        break;
                    case 5:
                        radOrange.Checked = true;
                        radOrange.Enabled = true;
                        break;
                }
            }

            // A value of 1 forces the separate layout and any other positive value forces the
            // single layout. Both radios are locked either way.
            if (CysaRex.Info.OptionInfo.ShowTypeDeptUser > 0)
            {
                if (CysaRex.Info.OptionInfo.ShowTypeDeptUser == 1)
                {
                    radSeparate.Checked = true;
                    radOne.Checked = false;
                    radSeparate.Enabled = radOne.Enabled = false;
                }
                else
                {
                    radSeparate.Checked = false;
                    radOne.Checked = true;
                    radSeparate.Enabled = radOne.Enabled = false;
                }

            }
        }

        /// <summary>
        /// If AppSettingInfo is null, no saved values are loaded, but CheckCommonOpt still applies
        /// the forced options.
        /// </summary>
        public void SetData()
        {
            if (CysaRex.DB.SettingInfo.AppSettingInfo != null)
            {

                // Auto-start and auto-login are editable and loaded only when VirtualYn is "N";
                // otherwise the stored values are ignored.
                chkAutoLogin.Enabled = chkAutoStart.Enabled = (CysaRex.Info.MsgInfo.VirtualYn == "N");

                if (CysaRex.Info.MsgInfo.VirtualYn == "N")
                {
                    chkAutoStart.Checked = CysaRex.DB.SettingInfo.AppSettingInfo.MSG_AUTO_START;
                    chkAutoLogin.Checked = CysaRex.DB.SettingInfo.AppSettingInfo.MSG_AUTO_LOGIN;
                }
                
                chkCompNm.Checked = CysaRex.DB.SettingInfo.AppSettingInfo.TOOLTIP_COMP;
                chkUserId.Checked = CysaRex.DB.SettingInfo.AppSettingInfo.TOOLTIP_ID;
                chkUserNm.Checked = CysaRex.DB.SettingInfo.AppSettingInfo.TOOLTIP_NAME;
                chkTelNo.Checked = CysaRex.DB.SettingInfo.AppSettingInfo.TOOLTIP_TEL;
                chkHpNo.Checked = CysaRex.DB.SettingInfo.AppSettingInfo.TOOLTIP_MOBILE;
                chkEmail.Checked = CysaRex.DB.SettingInfo.AppSettingInfo.TOOLTIP_EMAIL;
                chkAutoAttend.Checked = CysaRex.DB.SettingInfo.AppSettingInfo.MSG_AUTO_ATTEND;
                // Setting Checked here can raise chkLock_CheckedChanged, which updates the lock
                // spin box's enabled state.
                chkLock.Checked = CysaRex.DB.SettingInfo.AppSettingInfo.USE_LOCK;

                radUseSHistory.Checked = CysaRex.DB.SettingInfo.AppSettingInfo.USE_SEARCH_HISTORY;

                // Stores the theme name and checks the matching skin radio.
                this.RefreshTheme(CysaRex.DB.SettingInfo.AppSettingInfo.SELECT_THEME);

                textBoxState.Text = CysaRex.Info.UserInfo.MyNickName;

                // The status text is read-only when the settings form is opened from the login
                // form.
                if (SettingForm.IsLoginForm)
                {
                    textBoxState.Enabled = false;
                }
                else
                {
                    textBoxState.Enabled = true;
                }

                if (CysaRex.Info.MenuLinkInfo.UseAttend)
                {
                    panel2.Visible = true;
                }

                // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum,
                // and this box allows 3–10. Example: a stored 15 throws, and the catch sets 10.
                try
                {
                    this.numericHistoryMax.Value = CysaRex.DB.SettingInfo.AppSettingInfo.SEARCH_HISTORY_MAX;
                }
                catch (Exception)
                {
                    this.numericHistoryMax.Value = 10;
                }


                // The absence box has minimum 1 and the default maximum of 100. Out-of-range
                // stored values fall back to 10.
                try
                {
                    this.numericUpDownAbsence.Value = DB.SettingInfo.AppSettingInfo.ABSENCE_TIME;
                }
                catch (Exception)
                {
                    this.numericUpDownAbsence.Value = 10;
                }

                try
                {
                    this.numericUpDownLock.Value = DB.SettingInfo.AppSettingInfo.LOCK_TIME;

                    if (!this.chkLock.Checked)
                    {
                        this.numericUpDownLock.Enabled = false;
                    }
                }
                catch (Exception)
                {
                    this.numericUpDownLock.Value = 10;
                }

                // Stored indices are 0-based and are passed straight to SetIndex, unlike the
                // 1-based OptionInfo values in CheckCommonOpt.
                this.comboSend.SetIndex(CysaRex.DB.SettingInfo.AppSettingInfo.ORG_MOUSE_DOUBLE_CLICK);
                this.comboUserMarking1.SetIndex(CysaRex.DB.SettingInfo.AppSettingInfo.MEMBER_VIEW_MODE_1);
                this.comboUserMarking2.SetIndex(CysaRex.DB.SettingInfo.AppSettingInfo.MEMBER_VIEW_MODE_2);

                try
                {
                    // Maps "Y"→0, "N"→1 and "C"→2. Any other code keeps the designer's SelectIndex
                    // of 1. Index 2 exists only when CheckChromeBrowser added the Chrome item; if
                    // SetIndex throws, the catch selects 0.
                    switch(CysaRex.DB.SettingInfo.AppSettingInfo.LINK_OPEN_NEW)
                    {
                        case "Y":
                            comboOpenLink.SetIndex(0);
                            break;
                        case "N":
                            comboOpenLink.SetIndex(1);
                            break;
                        case "C":
                            comboOpenLink.SetIndex(2);
                            break;
                    }
                }catch (Exception)
                {
                    comboOpenLink.SetIndex(0);
                }

                // An ORG_SHOW_TYPE of 0 means separate; any other number means one combined view.
                if (CysaRex.DB.SettingInfo.AppSettingInfo.ORG_SHOW_TYPE == 0)
                {
                    radSeparate.Checked = true;
                }
                else
                {
                    radOne.Checked = true;
                }
            }

            CheckCommonOpt();
        }

        /// <summary>
        /// Translates the link combo's selected index into a stored code. Indices 0 and 1 give "Y",
        /// 2 gives "N" and 3 gives "C". Any other index, including -1, also gives "Y".
        /// </summary>
        public string GetSelectedLinkOpenBrowser()
        {
            switch(comboOpenLink.SelectIndex)
            {
                case 0:
					return "Y";
                case 1:
                    return "Y";
                case 2:
                    return "N";
                case 3:
                    return "C";
                default:
                    return "Y";
            }

        }

        /// <summary>
        /// ThemeNm takes the given name even when it matches no case; then no radio changes and the
        /// designer's check stays.
        /// </summary>
        private void RefreshTheme(string themeNm)
        {
            this.ThemeNm = themeNm;


            switch(themeNm)
            {
                case "blue" :
                    radBlue.Checked = true;
                    break;
                case "gray":
                    radGray.Checked = true;
                    break;
                case "brown":
                    radBrown.Checked = true;
                    break;
                case "green":
                    radGreen.Checked = true;
                    break;
                case "orange":
                    radOrange.Checked = true;
                    break;
                case "cust_blue":
                    radCustBlue.Checked = true;
                    break;
                case "cust_red":
                    radCustRed.Checked = true;
                    break;
            }
        }

		/// <summary>
		/// Loads values when the control is first created, after construction, so the combo items
		/// and captions are already final.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

            this.SetData();
		}

		/// <summary>
		/// Written by RefreshTheme from the saved setting and by a mouse press on a skin radio.
		/// Callers read it to save the chosen skin.
		/// </summary>
		public string ThemeNm
        {
            get;
            private set;
        }

        /// <summary>
        /// Shared MouseDown handler for all seven skin radios; it copies the radio's Tag string
        /// (such as "blue" or "cust_red"). Only mouse presses update ThemeNm, so a radio that
        /// CheckCommonOpt checks in code does not change it.
        /// </summary>
        private void radBlue_MouseDown(object sender, MouseEventArgs e)
        {
            RadioButton rb = sender as RadioButton;

            ThemeNm = rb.Tag as string;
        }

        /// <summary>
        /// Hosts a WPF font-size control in the ElementHost, whose Child the designer leaves null.
        /// </summary>
        private void CommonSettingControl_Load(object sender, EventArgs e)
        {
            elementFontSize.Child = new Control.MsgFontSizeSettingControl();
        }

        /// <summary>
        /// Keeps the lock-minutes box usable only while auto-lock is checked.
        /// </summary>
        private void chkLock_CheckedChanged(object sender, EventArgs e)
        {
            if(this.chkLock.Checked)
            {
                numericUpDownLock.Enabled = true;
            }
            else
            {
                numericUpDownLock.Enabled = false;
            }
        }

        /// <summary>
        /// Keeps the use and don't-use radios opposite and enables the history maximum only while
        /// history is in use.
        /// </summary>
        private void radUseSHistory_CheckedChanged(object sender, EventArgs e)
        {
            this.radDontUseSHistory.Checked = !this.radUseSHistory.Checked;
            this.numericHistoryMax.Enabled = this.radUseSHistory.Checked;
        }

        /// <summary>
        /// Measures each item with a temporary Label's PreferredWidth and keeps the largest, then
        /// adds 30 px. Example: items measuring 60 and 84 give 114. An empty list gives 30. The
        /// label is disposed before returning.
        /// </summary>
        int auto_width(ButtonControl.ComboControl comboBox)
        {
            int tmp_width = 0;
            int my_width = 30;
            Label lbl = new Label();

            foreach (string s in comboBox.ComboItems)
            {
                lbl.Text = s.ToString();

                if (lbl.PreferredWidth > tmp_width)
                {
                    tmp_width = lbl.PreferredWidth;
                }

            }
            lbl.Dispose();
            return tmp_width + my_width;
        }

        /// <summary>
        /// Disposes the designer's component container, then the base control and its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. panelFile (Fill) is added before panelCommon (Top). Docking processes
        /// the last-added control first, so panelCommon takes 427 px and panelFile gets the
        /// remaining 580−427=153. Several texts come from resources here and are set again in
        /// ChangeLangCode.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelCommon = new System.Windows.Forms.Panel();
            this.panel12 = new System.Windows.Forms.Panel();
            this.labelHistoryMax = new System.Windows.Forms.Label();
            this.numericHistoryMax = new System.Windows.Forms.NumericUpDown();
            this.radDontUseSHistory = new CysaRex.ButtonControl.CRadio();
            this.textBoxState = new CysaRex.Item.BorderedTextBox();
            this.radUseSHistory = new CysaRex.ButtonControl.CRadio();
            this.labelState = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDownAbsence = new System.Windows.Forms.NumericUpDown();
            this.labelAbsence = new System.Windows.Forms.Label();
            this.labelSHistory = new System.Windows.Forms.Label();
            this.comboOpenLink = new CysaRex.ButtonControl.ComboControl();
            this.labelUrl = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.chkEmail = new CysaRex.ButtonControl.CCheckBox();
            this.chkHpNo = new CysaRex.ButtonControl.CCheckBox();
            this.chkTelNo = new CysaRex.ButtonControl.CCheckBox();
            this.labelTooltip = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.chkCompNm = new CysaRex.ButtonControl.CCheckBox();
            this.panel10 = new System.Windows.Forms.Panel();
            this.chkUserNm = new CysaRex.ButtonControl.CCheckBox();
            this.chkUserId = new CysaRex.ButtonControl.CCheckBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.radOne = new CysaRex.ButtonControl.CRadio();
            this.radSeparate = new CysaRex.ButtonControl.CRadio();
            this.labelOrgShowType = new System.Windows.Forms.Label();
            this.comboSend = new CysaRex.ButtonControl.ComboControl();
            this.labelSend = new System.Windows.Forms.Label();
            this.comboUserMarking2 = new CysaRex.ButtonControl.ComboControl();
            this.comboUserMarking1 = new CysaRex.ButtonControl.ComboControl();
            this.labelUserMarking = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.flPanelOpt = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkAutoStart = new CysaRex.ButtonControl.CCheckBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.chkAutoLogin = new CysaRex.ButtonControl.CCheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chkAutoAttend = new CysaRex.ButtonControl.CCheckBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.chkDeptCnt = new CysaRex.ButtonControl.CCheckBox();
            this.panelLock = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.chkLock = new CysaRex.ButtonControl.CCheckBox();
            this.numericUpDownLock = new System.Windows.Forms.NumericUpDown();
            this.labelCommon = new System.Windows.Forms.Label();
            this.panelL1 = new System.Windows.Forms.Panel();
            this.panelFile = new System.Windows.Forms.Panel();
            this.elementFontSize = new System.Windows.Forms.Integration.ElementHost();
            this.panel13 = new System.Windows.Forms.Panel();
            this.radCustBlue = new CysaRex.ButtonControl.CRadio();
            this.radCustRed = new CysaRex.ButtonControl.CRadio();
            this.radBlue = new CysaRex.ButtonControl.CRadio();
            this.radOrange = new CysaRex.ButtonControl.CRadio();
            this.radGray = new CysaRex.ButtonControl.CRadio();
            this.radGreen = new CysaRex.ButtonControl.CRadio();
            this.radBrown = new CysaRex.ButtonControl.CRadio();
            this.flpanelBottom = new System.Windows.Forms.FlowLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.labelFile = new System.Windows.Forms.Label();
            this.labelFontSize = new System.Windows.Forms.Label();
            this.panelFT = new System.Windows.Forms.Panel();
            this.panelL2 = new System.Windows.Forms.Panel();
            this.splitC = new System.Windows.Forms.Splitter();
            this.panelCommon.SuspendLayout();
            this.panel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericHistoryMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAbsence)).BeginInit();
            this.panel8.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel7.SuspendLayout();
            this.flPanelOpt.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panelLock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLock)).BeginInit();
            this.panelFile.SuspendLayout();
            this.panel13.SuspendLayout();
            this.flpanelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCommon
            // 
            this.panelCommon.Controls.Add(this.panel12);
            this.panelCommon.Controls.Add(this.panel8);
            this.panelCommon.Controls.Add(this.panel7);
            this.panelCommon.Controls.Add(this.panel5);
            this.panelCommon.Controls.Add(this.flPanelOpt);
            this.panelCommon.Controls.Add(this.labelCommon);
            this.panelCommon.Controls.Add(this.panelL1);
            this.panelCommon.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCommon.Location = new System.Drawing.Point(0, 0);
            this.panelCommon.Name = "panelCommon";
            this.panelCommon.Size = new System.Drawing.Size(680, 427);
            this.panelCommon.TabIndex = 1;
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.labelHistoryMax);
            this.panel12.Controls.Add(this.numericHistoryMax);
            this.panel12.Controls.Add(this.radDontUseSHistory);
            this.panel12.Controls.Add(this.textBoxState);
            this.panel12.Controls.Add(this.radUseSHistory);
            this.panel12.Controls.Add(this.labelState);
            this.panel12.Controls.Add(this.label1);
            this.panel12.Controls.Add(this.numericUpDownAbsence);
            this.panel12.Controls.Add(this.labelAbsence);
            this.panel12.Controls.Add(this.labelSHistory);
            this.panel12.Controls.Add(this.comboOpenLink);
            this.panel12.Controls.Add(this.labelUrl);
            this.panel12.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel12.Location = new System.Drawing.Point(142, 273);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(538, 154);
            this.panel12.TabIndex = 13;
            // 
            // labelHistoryMax
            // 
            this.labelHistoryMax.AutoSize = true;
            this.labelHistoryMax.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelHistoryMax.Location = new System.Drawing.Point(221, 122);
            this.labelHistoryMax.Name = "labelHistoryMax";
            this.labelHistoryMax.Size = new System.Drawing.Size(150, 12);
            this.labelHistoryMax.TabIndex = 11;
            this.labelHistoryMax.Text = Properties.Resources.CommonSettingCtrl_MaximumSearchList;
            // 
            // numericHistoryMax
            // 
            this.numericHistoryMax.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.numericHistoryMax.Location = new System.Drawing.Point(381, 118);
            this.numericHistoryMax.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericHistoryMax.Minimum = new decimal(new int[] { 3, 0, 0, 0 });
            this.numericHistoryMax.Name = "numericHistoryMax";
            this.numericHistoryMax.Size = new System.Drawing.Size(47, 21);
            this.numericHistoryMax.TabIndex = 10;
            this.numericHistoryMax.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // radDontUseSHistory
            // 
            this.radDontUseSHistory.Appearance = System.Windows.Forms.Appearance.Button;
            this.radDontUseSHistory.AutoSize = true;
            this.radDontUseSHistory.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radDontUseSHistory.Checked = true;
            this.radDontUseSHistory.FlatAppearance.BorderSize = 0;
            this.radDontUseSHistory.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radDontUseSHistory.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.radDontUseSHistory.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.radDontUseSHistory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radDontUseSHistory.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.radDontUseSHistory.IsNotTheme = false;
            this.radDontUseSHistory.Location = new System.Drawing.Point(337, 90);
            this.radDontUseSHistory.MaximumSize = new System.Drawing.Size(0, 22);
            this.radDontUseSHistory.MinimumSize = new System.Drawing.Size(0, 22);
            this.radDontUseSHistory.Name = "radDontUseSHistory";
            this.radDontUseSHistory.Size = new System.Drawing.Size(67, 22);
            this.radDontUseSHistory.TabIndex = 9;
            this.radDontUseSHistory.TabStop = true;
            this.radDontUseSHistory.Text = "    " + Properties.Resources.CommonSettingCtrl_Unuse;
            this.radDontUseSHistory.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.radDontUseSHistory.UriCheckImg = null;
            this.radDontUseSHistory.UriNoneImg = null;
            this.radDontUseSHistory.UseVisualStyleBackColor = true;
            // 
            // textBoxState
            // 
            this.textBoxState.BackColor = System.Drawing.Color.White;
            this.textBoxState.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.textBoxState.Location = new System.Drawing.Point(223, 64);
            this.textBoxState.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxState.MinimumSize = new System.Drawing.Size(100, 16);
            this.textBoxState.Name = "textBoxState";
            this.textBoxState.Size = new System.Drawing.Size(264, 19);
            this.textBoxState.TabIndex = 0;
            // 
            // radUseSHistory
            // 
            this.radUseSHistory.Appearance = System.Windows.Forms.Appearance.Button;
            this.radUseSHistory.AutoSize = true;
            this.radUseSHistory.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radUseSHistory.Checked = true;
            this.radUseSHistory.FlatAppearance.BorderSize = 0;
            this.radUseSHistory.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radUseSHistory.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.radUseSHistory.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.radUseSHistory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radUseSHistory.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.radUseSHistory.IsNotTheme = false;
            this.radUseSHistory.Location = new System.Drawing.Point(223, 90);
            this.radUseSHistory.MaximumSize = new System.Drawing.Size(0, 22);
            this.radUseSHistory.MinimumSize = new System.Drawing.Size(0, 22);
            this.radUseSHistory.Name = "radUseSHistory";
            this.radUseSHistory.Size = new System.Drawing.Size(55, 22);
            this.radUseSHistory.TabIndex = 8;
            this.radUseSHistory.TabStop = true;
            this.radUseSHistory.Text = "    " + Properties.Resources.CommonSettingCtrl_Use;
            this.radUseSHistory.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.radUseSHistory.UriCheckImg = null;
            this.radUseSHistory.UriNoneImg = null;
            this.radUseSHistory.UseVisualStyleBackColor = true;
            this.radUseSHistory.CheckedChanged += new System.EventHandler(this.radUseSHistory_CheckedChanged);
            // 
            // labelState
            // 
            this.labelState.AutoSize = true;
            this.labelState.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelState.Location = new System.Drawing.Point(3, 68);
            this.labelState.Name = "labelState";
            this.labelState.Size = new System.Drawing.Size(75, 12);
            this.labelState.TabIndex = 8;
            this.labelState.Text = Properties.Resources.CommonSettingCtrl_StateMsg;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label1.Location = new System.Drawing.Point(271, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(18, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = Properties.Resources.CommonSettingCtrl_Minute;
            // 
            // numericUpDownAbsence
            // 
            this.numericUpDownAbsence.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.numericUpDownAbsence.Location = new System.Drawing.Point(223, 35);
            this.numericUpDownAbsence.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownAbsence.Name = "numericUpDownAbsence";
            this.numericUpDownAbsence.Size = new System.Drawing.Size(47, 21);
            this.numericUpDownAbsence.TabIndex = 6;
            this.numericUpDownAbsence.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // labelAbsence
            // 
            this.labelAbsence.AutoSize = true;
            this.labelAbsence.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelAbsence.Location = new System.Drawing.Point(3, 41);
            this.labelAbsence.Name = "labelAbsence";
            this.labelAbsence.Size = new System.Drawing.Size(119, 12);
            this.labelAbsence.TabIndex = 7;
            this.labelAbsence.Text = Properties.Resources.CommonSettingCtrl_SetDisplayAbsence;
            // 
            // labelSHistory
            // 
            this.labelSHistory.AutoSize = true;
            this.labelSHistory.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelSHistory.Location = new System.Drawing.Point(3, 95);
            this.labelSHistory.Name = "labelSHistory";
            this.labelSHistory.Size = new System.Drawing.Size(93, 12);
            this.labelSHistory.TabIndex = 9;
            this.labelSHistory.Text = Properties.Resources.CommonSettingCtrl_EnableRecentList;
            // 
            // comboOpenLink
            // 
            this.comboOpenLink.BackColor = System.Drawing.Color.White;
            this.comboOpenLink.ComboItems.Add(Properties.Resources.CommonSettingCtrl_ComboItem_OpenBaseBrowser);
            this.comboOpenLink.ComboItems.Add(Properties.Resources.CommonSettingCtrl_ComboItem_OpenIE);
            this.comboOpenLink.Location = new System.Drawing.Point(223, 8);
            this.comboOpenLink.Name = "comboOpenLink";
            this.comboOpenLink.SelectIndex = 1;
            this.comboOpenLink.Size = new System.Drawing.Size(264, 20);
            this.comboOpenLink.TabIndex = 4;
            // 
            // labelUrl
            // 
            this.labelUrl.AutoSize = true;
            this.labelUrl.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelUrl.Location = new System.Drawing.Point(3, 16);
            this.labelUrl.Name = "labelUrl";
            this.labelUrl.Size = new System.Drawing.Size(88, 12);
            this.labelUrl.TabIndex = 3;
            this.labelUrl.Text = Properties.Resources.CommonSettingCtrl_OpenUrlLink;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.panel11);
            this.panel8.Controls.Add(this.labelTooltip);
            this.panel8.Controls.Add(this.panel9);
            this.panel8.Controls.Add(this.panel10);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel8.Location = new System.Drawing.Point(142, 202);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(538, 71);
            this.panel8.TabIndex = 12;
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.chkEmail);
            this.panel11.Controls.Add(this.chkHpNo);
            this.panel11.Controls.Add(this.chkTelNo);
            this.panel11.Location = new System.Drawing.Point(223, 49);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(298, 22);
            this.panel11.TabIndex = 15;
            // 
            // chkEmail
            // 
            this.chkEmail.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkEmail.AutoSize = true;
            this.chkEmail.FlatAppearance.BorderSize = 0;
            this.chkEmail.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.chkEmail.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.chkEmail.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.chkEmail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkEmail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkEmail.IsLogin = false;
            this.chkEmail.Location = new System.Drawing.Point(224, 0);
            this.chkEmail.Margin = new System.Windows.Forms.Padding(0);
            this.chkEmail.Name = "chkEmail";
            this.chkEmail.Size = new System.Drawing.Size(69, 22);
            this.chkEmail.TabIndex = 7;
            this.chkEmail.Text = "    E-Mail";
            this.chkEmail.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.chkEmail.UseVisualStyleBackColor = true;
            // 
            // chkHpNo
            // 
            this.chkHpNo.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkHpNo.AutoSize = true;
            this.chkHpNo.FlatAppearance.BorderSize = 0;
            this.chkHpNo.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.chkHpNo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.chkHpNo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.chkHpNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkHpNo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkHpNo.IsLogin = false;
            this.chkHpNo.Location = new System.Drawing.Point(114, 0);
            this.chkHpNo.Margin = new System.Windows.Forms.Padding(0);
            this.chkHpNo.Name = "chkHpNo";
            this.chkHpNo.Size = new System.Drawing.Size(91, 22);
            this.chkHpNo.TabIndex = 6;
            this.chkHpNo.Text = "    " + Properties.Resources.CommonSettingCtrl_ChkHpNo;
            this.chkHpNo.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.chkHpNo.UseVisualStyleBackColor = true;
            // 
            // chkTelNo
            // 
            this.chkTelNo.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkTelNo.AutoSize = true;
            this.chkTelNo.FlatAppearance.BorderSize = 0;
            this.chkTelNo.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.chkTelNo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.chkTelNo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.chkTelNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkTelNo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkTelNo.IsLogin = false;
            this.chkTelNo.Location = new System.Drawing.Point(0, 0);
            this.chkTelNo.Margin = new System.Windows.Forms.Padding(0);
            this.chkTelNo.Name = "chkTelNo";
            this.chkTelNo.Size = new System.Drawing.Size(79, 22);
            this.chkTelNo.TabIndex = 5;
            this.chkTelNo.Text = "    " + Properties.Resources.CommonSettingCtrl_ChkTelNo;
            this.chkTelNo.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.chkTelNo.UseVisualStyleBackColor = true;
            // 
            // labelTooltip
            // 
            this.labelTooltip.AutoSize = true;
            this.labelTooltip.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelTooltip.Location = new System.Drawing.Point(3, 7);
            this.labelTooltip.Name = "labelTooltip";
            this.labelTooltip.Size = new System.Drawing.Size(62, 12);
            this.labelTooltip.TabIndex = 4;
            this.labelTooltip.Text = Properties.Resources.CommonSettingCtrl_ShowTooltip;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.chkCompNm);
            this.panel9.Location = new System.Drawing.Point(223, 1);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(298, 22);
            this.panel9.TabIndex = 13;
            // 
            // chkCompNm
            // 
            this.chkCompNm.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkCompNm.AutoSize = true;
            this.chkCompNm.FlatAppearance.BorderSize = 0;
            this.chkCompNm.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.chkCompNm.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.chkCompNm.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.chkCompNm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkCompNm.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkCompNm.IsLogin = false;
            this.chkCompNm.Location = new System.Drawing.Point(0, 0);
            this.chkCompNm.Margin = new System.Windows.Forms.Padding(0);
            this.chkCompNm.Name = "chkCompNm";
            this.chkCompNm.Size = new System.Drawing.Size(67, 22);
            this.chkCompNm.TabIndex = 5;
            this.chkCompNm.Text = Properties.Resources.CommonSettingCtrl_ChkCompanyName;
            this.chkCompNm.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.chkCompNm.UseVisualStyleBackColor = true;
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.chkUserNm);
            this.panel10.Controls.Add(this.chkUserId);
            this.panel10.Location = new System.Drawing.Point(223, 25);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(298, 22);
            this.panel10.TabIndex = 14;
            // 
            // chkUserNm
            // 
            this.chkUserNm.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkUserNm.AutoSize = true;
            this.chkUserNm.FlatAppearance.BorderSize = 0;
            this.chkUserNm.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.chkUserNm.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.chkUserNm.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.chkUserNm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkUserNm.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkUserNm.IsLogin = false;
            this.chkUserNm.Location = new System.Drawing.Point(114, 0);
            this.chkUserNm.Margin = new System.Windows.Forms.Padding(0);
            this.chkUserNm.Name = "chkUserNm";
            this.chkUserNm.Size = new System.Drawing.Size(55, 22);
            this.chkUserNm.TabIndex = 6;
            this.chkUserNm.Text = Properties.Resources.CommonSettingCtrl_ChkName;
            this.chkUserNm.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.chkUserNm.UseVisualStyleBackColor = true;
            // 
            // chkUserId
            // 
            this.chkUserId.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkUserId.AutoSize = true;
            this.chkUserId.FlatAppearance.BorderSize = 0;
            this.chkUserId.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.chkUserId.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.chkUserId.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.chkUserId.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkUserId.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkUserId.IsLogin = false;
            this.chkUserId.Location = new System.Drawing.Point(0, 0);
            this.chkUserId.Margin = new System.Windows.Forms.Padding(0);
            this.chkUserId.Name = "chkUserId";
            this.chkUserId.Size = new System.Drawing.Size(67, 22);
            this.chkUserId.TabIndex = 5;
            this.chkUserId.Text = Properties.Resources.CommonSettingCtrl_ChkID;
            this.chkUserId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.chkUserId.UseVisualStyleBackColor = true;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.radOne);
            this.panel7.Controls.Add(this.radSeparate);
            this.panel7.Controls.Add(this.labelOrgShowType);
            this.panel7.Controls.Add(this.comboSend);
            this.panel7.Controls.Add(this.labelSend);
            this.panel7.Controls.Add(this.comboUserMarking2);
            this.panel7.Controls.Add(this.comboUserMarking1);
            this.panel7.Controls.Add(this.labelUserMarking);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(142, 127);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(538, 75);
            this.panel7.TabIndex = 11;
            // 
            // radOne
            // 
            this.radOne.Appearance = System.Windows.Forms.Appearance.Button;
            this.radOne.AutoSize = true;
            this.radOne.BackColor = System.Drawing.Color.Transparent;
            this.radOne.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radOne.FlatAppearance.BorderSize = 0;
            this.radOne.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radOne.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.radOne.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.radOne.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radOne.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.radOne.IsNotTheme = false;
            this.radOne.Location = new System.Drawing.Point(370, -1);
            this.radOne.Name = "radOne";
            this.radOne.Size = new System.Drawing.Size(95, 22);
            this.radOne.TabIndex = 10;
            this.radOne.Text = Properties.Resources.CommonSettingCtrl_OrgShowType_One;
            this.radOne.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.radOne.UriCheckImg = null;
            this.radOne.UriNoneImg = null;
            this.radOne.UseVisualStyleBackColor = true;
            // 
            // radSeparate
            // 
            this.radSeparate.Appearance = System.Windows.Forms.Appearance.Button;
            this.radSeparate.AutoSize = true;
            this.radSeparate.BackColor = System.Drawing.Color.Transparent;
            this.radSeparate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radSeparate.Checked = true;
            this.radSeparate.FlatAppearance.BorderSize = 0;
            this.radSeparate.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radSeparate.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.radSeparate.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.radSeparate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radSeparate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.radSeparate.IsNotTheme = false;
            this.radSeparate.Location = new System.Drawing.Point(223, -1);
            this.radSeparate.Name = "radSeparate";
            this.radSeparate.Size = new System.Drawing.Size(95, 22);
            this.radSeparate.TabIndex = 9;
            this.radSeparate.TabStop = true;
            this.radSeparate.Text = Properties.Resources.CommonSettingCtrl_OrgShowType_Separate;
            this.radSeparate.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.radSeparate.UriCheckImg = null;
            this.radSeparate.UriNoneImg = null;
            this.radSeparate.UseVisualStyleBackColor = true;
            // 
            // labelOrgShowType
            // 
            this.labelOrgShowType.AutoSize = true;
            this.labelOrgShowType.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelOrgShowType.Location = new System.Drawing.Point(3, 6);
            this.labelOrgShowType.Name = "labelOrgShowType";
            this.labelOrgShowType.Size = new System.Drawing.Size(126, 12);
            this.labelOrgShowType.TabIndex = 8;
            this.labelOrgShowType.Text = Properties.Resources.CommonSettingCtrl_OrgShowType;
            // 
            // comboSend
            // 
            this.comboSend.BackColor = System.Drawing.Color.White;
            this.comboSend.ComboItems.Add(Properties.Resources.CommonSettingCtrl_ComboItem_SendMsg);
            this.comboSend.ComboItems.Add(Properties.Resources.CommonSettingCtrl_ComboItem_Say);
            this.comboSend.Location = new System.Drawing.Point(223, 50);
            this.comboSend.Name = "comboSend";
            this.comboSend.SelectIndex = 1;
            this.comboSend.Size = new System.Drawing.Size(132, 20);
            this.comboSend.TabIndex = 7;
            // 
            // labelSend
            // 
            this.labelSend.AutoSize = true;
            this.labelSend.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelSend.Location = new System.Drawing.Point(3, 55);
            this.labelSend.Name = "labelSend";
            this.labelSend.Size = new System.Drawing.Size(119, 12);
            this.labelSend.TabIndex = 6;
            this.labelSend.Text = Properties.Resources.CommonSettingCtrl_WhenUserDoubleClick;
            // 
            // comboUserMarking2
            // 
            this.comboUserMarking2.BackColor = System.Drawing.Color.White;
            this.comboUserMarking2.ComboItems.Add(Properties.Resources.CommonSettingCtrl_ComboItem_Name);
            this.comboUserMarking2.ComboItems.Add(Properties.Resources.CommonSettingCtrl_ComboItem_Name_Role);
            this.comboUserMarking2.Location = new System.Drawing.Point(370, 24);
            this.comboUserMarking2.Name = "comboUserMarking2";
            this.comboUserMarking2.SelectIndex = 1;
            this.comboUserMarking2.Size = new System.Drawing.Size(117, 20);
            this.comboUserMarking2.TabIndex = 5;
            // 
            // comboUserMarking1
            // 
            this.comboUserMarking1.BackColor = System.Drawing.Color.White;
            this.comboUserMarking1.ComboItems.Add(Properties.Resources.CommonSettingCtrl_ComboItem_ID);
            this.comboUserMarking1.ComboItems.Add(Properties.Resources.CommonSettingCtrl_ComboItem_Duty);
            this.comboUserMarking1.ComboItems.Add(Properties.Resources.CommonSettingCtrl_ComboItem_Position);
            this.comboUserMarking1.ComboItems.Add(Properties.Resources.CommonSettingCtrl_ComboItem_None);
            this.comboUserMarking1.Location = new System.Drawing.Point(223, 24);
            this.comboUserMarking1.Name = "comboUserMarking1";
            this.comboUserMarking1.SelectIndex = 1;
            this.comboUserMarking1.Size = new System.Drawing.Size(132, 20);
            this.comboUserMarking1.TabIndex = 4;
            // 
            // labelUserMarking
            // 
            this.labelUserMarking.AutoSize = true;
            this.labelUserMarking.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelUserMarking.Location = new System.Drawing.Point(3, 29);
            this.labelUserMarking.Name = "labelUserMarking";
            this.labelUserMarking.Size = new System.Drawing.Size(93, 12);
            this.labelUserMarking.TabIndex = 3;
            this.labelUserMarking.Text = Properties.Resources.CommonSettingCtrl_ViewType;
            // 
            // panel5
            // 
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Enabled = false;
            this.panel5.Location = new System.Drawing.Point(142, 117);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(538, 10);
            this.panel5.TabIndex = 10;
            this.panel5.Visible = false;
            // 
            // flPanelOpt
            // 
            this.flPanelOpt.Controls.Add(this.panel1);
            this.flPanelOpt.Controls.Add(this.panel4);
            this.flPanelOpt.Controls.Add(this.panel2);
            this.flPanelOpt.Controls.Add(this.panel6);
            this.flPanelOpt.Controls.Add(this.panelLock);
            this.flPanelOpt.Dock = System.Windows.Forms.DockStyle.Top;
            this.flPanelOpt.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flPanelOpt.Location = new System.Drawing.Point(142, 0);
            this.flPanelOpt.Name = "flPanelOpt";
            this.flPanelOpt.Size = new System.Drawing.Size(538, 117);
            this.flPanelOpt.TabIndex = 14;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkAutoStart);
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(532, 22);
            this.panel1.TabIndex = 5;
            // 
            // chkAutoStart
            // 
            this.chkAutoStart.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkAutoStart.AutoSize = true;
            this.chkAutoStart.FlatAppearance.BorderSize = 0;
            this.chkAutoStart.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.chkAutoStart.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.chkAutoStart.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.chkAutoStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkAutoStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkAutoStart.IsLogin = false;
            this.chkAutoStart.Location = new System.Drawing.Point(0, 0);
            this.chkAutoStart.Margin = new System.Windows.Forms.Padding(0);
            this.chkAutoStart.Name = "chkAutoStart";
            this.chkAutoStart.Size = new System.Drawing.Size(163, 22);
            this.chkAutoStart.TabIndex = 5;
            this.chkAutoStart.Text = Properties.Resources.CommonSettingCtrl_ChkAutoStart;
            this.chkAutoStart.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.chkAutoStart.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.chkAutoLogin);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(3, 31);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(532, 22);
            this.panel4.TabIndex = 7;
            // 
            // chkAutoLogin
            // 
            this.chkAutoLogin.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkAutoLogin.AutoSize = true;
            this.chkAutoLogin.FlatAppearance.BorderSize = 0;
            this.chkAutoLogin.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.chkAutoLogin.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.chkAutoLogin.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.chkAutoLogin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkAutoLogin.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkAutoLogin.IsLogin = false;
            this.chkAutoLogin.Location = new System.Drawing.Point(0, 0);
            this.chkAutoLogin.Margin = new System.Windows.Forms.Padding(0);
            this.chkAutoLogin.Name = "chkAutoLogin";
            this.chkAutoLogin.Size = new System.Drawing.Size(175, 22);
            this.chkAutoLogin.TabIndex = 5;
            this.chkAutoLogin.Text = Properties.Resources.CommonSettingCtrl_ChkAutoLogin;
            this.chkAutoLogin.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.chkAutoLogin.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.chkAutoAttend);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 59);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(532, 22);
            this.panel2.TabIndex = 6;
            this.panel2.Visible = false;
            // 
            // chkAutoAttend
            // 
            this.chkAutoAttend.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkAutoAttend.AutoSize = true;
            this.chkAutoAttend.FlatAppearance.BorderSize = 0;
            this.chkAutoAttend.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.chkAutoAttend.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.chkAutoAttend.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.chkAutoAttend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkAutoAttend.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.chkAutoAttend.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkAutoAttend.IsLogin = false;
            this.chkAutoAttend.Location = new System.Drawing.Point(0, 0);
            this.chkAutoAttend.Margin = new System.Windows.Forms.Padding(0);
            this.chkAutoAttend.Name = "chkAutoAttend";
            this.chkAutoAttend.Size = new System.Drawing.Size(163, 22);
            this.chkAutoAttend.TabIndex = 0;
            this.chkAutoAttend.Text = Properties.Resources.CommonSettingCtrl_ChkAutoAttend;
            this.chkAutoAttend.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.chkAutoAttend.UseVisualStyleBackColor = true;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.chkDeptCnt);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(3, 87);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(532, 22);
            this.panel6.TabIndex = 9;
            this.panel6.Visible = false;
            // 
            // chkDeptCnt
            // 
            this.chkDeptCnt.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkDeptCnt.AutoSize = true;
            this.chkDeptCnt.FlatAppearance.BorderSize = 0;
            this.chkDeptCnt.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.chkDeptCnt.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.chkDeptCnt.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.chkDeptCnt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkDeptCnt.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkDeptCnt.IsLogin = false;
            this.chkDeptCnt.Location = new System.Drawing.Point(0, 0);
            this.chkDeptCnt.Margin = new System.Windows.Forms.Padding(0);
            this.chkDeptCnt.Name = "chkDeptCnt";
            this.chkDeptCnt.Size = new System.Drawing.Size(151, 22);
            this.chkDeptCnt.TabIndex = 5;
            this.chkDeptCnt.Text = Properties.Resources.CommonSettingCtrl_ChkDeptCnt;
            this.chkDeptCnt.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.chkDeptCnt.UseVisualStyleBackColor = true;
            this.chkDeptCnt.Visible = false;
            // 
            // panelLock
            // 
            this.panelLock.Controls.Add(this.label2);
            this.panelLock.Controls.Add(this.chkLock);
            this.panelLock.Controls.Add(this.numericUpDownLock);
            this.panelLock.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLock.Location = new System.Drawing.Point(541, 3);
            this.panelLock.MinimumSize = new System.Drawing.Size(100, 0);
            this.panelLock.Name = "panelLock";
            this.panelLock.Size = new System.Drawing.Size(100, 22);
            this.panelLock.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label2.Location = new System.Drawing.Point(270, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(18, 12);
            this.label2.TabIndex = 11;
            this.label2.Text = Properties.Resources.CommonSettingCtrl_Minute;
            // 
            // chkLock
            // 
            this.chkLock.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkLock.AutoSize = true;
            this.chkLock.FlatAppearance.BorderSize = 0;
            this.chkLock.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.chkLock.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.chkLock.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.chkLock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkLock.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.chkLock.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkLock.IsLogin = false;
            this.chkLock.Location = new System.Drawing.Point(0, 0);
            this.chkLock.Margin = new System.Windows.Forms.Padding(0);
            this.chkLock.Name = "chkLock";
            this.chkLock.Size = new System.Drawing.Size(203, 22);
            this.chkLock.TabIndex = 6;
            this.chkLock.Text = Properties.Resources.MsgLock_AutoLock;
            this.chkLock.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.chkLock.UseVisualStyleBackColor = true;
            this.chkLock.CheckedChanged += new System.EventHandler(this.chkLock_CheckedChanged);
            // 
            // numericUpDownLock
            // 
            this.numericUpDownLock.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.numericUpDownLock.Location = new System.Drawing.Point(222, 0);
            this.numericUpDownLock.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownLock.Name = "numericUpDownLock";
            this.numericUpDownLock.Size = new System.Drawing.Size(47, 21);
            this.numericUpDownLock.TabIndex = 10;
            this.numericUpDownLock.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // labelCommon
            // 
            this.labelCommon.AutoEllipsis = true;
            this.labelCommon.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelCommon.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelCommon.Location = new System.Drawing.Point(45, 0);
            this.labelCommon.MinimumSize = new System.Drawing.Size(67, 18);
            this.labelCommon.Name = "labelCommon";
            this.labelCommon.Padding = new System.Windows.Forms.Padding(0, 6, 10, 0);
            this.labelCommon.Size = new System.Drawing.Size(97, 427);
            this.labelCommon.TabIndex = 2;
            this.labelCommon.Text = Properties.Resources.PostMsg_Type_General;
            this.labelCommon.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panelL1
            // 
            this.panelL1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelL1.Enabled = false;
            this.panelL1.Location = new System.Drawing.Point(0, 0);
            this.panelL1.Name = "panelL1";
            this.panelL1.Size = new System.Drawing.Size(45, 427);
            this.panelL1.TabIndex = 1;
            this.panelL1.Visible = false;
            // 
            // panelFile
            // 
            this.panelFile.Controls.Add(this.elementFontSize);
            this.panelFile.Controls.Add(this.panel13);
            this.panelFile.Controls.Add(this.flpanelBottom);
            this.panelFile.Controls.Add(this.panelFT);
            this.panelFile.Controls.Add(this.panelL2);
            this.panelFile.Controls.Add(this.splitC);
            this.panelFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFile.Location = new System.Drawing.Point(0, 427);
            this.panelFile.Name = "panelFile";
            this.panelFile.Size = new System.Drawing.Size(680, 153);
            this.panelFile.TabIndex = 2;
            // 
            // elementFontSize
            // 
            this.elementFontSize.Dock = System.Windows.Forms.DockStyle.Top;
            this.elementFontSize.Location = new System.Drawing.Point(293, 39);
            this.elementFontSize.MaximumSize = new System.Drawing.Size(180, 50);
            this.elementFontSize.Name = "elementFontSize";
            this.elementFontSize.Size = new System.Drawing.Size(180, 40);
            this.elementFontSize.TabIndex = 21;
            this.elementFontSize.TabStop = false;
            this.elementFontSize.Text = "elementHost1";
            this.elementFontSize.Child = null;
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.radCustBlue);
            this.panel13.Controls.Add(this.radCustRed);
            this.panel13.Controls.Add(this.radBlue);
            this.panel13.Controls.Add(this.radOrange);
            this.panel13.Controls.Add(this.radGray);
            this.panel13.Controls.Add(this.radGreen);
            this.panel13.Controls.Add(this.radBrown);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel13.Location = new System.Drawing.Point(293, 18);
            this.panel13.Name = "panel13";
            this.panel13.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.panel13.Size = new System.Drawing.Size(387, 21);
            this.panel13.TabIndex = 20;
            // 
            // radCustBlue
            // 
            this.radCustBlue.Appearance = System.Windows.Forms.Appearance.Button;
            this.radCustBlue.AutoSize = true;
            this.radCustBlue.BackColor = System.Drawing.Color.Transparent;
            this.radCustBlue.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radCustBlue.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radCustBlue.Checked = true;
            this.radCustBlue.Dock = System.Windows.Forms.DockStyle.Left;
            this.radCustBlue.FlatAppearance.BorderSize = 0;
            this.radCustBlue.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radCustBlue.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.radCustBlue.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.radCustBlue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radCustBlue.ForeColor = System.Drawing.Color.White;
            this.radCustBlue.ImageIndex = 1;
            this.radCustBlue.IsNotTheme = true;
            this.radCustBlue.Location = new System.Drawing.Point(107, 0);
            this.radCustBlue.MaximumSize = new System.Drawing.Size(17, 17);
            this.radCustBlue.MinimumSize = new System.Drawing.Size(17, 17);
            this.radCustBlue.Name = "radCustBlue";
            this.radCustBlue.Size = new System.Drawing.Size(17, 17);
            this.radCustBlue.TabIndex = 21;
            this.radCustBlue.TabStop = true;
            this.radCustBlue.Tag = "cust_blue";
            this.radCustBlue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radCustBlue.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radCustBlue.UriCheckImg = "Resources\\Img\\Common\\skin_blue_cust1_chk.png";
            this.radCustBlue.UriNoneImg = "Resources\\Img\\Common\\skin_blue_cust1.png";
            this.radCustBlue.UseVisualStyleBackColor = false;
            this.radCustBlue.MouseDown += new System.Windows.Forms.MouseEventHandler(this.radBlue_MouseDown);
            // 
            // radCustRed
            // 
            this.radCustRed.Appearance = System.Windows.Forms.Appearance.Button;
            this.radCustRed.AutoSize = true;
            this.radCustRed.BackColor = System.Drawing.Color.Transparent;
            this.radCustRed.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radCustRed.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radCustRed.Checked = true;
            this.radCustRed.Dock = System.Windows.Forms.DockStyle.Left;
            this.radCustRed.FlatAppearance.BorderSize = 0;
            this.radCustRed.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radCustRed.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.radCustRed.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.radCustRed.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radCustRed.ForeColor = System.Drawing.Color.White;
            this.radCustRed.ImageIndex = 1;
            this.radCustRed.IsNotTheme = true;
            this.radCustRed.Location = new System.Drawing.Point(90, 0);
            this.radCustRed.MaximumSize = new System.Drawing.Size(17, 17);
            this.radCustRed.MinimumSize = new System.Drawing.Size(17, 17);
            this.radCustRed.Name = "radCustRed";
            this.radCustRed.Size = new System.Drawing.Size(17, 17);
            this.radCustRed.TabIndex = 20;
            this.radCustRed.TabStop = true;
            this.radCustRed.Tag = "cust_red";
            this.radCustRed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radCustRed.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radCustRed.UriCheckImg = "Resources\\Img\\Common\\skin_red_cust1_chk.png";
            this.radCustRed.UriNoneImg = "Resources\\Img\\Common\\skin_red_cust1.png";
            this.radCustRed.UseVisualStyleBackColor = false;
            this.radCustRed.MouseDown += new System.Windows.Forms.MouseEventHandler(this.radBlue_MouseDown);
            // 
            // radBlue
            // 
            this.radBlue.Appearance = System.Windows.Forms.Appearance.Button;
            this.radBlue.AutoSize = true;
            this.radBlue.BackColor = System.Drawing.Color.Transparent;
            this.radBlue.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radBlue.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radBlue.Checked = true;
            this.radBlue.Dock = System.Windows.Forms.DockStyle.Left;
            this.radBlue.FlatAppearance.BorderSize = 0;
            this.radBlue.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radBlue.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.radBlue.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.radBlue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radBlue.ForeColor = System.Drawing.Color.White;
            this.radBlue.ImageIndex = 1;
            this.radBlue.IsNotTheme = true;
            this.radBlue.Location = new System.Drawing.Point(73, 0);
            this.radBlue.MaximumSize = new System.Drawing.Size(17, 17);
            this.radBlue.MinimumSize = new System.Drawing.Size(17, 17);
            this.radBlue.Name = "radBlue";
            this.radBlue.Size = new System.Drawing.Size(17, 17);
            this.radBlue.TabIndex = 16;
            this.radBlue.TabStop = true;
            this.radBlue.Tag = "blue";
            this.radBlue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radBlue.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radBlue.UriCheckImg = "Resources\\Img\\Common\\skin_blue_chk.png";
            this.radBlue.UriNoneImg = "Resources\\Img\\Common\\skin_blue.png";
            this.radBlue.UseVisualStyleBackColor = false;
            this.radBlue.MouseDown += new System.Windows.Forms.MouseEventHandler(this.radBlue_MouseDown);
            // 
            // radOrange
            // 
            this.radOrange.Appearance = System.Windows.Forms.Appearance.Button;
            this.radOrange.AutoSize = true;
            this.radOrange.BackColor = System.Drawing.Color.Transparent;
            this.radOrange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.radOrange.Dock = System.Windows.Forms.DockStyle.Left;
            this.radOrange.FlatAppearance.BorderSize = 0;
            this.radOrange.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radOrange.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.radOrange.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.radOrange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radOrange.ForeColor = System.Drawing.Color.White;
            this.radOrange.ImageIndex = 0;
            this.radOrange.IsNotTheme = true;
            this.radOrange.Location = new System.Drawing.Point(56, 0);
            this.radOrange.MaximumSize = new System.Drawing.Size(17, 17);
            this.radOrange.MinimumSize = new System.Drawing.Size(17, 17);
            this.radOrange.Name = "radOrange";
            this.radOrange.Size = new System.Drawing.Size(17, 17);
            this.radOrange.TabIndex = 19;
            this.radOrange.Tag = "orange";
            this.radOrange.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radOrange.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radOrange.UriCheckImg = "Resources\\Img\\Common\\skin_orange_chk.png";
            this.radOrange.UriNoneImg = "Resources\\Img\\Common\\skin_orange.png";
            this.radOrange.UseVisualStyleBackColor = false;
            this.radOrange.MouseDown += new System.Windows.Forms.MouseEventHandler(this.radBlue_MouseDown);
            // 
            // radGray
            // 
            this.radGray.Appearance = System.Windows.Forms.Appearance.Button;
            this.radGray.AutoSize = true;
            this.radGray.BackColor = System.Drawing.Color.Transparent;
            this.radGray.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radGray.Dock = System.Windows.Forms.DockStyle.Left;
            this.radGray.FlatAppearance.BorderSize = 0;
            this.radGray.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radGray.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.radGray.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.radGray.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radGray.ForeColor = System.Drawing.Color.White;
            this.radGray.ImageIndex = 0;
            this.radGray.IsNotTheme = true;
            this.radGray.Location = new System.Drawing.Point(39, 0);
            this.radGray.MaximumSize = new System.Drawing.Size(17, 17);
            this.radGray.MinimumSize = new System.Drawing.Size(17, 17);
            this.radGray.Name = "radGray";
            this.radGray.Size = new System.Drawing.Size(17, 17);
            this.radGray.TabIndex = 15;
            this.radGray.Tag = "gray";
            this.radGray.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radGray.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radGray.UriCheckImg = "Resources\\Img\\Common\\skin_gray_chk.png";
            this.radGray.UriNoneImg = "Resources\\Img\\Common\\skin_gray.png";
            this.radGray.UseVisualStyleBackColor = false;
            this.radGray.MouseDown += new System.Windows.Forms.MouseEventHandler(this.radBlue_MouseDown);
            // 
            // radGreen
            // 
            this.radGreen.Appearance = System.Windows.Forms.Appearance.Button;
            this.radGreen.AutoSize = true;
            this.radGreen.BackColor = System.Drawing.Color.Transparent;
            this.radGreen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radGreen.Dock = System.Windows.Forms.DockStyle.Left;
            this.radGreen.FlatAppearance.BorderSize = 0;
            this.radGreen.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radGreen.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.radGreen.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.radGreen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radGreen.ForeColor = System.Drawing.Color.White;
            this.radGreen.ImageIndex = 0;
            this.radGreen.IsNotTheme = true;
            this.radGreen.Location = new System.Drawing.Point(22, 0);
            this.radGreen.MaximumSize = new System.Drawing.Size(17, 17);
            this.radGreen.MinimumSize = new System.Drawing.Size(17, 17);
            this.radGreen.Name = "radGreen";
            this.radGreen.Size = new System.Drawing.Size(17, 17);
            this.radGreen.TabIndex = 18;
            this.radGreen.Tag = "green";
            this.radGreen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radGreen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radGreen.UriCheckImg = "Resources\\Img\\Common\\skin_green_chk.png";
            this.radGreen.UriNoneImg = "Resources\\Img\\Common\\skin_green.png";
            this.radGreen.UseVisualStyleBackColor = false;
            this.radGreen.MouseDown += new System.Windows.Forms.MouseEventHandler(this.radBlue_MouseDown);
            // 
            // radBrown
            // 
            this.radBrown.Appearance = System.Windows.Forms.Appearance.Button;
            this.radBrown.AutoSize = true;
            this.radBrown.BackColor = System.Drawing.Color.Transparent;
            this.radBrown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radBrown.Dock = System.Windows.Forms.DockStyle.Left;
            this.radBrown.FlatAppearance.BorderSize = 0;
            this.radBrown.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radBrown.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.radBrown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.radBrown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radBrown.ForeColor = System.Drawing.Color.White;
            this.radBrown.ImageIndex = 0;
            this.radBrown.IsNotTheme = true;
            this.radBrown.Location = new System.Drawing.Point(5, 0);
            this.radBrown.MaximumSize = new System.Drawing.Size(17, 17);
            this.radBrown.MinimumSize = new System.Drawing.Size(17, 17);
            this.radBrown.Name = "radBrown";
            this.radBrown.Size = new System.Drawing.Size(17, 17);
            this.radBrown.TabIndex = 17;
            this.radBrown.Tag = "brown";
            this.radBrown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radBrown.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radBrown.UriCheckImg = "Resources\\Img\\Common\\skin_brown_chk.png";
            this.radBrown.UriNoneImg = "Resources\\Img\\Common\\skin_brown.png";
            this.radBrown.UseVisualStyleBackColor = false;
            this.radBrown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.radBlue_MouseDown);
            // 
            // flpanelBottom
            // 
            this.flpanelBottom.Controls.Add(this.panel3);
            this.flpanelBottom.Controls.Add(this.labelFile);
            this.flpanelBottom.Controls.Add(this.labelFontSize);
            this.flpanelBottom.Dock = System.Windows.Forms.DockStyle.Left;
            this.flpanelBottom.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpanelBottom.Location = new System.Drawing.Point(45, 18);
            this.flpanelBottom.Name = "flpanelBottom";
            this.flpanelBottom.Size = new System.Drawing.Size(248, 135);
            this.flpanelBottom.TabIndex = 8;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(94, 144);
            this.panel3.TabIndex = 10;
            // 
            // labelFile
            // 
            this.labelFile.AutoEllipsis = true;
            this.labelFile.AutoSize = true;
            this.labelFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelFile.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelFile.Location = new System.Drawing.Point(100, 0);
            this.labelFile.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.labelFile.MinimumSize = new System.Drawing.Size(97, 18);
            this.labelFile.Name = "labelFile";
            this.labelFile.Padding = new System.Windows.Forms.Padding(0, 6, 10, 0);
            this.labelFile.Size = new System.Drawing.Size(110, 18);
            this.labelFile.TabIndex = 8;
            this.labelFile.Text = "Skin color";
            this.labelFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelFile.UseMnemonic = false;
            // 
            // labelFontSize
            // 
            this.labelFontSize.AutoEllipsis = true;
            this.labelFontSize.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelFontSize.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelFontSize.Location = new System.Drawing.Point(100, 18);
            this.labelFontSize.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.labelFontSize.MinimumSize = new System.Drawing.Size(110, 18);
            this.labelFontSize.Name = "labelFontSize";
            this.labelFontSize.Padding = new System.Windows.Forms.Padding(0, 6, 15, 0);
            this.labelFontSize.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelFontSize.Size = new System.Drawing.Size(110, 43);
            this.labelFontSize.TabIndex = 9;
            this.labelFontSize.Text = "Msg font size";
            this.labelFontSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelFontSize.UseMnemonic = false;
            // 
            // panelFT
            // 
            this.panelFT.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFT.Enabled = false;
            this.panelFT.Location = new System.Drawing.Point(45, 1);
            this.panelFT.Name = "panelFT";
            this.panelFT.Size = new System.Drawing.Size(635, 17);
            this.panelFT.TabIndex = 7;
            // 
            // panelL2
            // 
            this.panelL2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelL2.Enabled = false;
            this.panelL2.Location = new System.Drawing.Point(0, 1);
            this.panelL2.Name = "panelL2";
            this.panelL2.Size = new System.Drawing.Size(45, 152);
            this.panelL2.TabIndex = 6;
            this.panelL2.Visible = false;
            // 
            // splitC
            // 
            this.splitC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.splitC.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitC.Enabled = false;
            this.splitC.Location = new System.Drawing.Point(0, 0);
            this.splitC.Name = "splitC";
            this.splitC.Size = new System.Drawing.Size(680, 1);
            this.splitC.TabIndex = 0;
            this.splitC.TabStop = false;
            // 
            // CommonSettingControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelFile);
            this.Controls.Add(this.panelCommon);
            this.Name = "CommonSettingControl";
            this.Size = new System.Drawing.Size(680, 580);
            this.Load += new System.EventHandler(this.CommonSettingControl_Load);
            this.panelCommon.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericHistoryMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAbsence)).EndInit();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.flPanelOpt.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panelLock.ResumeLayout(false);
            this.panelLock.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLock)).EndInit();
            this.panelFile.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            this.flpanelBottom.ResumeLayout(false);
            this.flpanelBottom.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
