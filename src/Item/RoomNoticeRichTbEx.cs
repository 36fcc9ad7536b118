/*
 * Attached Inline property for a RichTextBox: each change replaces the whole document with one
 * paragraph holding the given inline. Targets that are not a RichTextBox, and null values, leave
 * the document unchanged.
 */
using CysaRex.Info;
using CysaRex.ObjData;
using CysaRex.PopupWin;
using CysaRex.Service;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace CysaRex.Item
{
    public static class RoomNoticeRichTbEx
    {
        public static readonly DependencyProperty ContentProperty = DependencyProperty.RegisterAttached("Content", typeof(Inline),
            typeof(RoomNoticeRichTbEx), new PropertyMetadata(null, OnContentChanged));
        public static Inline GetContent(DependencyObject d)
        {
            return d.GetValue(ContentProperty) as Inline;
        }
        public static void SetContent(DependencyObject d, Inline value)
        {
            d.SetValue(ContentProperty, value);
        }


        private static void OnContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RichTextBox txtBlock = d as RichTextBox;
            if (txtBlock == null)
            {
                return;
            }
            if (e.NewValue == null)
            {
                return;
            }
            Inline newText = (Inline)e.NewValue;
            

            if (newText != null)
            {
                // The old blocks are cleared before the new paragraph is added, so repeated
                // changes replace the content instead of stacking it.
                txtBlock.Document.Blocks.Clear();
                Paragraph p = new Paragraph();
                p.Inlines.Add(newText);
                txtBlock.Document.Blocks.Add(p);
            }

        }
    }
}
