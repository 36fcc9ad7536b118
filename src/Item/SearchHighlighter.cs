/*
 * Converts bound text and a search phrase into a Span in which each case-insensitive occurrence of
 * any space-separated search word is coloured blue. Convert picks the text and the phrase from the
 * bound values, and FindAtContent splits the text into plain and highlighted runs. If building the
 * runs throws, the span falls back to the whole text with no highlighting.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Threading;
using System.Windows.Media;
using System.Windows.Controls;
using CysaRex.ObjData;
using CysaRex.Service;
using CysaRex.Info;
using System.Text.RegularExpressions;

namespace CysaRex.Item
{
    public class SearchHighlighter : IMultiValueConverter
    {
        private static NLog.ILogger _logger = NLog.LogManager.GetCurrentClassLogger();

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values == null || values.Count() == 0)
            {
                return null;
            }

            var content = values[0] as string;
            // With two values the second is the phrase. With three, the first two are joined with
            // a dot and the third is the phrase: {"Sales", "Report", "rep"} gives "Sales.Report"
            // searched for "rep".
            var searchWord = values.Count() > 1 ? values[1] as string : "";

            if(values.Count() == 3)
            {
                content = string.Format("{0}.{1}", values[0] as string, values[1] as string);
                searchWord = values[2] as string;
            }

            Span span = new Span();

            FindAtContent(span, content, searchWord);

            return span;
        }

        private static void FindAtContent(Span span, string content, string searchWord)
        {
            try
            {
                if (string.IsNullOrEmpty(content))
                {
                    return;
                }

                //검색단어가 없으면 그대로 출력
                if (string.IsNullOrEmpty(searchWord))
                {
                    span.Inlines.Add(content);
                    return;
                }

                //공백입력으로 2개 이상의 문구로 검색시 각 문구에 대해 모두 Bold처리 진행.
                string[] words = searchWord.Split(' ');
                string regex_word = string.Empty;
                for (int i = 0; i < words.Count(); i++)
                {
                    if (i == 0)
                    {
                        regex_word = Regex.Escape(words[i]);
                    }
                    else
                    {
                        regex_word += string.Format("|{0}", Regex.Escape(words[i]));
                    }
                }

                regex_word = string.Format("{0}", regex_word);
                Regex regex = new Regex(regex_word, RegexOptions.IgnoreCase);

                // index marks the end of the last match. Text between it and the next match is
                // added as plain text.
                int index = 0;
                foreach (Match match in regex.Matches(content))
                {
                    if (match.Index == 0)
                    {
                        Run matched = new Run(match.Value);
                        matched.Foreground = new SolidColorBrush(Color.FromRgb(39, 161, 255));
                        span.Inlines.Add(matched);

                        index = match.Index + match.Length;
                    }
                    else
                    {
                        span.Inlines.Add(content.Substring(index, match.Index - index));

                        Run matched = new Run(match.Value);
                        matched.Foreground = new SolidColorBrush(Color.FromRgb(39, 161, 255));
                        span.Inlines.Add(matched);

                        index = match.Index + match.Length;
                    }
                }

                // Text after the last match, or all of the text when nothing matched, is added as
                // one plain run.
                if (index < content.Count())
                {
                    span.Inlines.Add(content.Substring(index));
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);

                // Clearing drops any half-built runs so the text doesn't appear twice.
                span.Inlines.Clear();
                span.Inlines.Add(content);
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
