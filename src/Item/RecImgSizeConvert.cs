/*
 * An attached Size property for WPF Rectangles, given as a "width|height" string, that resizes the
 * rectangle when it changes. Widths below 280 are applied as given. From 280 up, the rectangle
 * gets a minimum width of 280 and a maximum of the given width, and its height is scaled for the
 * 280-wide case. Parse errors and other exceptions in the callback are logged through NLog and not
 * rethrown.
 */
using System;
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Controls;

using NLog;

namespace CysaRex.Item
{
    public static class RecImgSizeConvert
    {
        private static NLog.ILogger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Defaults to null; OnSizeChanged runs only when the string actually changes, so setting
        /// the same value again does nothing.
        /// </summary>
        public static readonly DependencyProperty SizeProperty =
        DependencyProperty.RegisterAttached("Size", typeof(string), typeof(RecImgSizeConvert), new PropertyMetadata(null, OnSizeChanged));

        public static string GetSize(DependencyObject d)
        {
            return d.GetValue(SizeProperty) as string;
        }

        public static void SetSize(DependencyObject d, string value)
        {
            d.SetValue(SizeProperty, value);
        }

        private static void OnSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (d == null)
                    return;

                // Other element types that carry the property are ignored.
                if (d is Rectangle)
                {
                    Rectangle rect = d as Rectangle;

                    string size = e.NewValue as string;
                    if (size != null)
                    {
                        string[] spliteSize = size.Split('|');
                        // Anything other than exactly two parts, such as "300" or "1|2|3", leaves
                        // the rectangle unchanged.
                        if (spliteSize.Length == 2)
                        {

                            //매개변수 가져오기

                            double newWidth = double.NaN;
                            double newHeight = double.NaN;

                            try
                            {
                                //넓이값
                                newWidth = double.Parse(spliteSize[0]);
                                //높이값
                                newHeight = double.Parse(spliteSize[1]);
                            }
                            catch (Exception exc)
                            {
                                logger.Error(exc);

                                // After a failed parse both values are NaN, and NaN < 280 is
                                // false, so control goes to the 280-and-over branch.
                                newWidth = double.NaN;
                                newHeight = double.NaN;
                            }

                            //너비값 체크
                            if (newWidth < 280)
                            {
                                //크기 변환
                                rect.ClearValue(FrameworkElement.MinWidthProperty);
                                // Clearing any minimum or maximum left by an earlier wide size
                                // lets the explicit Width take effect.
                                rect.ClearValue(FrameworkElement.MaxWidthProperty);
                                rect.Width = newWidth;
                                rect.Height = newHeight;
                            }
                            else
                            {
                                //너비값이 280보다 큰 경우
                                rect.MinWidth = 280;
                                rect.MaxWidth = newWidth;
                                // For example, "560|400" gives MinWidth 280, MaxWidth 560 and
                                // Height 280*400/560 = 200, keeping the 560:400 ratio at the
                                // minimum width.
                                rect.Height = (double)(280 * newHeight) / newWidth; //높이는 너비값에 따라 변경
                            }
                        }
                    }

                }
            }
            catch (Exception exc)
            {
                logger.Error(exc);
            }
        }
    }
}
