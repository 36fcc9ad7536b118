using CysaRex.DB;
using CysaRex.Theme;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace CysaRex.ButtonControl
{
    /// <summary>
    /// Image button of the main window's info bar with a red balloon at its top right: the unread
    /// count when IsCount is set (the button widens to fit it), else a dot for a new alert or "@"
    /// for a new mention, until SetRead. The three state images follow the theme.
    /// </summary>
    public class BalloonButtonControl : UserControl, ITheme
    {
        #region Property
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
        public string Tip { get; set; }

        /// <summary>
        /// Shows the count balloon; otherwise only the new and mention marks are shown.
        /// </summary>
        public bool IsCount { get; set; }

        /// <summary>
        /// Leaves out the spacing at the right edge, for the last button of a row.
        /// </summary>
        public bool HideRightPanel
        {
            get { return m_hideRightPanel; }
            set { m_hideRightPanel = value; ResizeToBalloon(); }
        }

        public int BalloonCount
        {
            get { return m_count; }
            set { m_count = value; ResizeToBalloon(); Invalidate(); }
        }

        public bool BNew
        {
            get { return m_new; }
            set { m_new = value; Invalidate(); }
        }

        public bool BMewntion
        {
            get { return m_mention; }
            set { m_mention = value; Invalidate(); }
        }
        #endregion

        private const int RIGHT_SPACE = 3;
        private int m_count;
        private bool m_new;
        private bool m_mention;
        private bool m_hideRightPanel;
        private Image m_imgDef;
        private Image m_imgOver;
        private Image m_imgDown;
        private Image m_imgShow;
        private ToolTip m_toolTip;

        public BalloonButtonControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
            Cursor = Cursors.Hand;
        }

        public void SetRead()
        {
            m_new = m_mention = false;
            Invalidate();
        }

        protected override void OnCreateControl()
        {
            if (!string.IsNullOrEmpty(Tip))
            {
                m_toolTip = new ToolTip { ShowAlways = true };
                m_toolTip.SetToolTip(this, Tip);
            }
            try
            {
                ChangeTheme();
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex);
            }
            ResizeToBalloon();
            base.OnCreateControl();
        }

        public void ChangeTheme()
        {
            string theme = SettingInfo.AppSettingInfo == null ? "blue" : SettingInfo.AppSettingInfo.SELECT_THEME;
            switch (theme)
            {
                case "gray":
                    SetImg(DefImgUriGray, OverImgUriGray, DownImgUriGray);
                    break;
                case "brown":
                    SetImg(DefImgUriBrown, OverImgUriBrown, DownImgUriBrown);
                    break;
                case "green":
                    SetImg(DefImgUriGreen, OverImgUriGreen, DownImgUriGreen);
                    break;
                case "orange":
                    SetImg(DefImgUriOrange, OverImgUriOrange, DownImgUriOrange);
                    break;
                default:
                    SetImg(DefImgUri, OverImgUri, DownImgUri);
                    break;
            }
        }

        private void SetImg(string uriDef, string uriOver, string uriDown)
        {
            ClearImage();
            m_imgDef = LoadImage(uriDef ?? DefImgUri);
            m_imgOver = LoadImage(uriOver ?? OverImgUri) ?? m_imgDef;
            m_imgDown = LoadImage(uriDown ?? DownImgUri) ?? m_imgDef;
            m_imgShow = m_imgDef;
            Invalidate();
        }

        /// <summary>
        /// An image path relative to the program folder; a missing file shows no image.
        /// </summary>
        private static Image LoadImage(string uri)
        {
            if (string.IsNullOrEmpty(Program.Dir) || string.IsNullOrEmpty(uri))
            {
                return null;
            }
            string path = Path.Combine(Program.Dir, uri.Replace('\\', Path.DirectorySeparatorChar));
            return File.Exists(path) ? Image.FromFile(path) : null;
        }

        private string BalloonText
        {
            get
            {
                if (IsCount)
                {
                    return m_count > 0 ? m_count.ToString() : null;
                }
                return m_mention ? "@" : (m_new ? string.Empty : null);
            }
        }

        private Size BalloonSize(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return new Size(8, 8);
            }
            Size size = TextRenderer.MeasureText(text, BalloonFont);
            return new Size(Math.Max(size.Width + 2, 15), 15);
        }

        private Font m_balloonFont;
        private Font BalloonFont
        {
            get { return m_balloonFont ?? (m_balloonFont = new Font(Font.FontFamily, 7.5f, FontStyle.Bold)); }
        }

        /// <summary>
        /// With a count the button is as wide as its image plus half the balloon, at least its
        /// minimum width; the owner lays the row out again on SizeChanged.
        /// </summary>
        private void ResizeToBalloon()
        {
            if (MinimumSize.Width == 0)
            {
                return;
            }
            int width = MinimumSize.Width;
            string text = BalloonText;
            if (IsCount && text != null)
            {
                width = Math.Max(width, MinimumSize.Width - 8 + BalloonSize(text).Width);
            }
            if (!m_hideRightPanel)
            {
                width += RIGHT_SPACE;
            }
            if (Width != width)
            {
                Width = width;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int imgArea = MinimumSize.Width > 0 ? MinimumSize.Width : Width;
            if (m_imgShow != null)
            {
                e.Graphics.DrawImage(m_imgShow, (imgArea - m_imgShow.Width) / 2, (Height - m_imgShow.Height) / 2, m_imgShow.Width, m_imgShow.Height);
            }

            string text = BalloonText;
            if (text == null)
            {
                return;
            }
            Size size = BalloonSize(text);
            int right = Width - (m_hideRightPanel ? 0 : RIGHT_SPACE);
            var rect = new Rectangle(right - size.Width, Math.Max(0, Height / 2 - 16), size.Width - 1, size.Height - 1);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (var path = new GraphicsPath())
            {
                int d = Math.Min(rect.Height, rect.Width);
                path.AddArc(rect.X, rect.Y, d, d, 90, 180);
                path.AddArc(rect.Right - d, rect.Y, d, d, 270, 180);
                path.CloseFigure();
                using (var brush = new SolidBrush(Color.FromArgb(240, 65, 52)))
                {
                    e.Graphics.FillPath(brush, path);
                }
            }
            if (text.Length > 0)
            {
                TextRenderer.DrawText(e.Graphics, text, BalloonFont, rect, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            m_imgShow = m_imgOver;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            m_imgShow = m_imgDef;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_imgShow = m_imgDown;
                Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_imgShow = m_imgOver;
                Invalidate();
            }
            base.OnMouseUp(e);
        }

        private void ClearImage()
        {
            m_imgShow = null;
            foreach (var img in new[] { m_imgDef, m_imgOver, m_imgDown })
            {
                if (img != null) img.Dispose();
            }
            m_imgDef = m_imgOver = m_imgDown = null;
        }

        protected override void Dispose(bool disposing)
        {
            ClearImage();
            if (disposing)
            {
                if (m_toolTip != null) m_toolTip.Dispose();
                if (m_balloonFont != null) m_balloonFont.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
