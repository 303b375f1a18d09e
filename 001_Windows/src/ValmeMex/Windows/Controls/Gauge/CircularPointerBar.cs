/*
 * Renders a pointer as a ring-sector bar that fills the arc between an origin and the current
 * value angle. The bar's radius depends on where the scale sits relative to the pointer, and the
 * origin can be the scale's minimum, maximum or zero. The origin choice and IsReversed together
 * set where the sector starts and how far it sweeps. A shadow, the fill and an optional border
 * follow, then base rendering.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
namespace ValmeMex.Windows.Controls.Gauge
{
    using Primitives;

    public class CircularPointerBar : CircularPointerBase
    {
        /// <summary>
        /// Defaults to Minimum. AffectsRender makes a change redraw the bar.
        /// </summary>
        public static readonly DependencyProperty BarOriginProperty
            = DependencyProperty.Register("BarOrigin", typeof(PointerBarOrigin), typeof(CircularPointerBar), new FrameworkPropertyMetadata(PointerBarOrigin.Minimum, FrameworkPropertyMetadataOptions.AffectsRender));
        
        static CircularPointerBar()
        {
            // For this type only, the defaults become a 5-pixel ascent and a 10-pixel extent.
            Primitives.PointerBase.PointerAscentProperty.OverrideMetadata(typeof(CircularPointerBar), new FrameworkPropertyMetadata(Unit.Pixel(5), FrameworkPropertyMetadataOptions.AffectsRender));
            Primitives.PointerBase.PointerExtentProperty.OverrideMetadata(typeof(CircularPointerBar), new FrameworkPropertyMetadata(Unit.Pixel(10), FrameworkPropertyMetadataOptions.AffectsRender));
        }

        public CircularPointerBar()
        {
        }

        public PointerBarOrigin BarOrigin 
        { 
            get { return (PointerBarOrigin)GetValue(BarOriginProperty); } 
            set { SetValue(BarOriginProperty, value); } 
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            double valueAngle = ValueAngle;
            Point center = new Point(ActualWidth / 2, ActualHeight / 2);
            double thickness, barRadius, offset;
            PointerBarOrigin barOrigin;
            double startAngle, sweepAngle;
            System.Windows.Media.Pen pen;
            System.Windows.Media.Geometry bar;

            // Extent and offset are Units resolved to pixels against the radius.
            thickness = PointerExtent.GetPixels(Radius);
            offset = ScaleOffset.GetPixels(Radius);

            // For example, with Radius 100, ScaleBarExtent 10, thickness 10 and offset 0: Overlay
            // gives 100, Inside gives 90 and Outside gives 110. Any unlisted placement is treated
            // as Outside.
            switch(ScalePlacement)
            {
                case ScalePlacement.Overlay:
                    barRadius = Radius - ScaleBarExtent / 2 + thickness / 2 + offset;
                    break;

                case ScalePlacement.Inside:
                    barRadius = Radius - ScaleBarExtent - offset;
                    break;

                default:
                case ScalePlacement.Outside:
                    barRadius = Radius + thickness + offset;
                    break;
            }

            // This return also skips base.OnRender.
            if (barRadius <= 0)
                return;

            barOrigin = BarOrigin;
            // A zero origin with zero outside the range falls back to the nearer end: an
            // all-negative range starts from Maximum and an all-positive range from Minimum,
            // reversed or not.
            if (PointerBarOrigin.Zero == BarOrigin)
            {
                if (Maximum <= 0 && Minimum < 0)
                    barOrigin = PointerBarOrigin.Maximum;
                else if (Maximum > 0 && Minimum >= 0)
                    barOrigin = PointerBarOrigin.Minimum;
            }

            startAngle = AngleMath.NormalizeAngle(StartAngle);

            if ((IsReversed && PointerBarOrigin.Minimum == barOrigin) || (!IsReversed && PointerBarOrigin.Maximum == barOrigin))
            {
                valueAngle = SweepAngle - valueAngle;
                startAngle = AngleMath.NormalizeAngle(startAngle + SweepAngle - valueAngle);
            }
            else if (PointerBarOrigin.Zero == barOrigin)
            {
                // The bar spans between the zero angle and the value in whichever order they fall.
                // For example, zero at 135 with value 90 starts at start+90 and sweeps 45; value
                // 200 starts at start+135 and sweeps 65.
                double zeroAngle = CalculateAngle(0);
                if (valueAngle < zeroAngle)
                {
                    startAngle = AngleMath.NormalizeAngle(startAngle + valueAngle);
                    valueAngle = zeroAngle - valueAngle;
                }
                else
                {
                    startAngle = AngleMath.NormalizeAngle(startAngle + zeroAngle);
                    valueAngle = valueAngle - zeroAngle;
                }
            }

            // An empty or negative sweep draws nothing and also skips base.OnRender.
            if (valueAngle <= 0)
                return;

            sweepAngle = valueAngle;

            pen = null;
            // The bar gets an outline only with a brush and a nonzero width; a null pen draws the
            // fill alone.
            if (null != BorderBrush && 0 != BorderWidth)
            {
                pen = new System.Windows.Media.Pen();
                pen.Brush = BorderBrush;
                pen.DashStyle = BorderDashStyle;
                pen.Thickness = BorderWidth;
            }

            bar = new RingSector(center, barRadius, thickness, startAngle, sweepAngle);
            
            if (HasDropShadow)
                ShadowPainter.DrawShadow(drawingContext, bar, 2d, 2d);

            drawingContext.DrawGeometry(Background, pen, bar);

            base.OnRender(drawingContext);
        }
    }
}
