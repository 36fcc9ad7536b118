/*
 * Two WPF button subclasses hold image sources as dependency properties that styles and templates
 * can bind to; the code itself never reads these images or switches between them. ImgButton keeps
 * four images and also exposes an Image part of its applied template. ImgRepeatButton, built on
 * RepeatButton, keeps two.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
namespace CysaRex.Win_PostBox.Control {
    public class ImgButton : Button {

        /// <summary>
        /// The image element named "Img" in the button's template; null until the template is
        /// applied.
        /// </summary>
        public Image Img {
            // GetTemplateChild finds named parts only after the template is applied, and the
            // as-cast also gives null when the part called Img is not an Image.
            get { return GetTemplateChild("Img") as Image; }
        }

        /// <summary>
        /// Registered without metadata, so each image property defaults to null and setting it runs
        /// no callback; any visible effect comes only through bindings.
        /// </summary>
        public static readonly DependencyProperty DefaultImageProperty =
            DependencyProperty.Register("DefaultImage", typeof(ImageSource), typeof(ImgButton));
        public ImageSource DefaultImage {
            get { return (ImageSource)GetValue(DefaultImageProperty); }
            set { SetValue(DefaultImageProperty, value); }
        }

        public static readonly DependencyProperty PressImageProperty =
            DependencyProperty.Register("PressImage", typeof(ImageSource), typeof(ImgButton));
        public ImageSource PressImage {
            get { return (ImageSource)GetValue(PressImageProperty); }
            set { SetValue(PressImageProperty, value); }
        }

        public static readonly DependencyProperty MouseOverImageProperty =
            DependencyProperty.Register("MouseOverImage", typeof(ImageSource), typeof(ImgButton));
        public ImageSource MouseOverImage {
            get { return (ImageSource)GetValue(MouseOverImageProperty); }
            set { SetValue(MouseOverImageProperty, value); }
        }

        public static readonly DependencyProperty DisableImageProperty =
            DependencyProperty.Register("DisableImage", typeof(ImageSource), typeof(ImgButton));
        public ImageSource DisableImage {
            get { return (ImageSource)GetValue(DisableImageProperty); }
            set { SetValue(DisableImageProperty, value); }
        }
    }

    public class ImgRepeatButton : RepeatButton {

        /// <summary>
        /// The registered names match ImgButton's but the owner type differs, so these are separate
        /// property identifiers from ImgButton's.
        /// </summary>
        public static readonly DependencyProperty DefaultImageProperty =
            DependencyProperty.Register("DefaultImage", typeof(ImageSource), typeof(ImgRepeatButton));
        public ImageSource DefaultImage {
            get { return (ImageSource)GetValue(DefaultImageProperty); }
            set { SetValue(DefaultImageProperty, value); }
        }

        public static readonly DependencyProperty PressImageProperty =
            DependencyProperty.Register("PressImage", typeof(ImageSource), typeof(ImgRepeatButton));
        public ImageSource PressImage {
            get { return (ImageSource)GetValue(PressImageProperty); }
            set { SetValue(PressImageProperty, value); }
        }
    }
}
