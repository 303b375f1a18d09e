namespace ValmeMex.Windows.Controls.Gauge
{
    using System.Collections;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Media;
    using ValmeMex.Windows.Controls.Gauge.Primitives;

    /// <summary>
    /// A linear scale: a bar BarExtent long along the gauge's Orientation and BarAscent thick,
    /// centred in the scale's area, with the tick sets laid over it. A horizontal scale starts at
    /// its left end, a vertical one at its bottom end.
    /// </summary>
    [ContentProperty("TickSets")]
    public class LinearScale : ScaleBase
    {
        /// <summary>
        /// The thickness of the bar across the scale; a percentage is of the area's size across it.
        /// </summary>
        public static readonly DependencyProperty BarAscentProperty = DependencyProperty.Register(
            "BarAscent", typeof(Unit), typeof(LinearScale),
            new FrameworkPropertyMetadata(Unit.Pixel(5), FrameworkPropertyMetadataOptions.AffectsRender, OnBarPropertyChanged),
            Unit.ValidateIsPositive);

        private readonly LinearTickSetCollection tickSets;

        public LinearScale()
        {
            tickSets = new LinearTickSetCollection(this);
        }

        public Unit BarAscent
        {
            get { return (Unit)GetValue(BarAscentProperty); }
            set { SetValue(BarAscentProperty, value); }
        }

        public LinearTickSetCollection TickSets
        {
            get { return tickSets; }
        }

        protected override IEnumerator LogicalChildren
        {
            get { return LogicalTreeHelperExtended.Merge(base.LogicalChildren, tickSets); }
        }

        /// <summary>
        /// The length of the bar in pixels; a percentage is of the area's length along the scale.
        /// </summary>
        internal double GetBarExtentPixels()
        {
            return BarExtent.GetPixels(GetLength(this, true));
        }

        internal double GetBarAscentPixels()
        {
            return BarAscent.GetPixels(GetLength(this, false));
        }

        /// <summary>
        /// The size of an element's area along the gauge's orientation, or across it.
        /// </summary>
        internal static double GetLength(FrameworkElement element, bool along)
        {
            return (LinearGauge.GetOrientation(element) == Orientation.Horizontal) == along ? element.ActualWidth : element.ActualHeight;
        }

        /// <summary>
        /// The point on the bar's midline at a fraction of its length, counted from its start.
        /// </summary>
        internal Point GetPoint(double fraction)
        {
            double extent = GetBarExtentPixels();
            return LinearGauge.GetOrientation(this) == Orientation.Horizontal
                ? new Point(ActualWidth / 2 - extent / 2 + fraction * extent, ActualHeight / 2)
                : new Point(ActualWidth / 2, ActualHeight / 2 + extent / 2 - fraction * extent);
        }

        /// <summary>
        /// The unit vector pointing away from the bar on its Outside: up for a horizontal scale,
        /// right for a vertical one. Inside is the other way.
        /// </summary>
        internal static Vector GetOutward(DependencyObject element)
        {
            return LinearGauge.GetOrientation(element) == Orientation.Horizontal ? new Vector(0, -1) : new Vector(1, 0);
        }

        /// <summary>
        /// The distance from the bar's midline, outward, to the middle of an item of the given
        /// thickness placed by the placement and offset.
        /// </summary>
        internal double GetDistance(ScalePlacement placement, double offset, double thickness)
        {
            double edge = GetBarAscentPixels() / 2 + offset + thickness / 2;
            return placement == ScalePlacement.Inside ? -edge : (placement == ScalePlacement.Outside ? edge : offset);
        }

        /// <summary>
        /// The linear scale an element belongs to, found up its logical tree, or null.
        /// </summary>
        internal static LinearScale FromElement(DependencyObject element)
        {
            while (element != null && !(element is LinearScale))
            {
                element = LogicalTreeHelper.GetParent(element);
            }

            return (LinearScale)element;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            if (!IsBarVisible)
            {
                return;
            }

            double extent = GetBarExtentPixels();
            double ascent = GetBarAscentPixels();
            Size size = LinearGauge.GetOrientation(this) == Orientation.Horizontal ? new Size(extent, ascent) : new Size(ascent, extent);
            Rect bar = new Rect(new Point((ActualWidth - size.Width) / 2, (ActualHeight - size.Height) / 2), size);
            drawingContext.DrawGeometry(Background, GetBorderPen(), new RectangleGeometry(bar));
        }
    }
}
