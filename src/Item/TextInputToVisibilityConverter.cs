/*
 * A multi-value converter that decides whether a placeholder is shown from two booleans. It
 * returns Collapsed when the box has focus or holds text, and Visible otherwise. It also returns
 * Visible when either input is not a bool. ConvertBack is not supported.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace CysaRex.Item
{
    public class TextInputToVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Always test MultiValueConverter inputs for non-null
            // (to avoid crash bugs for views in the designer)
            if (values[0] is bool && values[1] is bool)
            {
                // values[0] being true means the box has no text. For example, (true, false) gives
                // Visible and (false, false) gives Collapsed. Fewer than two values makes the
                // indexing throw.
                bool hasText = !(bool)values[0];
                bool hasFocus = (bool)values[1];

                if (hasFocus || hasText)
                    return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
