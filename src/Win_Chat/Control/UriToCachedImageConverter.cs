/*
 * Turns a string address into a WPF image for data binding, loading each distinct address once and
 * handing back the stored result on later calls. The dictionary is shared by every Convert call on
 * one converter instance, and each access to it holds a lock on the dictionary itself. Calling
 * ClearImgList empties it, so the next conversion of any address loads that image again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace CysaRex.Win_Chat.Control
{
    /// <summary>
    /// Turns an image address (a URL or a file path) into an image, keeping each image loaded once
    /// per view until ClearImgList empties the cache.
    /// </summary>
    public class UriToCachedImageConverter : IValueConverter
    {
        private readonly Dictionary<string, ImageSource> m_imgList = new Dictionary<string, ImageSource>();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string uri = value as string;
            if (string.IsNullOrEmpty(uri))
                return null;
            lock (m_imgList)
            {
                ImageSource img;
                if (!m_imgList.TryGetValue(uri, out img))
                {
                    try
                    {
                        var bmp = new BitmapImage();
                        bmp.BeginInit();
                        // OnLoad keeps the decoded image in memory rather than reading the source
                        // again when it is drawn.
                        bmp.CacheOption = BitmapCacheOption.OnLoad;
                        // RelativeOrAbsolute accepts both URLs and file paths; a string that
                        // cannot be parsed throws here and ends in the catch.
                        bmp.UriSource = new Uri(uri, UriKind.RelativeOrAbsolute);
                        bmp.EndInit();
                        img = bmp;
                    }
                    catch (Exception) { img = null; }
                    // A failed load is stored as null too, so that address returns null without
                    // retrying until ClearImgList runs.
                    m_imgList[uri] = img;
                }
                return img;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public void ClearImgList()
        {
            lock (m_imgList) m_imgList.Clear();
        }
    }

    /// <summary>
    /// The same cache for emoticon images.
    /// </summary>
    public class UriToCachedEmoticonConverter : UriToCachedImageConverter
    {
    }
}
