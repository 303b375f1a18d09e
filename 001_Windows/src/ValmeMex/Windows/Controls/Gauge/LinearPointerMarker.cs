/*
 * Draws a pointer marker on a linear scale at the place of its displayed value. The marker is
 * offset across the bar by ScalePlacement and ScaleOffset. The shape is laid out in a frame where
 * x runs across the scale and is then rotated for horizontal gauges. The geometry kinds are built
 * from one rectangle, PointerAscent across by PointerExtent along, centred on that place.
 * CustomImage instead draws an unrotated image at the same centre. The marker's own shape is drawn
 * before the base's rendering.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using ValmeMex.Windows.Controls.Gauge.Primitives;

    /// <summary>
    /// A marker at its value: PointerAscent long across the scale and PointerExtent wide along it,
    /// inside, outside or over the scale bar. The pointed kinds point at the bar.
    /// </summary>
    public class LinearPointerMarker : LinearPointerBase
    {
        /// <summary>
        /// Shares the needle's Geometry property; it is used only for the CustomGeometry kind.
        /// </summary>
        public static readonly DependencyProperty GeometryProperty = CircularPointerNeedle.GeometryProperty.AddOwner(typeof(LinearPointerMarker));

        /// <summary>
        /// Shares the needle's ImageSource property; it is used only for the CustomImage kind.
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty = CircularPointerNeedle.ImageSourceProperty.AddOwner(typeof(LinearPointerMarker));

        /// <summary>
        /// AffectsRender makes a change of kind redraw the marker.
        /// </summary>
        public static readonly DependencyProperty MarkerTypeProperty = DependencyProperty.Register(
            "MarkerType", typeof(PointerMarkerType), typeof(LinearPointerMarker),
            new FrameworkPropertyMetadata(PointerMarkerType.Circle, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Gives this type its own defaults: 20 px across the scale and 10 px along it.
        /// </summary>
        static LinearPointerMarker()
        {
            PointerAscentProperty.OverrideMetadata(typeof(LinearPointerMarker), new FrameworkPropertyMetadata(Unit.Pixel(20), FrameworkPropertyMetadataOptions.AffectsRender));
            PointerExtentProperty.OverrideMetadata(typeof(LinearPointerMarker), new FrameworkPropertyMetadata(Unit.Pixel(10), FrameworkPropertyMetadataOptions.AffectsRender));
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

        public PointerMarkerType MarkerType
        {
            get { return (PointerMarkerType)GetValue(MarkerTypeProperty); }
            set { SetValue(MarkerTypeProperty, value); }
        }

        /// <summary>
        /// The marker is laid out along +x (away from the bar on its Outside) around its middle
        /// and then turned: a quarter turn back on a horizontal scale, whose outward is up. A
        /// custom image is drawn upright at its own size.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // Without an owning linear scale or a tick set there is no value position, so only the
            // base's drawing happens.
            LinearScale scale = LinearScale.FromElement(this);
            if (scale == null || TickSet == null)
            {
                base.OnRender(drawingContext);
                return;
            }

            // Ascent and offset are resolved against the size across the scale, and extent against
            // the size along it, so percentages follow the matching dimension.
            double ascent = PointerAscent.GetPixels(LinearScale.GetLength(this, false));
            double extent = PointerExtent.GetPixels(LinearScale.GetLength(this, true));
            double offset = ScaleOffset.GetPixels(LinearScale.GetLength(this, false));
            // Example: Outside, a 5 px bar, offset 0 and ascent 20 give a distance of 2.5 + 0 + 10
            // = 12.5, so on a horizontal scale p lies 12.5 px above the bar's midline. Inside
            // gives -12.5, and Overlay gives the offset alone.
            Point p = scale.GetPoint(TickSet.GetFraction(DisplayedValue)) + LinearScale.GetOutward(this) * scale.GetDistance(ScalePlacement, offset, ascent);
            ImageSource image = ImageSource;
            // A CustomImage marker draws nothing when ImageSource is null. It is also not a case
            // of the switch below, so its geometry stays null.
            if (MarkerType == PointerMarkerType.CustomImage && image != null)
            {
                drawingContext.DrawImage(image, new Rect(p.X - image.Width / 2, p.Y - image.Height / 2, image.Width, image.Height));
            }

            // In the unrotated frame, width is the ascent (across the scale) and height is the
            // extent (along it).
            Rect rect = new Rect(p.X - ascent / 2, p.Y - extent / 2, ascent, extent);
            // The pointed kinds take their pointing side from this: Right when Inside, Left for
            // Outside and Overlay.
            PointerSide edge = ScalePlacement == ScalePlacement.Inside ? PointerSide.Right : PointerSide.Left;
            // Example with the defaults 20 and 10: size is 10. The first and last squares are 10
            // px and centred on the rectangle's left and right edges, at p.X - 10 and p.X + 10.
            double size = Math.Min(ascent, extent);
            Rect first = new Rect(rect.Left - size / 2, p.Y - size / 2, size, size);
            Rect last = new Rect(rect.Right - size / 2, p.Y - size / 2, size, size);
            Geometry geometry = null;
            switch (MarkerType)
            {
                case PointerMarkerType.Circle:
                    // Circle uses the smaller dimension, so it stays round whatever the two
                    // lengths are: 10 px across with the defaults.
                    geometry = new EllipseGeometry(p, size / 2, size / 2);
                    break;
                case PointerMarkerType.Diamond:
                    geometry = new DiamondShape(rect);
                    break;
                case PointerMarkerType.Ellipse:
                    geometry = new EllipseGeometry(rect);
                    break;
                case PointerMarkerType.Rectangle:
                    geometry = new RectangleGeometry(rect);
                    break;
                case PointerMarkerType.RoundedRectangle:
                    geometry = new RectangleGeometry(rect, 3, 3);
                    break;
                case PointerMarkerType.SwordBlunt:
                    geometry = new PointerShapeGeometry(rect, Bluntness.Blunt, edge);
                    break;
                case PointerMarkerType.SwordSharp:
                    geometry = new PointerShapeGeometry(rect, Bluntness.Sharp, edge);
                    break;
                case PointerMarkerType.TriangleBlunt:
                    geometry = new SidedCallout(rect, Bluntness.Blunt, edge);
                    break;
                case PointerMarkerType.TriangleSharp:
                    geometry = new SidedCallout(rect, Bluntness.Sharp, edge);
                    break;
                case PointerMarkerType.CustomGeometry:
                    // The custom geometry is fitted into the rectangle by the tick-mark helper, so
                    // it takes the marker's size rather than its own.
                    geometry = CircularTickMarkBase.FitGeometry(Geometry, rect);
                    break;
                case PointerMarkerType.DoubleCircleBar:
                    geometry = CreateDoubleBar(new EllipseGeometry(first), rect, size, new EllipseGeometry(last));
                    break;
                case PointerMarkerType.DoubleRectangleBar:
                    geometry = CreateDoubleBar(new RectangleGeometry(first), rect, size, new RectangleGeometry(last));
                    break;
                case PointerMarkerType.DoubleTriangleBar:
                    // The two triangles point Top and Bottom, one at each end of the bar.
                    geometry = CreateDoubleBar(new SidedCallout(first, Bluntness.Blunt, PointerSide.Top), rect, size, new SidedCallout(last, Bluntness.Blunt, PointerSide.Bottom));
                    break;
            }

            if (geometry != null)
            {
                // Rotating by -90 about p turns the layout's +x to point up, which is outward on a
                // horizontal scale. A vertical scale's outward is already +x, so it needs no
                // rotation.
                double angle = Orientation == Orientation.Horizontal ? -90 : 0;
                drawingContext.PushTransform(new RotateTransform(angle, p.X, p.Y));
                if (HasDropShadow)
                {
                    // The shadow is drawn inside the same transform and is told the angle.
                    ShadowPainter.DrawShadow(drawingContext, geometry, 2, 2, angle);
                }

                drawingContext.DrawGeometry(Background, GetBorderPen(), geometry);
                // Pop pairs with the PushTransform above, so the base's drawing is not rotated.
                drawingContext.Pop();
            }

            base.OnRender(drawingContext);
        }

        /// <summary>
        /// Two end shapes centred on the ends of the rectangle, joined by a bar a third of their
        /// size thick.
        /// </summary>
        private static Geometry CreateDoubleBar(Geometry first, Rect rect, double size, Geometry last)
        {
            GeometryGroup group = new GeometryGroup();
            group.Children.Add(first);
            // Example: a rectangle 20 wide and 10 tall with size 10 gives a bar from rect.Left +
            // 5, 10 wide and 10/3 thick, centred on the rectangle's middle height. Since size
            // never exceeds the width, Max only keeps the width at zero or more.
            group.Children.Add(new RectangleGeometry(new Rect(rect.Left + size / 2, rect.Top + rect.Height / 2 - size / 6, Math.Max(0, rect.Width - size), size / 3)));
            group.Children.Add(last);
            return group;
        }
    }
}
