namespace ValmeMex.Windows.Controls.Gauge.Primitives
{
    using System;
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// Base of the tick marks of a circular scale: a shape TickMarkExtent long along the radius and
    /// TickMarkAscent wide, pointing away from the centre.
    /// </summary>
    public abstract class CircularTickMarkBase : CircularTickBase
    {
        public static readonly DependencyProperty BackgroundProperty = PointerBase.BackgroundProperty.AddOwner(
            typeof(CircularTickMarkBase), new FrameworkPropertyMetadata(Brushes.WhiteSmoke, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// The shape of a CustomGeometry mark, fitted to the mark's size.
        /// </summary>
        public static readonly DependencyProperty GeometryProperty = CircularPointerNeedle.GeometryProperty.AddOwner(
            typeof(CircularTickMarkBase), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// The image of a CustomImage mark, drawn at the mark's size.
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty = CircularPointerNeedle.ImageSourceProperty.AddOwner(
            typeof(CircularTickMarkBase), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// The width of the mark across the radius; a percentage is of the scale radius.
        /// </summary>
        public static readonly DependencyProperty TickMarkAscentProperty = DependencyProperty.Register(
            "TickMarkAscent", typeof(Unit), typeof(CircularTickMarkBase),
            new FrameworkPropertyMetadata(Unit.Pixel(1), FrameworkPropertyMetadataOptions.AffectsRender), Unit.ValidateIsPositive);

        /// <summary>
        /// The length of the mark along the radius; a percentage is of the scale radius.
        /// </summary>
        public static readonly DependencyProperty TickMarkExtentProperty = DependencyProperty.Register(
            "TickMarkExtent", typeof(Unit), typeof(CircularTickMarkBase),
            new FrameworkPropertyMetadata(Unit.Pixel(6), FrameworkPropertyMetadataOptions.AffectsRender), Unit.ValidateIsPositive);

        public static readonly DependencyProperty TickMarkTypeProperty = DependencyProperty.Register(
            "TickMarkType", typeof(TickMarkType), typeof(CircularTickMarkBase),
            new FrameworkPropertyMetadata(TickMarkType.Diamond, FrameworkPropertyMetadataOptions.AffectsRender));

        public Brush Background
        {
            get { return (Brush)GetValue(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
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

        public Unit TickMarkAscent
        {
            get { return (Unit)GetValue(TickMarkAscentProperty); }
            set { SetValue(TickMarkAscentProperty, value); }
        }

        public Unit TickMarkExtent
        {
            get { return (Unit)GetValue(TickMarkExtentProperty); }
            set { SetValue(TickMarkExtentProperty, value); }
        }

        public TickMarkType TickMarkType
        {
            get { return (TickMarkType)GetValue(TickMarkTypeProperty); }
            set { SetValue(TickMarkTypeProperty, value); }
        }

        protected override double GetTickExtent(double value, double angle)
        {
            return TickMarkExtent.GetPixels(ScaleRadius);
        }

        /// <summary>
        /// The mark is laid out along +x around the point and then turned to the angle.
        /// </summary>
        protected override void RenderTick(DrawingContext drawingContext, double value, Point point, double angle)
        {
            double extent = TickMarkExtent.GetPixels(ScaleRadius);
            double ascent = TickMarkAscent.GetPixels(ScaleRadius);
            Rect rect = new Rect(point.X - extent / 2, point.Y - ascent / 2, extent, ascent);
            DrawTickMark(drawingContext, TickMarkType, rect, point, angle + Angle, Background, GetBorderPen(), HasDropShadow, Geometry, ImageSource);
        }

        /// <summary>
        /// Draws a mark of the type filling the rectangle, turned by the angle about the point; the
        /// pointed kinds point to +x before the turn. Shared with the linear tick marks.
        /// </summary>
        internal static void DrawTickMark(DrawingContext drawingContext, TickMarkType type, Rect rect, Point point, double angle, Brush background, Pen pen, bool hasDropShadow, Geometry custom, ImageSource image)
        {
            double ascent = rect.Height;
            drawingContext.PushTransform(new RotateTransform(angle, point.X, point.Y));
            try
            {
                Geometry geometry = null;
                switch (type)
                {
                    case TickMarkType.Diamond:
                        geometry = new DiamondShape(rect);
                        break;
                    case TickMarkType.Ellipse:
                        geometry = new EllipseGeometry(rect);
                        break;
                    case TickMarkType.Rectangle:
                        geometry = new RectangleGeometry(rect);
                        break;
                    case TickMarkType.RoundedRectangle:
                        geometry = new RectangleGeometry(rect, ascent / 2, ascent / 2);
                        break;
                    case TickMarkType.SwordBlunt:
                        geometry = new PointerShapeGeometry(rect, Bluntness.Blunt, PointerSide.Right);
                        break;
                    case TickMarkType.SwordSharp:
                        geometry = new PointerShapeGeometry(rect, Bluntness.Sharp, PointerSide.Right);
                        break;
                    case TickMarkType.TriangleBlunt:
                        geometry = new SidedCallout(rect, Bluntness.Blunt, PointerSide.Right);
                        break;
                    case TickMarkType.TriangleSharp:
                        geometry = new SidedCallout(rect, Bluntness.Sharp, PointerSide.Right);
                        break;
                    case TickMarkType.CustomGeometry:
                        geometry = FitGeometry(custom, rect);
                        break;
                    case TickMarkType.CustomImage:
                        if (image != null)
                        {
                            drawingContext.DrawImage(image, rect);
                        }

                        break;
                }

                if (geometry != null)
                {
                    if (hasDropShadow)
                    {
                        ShadowPainter.DrawShadow(drawingContext, geometry, 1, 1, angle);
                    }

                    drawingContext.DrawGeometry(background, pen, geometry);
                }
            }
            finally
            {
                drawingContext.Pop();
            }
        }

        /// <summary>
        /// A copy of the geometry scaled and moved to fill the rectangle, or null.
        /// </summary>
        internal static Geometry FitGeometry(Geometry geometry, Rect rect)
        {
            if (geometry == null || geometry.Bounds.IsEmpty || geometry.Bounds.Width == 0 || geometry.Bounds.Height == 0)
            {
                return null;
            }

            Rect b = geometry.Bounds;
            Geometry copy = geometry.Clone();
            TransformGroup transform = new TransformGroup();
            transform.Children.Add(new TranslateTransform(-b.Left, -b.Top));
            transform.Children.Add(new ScaleTransform(rect.Width / b.Width, rect.Height / b.Height));
            transform.Children.Add(new TranslateTransform(rect.Left, rect.Top));
            copy.Transform = transform;
            return copy;
        }
    }
}
