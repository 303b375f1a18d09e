/*
 * Sets up a pie and a doughnut chart sample. The constructor binds each series to its own sales
 * collection. Each chart's three-state switch turns 3D on when checked and off when unchecked, and
 * turns on 3D mouse tracking when indeterminate. Each series' completion handler pulls its first
 * slice out by 25.
 */
using ValmeMex.Windows.Controls.Graph;

namespace TorbeFen.ProductSamples.ChartSamples.Gallery.PieAndDoughnutCharts
{
    public partial class MainControl
    {
        public MainControl()
        {
            InitializeComponent();
            // Each series reads a sales class (its DataMapping is in the XAML); filling it raises
            // DataSourceCompleted, which pulls out the first slice.
            PieSeries.DataSource = new SamplesBrowser.Resources.DataSources.ProductXSaleCollection();
            DoughnutSeries.DataSource = new SamplesBrowser.Resources.DataSources.ProductYSaleCollection();
        }

        /// <summary>
        /// Checked and Unchecked map straight onto the pie's Enable3D flag, and the doughnut pair
        /// below works the same way.
        /// </summary>
        private void PieChartSwitch_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            PieChart.Enable3D = true;
        }

        private void PieChartSwitch_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            PieChart.Enable3D = false;
        }

        private void DoughnutChartSwitch_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            DoughnutChart.Enable3D = true;
        }

        private void DoughnutChartSwitch_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            DoughnutChart.Enable3D = false;
        }

        /// <summary>
        /// The indeterminate state only sets mouse tracking and leaves Enable3D as it was; no
        /// handler here sets tracking back to false.
        /// </summary>
        private void PieChartSwitch_Indeterminate(object sender, System.Windows.RoutedEventArgs e)
        {
            PieChart.Enable3DMouseTracking = true;
        }

        private void DoughnutChartSwitch_Indeterminate(object sender, System.Windows.RoutedEventArgs e)
        {
            DoughnutChart.Enable3DMouseTracking = true;
        }

        private void DoughnutSeries_DataSourceCompleted(object sender, System.Windows.RoutedEventArgs e)
        {
            // Point 0 exists only if the collection gave at least one row. A new CustomPointData
            // replaces any earlier one before the separation is set to 25.
            DoughnutChart.Series[0].DataPoints[0].CustomPointData = new CustomPointData();
            DoughnutChart.Series[0].DataPoints[0].CustomPointData.SeparationDistance = 25;
        }

        private void PieSeries_DataSourceCompleted(object sender, System.Windows.RoutedEventArgs e)
        {
            // Same steps as the doughnut handler, applied to the pie's first slice.
            PieChart.Series[0].DataPoints[0].CustomPointData = new CustomPointData();
            PieChart.Series[0].DataPoints[0].CustomPointData.SeparationDistance = 25;
        }        
    }
}
