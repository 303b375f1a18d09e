/*
 * Lets a user restyle a single chart from two combo boxes: one sets the chart type of the chart's
 * first series, the other sets the chart's theme. The constructor binds a sales collection to that
 * series, remembers its starting marker, then fills both lists and picks an initial entry in each.
 * Each SelectionChanged handler maps the selected position, not the text, to an enumeration value
 * through a switch, so the order of the strings in the constructor's arrays must match the case
 * numbers. The type handler first restores border width and marker, then applies the adjustments
 * for the chosen type.
 */
using System.Windows.Controls;

namespace TorbeFen.ProductSamples.ChartSamples.Features.Themes
{
    public partial class MainControl : UserControl
    {
        /// <summary>
        /// Captured in the constructor before any selection can change the marker, so it holds the
        /// series' marker as first set up.
        /// </summary>
        private ValmeMex.Windows.Controls.Graph.Enumerations.MarkerType defaultMarker;

        public MainControl()
        {
            // Required to initialize variables
            InitializeComponent();            
            // The series reads a sales class; its DataMapping is in the XAML.
            this.ThemeGeneric.Series[0].DataSource = new SamplesBrowser.Resources.DataSources.ProductXSaleCollection();
            // The series' own marker, which every chart type change starts from again.
            this.defaultMarker = this.ThemeGeneric.Series[0].Marker;

            // Positions 0 to 22 line up with the cases in chartTypeComboBox_SelectionChanged; for
            // example "Pie" at position 7 reaches case 7, which sets ChartType.Pie. Inserting or
            // reordering a name means renumbering those cases to match.
            string[] chartTypes = { "Area", "Bar", "Bubble", "Column", "Doughnut", "Funnel", "Line", "Pie", "Pyramid", "RadarArea",
                                  "RadarLine", "RadarScatter", "Scatter", "ScatterLine", "SplineArea", "Spline", "StackedArea100",
                                  "StackedArea", "StackedBar100", "StackedBar", "StackedColumn100", "StackedColumn", "StepLine" };

            chartTypeComboBox.ItemsSource = chartTypes;
            // Position 0 is "Area", which case 0 maps to ChartType.Area.
            chartTypeComboBox.SelectedIndex = 0;

            // Order here lines up with cases 0 to 5 in chartThemeComboBox_SelectionChanged, so
            // changing it means changing those cases too.
            string[] themeNames = new string[6] { "Fire", "Forest", "Ocean", "Star", "Rose", "Generic" };

            chartThemeComboBox.ItemsSource = themeNames;
            // Position 5 is "Generic", matching case 5, which sets Theme.Generic.
            chartThemeComboBox.SelectedIndex = 5;
        }


        private void chartTypeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Border width and marker are reset on every change so that the width 2 set for
            // line-style types, and the None marker set for Doughnut, Funnel, Pie and Pyramid, do
            // not carry over to the types chosen afterwards.
            this.ThemeGeneric.Series[0].BorderWidth = 0;
            this.ThemeGeneric.Series[0].Marker = this.defaultMarker;
            
            // SelectedIndex is -1 when nothing is selected; that value, and any position past 22,
            // falls through to the default case.
            switch (chartTypeComboBox.SelectedIndex)
            {
                case 0:
                    // Types whose case sets nothing else keep the border width of 0 and the
                    // default marker restored above.
                    this.ThemeGeneric.Series[0].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Area;
                    break;
                case 1:
                    this.ThemeGeneric.Series[0].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Bar;
                    break;
                case 2:
                    this.ThemeGeneric.Series[0].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Bubble;
                    break;
                case 3:
                    this.ThemeGeneric.Series[0].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Column;
                    break;
                case 4:
                    this.ThemeGeneric.Series[0].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Doughnut;
                    // Marker is set to None for Doughnut, Funnel, Pie and Pyramid.
                    this.ThemeGeneric.Series[0].Marker = ValmeMex.Windows.Controls.Graph.Enumerations.MarkerType.None; 
                    break;
                case 5:
                    this.ThemeGeneric.Series[0].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Funnel;
                    this.ThemeGeneric.Series[0].Marker = ValmeMex.Windows.Controls.Graph.Enumerations.MarkerType.None;
                    break;
                case 6:
                    this.ThemeGeneric.Series[0].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Line;
                    // Line, RadarLine, ScatterLine, Spline and StepLine are the types that get
                    // width 2.
                    this.ThemeGeneric.Series[0].BorderWidth = 2;
                    break;
                case 7:
                    this.ThemeGeneric.Series[0].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Pie;
                    this.ThemeGeneric.Series[0].Marker = ValmeMex.Windows.Controls.Graph.Enumerations.MarkerType.None;
                    break;
                case 8:
                    this.ThemeGeneric.Series[0].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Pyramid;
                    this.ThemeGeneric.Series[0].Marker = ValmeMex.Windows.Controls.Graph.Enumerations.MarkerType.None;
                    break;
                case 9:
                    this.ThemeGeneric.Series[0].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.RadarArea;
                    break;
                case 10:
                    this.ThemeGeneric.Series[0].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.RadarLine;
                    this.ThemeGeneric.Series[0].BorderWidth = 2;
                    break;
                case 11:
                    this.ThemeGeneric.Series[0].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.RadarScatter;
                    break;
                case 12:
                    this.ThemeGeneric.Series[0].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Scatter;
                    break;
                case 13:
                    this.ThemeGeneric.Series[0].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.ScatterLine;
                    this.ThemeGeneric.Series[0].BorderWidth = 2;
                    break;
                case 14:
                    this.ThemeGeneric.Series[0].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.SplineArea;
                    break;
                case 15:
                    this.ThemeGeneric.Series[0].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Spline;
                    this.ThemeGeneric.Series[0].BorderWidth = 2;
                    break;
                case 16:
                    this.ThemeGeneric.Series[0].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.StackedArea100;
                    break;
                case 17:
                    this.ThemeGeneric.Series[0].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.StackedArea;
                    break;
                case 18:
                    this.ThemeGeneric.Series[0].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.StackedBar100;
                    break;
                case 19:
                    this.ThemeGeneric.Series[0].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.StackedBar;
                    break;
                case 20:
                    this.ThemeGeneric.Series[0].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.StackedColumn100;
                    break;
                case 21:
                    this.ThemeGeneric.Series[0].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.StackedColumn;
                    break;
                case 22:
                    this.ThemeGeneric.Series[0].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.StepLine;
                    this.ThemeGeneric.Series[0].BorderWidth = 2;
                    break;
                // Column is applied when the index matches no entry, so the series always ends
                // with some chart type after a change.
                default:
                    this.ThemeGeneric.Series[0].ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Column;
                    break;
            }
        }

        private void chartThemeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {  
            // With no default case here, a SelectedIndex of -1 or above 5 leaves the current theme
            // unchanged.
            switch (chartThemeComboBox.SelectedIndex)
            {
                case 0:
                    // The theme is chosen by list position, so editing a display string in
                    // themeNames does not change which theme a position applies.
                    this.ThemeGeneric.Theme = ValmeMex.Windows.Controls.Graph.Enumerations.Theme.Fire;
                    break;
                case 1:
                    this.ThemeGeneric.Theme= ValmeMex.Windows.Controls.Graph.Enumerations.Theme.Forest;
                    break;
                case 2:
                    this.ThemeGeneric.Theme = ValmeMex.Windows.Controls.Graph.Enumerations.Theme.Ocean;
                    break;
                case 3:
                    this.ThemeGeneric.Theme = ValmeMex.Windows.Controls.Graph.Enumerations.Theme.Star;
                    break;
                case 4:
                    this.ThemeGeneric.Theme = ValmeMex.Windows.Controls.Graph.Enumerations.Theme.Rose;
                    break;
                case 5:
                    this.ThemeGeneric.Theme = ValmeMex.Windows.Controls.Graph.Enumerations.Theme.Generic;
                    break;
            }
        }
    }   
}
