namespace ValmeMex.Windows.Controls.Gauge
{
    using System;
    using System.Windows;
    using System.Windows.Media;
    using ValmeMex.Windows.Controls.Gauge.Primitives;

    /// <summary>
    /// A band along a circular scale from the angle of StartValue to that of EndValue, whose
    /// thickness runs from StartExtent to EndExtent, inside, outside or over the scale bar.
    /// </summary>
    public class CircularRange : RangeBase
    {
        public static readonly DependencyProperty StartExtentProperty = DependencyProperty.Register(
            "StartExtent", typeof(Unit), typeof(CircularRange),
            new FrameworkPropertyMetadata(Unit.Pixel(5), FrameworkPropertyMetadataOptions.AffectsRender), Unit.ValidateIsPositive);

        public static readonly DependencyProperty EndExtentProperty = DependencyProperty.Register(
            "EndExtent", typeof(Unit), typeof(CircularRange),
            new FrameworkPropertyMetadata(Unit.Pixel(5), FrameworkPropertyMetadataOptions.AffectsRender), Unit.ValidateIsPositive);

        public Unit StartExtent
        {
            get { return (Unit)GetValue(StartExtentProperty); }
            set { SetValue(StartExtentProperty, value); }
        }

        public Unit EndExtent
        {
            get { return (Unit)GetValue(EndExtentProperty); }
            set { SetValue(EndExtentProperty, value); }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            CircularScale scale = CircularScale.FromElement(this);
            if (scale == null || TickSet == null)
            {
                return;
            }

            double radius = scale.GetRadiusPixels();
            double barExtent = scale.GetBarExtentPixels();
            double offset = ScaleOffset.GetPixels(radius);
            double sweep = Math.Min(scale.SweepAngle, 360);
            double startAngle = TickSet.GetFraction(StartValue) * sweep;
            double endAngle = TickSet.GetFraction(EndValue) * sweep;
            double startExtent = StartExtent.GetPixels(radius);
            double endExtent = EndExtent.GetPixels(radius);
            if (endAngle < startAngle)
            {
                // The band is drawn clockwise from its lower angle; the extents follow their values.
                double angle = startAngle;
                startAngle = endAngle;
                endAngle = angle;
                double extent = startExtent;
                startExtent = endExtent;
                endExtent = extent;
            }

            if (endAngle - startAngle <= 0)
            {
                return;
            }

            // The band's base line lies on the bar's inner edge (Inside), outer edge (Outside) or
            // midline (Overlay), moved by the offset, and the band grows away from the bar (both
            // ways from the midline for Overlay).
            double outerStart, innerStart, outerEnd, innerEnd;
            switch (ScalePlacement)
            {
                case ScalePlacement.Inside:
                    outerStart = outerEnd = radius - barExtent - offset;
                    innerStart = outerStart - startExtent;
                    innerEnd = outerEnd - endExtent;
                    break;
                case ScalePlacement.Outside:
                    innerStart = innerEnd = radius + offset;
                    outerStart = innerStart + startExtent;
                    outerEnd = innerEnd + endExtent;
                    break;
                default:
                    double middle = radius - barExtent / 2 + offset;
                    outerStart = middle + startExtent / 2;
                    innerStart = middle - startExtent / 2;
                    outerEnd = middle + endExtent / 2;
                    innerEnd = middle - endExtent / 2;
                    break;
            }

            Geometry band = new AnnularSector(
                new Point(ActualWidth / 2, ActualHeight / 2),
                Math.Max(0, outerStart), Math.Max(0, innerStart), Math.Max(0, outerEnd), Math.Max(0, innerEnd),
                scale.StartAngle + startAngle, endAngle - startAngle);
            if (HasDropShadow)
            {
                ShadowPainter.DrawShadow(drawingContext, band, 2, 2);
            }

            drawingContext.DrawGeometry(Background, GetBorderPen(), band);
        }
    }
}
