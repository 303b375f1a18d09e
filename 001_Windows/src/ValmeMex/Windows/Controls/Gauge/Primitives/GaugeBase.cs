namespace ValmeMex.Windows.Controls.Gauge.Primitives
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using ValmeMex.Windows.Controls.Gauge.Automation.Peers;

    /// <summary>
    /// Base of every gauge: background and rim brushes, the embedded Items placed by X, Y and
    /// Origin, and the visual children (scales, items, glass) drawn above the gauge's own face in
    /// ZIndex order.
    /// </summary>
    [ContentProperty("Items")]
    public abstract class GaugeBase : FrameworkElement, ILogicalParent, IVisualParent
    {
        public static readonly DependencyProperty BackgroundProperty = DependencyProperty.Register(
            "Background",
            typeof(Brush),
            typeof(GaugeBase),
            new FrameworkPropertyMetadata(Brushes.Gray, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty RimBrushProperty = DependencyProperty.Register(
            "RimBrush",
            typeof(Brush),
            typeof(GaugeBase),
            new FrameworkPropertyMetadata(Brushes.DarkGray, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// When false, a solid background brush is drawn flat instead of as shaded gradients.
        /// </summary>
        public static readonly DependencyProperty IsBackgroundEffectEnabledProperty = DependencyProperty.Register(
            "IsBackgroundEffectEnabled",
            typeof(bool),
            typeof(GaugeBase),
            new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty IsRimEffectEnabledProperty = DependencyProperty.Register(
            "IsRimEffectEnabled",
            typeof(bool),
            typeof(GaugeBase),
            new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Horizontal offset in pixels of an element inside a gauge from the point its Origin names.
        /// </summary>
        public static readonly DependencyProperty XProperty = DependencyProperty.RegisterAttached(
            "X",
            typeof(double),
            typeof(GaugeBase),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsParentArrange));

        /// <summary>
        /// Vertical offset in pixels, downwards, from the point the Origin names.
        /// </summary>
        public static readonly DependencyProperty YProperty = DependencyProperty.RegisterAttached(
            "Y",
            typeof(double),
            typeof(GaugeBase),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsParentArrange));

        /// <summary>
        /// The point of the gauge, and the matching point of the element, that X and Y start from.
        /// </summary>
        public static readonly DependencyProperty OriginProperty = DependencyProperty.RegisterAttached(
            "Origin",
            typeof(CoordinateOrigin),
            typeof(GaugeBase),
            new FrameworkPropertyMetadata(CoordinateOrigin.Center, FrameworkPropertyMetadataOptions.AffectsParentArrange));

        private readonly LogicalChildrenCollection<UIElement> items;

        private readonly List<Visual> visualChildren = new List<Visual>();

        /// <summary>
        /// The size, in each direction, that a gauge asks for when it is given no size.
        /// </summary>
        internal const double DefaultSize = 200;

        /// <summary>
        /// The visual children in drawing order.
        /// </summary>
        private Visual[] orderedVisualChildren;

        protected GaugeBase()
        {
            items = new LogicalChildrenCollection<UIElement>(this, true);
        }

        public Brush Background
        {
            get { return (Brush)GetValue(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
        }

        public Brush RimBrush
        {
            get { return (Brush)GetValue(RimBrushProperty); }
            set { SetValue(RimBrushProperty, value); }
        }

        public bool IsBackgroundEffectEnabled
        {
            get { return (bool)GetValue(IsBackgroundEffectEnabledProperty); }
            set { SetValue(IsBackgroundEffectEnabledProperty, value); }
        }

        public bool IsRimEffectEnabled
        {
            get { return (bool)GetValue(IsRimEffectEnabledProperty); }
            set { SetValue(IsRimEffectEnabledProperty, value); }
        }

        public double X
        {
            get { return (double)GetValue(XProperty); }
            set { SetValue(XProperty, value); }
        }

        public double Y
        {
            get { return (double)GetValue(YProperty); }
            set { SetValue(YProperty, value); }
        }

        public CoordinateOrigin Origin
        {
            get { return (CoordinateOrigin)GetValue(OriginProperty); }
            set { SetValue(OriginProperty, value); }
        }

        /// <summary>
        /// Elements embedded in the gauge (text, images, other gauges), each placed by its X, Y and
        /// Origin.
        /// </summary>
        public LogicalChildrenCollection<UIElement> Items
        {
            get { return items; }
        }

        public static double GetX(DependencyObject obj)
        {
            return (double)obj.GetValue(XProperty);
        }

        public static void SetX(DependencyObject obj, double value)
        {
            obj.SetValue(XProperty, value);
        }

        public static double GetY(DependencyObject obj)
        {
            return (double)obj.GetValue(YProperty);
        }

        public static void SetY(DependencyObject obj, double value)
        {
            obj.SetValue(YProperty, value);
        }

        public static CoordinateOrigin GetOrigin(DependencyObject obj)
        {
            return (CoordinateOrigin)obj.GetValue(OriginProperty);
        }

        public static void SetOrigin(DependencyObject obj, CoordinateOrigin value)
        {
            obj.SetValue(OriginProperty, value);
        }

        protected override IEnumerator LogicalChildren
        {
            get { return LogicalTreeHelperExtended.Merge(base.LogicalChildren, items); }
        }

        protected override int VisualChildrenCount
        {
            get { return visualChildren.Count; }
        }

        protected override Visual GetVisualChild(int index)
        {
            // Sorted afresh at the start of each walk, so a ZIndex set after the child was added
            // counts. OrderBy is stable: children of equal ZIndex keep the order they were added in.
            if (index == 0 || orderedVisualChildren == null)
            {
                orderedVisualChildren = visualChildren.OrderBy(v => v is UIElement ? Panel.GetZIndex((UIElement)v) : 0).ToArray();
            }

            return orderedVisualChildren[index];
        }

        /// <summary>
        /// Adds a visual child that this gauge draws, measures through its subclasses and returns
        /// from GetVisualChild.
        /// </summary>
        protected new void AddVisualChild(Visual child)
        {
            visualChildren.Add(child);
            orderedVisualChildren = null;
            base.AddVisualChild(child);
            InvalidateMeasure();
        }

        protected new void RemoveVisualChild(Visual child)
        {
            if (visualChildren.Remove(child))
            {
                orderedVisualChildren = null;
                base.RemoveVisualChild(child);
                InvalidateMeasure();
            }
        }

        void ILogicalParent.AddLogicalChild(object child)
        {
            AddLogicalChild(child);
        }

        void ILogicalParent.RemoveLogicalChild(object child)
        {
            RemoveLogicalChild(child);
        }

        void IVisualParent.AddVisualChild(Visual child)
        {
            AddVisualChild(child);
        }

        void IVisualParent.RemoveVisualChild(Visual child)
        {
            RemoveVisualChild(child);
        }

        /// <summary>
        /// The top-left corner at which a child of the given desired size sits so that its point
        /// named by its Origin lies X and Y pixels away from the same point of the gauge.
        /// </summary>
        protected Point GetLocation(UIElement child, Size finalSize)
        {
            Size size = child.DesiredSize;
            double fx;
            double fy;
            switch (GetOrigin(child))
            {
                case CoordinateOrigin.TopLeft: fx = 0; fy = 0; break;
                case CoordinateOrigin.TopRight: fx = 1; fy = 0; break;
                case CoordinateOrigin.BottomLeft: fx = 0; fy = 1; break;
                case CoordinateOrigin.BottomRight: fx = 1; fy = 1; break;
                case CoordinateOrigin.CenterTop: fx = 0.5; fy = 0; break;
                case CoordinateOrigin.CenterBottom: fx = 0.5; fy = 1; break;
                case CoordinateOrigin.MiddleLeft: fx = 0; fy = 0.5; break;
                case CoordinateOrigin.MiddleRight: fx = 1; fy = 0.5; break;
                default: fx = 0.5; fy = 0.5; break;
            }

            return new Point(
                (finalSize.Width - size.Width) * fx + GetX(child),
                (finalSize.Height - size.Height) * fy + GetY(child));
        }

        /// <summary>
        /// A gauge with no Width or Height asks for DefaultSize, or less where less room is offered;
        /// a stretching parent (a Grid cell, a UniformGrid) still arranges it over the whole cell.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            Size size = new Size(Math.Min(availableSize.Width, DefaultSize), Math.Min(availableSize.Height, DefaultSize));
            foreach (UIElement item in items)
            {
                item.Measure(size);
            }

            return size;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            foreach (UIElement item in items)
            {
                item.Arrange(new Rect(GetLocation(item, finalSize), item.DesiredSize));
            }

            return finalSize;
        }

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new GaugeBaseAutomationPeer(this);
        }

        /// <summary>
        /// Draws the gauge, scaled to fit, into a bitmap of the given size in pixels.
        /// </summary>
        public ImageSource ToBitmap(int width, int height)
        {
            if (ActualWidth <= 0 || ActualHeight <= 0)
            {
                // A gauge that has not been laid out yet is laid out at the bitmap size.
                Measure(new Size(width, height));
                Arrange(new Rect(0, 0, width, height));
                UpdateLayout();
            }

            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext context = visual.RenderOpen())
            {
                VisualBrush brush = new VisualBrush(this);
                brush.Stretch = Stretch.Uniform;
                context.DrawRectangle(brush, null, new Rect(0, 0, width, height));
            }

            RenderTargetBitmap bitmap = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(visual);
            bitmap.Freeze();
            return bitmap;
        }
    }
}
