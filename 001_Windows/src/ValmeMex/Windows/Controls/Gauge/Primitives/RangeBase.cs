/*
 * RangeBase is an abstract element whose StartValue and EndValue mark a band along the scale, with
 * the brush, outline, shadow and placement settings for drawing that band. Most of its look
 * properties reuse PointerBase's registered properties through AddOwner, each with its own default
 * here. Every property is registered with AffectsRender, so setting any of them makes WPF render
 * the element again. Subclasses reach their tick set through TickSet and get the outline pen from
 * GetBorderPen.
 */
namespace ValmeMex.Windows.Controls.Gauge.Primitives
{
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// Base of the ranges of a tick set: a band along the scale between StartValue and EndValue.
    /// </summary>
    public abstract class RangeBase : FrameworkElement
    {
        /// <summary>
        /// Both ends default to 0, so a new range covers no span until they are set. Neither
        /// property has a coerce or validate callback, so nothing keeps StartValue at or below
        /// EndValue.
        /// </summary>
        public static readonly DependencyProperty StartValueProperty = DependencyProperty.Register(
            "StartValue", typeof(double), typeof(RangeBase),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty EndValueProperty = DependencyProperty.Register(
            "EndValue", typeof(double), typeof(RangeBase),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// AddOwner returns the same DependencyProperty identifier that PointerBase registered, so
        /// a setter written against either identifier sets the same property. The metadata passed
        /// here gives RangeBase its own default brush without changing PointerBase's default.
        /// </summary>
        public static readonly DependencyProperty BackgroundProperty = PointerBase.BackgroundProperty.AddOwner(
            typeof(RangeBase), new FrameworkPropertyMetadata(Brushes.DarkGoldenrod, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty BorderBrushProperty = PointerBase.BorderBrushProperty.AddOwner(
            typeof(RangeBase), new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty BorderDashStyleProperty = PointerBase.BorderDashStyleProperty.AddOwner(
            typeof(RangeBase), new FrameworkPropertyMetadata(DashStyles.Solid, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// The default width is 0, so a range shows no outline until BorderWidth is given a
        /// positive value.
        /// </summary>
        public static readonly DependencyProperty BorderWidthProperty = PointerBase.BorderWidthProperty.AddOwner(
            typeof(RangeBase), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty HasDropShadowProperty = PointerBase.HasDropShadowProperty.AddOwner(
            typeof(RangeBase), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// The offset defaults to zero pixels and the placement defaults to Outside. These are the
        /// same defaults TickBase gives its own ScaleOffset and ScalePlacement.
        /// </summary>
        public static readonly DependencyProperty ScaleOffsetProperty = PointerBase.ScaleOffsetProperty.AddOwner(
            typeof(RangeBase), new FrameworkPropertyMetadata(Unit.Pixel(0), FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty ScalePlacementProperty = PointerBase.ScalePlacementProperty.AddOwner(
            typeof(RangeBase), new FrameworkPropertyMetadata(ScalePlacement.Outside, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// The getter returns WPF's effective value, which may come from a local value, a style, or
        /// the default in the metadata above.
        /// </summary>
        public double StartValue
        {
            get { return (double)GetValue(StartValueProperty); }
            set { SetValue(StartValueProperty, value); }
        }

        public double EndValue
        {
            get { return (double)GetValue(EndValueProperty); }
            set { SetValue(EndValueProperty, value); }
        }

        public Brush Background
        {
            get { return (Brush)GetValue(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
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
        /// The tick set holding the range, or null.
        /// </summary>
        protected TickSetBase TickSet
        {
            // The cast uses 'as', so the result is null before the range is added to a tree or
            // when its logical parent is not a TickSetBase. Callers must check for null before
            // using it.
            get { return Parent as TickSetBase; }
        }

        /// <summary>
        /// The pen for the outline, or null when there is no brush or no width.
        /// </summary>
        protected Pen GetBorderPen()
        {
            // Delegating to PointerBase means pointers, ranges, ticks and scales all build their
            // outline pens by the same rule.
            return PointerBase.CreateBorderPen(BorderBrush, BorderWidth, BorderDashStyle);
        }
    }
}
