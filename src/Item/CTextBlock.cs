/*
 * Adds a bindable IsSend flag to a WPF TextBlock. It has no other behaviour and defaults to false.
 */
using System.Windows;
using System.Windows.Controls;

namespace CysaRex.Item
{
    public class CTextBlock : TextBlock
    {
        public static readonly DependencyProperty IsSendProperty = DependencyProperty.Register("IsSend", typeof(bool), typeof(CTextBlock), null);
        public bool IsSend
        {
            get { return (bool)GetValue(IsSendProperty); }
            set { SetValue(IsSendProperty, value); }
        }
    }
}
