/*
 * An attached Content property for WPF RichTextBoxes that replaces the document with the given
 * text as one paragraph and turns each URL the regular expression matches into a clickable
 * hyperlink. ToTextPointer maps a character index in that text to a TextPointer, counting each
 * line break as two characters to match the CRLF form the text is normalized to. Clicking a link
 * passes its absolute URI to Common.SetLink.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Navigation;
using System.Text.RegularExpressions;

namespace CysaRex.Item
{
    public static class RichConvert
    {
        /// <summary>
        /// URI 정규식
        /// </summary>
        const string Url = @"((http\://|https\://)|(www.))+[a-zA-Z0-9\u00A1-\uFFFF@:%._\-\+~#?&()//=]{2,256}\.[a-zA-Z0-9\u00A1-\uFFFF]{2,6}\b([-a-zA-Z0-9\u00A1-\uFFFF@:%._\+~#,?&//=]*)";
        private static string[] sSeparators = { "\r\n", "\n" };

        static readonly Regex regexUrl = new Regex(Url);

        public static readonly DependencyProperty ContentProperty =
        DependencyProperty.RegisterAttached("Content", typeof(string), typeof(RichConvert), new PropertyMetadata(null, OnContentChanged));

        public static string GetContent(DependencyObject d)
        {
            return d.GetValue(ContentProperty) as string;
        }

        public static void SetContent(DependencyObject d, string value)
        {
            d.SetValue(ContentProperty, value);
        }

        private static void OnContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            System.Windows.Controls.RichTextBox rt = d as System.Windows.Controls.RichTextBox;
            if (rt == null)
                return;

            string str = (string)e.NewValue;
            // A null or empty value leaves the previous document in place rather than clearing it.
            if (string.IsNullOrEmpty(str)) return;

            // CRLF is listed before LF so a CRLF pair splits once; rejoining turns "a\nb\r\nc"
            // into "a\r\nb\r\nc".
            string[] strSplits = str.Split(sSeparators, StringSplitOptions.None);

            str = string.Join("\r\n", strSplits);

            rt.Document.Blocks.Clear();
            Paragraph pg = new Paragraph();
            pg.Inlines.Add(str.Substring(0));
            rt.Document.Blocks.Add(pg);


            // Matches come from the same normalized string that was inserted, so their indexes
            // line up with the text that ToTextPointer counts.
            foreach (Match match in regexUrl.Matches(str))
            {
                TextPointer tstart = rt.ToTextPointer(match.Index);
                TextPointer tend = rt.ToTextPointer(match.Index + match.Length);

                try
                {
                    {
                        //하이퍼링크 설정
                        Hyperlink link = new Hyperlink(tstart, tend);

                        if (match.Value.ToUpper().StartsWith("HTTP") || match.Value.ToUpper().StartsWith("HTTPS"))
                        {
                            link.NavigateUri = new Uri(match.Value);
                        }
                        else
                        {
                            link.NavigateUri = new Uri("Http://" + match.Value);
                        }
                        link.RequestNavigate += new RequestNavigateEventHandler(link_RequestNavigate);

                    }
                }
                catch (Exception ex)
                {
                    // A bad URI or range skips only that link, and later matches still get theirs.
                    CysaRex.Service.Common.WriteErrorLog("OnContentChanged", match.Value, ex);
                }
            }

        }

        private static void link_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            CysaRex.Service.Common.SetLink(((Hyperlink)sender).NavigateUri.AbsoluteUri, false);
        }

        /// <summary>
        /// Position of string char
        /// </summary>
        /// <param name="tb"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static TextPointer ToTextPointer(this System.Windows.Controls.RichTextBox tb, int index)
        {
            // Walks the document's positions forward, adding each text run's length, one for each
            // embedded element and two for each LineBreak, until it reaches the run that holds the
            // index.
            int count = 0;

            for (TextPointer pointer = tb.Document.ContentStart;
                 pointer != null;
                 pointer = pointer.GetNextContextPosition(LogicalDirection.Forward))
            {
                TextPointerContext ptype = pointer.GetPointerContext(LogicalDirection.Forward);
                LineBreak lbreak = pointer.Parent as LineBreak;
                if (ptype == TextPointerContext.Text)
                {
                    int length = pointer.GetTextInRun(LogicalDirection.Forward).Length;
                    // The >= lets an index at the very end of a run, such as the end of a match,
                    // resolve inside that run: with count 0 and a run of 10, index 10 gives offset
                    // 10.
                    if (count + length >= index)
                    {
                        return pointer.GetPositionAtOffset(index - count);
                    }

                    count += length;
                }
                else if (ptype == TextPointerContext.EmbeddedElement)
                {
                    count++;
                }
                else if (lbreak != null)
                {
                    count += 2; //count line break twice (it is represented by 2x '\r', '\n' in string)
                }
            }
            // Null means the index lies beyond all the counted content.
            return null; // index outside text boundary (larger than input string length + line break count)
        }
    }
}
