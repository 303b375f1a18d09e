namespace ValmeMex.Windows.Controls.Gauge.Primitives
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// Base of the tick marks and tick labels of a tick set. GetValues gives the values a tick is
    /// drawn at; the tick set's range, intervals and direction come from the tick set holding it.
    /// </summary>
    public abstract class TickBase : FrameworkElement
    {
        /// <summary>
        /// An extra turn, in degrees, given to each tick's drawing.
        /// </summary>
        public static readonly DependencyProperty AngleProperty = DependencyProperty.Register(
            "Angle", typeof(double), typeof(TickBase),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty BorderBrushProperty = PointerBase.BorderBrushProperty.AddOwner(
            typeof(TickBase), new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty BorderDashStyleProperty = PointerBase.BorderDashStyleProperty.AddOwner(
            typeof(TickBase), new FrameworkPropertyMetadata(DashStyles.Solid, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty BorderWidthProperty = PointerBase.BorderWidthProperty.AddOwner(
            typeof(TickBase), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty HasDropShadowProperty = PointerBase.HasDropShadowProperty.AddOwner(
            typeof(TickBase), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty ScaleOffsetProperty = PointerBase.ScaleOffsetProperty.AddOwner(
            typeof(TickBase), new FrameworkPropertyMetadata(Unit.Pixel(0), FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty ScalePlacementProperty = PointerBase.ScalePlacementProperty.AddOwner(
            typeof(TickBase), new FrameworkPropertyMetadata(ScalePlacement.Outside, FrameworkPropertyMetadataOptions.AffectsRender));

        public double Angle
        {
            get { return (double)GetValue(AngleProperty); }
            set { SetValue(AngleProperty, value); }
        }

        public Brush BorderBrush
        {
            get { return (Brush)GetValue(BorderBrushProperty); }
            set { SetValue(BorderBrushProperty, value); }
        }

        public DashStyle BorderDashStyle
        {
            get { return (DashStyle)GetValue(BorderDashStyleProperty); }
            set { SetValue(BorderDashStyleProperty, value); }
        }

        public double BorderWidth
        {
            get { return (double)GetValue(BorderWidthProperty); }
            set { SetValue(BorderWidthProperty, value); }
        }

        public bool HasDropShadow
        {
            get { return (bool)GetValue(HasDropShadowProperty); }
            set { SetValue(HasDropShadowProperty, value); }
        }

        public Unit ScaleOffset
        {
            get { return (Unit)GetValue(ScaleOffsetProperty); }
            set { SetValue(ScaleOffsetProperty, value); }
        }

        public ScalePlacement ScalePlacement
        {
            get { return (ScalePlacement)GetValue(ScalePlacementProperty); }
            set { SetValue(ScalePlacementProperty, value); }
        }

        /// <summary>
        /// The tick set holding the tick, or null.
        /// </summary>
        protected TickSetBase TickSet
        {
            get { return Parent as TickSetBase; }
        }

        /// <summary>
        /// The values the tick is drawn at; none by default.
        /// </summary>
        protected virtual DoubleCollection GetValues()
        {
            return new DoubleCollection();
        }

        /// <summary>
        /// The minor values (every MinorInterval, leaving out those on the MajorInterval) between
        /// start and end, NaN meaning the ends of the range.
        /// </summary>
        protected DoubleCollection GetTickMarkValuesFromGivenProperties(double start, double end, DoubleCollection skipValues)
        {
            TickSetBase t = TickSet;
            return t == null ? new DoubleCollection() : new DoubleCollection(TickMath.GetTickValues(
                t.Minimum, t.Maximum, t.MinorInterval, t.IntervalOrigin, t.IsLogarithmic, t.LogarithmicBase,
                start, end, skipValues, t.MajorInterval, TickVisibility.OnInterval, TickVisibility.OnInterval));
        }

        /// <summary>
        /// The major values (every MajorInterval) between start and end, NaN meaning the ends of the
        /// range, with the minimum and maximum shown by their visibilities.
        /// </summary>
        protected DoubleCollection GetTickMarkValuesFromGivenProperties(double start, double end, DoubleCollection skipValues, TickVisibility maximumTickVisibility, TickVisibility minimumTickVisibility)
        {
            TickSetBase t = TickSet;
            return t == null ? new DoubleCollection() : new DoubleCollection(TickMath.GetTickValues(
                t.Minimum, t.Maximum, t.MajorInterval, t.IntervalOrigin, t.IsLogarithmic, t.LogarithmicBase,
                start, end, skipValues, double.NaN, minimumTickVisibility, maximumTickVisibility));
        }

        /// <summary>
        /// The pen for outlines, or null when there is no brush or no width.
        /// </summary>
        protected Pen GetBorderPen()
        {
            return PointerBase.CreateBorderPen(BorderBrush, BorderWidth, BorderDashStyle);
        }
    }
}
