/*
 * Sets up three single-series gallery charts, a scatter, a scatter-line and a bubble chart, and
 * gives each series its own X sales collection. Each chart then has a set of switch handlers:
 * Checked and Unchecked write Enable3D, and Indeterminate enables 3D mouse tracking on that chart
 * alone.
 */
using System.Windows;
using System.Windows.Controls;

namespace TorbeFen.ProductSamples.ChartSamples.Gallery.BubbleAndScatterCharts
{
    /// <summary>
    /// Interaction logic for MainControl.xaml
    /// </summary>
    public partial class MainControl : System.Windows.Controls.UserControl
    {
        public MainControl()
        {
            // The chart fields exist only after this call, so it must precede every Series access
            // below.
            InitializeComponent();
            // Each series reads a sales class (its ChartType and DataMapping are in the XAML).
            ScatterChart.Series[0].DataSource = new SamplesBrowser.Resources.DataSources.ProductXSaleCollection();
            ScatterLineChart.Series[0].DataSource = new SamplesBrowser.Resources.DataSources.ProductXSaleCollection();
            BubbleChart.Series[0].DataSource = new SamplesBrowser.Resources.DataSources.ProductXSaleCollection();
        }
        /// <summary>
        /// This handler and the Unchecked handler that follows are the only code that writes
        /// BubbleChart.Enable3D, setting it to true and false in turn.
        /// </summary>
        private void BubbleChartSwitch_Checked(object sender, RoutedEventArgs e)
        {
            BubbleChart.Enable3D = true;
        }
        private void BubbleChartSwitch_Unchecked(object sender, RoutedEventArgs e)
        {
            BubbleChart.Enable3D = false;
        }
       
        private void ScatterChartSwitch_Checked(object sender, RoutedEventArgs e)
        {
            ScatterChart.Enable3D = true;
        }
        private void ScatterChartSwitch_Unchecked(object sender, RoutedEventArgs e)
        {
            ScatterChart.Enable3D = false;
        } 
       
        private void ScatterLineChartSwitch_Checked(object sender, RoutedEventArgs e)
        {
            ScatterLineChart.Enable3D = true;
        }
		private void ScatterLineChartSwitch_Unchecked(object sender, RoutedEventArgs e)
        {
            ScatterLineChart.Enable3D = false;
        } 

        /// <summary>
        /// Turns tracking on for the scatter-line chart alone and leaves its Enable3D value
        /// unchanged. The class never sets tracking back to false.
        /// </summary>
        private void ScatterLineChartSwitch_Indeterminate(object sender, RoutedEventArgs e)
        {
            ScatterLineChart.Enable3DMouseTracking = true;
            
        }

        private void ScatterChartSwitch_Indeterminate(object sender, RoutedEventArgs e)
        {
            ScatterChart.Enable3DMouseTracking = true;
           
        }

        private void BubbleChartSwitch_Indeterminate(object sender, RoutedEventArgs e)
        {
            BubbleChart.Enable3DMouseTracking = true;
            
        }
    }
}
