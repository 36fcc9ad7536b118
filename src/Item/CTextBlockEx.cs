/*
 * Adds a bindable IsRead flag to a WPF TextBlock. It has no other behaviour and defaults to false.
 */
using System.Windows;
using System.Windows.Controls;

namespace CysaRex.Item
{
    public class CTextBlockEx : TextBlock
    {
        public static readonly DependencyProperty IsReadProperty = DependencyProperty.Register("IsRead", typeof(bool), typeof(CTextBlockEx), null);
        public bool IsRead
        {
            get { return (bool)GetValue(IsReadProperty); }
            set { SetValue(IsReadProperty, value); }
        }
    }
}
