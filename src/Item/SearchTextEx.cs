/*
 * Provides an attached Inline property that replaces a TextBlock's inlines with the bound Inline
 * whenever the value changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
namespace CysaRex.Item
{
    public static class SearchTextEx
    {
        public static readonly DependencyProperty ContentProperty =
             DependencyProperty.RegisterAttached(
                 "Content",
                 typeof(Inline),
                 typeof(SearchTextEx),
                 new PropertyMetadata(null, OnContentChanged));

        public static Inline GetContent(DependencyObject d)
        {
            return d.GetValue(ContentProperty) as Inline;
        }

        public static void SetContent(DependencyObject d, Inline value)
        {
            d.SetValue(ContentProperty, value);
        }

        static void OnContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TextBlock textBlock = d as TextBlock;
            if (textBlock == null)
                return;

            // A null new value leaves the previous inlines in place, and targets other than
            // TextBlock are ignored.
            if (e.NewValue == null)
                return;

            var content = e.NewValue as Inline;

            textBlock.Inlines.Clear();

            if (content != null)
                textBlock.Inlines.Add(content);
        }
    }
}
