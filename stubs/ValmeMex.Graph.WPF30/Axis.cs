// Stand-in for the axis of the maker's separate charting product (ValmeMex.Graph.WPF30):
// only the members the chart samples use.
namespace ValmeMex.Windows.Controls.Graph
{
    using System.Windows;

    /// <summary>
    /// A chart axis. Minimum and Maximum bound the X values the chart shows; NaN (the default)
    /// takes that bound from the data.
    /// </summary>
    public class Axis
    {
        private double minimum = double.NaN;
        private double maximum = double.NaN;

        /// <summary>
        /// The chart the axis belongs to, redrawn when a bound changes.
        /// </summary>
        internal UIElement Owner { get; set; }

        public double Minimum
        {
            get { return this.minimum; }
            set { this.minimum = value; this.Invalidate(); }
        }

        public double Maximum
        {
            get { return this.maximum; }
            set { this.maximum = value; this.Invalidate(); }
        }

        private void Invalidate()
        {
            if (this.Owner != null)
            {
                this.Owner.InvalidateVisual();
            }
        }
    }
}
