/*
 * Renders a message string into a CRichTextBoxEx through the attached Content property. On each
 * change the line breaks are normalized to "\r\n" and the box is sized from the widest line,
 * measured with mention markup already replaced by names. URL matches are then wrapped in
 * hyperlinks, and after that each mention markup run is swapped for a clickable name element. The
 * URL pass comes first because its match offsets are taken from the text while the markup is still
 * in it. Link clicks go to Common.SetLink and name clicks go to Profile.SetProfile.
 */
using CysaRex.DB.Org;
using CysaRex.ObjData;
using CysaRex.PopupWin;
using CysaRex.Service;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using CysaRex.Info;
using System.Windows.Navigation;

namespace CysaRex.Item
{
    public static class RichConvertEx
    {
        /// <summary>
        /// Splitting on both "\r\n" and "\n" finds the lines whatever break style the incoming text
        /// uses.
        /// </summary>
        private static string[] sSeparators = { "\r\n", "\n" };
        const string Url = @"((http\://|https\://)|(www.))+[a-zA-Z0-9\u00A1-\uFFFF@:%._\-\+~#?&()//=]{2,256}\.[a-zA-Z0-9\u00A1-\uFFFF]{2,6}\b([-a-zA-Z0-9\u00A1-\uFFFF@:%._\+~#,?&//=]*)";
        const string atPattern = @"\|>@empseq=""([^""]+)?"",name=""([^""]+)?""@<\|";

        private static readonly Regex regexUrl = new Regex(Url, RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private static readonly Regex regexAt = new Regex(atPattern);
        /// <summary>
        /// Setting an equal value raises no change callback, so the document is rebuilt only when
        /// the string actually differs.
        /// </summary>
        public static readonly DependencyProperty ContentProperty = DependencyProperty.RegisterAttached("Content", typeof(string), 
            typeof(RichConvertEx), new PropertyMetadata(null, OnContentChanged));
        public static string GetContent(DependencyObject d)
        {
            return d.GetValue(ContentProperty) as string;
        }
        public static void SetContent(DependencyObject d, string value)
        {
            d.SetValue(ContentProperty, value);
        }

        public static Size MeasureString(this CRichTextBoxEx tb, string candidate)
        {
            // Markup is replaced by names before measuring, so the width reflects the displayed
            // text rather than the raw markup.
            candidate = GetAtText(candidate);
            // No MaxTextWidth is set, so the text is not wrapped and Width is its full extent in
            // the box's font.
            var formattedText = new FormattedText(
                candidate,
                CultureInfo.CurrentUICulture,
                System.Windows.FlowDirection.LeftToRight,
                new Typeface(tb.FontFamily, tb.FontStyle, tb.FontWeight, tb.FontStretch),
                tb.FontSize,
                Brushes.Black,
                new NumberSubstitution(),
                TextFormattingMode.Display);

            return new Size(formattedText.Width, formattedText.Height);
        }

        /// <summary>
        /// Each call replaces the first markup match with AtObj's EmpName and recurses on the new
        /// string. So n mentions take n+1 calls, and the last call finds no match and returns the
        /// string. Content must not be null, because Regex.Match rejects null input.
        /// </summary>
        public static String GetAtText(String content)
        {
            Regex r = new Regex(atPattern);
            Match m = r.Match(content);
            if (!m.Success)
            {
                return content;
            }
            AtObj atObj = new AtObj(m.Value);
            content = content.Remove(m.Index, m.Length);
            content = content.Insert(m.Index, atObj.EmpName);
            return GetAtText(content);
        }

        private static int GetAtLength(String text)
        {
            Regex r = new Regex(atPattern);
            Match m = r.Match(text);
            if (!m.Success)
            {
                return text.Length;
            }
            AtObj atObj = new AtObj(m.Value);

            return text.Length - m.Length + atObj.EmpName.Length;
        }


        private static void OnContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CRichTextBoxEx txtBlock = d as CRichTextBoxEx;
            if (txtBlock == null)
            {
                return;
            }

            String newText = (String)e.NewValue;
            
            // A null or empty value returns before the document is cleared, so the previous
            // content stays displayed.
            if (String.IsNullOrEmpty(newText))
            {
                return;
            }

            // Split on a non-empty string yields at least one element, so Max always has input.
            // Rejoining with "\r\n" gives every break in the document the same form.
            String[] strs = newText.Split(sSeparators, StringSplitOptions.None);
            double maxWidth = strs.Max(s => txtBlock.MeasureString(s).Width);

            newText = String.Join("\r\n", strs);

            // The document becomes one paragraph holding the whole text as a single run. The URL
            // and mention passes below then locate their ranges by character offsets into this
            // text.
            txtBlock.Document.Blocks.Clear();
            Paragraph p = new Paragraph();
            p.Inlines.Add(newText.Substring(0));
            txtBlock.Document.Blocks.Add(p);

            // Two font sizes of padding are added to the widest line. Example: width 180, font 12
            // gives 204, which is under 230, so Width is fixed at 204. From 230 up Width is left
            // automatic; up to 390 MaxWidth is also set.
            double condition = maxWidth + txtBlock.FontSize * 2;

            if (condition < 230)
            {
                txtBlock.Width = condition;
            }
            else
            {
                // NaN returns Width to automatic sizing, so a width fixed for an earlier, shorter
                // text does not persist.
                txtBlock.Width = double.NaN;
            }
            if (condition >= 230 && condition < 390)
            {
                txtBlock.MaxWidth = condition;
            }
            // Offsets come from newText, which still matches the document text here because the
            // mention markup has not yet been replaced. FindAtContent runs after this loop for
            // that reason.
            foreach (Match match in regexUrl.Matches(newText))
            {
                TextPointer tpStart = txtBlock.ToTextPointer(match.Index);
                TextPointer tpEnd = txtBlock.ToTextPointer(match.Index + match.Length);

                try
                {
                    // Constructing the Hyperlink over the range wraps the existing text. A failure
                    // here or in Uri parsing is logged, and the loop moves on to the next match.
                    Hyperlink hyperLink = new Hyperlink(tpStart, tpEnd);

                    if (txtBlock.IsSend)
                    {
                        // For sent messages, the link foreground is set to white whenever the
                        // mouse is not over it.
                        var hyperLinkOverStyle = new Style();
                        hyperLinkOverStyle.TargetType = typeof(Hyperlink);
                        var hyperLinkOverTrigger = new Trigger();
                        hyperLinkOverTrigger.Property = ContentElement.IsMouseOverProperty;
                        hyperLinkOverTrigger.Value = false;
                        var setFore = new Setter();
                        setFore.Property = TextElement.ForegroundProperty;
                        setFore.Value = Brushes.White;
                        hyperLinkOverTrigger.Setters.Add(setFore);
                        hyperLinkOverStyle.Triggers.Clear();
                        hyperLinkOverStyle.Triggers.Add(hyperLinkOverTrigger);
                        hyperLink.Style = hyperLinkOverStyle;

                    }
                    if (match.Value.ToUpper().StartsWith("HTTP") || match.Value.ToUpper().StartsWith("HTTPS"))
                    {
                        hyperLink.NavigateUri = new Uri(match.Value);
                    }
                    else
                    {
                        hyperLink.NavigateUri = new Uri("Http://" + match.Value);
                    }
                    hyperLink.RequestNavigate += link_RequestNavigate;

                }
                catch (Exception ex)
                {
                    Common.WriteErrorLog("OnContentChanged", match.Value, ex);
                }
            }
            FindAtContent(txtBlock);
        }

        /// <summary>
        /// Replaces one mention per call, then re-reads the document text and recurses until no
        /// markup remains or one fails.
        /// </summary>
        static void FindAtContent(CRichTextBoxEx txtBlock)
        {
            // The text is re-read from the document on every call, because each replacement
            // changes the content and the offsets that the next match relies on.
            String newText = new TextRange(txtBlock.Document.ContentStart,
                txtBlock.Document.ContentEnd).Text;

            if (String.IsNullOrEmpty(newText))
            {
                return;
            }

            Regex r = new Regex(atPattern);
            Match m = r.Match(newText);

            if (!m.Success)
            {
                return;
            }

            TextPointer tpStart = txtBlock.ToTextPointer(m.Index);
            TextPointer tpEnd = txtBlock.ToTextPointer(m.Index + m.Length);

            try
            {
                TextBlock name = new TextBlock();
                AtObj atObj = new AtObj(m.Value);
                // Filters to entries for the mentioned EmpSeq whose CompSeq equals MainCompSeq,
                // ordered by MainDeptYn descending. Grouping by EmpSeq leaves a single group, so
                // the result is the first entry after ordering, or null. Common.FindEmpInfo is
                // used when nothing is found.
                Emp emp = CysaRex.Info.UserInfo.OrgEmpList.Where(u => u.EmpSeq == atObj.EmpSeq && u.CompSeq == u.MainCompSeq).OrderByDescending(u => u.MainDeptYn).GroupBy(x => x.EmpSeq).Select(g => g.FirstOrDefault()).FirstOrDefault();
                if (emp == null)
                { emp = Common.FindEmpInfo(atObj.EmpSeq); }
                // The AtObj is kept in Tag so the click handler can read EmpSeq from the sender.
                name.Tag = atObj;
                name.Text = atObj.EmpName;

                // The login user's own mention gets one brush and every other mention another.
                // Sent messages use a separate pair, set below.
                name.Foreground = emp.EmpSeq == CysaRex.Info.UserInfo.loginInfo.empSeq ? new SolidColorBrush(Color.FromRgb(0, 185, 122)) : new SolidColorBrush(Color.FromRgb(0, 160, 230));
                name.ToolTip = string.Format("{0} {1}\r\n{2}", emp.EmpName, emp.Position, emp.PathName);
                name.Cursor = Cursors.Hand;
                name.MouseLeftButtonDown += (s, evt) =>
                {
                    Profile.SetProfile(((s as TextBlock).Tag as AtObj).EmpSeq, FormsMgr.MainWindow);
                };
                if (txtBlock.IsSend)
                {
                    name.Foreground = emp.EmpSeq == CysaRex.Info.UserInfo.loginInfo.empSeq ? new SolidColorBrush(Color.FromRgb(143, 247, 185)) : new SolidColorBrush(Color.FromRgb(95, 240, 255));

                }

                // The name element is inserted at the start of the markup, in front of the markup
                // text.
                InlineUIContainer container = new InlineUIContainer(name, tpStart);
                container.Name = "AtName";
                // Offsets shift by one because the inserted container now sits ahead of the
                // markup. The shifted range covers the markup itself, which is then emptied.
                tpStart = txtBlock.ToTextPointer(m.Index + 1);
                tpEnd = txtBlock.ToTextPointer(m.Index + m.Length + 1);


                TextRange r2 = new TextRange(tpStart, tpEnd);
                r2.Text = String.Empty;

            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("OnContentChanged", m.Value, ex);
                return;
            }

            FindAtContent(txtBlock);
        }

        private static void link_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Hands the parsed absolute form of the link's URI to Common.SetLink.
            Common.SetLink((sender as Hyperlink).NavigateUri.AbsoluteUri, false);
        }
    }
}
