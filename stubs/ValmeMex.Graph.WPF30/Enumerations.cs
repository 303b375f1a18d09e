// Stand-in for the enumerations of the maker's separate charting product (ValmeMex.Graph.WPF30):
// only the members the chart samples use.
namespace ValmeMex.Windows.Controls.Graph.Enumerations
{
    /// <summary>
    /// How a series draws its points. The stand-in draws the line and area kinds as a line and
    /// every other kind as bars.
    /// </summary>
    public enum ChartType
    {
        Area,
        Bar,
        Bubble,
        Column,
        Doughnut,
        Funnel,
        Line,
        Pie,
        Pyramid,
        RadarArea,
        RadarLine,
        RadarScatter,
        Scatter,
        ScatterLine,
        Spline,
        SplineArea,
        StackedArea,
        StackedArea100,
        StackedBar,
        StackedBar100,
        StackedColumn,
        StackedColumn100,
        StepLine
    }

    /// <summary>
    /// The marker drawn at each point. The samples use both None and NoMarker for "no marker".
    /// </summary>
    public enum MarkerType
    {
        None,
        NoMarker,
        Circle,
        Star
    }

    /// <summary>
    /// The chart's colour theme; the stand-in stores it only.
    /// </summary>
    public enum Theme
    {
        Generic,
        Fire,
        Forest,
        Ocean,
        Star,
        Rose
    }
}
