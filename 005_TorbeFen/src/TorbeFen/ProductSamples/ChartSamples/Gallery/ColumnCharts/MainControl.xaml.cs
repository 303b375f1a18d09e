/*
 * Gives the column gallery page its data and its 3D switches. The constructor attaches fresh X, Y
 * and Z sales collections to the three series of each stacked chart, and one X collection to the
 * plain column chart. After that, each chart's Checked and Unchecked handlers set Enable3D, and
 * its Indeterminate handler sets Enable3DMouseTracking, all without any state shared between
 * charts.
 */
using System.Windows;
using System.Windows.Controls;


namespace TorbeFen.ProductSamples.ChartSamples.Gallery.ColumnCharts
{
    /// <summary>
    /// Interaction logic for MainControl.xaml
    /// </summary>
    public partial class MainControl : System.Windows.Controls.UserControl
    {
        public MainControl()
        {
            // The chart fields are null until this call fills them from the markup, so the binding
            // lines must stay after it.
            InitializeComponent();
            // Each series reads a sales class (its ChartType and DataMapping are in the XAML).
            StackedColumnChart.Series[0].DataSource = new SamplesBrowser.Resources.DataSources.ProductXSaleCollection();
            // Series 0 to 2 of both stacked charts follow the same X, Y, Z order. The indexing
            // assumes the markup declares three series per stacked chart.
            StackedColumnChart.Series[1].DataSource = new SamplesBrowser.Resources.DataSources.ProductYSaleCollection();
            StackedColumnChart.Series[2].DataSource = new SamplesBrowser.Resources.DataSources.ProductZSaleCollection();
            StackedColumn100Chart.Series[0].DataSource = new SamplesBrowser.Resources.DataSources.ProductXSaleCollection();
            StackedColumn100Chart.Series[1].DataSource = new SamplesBrowser.Resources.DataSources.ProductYSaleCollection();
            StackedColumn100Chart.Series[2].DataSource = new SamplesBrowser.Resources.DataSources.ProductZSaleCollection();
            ColumnChart.Series[0].DataSource = new SamplesBrowser.Resources.DataSources.ProductXSaleCollection();
        }
        /// <summary>
        /// This handler and the Unchecked one below set Enable3D to match the switch: true when it
        /// is checked, false when it is cleared.
        /// </summary>
        private void ColumnChartSwitch_Checked(object sender, RoutedEventArgs e)
        {
            ColumnChart.Enable3D = true;
        }
        private void ColumnChartSwitch_Unchecked(object sender, RoutedEventArgs e)
        {
            ColumnChart.Enable3D = false;
        }
        private void StackedColumnChartSwitch_Checked(object sender, RoutedEventArgs e)
        {
            StackedColumnChart.Enable3D = true;
        }
        private void StackedColumnChartSwitch_Unchecked(object sender, RoutedEventArgs e)
        {
            StackedColumnChart.Enable3D = false;
        } 

        private void StackedColumn100ChartSwitch_Checked(object sender, RoutedEventArgs e)
        {
            StackedColumn100Chart.Enable3D = true;
        }
        private void StackedColumn100ChartSwitch_Unchecked(object sender, RoutedEventArgs e)
        {
            StackedColumn100Chart.Enable3D = false;
        } 

        /// <summary>
        /// The Indeterminate handlers on this page only set Enable3DMouseTracking to true. Enable3D
        /// keeps the value from the chart's last Checked or Unchecked call, and no code here clears
        /// tracking afterward.
        /// </summary>
        private void ColumnChartSwitch_Indeterminate(object sender, RoutedEventArgs e)
        {
            ColumnChart.Enable3DMouseTracking = true;
        }

        private void StackedColumnChartSwitch_Indeterminate(object sender, RoutedEventArgs e)
        {
            StackedColumnChart.Enable3DMouseTracking = true;
        }

        private void StackedColumn100ChartSwitch_Indeterminate(object sender, RoutedEventArgs e)
        {
            StackedColumn100Chart.Enable3DMouseTracking = true;
        }
        }
    }
