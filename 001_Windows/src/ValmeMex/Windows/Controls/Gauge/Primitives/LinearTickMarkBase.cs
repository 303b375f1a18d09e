namespace ValmeMex.Windows.Controls.Gauge.Primitives
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// Base of the tick marks of a linear scale: a shape TickMarkAscent long across the scale and
    /// TickMarkExtent wide along it, pointing away from the bar on its Outside.
    /// </summary>
    public abstract class LinearTickMarkBase : LinearTickBase
    {
        public static readonly DependencyProperty BackgroundProperty = PointerBase.BackgroundProperty.AddOwner(
            typeof(LinearTickMarkBase), new FrameworkPropertyMetadata(Brushes.WhiteSmoke, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// The shape of a CustomGeometry mark, fitted to the mark's size.
        /// </summary>
        public static readonly DependencyProperty GeometryProperty = CircularPointerNeedle.GeometryProperty.AddOwner(
            typeof(LinearTickMarkBase), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// The image of a CustomImage mark, drawn at the mark's size.
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty = CircularPointerNeedle.ImageSourceProperty.AddOwner(
            typeof(LinearTickMarkBase), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// The length of the mark across the scale; a percentage is of the area's size across it.
        /// </summary>
        public static readonly DependencyProperty TickMarkAscentProperty = DependencyProperty.Register(
            "TickMarkAscent", typeof(Unit), typeof(LinearTickMarkBase),
            new FrameworkPropertyMetadata(Unit.Pixel(6), FrameworkPropertyMetadataOptions.AffectsRender), Unit.ValidateIsPositive);

        /// <summary>
        /// The width of the mark along the scale; a percentage is of the area's length along it.
        /// </summary>
        public static readonly DependencyProperty TickMarkExtentProperty = DependencyProperty.Register(
            "TickMarkExtent", typeof(Unit), typeof(LinearTickMarkBase),
            new FrameworkPropertyMetadata(Unit.Pixel(1), FrameworkPropertyMetadataOptions.AffectsRender), Unit.ValidateIsPositive);

        public static readonly DependencyProperty TickMarkTypeProperty = DependencyProperty.Register(
            "TickMarkType", typeof(TickMarkType), typeof(LinearTickMarkBase),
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

        protected override double GetTickAscent(double value)
        {
            return TickMarkAscent.GetPixels(LinearScale.GetLength(this, false));
        }

        /// <summary>
        /// The mark is laid out along +x (outward) around the point and then turned: a quarter
        /// turn back on a horizontal scale, whose outward is up.
        /// </summary>
        protected override void RenderTick(DrawingContext drawingContext, double value, Point point)
        {
            double ascent = GetTickAscent(value);
            double extent = TickMarkExtent.GetPixels(LinearScale.GetLength(this, true));
            Rect rect = new Rect(point.X - ascent / 2, point.Y - extent / 2, ascent, extent);
            double angle = LinearGauge.GetOrientation(this) == Orientation.Horizontal ? -90 : 0;
            CircularTickMarkBase.DrawTickMark(drawingContext, TickMarkType, rect, point, angle + Angle, Background, GetBorderPen(), HasDropShadow, Geometry, ImageSource);
        }
    }
}
