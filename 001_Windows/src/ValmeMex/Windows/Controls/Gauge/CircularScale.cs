namespace ValmeMex.Windows.Controls.Gauge
{
    using System;
    using System.Collections;
    using System.Windows;
    using System.Windows.Markup;
    using System.Windows.Media;
    using ValmeMex.Windows.Controls.Gauge.Primitives;

    /// <summary>
    /// A circular scale: a bar along an arc running clockwise from StartAngle over SweepAngle
    /// degrees (0 points right), whose outer edge lies at Radius from the gauge centre, with the
    /// tick sets laid over it.
    /// </summary>
    [ContentProperty("TickSets")]
    public class CircularScale : ScaleBase
    {
        /// <summary>
        /// The radius of the bar's outer edge; a percentage is of the gauge's radius.
        /// </summary>
        public static readonly DependencyProperty RadiusProperty = DependencyProperty.Register(
            "Radius", typeof(Unit), typeof(CircularScale),
            new FrameworkPropertyMetadata(Unit.Pixel(30), FrameworkPropertyMetadataOptions.AffectsRender, OnBarPropertyChanged),
            Unit.ValidateIsPositive);

        public static readonly DependencyProperty StartAngleProperty = DependencyProperty.Register(
            "StartAngle", typeof(double), typeof(CircularScale),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender, OnBarPropertyChanged));

        public static readonly DependencyProperty SweepAngleProperty = DependencyProperty.Register(
            "SweepAngle", typeof(double), typeof(CircularScale),
            new FrameworkPropertyMetadata(360.0, FrameworkPropertyMetadataOptions.AffectsRender, OnBarPropertyChanged));

        private readonly CircularTickSetCollection tickSets;

        static CircularScale()
        {
            BarExtentProperty.OverrideMetadata(typeof(CircularScale), new FrameworkPropertyMetadata(Unit.Pixel(5), FrameworkPropertyMetadataOptions.AffectsRender));
        }

        public CircularScale()
        {
            tickSets = new CircularTickSetCollection(this);
        }

        public Unit Radius
        {
            get { return (Unit)GetValue(RadiusProperty); }
            set { SetValue(RadiusProperty, value); }
        }

        public double StartAngle
        {
            get { return (double)GetValue(StartAngleProperty); }
            set { SetValue(StartAngleProperty, value); }
        }

        public double SweepAngle
        {
            get { return (double)GetValue(SweepAngleProperty); }
            set { SetValue(SweepAngleProperty, value); }
        }

        public CircularTickSetCollection TickSets
        {
            get { return tickSets; }
        }

        protected override IEnumerator LogicalChildren
        {
            get { return LogicalTreeHelperExtended.Merge(base.LogicalChildren, tickSets); }
        }

        /// <summary>
        /// The radius of the bar's outer edge in pixels. The gauge's radius is its Radius of half the
        /// smaller side of the area the scale is laid over.
        /// </summary>
        internal double GetRadiusPixels()
        {
            double gaugeRadius = CircularGaugeBase.GetRadius(this).GetPixels(Math.Min(ActualWidth, ActualHeight) / 2);
            return Radius.GetPixels(gaugeRadius);
        }

        internal double GetBarExtentPixels()
        {
            return BarExtent.GetPixels(GetRadiusPixels());
        }

        /// <summary>
        /// The circular scale an element belongs to, found up its logical tree, or null.
        /// </summary>
        internal static CircularScale FromElement(DependencyObject element)
        {
            while (element != null && !(element is CircularScale))
            {
                element = LogicalTreeHelper.GetParent(element);
            }

            return (CircularScale)element;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            if (!IsBarVisible)
            {
                return;
            }

            double radius = GetRadiusPixels();
            Geometry bar = new RingSector(new Point(ActualWidth / 2, ActualHeight / 2), radius, GetBarExtentPixels(), StartAngle, Math.Min(SweepAngle, 360));
            drawingContext.DrawGeometry(Background, GetBorderPen(), bar);
        }
    }
}
