/*
 * Builds a CTextBlockEx's inlines from a bound string, turning each mention token into a coloured
 * name run and leaving the text around it plain. OnContentChanged clears the block, and
 * FindAtContent consumes the string token by token, appending runs in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

using CysaRex.ObjData;
using CysaRex.Info;
using CysaRex.Service;
using System.Windows.Controls;
using CysaRex.PopupWin;

namespace CysaRex.Item
{
    public static class TextConvertEx
    {
        private const string atPattern = @"\|>@empseq=""([^""]+)?"",name=""([^""]+)?""@<\|";
        static readonly Regex regexAt = new Regex(@"\|>@empseq=""([^""]+)?"",name=""([^""]+)?""@<\|");

         public static readonly DependencyProperty ContentProperty =
             DependencyProperty.RegisterAttached(
                 "Content",
                 typeof(string),
                 typeof(TextConvertEx),
                 new PropertyMetadata(null, OnContentChanged));

        public static string GetContent(DependencyObject d)
        {
            return d.GetValue(ContentProperty) as string;
        }

        public static void SetContent(DependencyObject d, string value)
        {
            d.SetValue(ContentProperty, value);
        }

        /// <summary>
        /// Uses the same left-to-right token replacement as TBConvert.GetAtText and returns the
        /// text with names in place of tokens.
        /// </summary>
        public static string GetAtText(string content)
        {
            var regex = new Regex(atPattern);
            var match = regex.Match(content);

            if (!match.Success)
                return content;

            var atObj = new AtObj(match.Value);

            content = content.Remove(match.Index, match.Length);
            content = content.Insert(match.Index, atObj.EmpName);

            return GetAtText(content);
        }

        #region 언급처리
        private static void FindAtContent(CTextBlockEx txtBlock, string content)
        {

            if (string.IsNullOrEmpty(content)) return;

            var regex = new Regex(atPattern);
            var match = regex.Match(content);
            if (!match.Success)
            {
                if (!string.IsNullOrEmpty(content))
                {
                    txtBlock.Inlines.Add(content);
                }

                return;
            }

            // Text before a token is emitted first and cut off, so the next call sees the token at
            // index 0. "Hi <token> there" gives "Hi ", then the name, then " there".
            if (match.Index == 0)
            {
                //if 언급객체가 앞으로오는경우..
                content = content.Remove(match.Index, match.Index + match.Length);

                var atObj = new AtObj(match.Value);

                //if 언급객체가 나인경우
                Run atName = new Run(atObj.EmpName);
                // A mention of the logged-in user is green and any other is blue. IsRead then
                // overrides both with grey.
                atName.Foreground = atObj.EmpSeq.Equals(UserInfo.loginInfo.empSeq) ? new SolidColorBrush(Color.FromRgb(23, 175, 126)) : new SolidColorBrush(Color.FromRgb(0, 138, 255));

                if (txtBlock.IsRead)
                {
                    atName.Foreground = new SolidColorBrush(Color.FromRgb(175, 175, 175));
                }

                txtBlock.Inlines.Add(atName);
            }
            else
            {
                var beforeContent = content.Substring(0, match.Index);
                content = content.Remove(0, match.Index);

                txtBlock.Inlines.Add(beforeContent);
            }

            FindAtContent(txtBlock, content);
        }
        #endregion

        private static void OnContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CTextBlockEx txtBlock = d as CTextBlockEx;
            if (txtBlock == null) return;

            // Inlines are cleared before the empty check, so a null or empty value leaves the
            // block blank.
            txtBlock.Inlines.Clear();

            string content = (string)e.NewValue;
            if (string.IsNullOrEmpty(content)) return;

            FindAtContent(txtBlock, content);
        }
    }
}
