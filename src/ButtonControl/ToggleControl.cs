/*
 * A two-state image button that shows one of six cached images, chosen by the checked state and
 * the pointer state (resting, hover, pressed), and keeps the overlay tooltip in step with the
 * state. Images load lazily from paths relative to Program.Dir through the read-only image
 * properties, or all six at once through ChangeTheme, which picks the path set for the theme named
 * in the application settings. The overlay and the picture box pass their mouse events to the
 * control's own overrides, so hover and press images follow the pointer over either child.
 * ClearImage disposes the cached images when the control is disposed.
 */
using CysaRex.DB;
using CysaRex.Service;
using CysaRex.Theme;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace CysaRex.ButtonControl
{
    public partial class ToggleControl : UserControl, ITheme
    {
        /// <summary>
        /// Per-state image caches. Null means not loaded yet, and the matching property tries to
        /// load the file on its next read.
        /// </summary>
        private Image m_imgDef = null;
        private Image m_imgOver = null;
        private Image m_imgDown = null;

        /// <summary>
        /// Images for the checked state, used in place of the three above whenever Checked is true.
        /// </summary>
        private Image m_imgDefToggle = null;
        private Image m_imgOverToggle = null;
        private Image m_imgDownToggle = null;

        /// <summary>
        /// Backing field for Checked. Only the Checked setter assigns it, and nothing in this
        /// control flips it on a click.
        /// </summary>
        private bool m_checked = false;

        /// <summary>
        /// Base path set, relative to Program.Dir. The lazy image properties read only this set,
        /// and ChangeTheme also uses it for the blue, cust_blue and cust_red themes.
        /// </summary>
        public String DefImgUri { get; set; }
        public String OverImgUri { get; set; }
        public String DownImgUri { get; set; }
        public String DefToggleImgUri { get; set; }
        public String OverToggleImgUri { get; set; }
        public String DownToggleImgUri { get; set; }

        /// <summary>
        /// The gray, brown, green and orange path sets are read only by ChangeTheme. Each set is
        /// passed whole to SetImg, so all six paths of the chosen set must name existing files.
        /// </summary>
        public String DefImgUriGray { get; set; }
        public String OverImgUriGray { get; set; }
        public String DownImgUriGray { get; set; }
        public String DefToggleImgUriGray { get; set; }
        public String OverToggleImgUriGray { get; set; }
        public String DownToggleImgUriGray { get; set; }

        public String DefImgUriBrown { get; set; }
        public String OverImgUriBrown { get; set; }
        public String DownImgUriBrown { get; set; }
        public String DefToggleImgUriBrown { get; set; }
        public String OverToggleImgUriBrown { get; set; }
        public String DownToggleImgUriBrown { get; set; }

        public String DefImgUriGreen { get; set; }
        public String OverImgUriGreen { get; set; }
        public String DownImgUriGreen { get; set; }
        public String DefToggleImgUriGreen { get; set; }
        public String OverToggleImgUriGreen { get; set; }
        public String DownToggleImgUriGreen { get; set; }

        public String DefImgUriOrange { get; set; }
        public String OverImgUriOrange { get; set; }
        public String DownImgUriOrange { get; set; }
        public String DefToggleImgUriOrange { get; set; }
        public String OverToggleImgUriOrange { get; set; }
        public String DownToggleImgUriOrange { get; set; }
        
        /// <summary>
        /// When false, ChangeTheme returns at once and OnCreateControl shows the lazily loaded base
        /// image instead. The constructor sets it to true.
        /// </summary>
        public bool IsTheme { get; set; }

        public Image DefImg
        {
            get
            {
                // The file is loaded on the first read and then cached. If Program.Dir or the path
                // is empty, the getter returns whatever is cached, which may be null. After SetImg
                // has filled the cache, this returns the theme image rather than the file named by
                // DefImgUri. The other five image properties follow the same pattern.
                if (this.m_imgDef == null && !String.IsNullOrEmpty(Program.Dir) && !String.IsNullOrEmpty(this.DefImgUri))
                {
                    this.m_imgDef = Image.FromFile(Path.Combine(Program.Dir, this.DefImgUri));
                    return this.m_imgDef;
                } else
                {
                    return this.m_imgDef;
                }
            }
        }

        public Image OverImg
        {
            get
            {
                if (this.m_imgOver == null && !String.IsNullOrEmpty(Program.Dir) && !String.IsNullOrEmpty(this.OverImgUri))
                {
                    this.m_imgOver = Image.FromFile(Path.Combine(Program.Dir, this.OverImgUri));
                    return this.m_imgOver;
                } else
                {
                    return this.m_imgOver;
                }
            }
        }

        public Image DownImg
        {
            get
            {
                if (this.m_imgDown == null && !String.IsNullOrEmpty(Program.Dir) && !String.IsNullOrEmpty(this.DownImgUri))
                {
                    this.m_imgDown = Image.FromFile(Path.Combine(Program.Dir, this.DownImgUri));
                    return this.m_imgDown;
                } else
                {
                    return this.m_imgDown;
                }
            }
        }

        public Image DefToggleImg
        {
            get
            {
                if (this.m_imgDefToggle == null && !String.IsNullOrEmpty(Program.Dir) && !String.IsNullOrEmpty(this.DefToggleImgUri))
                {
                    this.m_imgDefToggle = Image.FromFile(Path.Combine(Program.Dir, this.DefToggleImgUri));
                    return this.m_imgDefToggle;
                } else
                {
                    return this.m_imgDefToggle;
                }
            }
        }

        public Image OverToggleImg
        {
            get
            {
                if (this.m_imgOverToggle == null && !String.IsNullOrEmpty(Program.Dir) && !String.IsNullOrEmpty(this.OverToggleImgUri))
                {
                    this.m_imgOverToggle = Image.FromFile(Path.Combine(Program.Dir, this.OverToggleImgUri));
                    return this.m_imgOverToggle;
                } else
                {
                    return this.m_imgOverToggle;
                }
            }
        }

        public Image DownToggleImg
        {
            get
            {
                if (this.m_imgDownToggle == null && !String.IsNullOrEmpty(Program.Dir) && !String.IsNullOrEmpty(this.DownToggleImgUri))
                {
                    this.m_imgDownToggle = Image.FromFile(Path.Combine(Program.Dir, this.DownToggleImgUri));
                    return this.m_imgDownToggle;
                } else
                {
                    return this.m_imgDownToggle;
                }
            }
        }

        public bool Checked
        {
            get
            {
                return m_checked;
            }
            set
            {
                // The setter shows the resting image for the new state and sets the tooltip:
                // CheckToolTip when checked, UnCheckToolTip otherwise. Reading the image property
                // here may load it from disk, and a null image leaves the picture box blank.
                m_checked = value;
                if (m_checked == false)
                {
                    this.imgBg.Image = DefImg;
                }
                else
                {
                    this.imgBg.Image = DefToggleImg;
                }
                if (m_checked == true)
                {
                    this.toolTip.SetToolTip(this.overlay, this.CheckToolTip);
                }
                else
                {
                    this.toolTip.SetToolTip(this.overlay, this.UnCheckToolTip);
                }
            }
        }

        public string CheckToolTip { get; set; }
        public string UnCheckToolTip { get; set; }

        public ToggleControl()
        {
            InitializeComponent();
            IsTheme = true;
            // InitializeComponent sets AutoScaleMode to Font. It is replaced with Dpi afterwards.
            this.AutoScaleMode = AutoScaleMode.Dpi;
        }
        /// <summary>
        /// Each cached image is disposed and its field set to null, so a later read of an image
        /// property loads the base file again. Dispose calls this before it disposes components.
        /// </summary>
        private void ClearImage()            
        {
            if (m_imgDef != null)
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
            if (m_imgDefToggle != null)
            {
                m_imgDefToggle.Dispose();
                m_imgDefToggle = null;
            }
            if (m_imgOverToggle != null)
            {
                m_imgOverToggle.Dispose();
                m_imgOverToggle = null;
            }
            if (m_imgDownToggle != null)
            {
                m_imgDownToggle.Dispose();
                m_imgDownToggle = null;
            }
        }

        protected override void OnCreateControl()
        {
            // The tooltip is set here only when both texts are non-empty. Otherwise the Checked
            // setter is left to set it.
            if (!string.IsNullOrEmpty(CheckToolTip) && !string.IsNullOrEmpty(UnCheckToolTip))
            {
                if (this.Checked)
                {
                    this.toolTip.SetToolTip(this.overlay, this.CheckToolTip);
                }
                else
                {
                    this.toolTip.SetToolTip(this.overlay, this.UnCheckToolTip);
                }
            }

            // A non-themed, enabled control shows the base image. Every other case goes to
            // ChangeTheme, which returns at once when IsTheme is false, so a disabled non-themed
            // control gets no image here.
            if (!this.IsTheme && this.Enabled)
            {
                this.imgBg.Image = DefImg;
            }
            else
            {
                // A failed theme load, such as a missing file, is logged and swallowed, so
                // base.OnCreateControl still runs.
                try
                {
                    ChangeTheme();
                }
                catch(Exception expt)
                {
                    Common.WriteErrorLog("OnCreateControl", this.GetType().Name, expt);
                }
            }
            base.OnCreateControl();
        }

        public void ChangeCheked(bool check)
        {
            // Assigning Checked already sets the image and the tooltip. The steps below set the
            // same values again from the new state.
            this.Checked = check;
            if (Checked == false)
            {
                this.imgBg.Image = DefImg;
            }
            else
            {
                this.imgBg.Image = DefToggleImg;
            }

            if (this.Checked == true)
            {
                this.toolTip.SetToolTip(this.overlay, this.CheckToolTip);
            }
            else
            {
                this.toolTip.SetToolTip(this.overlay, this.UnCheckToolTip);
            }
        }
        protected override void OnClick(EventArgs e)
        {
            // This sets the tooltip for the state opposite to the current one. base.OnClick raises
            // Click afterwards, so a handler that assigns Checked replaces this tooltip through
            // the setter.
            if (Checked == false)
            {
                this.toolTip.SetToolTip(this.overlay, this.CheckToolTip);
            }
            else
            {
                this.toolTip.SetToolTip(this.overlay, this.UnCheckToolTip);
            }

            base.OnClick(e);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button shows the pressed image. base.OnMouseDown runs for every
            // button.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (Checked == false)
                {   
                    this.imgBg.Image = DownImg;
                }
                else
                {
                    this.imgBg.Image = DownToggleImg;
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Reading DefImg may load it. If it is still null, the image does not change and
            // MouseLeave is not raised to subscribers.
            if (DefImg != null)
            {
                if (Checked == false)
                {
                    this.imgBg.Image = DefImg;
                }
                else
                {
                    this.imgBg.Image = DefToggleImg;
                }
                base.OnMouseLeave(e);
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // The same gate applies to OverImg. Without a hover image, the image stays as it is
            // and MouseEnter is not raised.
            if (OverImg != null)
            {
                if (Checked == false)
                {
                    this.imgBg.Image = OverImg;
                }
                else{
                    this.imgBg.Image = OverToggleImg;
                }
                base.OnMouseEnter(e);
            }
        }

        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            // On release the control returns to the hover image, not the resting one. MouseUp is
            // raised only when OverImg is non-null.
            if (OverImg != null)
            {
                if (Checked == false)
                {
                    this.imgBg.Image = OverImg;
                }
                else
                {
                    this.imgBg.Image = OverToggleImg;
                }

                base.OnMouseUp(e);
            }
        }

        /// <summary>
        /// The overlay is added to Controls before imgBg, so it lies in front of imgBg. These
        /// forwarders and overlay_Click are how pointer input on the children reaches the control's
        /// overrides and events.
        /// </summary>
        private void imgBg_MouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        private void imgBg_MouseEnter(object sender, EventArgs e)
        {
            OnMouseEnter(e);
        }

        private void imgBg_MouseLeave(object sender, EventArgs e)
        {
            OnMouseLeave(e);
        }

        private void imgBg_MouseUp(object sender, MouseEventArgs e)
        {
            OnMouseUp(e);
        }

        /// <summary>
        /// Lets callers show the pressed image from outside. The image changes only when e.Button
        /// is Left.
        /// </summary>
        public void ImgCheck(MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        private void overlay_Click(object sender, EventArgs e)
        {
            OnClick(e);
        }

        public void ChangeTheme()
        {
            if (!IsTheme)
            {
                return;
            }

            // With no settings loaded, or a theme name that matches none of the cases, the current
            // images are kept.
            if (SettingInfo.AppSettingInfo != null)
            {
                try
                {
                    String sTheme = SettingInfo.AppSettingInfo.SELECT_THEME;
                    switch (sTheme)
                    {
                        // Names are matched exactly, including case. These three names share the
                        // base path set.
                        case "blue":
                        case "cust_blue":
                        case "cust_red":

                            SetImg(DefImgUri, OverImgUri, DownImgUri, DefToggleImgUri, OverToggleImgUri, DownToggleImgUri);
                            break;
                        case "gray":
                            SetImg(DefImgUriGray, OverImgUriGray, DownImgUriGray, DefToggleImgUriGray, OverToggleImgUriGray, DownToggleImgUriGray);
                            break;
                        case "brown":
                            SetImg(DefImgUriBrown, OverImgUriBrown, DownImgUriBrown, DefToggleImgUriBrown, OverToggleImgUriBrown, DownToggleImgUriBrown);
                            break;
                        case "green":
                            SetImg(DefImgUriGreen, OverImgUriGreen, DownImgUriGreen, DefToggleImgUriGreen, OverToggleImgUriGreen, DownToggleImgUriGreen);
                            break;
                        case "orange":
                            SetImg(DefImgUriOrange, OverImgUriOrange, DownImgUriOrange, DefToggleImgUriOrange, OverToggleImgUriOrange, DownToggleImgUriOrange);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Errors go back to the caller. OnCreateControl logs them.
                    throw ex;
                }
            }
        }
        private void SetImg(string defUri, string overUri, string downUri, string defToggle, string overToggle, string downToggle)
        {
            // With Program.Dir empty, nothing is loaded. Otherwise all six files are read and
            // written straight into the caches, bypassing the lazy properties. A null path makes
            // Path.Combine throw and a missing file makes Image.FromFile throw; either way the
            // images loaded before the failure stay in place.
            if (!string.IsNullOrEmpty(Program.Dir))
            {
                this.m_imgDef = Image.FromFile(Path.Combine(Program.Dir, defUri));
                this.m_imgOver = Image.FromFile(Path.Combine(Program.Dir, overUri));
                this.m_imgDown = Image.FromFile(Path.Combine(Program.Dir, downUri));
                this.m_imgDefToggle = Image.FromFile(Path.Combine(Program.Dir, defToggle));
                this.m_imgOverToggle = Image.FromFile(Path.Combine(Program.Dir, overToggle));
                this.m_imgDownToggle = Image.FromFile(Path.Combine(Program.Dir, downToggle));

                // The getters now return the images just loaded, so the resting image for the
                // current state is shown at once.
                if (Checked == true)
                {
                    this.imgBg.Image = this.DefToggleImg;
                }
                else
                {
                    this.imgBg.Image = this.DefImg;
                }
            }
        }
    }
}
