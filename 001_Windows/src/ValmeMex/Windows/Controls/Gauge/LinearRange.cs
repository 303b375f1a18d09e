namespace ValmeMex.Windows.Controls.Gauge
{
    using System.Windows;
    using System.Windows.Media;
    using ValmeMex.Windows.Controls.Gauge.Primitives;

    /// <summary>
    /// A band along a linear scale from the place of StartValue to that of EndValue, whose
    /// thickness across the scale runs from StartAscent to EndAscent, inside, outside or over the
    /// scale bar.
    /// </summary>
    public class LinearRange : RangeBase
    {
        /// <summary>
        /// The thickness at StartValue; a percentage is of the area's size across the scale.
        /// </summary>
        public static readonly DependencyProperty StartAscentProperty = DependencyProperty.Register(
            "StartAscent", typeof(Unit), typeof(LinearRange),
            new FrameworkPropertyMetadata(Unit.Pixel(5), FrameworkPropertyMetadataOptions.AffectsRender), Unit.ValidateIsPositive);

        public static readonly DependencyProperty EndAscentProperty = DependencyProperty.Register(
            "EndAscent", typeof(Unit), typeof(LinearRange),
            new FrameworkPropertyMetadata(Unit.Pixel(5), FrameworkPropertyMetadataOptions.AffectsRender), Unit.ValidateIsPositive);

        public Unit StartAscent
        {
            get { return (Unit)GetValue(StartAscentProperty); }
            set { SetValue(StartAscentProperty, value); }
        }

        public Unit EndAscent
        {
            get { return (Unit)GetValue(EndAscentProperty); }
            set { SetValue(EndAscentProperty, value); }
        }

        /// <summary>
        /// The band's base line lies on the bar's inner edge (Inside) or outer edge (Outside),
        /// moved away by the offset, and the band grows away from the bar; over the bar (Overlay)
        /// it grows both ways from the midline moved outward by the offset.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            LinearScale scale = LinearScale.FromElement(this);
            if (scale == null || TickSet == null || StartValue == EndValue)
            {
                return;
            }

            double across = LinearScale.GetLength(this, false);
            double offset = ScaleOffset.GetPixels(across);
            double startAscent = StartAscent.GetPixels(across);
            double endAscent = EndAscent.GetPixels(across);
            Vector outward = LinearScale.GetOutward(this);
            Point start = scale.GetPoint(TickSet.GetFraction(StartValue));
            Point end = scale.GetPoint(TickSet.GetFraction(EndValue));

            // Each end's edges lie at these distances outward from the midline, from the middle
            // distance of a band of that end's thickness.
            double startMiddle = scale.GetDistance(ScalePlacement, offset, startAscent);
            double endMiddle = scale.GetDistance(ScalePlacement, offset, endAscent);
            StreamGeometry band = new StreamGeometry();
            using (StreamGeometryContext context = band.Open())
            {
                context.BeginFigure(start + outward * (startMiddle - startAscent / 2), true, true);
                context.LineTo(end + outward * (endMiddle - endAscent / 2), true, false);
                context.LineTo(end + outward * (endMiddle + endAscent / 2), true, false);
                context.LineTo(start + outward * (startMiddle + startAscent / 2), true, false);
            }

            band.Freeze();
            if (HasDropShadow)
            {
                ShadowPainter.DrawShadow(drawingContext, band, 2, 2);
            }

            drawingContext.DrawGeometry(Background, GetBorderPen(), band);
        }
    }
}
