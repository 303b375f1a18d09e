/*
 * Hosts a chart with three series, each with its chart type chosen through its own combo box, plus
 * a three-state switch for 3D. The constructor gives each series its own sales collection, fills
 * all three combo boxes with the same seven type names and preselects Column, Line and Bubble.
 * Each selection handler maps its combo box's index to the ChartType at the same position in that
 * list and writes it to Series[0], [1] or [2]. Checking the switch turns 3D on and unchecking
 * turns it off. The indeterminate state turns on 3D mouse tracking without changing Enable3D.
 */
namespace TorbeFen.ProductSamples.ChartSamples.Gallery.CombinationalCharts
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;

    public partial class MainControl : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
        public MainControl()
        {
            this.InitializeComponent();

            // One sales class per series (their DataMapping is in the XAML, without Background so
            // each series keeps its own colour).
            series1.DataSource = new SamplesBrowser.Resources.DataSources.ProductXSaleCollection();
            series2.DataSource = new SamplesBrowser.Resources.DataSources.ProductYSaleCollection();
            series3.DataSource = new SamplesBrowser.Resources.DataSources.ProductZSaleCollection();

            // The order of these names must match the case numbers in the three SelectionChanged
            // handlers, which map index to ChartType by position. Reordering or inserting a name
            // here without changing all three switches would apply the wrong type.
            string[] comboboxItems = new string[] {"Column", "Line", "Spline", "StepLine", "Area", "SplineArea", "Bubble"};
            series1ComboBox.ItemsSource = comboboxItems;
            series2ComboBox.ItemsSource = comboboxItems;
            series3ComboBox.ItemsSource = comboboxItems;

            // These indices pick Column, Line and Bubble from the list for the three combo boxes.
            series1ComboBox.SelectedIndex = 0;
            series2ComboBox.SelectedIndex = 1;
            series3ComboBox.SelectedIndex = 6;
            
        }

        /// <summary>
        /// Checked and Unchecked only toggle Enable3D; the indeterminate state is handled
        /// separately at the end of the class.
        /// </summary>
        private void CombinationalChartSwitch_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            this.CombinationalChart.Enable3D = true;
        }

        private void CombinationalChartSwitch_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            this.CombinationalChart.Enable3D = false;
        }

        private void series1ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Each case sets Series[0] to the type named at the same index in comboboxItems. A
            // SelectedIndex of -1, meaning nothing is selected, falls to default and resets the
            // series to Column.
            switch (series1ComboBox.SelectedIndex)
            {
                case 0:
                    CombinationalChart.Series[0].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Column;
                    break;
                case 1:
                    CombinationalChart.Series[0].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Line;
                    break;
                case 2:
                    CombinationalChart.Series[0].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Spline;
                    break;
                case 3:
                    CombinationalChart.Series[0].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.StepLine;
                    break;
                case 4:
                    CombinationalChart.Series[0].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Area;
                    break;
                case 5:
                    CombinationalChart.Series[0].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.SplineArea;
                    break;
                case 6:
                    CombinationalChart.Series[0].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Bubble;
                    break;
                default:
                    CombinationalChart.Series[0].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Column;
                    break;
            }
        }

        /// <summary>
        /// Same index-to-type mapping as the first handler, but it writes to Series[1]; a change to
        /// the name list must be repeated in all three switches.
        /// </summary>
        private void series2ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            switch (series2ComboBox.SelectedIndex)
            {
                case 0:
                    CombinationalChart.Series[1].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Column;
                    break;
                case 1:
                    CombinationalChart.Series[1].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Line;
                    break;
                case 2:
                    CombinationalChart.Series[1].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Spline;
                    break;
                case 3:
                    CombinationalChart.Series[1].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.StepLine;
                    break;
                case 4:
                    CombinationalChart.Series[1].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Area;
                    break;
                case 5:
                    CombinationalChart.Series[1].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.SplineArea;
                    break;
                case 6:
                    CombinationalChart.Series[1].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Bubble;
                    break;
                default:
                    CombinationalChart.Series[1].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Column;
                    break;
            }
        }

        /// <summary>
        /// Same mapping again, applied to Series[2]; out-of-range or -1 indices fall back to Column
        /// here too.
        /// </summary>
        private void series3ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            switch (series3ComboBox.SelectedIndex)
            {
                case 0:
                    CombinationalChart.Series[2].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Column;
                    break;
                case 1:
                    CombinationalChart.Series[2].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Line;
                    break;
                case 2:
                    CombinationalChart.Series[2].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Spline;
                    break;
                case 3:
                    CombinationalChart.Series[2].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.StepLine;
                    break;
                case 4:
                    CombinationalChart.Series[2].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Area;
                    break;
                case 5:
                    CombinationalChart.Series[2].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.SplineArea;
                    break;
                case 6:
                    CombinationalChart.Series[2].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Bubble;
                    break;
                default:
                    CombinationalChart.Series[2].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Column;
                    break;
            }
        }

        /// <summary>
        /// Mouse tracking is turned on while Enable3D stays as it was. No handler in this class
        /// turns tracking off again, so it stays on after later checks or unchecks.
        /// </summary>
        private void CombinationalChartSwitch_Indeterminate(object sender, System.Windows.RoutedEventArgs e)
        {
            this.CombinationalChart.Enable3DMouseTracking = true;
        }
    }
}
