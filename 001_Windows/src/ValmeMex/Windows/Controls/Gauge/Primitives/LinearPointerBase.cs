namespace ValmeMex.Windows.Controls.Gauge.Primitives
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Base of the pointers of a linear scale. Lengths are in pixels along the scale bar, counted
    /// from its start (left end, or bottom end when vertical).
    /// </summary>
    public abstract class LinearPointerBase : PointerBase
    {
        /// <summary>
        /// The distance from the start of the scale bar to the displayed value.
        /// </summary>
        public double ValueExtent
        {
            get { return TickSet == null ? 0 : TickSet.GetFraction(DisplayedValue) * ScaleBarExtent; }
        }

        /// <summary>
        /// The length in pixels of the scale bar.
        /// </summary>
        public double ScaleBarExtent
        {
            get { return Scale == null ? 0 : Scale.GetBarExtentPixels(); }
        }

        /// <summary>
        /// The thickness in pixels of the scale bar.
        /// </summary>
        public double ScaleBarAscent
        {
            get { return Scale == null ? 0 : Scale.GetBarAscentPixels(); }
        }

        /// <summary>
        /// The orientation of the gauge holding the pointer.
        /// </summary>
        public Orientation Orientation
        {
            get { return LinearGauge.GetOrientation(this); }
        }

        private LinearScale Scale
        {
            get { return LinearScale.FromElement(this); }
        }

        /// <summary>
        /// The value at the point's place along the scale bar; a point beyond an end takes that end.
        /// </summary>
        protected override double GetValueFromPoint(Point point)
        {
            double extent = ScaleBarExtent;
            if (TickSet == null || extent <= 0)
            {
                return double.NaN;
            }

            double along = Orientation == Orientation.Horizontal
                ? point.X - (ActualWidth - extent) / 2
                : (ActualHeight + extent) / 2 - point.Y;
            return TickSet.GetValueAt(Math.Max(0, Math.Min(1, along / extent)));
        }
    }
}
