/*
 * Picks an alternating row background for a ListView item: the container's index in its owning
 * ListView selects a light control brush for even rows and the window brush for odd rows.
 * Converting back is not supported.
 */
namespace TorbeFen.ProductSamples.ChartSamples.Dashboards.BusinessDashboard
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    public sealed class ListViewItemBackgroundConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ListViewItem item = ((ListViewItem)(value));
            ListView list = System.Windows.Controls.ItemsControl.ItemsControlFromItemContainer(item) as ListView;
            int index = list.ItemContainerGenerator.IndexFromContainer(item);
            // In C#, -1 % 2 is -1, so an index of -1 (container not found) gets the window brush.
            if ((index % 2) == 0)
            {
                return System.Windows.SystemColors.ControlLightBrush;
            }
            return System.Windows.SystemColors.WindowBrush;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
