/*
 * A radio button drawn as a flat button whose checked state shows only through an image list.
 * Index 0 holds the unchecked image and index 1 the checked one. In themed mode, OnCreateControl
 * creates a 15x15 ImageList and ChangeTheme fills it with the pair chosen by the app's selected
 * theme name. The images come from files under Program.Dir or from embedded resources. When
 * IsNotTheme is set, the pair comes instead from the UriNoneImg and UriCheckImg files and is
 * scaled to the control's size. OnCheckedChanged keeps ImageIndex in step with Checked, so the
 * image swaps whenever the selection moves.
 */
using CysaRex.Service;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using CysaRex.Theme;
using CysaRex.DB;

namespace CysaRex.ButtonControl
{
    public class CRadio : RadioButton, ITheme
    {
        public CRadio()
        {
            // UserPaint, AllPaintingInWmPaint and DoubleBuffer make the control paint in one
            // buffered pass, which avoids flicker when the image changes.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            Appearance = Appearance.Button;
            FlatStyle = FlatStyle.Flat;
            // Flat button appearance with no border, and empty hover, press and checked background
            // colors, so state is shown only by the image and not by a color change.
            FlatAppearance.BorderSize = 0;
            //선택됐을때 배경색상
            FlatAppearance.MouseOverBackColor = FlatAppearance.MouseDownBackColor = FlatAppearance.CheckedBackColor = Color.Empty;


            BackgroundImageLayout = ImageLayout.Stretch;
        }

        /// <summary>
        /// When true, ChangeTheme returns at once and OnCreateControl uses the
        /// UriNoneImg/UriCheckImg pair instead of the theme images.
        /// </summary>
        bool m_isNotTheme = false;
        public bool IsNotTheme
        {
            get
            {
                return m_isNotTheme;
            }
            set
            {
                m_isNotTheme = value;
            }
        }
        /// <summary>
        /// Path relative to Program.Dir for the unchecked image; read only when IsNotTheme is true.
        /// </summary>
        public string UriNoneImg
        {
            get;
            set;
        }
        Image m_noneImg;
        /// <summary>
        /// Loads the file on first read and caches it; while Program.Dir or UriNoneImg is empty it
        /// returns null and tries again on the next read, and Image.FromFile throws if the file is
        /// missing.
        /// </summary>
        Image NoneImg
        {
            get
            {
                if (m_noneImg == null && !string.IsNullOrEmpty(Program.Dir) && !string.IsNullOrEmpty(UriNoneImg))
                {
                    m_noneImg = Image.FromFile(Path.Combine(Program.Dir, UriNoneImg));
                }

                return m_noneImg;
            }
        }

        public string UriCheckImg
        {
            get;
            set;
        }
        Image m_checkImg;
        /// <summary>
        /// Same lazy load and cache as NoneImg, for the checked image.
        /// </summary>
        Image CheckImg
        {
            get
            {
                if (m_checkImg == null && !string.IsNullOrEmpty(Program.Dir) && !string.IsNullOrEmpty(UriCheckImg))
                {
                    m_checkImg = Image.FromFile(Path.Combine(Program.Dir, UriCheckImg));
                }

                return m_checkImg;
            }
        }

        /// <summary>
        /// Releases the cached images loaded from UriNoneImg and UriCheckImg before the base
        /// control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(m_noneImg!=null)
            {
                m_noneImg.Dispose();
                m_noneImg = null;
            }

            if(m_checkImg!=null)
            {
                m_checkImg.Dispose();
                m_checkImg = null;
            }

            base.Dispose(disposing);
        }
        protected override void OnCreateControl()
        {
            // A Tag that is not a string becomes null through the "as" cast, so the tooltip gets
            // no text.
            if(this.Tag!=null)
            {
                ToolTip tip = new ToolTip();
                tip.SetToolTip(this, this.Tag as string);
            }

            if (!IsNotTheme)
            {
                // The ImageList must exist before ChangeTheme, because both SetCheckImg overloads
                // use ImageList.Images without a null check.
                ImageList = new ImageList();
                ImageList.ImageSize = new Size(15, 15);

                try
                {
                    ChangeTheme();
                }
                catch (Exception ex)
                {
                    // A failing theme load, such as a missing image file, is logged so the control
                    // is still created, just without state images.
                    Common.WriteErrorLog("OnCreateControl", GetType().Name, ex);
                }
            }
            else
            {
                // Both images are required; if either is null, no ImageList is set and the button
                // shows no state image.
                if (NoneImg != null && CheckImg != null)
                {
                    ImageList = new ImageList();
                    // The list scales both images to the control's size at creation, e.g. a 40x20
                    // control gets 40x20 images.
                    ImageList.ImageSize = this.Size;

                    ImageList.Images.Add(NoneImg);
                    ImageList.Images.Add(CheckImg);

                    this.CheckAlign = ContentAlignment.MiddleCenter;

                    if (Checked == false)
                    {
                        ImageIndex = 0;
                    }
                    else
                    {
                        ImageIndex = 1;
                    }
                }
            }           

            base.OnCreateControl();
        }

        /// <summary>
        /// ImageIndex is updated before the base call raises CheckedChanged, so handlers already
        /// see the matching image.
        /// </summary>
        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Checked == false)
            {
                ImageIndex = 0;
            }
            else
            {
                ImageIndex = 1;
            }
            base.OnCheckedChanged(e);
        }

        /// <summary>
        /// Does nothing when IsNotTheme is set, when AppSettingInfo is null, or when the theme name
        /// matches no case; in each of these cases the current images stay.
        /// </summary>
        public void ChangeTheme()
        {
            if (IsNotTheme)
            {
                return;
            }

            if (SettingInfo.AppSettingInfo != null)
            {
                try
                {
                    switch (SettingInfo.AppSettingInfo.SELECT_THEME)
                    {
                    case "cust_blue":
                        SetCheckImg(@"Resources\Img\Popup\radio_none.png", @"Resources\Img\Popup\radio_on_cust_blue.png");
                        break;
                    case "blue":
                        // The "blue" theme uses embedded resources, so it is the only case that
                        // works when Program.Dir is empty.
                        SetCheckImg(CysaRex.Properties.Resources.radio_none, CysaRex.Properties.Resources.radio_on);
                        break;
                    case "gray":
                        SetCheckImg(@"Resources\Img\Popup\Gray\radio_none.png", @"Resources\Img\Popup\Gray\radio_on.png");
                        break;
                    case "brown":
                        SetCheckImg(@"Resources\Img\Popup\Brown\radio_none.png", @"Resources\Img\Popup\Brown\radio_on.png");
                        break;
                    case "green":
                        SetCheckImg(@"Resources\Img\Popup\Green\radio_none.png", @"Resources\Img\Popup\Green\radio_on.png");
                        break;
                    case "cust_red":
                        SetCheckImg(@"Resources\Img\Popup\radio_none.png", @"Resources\Img\Popup\radio_on_cust_red.png");
                        break;
                    case "orange":
                        SetCheckImg(@"Resources\Img\Popup\Orange\radio_none.png", @"Resources\Img\Popup\Orange\radio_on.png");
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
        /// Does nothing when Program.Dir is empty. Otherwise it replaces any existing pair, so
        /// index 0 stays unchecked and index 1 stays checked, then re-selects the index for the
        /// current Checked value.
        /// </summary>
        void SetCheckImg(string uriNone, string uriOn)
        {
            if (!string.IsNullOrEmpty(Program.Dir))
            {
                var imgNone = Image.FromFile(Path.Combine(Program.Dir, uriNone));
                var imgOn = Image.FromFile(Path.Combine(Program.Dir, uriOn));

                if(this.ImageList.Images.Count>0)
                {
                    this.ImageList.Images.Clear();
                    this.ImageList.Images.Add(imgNone);
                    this.ImageList.Images.Add(imgOn);
                    // Repaints at once when a theme change replaces images that are already shown.
                    this.Refresh();
                }
                else
                {
                    this.ImageList.Images.Add(imgNone);
                    this.ImageList.Images.Add(imgOn);
                }                

                if(!Checked)
                {
                    this.ImageIndex = 0;
                }
                else
                {
                    this.ImageIndex = 1;
                }
            }
        }

        /// <summary>
        /// Same replacement as the path overload, for in-memory bitmaps, with no directory check.
        /// </summary>
        void SetCheckImg(Bitmap bmNone, Bitmap bmpOn)
        {
            if (this.ImageList.Images.Count > 0)
            {
                this.ImageList.Images.Clear();
                this.ImageList.Images.Add(bmNone);
                this.ImageList.Images.Add(bmpOn);
                this.Refresh();
            }
            else
            {
                this.ImageList.Images.Add(bmNone);
                this.ImageList.Images.Add(bmpOn);
            }

            if (!Checked)
            {
                this.ImageIndex = 0;
            }
            else
            {
                this.ImageIndex = 1;
            }
        }
    }
}
