/*
 * Shows a picture button whose face image follows mouse state, enabled state and the selected
 * theme. The overlay control is docked over the picture box and receives the mouse input; its
 * handlers forward each event to this control's own overrides, which swap the image and, when
 * BgColorChange is set, the back colour. Images are files under Program.Dir joined with the URI
 * properties; the image getters load them on first read and cache them in the m_img fields until
 * ChangeTheme replaces them or Dispose releases them. Theme and tooltip setup run once in
 * OnCreateControl, so the URI and flag properties must be set before the control is created.
 */
using System;
using CysaRex.DB;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using CysaRex.Theme;

namespace CysaRex.ButtonControl
{
    public partial class ImgBtnControl : UserControl, ITheme
    {
        #region Property
        /// <summary>
        /// When true, OnCreateControl calls ChangeTheme to choose the image set; when false,
        /// ChangeTheme returns at once and the plain Def/Over/Down URIs are loaded lazily by the
        /// getters.
        /// </summary>
        public bool IsTheme { get; set; }
        /// <summary>
        /// Paths relative to Program.Dir; each default/over/down triple below is one theme's image
        /// set, chosen in ChangeTheme.
        /// </summary>
        public string DefImgUri { get; set; }
        public string OverImgUri { get; set; }
        public string DownImgUri { get; set; }
        public string DefImgUriGray { get; set; }
        public string OverImgUriGray { get; set; }
        public string DownImgUriGray { get; set; }

        public string DefImgUriBrown { get; set; }
        public string OverImgUriBrown { get; set; }
        public string DownImgUriBrown { get; set; }

        public string DefImgUriGreen { get; set; }
        public string OverImgUriGreen { get; set; }
        public string DownImgUriGreen { get; set; }

        public string DefImgUriOrange { get; set; }
        public string OverImgUriOrange { get; set; }
        public string DownImgUriOrange { get; set; }
        /// <summary>
        /// When set, OnCreateControl draws the image unscaled from the top-left corner, offset by
        /// this control's Padding, instead of centred.
        /// </summary>
        public bool IsImgPadding { get; set; }

        /// <summary>
        /// Disposes the default, over and down images and nulls their fields, so a later getter
        /// read would load them again from their URIs.
        /// </summary>
        void ClearImage()
        {
            if(m_imgDef != null)
            {
                m_imgDef.Dispose();
                m_imgDef = null;
            }
            if (m_imgOver != null)
            {
                m_imgOver.Dispose();
                m_imgOver = null;
            }
            if (m_imgDown != null)
            {
                m_imgDown.Dispose();
                m_imgDown = null;
            }
        }
        Image m_imgDef;
        /// <summary>
        /// The getter loads Path.Combine(Program.Dir, DefImgUri) on first read when both are
        /// non-empty and caches it; otherwise it returns the cached value, which may be null. A
        /// rooted URI makes Path.Combine ignore Program.Dir.
        /// </summary>
        public Image DefImg
        {
            get
            {
                if (
                    m_imgDef == null && !string.IsNullOrEmpty(Program.Dir) && !string.IsNullOrEmpty(DefImgUri)
                    )
                {
                    m_imgDef = Image.FromFile(Path.Combine(Program.Dir, DefImgUri));
                    return m_imgDef;
                }
                else
                {
                    return m_imgDef;
                }


            }
            // While enabled the image is shown at once; while disabled it is only stored and
            // appears when SetEnable or a mouse handler next reads DefImg.
            set
            {
                if (this.Enabled)
                {
                    imgBg.Image = value;
                }
                this.m_imgDef = value;
            }
        }
        Image m_imgOver;
        /// <summary>
        /// Same lazy load as DefImg; the setter only stores, so a new image shows on the next
        /// MouseEnter.
        /// </summary>
        public Image OverImg
        {
            get
            {
                if (
                  m_imgOver == null && !string.IsNullOrEmpty(Program.Dir) && !string.IsNullOrEmpty(OverImgUri)
                  )
                {
                    m_imgOver = Image.FromFile(Path.Combine(Program.Dir, OverImgUri));
                    return m_imgOver;
                }
                else
                {
                    return m_imgOver;
                }
            }
            set
            {
                this.m_imgOver = value;
            }
        }
        Image m_imgDown;
        /// <summary>
        /// Same lazy load as DefImg; a new image shows on the next left-button MouseDown.
        /// </summary>
        public Image DownImg
        {
            get
            {
                if (
                  m_imgDown == null && !string.IsNullOrEmpty(Program.Dir) && !string.IsNullOrEmpty(DownImgUri)
                  )
                {
                    m_imgDown = Image.FromFile(Path.Combine(Program.Dir, DownImgUri));
                    return m_imgDown;
                }
                else
                {
                    return m_imgDown;
                }
            }
            set
            {
                this.m_imgDown = value;
            }
        }

        public string DisableImgUri { get; set; }
        Image m_imgDisable;
        /// <summary>
        /// Same lazy load as the others; SetEnable shows it while the control is disabled.
        /// </summary>
        public Image DisableImg
        {
            get
            {
                if (
                  m_imgDisable == null && !string.IsNullOrEmpty(Program.Dir) && !string.IsNullOrEmpty(DisableImgUri)
                  )
                {
                    m_imgDisable = Image.FromFile(Path.Combine(Program.Dir, DisableImgUri));
                    return m_imgDisable;
                }
                else
                {
                    return m_imgDisable;
                }
            }
            set
            {
                this.m_imgDisable = value;
            }
        }

        /// <summary>
        /// When true, every state handler also sets BackColor from the matching colour below; when
        /// false BackColor keeps the white set at design time.
        /// </summary>
        public bool BgColorChange { get; set; }
        public Color DefaultBg { get; set; }
        public Color DisableBg { get; set; }
        public Color MouseOverBg { get; set; }
        public Color MouseDownBg { get; set; }
        /// <summary>
        /// Attached to the overlay, since that is what the pointer hovers, and only in
        /// OnCreateControl, so a later change is not shown.
        /// </summary>
        public string Tip { get; set; }
        #endregion



        public ImgBtnControl()
        {
            InitializeComponent();

            // Double-buffered user painting reduces flicker when the image swaps.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            // SetEnable is reached both from this handler and from the OnEnabledChanged override,
            // so it runs twice per change and assigns the same values both times.
            this.EnabledChanged += new EventHandler(ImgBtnControl_EnabledChanged);
        }

        protected override void OnCreateControl()
        {
            if (IsImgPadding)
            {
                imgBg.SizeMode = PictureBoxSizeMode.Normal;
                imgBg.Padding = this.Padding;
            }

            // A non-themed button created disabled gets no image here; one appears only after
            // Enabled changes.
            if (!IsTheme && this.Enabled)    // Theme을 탑재하지 않은 버튼인 경우 확인
            {
                imgBg.Image = DefImg;
            }
            else
            {
                if (IsTheme)
                {
                    // Theme errors are logged rather than thrown, so a failure there does not stop
                    // the control being created.
                    try
                    {
                        ChangeTheme();
                    }
                    catch (Exception e) { Service.Common.WriteErrorLog("OnCreateControl", GetType().Name, e); }
                }
            }
            if (!string.IsNullOrEmpty(this.Tip))
            {
                toolTip1.SetToolTip(this.overlay, this.Tip);
            }
            base.OnCreateControl();
        }

        private void ImgBtnControl_EnabledChanged(object sender, EventArgs e)
        {
            SetEnable();
        }

        private void SetEnable()
        {
            if (this.Enabled)
            {
                imgBg.Image = DefImg;
                if (BgColorChange)
                {
                    this.BackColor = DefaultBg;
                }
            }
            else
            {
                imgBg.Image = DisableImg;
                if (BgColorChange)
                {
                    this.BackColor = DisableBg;
                }
            }
        }

        /// <summary>
        /// Only the left button shows the pressed image; other buttons still reach the base so
        /// MouseDown subscribers see them.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                imgBg.Image = DownImg;
                if (BgColorChange)
                {
                    this.BackColor = MouseDownBg;
                }
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Release restores the default image even though the pointer is still over the control;
        /// the over image returns only on the next MouseEnter.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                imgBg.Image = DefImg;
                if (BgColorChange)
                {
                    this.BackColor = DefaultBg;
                }
            }
            base.OnMouseUp(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            imgBg.Image = OverImg;
            if (BgColorChange)
            {
                this.BackColor = MouseOverBg;
            }
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            imgBg.Image = DefImg;
            if (BgColorChange)
            {
                this.BackColor = DefaultBg;
            }
            base.OnMouseLeave(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            SetEnable();
            base.OnEnabledChanged(e);
        }

        #region [mouse event]
        /// <summary>
        /// The overlay covers the whole control, so without these forwards the state overrides and
        /// this control's own mouse and Click events would never run.
        /// </summary>
        private void overlay_MouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(e);
        }
        private void overlay_Click(object sender, EventArgs e)
        {
            this.OnClick(e);
        }

        private void overlay_MouseEnter(object sender, EventArgs e)
        {
            OnMouseEnter(e);
        }

        private void overlay_MouseLeave(object sender, EventArgs e)
        {
            OnMouseLeave(e);
        }
        private void overlay_MouseUp(object sender, MouseEventArgs e)
        {
            OnMouseUp(e);
        }
        #endregion


        /// <summary>
        /// Can be called again after creation to reload the image set for the current SELECT_THEME;
        /// SetImg shows the new default image at once when Program.Dir is set.
        /// </summary>
        public void ChangeTheme()
        {
            if (!IsTheme)
            {
                return;
            }

            // Gray, brown, green and orange load their themed URIs, the other known themes the
            // default ones. An unknown theme name, or missing settings, leaves the images unchanged.
            if (SettingInfo.AppSettingInfo != null)
            {
                try
                {
                    switch (SettingInfo.AppSettingInfo.SELECT_THEME)
                    {
                        case "cust_red":
                        case "cust_blue":
                        case "blue":
                            SetImg(DefImgUri, OverImgUri, DownImgUri);
                            break;
                        case "orange":
                            SetImg(DefImgUriOrange, OverImgUriOrange, DownImgUriOrange);
                            break;
                        case "green":
                            SetImg(DefImgUriGreen, OverImgUriGreen, DownImgUriGreen);
                            break;
                        case "brown":
                            SetImg(DefImgUriBrown, OverImgUriBrown, DownImgUriBrown);
                            break;
                        case "gray":
                            SetImg(DefImgUriGray, OverImgUriGray, DownImgUriGray);
                            break;
                    }
                }
                catch (Exception e) { throw e; }
            }
        }

        /// <summary>
        /// Loads the three files in order; if one throws, such as a missing file or a null URI
        /// rejected by Path.Combine, the exception is swallowed and the fields not yet reached keep
        /// their previous images. The last step reads through the DefImg getter, so if the first
        /// load fails while m_imgDef is null it falls back to DefImgUri.
        /// </summary>
        private void SetImg(string uriNormal, string uriOver, string uriDown)
        {
            if (!string.IsNullOrEmpty(Program.Dir))
            {
                try
                {
                    m_imgDef = Image.FromFile(Path.Combine(Program.Dir, uriNormal));
                    m_imgOver = Image.FromFile(Path.Combine(Program.Dir, uriOver));
                    m_imgDown = Image.FromFile(Path.Combine(Program.Dir, uriDown));
                }
                catch (Exception)
                {
                }
                imgBg.Image = DefImg;
            }
        }

        /// <summary>
        /// Images are released on every call, including when disposing is false, before the
        /// container components are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            ClearImage();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
