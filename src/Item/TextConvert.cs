/*
 * Renders a bound string into a CTextBlock as one run and turns each URL match into a Hyperlink
 * that opens through Common.SetLink. ToTextPointer, which TBConvert also uses, turns a character
 * offset in the source string into a TextPointer by walking the block's content.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Navigation;


namespace CysaRex.Item
{
    /// <summary>
    /// TextBlock의 Url하이퍼링크를 제대로 마우스오버,마우스다운 반영 하도록 
    /// </summary>
    public static class TextConvert
    {

        private const string Url = @"((http\://|https\://)|(www.))+[a-zA-Z0-9\u00A1-\uFFFF@:%._\-\+~#?&()//=]{2,256}\.[a-zA-Z0-9\u00A1-\uFFFF]{2,6}\b([-a-zA-Z0-9\u00A1-\uFFFF@:%._\+~#,?&//=]*)";
        static readonly Regex regexUrl = new Regex(@"((http\://|https\://)|(www.))+[a-zA-Z0-9\u00A1-\uFFFF@:%._\-\+~#?&()//=]{2,256}\.[a-zA-Z0-9\u00A1-\uFFFF]{2,6}\b([-a-zA-Z0-9\u00A1-\uFFFF@:%._\+~#,?&//=]*)");

        public static readonly DependencyProperty ContentProperty =
             DependencyProperty.RegisterAttached(
                 "Content",
                 typeof(string),
                 typeof(TextConvert),
                 new PropertyMetadata(null, OnContentChanged));

        public static string GetContent(DependencyObject d)
        {
            return d.GetValue(ContentProperty) as string;
        }

        public static void SetContent(DependencyObject d, string value)
        {
            d.SetValue(ContentProperty, value);
        }

        static void OnContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CTextBlock txtBlock = d as CTextBlock;
            if (txtBlock == null) return;

            string content = (string)e.NewValue;
            // Empty or null content returns before Clear, so the block keeps what it already
            // showed.
            if (string.IsNullOrEmpty(content)) return;

            txtBlock.Inlines.Clear();
            txtBlock.Inlines.Add(content.Substring(0));

            foreach (Match match in regexUrl.Matches(content))
            {
                var startPos = txtBlock.ToTextPointer(match.Index);
                var endPos = txtBlock.ToTextPointer(match.Index + match.Length);

                // ToTextPointer returns null for an offset past the counted content, and such a
                // match is skipped.
                if(startPos != null && endPos != null)
                {
                    try
                    {
                        //내가보낸메시지면 링크색상 흰색으로.
                        Hyperlink link = new Hyperlink(startPos, endPos);
                        if(txtBlock.IsSend)
                        {
                            // Unlike TBConvert's hover-dependent style, this sets White outright,
                            // so the link stays white on hover too.
                            link.Foreground = Brushes.White;
                        }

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
                    catch (Exception ex)
                    {
                        Service.Common.WriteErrorLog("OnContentChanged", match.Value, ex);
                    }
                }
            }
        }

        static void link_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Service.Common.SetLink((sender as System.Windows.Documents.Hyperlink).NavigateUri.AbsoluteUri, false);
        }

        public static TextPointer ToTextPointer(this CTextBlock tb, int index)
        {
            // currentIndex counts source characters passed so far. Text runs add their length,
            // embedded elements such as an InlineUIContainer add one, and positions whose parent
            // is a LineBreak add two, the length of "\r\n".
            int currentIndex = 0;
            for (TextPointer start = tb.ContentStart; start != null; start = start.GetNextContextPosition(LogicalDirection.Forward))
            {
                TextPointerContext context = start.GetPointerContext(LogicalDirection.Forward);
                if (context == TextPointerContext.Text)
                {
                    int count = start.GetTextInRun(LogicalDirection.Forward).Length;
                    // The target may fall at a run's very end, so an offset equal to the text
                    // length still resolves. For runs "ab" and "cd" with index 3: 0 + 2 < 3, so
                    // currentIndex becomes 2, then 2 + 2 >= 3 gives a pointer 1 into "cd".
                    if (currentIndex + count >= index)
                    {
                        return start.GetPositionAtOffset(index - currentIndex);
                    }
                    currentIndex += count;
                }
                else if (context == TextPointerContext.EmbeddedElement)
                {
                    currentIndex++;
                }
                else if (start.Parent as LineBreak != null)
                {
                    currentIndex += 2;
                }
            }
            return null;
        }
    }
}
