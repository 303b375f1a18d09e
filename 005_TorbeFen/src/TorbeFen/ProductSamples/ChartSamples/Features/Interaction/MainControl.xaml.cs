/*
 * Code-behind for a chart interaction sample built around four series: two hit-test series (2D and
 * 3D) whose clicked points are animated, a 2D colour hit-test series and a 3D tracking series. The
 * constructor gives each series a sales collection and fills two combo boxes with chart type
 * names. The two SelectionChanged handlers turn the selected index back into a ChartType, one case
 * per name in the matching array. The 2D combo sets the type on both 2D series and the 3D combo on
 * both 3D series, so each pair shows the same chart type. Both mouse-down handlers write the last
 * hit point to one shared field.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ValmeMex.Windows.Controls.Graph.Enumerations;
using ValmeMex.Windows.Controls.Graph;

namespace TorbeFen.ProductSamples.ChartSamples.Features.Interaction
{
    /// <summary>
    /// Interaction logic for MainControl.xaml
    /// </summary>
    public partial class MainControl : System.Windows.Controls.UserControl
    {

        #region Private Members

        /// <summary>
        /// Last point returned by either mouse-down handler's hit test; each click overwrites it,
        /// with null when the hit test finds nothing.
        /// </summary>
        private DataPoint dataPoint;

        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent runs first because the series and combo boxes used below are created
        /// from the XAML there; before it those fields are still null.
        /// </summary>
        public MainControl()
        {
            InitializeComponent();

            // The series read the sales classes (their DataMapping is in the XAML), so HitTest
            // finds their points.
            Mouse2DHitTestSeries.DataSource = new SamplesBrowser.Resources.DataSources.ProductXSaleCollection();
            Mouse3DHitTestSeries.DataSource = new SamplesBrowser.Resources.DataSources.ProductXSaleCollection();
            // The colour hit-test and 3D tracking series read the other sales collection, so their
            // points differ from the two hit-test series.
            Mouse2DColorHitTestSeries.DataSource = new SamplesBrowser.Resources.DataSources.ProductYSaleCollection();
            Mouse3DTrackingSeries.DataSource = new SamplesBrowser.Resources.DataSources.ProductYSaleCollection();

            // The order here is a contract with chartTypeComboBox_SelectionChanged: index i of
            // this array must name the ChartType set by case i there, so inserting or reordering a
            // name means renumbering that switch.
            string[] chart2DTypes =
            {
                "Doughnut",
                "Area",
                "Column",
                "Bar",
                "StackedBar",
                "StackedBar100",
                "Line",
                "Spline",
                "StepLine",
                "RadarArea",
                "RadarLine",
                "RadarScatter",
                "Scatter",
                "StackedColumn",
                "Bubble",
                "Funnel",
                "ScatterLine",
                "SplineArea",
                "Pie",
                "StackedArea",
                "StackedArea100",
                "StackedColumn100",                
                "Pyramid"
            };

            chartTypeComboBox.ItemsSource = chart2DTypes;
            // Index 2 is "Column", which case 2 of the 2D handler maps to ChartType.Column with no
            // marker.
            chartTypeComboBox.SelectedIndex = 2;

            // This list leaves out the three radar types, so after "StepLine" its indices run
            // three lower than in the 2D list: "Scatter" is 9 here but 12 there. It must stay in
            // step with chart3DTypeComboBox_SelectionChanged, not with the 2D switch.
            string[] chart3DTypes =
            {
                "Doughnut",
                "Area",
                "Column",
                "Bar",
                "StackedBar",
                "StackedBar100",
                "Line",
                "Spline",
                "StepLine",
                "Scatter",
                "StackedColumn",
                "Bubble",
                "Funnel",
                "ScatterLine",
                "SplineArea",
                "Pie",
                "StackedArea",
                "StackedArea100",
                "StackedColumn100",                
                "Pyramid"
            };

            chart3DTypeComboBox.ItemsSource = chart3DTypes;
            // Index 2 again selects "Column".
            chart3DTypeComboBox.SelectedIndex = 2;

        }

        #endregion

        #region Event Handlers

        void Mouse2DHitTest_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A null result is skipped, so a click that finds no point only clears dataPoint and
            // starts no animation.
            dataPoint = Mouse2DHitTest.HitTest(e);
            if (dataPoint != null)
            {
                // The Duration wraps a TimeSpan of 0 hours, 0 minutes and 3 seconds, so the
                // point's animation runs for three seconds.
                Mouse2DHitTest.AnimatePoint(dataPoint, new Duration(new TimeSpan(0, 0, 3)));
            }
        }
		
	    void Mouse3DHitTest_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Same flow as the 2D handler, run against the 3D chart; it writes the same shared
            // field.
            dataPoint = Mouse3DHitTest.HitTest(e);
            if (dataPoint != null)
            {
                Mouse3DHitTest.AnimatePoint(dataPoint, new Duration(new TimeSpan(0, 0, 3)));
            }
        }
			
        /// <summary>
        /// Maps the 3D combo's index to a ChartType and gives it to both 3D series in one chained
        /// assignment. The default branch picks Bar, for example when SelectedIndex is -1 because
        /// the selection was cleared.
        /// </summary>
        private void chart3DTypeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            switch (this.chart3DTypeComboBox.SelectedIndex)
            {
                case 0:
                    Mouse3DHitTestSeries.ChartType = Mouse3DTrackingSeries.ChartType = ChartType.Doughnut;
                    break;
                case 1:
                    Mouse3DHitTestSeries.ChartType = Mouse3DTrackingSeries.ChartType = ChartType.Area;
                    break;
                case 2:
                    Mouse3DHitTestSeries.ChartType = Mouse3DTrackingSeries.ChartType = ChartType.Column;
                    // Choosing Column in the 3D list also changes both 2D series: no marker,
                    // border width 2 and data labels on. These settings last until the 2D handler
                    // runs, which resets the marker to Star but leaves the border width and labels
                    // as set here.
                    this.Mouse2DHitTestSeries.Marker = Mouse2DColorHitTestSeries.Marker = ValmeMex.Windows.Controls.Graph.Enumerations.MarkerType.NoMarker;
                    this.Mouse2DHitTestSeries.BorderWidth = Mouse2DColorHitTestSeries.BorderWidth = 2;
                    this.Mouse2DHitTestSeries.EnableDataLabel = Mouse2DColorHitTestSeries.EnableDataLabel = true;
                    break;
                case 3:
                    Mouse3DHitTestSeries.ChartType = Mouse3DTrackingSeries.ChartType = ChartType.Bar;
                    break;
                case 4:
                    Mouse3DHitTestSeries.ChartType = Mouse3DTrackingSeries.ChartType = ChartType.StackedBar;
                    break;
                case 5:
                    Mouse3DHitTestSeries.ChartType = Mouse3DTrackingSeries.ChartType = ChartType.StackedBar100;
                    break;
                case 6:
                    Mouse3DHitTestSeries.ChartType = Mouse3DTrackingSeries.ChartType = ChartType.Line;
                    break;
                case 7:
                    Mouse3DHitTestSeries.ChartType = Mouse3DTrackingSeries.ChartType = ChartType.Spline;
                    break;
                case 8:
                    Mouse3DHitTestSeries.ChartType = Mouse3DTrackingSeries.ChartType = ChartType.StepLine;
                    break;
                case 9:
                    Mouse3DHitTestSeries.ChartType = Mouse3DTrackingSeries.ChartType = ChartType.Scatter;
                    break;
                case 10:
                    Mouse3DHitTestSeries.ChartType = Mouse3DTrackingSeries.ChartType = ChartType.StackedColumn;
                    break;
                case 11:
                    Mouse3DHitTestSeries.ChartType = Mouse3DTrackingSeries.ChartType = ChartType.Bubble;
                    break;
                case 12:
                    Mouse3DHitTestSeries.ChartType = Mouse3DTrackingSeries.ChartType = ChartType.Funnel;
                    break;
                case 13:
                    Mouse3DHitTestSeries.ChartType = Mouse3DTrackingSeries.ChartType = ChartType.ScatterLine;
                    break;
                case 14:
                    Mouse3DHitTestSeries.ChartType = Mouse3DTrackingSeries.ChartType = ChartType.SplineArea;
                    break;
                case 15:
                    Mouse3DHitTestSeries.ChartType = Mouse3DTrackingSeries.ChartType = ChartType.Pie;
                    break;
                case 16:
                    Mouse3DHitTestSeries.ChartType = Mouse3DTrackingSeries.ChartType = ChartType.StackedArea;
                    break;
                case 17:
                    Mouse3DHitTestSeries.ChartType = Mouse3DTrackingSeries.ChartType = ChartType.StackedArea100;
                    break;
                case 18:
                    Mouse3DHitTestSeries.ChartType = Mouse3DTrackingSeries.ChartType = ChartType.StackedColumn100;
                    break;
                case 19:
                    Mouse3DHitTestSeries.ChartType = Mouse3DTrackingSeries.ChartType = ChartType.Pyramid;
                    break;
                default:
                    Mouse3DHitTestSeries.ChartType = Mouse3DTrackingSeries.ChartType = ChartType.Bar;
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Mirrors the 3D handler for the 23-entry 2D list and sets the type on both 2D series.
        /// </summary>
        private void chartTypeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Star is set first as the default marker for every type; the Column, RadarScatter and
            // StackedColumn cases then replace it with NoMarker, so this line must stay ahead of
            // the switch.
            Mouse2DHitTestSeries.Marker = Mouse2DColorHitTestSeries.Marker = ValmeMex.Windows.Controls.Graph.Enumerations.MarkerType.Star;

            switch (chartTypeComboBox.SelectedIndex)
            {
                case 0:
                    Mouse2DHitTestSeries.ChartType = Mouse2DColorHitTestSeries.ChartType = ChartType.Doughnut;
                    break;
                case 1:
                    Mouse2DHitTestSeries.ChartType = Mouse2DColorHitTestSeries.ChartType = ChartType.Area;
                    break;
                case 2:
                    Mouse2DHitTestSeries.ChartType = Mouse2DColorHitTestSeries.ChartType = ChartType.Column;
                    Mouse2DHitTestSeries.Marker = Mouse2DColorHitTestSeries.Marker = ValmeMex.Windows.Controls.Graph.Enumerations.MarkerType.NoMarker;
                    break;
                case 3:
                    Mouse2DHitTestSeries.ChartType = Mouse2DColorHitTestSeries.ChartType = ChartType.Bar;
                    break;
                case 4:
                    Mouse2DHitTestSeries.ChartType = Mouse2DColorHitTestSeries.ChartType = ChartType.StackedBar;
                    break;
                case 5:
                    Mouse2DHitTestSeries.ChartType = Mouse2DColorHitTestSeries.ChartType = ChartType.StackedBar100;
                    break;
                case 6:
                    Mouse2DHitTestSeries.ChartType = Mouse2DColorHitTestSeries.ChartType = ChartType.Line;
                    break;
                case 7:
                    Mouse2DHitTestSeries.ChartType = Mouse2DColorHitTestSeries.ChartType = ChartType.Spline;
                    break;
                case 8:
                    Mouse2DHitTestSeries.ChartType = Mouse2DColorHitTestSeries.ChartType = ChartType.StepLine;
                    break;
                case 9:
                    // The radar types appear only in the 2D list, so from this case on the indices
                    // no longer match the 3D switch.
                    Mouse2DHitTestSeries.ChartType = Mouse2DColorHitTestSeries.ChartType = ChartType.RadarArea;
                    break;
                case 10:
                    Mouse2DHitTestSeries.ChartType = Mouse2DColorHitTestSeries.ChartType = ChartType.RadarLine;
                    break;
                case 11:
                    Mouse2DHitTestSeries.ChartType = Mouse2DColorHitTestSeries.ChartType = ChartType.RadarScatter;
                    Mouse2DHitTestSeries.Marker = Mouse2DColorHitTestSeries.Marker = ValmeMex.Windows.Controls.Graph.Enumerations.MarkerType.NoMarker;
                    break;
                case 12:
                    Mouse2DHitTestSeries.ChartType = Mouse2DColorHitTestSeries.ChartType = ChartType.Scatter;
                    break;
                case 13:
                    Mouse2DHitTestSeries.ChartType = Mouse2DColorHitTestSeries.ChartType = ChartType.StackedColumn;
                    Mouse2DHitTestSeries.Marker = Mouse2DColorHitTestSeries.Marker = ValmeMex.Windows.Controls.Graph.Enumerations.MarkerType.NoMarker;
                    break;
                case 14:
                    Mouse2DHitTestSeries.ChartType = Mouse2DColorHitTestSeries.ChartType = ChartType.Bubble;
                    break;
                case 15:
                    Mouse2DHitTestSeries.ChartType = Mouse2DColorHitTestSeries.ChartType = ChartType.Funnel;
                    break;
                case 16:
                    Mouse2DHitTestSeries.ChartType = Mouse2DColorHitTestSeries.ChartType = ChartType.ScatterLine;
                    break;
                case 17:
                    Mouse2DHitTestSeries.ChartType = Mouse2DColorHitTestSeries.ChartType = ChartType.SplineArea;
                    break;
                case 18:
                    Mouse2DHitTestSeries.ChartType = Mouse2DColorHitTestSeries.ChartType = ChartType.Pie;
                    break;
                case 19:
                    Mouse2DHitTestSeries.ChartType = Mouse2DColorHitTestSeries.ChartType = ChartType.StackedArea;
                    break;
                case 20:
                    Mouse2DHitTestSeries.ChartType = Mouse2DColorHitTestSeries.ChartType = ChartType.StackedArea100;
                    break;
                case 21:
                    Mouse2DHitTestSeries.ChartType = Mouse2DColorHitTestSeries.ChartType = ChartType.StackedColumn100;
                    break;
                case 22:
                    Mouse2DHitTestSeries.ChartType = Mouse2DColorHitTestSeries.ChartType = ChartType.Pyramid;
                    break;
                default:
                    // Out-of-range indices, such as -1 when nothing is selected, fall back to Bar
                    // and keep the Star marker set above.
                    Mouse2DHitTestSeries.ChartType = Mouse2DColorHitTestSeries.ChartType = ChartType.Bar;
                    break;
            }

        }

    }
}
