/*
 * Works like the other gallery pages for three bar charts: a plain bar chart and two stacked
 * variants. The constructor gives each series a fresh sales collection. The X, Y and Z products
 * fill series 0, 1 and 2 of the stacked charts. Two-state switch handlers set Enable3D on one
 * chart each, and the Indeterminate handlers only turn mouse tracking on.
 */
using System.Windows;
using System.Windows.Controls;


namespace TorbeFen.ProductSamples.ChartSamples.Gallery.BarCharts
{
    /// <summary>
    /// Interaction logic for MainControl.xaml
    /// </summary>
    public partial class MainControl : System.Windows.Controls.UserControl
    {
        public MainControl()
        {
            // This call has to run before the assignments below, because it assigns the BarChart,
            // StackedBarChart and StackedBar100Chart fields.
            InitializeComponent();
            // Each series reads a sales class (its ChartType and DataMapping are in the XAML).
            StackedBarChart.Series[0].DataSource = new SamplesBrowser.Resources.DataSources.ProductXSaleCollection();
            // The series positions fix the product order: Y always lands in slot 1 and Z in slot 2
            // on both stacked charts. The markup must therefore declare three series on each of
            // them.
            StackedBarChart.Series[1].DataSource = new SamplesBrowser.Resources.DataSources.ProductYSaleCollection();
            StackedBarChart.Series[2].DataSource = new SamplesBrowser.Resources.DataSources.ProductZSaleCollection();
            StackedBar100Chart.Series[0].DataSource = new SamplesBrowser.Resources.DataSources.ProductXSaleCollection();
            StackedBar100Chart.Series[1].DataSource = new SamplesBrowser.Resources.DataSources.ProductYSaleCollection();
            StackedBar100Chart.Series[2].DataSource = new SamplesBrowser.Resources.DataSources.ProductZSaleCollection();
            BarChart.Series[0].DataSource = new SamplesBrowser.Resources.DataSources.ProductXSaleCollection();
        }
        /// <summary>
        /// Setting Enable3D to true here is reversed only by the matching Unchecked handler that
        /// follows.
        /// </summary>
        private void BarChartSwitch_Checked(object sender, RoutedEventArgs e)
        {
            BarChart.Enable3D = true;
        }
        private void BarChartSwitch_Unchecked(object sender, RoutedEventArgs e)
        {
            BarChart.Enable3D = false;
        }
        private void StackedBarChartSwitch_Checked(object sender, RoutedEventArgs e)
        {
            StackedBarChart.Enable3D = true;
        }
        private void StackedBarChartSwitch_Unchecked(object sender, RoutedEventArgs e)
        {
            StackedBarChart.Enable3D = false;
        } 

        private void StackedBar100ChartSwitch_Checked(object sender, RoutedEventArgs e)
        {
            StackedBar100Chart.Enable3D = true;
        }
        private void StackedBar100ChartSwitch_Unchecked(object sender, RoutedEventArgs e)
        {
            StackedBar100Chart.Enable3D = false;
        }

        /// <summary>
        /// Only sets Enable3DMouseTracking to true. Enable3D stays as the last Checked or Unchecked
        /// call left it, and no handler here clears tracking again.
        /// </summary>
        private void BarChartSwitch_Indeterminate(object sender, RoutedEventArgs e)
        {
            BarChart.Enable3DMouseTracking = true;
           
        }

        private void StackedBarChartSwitch_Indeterminate(object sender, RoutedEventArgs e)
        {
            StackedBarChart.Enable3DMouseTracking = true;
          
        }

        private void StackedBar100ChartSwitch_Indeterminate(object sender, RoutedEventArgs e)
        {
            StackedBar100Chart.Enable3DMouseTracking = true;
           
        }
        }
    }
