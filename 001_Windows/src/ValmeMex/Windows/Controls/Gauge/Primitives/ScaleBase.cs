namespace ValmeMex.Windows.Controls.Gauge.Primitives
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Automation.Peers;
    using System.Windows.Media;
    using ValmeMex.Windows.Controls.Gauge.Automation.Peers;

    /// <summary>
    /// Base of a gauge's scales: the bar drawn along the scale and the tick sets laid over it.
    /// </summary>
    public abstract class ScaleBase : FrameworkElement, ILogicalParent, IVisualParent
    {
        public static readonly DependencyProperty BackgroundProperty = DependencyProperty.Register(
            "Background", typeof(Brush), typeof(ScaleBase),
            new FrameworkPropertyMetadata(Brushes.DarkGray, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// The thickness of the bar; a percentage is of the scale's own size (the radius of a
        /// circular scale).
        /// </summary>
        public static readonly DependencyProperty BarExtentProperty = DependencyProperty.Register(
            "BarExtent", typeof(Unit), typeof(ScaleBase),
            new FrameworkPropertyMetadata(Unit.Percentage(90), FrameworkPropertyMetadataOptions.AffectsRender, OnBarPropertyChanged),
            Unit.ValidateIsPositive);

        public static readonly DependencyProperty BorderBrushProperty = DependencyProperty.Register(
            "BorderBrush", typeof(Brush), typeof(ScaleBase),
            new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty BorderDashStyleProperty = DependencyProperty.Register(
            "BorderDashStyle", typeof(DashStyle), typeof(ScaleBase),
            new FrameworkPropertyMetadata(DashStyles.Solid, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty BorderWidthProperty = DependencyProperty.Register(
            "BorderWidth", typeof(double), typeof(ScaleBase),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty IsBarVisibleProperty = DependencyProperty.Register(
            "IsBarVisible", typeof(bool), typeof(ScaleBase),
            new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));

        private readonly List<Visual> visualChildren = new List<Visual>();

        public Brush Background
        {
            get { return (Brush)GetValue(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
        }

        public Unit BarExtent
        {
            get { return (Unit)GetValue(BarExtentProperty); }
            set { SetValue(BarExtentProperty, value); }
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

        public bool IsBarVisible
        {
            get { return (bool)GetValue(IsBarVisibleProperty); }
            set { SetValue(IsBarVisibleProperty, value); }
        }

        /// <summary>
        /// The pen for the bar's outline, or null when there is no brush or no width.
        /// </summary>
        protected Pen GetBorderPen()
        {
            return PointerBase.CreateBorderPen(BorderBrush, BorderWidth, BorderDashStyle);
        }

        /// <summary>
        /// Pointers, ranges and ticks place themselves by the scale's bar, so they are drawn again.
        /// </summary>
        protected static void OnBarPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TickSetBase.InvalidateDescendants((Visual)d);
        }

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new ScaleBaseAutomationPeer(this);
        }

        protected override int VisualChildrenCount
        {
            get { return visualChildren.Count; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return visualChildren[index];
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
            visualChildren.Add(child);
            AddVisualChild(child);
            InvalidateMeasure();
        }

        void IVisualParent.RemoveVisualChild(Visual child)
        {
            if (visualChildren.Remove(child))
            {
                RemoveVisualChild(child);
                InvalidateMeasure();
            }
        }

        /// <summary>
        /// Each child is measured with the room the scale has; the scale fills that room, and with
        /// no bound in a direction it asks for none.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            foreach (Visual child in visualChildren)
            {
                UIElement element = child as UIElement;
                if (element != null)
                {
                    element.Measure(availableSize);
                }
            }

            return new Size(
                double.IsInfinity(availableSize.Width) ? 0 : availableSize.Width,
                double.IsInfinity(availableSize.Height) ? 0 : availableSize.Height);
        }

        /// <summary>
        /// Every child is laid over the scale's whole area and places itself within it.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            foreach (Visual child in visualChildren)
            {
                UIElement element = child as UIElement;
                if (element != null)
                {
                    element.Arrange(new Rect(finalSize));
                }
            }

            return finalSize;
        }
    }
}
