// Stand-in for the data point types of the maker's separate charting product (ValmeMex.Graph.WPF30):
// only the members the chart samples use, plus the fields a DataMapping can fill.
namespace ValmeMex.Windows.Controls.Graph
{
    using System.Windows.Media;

    /// <summary>
    /// One point of a series: its value and the optional extra data that places it.
    /// </summary>
    public class DataPoint
    {
        /// <summary>
        /// The point's value (its height).
        /// </summary>
        public double Value { get; set; }

        /// <summary>
        /// Extra data of the point; its ValueX places the point, otherwise the point's index does.
        /// </summary>
        public CustomPointData CustomPointData { get; set; }

        /// <summary>
        /// The label filled from the "Label" column of a DataMapping.
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// The fill filled from the "Background" column of a DataMapping; null uses the series colour.
        /// </summary>
        public Brush Background { get; set; }

        /// <summary>
        /// The depth value filled from the "ValueZ" column of a DataMapping.
        /// </summary>
        public double ValueZ { get; set; }

        /// <summary>
        /// The radius filled from the "Radius" column of a DataMapping.
        /// </summary>
        public double Radius { get; set; }

        /// <summary>
        /// The tool tip filled from the "ToolTip" column of a DataMapping.
        /// </summary>
        public object ToolTip { get; set; }
    }

    /// <summary>
    /// Extra data of a point: its X value and, for pie-like charts, how far it is pulled out.
    /// </summary>
    public class CustomPointData
    {
        public CustomPointData()
        {
            this.ValueX = double.NaN;
        }

        /// <summary>
        /// The point's X value; NaN (the default) places the point by its index.
        /// </summary>
        public double ValueX { get; set; }

        /// <summary>
        /// How far a pie-like slice is pulled out; the stand-in stores it only.
        /// </summary>
        public double SeparationDistance { get; set; }
    }
}
