/*
 * Renders a bound message string into a CTextBlock. Line breaks are normalised to "\r\n" and the
 * text is added as one run. Each URL is then wrapped in a Hyperlink, and each mention token of the
 * form |>@empseq="…",name="…"@<| is replaced by a clickable coloured name. String offsets are
 * mapped into the block with ToTextPointer. Mentions are handled one at a time by re-reading the
 * block's text after each replacement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Navigation;
using Color = System.Windows.Media.Color;
using System.Xml.Serialization;
using CysaRex.ObjData;
using CysaRex.Info;
using CysaRex.Service;
using CysaRex;

namespace CysaRex.Item
{
    public static class TBConvert
    {
        #region REGEX
        private const string Url = @"((http\://|https\://)|(www.))+[a-zA-Z0-9\u00A1-\uFFFF@:%._\-\+~#?&()//=]{2,256}\.[a-zA-Z0-9\u00A1-\uFFFF]{2,6}\b([-a-zA-Z0-9\u00A1-\uFFFF@:%._\+~#,?&//=]*)";

        /// <summary>
        /// Both separators are split on and rejoined with "\r\n", so a bare "\n" becomes "\r\n"
        /// before match offsets are taken.
        /// </summary>
        private static string[] sSeparators = new string[] { "\r\n", "\n" };

        static readonly Regex regexUrl = new Regex(@"((http\://|https\://)|(www.))+[a-zA-Z0-9\u00A1-\uFFFF@:%._\-\+~#?&()//=]{2,256}\.[a-zA-Z0-9\u00A1-\uFFFF]{2,6}\b([-a-zA-Z0-9\u00A1-\uFFFF@:%._\+~#,?&//=]*)");

        private const string atPattern = @"\|>@empseq=""([^""]+)?"",name=""([^""]+)?""@<\|";
        static readonly Regex regexAt = new Regex(@"\|>@empseq=""([^""]+)?"",name=""([^""]+)?""@<\|");
        #endregion

        #region Property
        public static readonly DependencyProperty ContentProperty =
             DependencyProperty.RegisterAttached(
                 "Content",
                 typeof(string),
                 typeof(TBConvert),
                 new PropertyMetadata(null, OnContentChanged));

        public static string GetContent(DependencyObject d)
        {
            return d.GetValue(ContentProperty) as string;
        }

        public static void SetContent(DependencyObject d, string value)
        {
            d.SetValue(ContentProperty, value);
        }
        #endregion

        // 텍스트 길이
        public static Size MeasureString(this CTextBlock tb, string candidate)
        {
            // Tokens are swapped for names first, so the size reflects the text as displayed. The
            // measurement uses the block's own font family, style, weight, stretch and size.
            candidate = GetAtText(candidate);
            var formattedText = new FormattedText(
                candidate,
                System.Globalization.CultureInfo.CurrentUICulture,
                FlowDirection.LeftToRight,
                new Typeface(tb.FontFamily, tb.FontStyle, tb.FontWeight, tb.FontStretch),
                tb.FontSize,
                Brushes.Black);
            return new Size(formattedText.Width, formattedText.Height);
        }

        /// <summary>
        /// Replaces one token per call, left to right, with the EmpName of the AtObj built from it,
        /// and recurses until none is left. A string without tokens comes back unchanged.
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

        /// <summary>
        /// Returns the length of the text with only its first token counted as the name instead of
        /// the raw token.
        /// </summary>
        static int GetAtLength(string text)
        {
            var regex = new Regex(atPattern);
            var match = regex.Match(text);

            if (!match.Success)
                return text.Length;

            var atObj = new AtObj(match.Value);
            return text.Length - match.Length + atObj.EmpName.Length;
        }

        static void OnContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CTextBlock txtBlock = d as CTextBlock;
            if (txtBlock == null) return;

            string content = (string)e.NewValue;
            if (string.IsNullOrEmpty(content)) return;

            var lines = content.Split(sSeparators, StringSplitOptions.None);
            // Split always yields at least one element, so First is defined. Lines of equal length
            // keep their original order.
            var maxText = lines.OrderByDescending(c => GetAtLength(c)).First();
            content = string.Join("\r\n", lines);

            txtBlock.Inlines.Clear();
            txtBlock.Inlines.Add(content.Substring(0));

            txtBlock.MeasureString(maxText);
            
            // 링크처리
            foreach (Match match in regexUrl.Matches(content))
            {
                var startPos = txtBlock.ToTextPointer(match.Index);
                var endPos = txtBlock.ToTextPointer(match.Index + match.Length);

                try
                {
                    //내가보낸메시지면 링크색상 흰색으로.
                    Hyperlink link = new Hyperlink(startPos, endPos);
                    if (txtBlock.IsSend)
                    {
                        // For the sender's own messages the link is white only while it is not
                        // hovered.
                        var style = new Style();
                        style.TargetType = typeof(Hyperlink);
                        var trigger = new Trigger { Property = ContentElement.IsMouseOverProperty, Value = false };
                        trigger.Setters.Add(new Setter { Property = TextElement.ForegroundProperty, Value = Brushes.White });
                        style.Triggers.Clear();
                        style.Triggers.Add(trigger);
                        link.Style = style;
                    }

                    if (match.Value.ToUpper().StartsWith("HTTP") || match.Value.ToUpper().StartsWith("HTTPS"))
                        link.NavigateUri = new Uri(match.Value);
                    else
                        link.NavigateUri = new Uri("Http://" + match.Value);
                    
                    link.RequestNavigate += new RequestNavigateEventHandler(link_RequestNavigate);
                }
                catch (Exception ex)
                {
                    Common.WriteErrorLog("OnContentChanged", match.Value, ex);
                }
            }

            // 언급처리
            FindAtContent(txtBlock);           
        }

        private static void FindAtContent(CTextBlock txtBlock)
        {
            string content = (new TextRange(txtBlock.ContentStart, txtBlock.ContentEnd)).Text;
            if (string.IsNullOrEmpty(content)) return;

            var regex = new Regex(atPattern);
            var match = regex.Match(content);
            if (!match.Success) return;

            var startPos = txtBlock.ToTextPointer(match.Index);

            try
            {
                var atName = new TextBlock();

                var atObj = new AtObj(match.Value);

                // Picks the employee's entry whose CompSeq equals MainCompSeq from the cached
                // organisation list, preferring the highest MainDeptYn.
                CysaRex.DB.Org.Emp empInfo = UserInfo.OrgEmpList.Where(u => u.EmpSeq == atObj.EmpSeq && u.CompSeq == u.MainCompSeq)
                                            .OrderByDescending(u => u.MainDeptYn).GroupBy(x => x.EmpSeq)
                                            .Select(g => g.FirstOrDefault()).FirstOrDefault();

                if (empInfo == null)
                {
                    //LAF에서 못찾으면 DB 에서 찾아본다
                    empInfo = Common.FindEmpInfo(atObj.EmpSeq);
                }

                atName.Tag = atObj;
                atName.Text = atObj.EmpName;
                atName.Foreground = new SolidColorBrush(Color.FromRgb(0, 160, 230));
                atName.ToolTip = string.Format("{0} {1}\r\n{2}",
                                                    empInfo.EmpName,
                                                    empInfo.Position,
                                                    empInfo.PathName);

                atName.Cursor = Cursors.Hand;
                atName.MouseLeftButtonDown += (s, evt) =>
                {
                    // Opens the profile for the EmpSeq kept in Tag, or for an empty string when
                    // Tag holds no AtObj.
                    CysaRex.PopupWin.Profile.SetProfile((s as TextBlock).Tag as AtObj == null ? "" : ((s as TextBlock).Tag as AtObj).EmpSeq, FormsMgr.MainWindow);
                };

                if (txtBlock.IsSend)
                {
                    atName.Foreground = new SolidColorBrush(Color.FromRgb(95, 240, 255));
                }

                // The name is inserted as an embedded element just before the raw token.
                InlineUIContainer at = new InlineUIContainer(atName, startPos);
                at.Name = "AtName";

                // ToTextPointer counts the new embedded element as one position, so the raw token
                // now starts one further on. This range covers exactly that token, which is then
                // deleted.
                var startPos2 = txtBlock.ToTextPointer(match.Index + 1);
                var endPos2 = txtBlock.ToTextPointer(match.Index + match.Length + 1);

                var rangeAt = new TextRange(startPos2, endPos2);
                rangeAt.Text = string.Empty;
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("OnContentChanged", match.Value, ex);
                return;
            }

            // Recursion re-reads the block and handles the next remaining token. After an
            // exception the method returns early, and later tokens stay as raw text.
            FindAtContent(txtBlock);
        }

        static void link_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Common.SetLink((sender as Hyperlink).NavigateUri.AbsoluteUri, false);
        }

    }
}
