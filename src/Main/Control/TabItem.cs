/*
 * Draws one tab made of an icon, an optional count badge and a bottom selection line, and keeps
 * its look in step with the other TabItem instances through the static ChangeItems event. Raising
 * that event with a TabItems value makes each subscribed tab compare it to its own Item and switch
 * to the selected or unselected style. The handlers then read selectLine.Visible to know whether
 * this tab is selected. The mouse handlers are wired to the overlay control and swap the default,
 * hover and pressed images only on unselected tabs. Images, tooltip and theme colors are applied
 * when the control is created.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CysaRex.Theme;
using CysaRex.Control;
using CysaRex.Service;
using CysaRex.DB;

namespace CysaRex.Main.Control
{
    public partial class TabItem : UserControl, ITheme
    {
        #region Variable

        private Image m_imgDef;             // 기본 이미지
        private Image m_imgOver;            // 마우스 오버 이미지
        private Image m_imgDown;            // 마우스 다운 , 선택된 이미지

        private bool m_bCountAble;          // 카운트 갯수 표시 가능여부 (카운트가 0 이면 사라지게)
        private int m_nCnt;                 // 카운트 갯수

        private Color m_noneColor;          // 기본 배경
        private Color m_onLineColor;        // 포커스 라인색
        private Color m_onBodyColor;        // 포커스 배경색
        private Color m_fontColor;          // 일반 폰트색상
        private Color m_disFontColor;       // 뮤음표 폰트색상

        /// <summary>
        /// Static, so a selection raised by any instance reaches every instance that has not been
        /// disposed.
        /// </summary>
        public static event ChangeTabItem ChangeItems;          // Tab 아이템 변경 이벤트
        public delegate void ChangeTabItem(TabItems item);
        #endregion

        #region Properties
        /// <summary>
        /// Joined to Program.Dir and loaded once in OnCreateControl, so all three paths must be set
        /// before the control is created.
        /// </summary>
        public string UriDefBlueImg { get; set; }               // 기본 이미지 경로
        public string UriOverBlueImg { get; set; }              // 마우스 오버 이미지 경로
        public string UriDownBlueImg { get; set; }              // 마우스 선택된 이미지 경로

        /// <summary>
        /// 뮤음표 노출 여부
        /// </summary>
        private bool CountAble
        {
            get { return m_bCountAble; }
            // false lets the icon fill the tab and hides the badge; true shows the badge and pins
            // the icon at 24 by 32 at (9, 0) with docking removed.
            set
            {
                if (value == false)
                {
                    imgBg.Dock = DockStyle.Fill;
                    labelCount.Text = null;
                    labelCount.Visible = false;
                }
                else
                {
                    labelCount.Visible = true;
                    labelCount.Dock = DockStyle.None;
                    labelCount.Anchor = AnchorStyles.None;
                    imgBg.Size = new Size(24, 32);
                    imgBg.Dock = DockStyle.None;
                    imgBg.Anchor = AnchorStyles.None;
                    imgBg.Location = new Point(9, 0);
                }

                m_bCountAble = value;
            }
        }

        /// <summary>
        /// 뮤음표 숫자
        /// </summary>
        public int Count
        {
            get { return m_nCnt; }
            set
            {
                // The raw value is kept even when the badge is capped, so Count returns 1500 after
                // 1500 is set.
                m_nCnt = value;

                // Badge text: 1500 shows 999+, 0 hides the badge and 42 shows 42; a negative value
                // is also shown as its number.
                if (m_nCnt > 999)       //999개 이상
                {
                    string strCnt = string.Format("{0}", "999+");
                    labelCount.Text = strCnt;
                    CountAble = true;
                    return;
                }
                else if (m_nCnt == 0)
                {
                    CountAble = false;
                    return;
                }

                string text = string.Format("{0}", m_nCnt);
                labelCount.Text = text;
                CountAble = true;
            }
        }

        /// <summary>
        /// Applied to the overlay in OnCreateControl, so it must be set before the control is
        /// created.
        /// </summary>
        public string Tip { get; set; }         //툴팁 : 라벨 텍스트

        /// <summary>
        /// Compared with each value broadcast by ChangeItems to decide whether this tab is the
        /// selected one.
        /// </summary>
        public TabItems Item { get; set; }
        #endregion

        #region Initialize

        /// <summary>
        /// 생성자
        /// </summary>
        public TabItem()
        {
            InitializeComponent();

            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            m_disFontColor = Color.FromArgb(158, 158, 158);     //뮤음표 기본 폰트색
            // Black at alpha 76 of 255 is the unselected background until ChangeTheme replaces it
            // for a known theme.
            m_noneColor = Color.FromArgb(76, Color.Black);      //기본 배경색
            // Subscribing to a static event keeps this instance reachable from the event until
            // TabItem_Disposed removes it.
            ChangeItems += TabItem_ChangeItems;                 //Tab 클릭 이벤트

            Disposed += TabItem_Disposed;
        }

        /// <summary>
        /// 리소스 해제
        /// </summary>
        private void TabItem_Disposed(object sender, EventArgs e)
        {
            if (ChangeItems != null)
                ChangeItems -= TabItem_ChangeItems;
        }

        protected override void OnCreateControl()
        {
            if (!string.IsNullOrEmpty(Tip))
                this.toolTip.SetToolTip(overlay, Tip);

            try
            {
                m_onLineColor = Color.FromArgb(102, Color.Black);     //포커스 라인색
                m_fontColor = Color.FromArgb(102, Color.White);     //뮤음표 일반 폰트색

                // With an empty Program.Dir the image fields stay null, so the icon stays blank.
                if (!string.IsNullOrEmpty(Program.Dir))
                {
                    //기본 이미지
                    m_imgDef = Image.FromFile(Path.Combine(Program.Dir, UriDefBlueImg));
                    //마우스 오버 이미지
                    m_imgOver = Image.FromFile(Path.Combine(Program.Dir, UriOverBlueImg));
                    //마우스 선택된 이미지
                    m_imgDown = Image.FromFile(Path.Combine(Program.Dir, UriDownBlueImg));
                }

                // A null image path or a missing file throws before this line; the catch then logs
                // it, and ChangeTheme is skipped for this tab.
                ChangeTheme();

            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("OnCreateControl", GetType().Name, ex);
            }
            
            // Only the tab with TabIndex 0 broadcasts, so it starts selected while tabs already
            // subscribed restyle as unselected; the event has at least this instance's own handler
            // from the constructor.
            if (TabIndex == 0)      //조직도 팝업
            {
                ChangeItems(Item);
            }

            base.OnCreateControl();
        }

        /// <summary>
        /// Tab 아이템 포커스 색변경
        /// </summary>
        private void TabItem_ChangeItems(TabItems item)
        {
            // Uses the != operator of TabItems; every tab whose Item matches the broadcast value
            // becomes selected, so two tabs with the same Item would both look selected.
            if (Item != item)
            {
                // For the known themes m_noneColor equals m_onBodyColor, so selected and
                // unselected tabs share a background and differ in line, image and font color.
                this.BackColor = m_noneColor;
                selectLine.Visible = false;
                imgBg.Image = m_imgDef;
                labelCount.ForeColor = m_disFontColor;
            }
            else
            {
                this.BackColor = m_onBodyColor;
                selectLine.Visible = true;
                imgBg.Image = m_imgDown;
                labelCount.ForeColor = m_fontColor;
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Tab 이벤트 handler
        /// </summary>
        private void TabItem_MouseDown(object sender, MouseEventArgs e)
        {
            // This tab's own handler also receives the broadcast and shows selectLine, so the
            // MouseUp that follows leaves the pressed image in place.
            if (e.Button == MouseButtons.Left && selectLine.Visible == false)
            {
                imgBg.Image = m_imgDown;
                ChangeItems(Item);
            }
        }
        /// <summary>
        /// Selects this tab without a mouse event, with the same effect as a left press on an
        /// unselected tab.
        /// </summary>
        public void OrgTabItemSelect()
        {
            if (!selectLine.Visible)
            {
                imgBg.Image = m_imgDown;
                ChangeItems(Item);
            }
        }
        private void TabItem_MouseEnter(object sender, EventArgs e)
        {
            // The selected tab keeps its pressed look because hover changes apply only while
            // selectLine is hidden.
            if (selectLine.Visible == false)
            {
                imgBg.Image = m_imgOver;
                labelCount.ForeColor = m_fontColor;
            }
        }

        private void TabItem_MouseLeave(object sender, EventArgs e)
        {
            if (selectLine.Visible == false)
            {
                imgBg.Image = m_imgDef;
                labelCount.ForeColor = m_disFontColor;
            }
        }

        private void TabItem_MouseUp(object sender, MouseEventArgs e)
        {
            // Applies only when the tab is still unselected at release; after a left press has
            // selected it, this does nothing.
            if (e.Button == MouseButtons.Left && selectLine.Visible == false)
            {
                imgBg.Image = m_imgOver;
                labelCount.ForeColor = m_fontColor;
            }
        }

        /// <summary>
        /// 테마변경
        /// </summary>
        public void ChangeTheme()
        {
            // Without loaded settings, the colors and images stay as they are.
            if (SettingInfo.AppSettingInfo != null)
            {
                try
                {
                    //현재 선택되어진 테마에 따라서
                    string currentTheme = SettingInfo.AppSettingInfo.SELECT_THEME;

                    //현재 선택되어진 테마에 따라서
                    switch (currentTheme)
                    {
                        // Each known theme sets one color for both backgrounds; an unknown theme
                        // name leaves both colors unchanged but still runs ChangeTab.
                        case "cust_red":
                            m_noneColor = m_onBodyColor = ColorTranslator.FromHtml("#ad0e1b");
                            break;

                        case "cust_blue":
                            m_noneColor = m_onBodyColor = ColorTranslator.FromHtml("#0089aa");
                            break;

                        case "blue":
                            m_noneColor = m_onBodyColor = ColorTranslator.FromHtml("#1374a6");
                            break;

                        case "gray":
                            m_noneColor = m_onBodyColor = ColorTranslator.FromHtml("#4a545b");
                            break;

                        case "brown":
                            m_noneColor = m_onBodyColor = ColorTranslator.FromHtml("#785a3f");
                            break;

                        case "green":
                            m_noneColor = m_onBodyColor = ColorTranslator.FromHtml("#407340");
                            break;

                        case "orange":
                            m_noneColor = m_onBodyColor = ColorTranslator.FromHtml("#9a5739");
                            break;

                        default:
                            break;
                    }

                    ChangeTab();
                }
                catch (Exception eEt)
                {
                    // Exceptions go back to the caller; OnCreateControl catches and logs them.
                    throw eEt;
                }
            }
        }

        private void ChangeTab()
        {
            // Picks the image and font color from the current selection state; the background
            // below is m_onBodyColor whether or not the tab is selected.
            if (selectLine.Visible)
            {
                imgBg.Image = m_imgDown;
                labelCount.ForeColor = m_fontColor;
            }
            else
            {
                imgBg.Image = m_imgDef;
                labelCount.ForeColor = m_disFontColor;
            }

            this.BackColor = m_onBodyColor;
            selectLine.BackColor = m_onLineColor;
        }

        private void TabITem_Click(object sender, EventArgs e)
        {
            // Re-raises clicks received by the overlay as this control's own Click, so handlers on
            // TabItem.Click still run.
            OnClick(e);
        }
        #endregion
    }
}
