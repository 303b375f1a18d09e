namespace ValmeMex.Windows.Controls.Gauge.Primitives
{
    using System;
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// Base of the ticks of a circular scale: each value from GetValues is drawn at its angle on the
    /// scale, inside, outside or over the scale bar.
    /// </summary>
    public abstract class CircularTickBase : TickBase
    {
        /// <summary>
        /// Draws one tick whose middle lies at the point, at the angle (degrees clockwise from the
        /// right) of its value.
        /// </summary>
        protected abstract void RenderTick(DrawingContext drawingContext, double value, Point point, double angle);

        /// <summary>
        /// The size of a tick along the radius, used to keep it clear of the bar.
        /// </summary>
        protected abstract double GetTickExtent(double value, double angle);

        /// <summary>
        /// The radius of the scale bar's outer edge in pixels, by which sizes in percent are taken.
        /// </summary>
        protected double ScaleRadius
        {
            get
            {
                CircularScale scale = CircularScale.FromElement(this);
                return scale == null ? 0 : scale.GetRadiusPixels();
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            CircularScale scale = CircularScale.FromElement(this);
            if (scale == null || TickSet == null)
            {
                return;
            }

            Point center = new Point(ActualWidth / 2, ActualHeight / 2);
            double radius = scale.GetRadiusPixels();
            double barExtent = scale.GetBarExtentPixels();
            double offset = ScaleOffset.GetPixels(radius);
            double sweep = Math.Min(scale.SweepAngle, 360);
            foreach (double value in GetValues())
            {
                double angle = scale.StartAngle + TickSet.GetFraction(value) * sweep;
                double extent = GetTickExtent(value, angle);
                double distance;
                switch (ScalePlacement)
                {
                    case ScalePlacement.Inside:
                        distance = radius - barExtent - offset - extent / 2;
                        break;
                    case ScalePlacement.Outside:
                        distance = radius + offset + extent / 2;
                        break;
                    default:
                        distance = radius - barExtent / 2 + offset;
                        break;
                }

                RenderTick(drawingContext, value, AngleMath.PointOnCircle(center, distance, angle), angle);
            }
        }
    }
}
