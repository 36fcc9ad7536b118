using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Windows.Interop;
using System.Windows.Media;
using CysaRex.Service;
using System.Windows;
using System.Windows.Media.Imaging;

namespace CysaRex.Info
{
    /// <summary>
    /// Use this converter when you need to convert a string containing a file extension (e.g. ".txt") into an ImageSource using a cache
    /// Usage: ImageSource iSource = (ImageSource)iConverter.Convert("jpg", typeof(object), null, null);
    /// </summary>
    public class ExtentionToCachedImageConverter : IValueConverter
    {
        // Holds a cache of Icons for extentions that have
        // already been converted when we are using the Cached method
        Dictionary<string, ImageSource> ExtentionDic;
        /// <summary>
        /// Each converter instance keeps its own icon cache, keyed by extension.
        /// </summary>
        public ExtentionToCachedImageConverter()
        {
            ExtentionDic = new Dictionary<string, ImageSource>();
        }
        ~ExtentionToCachedImageConverter()
        {
            ExtentionDic.Clear();
            ExtentionDic = null;
        }
        public object Convert(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            try
            {
                // The value is expected without a dot: "jpg" becomes ".jpg". A value of ".jpg"
                // would become "..jpg".
                string sExt = "." + value.ToString();
                if (ExtentionDic.ContainsKey(sExt))
                {
                    return ExtentionDic[sExt];
                }
                else
                {
                    System.Drawing.Icon iconForExtention = IconReader.GetFileIcon(sExt,
                        IconReader.IconSize.Small, false);

                    // No icon means nothing is cached, so that extension is looked up again on the
                    // next call.
                    if (iconForExtention != null)
                    {
                        ExtentionDic.Add(sExt, GetIcon(iconForExtention));
                        return ExtentionDic[sExt];
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                Service.Common.WriteErrorLog("Convert", this.GetType().Name, ex);
                return null;
            }
        }

        public System.Windows.Media.ImageSource GetIcon(System.Drawing.Icon icon)
        {
            // Int32Rect.Empty takes the whole icon, and the empty size options keep its native
            // size.
            return Imaging.CreateBitmapSourceFromHIcon(
                icon.Handle,
                Int32Rect.Empty,
                BitmapSizeOptions.FromEmptyOptions());
        }


        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException("Two way conversion is not supported.");
        }
    }
}
