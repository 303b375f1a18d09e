/*
 * Draws a gauge pointer as a needle whose shape is picked by NeedleType, inside a drawing context
 * rotated about the centre of the element. OnRender first works out the needle's length and width
 * in pixels from Radius. It then builds a rectangle lying along +x from the centre, pushed back by
 * a tail for the Pivot kinds, and turns that rectangle into a geometry or an image. The shape is
 * drawn with the Background fill, the border pen and an optional shadow. The rotation is pushed
 * before drawing and popped in a finally block, and the base rendering runs afterwards, unrotated.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    using System.Windows;
    using System.Windows.Media;
    using ValmeMex.Windows.Controls.Gauge.Primitives;

    /// <summary>
    /// A needle turning about the gauge centre to its value: PointerExtent long (by default the
    /// scale radius) and PointerAscent wide. The Pivot kinds also reach a quarter of their length
    /// back past the centre.
    /// </summary>
    public class CircularPointerNeedle : CircularPointerBase
    {
        /// <summary>
        /// The shape of a CustomGeometry needle, fitted to the needle's size.
        /// </summary>
        public static readonly DependencyProperty GeometryProperty = DependencyProperty.Register(
            "Geometry", typeof(Geometry), typeof(CircularPointerNeedle),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// The image of a CustomImage needle, drawn at the needle's size.
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register(
            "ImageSource", typeof(ImageSource), typeof(CircularPointerNeedle),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Picks the needle shape, with Rectangle as the default; OnRender treats every kind from
        /// PivotRectangle through PivotTriangleSharp as a pivoted copy of a plain kind.
        /// </summary>
        public static readonly DependencyProperty NeedleTypeProperty = DependencyProperty.Register(
            "NeedleType", typeof(PointerNeedleType), typeof(CircularPointerNeedle),
            new FrameworkPropertyMetadata(PointerNeedleType.Rectangle, FrameworkPropertyMetadataOptions.AffectsRender));

        static CircularPointerNeedle()
        {
            // These defaults apply to this type only: the needle is a tenth of Radius wide and as
            // long as Radius, so a 120 px radius gives a needle 120 px long and 12 px wide.
            PointerAscentProperty.OverrideMetadata(typeof(CircularPointerNeedle), new FrameworkPropertyMetadata(Unit.Percentage(10), FrameworkPropertyMetadataOptions.AffectsRender));
            PointerExtentProperty.OverrideMetadata(typeof(CircularPointerNeedle), new FrameworkPropertyMetadata(Unit.Percentage(100), FrameworkPropertyMetadataOptions.AffectsRender));
        }

        public Geometry Geometry
        {
            get { return (Geometry)GetValue(GeometryProperty); }
            set { SetValue(GeometryProperty, value); }
        }

        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        public PointerNeedleType NeedleType
        {
            get { return (PointerNeedleType)GetValue(NeedleTypeProperty); }
            set { SetValue(NeedleTypeProperty, value); }
        }

        /// <summary>
        /// The needle is laid out along +x from the centre and then turned to its angle.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // Angle in degrees for the RotateTransform below, adding the value's angle to the
            // start angle; both come from the base class.
            double rotateAngle = ValueAngle + StartAngle;
            // Both the rotation pivot and the needle's origin are the centre of this element's own
            // box.
            Point p = new Point(ActualWidth / 2, ActualHeight / 2);
            double length = PointerExtent.GetPixels(Radius);
            double width = PointerAscent.GetPixels(Radius);
            PointerNeedleType type = NeedleType;
            // This test relies on the enum order: the Pivot kinds must form one unbroken run
            // ending at PivotTriangleSharp.
            bool isPivot = type >= PointerNeedleType.PivotRectangle && type <= PointerNeedleType.PivotTriangleSharp;
            if (isPivot)
            {
                // Each Pivot kind is its plain kind plus 7.
                type = (PointerNeedleType)((int)type - 7);
            }

            // With length 100 and width 10, a Pivot rect starts 25 px left of the centre, spans
            // 125 px and runs from 5 px above the centre to 5 px below it; a plain rect starts at
            // the centre and spans 100 px.
            double tail = isPivot ? length / 4 : 0;
            Rect rect = new Rect(p.X - tail, p.Y - width / 2, length + tail, width);

            // Every shape is built along +x and turned here. The finally block pops the transform
            // even if building or drawing a shape throws, so base.OnRender is never drawn rotated.
            drawingContext.PushTransform(new RotateTransform(rotateAngle, p.X, p.Y));
            try
            {
                Geometry geometry = null;
                // CustomImage, or any kind without a case here, leaves geometry null, so the fill,
                // border and shadow step below is skipped.
                switch (type)
                {
                    case PointerNeedleType.Rectangle:
                        geometry = new RectangleGeometry(rect);
                        break;
                    case PointerNeedleType.RoundedRectangle:
                        // Corner radii of half the width round both ends into semicircles.
                        geometry = new RectangleGeometry(rect, width / 2, width / 2);
                        break;
                    case PointerNeedleType.SwordBlunt:
                        geometry = new PointerShapeGeometry(rect, Bluntness.Blunt, PointerSide.Right);
                        break;
                    case PointerNeedleType.SwordSharp:
                        geometry = new PointerShapeGeometry(rect, Bluntness.Sharp, PointerSide.Right);
                        break;
                    case PointerNeedleType.Teardrop:
                        geometry = new DirectionalPointer(rect, PointerSide.Right);
                        break;
                    case PointerNeedleType.TriangleBlunt:
                        geometry = new SidedCallout(rect, Bluntness.Blunt, PointerSide.Right);
                        break;
                    case PointerNeedleType.TriangleSharp:
                        geometry = new SidedCallout(rect, Bluntness.Sharp, PointerSide.Right);
                        break;
                    case PointerNeedleType.Knob:
                        // A round knob at the centre, as wide as the needle twice over, with a thin
                        // index line out to the needle's length.
                        GeometryGroup knob = new GeometryGroup();
                        // Under the default EvenOdd rule the part of the index line inside the
                        // circle would be cut out; Nonzero keeps it filled.
                        knob.FillRule = FillRule.Nonzero;
                        // The knob is built from p and length rather than rect, so it never gets a
                        // tail.
                        knob.Children.Add(new EllipseGeometry(p, width, width));
                        knob.Children.Add(new RectangleGeometry(new Rect(p.X, p.Y - width / 8, length, width / 4)));
                        geometry = knob;
                        break;
                    case PointerNeedleType.CustomGeometry:
                        // The user's geometry is stretched to rect, so it takes the needle's
                        // length, width and tail.
                        geometry = CircularTickMarkBase.FitGeometry(Geometry, rect);
                        break;
                    case PointerNeedleType.CustomImage:
                        if (ImageSource != null)
                        {
                            // The image fills rect in the rotated context and gets no border or
                            // shadow.
                            drawingContext.DrawImage(ImageSource, rect);
                        }

                        break;
                }

                if (geometry != null)
                {
                    Pen pen = GetBorderPen();

                    if (HasDropShadow)
                    {
                        // The shadow is drawn before the needle, with offsets of 2 and 2, so the
                        // needle covers it.
                        ShadowPainter.DrawShadow(drawingContext, geometry, 2, 2, rotateAngle);
                    }

                    drawingContext.DrawGeometry(Background, pen, geometry);
                }
            }
            finally
            {
                drawingContext.Pop();
            }

            // This runs after the Pop, so whatever the base draws is unrotated and lies above the
            // needle.
            base.OnRender(drawingContext);
        }
    }
}
