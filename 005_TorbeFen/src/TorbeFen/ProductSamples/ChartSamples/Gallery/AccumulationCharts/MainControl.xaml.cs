/*
 * Binds a funnel chart and a pyramid chart to their own new sales collections and drives each
 * chart's 3D settings from a three-state switch. Checked turns 3D on, unchecked turns it off, and
 * indeterminate turns on 3D mouse tracking.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using ValmeMex.Windows.Controls.Graph;
using ValmeMex.Windows.Controls.Gauge;


namespace TorbeFen.ProductSamples.ChartSamples.Gallery.AccumulationCharts
{
    /// <summary>
    /// Interaction logic for MainControl.xaml
    /// </summary>
    public partial class MainControl 
    {
        public MainControl()
        {
            InitializeComponent();
            // Each series reads a sales class (its ChartType and DataMapping are in the XAML).
            FunnelChart.Series[0].DataSource = new SamplesBrowser.Resources.DataSources.ProductXSaleCollection();
            // Each chart gets its own collection instance rather than sharing one object.
            PyramidChart.Series[0].DataSource = new SamplesBrowser.Resources.DataSources.ProductXSaleCollection();
        }
        private void FunnelChartSwitch_Checked(object sender, RoutedEventArgs e)
        {
            FunnelChart.Enable3D = true;
        }

        private void FunnelChartSwitch_Unchecked(object sender, RoutedEventArgs e)
        {
            // Unchecking clears only Enable3D; any Enable3DMouseTracking set by the indeterminate
            // state stays on.
            FunnelChart.Enable3D = false;
        }

        private void PyramidChartSwitch_Checked(object sender, RoutedEventArgs e)
        {
            PyramidChart.Enable3D = true;
        }

        private void PyramidChartSwitch_Unchecked(object sender, RoutedEventArgs e)
        {
            PyramidChart.Enable3D = false;
        }

        private void FunnelChartSwitch_Indeterminate(object sender,RoutedEventArgs e)
        {
            // The indeterminate state leaves Enable3D as it was last set, so tracking is enabled
            // alongside whatever 3D mode is current.
            FunnelChart.Enable3DMouseTracking = true;
        }

        private void PyramidChartSwitch_Indeterminate(object sender, RoutedEventArgs e)
        {
            PyramidChart.Enable3DMouseTracking = true;
        }

    }
}
