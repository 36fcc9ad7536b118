using CysaRex.Info;
using NLog;
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace CysaRex.Item
{
    public class RoomNoticeHyperLinkConvert : IValueConverter
    {
        private static ILogger _logger = LogManager.GetCurrentClassLogger();
        const string Url = @"((http\://|https\://)|(www.))+[a-zA-Z0-9\u00A1-\uFFFF@:%._\-\+~#?&()//=]{2,256}\.[a-zA-Z0-9\u00A1-\uFFFF]{2,6}\b([-a-zA-Z0-9\u00A1-\uFFFF@:%._\+~#,?&//=]*)";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return null;
                }

                // A non-string value leaves content null. Regex.Matches then throws
                // ArgumentNullException, which the catch logs before returning null.
                string content = value as String;
                Span sp = new Span();
                Regex r = new Regex(Url, RegexOptions.IgnoreCase);


                // current marks the end of the last consumed match, and the text from there to the
                // next match is added as plain text. Example: 3 plain characters followed by a
                // 12-character URL at index 3 add those 3 characters and then the link, leaving
                // current at 15. Any characters past 15 are added after the loop.
                int current = 0;
                foreach (Match m in r.Matches(content))
                {
                    // A match at index 0 has no preceding text, so only the link is added.
                    if (m.Index == 0)
                    {
                        sp.Inlines.Add(MakeHyperLink(m.Value));
                        current = m.Index + m.Length;
                    }
                    else
                    {
                        sp.Inlines.Add(content.Substring(current, m.Index - current));
                        sp.Inlines.Add(MakeHyperLink(m.Value));
                        current = m.Index + m.Length;
                    }

                }
                if (current < content.Count())
                {
                    sp.Inlines.Add(content.Substring(current));
                }
                return sp;
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                return null;
            }

        }

        public Inline MakeHyperLink(string url)
        {
            // The link is a styled Run rather than a Hyperlink, and the click handler reads its
            // target from Tag.
            Run rn = new Run(url);
            rn.Foreground = new SolidColorBrush(Color.FromRgb(39, 161, 255));
            rn.Cursor = Cursors.Hand;
            rn.MouseLeftButtonDown += Run_MouseLeftButtonDown;
            if (url.ToUpper().StartsWith("HTTP") || url.ToUpper().StartsWith("HTTPS"))
            {
                rn.Tag = url;
            }
            else
            {
                rn.Tag = "Http://" + url;
            }

            return rn;
        }

        void Run_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Run rn = sender as Run;
            if (rn != null)
            {
                Service.Common.SetLink(rn.Tag as String, false);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
