using CysaRex.DB;
using CysaRex.Theme;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CysaRex.ButtonControl
{
    /// <summary>
    /// Check box shown as a flat button whose image, at the left of the text, is the check mark:
    /// an empty box when unchecked, a box filled in the theme colour with a white tick when
    /// checked. With IsLogin set it keeps the white look of the login window whatever the theme.
    /// </summary>
    public class CCheckBox : CheckBox, ITheme
    {
        private Color m_checkColor = Color.FromArgb(16, 136, 227);
        private Image m_noneImg;
        private Image m_checkImg;

        public bool IsLogin { get; set; }

        /// <summary>
        /// The colour of a checked box, set by the theme.
        /// </summary>
        public Color CheckColor
        {
            get { return m_checkColor; }
        }

        public CCheckBox()
        {
            Appearance = Appearance.Button;
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            ImageAlign = ContentAlignment.MiddleLeft;
        }

        protected override void OnCreateControl()
        {
            try
            {
                ChangeTheme();
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex);
            }
            base.OnCreateControl();
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            SetCheckImg();
            base.OnCheckedChanged(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            SetImages();
            base.OnEnabledChanged(e);
        }

        public void ChangeTheme()
        {
            if (IsLogin)
            {
                m_checkColor = Color.White;
            }
            else if (SettingInfo.AppSettingInfo != null)
            {
                // The button colours of the themes; an unknown name keeps the current colour.
                switch (SettingInfo.AppSettingInfo.SELECT_THEME)
                {
                    case "cust_red": m_checkColor = Color.FromArgb(238, 91, 91); break;
                    case "cust_blue": m_checkColor = Color.FromArgb(16, 170, 227); break;
                    case "blue": m_checkColor = Color.FromArgb(16, 136, 227); break;
                    case "gray": m_checkColor = Color.FromArgb(143, 143, 143); break;
                    case "brown": m_checkColor = Color.FromArgb(206, 154, 106); break;
                    case "green": m_checkColor = Color.FromArgb(109, 188, 111); break;
                    case "orange": m_checkColor = Color.FromArgb(246, 138, 96); break;
                }
            }
            SetImages();
        }

        private void SetImages()
        {
            ClearImage();
            Color box = !Enabled ? Color.FromArgb(200, 200, 200) : (IsLogin ? Color.White : Color.FromArgb(170, 170, 170));
            m_noneImg = DrawBox(box, Color.Empty, Color.Empty);
            m_checkImg = IsLogin ? DrawBox(Color.White, Color.Empty, Color.White)
                                 : DrawBox(Enabled ? m_checkColor : box, Enabled ? m_checkColor : box, Color.White);
            SetCheckImg();
        }

        private void SetCheckImg()
        {
            Image = Checked ? m_checkImg : m_noneImg;
        }

        private static Image DrawBox(Color border, Color fill, Color tick)
        {
            var bmp = new Bitmap(14, 14);
            using (var g = Graphics.FromImage(bmp))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                if (fill != Color.Empty)
                {
                    using (var b = new SolidBrush(fill)) g.FillRectangle(b, 0, 0, 13, 13);
                }
                using (var p = new Pen(border)) g.DrawRectangle(p, 0, 0, 13, 13);
                if (tick != Color.Empty)
                {
                    using (var p = new Pen(tick, 2f)) g.DrawLines(p, new[] { new Point(3, 7), new Point(6, 10), new Point(11, 4) });
                }
            }
            return bmp;
        }

        private void ClearImage()
        {
            Image = null;
            if (m_noneImg != null) { m_noneImg.Dispose(); m_noneImg = null; }
            if (m_checkImg != null) { m_checkImg.Dispose(); m_checkImg = null; }
        }

        protected override void Dispose(bool disposing)
        {
            ClearImage();
            base.Dispose(disposing);
        }
    }
}
