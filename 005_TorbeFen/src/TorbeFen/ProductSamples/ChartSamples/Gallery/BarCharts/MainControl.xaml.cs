using System.Windows;
using System.Windows.Controls;


namespace TorbeFen.ProductSamples.ChartSamples.Gallery.BarCharts
{
    /// <summary>
    /// Interaction logic for MainControl.xaml
    /// </summary>
    public partial class MainControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// InitializeComponent assigns the named charts and switches used by every handler below.
        /// </summary>
        public MainControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The XAML stacks the charts above the switches in another order, so each pairing rests
        /// only on these handler names.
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
        /// Only mouse tracking changes here; Enable3D stays as the last checked or unchecked event
        /// set it.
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
