/*
 * Chooses a WPF container style per search list item, looking up one of two named resources from
 * the item's container.
 */
using System.Windows;
using System.Windows.Controls;
using CysaRex.ObjData;

namespace CysaRex.Control_Find
{
    internal class SearchItemContainerStyleSelector : StyleSelector
    {
        public override Style SelectStyle(object item, DependencyObject container)
        {
            FrameworkElement feContainer = container as FrameworkElement;

            // An item that is not a PopupSearchItem casts to null, so this property read throws.
            if ((item as PopupSearchItem).IsRecent)
            {
                return feContainer.FindResource("recentSearchStyle") as Style;
            }
            else
            {
                return feContainer.FindResource("userSearchStyle") as Style;
            }
        }
    }
}
