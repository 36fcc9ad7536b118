/*
 * A WPF button carrying a default image, a selected image and a Checked flag as dependency
 * properties. Bindings and templates can read them, but the class holds no logic of its own. With
 * null metadata, the images default to null and Checked to false.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
namespace CysaRex.Item
{
    class EmoticonTrayButton : Button
    {
        #region DependencyProperty
        public static readonly DependencyProperty DefaultImageProperty = DependencyProperty.Register("DefaultImage", typeof(ImageSource), typeof(EmoticonTrayButton), null);
        public static readonly DependencyProperty SelectedImageProperty = DependencyProperty.Register("SelectedImage", typeof(ImageSource), typeof(EmoticonTrayButton), null);
        /// <summary>
        /// Nothing in this class switches between the two images when Checked changes. Choosing
        /// which image to show is left to whatever binds these properties.
        /// </summary>
        public static readonly DependencyProperty CheckedProperty = DependencyProperty.Register("Checked", typeof(bool), typeof(EmoticonTrayButton), null);

        public ImageSource DefaultImage
        {
            get { return (ImageSource)GetValue(DefaultImageProperty); }
            set { SetValue(DefaultImageProperty, value); }
        }
        public ImageSource SelectedImage
        {
            get { return (ImageSource)GetValue(SelectedImageProperty); }
            set { SetValue(SelectedImageProperty, value); }
        }
        public bool Checked
        {
            get { return (bool)GetValue(CheckedProperty); }
            set { SetValue(CheckedProperty, value); }
        }
        #endregion
    }
}
