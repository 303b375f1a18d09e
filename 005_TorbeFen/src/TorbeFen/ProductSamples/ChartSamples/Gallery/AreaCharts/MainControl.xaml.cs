/*
 * Binds product sales collections to four area-style gallery charts when the control is built,
 * then lets switch handlers move each chart between 2D and 3D. The constructor has to call
 * InitializeComponent first, because that call assigns the chart fields from the markup. Each
 * chart has a Checked and Unchecked pair that sets Enable3D, plus an Indeterminate handler that
 * turns on Enable3DMouseTracking. The handlers share no state, and each changes only the chart in
 * its own name.
 */
using System.Windows;
using System.Windows.Controls;

namespace TorbeFen.ProductSamples.ChartSamples.Gallery.AreaCharts
{
    /// <summary>
    /// Interaction logic for MainControl.xaml
    /// </summary>
    public partial class MainControl : System.Windows.Controls.UserControl
    {
        public MainControl()
        {
            // This call must come first: the named chart fields are null until it runs, so reading
            // Series before it would throw a NullReferenceException.
            InitializeComponent();
            // Each series reads a sales class (its ChartType and DataMapping are in the XAML).
            AreaChart.Series[0].DataSource = new SamplesBrowser.Resources.DataSources.ProductXSaleCollection();
            // Every series gets its own new collection instance, so this X series and the one
            // bound to AreaChart above are separate objects. Indexes 1 and 2 depend on the markup
            // declaring at least three series on this chart.
            StackedAreaChart.Series[0].DataSource = new SamplesBrowser.Resources.DataSources.ProductXSaleCollection();
            StackedAreaChart.Series[1].DataSource = new SamplesBrowser.Resources.DataSources.ProductYSaleCollection();
            StackedAreaChart.Series[2].DataSource = new SamplesBrowser.Resources.DataSources.ProductZSaleCollection();
            StackedArea100Chart.Series[0].DataSource = new SamplesBrowser.Resources.DataSources.ProductXSaleCollection();
            StackedArea100Chart.Series[1].DataSource = new SamplesBrowser.Resources.DataSources.ProductYSaleCollection();
            StackedArea100Chart.Series[2].DataSource = new SamplesBrowser.Resources.DataSources.ProductZSaleCollection();
            SplineAreaChart.Series[0].DataSource = new SamplesBrowser.Resources.DataSources.ProductXSaleCollection();
        }

        /// <summary>
        /// This handler and the Unchecked one below keep Enable3D in step with the switch: true
        /// once it is checked, false once it is cleared.
        /// </summary>
        private void AreaChartSwitch_Checked(object sender, RoutedEventArgs e)
        {
            AreaChart.Enable3D = true;
        }
        private void AreaChartSwitch_Unchecked(object sender, RoutedEventArgs e)
        {
            AreaChart.Enable3D = false;
        }
       
        private void StackedAreaChartSwitch_Checked(object sender, RoutedEventArgs e)
        {
            StackedAreaChart.Enable3D = true;
        }
        private void StackedAreaChartSwitch_Unchecked(object sender, RoutedEventArgs e)
        {
            StackedAreaChart.Enable3D = false;
        } 
       
        private void StackedArea100ChartSwitch_Checked(object sender, RoutedEventArgs e)
        {
            StackedArea100Chart.Enable3D = true;
        }
		private void StackedArea100ChartSwitch_Unchecked(object sender, RoutedEventArgs e)
        {
            StackedArea100Chart.Enable3D = false;
        } 

        		
        private void SplineAreaChartSwitch_Checked(object sender, RoutedEventArgs e)
        {
            SplineAreaChart.Enable3D = true;
        }
		private void SplineAreaChartSwitch_Unchecked(object sender, RoutedEventArgs e)
        {
            SplineAreaChart.Enable3D = false;
        } 

      

        /// <summary>
        /// Sets mouse tracking without touching Enable3D, which keeps whatever value the last
        /// Checked or Unchecked handler gave it. Nothing in this class sets Enable3DMouseTracking
        /// back to false.
        /// </summary>
        private void AreaChartSwitch_Indeterminate(object sender, RoutedEventArgs e)
        {
            AreaChart.Enable3DMouseTracking = true;
           
        }

        private void StackedAreaChartSwitch_Indeterminate(object sender, RoutedEventArgs e)
        {
            StackedAreaChart.Enable3DMouseTracking = true;
           
        }

        private void StackedArea100ChartSwitch_Indeterminate(object sender, RoutedEventArgs e)
        {
            StackedArea100Chart.Enable3DMouseTracking = true;
           
        }

        private void SplineAreaChartSwitch_Indeterminate(object sender, RoutedEventArgs e)
        {
            SplineAreaChart.Enable3DMouseTracking = true;
           
        }
    }
}
