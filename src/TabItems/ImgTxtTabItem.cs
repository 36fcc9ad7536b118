/*
 * Draws one icon-and-title tab and keeps every instance in step through the static ChangeItems
 * event. Pressing a tab, or creating the one whose TabIndex is 0, broadcasts that tab's Item. Each
 * instance stores the broadcast value and draws itself selected when it matches its own Item, and
 * idle otherwise. ChangeTheme picks colours and icons for the configured theme. Title, TitleWidth
 * and the image paths must be set before the control is created.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using CysaRex.Theme;
using CysaRex.DB;
using CysaRex.Properties;
namespace CysaRex.TabItems
{
    public partial class ImgTxtTabItem : UserControl, ITheme
    {
        /// <summary>
        /// Paths relative to Program.Dir for the idle icon, one per built-in theme; the Over and
        /// Down groups hold the hover and selected icons.
        /// </summary>
        public string UriDefBlueImg { get; set; }
        public string UriDefGrayImg { get; set; }
        public string UriDefBrownImg { get; set; }
        public string UriDefGreenImg { get; set; }
        public string UriDefOrangeImg { get; set; }

        public string UriOverBlueImg { get; set; }
        public string UriOverGrayImg { get; set; }
        public string UriOverBrownImg { get; set; }
        public string UriOverGreenImg { get; set; }
        public string UriOverOrangeImg { get; set; }

        public string UriDownBlueImg { get; set; }
        public string UriDownGrayImg { get; set; }
        public string UriDownBrownImg { get; set; }
        public string UriDownGreenImg { get; set; }
        public string UriDownOrangeImg { get; set; }

        public string Title { get; set; }
        public int TitleWidth { get; set; }

        /// <summary>
        /// Loaded by ChangeTab; they stay null until a theme is applied with a non-empty
        /// Program.Dir.
        /// </summary>
        private Image m_imgDef = null;
        private Image m_imgOver = null;
        private Image m_imgDown = null;

        /// <summary>
        /// m_noneColor is the unselected background, captured from the designer's BackColor; the
        /// other two are the selected background and underline colour set by ChangeTheme.
        /// </summary>
        private Color m_noneColor = Color.Empty;
        private Color m_onLineColor = Color.Empty;
        private Color m_onBodyColor = Color.Empty;

        private Font m_normalFont = null;
        private Font m_downFont = null;

        /// <summary>
        /// m_fontColor colours the title on hover and when selected; m_disFontColor colours it when
        /// idle.
        /// </summary>
        private Color m_normalFontColor = Color.Empty;
        private Color m_downFontColor = Color.Empty;
        private Color m_overFontColor = Color.Empty;
        private Color m_fontColor = Color.Empty;
        private Color m_disFontColor = Color.Empty;

        /// <summary>
        /// The last Item received through ChangeItems; ChangeItem compares it with this tab's own
        /// Item.
        /// </summary>
        private ImgTxtTabItems currentTabItem;

        /// <summary>
        /// The tab whose Item equals the broadcast value is drawn as selected.
        /// </summary>
        public ImgTxtTabItems Item
        {
            get;
            set;
        }

        public ImgTxtTabItem() : base()
        {
            InitializeComponent();

            // The idle title colour and the designer's 247,247,247 background are fixed here,
            // before any theme is applied.
            m_disFontColor = Color.FromArgb(158, 158, 158);
            m_noneColor = this.BackColor;
            m_normalFontColor = Color.FromArgb(126, 126, 126);

            ChangeItems += new ChangeTabItem(TabItem_ChangeItems);
            this.Disposed += new EventHandler(TabItem_Disposed);
        }

        /// <summary>
        /// Removing the handler stops the static event from holding this control and calling into
        /// it after disposal; delegate equality matches this new delegate to the one added in the
        /// constructor.
        /// </summary>
        private void TabItem_Disposed(object sender, EventArgs e)
        {
            
            if (ChangeItems != null)
            {
                ChangeItems -= new ChangeTabItem(TabItem_ChangeItems);
            }
        }

        /// <summary>
        /// Both fonts must exist before ChangeTheme runs, because its ChangeItem call assigns one
        /// of them.
        /// </summary>
        protected override void OnCreateControl()
        {
            m_normalFont = labelTitle.Font;
            m_downFont = new Font(labelTitle.Font, FontStyle.Bold);

            labelTitle.Text = this.Title;
            labelTitle.Width = this.TitleWidth;

            // A theme failure, such as a missing icon file, is logged, and creation continues.
            try
            {
                ChangeTheme();
            }
            catch(Exception ex)
            {
                Service.Common.WriteErrorLog("OnCreateControl", GetType().Name, ex);
            }
            
            // The tab with TabIndex 0 announces itself, so it starts selected and every tab
            // already subscribed draws itself idle.
            if (this.TabIndex == 0)
            {
                ChangeItems((this.Item));
            }

            base.OnCreateControl();
        }

        private void TabItem_ChangeItems(ImgTxtTabItems item)
        {
            currentTabItem = item;

            ChangeItem();
        }

        /// <summary>
        /// Only a left press on an unselected tab changes the selection; the broadcast then runs
        /// ChangeItem on every tab, including this one.
        /// </summary>
        private void TabItem_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if(!selectLine.Visible)
                {
                    imgLabel.Image = m_imgDown;

                    ChangeItems(this.Item);
                }
            }
        }

        /// <summary>
        /// Hover feedback is skipped for the selected tab so that its selected look stays in place.
        /// </summary>
        private void TabItem_MouseEnter(object sender, EventArgs e)
        {
            if(!selectLine.Visible)
            {
                imgLabel.Image = m_imgOver;
                labelTitle.ForeColor = m_fontColor;
                labelTitle.Font = m_normalFont;
            }
        }

        private void TabItem_MouseLeave(object sender, EventArgs e)
        {
            if (!selectLine.Visible)
            {
                imgLabel.Image = m_imgDef;
                labelTitle.ForeColor = m_disFontColor;
                labelTitle.Font = m_normalFont;
            }
        }

        private void TabItem_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (!selectLine.Visible)
                {
                    imgLabel.Image = m_imgOver;
                    labelTitle.ForeColor = m_fontColor;
                }
            }
        }

        /// <summary>
        /// A null settings object or an unknown theme name leaves colours and icons unchanged. A
        /// matched theme sets the colours first, because ChangeTab and ChangeItem read them.
        /// </summary>
        public void ChangeTheme()
        {
            if(SettingInfo.AppSettingInfo != null)
            {
                try
                {
                    string theme = SettingInfo.AppSettingInfo.SELECT_THEME;

                    switch (theme)
                    {

                        // The two cust themes use fixed icon paths that share one idle icon; the
                        // other themes read the Uri properties, which must then be set.
                        case "cust_blue":
                            m_onBodyColor = Color.FromArgb(247, 247, 247);
                            m_onLineColor = Color.FromArgb(0, 76, 126);
                            m_overFontColor = m_downFontColor = Color.FromArgb(0, 76, 126);
                            m_fontColor = Color.FromArgb(0, 76, 126);
                            
                            ChangeTab("Resources\\Img\\Main\\btn_ico_tchet_normal.png",
                                        "Resources\\Img\\Main\\btn_ico_tchet_blue_over.png",
                                        "Resources\\Img\\Main\\btn_ico_tchet_blue_tog.png");
                            break;
                        case "cust_red":
                            m_onBodyColor = Color.FromArgb(255, 91, 91);
                            m_onLineColor = Color.FromArgb(197, 16, 16);
                            m_overFontColor = m_downFontColor = Color.FromArgb(197, 16, 16);
                            m_fontColor = Color.FromArgb(197, 16, 16);
                            
                            ChangeTab("Resources\\Img\\Main\\btn_ico_tchet_normal.png",
                                        "Resources\\Img\\Main\\btn_ico_tchet_red_over.png",
                                        "Resources\\Img\\Main\\btn_ico_tchet_red_tog.png");
                            break;
                        case "blue":
                            m_onBodyColor = Color.FromArgb(208, 232, 251);
                            m_onLineColor = Color.FromArgb(11, 106, 178);
                            m_overFontColor = m_downFontColor = Color.FromArgb(11, 106, 178);
                            m_fontColor = Color.FromArgb(63, 143, 224);
                            
                            ChangeTab(this.UriDefBlueImg, this.UriOverBlueImg, this.UriDownBlueImg);
                            break;
                        case "gray":
                            m_onBodyColor = Color.FromArgb(220, 220, 220);
                            m_onLineColor = Color.FromArgb(76, 76, 76);
                            m_overFontColor = m_downFontColor = Color.FromArgb(76, 76, 76);
                            m_fontColor = Color.FromArgb(126, 126, 126);
                            
                            ChangeTab(this.UriDefGrayImg, this.UriOverGrayImg, this.UriDownGrayImg);
                            break;
                        case "brown":
                            m_onBodyColor = Color.FromArgb(239, 226, 216);
                            m_onLineColor = Color.FromArgb(136, 102, 71);
                            m_overFontColor = m_downFontColor = Color.FromArgb(136, 102, 71);
                            m_fontColor = Color.FromArgb(164, 129, 98);
                           
                            ChangeTab(this.UriDefBrownImg, this.UriOverBrownImg, this.UriDownBrownImg);
                            break;
                        case "green":
                            m_onBodyColor = Color.FromArgb(222, 240, 223);
                            m_onLineColor = Color.FromArgb(67, 128, 68);
                            m_overFontColor = m_downFontColor = Color.FromArgb(67, 128, 68);
                            m_fontColor = Color.FromArgb(96, 169, 97);
                            
                            ChangeTab(this.UriDefGreenImg, this.UriOverGreenImg, this.UriDownGreenImg);
                            break;
                        case "orange":
                            m_onBodyColor = Color.FromArgb(247, 228, 217);
                            m_onLineColor = Color.FromArgb(216, 97, 50);
                            m_overFontColor = m_downFontColor = Color.FromArgb(216, 97, 50);
                            m_fontColor = Color.FromArgb(222, 125, 91);

                            ChangeTab(this.UriDefOrangeImg, this.UriOverOrangeImg, this.UriDownOrangeImg);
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
        /// When this tab's Item equals the last broadcast value, the tab gets a bold title, the
        /// themed background, a visible underline and the Down icon; otherwise it gets the idle
        /// look.
        /// </summary>
        private void ChangeItem()
        {
            if(this.Item != currentTabItem)
            {
                labelTitle.Font = m_normalFont;
                this.BackColor = m_noneColor;

                selectLine.Visible = false;
                imgLabel.Image = m_imgDef;
                labelTitle.ForeColor = m_disFontColor;            
            }
            else
            {
                labelTitle.Font = m_downFont;
                this.BackColor = m_onBodyColor;

                selectLine.Visible = true;
                imgLabel.Image = m_imgDown;
                labelTitle.ForeColor = m_fontColor;
            }
        }

        /// <summary>
        /// The selection broadcast, shared by all instances; its argument is the Item of the tab
        /// that became selected.
        /// </summary>
        public delegate void ChangeTabItem(ImgTxtTabItems item);
        public static event ChangeTabItem ChangeItems;
        
        /// <summary>
        /// With an empty Program.Dir no icons are loaded, and any earlier icons stay; the line
        /// colour and the selection look are still reapplied.
        /// </summary>
        private void ChangeTab(string uriDef, string uriOver, string uriDown)
        {
            if (!string.IsNullOrEmpty(Program.Dir))
            {
                // A missing file makes Image.FromFile throw, and a null path makes Path.Combine
                // throw; either one skips the icons after it, the line colour and ChangeItem.
                m_imgDef = Image.FromFile(Path.Combine(Program.Dir , uriDef));
                m_imgOver = Image.FromFile(Path.Combine(Program.Dir, uriOver));
                m_imgDown = Image.FromFile(Path.Combine(Program.Dir, uriDown));

                if (selectLine.Visible)
                {
                    imgLabel.Image = m_imgDown;
                }
                else
                {
                    imgLabel.Image = m_imgDef;
                }
            }
            selectLine.BackColor = m_onLineColor;
            
            ChangeItem();
        }
    }
}
