/*
 * Gives ListView rows alternating backgrounds: Convert takes a ListViewItem, finds the list that
 * owns it, gets the item's index from that list's container generator and picks a brush from the
 * index. ConvertBack is not supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;

namespace Business
{
    public sealed class ListViewItemBackgroundConverter :  IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ListViewItem item = (ListViewItem)value;
            ListView lv = ItemsControl.ItemsControlFromItemContainer(item) as ListView;
            int index = lv.ItemContainerGenerator.IndexFromContainer(item);

            // Index 0 is even, so the first row gets ControlLightBrush, the second WindowBrush,
            // and so on.
            if (index % 2 == 0)
                return SystemColors.ControlLightBrush;
            else
                return SystemColors.WindowBrush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
