/*
 * An image button with a 1px border made of four splitters around a PictureBox that fills the
 * interior. Mouse events on the picture are forwarded to the control's overrides, which recolor
 * the fill and the border through SetColor using the Normal, Over and Down color pairs.
 * OnCreateControl loads the picture from ImgUri through CommonUtils.GetImgFromWeb, falls back to
 * DefaultImg, sets the tooltip and applies the normal colors. It then calls ChangeTheme, which,
 * when IsTheme is set, replaces OverBg and DownBg according to the selected theme name.
 */
using CysaRex.DB;
using CysaRex.Info;
using CysaRex.Service;
using CysaRex.Theme;
using NLog;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace CysaRex.ButtonControl
{
    public class ImgBdBtnControl : UserControl, ITheme
    {
        #region [Property]
        /// <summary>
        /// Opposite sense to CRadio's IsNotTheme: false by default, so theme colors are applied
        /// here only when this is set.
        /// </summary>
        bool m_isTheme = false;
        public bool IsTheme
        {
            get
            {
                return m_isTheme;
            }
            set
            {
                m_isTheme = value;
            }
        }

        /// <summary>
        /// The six colors default to Color.Empty unless a caller or the designer sets them.
        /// </summary>
        public Color NormalBd { get; set; }
        public Color DownBd { get; set; }
        public Color OverBd { get; set; }
        public Color NormalBg { get; set; }
        public Color DownBg { get; set; }
        public Color OverBg { get; set; }
        /// <summary>
        /// ImgUri is handed to CommonUtils.GetImgFromWeb; DefaultImg is handed to PictureBox.Load,
        /// which takes a file path or a URL.
        /// </summary>
        public string ImgUri { get; set; }
        public string DefaultImg { get; set; }
        public string Tip { get; set; }
        #endregion

        #region [field]
        private static Logger logger = LogManager.GetCurrentClassLogger();

        private IContainer components;
        private Splitter splitL;
        private Splitter splitR;
        private Splitter splitT;
        private Splitter splitB;
        private PictureBox imgBg;
        private ToolTip toolTip;
        #endregion

        public ImgBdBtnControl()
        {
            InitializeComponent();
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }

        /// <summary>
        /// All four border strips always share one color; the fill color goes to the picture, which
        /// covers the whole interior.
        /// </summary>
        public void SetColor(Color _bg, Color _bd)
        {
            imgBg.BackColor = _bg;
            splitT.BackColor = splitB.BackColor = splitL.BackColor = splitR.BackColor = _bd;
        }
        #region [Override]
        protected override void OnMouseEnter(EventArgs e)
        {
            SetColor(OverBg, OverBd);
            base.OnMouseEnter(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // With no OnMouseUp override, the Down colors stay after release until the pointer
            // leaves and OnMouseLeave restores Normal.
            SetColor(DownBg, DownBd);
            base.OnMouseDown(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            SetColor(NormalBg, NormalBd);
            base.OnMouseLeave(e);
        }

        protected override void OnCreateControl()
        {
            // Both image sources are skipped when Program.Dir is empty.
            if (!string.IsNullOrEmpty(Program.Dir))
            {
                try
                {
                    imgBg.Image = CommonUtils.GetImgFromWeb(ImgUri);
                }
                catch (Exception ex)
                {
                    // A failed fetch is logged and leaves Image null, so the DefaultImg fallback
                    // below runs.
                    logger.Error(ex);
                }

                if(imgBg.Image == null && !string.IsNullOrEmpty(DefaultImg))
                {
                    // PictureBox.Load throws if DefaultImg cannot be read, and this call is not
                    // inside the try.
                    imgBg.Load(DefaultImg);
                }                
            }

            if (!string.IsNullOrEmpty(this.Tip))
            {
                toolTip.SetToolTip(imgBg, Tip);
            }
            toolTip.ShowAlways = true;

            // The normal colors are applied before ChangeTheme, which only changes OverBg and
            // DownBg; theme colors therefore appear from the next hover.
            SetColor(NormalBg, NormalBd);

            try
            {
                ChangeTheme();
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("OnCreateControl", GetType().Name, ex);
            }

            base.OnCreateControl();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region [Event]

        private void imgBg_Click(object sender, EventArgs e)
        {
            // The picture covers the whole interior, so its events are re-raised as the control's
            // own so that handlers attached to the control receive them.
            OnClick(e);
        }

        private void imgBg_MouseEnter(object sender, EventArgs e)
        {
            OnMouseEnter(e);
        }

        private void imgBg_MouseLeave(object sender, EventArgs e)
        {
            OnMouseLeave(e);
        }

        private void imgBg_MouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(e);
        }
        #endregion

        /// <summary>
        /// When IsTheme is false, AppSettingInfo is null or the theme name matches no case, OverBg
        /// and DownBg keep their current values; NormalBg and the border colors are never changed
        /// here.
        /// </summary>
        public void ChangeTheme()
        {
            if (IsTheme)
            {
                if (SettingInfo.AppSettingInfo != null)
                {
                    try
                    {
                        switch (SettingInfo.AppSettingInfo.SELECT_THEME)
                        {
                        case "cust_blue":
                            OverBg = Color.FromArgb(202, 233, 246);
                            DownBg = Color.FromArgb(157, 211, 231);
                            break;
                        case "blue":
                            OverBg = Color.FromArgb(202, 226, 246);
                            DownBg = Color.FromArgb(157, 198, 231);
                            break;
                        case "gray":
                            OverBg = Color.FromArgb(215, 215, 215);
                            DownBg = Color.FromArgb(184, 184, 184);
                            break;
                        case "brown":
                            OverBg = Color.FromArgb(227, 214, 205);
                            DownBg = Color.FromArgb(213, 188, 169);
                            break;
                        case "green":
                            OverBg = Color.FromArgb(210, 229, 211);
                            DownBg = Color.FromArgb(173, 210, 175);
                            break;
                        case "cust_red":
                            OverBg = Color.FromArgb(250, 212, 212);
                            DownBg = Color.FromArgb(245, 181, 181);
                            break;
                        case "orange":
                            OverBg = Color.FromArgb(236, 217, 206);
                            DownBg = Color.FromArgb(222, 188, 169);
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.splitL = new Splitter();
            this.splitR = new Splitter();
            this.splitT = new Splitter();
            this.splitB = new Splitter();
            this.imgBg = new PictureBox();
            this.toolTip = new ToolTip(this.components);
            ((ISupportInitialize)(this.imgBg)).BeginInit();
            this.SuspendLayout();
            // 
            // splitL
            // 
            this.splitL.BackColor = Color.FromArgb(191, 191, 191);
            this.splitL.Enabled = false;
            this.splitL.Location = new Point(0, 0);
            this.splitL.Name = "splitL";
            this.splitL.Size = new Size(1, 150);
            this.splitL.TabIndex = 4;
            this.splitL.TabStop = false;
            // 
            // splitR
            // 
            this.splitR.BackColor = Color.FromArgb(191, 191, 191);
            this.splitR.Dock = DockStyle.Right;
            this.splitR.Enabled = false;
            this.splitR.Location = new Point(149, 0);
            this.splitR.Name = "splitR";
            this.splitR.Size = new Size(1, 150);
            this.splitR.TabIndex = 6;
            this.splitR.TabStop = false;
            // 
            // splitT
            // 
            this.splitT.BackColor = Color.FromArgb(191, 191, 191);
            this.splitT.Dock = DockStyle.Top;
            this.splitT.Enabled = false;
            this.splitT.Location = new Point(1, 0);
            this.splitT.Name = "splitT";
            this.splitT.Size = new Size(148, 1);
            this.splitT.TabIndex = 7;
            this.splitT.TabStop = false;
            // 
            // splitB
            // 
            this.splitB.BackColor = Color.FromArgb(191, 191, 191);
            this.splitB.Dock = DockStyle.Bottom;
            this.splitB.Enabled = false;
            this.splitB.Location = new Point(1, 149);
            this.splitB.Name = "splitB";
            this.splitB.Size = new Size(148, 1);
            this.splitB.TabIndex = 8;
            this.splitB.TabStop = false;
            // 
            // imgBg
            // 
            this.imgBg.BackColor = Color.Transparent;
            this.imgBg.Dock = DockStyle.Fill;
            this.imgBg.Location = new Point(1, 1);
            this.imgBg.Name = "imgBg";
            this.imgBg.Size = new Size(148, 148);
            this.imgBg.SizeMode = PictureBoxSizeMode.CenterImage;
            this.imgBg.TabIndex = 9;
            this.imgBg.TabStop = false;
            this.imgBg.Click += new EventHandler(this.imgBg_Click);
            this.imgBg.MouseDown += new MouseEventHandler(this.imgBg_MouseDown);
            this.imgBg.MouseEnter += new EventHandler(this.imgBg_MouseEnter);
            this.imgBg.MouseLeave += new EventHandler(this.imgBg_MouseLeave);
            // 
            // toolTip
            // 
            this.toolTip.ShowAlways = true;
            // 
            // ImgBdBtnControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.Controls.Add(this.imgBg);
            this.Controls.Add(this.splitB);
            this.Controls.Add(this.splitT);
            this.Controls.Add(this.splitR);
            this.Controls.Add(this.splitL);
            this.Name = "ImgBdBtnControl";
            ((ISupportInitialize)(this.imgBg)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
