namespace ValmeMex.Windows.Controls.Gauge.Primitives
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// Base of a scale's tick sets: the value range, intervals and direction that its pointers,
    /// ranges and ticks (its children, laid over its whole area) are drawn by.
    /// </summary>
    public abstract class TickSetBase : FrameworkElement, ILogicalParent, IVisualParent
    {
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
            "Minimum", typeof(double), typeof(TickSetBase),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender, OnRangePropertyChanged));

        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
            "Maximum", typeof(double), typeof(TickSetBase),
            new FrameworkPropertyMetadata(100.0, FrameworkPropertyMetadataOptions.AffectsRender, OnRangePropertyChanged));

        public static readonly DependencyProperty MajorIntervalProperty = DependencyProperty.Register(
            "MajorInterval", typeof(double), typeof(TickSetBase),
            new FrameworkPropertyMetadata(10.0, FrameworkPropertyMetadataOptions.AffectsRender, OnScalePropertyChanged));

        public static readonly DependencyProperty MinorIntervalProperty = DependencyProperty.Register(
            "MinorInterval", typeof(double), typeof(TickSetBase),
            new FrameworkPropertyMetadata(2.0, FrameworkPropertyMetadataOptions.AffectsRender, OnScalePropertyChanged));

        /// <summary>
        /// The value the intervals are counted from.
        /// </summary>
        public static readonly DependencyProperty IntervalOriginProperty = DependencyProperty.Register(
            "IntervalOrigin", typeof(IntervalOrigin), typeof(TickSetBase),
            new FrameworkPropertyMetadata(IntervalOrigin.Zero, FrameworkPropertyMetadataOptions.AffectsRender, OnScalePropertyChanged));

        /// <summary>
        /// When true the maximum lies at the start of the scale and the minimum at its end.
        /// </summary>
        public static readonly DependencyProperty IsReversedProperty = DependencyProperty.Register(
            "IsReversed", typeof(bool), typeof(TickSetBase),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender, OnScalePropertyChanged));

        public static readonly DependencyProperty IsLogarithmicProperty = DependencyProperty.Register(
            "IsLogarithmic", typeof(bool), typeof(TickSetBase),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender, OnScalePropertyChanged));

        public static readonly DependencyProperty LogarithmicBaseProperty = DependencyProperty.Register(
            "LogarithmicBase", typeof(double), typeof(TickSetBase),
            new FrameworkPropertyMetadata(10.0, FrameworkPropertyMetadataOptions.AffectsRender, OnScalePropertyChanged),
            IsLogarithmicBaseValid);

        private readonly List<Visual> visualChildren = new List<Visual>();

        public double Minimum
        {
            get { return (double)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public double Maximum
        {
            get { return (double)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        public double MajorInterval
        {
            get { return (double)GetValue(MajorIntervalProperty); }
            set { SetValue(MajorIntervalProperty, value); }
        }

        public double MinorInterval
        {
            get { return (double)GetValue(MinorIntervalProperty); }
            set { SetValue(MinorIntervalProperty, value); }
        }

        public IntervalOrigin IntervalOrigin
        {
            get { return (IntervalOrigin)GetValue(IntervalOriginProperty); }
            set { SetValue(IntervalOriginProperty, value); }
        }

        public bool IsReversed
        {
            get { return (bool)GetValue(IsReversedProperty); }
            set { SetValue(IsReversedProperty, value); }
        }

        public bool IsLogarithmic
        {
            get { return (bool)GetValue(IsLogarithmicProperty); }
            set { SetValue(IsLogarithmicProperty, value); }
        }

        public double LogarithmicBase
        {
            get { return (double)GetValue(LogarithmicBaseProperty); }
            set { SetValue(LogarithmicBaseProperty, value); }
        }

        /// <summary>
        /// Where a value lies along the scale, 0 at its start and 1 at its end.
        /// </summary>
        public double GetFraction(double value)
        {
            return TickMath.GetFraction(value, Minimum, Maximum, IsReversed, IsLogarithmic, LogarithmicBase);
        }

        /// <summary>
        /// The value lying at a fraction of the scale.
        /// </summary>
        public double GetValueAt(double fraction)
        {
            return TickMath.GetValue(fraction, Minimum, Maximum, IsReversed, IsLogarithmic, LogarithmicBase);
        }

        private static bool IsLogarithmicBaseValid(object value)
        {
            return (double)value > 0 && (double)value != 1;
        }

        private static void OnRangePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TickSetBase tickSet = (TickSetBase)d;
            foreach (Visual child in tickSet.visualChildren)
            {
                PointerBase pointer = child as PointerBase;
                if (pointer != null)
                {
                    pointer.OnRangeChanged(e);
                }
            }

            OnScalePropertyChanged(d, e);
        }

        /// <summary>
        /// The children draw from the tick set's values, so they are drawn again.
        /// </summary>
        private static void OnScalePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            InvalidateDescendants((Visual)d);
        }

        /// <summary>
        /// Redraws every element below the given one; used when a scale or tick set value that its
        /// children draw by changes.
        /// </summary>
        internal static void InvalidateDescendants(Visual visual)
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(visual); i++)
            {
                Visual child = VisualTreeHelper.GetChild(visual, i) as Visual;
                UIElement element = child as UIElement;
                if (element != null)
                {
                    element.InvalidateVisual();
                }

                if (child != null)
                {
                    InvalidateDescendants(child);
                }
            }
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

        /// <summary>
        /// Ranges are drawn first, then ticks, then pointers, whatever order they are added in.
        /// </summary>
        void IVisualParent.AddVisualChild(Visual child)
        {
            int index = visualChildren.Count;
            while (index > 0 && GetDrawingLayer(visualChildren[index - 1]) > GetDrawingLayer(child))
            {
                index--;
            }

            visualChildren.Insert(index, child);
            AddVisualChild(child);
            InvalidateMeasure();
        }

        private static int GetDrawingLayer(Visual child)
        {
            return child is RangeBase ? 0 : child is TickBase ? 1 : 2;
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
        /// The tick set fills the room it is given; with no bound in a direction it asks for none.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            return new Size(
                double.IsInfinity(availableSize.Width) ? 0 : availableSize.Width,
                double.IsInfinity(availableSize.Height) ? 0 : availableSize.Height);
        }
    }
}
