/*
 * Draws a flat text button: a label filling the control shows Content, and four 1-pixel splitters
 * around it act as the border. Mouse events land on the label and are forwarded to this control's
 * overrides, which call SetColor with the Normal, Over, Down or Dis colour triple for the state.
 * Colours come from the properties when IsTheme is false, otherwise from ChangeTheme's table for
 * the selected theme, while text colours always come from the properties. OnBtnClick is raised on
 * a left mouse press rather than on release.
 */
using System;
using CysaRex.DB;
using System.Windows.Forms;
using System.Drawing;
using CysaRex.Theme;

namespace CysaRex.ButtonControl
{
    public partial class TextButton : UserControl, ITheme
    {

        #region Property
        public bool IsTheme { get; set; }
        /// <summary>
        /// Copied to the label only in OnCreateControl, so setting it later does not change the
        /// shown text.
        /// </summary>
        public string Content { set; get; }
        public Color NormalBg { get; set; }
        public Color NormalBd { get; set; }
        public Color NormalTxt { get; set; }
        public Color OverBg { get; set; }
        public Color OverBd { get; set; }
        public Color OverTxt { get; set; }
        public Color DownBg { get; set; }
        public Color DownBd { get; set; }
        public Color DownTxt { get; set; }
        public Color DisBg { get; set; }
        public Color DisBd { get; set; }
        public Color DisTxt { get; set; }
        #endregion

        /// <summary>
        /// Raised from OnMouseDown with the MouseEventArgs.
        /// </summary>
        public event EventHandler OnBtnClick;

        #region .. with theme

        public TextButton()
        {
            InitializeComponent();

            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // Replaces the Font scaling set in InitializeComponent, so this control scales by
            // screen DPI.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            // The label covers the whole control, so these forwards are what let the state
            // overrides below run.
            labelTxt.MouseDown += new MouseEventHandler(labelTxt_MouseDown);
            labelTxt.MouseUp += new MouseEventHandler(labelTxt_MouseUp);
            labelTxt.MouseEnter += new EventHandler(labelTxt_MouseEnter);
            labelTxt.MouseLeave += new EventHandler(labelTxt_MouseLeave);
        }

        private void labelTxt_Click(object sender, EventArgs e)
        {
            if (OnBtnClick != null)
            {
                OnBtnClick(this, e);
            }
        }

        protected override void OnCreateControl()
        {
            this.labelTxt.Text = this.Content;
            if (!IsTheme)
            {
                SetColor(NormalBg, NormalBd, NormalTxt);
            }
            else
            {
                try
                {
                    ChangeTheme();
                }
                catch (Exception e) { Service.Common.WriteErrorLog("OnCreateControl", GetType().Name, e); }
            }
            base.OnCreateControl();
        }

        void labelTxt_MouseUp(object sender, MouseEventArgs e)
        {
            OnMouseUp(e);
        }
        void labelTxt_MouseLeave(object sender, EventArgs e)
        {
            OnMouseLeave(e);
        }
        void labelTxt_MouseEnter(object sender, EventArgs e)
        {
            OnMouseEnter(e);
        }
        void labelTxt_MouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        /// <summary>
        /// All four border splitters share one colour; themes set border equal to background, so
        /// the border then blends in. Example: the blue theme's normal state paints label and
        /// border both (16,136,227).
        /// </summary>
        protected void SetColor(Color _bg, Color _bd, Color _txt)
        {
            this.labelTxt.BackColor = _bg;
            this.labelTxt.ForeColor = _txt;
            this.splitT.BackColor = this.splitB.BackColor = this.splitL.BackColor = this.splitR.BackColor = _bd;
        }

        /// <summary>
        /// The click event fires on press, so its handlers run even if the pointer is dragged off
        /// before release.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                SetColor(DownBg, DownBd, DownTxt);
                if (OnBtnClick != null)
                {
                    OnBtnClick(this, e);
                }
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Any button's release shows the hover colours, since the pointer is still over the label.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            SetColor(OverBg, OverBd, OverTxt);
            base.OnMouseUp(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            SetColor(OverBg, OverBd, OverTxt);
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            SetColor(NormalBg, NormalBd, NormalTxt);
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Disabled colours replace whatever state was shown; re-enabling always returns to the
        /// normal colours, not the hover ones.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            if (!this.Enabled)
            {
                SetColor(DisBg, DisBd, DisTxt);
            }
            else
            {
                SetColor(NormalBg, NormalBd, NormalTxt);
            }
            base.OnEnabledChanged(e);
        }
        #endregion
        /// <summary>
        /// Missing settings fall back to the blue palette, and all seven themes share the disabled
        /// gray (235,235,235). An unrecognised theme name matches no case, so the current colours
        /// stay and are repainted in the normal state. It is virtual so a subclass such as
        /// LoginTxtBtn can apply fixed colours.
        /// </summary>
        public virtual void ChangeTheme()
        {
            if (!IsTheme)
            {
                return;
            }

            var themeType = SettingInfo.AppSettingInfo == null ?
                "blue" : SettingInfo.AppSettingInfo.SELECT_THEME;

            try
            {
                switch (themeType)
                {
                    case "cust_red":
                        NormalBg = NormalBd = Color.FromArgb(238, 91, 91);
                        OverBg = OverBd = Color.FromArgb(242, 141, 141);
                        DownBg = DownBd = Color.FromArgb(190, 39, 39);
                        DisBg = DisBd = Color.FromArgb(235, 235, 235);
                        break;
                    case "cust_blue":
                        NormalBg = NormalBd = Color.FromArgb(16, 170, 227);
                        OverBg = OverBd = Color.FromArgb(129, 200, 226);
                        DownBg = DownBd = Color.FromArgb(11, 125, 178);
                        DisBg = DisBd = Color.FromArgb(235, 235, 235);
                        break;
                    case "blue":
                        NormalBg = NormalBd = Color.FromArgb(16, 136, 227);
                        OverBg = OverBd = Color.FromArgb(63, 143, 224);
                        DownBg = DownBd = Color.FromArgb(11, 106, 178);
                        DisBg = DisBd = Color.FromArgb(235, 235, 235);
                        break;
                    case "gray":
                        NormalBg = NormalBd = Color.FromArgb(143, 143, 143);
                        OverBg = OverBd = Color.FromArgb(155, 155, 155);
                        DownBg = DownBd = Color.FromArgb(120, 120, 120);
                        DisBg = DisBd = Color.FromArgb(235, 235, 235);
                        break;
                    case "brown":
                        NormalBg = NormalBd = Color.FromArgb(206, 154, 106);
                        OverBg = OverBd = Color.FromArgb(213, 162, 114);
                        DownBg = DownBd = Color.FromArgb(177, 132, 90);
                        DisBg = DisBd = Color.FromArgb(235, 235, 235);
                        break;
                    case "green":
                        NormalBg = NormalBd = Color.FromArgb(109, 188, 111);
                        OverBg = OverBd = Color.FromArgb(134, 195, 136);
                        DownBg = DownBd = Color.FromArgb(98, 165, 99);
                        DisBg = DisBd = Color.FromArgb(235, 235, 235);
                        break;
                    case "orange":
                        NormalBg = NormalBd = Color.FromArgb(246, 138, 96);
                        OverBg = OverBd = Color.FromArgb(237, 152, 119);
                        DownBg = DownBd = Color.FromArgb(230, 121, 78);
                        DisBg = DisBd = Color.FromArgb(235, 235, 235);
                        break;
                }

                // Only the normal state is painted now; the other triples take effect on the next
                // mouse or enabled change.
                this.SetColor(NormalBg, NormalBd, NormalTxt);
            }
            catch (Exception e) { throw e; }
        }
    }
}
