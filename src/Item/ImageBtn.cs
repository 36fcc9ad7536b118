/*
 * A WPF button that holds three image sources, for the normal, pressed and mouse-over states, and
 * a caption string, all as dependency properties that a style or template can bind to. The class
 * has no drawing logic of its own, so whatever template is applied decides how and when each value
 * appears.
 */
using System.Windows;
using System.Windows.Media;

namespace CysaRex.Item
{
    public class ImageBtn : System.Windows.Controls.Button
    {
        #region Dependency Property
        /// <summary>
        /// Registered with no metadata, so each property defaults to null and has no change
        /// callback; setting one only stores the value for bindings to read.
        /// </summary>
        public static readonly DependencyProperty DefaultImageProperty = DependencyProperty.Register("DefaultImage", typeof(ImageSource), typeof(ImageBtn), null);
        public static readonly DependencyProperty PressImageProperty = DependencyProperty.Register("PressImage", typeof(ImageSource), typeof(ImageBtn), null);
        public static readonly DependencyProperty OverImageProperty = DependencyProperty.Register("OverImage", typeof(ImageSource), typeof(ImageBtn), null);
        public static readonly DependencyProperty BtnTextProperty = DependencyProperty.Register("BtnText", typeof(string), typeof(ImageBtn), null);
        #endregion

        #region Public Function

        /// <summary>
        /// 기본 이미지
        /// </summary>
        public ImageSource DefaultImage
        {
            // These wrappers only forward to GetValue and SetValue, and bindings and styles write
            // the dependency property directly, so they would bypass any extra logic placed here.
            get { return (ImageSource)GetValue(DefaultImageProperty); }
            set { SetValue(DefaultImageProperty, value); }
        }

        /// <summary>
        /// 클릭 이미지
        /// </summary>
        public ImageSource PressImage
        {
            get { return (ImageSource)GetValue(PressImageProperty); }
            set { SetValue(PressImageProperty, value); }
        }


        /// <summary>
        /// 마우스 오버 이미지
        /// </summary>
        public ImageSource OverImage
        {
            get { return (ImageSource)GetValue(OverImageProperty); }
            set { SetValue(OverImageProperty, value); }
        }

        /// <summary>
        /// 버튼 텍스트
        /// </summary>
        public string BtnText
        {
            get { return (string)GetValue(BtnTextProperty); }
            set { SetValue(BtnTextProperty, value); }
        }
        #endregion
    }
}
